using UnityEngine;

public class SceneController : MonoBehaviour {
	/// <summary>
	/// Set in Awake so the cap applies before any Start runs in the scene.
	/// </summary>
	void Awake() {
		// Cap the game at 60 frames per second
		Application.targetFrameRate = 60;
	}
}
