/*
 * A power-up that picks a random type from 0 to 4 and shows the matching texture. It rises at 2
 * units per second until it touches an object named surface, then settles 0.3 above it and hands
 * its motion over to VerticalSlide.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PowManager : MonoBehaviour
{
	/// <summary>
	/// These values match the switch cases in Start: 0 is speed, 1 counter, 2 life, 3 charge and 4
	/// nuclear.
	/// </summary>
	public static int TYPE_SPEED = 0;
	public static int TYPE_COUNTER = 1;
	public static int TYPE_LIFE = 2;
	public static int TYPE_CHARGE = 3;
	public static int TYPE_NUCLEAR = 4;
	
	public Texture powSpeed;
	public Texture powCounter;
	public Texture powLife;
	public Texture powCharge;
	public Texture powNuclear;
	
	public int powType;
	
	private bool goingUp;
	private float speedUp;
	private VerticalSlide verticalSlide;
	
	public virtual void Start () {
		goingUp = true;
		speedUp = 2;
		// The integer Random.Range excludes the upper bound, so every type from 0 to 4 has a
		// texture case.
		powType = UnityEngine.Random.Range(0,5);
		verticalSlide = (VerticalSlide)GetComponent("VerticalSlide");
		// VerticalSlide stays off while rising, so only one of the two moves the object at any
		// time.
		verticalSlide.enabled = false;
		switch(powType)
		{
			case 0:
				renderer.material.mainTexture = powSpeed;
				break;
			case 1:
				renderer.material.mainTexture = powCounter;
				break;
			case 2:
				renderer.material.mainTexture = powLife;
				break;
			case 3:
				renderer.material.mainTexture = powCharge;
				break;
			case 4:
				renderer.material.mainTexture = powNuclear;
				break;
		}
	}
	
	public virtual void Update () {
		if(goingUp) transform.Translate(0,speedUp*Time.deltaTime,0);
	}
	
	public virtual void OnTriggerEnter ( Collider collision  ){ 
		// This test matches the object's name, not its tag. The goingUp check makes the snap
		// happen once, and later surface contacts are ignored.
		if(goingUp && (collision.gameObject).name == "surface")
		{
			Vector3 position = transform.position;
			position.y = collision.transform.position.y + .3f;
			transform.position = position;
			goingUp = false;
			verticalSlide.enabled = true;
		}
	}
}
