/*
 * Drives one enemy submarine. It cruises sideways, turns around each time it leaves the camera
 * view after having been seen, and once hits use up its endurance it drifts and sinks while
 * rolling, then is destroyed eight seconds later. Start sets level-scaled endurance and speed,
 * picks a direction from the spawn side and mirrors the sprite to match. Update moves it each
 * frame according to the shared Simulator state. ReceivingImpact handles each hit, updating the
 * score and submarine counters in Simulator and the boss bar in GraphicsInterface, and it spawns
 * the effects.
 */
using UnityEngine;

[System.Serializable]
public class Submarine : MonoBehaviour
{
	public int currentDirection 			= GameManager.DIRECTION_LEFT;
	public float currentSpeed;
	public float sinkSpeed;
	public float endured;
	
	public GameObject effectSmoke;
	public GameObject effectExplosion;
	public GameObject powObject;
	
	public bool isBonus;
	public bool isBoss;
	
	public TextMesh scoreUp;

	private bool allowChangeDir;
	private Transform thisTransform;
	private float prevScaleX;
	private bool isAlive;
	private float submarineHalfHeight;
	private float submarineHalfWidth;
	/// <summary>
	/// Hits left. endured keeps the starting total so the boss bar can show the ratio of the two.
	/// </summary>
	private float currentEndured;
	/// <summary>
	/// Degrees per second of roll while sinking, chosen once in Start.
	/// </summary>
	private int sinkRotation;
	
	public void Start () {
		if( isBoss ) {
			endured += GameManager.currentLevel / 50;
			currentEndured = endured;
			// A new boss resets the shared health bar to full.
			GraphicsInterface.bossHealth = 1.0f;
		}
		else
			currentEndured = endured;
		allowChangeDir = false;
		isAlive = true;
		thisTransform = transform;
		prevScaleX = thisTransform.localScale.x;
		// These are not half sizes: the vertical spread is a tenth of the renderer bounds height
		// and the horizontal spread a quarter of its width. They serve as random offsets for where
		// impacts and explosions appear.
		submarineHalfHeight = renderer.bounds.max.y - renderer.bounds.min.y;
		submarineHalfHeight /= 10.0f;
		submarineHalfWidth = renderer.bounds.max.x - renderer.bounds.min.x;
		submarineHalfWidth /= 4.0f;
		// The int overload excludes 10, so the six values 0 to 5 give -4 and the four values 6 to
		// 9 give 4.
		sinkRotation = (Random.Range(0, 10) <= 5 ? -4 : 4);
		currentSpeed += GameManager.currentLevel / 100;
		// Both calls need thisTransform and prevScaleX, which are set above. A spawn at x > 0
		// heads left and one at x <= 0 heads right, then the scale is flipped to match.
		SetDirection();
		SetMirror();
	}
	
	public void Update () {
		Vector3 position;
		// Living submarines move only while the player's ship is alive and play is running. The
		// else-if below still lets sinking wrecks fall when play is stopped.
		if( Simulator.SHIP_ALIVE && Simulator.state == Simulator.STATE_PLAYING ) {
			if( isAlive ) {
				if( currentDirection == GameManager.DIRECTION_LEFT ) {
					position = thisTransform.position;
					position.x = thisTransform.position.x - currentSpeed * Time.deltaTime;
					thisTransform.position = position;
				}
				else if ( currentDirection == GameManager.DIRECTION_RIGHT ) {
					position = thisTransform.position;
					position.x = thisTransform.position.x + currentSpeed * Time.deltaTime;
					thisTransform.position = position;
				}
			}
			else {
				// Wrecks keep drifting sideways at half speed while they sink and roll.
				if( currentDirection == GameManager.DIRECTION_LEFT ) {
					position = thisTransform.position;
					position.x = thisTransform.position.x - (currentSpeed / 2) * Time.deltaTime;
					thisTransform.position = position;
				}
				else if ( currentDirection == GameManager.DIRECTION_RIGHT ) {
					position = thisTransform.position;
					position.x = thisTransform.position.x + (currentSpeed / 2) * Time.deltaTime;
					thisTransform.position = position;
				}
				// Only 9 passes this test, so a dying boss spawns an explosion on about one frame
				// in ten.
				if( isBoss && Random.Range(0, 10) > 8 ) {
					Vector3 explosionPosition = new Vector3(transform.position.x + Random.Range(-submarineHalfWidth, submarineHalfWidth),
							transform.position.y + Random.Range(-submarineHalfHeight, submarineHalfHeight), -1);
					Instantiate( effectExplosion, explosionPosition, transform.rotation );
				}
				position = thisTransform.position;
				position.y = thisTransform.position.y - sinkSpeed * Time.deltaTime;
				thisTransform.position = position;
				thisTransform.Rotate(Vector3.forward * Time.deltaTime * sinkRotation);
			}
		}
		else if( !isAlive ) {
			if( currentDirection == GameManager.DIRECTION_LEFT ) {
					position = thisTransform.position;
					position.x = thisTransform.position.x - (currentSpeed / 2) * Time.deltaTime;
					thisTransform.position = position;
				}
				else if ( currentDirection == GameManager.DIRECTION_RIGHT ) {
					position = thisTransform.position;
					position.x = thisTransform.position.x + (currentSpeed / 2) * Time.deltaTime;
					thisTransform.position = position;
				}
				position = thisTransform.position;
				position.y = thisTransform.position.y - sinkSpeed * Time.deltaTime;
				thisTransform.position = position;
				thisTransform.Rotate(Vector3.forward * Time.deltaTime * sinkRotation);
		}
	}
	
