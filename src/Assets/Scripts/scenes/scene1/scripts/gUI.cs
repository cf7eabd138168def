/*
 * Slides the object from y = -1 to the origin while the simulator is playing, with a lerp fraction
 * growing by 0.1 each frame.
 */
using UnityEngine;

public class GIUButtonsGroup : MonoBehaviour {

	public Simulator simulator;
	private Vector2 initLocation;
	private Vector2 finalLocation;
	private float offset;
	private float speedInOut = 0.1f;

	void Start () {
		initLocation.x = 0;
		initLocation.y = -1;
		finalLocation.x = 0;
		finalLocation.y = 0;
		transform.position = initLocation;
	}

	void Update () {
		if (Simulator.state == Simulator.STATE_PLAYING){
			if(initLocation != finalLocation){
				// Lerps from the already-moved position, so each step takes a growing share of the
				// remaining gap.
				initLocation = Math.Vector2Lerp(initLocation, finalLocation, offset);
				transform.position = initLocation;
				offset += speedInOut;
			}else{
				offset = 0;
			}
		}
	}
}
