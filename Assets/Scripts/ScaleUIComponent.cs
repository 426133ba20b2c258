using UnityEngine;

public class ScaleUIComponent : MonoBehaviour {

	public RectTransform element;
	public float scaleFactor = 1.1f;
	public float tweenSpeed = 1f; 

	// Use this for initialization
	void Start () {
		// Target is computed once from the start scale, so with 1.1 a scale of 1 pulses between 1
		// and 1.1.
		LeanTween.scale(element, element.localScale*scaleFactor, tweenSpeed).setLoopPingPong();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
