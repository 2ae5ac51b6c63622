/*
 * Loads the scene named "Game" when Space is pressed.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class TitleScreenScript : MonoBehaviour
{
	public TitleScreenScript()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if ( Input.GetKeyDown( KeyCode.Space ) )
		{
			Application.LoadLevel( "Game" );
		}
	}

	public virtual void Main()
	{
	}
}
