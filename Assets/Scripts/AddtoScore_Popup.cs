/*
 * Shows a score text that rises every frame, fades out and destroys its object after destroyTime
 * seconds. Start records when the fade begins.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class AddtoScore_Popup : MonoBehaviour {
	public float destroyTime = 5;
	public float speed = 0.2f;
	public string scoreAddon = "+10";
	private GameObject thisGameObj;
	private float startTime;
	private GUIText thisText;
	public virtual void Awake() {
		thisGameObj = gameObject;
	}
	public virtual IEnumerator Start() {
		thisText = thisGameObj.GetComponent<GUIText>();
		thisText.fontSize = Mathf.Min(Screen.height, Screen.width) / 18;
		startTime = Time.time;
		yield return new WaitForSeconds(destroyTime);
		UnityEngine.Object.Destroy(gameObject);
	}
	public virtual void Update() {
		var moveSpeed = Time.deltaTime * speed;
		transform.Translate(0, moveSpeed, 0);
		// Alpha falls from 1 to 0 over destroyTime along a cosine curve: with 5 s, at 2.5 s it is
		// cos(π/4) ≈ 0.71.
		var t = Math.Cos((Time.time - startTime) * Math.PI / (2 * destroyTime));
		Color color = guiText.material.color;
		color.a = (float)t;
		guiText.material.color = color;
	}
}
