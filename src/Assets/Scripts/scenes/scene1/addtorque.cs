using UnityEngine;

public class Addtorque : MonoBehaviour {
 
	public float torqueX;
	public float torqueY;
	public float torqueZ;

	private Transform thisTransform;
	 
	// Use this for initialization
	void Start () {
		// Cache the transform of the game object to increase performance
		thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Scaling by deltaTime makes each torque value a rate in degrees per second.
		thisTransform.Rotate(new Vector3(torqueX * Time.deltaTime, torqueY * Time.deltaTime, torqueZ * Time.deltaTime));
	}
}
