/*
 * Handles the player striking an enemy's part: awards a bonus with popup and sound, bounces the
 * player and knocks the parent enemy up and out of play.
 */
using UnityEngine;

public class FallThroughObjs : MonoBehaviour {
	public string tag = "Player";
	private float upwardForce = 800f;
	private float bounceForce = 1000f;
	public int bn = 10;	    //bonus addition amount
	public Transform Score_Text;
	private Vector3 scoreOffset;
	private GameObject thisGameObject;
	private GameObject parentObj;
	private GameObject playerObj;
	private GameManager gm;

	void Awake(){
		thisGameObject = this.gameObject;
	}

	void Start(){
		scoreOffset = new Vector3(0.05f, 0.15f, 0.0f);
		playerObj = GameObject.Find("chicken");
		gm = playerObj.GetComponent<GameManager>();
	}
	
	void Update () {
		
	}

	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == tag) {
			Instantiate (Score_Text, Camera.main.WorldToViewportPoint (gameObject.transform.position) + scoreOffset, Quaternion.identity);
			gm.Addbonus(bn);
			AudioController.Play("headbonus_sfx");
			// The parent is the enemy itself; disabling its EnemyMovement stops the steady
			// leftward push, so only the launch force and gravity move it.
			parentObj = thisGameObject.transform.parent.gameObject;
			parentObj.GetComponent<EnemyMovement>().enabled = false;
			var velocity = col.gameObject.rigidbody2D.velocity;
			// Zeroing velocity first makes the 1000-unit bounce the same however fast the player
			// was falling.
			velocity.x = 0f; velocity.y = 0f;
			col.gameObject.rigidbody2D.velocity = velocity;
			col.gameObject.rigidbody2D.AddForce (new Vector2(0.0f, bounceForce));
			parentObj.rigidbody2D.velocity = new Vector2 (0, 0);
			parentObj.rigidbody2D.AddForce (Vector3.up * upwardForce);
			parentObj.rigidbody2D.gravityScale = 3.0f;
			// With every collider off, the enemy drops through everything under the raised gravity
			// scale.
			var colliders = parentObj.GetComponentsInChildren<Collider2D>();
			foreach ( Collider2D col2 in colliders){
				col2.enabled = false;
			}
			var renderers = parentObj.GetComponentsInChildren<Renderer>();
			foreach ( Renderer rend in renderers){
				rend.sortingLayerName = "death";
			}
		}
	}
}
