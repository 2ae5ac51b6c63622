/*
 * Keeps this object 100 units ahead of the player on x while the game is not over.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class ScrollScript : MonoBehaviour
{
	public Transform player;

	public ScrollScript()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if ( !GameController.gameOver )
		{
			Vector3 position = gameObject.transform.position;
			// Only x follows the player; y and z stay put.
			position.x = player.transform.position.x + 100;
			gameObject.transform.position = position;
		}
	}

	public virtual void Main()
	{
	}
}
