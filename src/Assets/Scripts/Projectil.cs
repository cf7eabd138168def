/*
 * Moves its object straight up or down at currentSpeed units per second, using Time.deltaTime.
 * Speed grows by acceleration once per frame, so the growth depends on the frame rate. Any
 * direction other than up or down leaves the object in place while the speed still grows.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Projectil : MonoBehaviour
{
	public int currentDirection;
	public float currentSpeed;
	public float acceleration;
	
	public Projectil()
	{
		currentDirection = GameManager.DIRECTION_DOWN;
	}

	public virtual void Start () {
	}
		
	public virtual void Update () {
		Vector3 position;
		if(currentDirection == GameManager.DIRECTION_UP)
		{
			position = transform.position;
			position.y = transform.position.y + (currentSpeed * Time.deltaTime);
			transform.position = position;
		}
		else if(currentDirection == GameManager.DIRECTION_DOWN)
		{
			position = transform.position;
			position.y = transform.position.y - (currentSpeed * Time.deltaTime);
			transform.position = position;
		}
		
		currentSpeed += acceleration;
	}
	
	public virtual void OnCollisionEnter ( Collision collision  ){ 
	}
}
