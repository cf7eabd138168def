/*
 * Bobs an object up and down by a fixed step each frame, reversing direction every
 * timeToChangeDirection seconds through a repeating invoke of ChangeDirection.
 */
using UnityEngine;

[System.Serializable]
public class VerticalSlide : MonoBehaviour
{
	public int currentDirection 		= GameManager.DIRECTION_UP;
	public float timeToChangeDirection	= 4.0f;
	public float currentSpeed			= 0.01f;

	public void Start () {
		// With a 0 delay the first flip happens at once, so motion effectively starts opposite to
		// the initial currentDirection.
		InvokeRepeating( "ChangeDirection", 0, timeToChangeDirection );
	}
	
	public void Update () {
		Vector3 position;
		if( currentDirection == GameManager.DIRECTION_UP ) {
			position = transform.position;
			// The step is not scaled by Time.deltaTime, so the distance covered per second follows
			// the frame rate.
			position.y = transform.position.y + currentSpeed;
			transform.position = position;
		}
		else if ( currentDirection == GameManager.DIRECTION_DOWN ) {
			position = transform.position;
			position.y = transform.position.y - currentSpeed;
			transform.position = position;
		}
	}
	
	public void ChangeDirection () {
		if ( currentDirection == GameManager.DIRECTION_UP )
			currentDirection = GameManager.DIRECTION_DOWN;

		else if ( currentDirection == GameManager.DIRECTION_DOWN )
			currentDirection = GameManager.DIRECTION_UP;
	}
	
	public void OnCollisionEnter(Collision collision) {
		
	}
}
