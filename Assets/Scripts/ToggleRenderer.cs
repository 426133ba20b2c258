/*
 * Shows or hides four objects together, hiding them at once but showing them only after one
 * second, with finger1's renderer state standing in for all four.
 */
using UnityEngine;
using System.Collections;

public class ToggleRenderer : MonoBehaviour {
	
	public GameObject finger1;
	public GameObject finger2;
	public GameObject chick1;
	public GameObject chick2;
	
	public void ToggleObjRenderer() {
		if (finger1.renderer.enabled) // off
		{

			DoToggle(finger1, false);
			DoToggle(finger2, false);
			DoToggle(chick1, false);
			DoToggle(chick2, false);
		} 
		else // on
		{
			// A second call during the delay still sees finger1 hidden and starts another show
			// coroutine.
			StartCoroutine (ShowAfterDelay ());
		}
	}
	
	void DoToggle(GameObject obj, bool onOff) {
		// Includes the object's own renderer as well as its children's.
		Renderer[] renderers = obj.GetComponentsInChildren<Renderer>();
		
		foreach (Renderer r in renderers)
		{
			r.enabled = onOff;
		}
	}
	
	IEnumerator ShowAfterDelay () {
		yield return new WaitForSeconds (1f);
		DoToggle(finger1, true);
		DoToggle(finger2, true);
		DoToggle(chick1, true);
		DoToggle(chick2, true);
	}
}
