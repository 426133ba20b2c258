using UnityEngine;

public class EnemyMovement : MonoBehaviour {

	private GameObject thisGameObj;
	public float translateSpeed = 0.7f;

	void Awake(){
		thisGameObj = this.gameObject;
	}

	// Update is called once per frame
	void FixedUpdate () {
		// The same leftward force is added every physics step, so speed keeps building.
		thisGameObj.rigidbody2D.AddForce (new Vector2(-translateSpeed, 0.0f));
	}
}
