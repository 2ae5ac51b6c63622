/*
 * destroy removes this script's whole GameObject; Start and Update do nothing.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class PenguinAnimationScript : MonoBehaviour
{
	public PenguinAnimationScript()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void destroy()
	{
		Object.Destroy( gameObject );
	}

	public virtual void Main()
	{
	}
}
