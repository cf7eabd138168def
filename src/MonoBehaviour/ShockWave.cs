/*
 * Animates a shock-wave effect: it stretches the object's Y scale by 0.1 per frame until it
 * reaches 2, then lowers material alpha by 0.01 per frame and destroys the object once alpha is no
 * longer positive.
 */
using UnityEngine;

[System.Serializable]
public class ShockWave : MonoBehaviour {
	
private float scaleIncrease;
private float colorDecrease;
private float maxYScale;
Transform thisTransform;

	// Use this for initialization
public void Start () {
	thisTransform = transform;
	maxYScale = 2;
	colorDecrease = 0.01f;
	scaleIncrease = 0.1f;
}

public void Update () {
	if(transform.localScale.y < maxYScale) {
		transform.localScale = new Vector3(transform.localScale.x,transform.localScale.y + scaleIncrease,transform.localScale.z);
	} else {
		// Starting from full alpha, the fade lasts about 100 frames before the object is
		// destroyed.
		if (transform.renderer.material.color.a > 0 ) {
			transform.renderer.material.color = new Color(transform.renderer.material.color.r,transform.renderer.material.color.g,transform.renderer.material.color.b,transform.renderer.material.color.a - colorDecrease);
		} else Destroy(gameObject);
	}
}
}
