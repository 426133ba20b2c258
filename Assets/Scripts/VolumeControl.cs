/*
 * Links the Slider on this GameObject to the global listener volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class VolumeControl : MonoBehaviour {

	Slider _Volumeslider;
	// Use this for initialization
	void Start () {
		_Volumeslider = gameObject.GetComponent<Slider> ();
		// Starts the slider at the current level.
		_Volumeslider.value = AudioListener.volume;
	}
	
	void OnValueChange(float val) {
		AudioListener.volume = val;
	}
	
	public void ChangeVolume(float val) {
		AudioListener.volume = val;
	}
}
