/*
 * Drops single hazards at a random x between -2.8 and 5.3, keeping y and z from spawnValues. Start
 * draws a first delay of 16.1–37.4 s and a repeat pause of 23.1–67.4 s, both fixed for the run,
 * then starts the endless SpawnWaves loop.
 */
using UnityEngine;
using System;
using System.Collections;

public class Spawn_Egg : MonoBehaviour
{
	public GameObject[] hazards;
	public Vector3 spawnValues;

	private float startWait;
	private float waveWait;
	private int hazardCount;
	
	private float spawnWait = 3.2f;
	private float spawnPoint1 = 0.5f;
	
	public float tweenSpeed = 1f;
	
	void Start() {
		UnityEngine.Random.seed = ( int )DateTime.Now.Ticks;
		waveWait = UnityEngine.Random.Range(23.1f, 67.4f);
		startWait = UnityEngine.Random.Range(16.1f, 37.4f);
		StartCoroutine (SpawnWaves ());
	}

	
	IEnumerator SpawnWaves() {
		// Integer Range(1, 2) can only return 1, so each wave spawns one hazard and the 3.2 s wait
		// just adds to waveWait.
		hazardCount = UnityEngine.Random.Range(1, 2);
		yield return new WaitForSeconds (startWait);
		while (true) {
			for (int i =0; i < hazardCount; i++) {
				GameObject hazard = hazards [UnityEngine.Random.Range (0, hazards.Length)];
				spawnPoint1 = UnityEngine.Random.Range(-2.8f, 5.3f);
				Vector3 spawnPosition = new Vector3 (spawnPoint1, spawnValues.y, spawnValues.z);
				Quaternion spawnRotation = Quaternion.identity;
				
				Instantiate (hazard, spawnPosition, spawnRotation);
				
				yield return new WaitForSeconds (spawnWait);
			}
			
			yield return new WaitForSeconds (waveWait);
		}
	}
}
