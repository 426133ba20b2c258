using UnityEngine;

[System.Serializable]
public class ControlsSim_Move : MonoBehaviour {

	//LeanTween positions and speed for the animations in this class
	Vector3 to;
	Vector3 from;
	public GameObject finger1;
	GameObject thisGameObj;
	float tweenSpeed = 1f;
	Vector3 fingerTo;
	Vector3 fingerFrom;

	public virtual void Awake () {
		// Cached here so it is set before Start begins the tweens.
		thisGameObj = this.gameObject;
	}

	//button animations, starts the recursive animation
	public virtual void Start () {
		to = new Vector3(-1.55f, -2.44f, -5f);
		from = new Vector3(-2.3f, -2.44f, -5f);
		fingerTo = new Vector3(-3.3f, -2.59f, -5f);
		fingerFrom = new Vector3(-3.3f, -3.84f, -5f);
		// Starts the endless cycle: finger up, slide right, finger down, slide left, then finger
		// up again; one loop takes 1 + 1 + 1 + 0.5 = 3.5 seconds.
		MoveFingerOneUp();
	}
	
	public virtual void Update () {

	}

	//slide in to the right
	public virtual void AddRightForce() {
		LeanTween.move(thisGameObj, new Vector3(to.x, to.y, to.z), tweenSpeed).setEase(LeanTweenType.easeInOutCirc).setOnComplete(MoveFingerOneDown);
	}
	
	//slide in to the left and then call the function to start off the recursive function
	public virtual void AddLeftForce() {
		// Returning left takes a fixed half second instead of tweenSpeed.
		LeanTween.move(thisGameObj, new Vector3(from.x, from.y, from.z), .5f).setEase(LeanTweenType.easeInOutCirc).setOnComplete(MoveFingerOneUp);
	}

	public virtual void MoveFingerOneUp() {
		LeanTween.move(finger1, new Vector3(fingerTo.x, fingerTo.y, fingerTo.z), tweenSpeed).setEase(LeanTweenType.easeInOutCirc).setOnComplete(AddRightForce);
	}
	
	//move the finger down then slide back to the left
	public virtual void MoveFingerOneDown() {
		LeanTween.move(finger1, new Vector3(fingerFrom.x, fingerFrom.y, fingerFrom.z), tweenSpeed).setEase(LeanTweenType.easeInOutCirc).setOnComplete(AddLeftForce);
	}
}
