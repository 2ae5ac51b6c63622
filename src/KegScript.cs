/*
 * Scrolls left by the background speed taken once in Start and deletes itself past x -500; a
 * Hatchet collision removes its collider and starts the Break animation.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class KegScript : MonoBehaviour
{
	public float speed;
	public Animator anim;

	public KegScript()
	{
	}

	public virtual void Start()
	{
		// Later changes to backgroundSpeed do not reach a keg that already exists.
		speed = GameController.backgroundSpeed;
	}

	public virtual void FixedUpdate()
	{
	}

	public virtual void Update()
	{
		Vector3 position = gameObject.transform.position;
		position.x -= speed;
		gameObject.transform.position = position;
		if ( gameObject.transform.position.x < -500 )
		{
			destroy();
		}
	}

	public virtual void OnCollisionEnter2D( Collision2D coll )
	{
		if ( coll.gameObject.tag == "Hatchet" )
		{
			// With its collider gone the keg gets no more contacts while it breaks.
			Object.Destroy( collider2D );
			anim.SetBool( "Break", true );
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
