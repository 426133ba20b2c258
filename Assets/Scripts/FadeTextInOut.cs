/*
 * Fades the object's UI Text from clear to mid gray, waits, then fades it back to clear.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeTextInOut : MonoBehaviour {

	private GameObject thisGameObj;
	private Color grayColor = new Color(0.5f, 0.5f, 0.5f, 1.0f);
	public float fadeInTime = 1.0f;
	public float fadeOutTime = 1.0f;
	public float waitTime = 4.0f;
	
	void Awake(){
		thisGameObj = this.gameObject;
	}
	
	void Start () {
		LeanTween.value(thisGameObj, Color.clear, grayColor, fadeInTime).setOnUpdate( (Color val)=>{
			Text text = thisGameObj.GetComponent(typeof(Text)) as Text;
			text.color = val;
		});
		StartCoroutine(FadeOut());
	}
	
	/// <summary>
	/// The wait counts from Start, so with the defaults the text stays fully gray for three seconds
	/// (4 s wait minus 1 s fade-in).
	/// </summary>
	IEnumerator FadeOut(){
		yield return new WaitForSeconds(waitTime);
		LeanTween.value(thisGameObj, grayColor, Color.clear, fadeOutTime).setOnUpdate((Color val) => {
			Text text = thisGameObj.GetComponent(typeof(Text)) as Text;
			text.color = val;
		});
	}
}
