/*
 * Spawns copies of its prefab from its position, turned 180 degrees about Y. It starts after init
 * seconds and retries every rate seconds. It reads the Submarine component from its parent in
 * Start.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Launcher : MonoBehaviour
{
	/*
		Esta clase se asocia a los LAUNCHERS de minas y misiles, orientando la condiciones de creacion.
	*/
	
	public GameObject @object;
	public float rate;
	public float init;
	
	private Submarine submarine;
	
	public Launcher()
	{
		
	}
	
	public virtual void Start () {
		InvokeRepeating("Launch",init,rate);
		submarine = (Submarine)transform.parent.GetComponent("Submarine");
	}
	
	public virtual void Launch()
	{
		// Integer Random.Range returns 0 to 99. At level 0 the roll must exceed 50, so 49 of the
		// 100 values pass; higher levels raise the threshold.
		if(submarine.IsAlive() && Simulator.SHIP_ALIVE && Simulator.state == Simulator.STATE_PLAYING && UnityEngine.Random.Range(0,100) > 50 + GameManager.currentLevel/10)
		{
			GameObject aux = (GameObject)Instantiate(@object,transform.position,Quaternion.identity);
			aux.transform.Rotate(new Vector3(0,180,0));
			if(@object.transform.tag == "missile_nuclear") EffectManager.PlaySound(SoundsLibrary.GEN_NUCLEAR_MISSILE);
		}
	}
}
