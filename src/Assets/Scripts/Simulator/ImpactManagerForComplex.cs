/*
 * Handles trigger hits for weapons, mines and depth charges. It branches first on whether this
 * object is an enemy weapon, then on the tags involved. It plays sounds, spawns explosion effects,
 * destroys objects and updates Simulator's shared counters: score bonus, perfect flag, effective
 * counters and destroyed nuclear missiles. The branches are tested in order and at most one runs
 * per hit. The ReceivingImpact methods destroy this object, but the lines after them in the same
 * call still run.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ImpactManagerForComplex : MonoBehaviour
{
	public GameObject effectExplosion;
	public GameObject effectExplosionWater;
	public GameObject shockWave;
	public bool isEnemyWeapon;
	public bool isNuclearMissile;
	public GameObject effectExplosionBig;
	
	private float height;
	
	public virtual void Start () {
		// The height is the renderer's bounds height. It lifts the water splash from the object's
		// centre to the top of its bounds.
		height = transform.renderer.bounds.max.y - transform.renderer.bounds.min.y;
	}
	
	public virtual void ReceivingImpact () {
		Instantiate(effectExplosion,transform.position,Quaternion.identity);
		Destroy(gameObject);
	}
	
	public virtual void ReceivingImpactBig () {
		Instantiate(effectExplosionBig,transform.position,Quaternion.identity);
		Destroy(gameObject);
	}
	
	public virtual void ReceivingShipImpact () {
		Instantiate(effectExplosion,new Vector3(transform.position.x,transform.position.y + 1,transform.position.z - 1),transform.rotation);
		Destroy(gameObject);
	}
	
	public virtual void ReceivingImpactWater () {
		// Unlike the other impact methods, this does not destroy the object. The caller decides
		// whether it survives.
		Instantiate(effectExplosionWater,new Vector3(transform.position.x,transform.position.y + height,transform.position.z),transform.rotation);
	}
	
	public virtual void OnCollisionEnter ( Collision collision  ){ 
	}
	
    public virtual void OnTriggerEnter ( Collider collision  ){
		if(isEnemyWeapon)
		{
			if(collision.gameObject.tag == "surface")
			{
				EffectManager.PlaySound(SoundsLibrary.EXPLOSION_WATER_SURFACE);
				ReceivingImpactWater();
				// A nuclear missile survives touching the surface. Other enemy weapons are
				// removed.
				if(!isNuclearMissile) Destroy(gameObject);
			}
			else if(collision.gameObject.tag == "ship")
			{
				// Outside the playing state, a weapon touching the ship has no effect.
				if(Simulator.state == Simulator.STATE_PLAYING)
				{
					ReceivingShipImpact();
					Ship ship = (Ship)collision.gameObject.GetComponent("Ship");
					ship.ReceivingImpact(transform.position);
				}
			}
			else if(!isNuclearMissile && collision.gameObject.tag == "counter")
			{
				Simulator.COUNTER_EFFECTIVE++;
				EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
				ReceivingImpact();
				Destroy(collision.gameObject);
			}
			else if(collision.gameObject.tag == "exp_mine_nuclear" || collision.gameObject.tag == "exp_missile_nuclear")
			{
				EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
				ReceivingImpact();
			}
		}
		else if(collision.gameObject.tag == "seabed")
		{
			Simulator.SCORE_BONUS = 0;
			Simulator.IS_PERFECT = false;
			ReceivingImpact();
			if(tag == "mine_nuclear") EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
			else EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
		}
		else if(collision.gameObject.tag == "submarine")
		{
			Simulator.SCORE_BONUS++;
			ReceivingImpact();
			Submarine sub = (Submarine)collision.gameObject.GetComponent("Submarine");
			// A nuclear mine hits the submarine three times, at x+1, x and x-1. Any other charge
			// hits once at x.
			if(tag == "mine_nuclear")
			{
				EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
				sub.ReceivingImpact(transform.position.x+1);
				sub.ReceivingImpact(transform.position.x);
				sub.ReceivingImpact(transform.position.x-1);
			}
			else
			{
				EffectManager.PlaySound(SoundsLibrary.EXPLOSION_UNDERWATER);
				sub.ReceivingImpact(transform.position.x);
			}
		}
		else if(tag == "charge")
		{
			if(collision.gameObject.tag == "mine_nuclear")
			{
				Simulator.SCORE_BONUS++;
				if(Simulator.SCORE_BONUS > 1) GraphicsInterface.showBonus = true;
				EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
				ReceivingImpact();
				
				ImpactManagerForComplex imp = (ImpactManagerForComplex)collision.gameObject.GetComponent("ImpactManagerForComplex");
				// A mine gets the big explosion. A missile gets the normal one and is also counted
				// in NUCLEAR_DESTROYED.
				imp.ReceivingImpactBig();
			}
			else if(collision.gameObject.tag == "missile_nuclear")
			{
				Simulator.NUCLEAR_DESTROYED++;
				Simulator.SCORE_BONUS++;
				if(Simulator.SCORE_BONUS > 1) GraphicsInterface.showBonus = true;
				EffectManager.PlaySound(SoundsLibrary.EXPLOSION_NUCLEAR);
				ReceivingImpact();
				
				ImpactManagerForComplex imp = (ImpactManagerForComplex)collision.gameObject.GetComponent("ImpactManagerForComplex");
				imp.ReceivingImpact();
			}
		}
    }
}
