using UnityEngine;

public class ScaleCentered : MonoBehaviour {

	private GameObject thisGameObj;

	public LTRect thisGameObject;
	public RectTransform button;
	public Vector3 to;
	public float tweenSpeed = 1f;

	void Awake(){
		thisGameObj = gameObject;
	}

	// Use this for initialization
	void Start () {

		// Ping-pong loops forever between the starting scale and to, each leg taking tweenSpeed
		// seconds.
		LeanTween.scale(thisGameObj,  new Vector3(to.x, to.y, to.z), tweenSpeed).setLoopPingPong();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
