/*
 * Puts this object's renderer on the "foreground" sorting layer once, when it starts.
 */
using UnityEngine;

[System.Serializable]
public class RenderForeground : MonoBehaviour {
	
	public virtual void Start () {
		this.renderer.sortingLayerName = "foreground";
	}
	
	public virtual void Update () {
	
	}
}
