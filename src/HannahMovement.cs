/*
 * Runs the player character every frame: moves her right, reads jump, chop and kick input, raises
 * the game speed at distance marks, and turns hits into lost life. The static flags dead,
 * invincible and beenHit and the static counter life are shared with other scripts, which set
 * beenHit too. A hit trigger sets invincible and beenHit, Update later takes one life, and
 * checkDead then stops the scroll once life falls below 1.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class HannahMovement : MonoBehaviour
{
	public Animator anim;
	public GameObject hatchetChopZone;
	public GameObject kickZone;
	public float speed;
	public bool grounded;
	/// <summary>
	/// Static fields are shared by every instance and read by other scripts; no shown code resets
	/// them when a scene reloads.
	/// </summary>
	[NonSerialized]
	public static bool dead;
	[NonSerialized]
	public static bool invincible;
	[NonSerialized]
	public static bool beenHit;
	/// <summary>
	/// Hits are only counted once Time.time is more than one second past hitTime, so the +2 in
	/// Start holds off any loss of life until at least 3 seconds after Start.
	/// </summary>
	public float hitTime;
	/// <summary>
	/// Next x mark for a speed increase: at x 1000 gameSpeed rises by 0.03 and the mark moves to
	/// 2000.
	/// </summary>
	public int speedUp;
	[NonSerialized]
	public static int life = 5;
	[NonSerialized]
	public static int maxlife = 5;

	public HannahMovement()
	{
		grounded = true;
		speedUp = 1000;
	}

	public virtual void Start()
	{
		hitTime = Time.time + 2;
	}

	public virtual void Update()
	{
		if ( !GameController.pause )
		{
			anim.enabled = true;
			// Applied once per frame without Time.deltaTime, so distance per second follows the
			// frame rate.
			speed = GameController.backgroundSpeed * GameController.gameSpeed;
			Vector3 position = gameObject.transform.position;
			position.x += speed;
			gameObject.transform.position = position;
			// At exactly -55 neither branch runs, so the last layer setting stays.
			if ( gameObject.transform.position.y < -55 )
			{
				Physics2D.IgnoreLayerCollision( 11, 12, true );
			}
			if ( gameObject.transform.position.y > -55 )
			{
				Physics2D.IgnoreLayerCollision( 11, 12, false );
			}
			// grounded is set back to true only by OnCollisionEnter2D with Floor or Barrel, which
			// rules out a second jump in the air.
			if ( Input.GetButtonDown( "Jump" ) && grounded && !dead )
			{
				Vector2 velocity = gameObject.rigidbody2D.velocity;
				velocity.y = 1200;
				gameObject.rigidbody2D.velocity = velocity;
				anim.SetBool( "Jump", true );
				grounded = false;
			}
			if ( Input.GetButtonDown( "Fire1" ) && !dead )
			{
				hatchetChopZone.SetActive( true );
				anim.SetBool( "Chop", true );
			}
			if ( Input.GetButtonDown( "Fire2" ) && !dead )
			{
				kickZone.SetActive( true );
				anim.SetBool( "Kick", true );
			}
			if ( gameObject.transform.position.x >= speedUp )
			{
				GameController.gameSpeed += 0.03f;
				speedUp += 1000;
			}
			if ( beenHit )
			{
				// Example: hitTime 8 and a hit at 10 gives 10 - 8 > 1, so life goes 5 to 4 and
				// hitTime becomes 11; a further beenHit waits until after 12.
				if ( Time.time - hitTime > 1 )
				{
					life--;
					beenHit = false;
					hitTime = Time.time + 1;
				}
			}
			if ( !dead )
			{
				checkDead();
			}
			// A backward push of 3 per frame while caughtUp holds, working against the forward
			// move above.
			if ( CopDogScript.caughtUp )
			{
				Vector3 pushedBack = gameObject.transform.position;
				pushedBack.x -= 3;
				gameObject.transform.position = pushedBack;
			}
		}
		if ( GameController.pause )
		{
			anim.enabled = false;
		}
	}

	public virtual void chopAnimation()
	{
		anim.SetBool( "Chop", true );
	}

	public virtual void allFalse()
	{
		anim.SetBool( "Walk", false );
		anim.SetBool( "Chop", false );
		anim.SetBool( "Kick", false );
		anim.SetBool( "Jump", false );
	}

	public virtual void OnCollisionEnter2D( Collision2D coll )
	{
		if ( coll.gameObject.tag == "Floor" || coll.gameObject.tag == "Barrel" )
		{
			grounded = true;
			anim.SetBool( "Jump", false );
		}
	}

	public virtual void OnTriggerEnter2D( Collider2D coll )
	{
		// Once life reaches 0, or while invincible, trigger contacts do nothing.
		if ( life != 0 && !invincible )
		{
			if ( coll.gameObject.tag == "BarrelFront" || coll.gameObject.tag == "BottleFront" || coll.gameObject.tag == "BumFront" )
			{
				anim.SetBool( "Hit", true );
				setInvincible();
				beenHit = true;
				audio.Play();
				audio.loop = false;
			}
		}
	}

	public virtual void setInvincible()
	{
		invincible = true;
		anim.SetBool( "Invincible", true );
	}

	public virtual void checkDead()
	{
		// Zeroing backgroundSpeed also zeroes speed on the next Update, so the character stops
		// moving too.
		if ( life < 1 )
		{
			allFalse();
			dead = true;
			anim.SetBool( "Hit", false );
			anim.SetBool( "Dead", true );
			GameController.backgroundSpeed = 0;
		}
	}

	public virtual void Main()
	{
	}
}
