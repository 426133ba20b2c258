using UnityEngine;

public class SlideObjectIn : MonoBehaviour {

	public Vector3 to;
	public float tweenSpeed = 1f; 

	// Use this for initialization
	void Start () {
		// Moves once to the world position to and stops; easeOutQuad slows it near the end.
		LeanTween.move(gameObject,  new Vector3(to.x, to.y, to.z), tweenSpeed).setEase(LeanTweenType.easeOutQuad);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
