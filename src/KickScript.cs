/*
 * Kick zone: a Bum contact calls kicked on that drunk, while Barrel, Bottle or BarBottle contacts
 * set Hannah's beenHit unless she is invincible, so her Update then takes one life.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class KickScript : MonoBehaviour
{
	public Animator anim;

	public KickScript()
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
		if ( coll.gameObject.tag == "Bum" )
		{
			( ( PassedOutDrunkScript ) coll.GetComponent( typeof(PassedOutDrunkScript) ) ).kicked();
		}
		if ( coll.gameObject.tag == "Barrel" || coll.gameObject.tag == "Bottle" || coll.gameObject.tag == "BarBottle" )
		{
			MonoBehaviour.print( "Before life hit Object Hatched: " + HannahMovement.invincible );
			// The print above logs invincible for every such contact; this one logs only those
			// that count as hits.
			if ( !HannahMovement.invincible )
			{
				MonoBehaviour.print( "Object Hatched: " + HannahMovement.invincible );
				HannahMovement.beenHit = true;
			}
		}
	}

	public virtual void Main()
	{
	}
}
