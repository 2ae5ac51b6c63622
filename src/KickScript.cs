using System;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Kick zone: kicking a bum pays out, but kicking a barrel or bottle hurts the heroine unless she
/// is invincible.
/// </summary>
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
		if ( ( ( Component ) coll ).gameObject.tag == "Bum" )
		{
			( ( PassedOutDrunkScript ) ( ( Component ) coll ).GetComponent( typeof(PassedOutDrunkScript) ) ).kicked();
		}
		if ( ( ( Component ) coll ).gameObject.tag == "Barrel" || ( ( Component ) coll ).gameObject.tag == "Bottle" || ( ( Component ) coll ).gameObject.tag == "BarBottle" )
		{
			MonoBehaviour.print( "Before life hit Object Hatched: " + HannahMovement.invincible );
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
