/*
 * Floating score popup. Each second it grows 0.2 in x and y, rises 0.9 units and loses 0.7 alpha,
 * and it is destroyed once alpha reaches 0, about 1.43 seconds after starting fully opaque.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ScoreUp : MonoBehaviour
{
	public virtual void Update () {
 		transform.localScale = new Vector3(0.2f,0.2f,0) * Time.deltaTime + transform.localScale;
		Vector3 position = transform.position;
  		position.y = transform.position.y - -0.9f * Time.deltaTime;
		transform.position = position;
		Color color = renderer.material.color;
 		color.a = renderer.material.color.a - 0.7f * Time.deltaTime;
		renderer.material.color = color;
  		if(renderer.material.color.a <= 0) Destroy(gameObject);
    }
}
