/*
 * Spawns a splat prefab when this trigger collider touches an object tagged ground or head.
 */
using UnityEngine;

public class triggerSplat : MonoBehaviour {
	Animator anim;
	public Transform splatPrefab;
	private Vector3 dustPosition;
	
	Transform thisTransform;
	
	// Use this for initialization
	void Awake () {
		thisTransform = gameObject.transform;
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "ground" || other.gameObject.tag == "head") {
			// The splat appears 0.4 below this object and shifted by -5 on z.
			dustPosition = thisTransform.position + new Vector3(0, -0.4f, -5);
			Instantiate(splatPrefab, dustPosition, Quaternion.identity);
		}
	}
}
