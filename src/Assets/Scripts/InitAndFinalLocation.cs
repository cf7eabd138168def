/*
 * Slides this object from initLocation to finalLocation, both first mapped through the CustomTools
 * screen-position helpers in Start, which also places the object at the start point.
 */
using System;
using UnityEngine;

[System.Serializable]
public class InitAndFinalLocation : MonoBehaviour
{

	public Vector2 initLocation;
	public Vector2 finalLocation;
	
	private float offset;
	private float speedInOut;
	
	public InitAndFinalLocation()
	{
		speedInOut = .5f;
	}

	public virtual void Start () {
		initLocation.x = CustomTools.GetScreenWidthPos(initLocation.x);
		initLocation.y = CustomTools.GetScreenHeightPos(initLocation.y);
		finalLocation.x = CustomTools.GetScreenWidthPos(finalLocation.x);
		finalLocation.y = CustomTools.GetScreenHeightPos(finalLocation.y);
		transform.position = initLocation;
	}

	public virtual void Update () {
		if(initLocation != finalLocation){
			// initLocation is overwritten, so each step lerps from the new position; with offset
			// 0, then 0.5, then 1, the object stays put, moves halfway, then lands exactly on
			// finalLocation.
			initLocation = Math.Vector2Lerp(initLocation,finalLocation,offset);
			transform.position = initLocation;
			offset += speedInOut;
		}else{
			offset = 0;
		}
	}
}
