/*
 * A pickup that lives six seconds, then removes itself; if the player touches it first, it shows a
 * score popup, adds its bonus through the GameManager on the "chicken" object, plays a sound and
 * disappears.
 */
using UnityEngine;

public class EggBonus : MonoBehaviour {
	public Transform Score_Text;

	private GameObject playerObj;
	private GameObject thisGameObject;
	private GameManager gm;
	private float life;
	private float lifetime = 6f;
	private Vector3 scoreOffset;

	public int bn = 50; //bonus addition amount

	// Use this for initialization
	void Awake () {
		thisGameObject = this.gameObject;
	}
	void Start () {
		scoreOffset = new Vector3(0.05f, 0.15f, 0.0f);
		playerObj = GameObject.Find("chicken");
		gm = playerObj.GetComponent<GameManager>();
		// Holds an absolute deadline: spawned at Time.time 10 gives 16.
		life = Time.time + lifetime;
	}
	
	// Update is called once per frame
	void Update () {
		if (life <= Time.time)
			Destroy(thisGameObject);
	}

	void OnCollisionEnter2D(Collision2D col){
		if (col.gameObject.tag == "Player") {
			Instantiate (Score_Text, Camera.main.WorldToViewportPoint (thisGameObject.transform.position) + scoreOffset, Quaternion.identity);
			gm.Addbonus(bn);	
			AudioController.Play("headbonus_sfx");
			Destroy(thisGameObject);
		}
	}
}
