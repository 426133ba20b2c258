/*
 * Spawns waves of hazards at spawnValues.x and z after a first delay of 3.1–9.4 s, 1.1 s apart
 * within a wave and 9.1–15.4 s between waves, forever.
 */
using UnityEngine;
using System;
using System.Collections;

public class Spawn_Manage_Fast : MonoBehaviour
{
	public GameObject[] hazards;
	public Vector3 spawnValues;
	
	private float startWait;
	private float waveWait;
	private int hazardCount;
	
	private float spawnWait = 1.1f;
	private float spawnPoint1 = 0.8f;
	
	public float spw_en5 = 2.4f;
	
	void Start() {
		UnityEngine.Random.seed = ( int )DateTime.Now.Ticks;
		waveWait = UnityEngine.Random.Range(9.1f, 15.4f);
		startWait = UnityEngine.Random.Range(3.1f, 9.4f);
		StartCoroutine (SpawnWaves ());
		
		
	}
	
	IEnumerator SpawnWaves() {
		// Integer Range(1, 3) yields 1 or 2, drawn once for the run.
		hazardCount = UnityEngine.Random.Range(1, 3);
		yield return new WaitForSeconds (startWait);
		while (true) {
			for (int i = 0; i < hazardCount; i++) {
				GameObject hazard = hazards [UnityEngine.Random.Range (0, hazards.Length)];
				
				// Only en5 sets the height, and spawnPoint1 is never reset: spawns before the
				// first en5 use 0.8, and every spawn after it uses spw_en5.
				if (hazard.tag == "en5") {
					spawnPoint1 = spw_en5;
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
