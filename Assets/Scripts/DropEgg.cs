using UnityEngine;

public class DropEgg : MonoBehaviour {
	public float tweenSpeed = 1.5f;
	// Use this for initialization
	void Start () {
		// Eases down to a fixed height over tweenSpeed seconds, keeping x and z.
		LeanTween.move( gameObject, 
		               new Vector3( gameObject.transform.position.x, -1.34f, gameObject.transform.position.z ),
		               tweenSpeed)
			.setEase(LeanTweenType.easeOutQuad);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
