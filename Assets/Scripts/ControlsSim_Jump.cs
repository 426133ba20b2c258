/*
 * Loops a demonstration of a jump gesture with four chained LeanTween moves: the finger slides up,
 * the object rises, the object falls back, then the finger slides down and the chain starts again.
 * Each step starts the next from its completion callback, so Start only sets the positions and
 * launches the first step.
 */
using System;
using UnityEngine;

[Serializable]
public class ControlsSim_Jump : MonoBehaviour {
	private Vector3 to;
	private Vector3 from;
	private Vector3 fingerTo;
	private Vector3 fingerFrom;
	public GameObject finger1;
	private GameObject thisGameObj;
	/// <summary>
	/// Duration in seconds of each finger tween, so one full cycle lasts 1 + 0.6 + 0.7 + 1 = 3.3 s.
	/// </summary>
	private float tweenSpeed = 1;
	public virtual void Awake() {
		thisGameObj = gameObject;
	}
	public virtual void Start() {
		to = new Vector3(-0.320f, -0.33f, -5);
		from = new Vector3(-0.320f, -2.44f, -5);
		fingerTo = new Vector3(0.89f, -2.59f, -5);
		fingerFrom = new Vector3(0.89f, -3.84f, -5);
		MoveFingerOneUp();
	}
	public virtual void Update() {
	}
	public virtual void AddJumpForce() {
		LeanTween.move(thisGameObj, new Vector3(to.x, to.y, to.z), 0.6f).setEase(LeanTweenType.easeOutQuad).setOnComplete(AddDownForce);
	}
	public virtual void AddDownForce() {
		LeanTween.move(thisGameObj, new Vector3(from.x, from.y, from.z), 0.7f).setEase(LeanTweenType.easeOutQuad).setOnComplete(MoveFingerOneDown);
	}
	public virtual void MoveFingerOneUp() {
		LeanTween.move(finger1, new Vector3(fingerTo.x, fingerTo.y, fingerTo.z), tweenSpeed).setEase(LeanTweenType.easeOutQuad).setOnComplete(AddJumpForce);
	}
	public virtual void MoveFingerOneDown() {
		LeanTween.move(finger1, new Vector3(fingerFrom.x, fingerFrom.y, fingerFrom.z), tweenSpeed).setEase(LeanTweenType.easeOutQuad).setOnComplete(MoveFingerOneUp);
	}
}
