/*
 * Controls the player's ship: each frame while alive and the game state is playing, it moves the
 * ship from keyboard and accelerometer input, clamps it to the screen, and counts down timed
 * power-ups. Trigger contacts with objects tagged "pow" apply a pickup to the ship or to
 * GameManager's shared counters. ReceivingImpact is the damage entry point: it adds smoke, spends
 * a life, and on the last life spawns death effects and reports to Simulator.ShipDeath.
 */
using UnityEngine;

[System.Serializable]
public class Ship : MonoBehaviour {

private Transform thisTransform;
private float halfScreenWidth;
private  float maxSpeed;

public GameObject effectDamage;
public GameObject effectDeath;
public Simulator simulator;
public GameObject effectSmoke;
public  bool isAlive;
private  bool powOnCounter;
private  bool powOnCharge;
private  bool powOnNuclear;
private  bool powOnSpeed;
private  int maxTimeCharge;
private  int maxTimeSpeed;
private  int maxNumOfSmokes;
private  int numOfSmokes;
private  int currentTimeCounter;
private int  currentTimeCharge;
private int currentTimeNuclear;
private int currentTimeSpeed;
private float currentSpeed;
private float speedOnPow;
private float speedNormal;
public bool requestNuclearButtonEnabled;
public bool requestCounterButtonEnabled;

public void Start () {
	isAlive = true;
	maxNumOfSmokes = 4;
	numOfSmokes = 0;
	maxTimeCharge = 750;
	maxTimeSpeed = 750;
	speedNormal = 1.8f;
	// The boosted speed is 1.8 × 1.7 = 3.06; it applies only while the speed pickup is active and
	// is reset to speedNormal when it expires.
	speedOnPow = speedNormal * 1.7f;
	currentSpeed = speedNormal;
	thisTransform = transform;
	halfScreenWidth = 9;
	maxSpeed = 0.15f;
	requestNuclearButtonEnabled = false;
	requestCounterButtonEnabled = false;
}

public void Update () {
	// Movement and pickup timers freeze whenever Simulator.state is anything other than playing,
	// such as opening, paused or a level transition.
	if(isAlive && Simulator.state == Simulator.STATE_PLAYING) {
		UpdateMovement();
		UpdatePow();
	}
}

public void UpdateMovement() {
	// Keys move the ship at 3 × currentSpeed units per second, so 5.4 normally and 9.18 when
	// boosted; "right" translates along negative local x and "left" along positive x.
	if(Input.GetKey("right")) 
		transform.Translate(-Vector3.right * 3 * currentSpeed * Time.deltaTime);
	if(Input.GetKey("left")) 
		transform.Translate(Vector3.right * 3 * currentSpeed * Time.deltaTime);
	
	// The accelerometer value is scaled by currentSpeed and applied once per frame with no
	// Time.deltaTime factor, unlike the keyboard path.
	float value = Accelerometer.GetAccForceX() * currentSpeed;
	transform.Translate(new Vector3(value, 0, 0));
	
	// Clamping uses world position after both translations, keeping x within [-9, 9].
	if(transform.position.x < -halfScreenWidth) transform.position = new Vector3(-halfScreenWidth,transform.position.y, transform.position.z);
	if(transform.position.x > halfScreenWidth) transform.position = new Vector3(halfScreenWidth,transform.position.y, transform.position.z);
}

public void UpdatePow() {
	if(powOnCharge) {
		// Timers count frames, not seconds: the post-increment test first passes on the 752nd
		// call, about 12.5 seconds at 60 fps, then the timer resets.
		if(currentTimeCharge++ > maxTimeCharge) {
			currentTimeCharge = 0;
			powOnCharge = false;
		}
	}
	if(powOnSpeed) {
		if(currentTimeSpeed++ > maxTimeSpeed) {
			currentTimeSpeed = 0;
			powOnSpeed = false;
			currentSpeed = speedNormal;
		}
	}
	
}

/// <summary>
/// Pickups are ignored once the ship is dead; each accepted pickup plays the power-up sound and
/// destroys the pickup object.
/// </summary>
public void OnTriggerEnter (Collider collision) {
	if(isAlive) {
		if(collision.gameObject.tag == "pow") {
			PowManager powManager = (PowManager)collision.gameObject.GetComponent("PowManager");
			EffectManager.PlaySound(SoundsLibrary.POWER_UP);
			if(powManager.powType == PowManager.TYPE_SPEED) {
				// Taking a speed pickup while one is active restarts the timer rather than
				// extending it.
				powOnSpeed = true;
				currentTimeSpeed = 0;
				currentSpeed = speedOnPow;
			} else if(powManager.powType == PowManager.TYPE_COUNTER) {
				requestCounterButtonEnabled = false;
				GameManager.currentCounters += 3;
			} else if(powManager.powType == PowManager.TYPE_LIFE) {
				GameManager.currentLifes += 1;
				
			} else if(powManager.powType == PowManager.TYPE_CHARGE) {
				powOnCharge = true;
				currentTimeCharge = 0;
			} else if(powManager.powType == PowManager.TYPE_NUCLEAR) {
				requestNuclearButtonEnabled = true;
				GameManager.currentNuclears += 1;
			}
			Destroy(collision.gameObject);
		}
	}
}

public bool IsOnSpeedPow() {
	return powOnSpeed;
}

public bool IsOnChargePow() {
	return powOnCharge;
}

/// <summary>
/// Smoke is counted with a pre-increment against a limit of 4, so only the first three hits add
/// smoke; each smoke is parented to the ship so it moves with it.
/// </summary>
public void ReceivingImpact(Vector3 impactLocation) {
	if(isAlive) {
		if(++numOfSmokes < maxNumOfSmokes) {
			GameObject smokeObject = Instantiate(effectSmoke, new Vector3(impactLocation.x, impactLocation.y+1, impactLocation.z), transform.rotation) as GameObject;
			smokeObject.transform.parent = transform;
		}
		// Lives are decremented before the test, so a hit taken with 1 life left drops it to 0 and
		// takes the death branch.
		if(--GameManager.currentLifes > 0) {
			Instantiate(effectDamage, new Vector3(impactLocation.x, impactLocation.y+1, impactLocation.z), transform.rotation);
			EffectManager.PlaySound(SoundsLibrary.EXPLOSION_SHIP_DAMAGE);
		} else {
			
			// Three death effects are spread across the ship's x position and drawn 2 units nearer
			// on z. Setting isAlive false afterwards makes all later hits and pickups no-ops.
			Instantiate(effectDeath, new Vector3(transform.position.x, impactLocation.y+1.2f, impactLocation.z-2), transform.rotation);
			Instantiate(effectDeath, new Vector3(transform.position.x+1.1f, impactLocation.y+0.97f, impactLocation.z-2), transform.rotation);
			Instantiate(effectDeath, new Vector3(transform.position.x-1, impactLocation.y+1, impactLocation.z-2), transform.rotation);
			simulator.ShipDeath();
			isAlive = false;
			EffectManager.PlaySound(SoundsLibrary.EXPLOSION_SHIP_DEATH);
		}
	}
}
}
