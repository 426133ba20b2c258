/*
 * Spawns an endless stream of hazards at spawnValues.x and z, taking each one's height from its
 * tag. Start reseeds the generator, draws the pause between waves, randomizes the en5 and en7
 * heights, then starts SpawnWaves. That coroutine loops forever: it spawns hazardCount hazards
 * 0.96 s apart, then waits waveWait. startWait is never assigned here, so the first wave begins at
 * once.
 */
using UnityEngine;
using System;
using System.Collections;

public class SpawnManage_Hard : MonoBehaviour
{
	public GameObject[] hazards;
	public Vector3 spawnValues;
	
	private float startWait;
	private float waveWait;
	private int hazardCount;
	
	private float spawnWait = 0.96f;
	private float spawnPoint1 = 0.8f;
	
	public float spw_en1 = 0.8f;
	public float spw_en2 = 0.8f;
	public float spw_en3 = 0.8f;
	public float spw_en4 = 0.8f;
	public float spw_en5 = 0.8f;
	public float spw_en7 = 0.8f;
	
	void Start() {
		UnityEngine.Random.seed = ( int )DateTime.Now.Ticks;
		waveWait = UnityEngine.Random.Range(0.3f, 0.43f);
		
		spw_en5 = UnityEngine.Random.Range(0f, 1.5f);
		spw_en7 = UnityEngine.Random.Range(-0.3f, 0.9f);
		StartCoroutine (SpawnWaves ());

		
	}
	
	IEnumerator SpawnWaves() {
		// Integer Range excludes its upper bound, so 1..4 plus one gives 2 to 5 hazards per wave,
		// drawn once for the whole run.
		hazardCount = UnityEngine.Random.Range(1, 5) + 1;
		yield return new WaitForSeconds (startWait);
		while (true) {
			for (int i =0; i < hazardCount; i++) {
				GameObject hazard = hazards [UnityEngine.Random.Range (0, hazards.Length)];
				
				// spawnPoint1 persists between spawns, so a hazard whose tag matches none of these
				// reuses the previous spawn's height (0.8 before any match).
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
