/*
 * Interpolates two Vector2 values component by component with Mathf.Lerp, which clamps pos to the
 * range 0 to 1.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Math : MonoBehaviour
{
	public Math()
	{
		
	}
	
	public static Vector2 Vector2Lerp(Vector2 v1,Vector2 v2,float pos){
		return new Vector2(Mathf.Lerp(v1.x,v2.x,pos),Mathf.Lerp(v1.y,v2.y,pos));
	}
}
