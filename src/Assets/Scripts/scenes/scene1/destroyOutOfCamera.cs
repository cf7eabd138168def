/*
 * Destroys its object timeLife seconds after Start, first clearing Simulator's bonus score and
 * perfect flag when bonusAccount is set.
 */
using UnityEngine;

public class DestroyOutOfCamera : MonoBehaviour {
	public float timeLife = 1;
	public bool bonusAccount;

	void Start () {
		Invoke ("DestroyObject", timeLife);
	}

	void DestroyObject(){
		if (gameObject) {
			if(bonusAccount){
				Simulator.SCORE_BONUS = 0;
				Simulator.IS_PERFECT = false;
			}
			Destroy(gameObject);
		}
	}
	
}
