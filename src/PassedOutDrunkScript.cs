/*
 * Deletes itself past x -500; when kicked it plays its sound, drops its collider and front object,
 * animates and adds 100 money.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class PassedOutDrunkScript : MonoBehaviour
{
	public float speed;
	public Animator anim;
	public GameObject front;

	public PassedOutDrunkScript()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void Update()
	{
		if ( gameObject.transform.position.x < -500 )
		{
			destroy();
		}
	}

	public virtual void kicked()
	{
		audio.Play();
		audio.loop = false;
		Object.Destroy( collider2D );
		// With collider and front gone, the same drunk cannot be kicked or hit a second time.
		Object.Destroy( front );
		anim.SetBool( "Kicked", true );
		if ( !GameController.gameOver )
		{
			// This money drives the speech-bubble thresholds.
			GameController.money += 100;
		}
	}

	public virtual void destroy()
	{
		Object.Destroy( gameObject );
	}

	public virtual void Main()
	{
	}
}
