using UnityEngine;

public class destroySplat : MonoBehaviour {
	
	GameObject thisGameObject;
	private float life;
	
	// Use this for initialization
	void Awake () {
		thisGameObject = gameObject;
		
	}
	
	void Start(){
		// The object is destroyed on the first frame at least one second after Start.
		life = Time.time + 1;
	}
	
	// Update is called once per frame
	void Update () {
		if (life <= Time.time) {
			Destroy(thisGameObject);
		}
	}
}
