using UnityEngine;

[System.Serializable]
public class WeaponButton : MonoBehaviour
{
	/*
		Esta clase se asocia a los botones de las armas del jugador (cargas, contramedidas y minas nucleares),
		hijos del grupo de botones: al pulsarlos se suelta el arma desde el barco.
	*/
	
	public GameObject @object;
	public Ship ship;
	
	private bool reloading;
	
	public virtual void Update () {
		// Spend is last in the condition, so nothing is used up unless the tap lands while playing
		// and the ship is alive.
		if(Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition) && Simulator.state == Simulator.STATE_PLAYING && ship.isAlive && Spend())
		{
			Instantiate(@object,ship.transform.position,Quaternion.identity);
		}
	}
	
	// Contramedidas y minas nucleares se gastan; las cargas no, pero solo una por segundo salvo con el pow de carga
	public virtual bool Spend () {
		if(@object.tag == "counter")
		{
			if(GameManager.currentCounters <= 0) return false;
			GameManager.currentCounters--;
			EffectManager.PlaySound(SoundsLibrary.GEN_COUNTERS);
		}
		else if(@object.tag == "mine_nuclear")
		{
			if(GameManager.currentNuclears <= 0) return false;
			GameManager.currentNuclears--;
			EffectManager.PlaySound(SoundsLibrary.GEN_MINE);
		}
		else
		{
			// After a charge drop the button locks for one second of scaled time. The charge pow
			// bypasses the lock.
			if(reloading && !ship.IsOnChargePow()) return false;
			reloading = true;
			Invoke("Reload",1);
			EffectManager.PlaySound(SoundsLibrary.GEN_CHARGE);
		}
		return true;
	}
	
	public virtual void Reload () {
		reloading = false;
	}
}
