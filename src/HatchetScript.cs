/*
 * Chop hit zone: a Barrel, Bottle or BarBottle contact calls hatcheted on that object's script,
 * while a Bum contact marks Hannah as hit unless she is invincible.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class HatchetScript : MonoBehaviour
{
	public Animator anim;

	public HatchetScript()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter2D( Collider2D coll )
	{
		// Each tag is checked on its own, and the cast result is used directly, so a tagged object
		// with no matching script throws.
		if ( coll.gameObject.tag == "Barrel" )
		{
			( ( BarrelScript ) coll.GetComponent( typeof(BarrelScript) ) ).hatcheted();
		}
		if ( coll.gameObject.tag == "Bottle" )
		{
			( ( BottleScript ) coll.GetComponent( typeof(BottleScript) ) ).hatcheted();
		}
		if ( coll.gameObject.tag == "BarBottle" )
		{
			( ( BarBottleScript ) coll.GetComponent( typeof(BarBottleScript) ) ).hatcheted();
		}
		if ( coll.gameObject.tag == "Bum" && !HannahMovement.invincible )
		{
			MonoBehaviour.print( "Bum Kicked: " + HannahMovement.invincible );
			HannahMovement.beenHit = true;
		}
	}

	public virtual void Main()
	{
	}
}
