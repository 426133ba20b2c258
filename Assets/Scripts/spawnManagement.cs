/*
 * Spawns waves of hazards at spawnValues.x and z, each at a height looked up from its tag in the
 * inspector fields spw_en1 to spw_en7. Spawns come 1.1 s apart with a 0.3–0.43 s pause between
 * waves. The first wave starts at once because startWait is never set.
 */
using UnityEngine;
using System;
using System.Collections;

public class spawnManagement : MonoBehaviour
{
	public GameObject[] hazards;
	public Vector3 spawnValues;

	public float spw_en1 = 0.8f;
	public float spw_en2 = 0.8f;
	public float spw_en3 = 0.8f;
	public float spw_en4 = 0.8f;
	public float spw_en5 = 0.8f;
	public float spw_en7 = 0.8f;

	private float startWait;
	private float waveWait;
	private int hazardCount;

	private float spawnWait = 1.1f;
	private float spawnPoint1 = 0.8f;

	void Start() {
		UnityEngine.Random.seed = ( int )DateTime.Now.Ticks;
		waveWait = UnityEngine.Random.Range(0.3f, 0.43f);
		StartCoroutine (SpawnWaves ());
	}

	IEnumerator SpawnWaves() {
		// Integer Range excludes 5, so the count is 2, 3 or 4, drawn once for the run.
		hazardCount = UnityEngine.Random.Range(2, 5);
		yield return new WaitForSeconds (startWait);
		while (true) {
			for (int i =0; i < hazardCount; i++) {
				GameObject hazard = hazards [UnityEngine.Random.Range (0, hazards.Length)];


				// A hazard with an unlisted tag keeps the previous spawn's height, which is 0.8
				// before any match.
				if (hazard.tag == "en1") {
					spawnPoint1 = spw_en1;
				} else if (hazard.tag == "en2") {
					spawnPoint1 = spw_en2;
				} else if (hazard.tag == "en3") {
					spawnPoint1 = spw_en3;
				} else if (hazard.tag == "en4") {
					spawnPoint1 = spw_en4;
				} else if (hazard.tag == "en5") {
					spawnPoint1 = spw_en5;
				} else if (hazard.tag == "en7") {
					spawnPoint1 = spw_en7;
				}

				Vector3 spawnPosition = new Vector3 (spawnValues.x, spawnPoint1, spawnValues.z);
				Quaternion spawnRotation = Quaternion.identity;

				Instantiate (hazard, spawnPosition, spawnRotation);

				yield return new WaitForSeconds (spawnWait);
			}
			yield return new WaitForSeconds (waveWait);
		}
	}
}