	public void ChangeDirection () {
		// Any other direction value is left unchanged, but the mirror is still reapplied.
		if ( currentDirection == GameManager.DIRECTION_LEFT )
			currentDirection = GameManager.DIRECTION_RIGHT;

		else if ( currentDirection == GameManager.DIRECTION_RIGHT )
			currentDirection = GameManager.DIRECTION_LEFT;
		
		SetMirror();
	}

	public void SetMirror () {
		Vector3 scale;
		// prevScaleX is the scale captured in Start, so left shows the original art and right
		// shows it negated. Repeated calls therefore don't compound.
		if( currentDirection == GameManager.DIRECTION_LEFT ) {
			scale = thisTransform.localScale;
			scale.x = prevScaleX;
			thisTransform.localScale = scale;
		}
		else if ( currentDirection == GameManager.DIRECTION_RIGHT ) {
			scale = thisTransform.localScale;
			scale.x = -prevScaleX;
			thisTransform.localScale = scale;
		}
	}
	
	public void SetDirection () {
		if( thisTransform.position.x > 0 )
			currentDirection = GameManager.DIRECTION_LEFT;
		else 
			currentDirection = GameManager.DIRECTION_RIGHT;
	}

	
	/// <summary>
	/// Arms the turn-around, so a submarine that spawns off screen doesn't flip before it has been
	/// seen.
	/// </summary>
	public void OnBecameVisible () {
		allowChangeDir = true;
	}
	
	/// <summary>
	/// Unity calls this when no camera renders the object any more. Clearing the flag makes one
	/// exit give exactly one turn.
	/// </summary>
	public void OnBecameInvisible () {
		if ( allowChangeDir == true ) {
			allowChangeDir = false;
			ChangeDirection();
		}
	}
	
	public bool IsAlive () {
		return isAlive;
	}
	
	public void ReceivingImpact ( float locationX ) {
		if( isAlive ) {
			// The hit point uses the given x, a random height around the hull and z -1.
			Vector3 impactPosition = new Vector3(locationX, transform.position.y + Random.Range(-submarineHalfHeight, submarineHalfHeight), -1);
			TextMesh scoreText = null;
			// A multiplier label spawns only when the bonus is above 1. The same test guards
			// setting its text at the end.
			if (Simulator.SCORE_BONUS > 1) {
				// Screen.height/400 is integer division, so 800 px lifts the label by 2 units.
				scoreText = (TextMesh)Instantiate( scoreUp, new Vector3(transform.position.x,transform.position.y + Screen.height/400, transform.position.z), Quaternion.identity );
			}
			currentEndured--;
			if( isBoss ) {
				if( currentEndured > 0 ) {
					Simulator.desireScore += Simulator.SCORE_BOSS * Simulator.SCORE_BONUS;
					// For example, endured 10 after 3 hits gives 7/10 = 0.7 on the bar.
					GraphicsInterface.bossHealth = currentEndured / endured;
				}
			}
			if( currentEndured <= 0  ) {
				currentEndured = 0;
				// The wreck sinks for 8 seconds before DestroyObject removes it. isAlive false
				// makes later hits do nothing.
				Invoke("DestroyObject",8);
				isAlive = false;
				
				Simulator.SUBMARINES_DEFEATED++;
				Simulator.SUBMARINES_ACTIVES--;
				
				if( isBoss ) {
					// The killing blow on a boss scores four times its per-hit amount.
					Simulator.desireScore += 4 * Simulator.SCORE_BOSS * Simulator.SCORE_BONUS;
					GraphicsInterface.bossHealth = 0;
				}
				else {
					Simulator.desireScore += Simulator.SCORE_SUBMARINE * Simulator.SCORE_BONUS;
				}
				GameObject smoke = (GameObject)Instantiate( effectSmoke, impactPosition, transform.rotation );
				// Parenting makes the smoke follow the sinking hull.
				smoke.transform.parent = transform;
				if( isBonus ) {
					GameObject pow = (GameObject)Instantiate( powObject, transform.position, transform.rotation );
					Vector3 powPosition = pow.transform.position;
					powPosition.z = 0;
					pow.transform.position = powPosition;
				}
				Instantiate( effectExplosion, impactPosition, transform.rotation );
			}
			else if( currentEndured == (endured - 1) || (currentEndured%3) == 0 ) {
				GameObject smoke = (GameObject)Instantiate( effectSmoke, impactPosition, transform.rotation );
				smoke.transform.parent = transform;
			}
			if (Simulator.SCORE_BONUS > 1) {
				// Shows the multiplier, such as x2.
				scoreText.text = "x" + Simulator.SCORE_BONUS;
			}
		}
	}
	
	public void DestroyObject () {
		Destroy(gameObject);
	}
}
