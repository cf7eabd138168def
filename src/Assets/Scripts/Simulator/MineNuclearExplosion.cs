/*
 * Nuclear blast trigger. Any submarine it touches receives three impacts, all at the submarine's
 * own x position.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MineNuclearExplosion : MonoBehaviour
{
	public virtual void Update () {
	}
	
	public virtual void OnTriggerEnter ( Collider collision  ){ 
		if(collision.gameObject.tag == "submarine")
		{
			Submarine sub = (Submarine)collision.gameObject.GetComponent("Submarine");
			sub.ReceivingImpact(collision.gameObject.transform.position.x);
			sub.ReceivingImpact(collision.gameObject.transform.position.x);
			sub.ReceivingImpact(collision.gameObject.transform.position.x);
		}
	}
}
