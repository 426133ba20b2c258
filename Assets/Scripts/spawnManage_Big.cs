/*
 * Spawns one hazard per wave at a fixed height of 0.2, with x and z from spawnValues. The first
 * wave comes after 3.1–7.4 s, and later waves follow every 1.1 s plus 6.1–17.4 s, forever.
 */
using UnityEngine;
using System;
using System.Collections;

public class spawnManage_Big : MonoBehaviour
{
	public GameObject[] hazards;
	public Vector3 spawnValues;

	private float startWait;
	private float waveWait;
	private int hazardCount;
	
	private float spawnWait = 1.1f;
	private float spawnPoint1 = 0.2f;
	
	void Start() {
		UnityEngine.Random.seed = ( int )DateTime.Now.Ticks;
		waveWait = UnityEngine.Random.Range(6.1f, 17.4f);
		startWait = UnityEngine.Random.Range(3.1f, 7.4f);
		StartCoroutine (SpawnWaves ());
	
	}
	
	IEnumerator SpawnWaves() {
		// Integer Range(1, 2) always returns 1.
		hazardCount = UnityEngine.Random.Range(1, 2);
		yield return new WaitForSeconds (startWait);
		while (true) {
			for (int i =0; i < hazardCount; i++) {
				// hazards must not be empty, or this index is out of range.
				GameObject hazard = hazards [UnityEngine.Random.Range (0, hazards.Length)];

				Vector3 spawnPosition = new Vector3 (spawnValues.x, spawnPoint1, spawnValues.z);
				Quaternion spawnRotation = Quaternion.identity;

				Instantiate (hazard, spawnPosition, spawnRotation);

				yield return new WaitForSeconds (spawnWait);
			}

			yield return new WaitForSeconds (waveWait);
		}
	}
}
