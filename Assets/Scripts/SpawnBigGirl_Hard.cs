using UnityEngine;
using System.Collections;

public class SpawnBigGirl_Hard : MonoBehaviour
{
	public GameObject[] hazards;
	public Vector3 spawnValues;
	private float startWait;
	private float spawnWait = 1.1f;       
	private float waveWait;       
	private int hazardCount;
	private float spawnPoint1 = 0.2f;

	// Use this for initialization
	void Start ()
	{
		// Seeding from the clock gives different timings each run.
		Random.seed = (int)System.DateTime.Now.Ticks;
		waveWait = Random.Range(6.1f, 17.4f);
		startWait = Random.Range(3.1f,7.4f);
		spawnPoint1 = Random.Range(0.2f,0.4f);
		StartCoroutine (SpawnWaves ());
	}

	IEnumerator SpawnWaves ()
	{
		// Integer Range excludes the maximum, so each wave has 1 or 2 hazards; it is chosen once,
		// so every wave has the same size.
		hazardCount = Random.Range (1,3); //min, max for the next wave of objects
		yield return new WaitForSeconds (startWait);
		while(true)
		{
			for (int i = 0; i < hazardCount; i++)
			{
				GameObject hazard = hazards[Random.Range (0, hazards.Length)];
				// Height is spawnPoint1, picked once in Start, so all hazards share one row.
				Vector3 spawnPosition = new Vector3(spawnValues.x, spawnPoint1, spawnValues.z);
				Quaternion spawnRotation = Quaternion.identity;
				Instantiate(hazard, spawnPosition, spawnRotation);
				yield return new WaitForSeconds (spawnWait);//set for the hazards that come after the first, interval wait
			}
			// The pause between waves is also fixed for the life of this component.
			yield return new WaitForSeconds (waveWait);
		}
	}
}
