using UnityEngine;

public class DestroySpawnedObj : MonoBehaviour {
	
	private GameObject thisGameObject;
	private float outOfSightH = -14.0f;
	private float outOfSightV = -10.0f;
	
	// Use this for initialization
	void Awake () {
		thisGameObject = this.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		// Either axis alone is enough. Objects past the left edge or below the bottom are removed.
		if(	thisGameObject.transform.position.x <= outOfSightH ||
		   thisGameObject.transform.position.y <= outOfSightV){
			Destroy(thisGameObject);
		}
	}
}
