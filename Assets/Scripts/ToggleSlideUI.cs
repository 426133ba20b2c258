/*
 * Toggles a UI element or a GameObject between the from and to positions with a LeanTween
 * ease-out-quad move lasting tweenSpeed seconds. The UI toggle and the object toggle keep separate
 * flags, both false at start, so the first call of each slides to to.
 */
using UnityEngine;

public class ToggleSlideUI: MonoBehaviour {
	
	public Vector3 from;
	public Vector3 to;
	public RectTransform element;
	public GameObject thisObj;
	public bool isGUI;
	
	private bool inSight;
	private bool objectInSight;
	public float tweenSpeed = 1f;

	// Use this for initialization
	void Start () {
	
	}

	public void SlideUI() {
		// The flag flips when the tween starts, not when it ends.
		if (!inSight) // if off screen
		{
			SlideUIIn();
			inSight = true;
		} 
		else // if on screen
		{
			SlideUIOut();
			inSight = false;
		}
	}

	public void SlideObject() {
		if (!objectInSight) // if off screen
		{
			SlideObjectIn();
			objectInSight = true;
		} 
		else // if on screen
		{
			SlideObjectOut();
			objectInSight = false;
		}
	}

	public void SlideUIIn() {
		LeanTween.move(element, new Vector3(to.x, to.y, to.z), tweenSpeed).setEase (LeanTweenType.easeOutQuad);
	}

	public void SlideObjectIn() {
		LeanTween.move(thisObj, new Vector3(to.x, to.y, to.z), tweenSpeed).setEase (LeanTweenType.easeOutQuad);
	}
	
	public void SlideUIOut() {
		LeanTween.move(element, new Vector3(from.x, from.y, from.z), tweenSpeed).setEase (LeanTweenType.easeOutQuad);
	}
	
	public void SlideObjectOut() {
		LeanTween.move(thisObj, new Vector3(from.x, from.y, from.z), tweenSpeed).setEase (LeanTweenType.easeOutQuad);
	}
}
