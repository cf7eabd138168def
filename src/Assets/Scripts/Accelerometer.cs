using UnityEngine;

[System.Serializable]
public class Accelerometer : MonoBehaviour
{
	/// <summary>
	/// Tilt multiplier: a full sideways tilt of 1 moves the ship 3 units per second.
	/// </summary>
	public static float SENSITIVITY = 3;
	
	// Paso del barco segun la inclinacion (el barco mira hacia atras: su x local es la -x del mundo)
	public static float GetAccForceX () {
		// Scaled by deltaTime so the speed does not depend on frame rate.
		return -Input.acceleration.x * SENSITIVITY * Time.deltaTime;
	}
}
