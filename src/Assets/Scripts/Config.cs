/*
 * A single static switch that marks the lite edition; it starts on.
 */
using UnityEngine;

[System.Serializable]
public class Config : MonoBehaviour
{
	// Edicion lite
	public static bool LITE_VERSION = true;
}
