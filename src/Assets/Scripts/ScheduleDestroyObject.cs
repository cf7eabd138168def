/*
 * Destroys its own game object timeLife seconds after Start, one second by default.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ScheduleDestroyObject : MonoBehaviour
{
	public float timeLife;
	public ScheduleDestroyObject()
	{
		timeLife = 1;
	}
	
	public virtual void Start () {
		Invoke("DestroyObject",timeLife);
	}
	
	public virtual void DestroyObject () {
		Destroy(gameObject);
	}
}
