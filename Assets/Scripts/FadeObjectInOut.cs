/*
 * Fades the object's UI Image from clear to white, then back to clear, then optionally loads a
 * scene. Start launches the fade-in and a coroutine that, after waitTime, starts the fade-out and
 * sets doneFading, which Update watches.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FadeObjectInOut : MonoBehaviour {

	private GameObject thisGameObj;
	public float fadeInTime = 1.0f;
	public float fadeOutTime = 1.0f;
	public bool loadSceneAfter = false;
	public string sceneToLoad = "main";
	public float waitTime = 4.0f;
	private bool doneFading = false;

	void Awake(){
		thisGameObj = this.gameObject;
	}
	
	void Start () {
		LeanTween.value( thisGameObj, Color.clear, Color.white, fadeInTime ).setOnUpdate( (Color val)=>{
			Image background = thisGameObj.GetComponent(typeof(Image)) as Image;
			background.color = val;
		});
		StartCoroutine(FadeOut());
	}
	
	IEnumerator FadeOut(){
		yield return new WaitForSeconds(waitTime);
		LeanTween.value(thisGameObj, Color.white, Color.clear, fadeOutTime).setOnUpdate((Color val) => {
			Image background = thisGameObj.GetComponent(typeof(Image)) as Image;
			background.color = val;
		});
		doneFading = true;
	}
	
	void Update () {
		// Also checking isTweening keeps the scene from loading before the fade-out finishes.
		if(!LeanTween.isTweening(thisGameObj) && doneFading){
			thisGameObj.SendMessage("LoadScene");
		}
	}

	public void LoadScene(){
		if(loadSceneAfter){
			Application.LoadLevel(sceneToLoad);
		}
	}
}
