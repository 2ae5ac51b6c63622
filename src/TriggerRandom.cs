/*
 * Records and prints the time in GameController.newObjectTime whenever a Player-tagged collider
 * enters this trigger.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class TriggerRandom : MonoBehaviour
{
	public TriggerRandom()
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
		if ( coll.gameObject.tag == "Player" )
		{
			GameController.newObjectTime = Time.time;
			MonoBehaviour.print( GameController.newObjectTime );
		}
	}

	public virtual void Main()
	{
	}
}
