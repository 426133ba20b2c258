/*
 * Scrolls this object's material texture sideways, moving its offset each frame by elapsed time
 * times scrollSpeed.
 */
using UnityEngine;

[System.Serializable]
public class backgroundScroll : MonoBehaviour {

	public float scrollSpeed = 0.2f;
	Material theMaterial;
	private float offset;

	public virtual void Start () {
		theMaterial = this.renderer.material;
	}
	
	public virtual void Update () {
		offset += Time.deltaTime * scrollSpeed;
		// Wraps the offset back under 1, so 1.05 becomes 0.05.
		offset %= 1;
		theMaterial.mainTextureOffset = new Vector2(offset, 0);
	}

}
