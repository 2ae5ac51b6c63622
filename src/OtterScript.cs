/*
 * Moves left 3 units faster than the background speed read at Start.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class OtterScript : MonoBehaviour
{
	public float speed;

	public OtterScript()
	{
	}

	public virtual void Start()
	{
		speed = GameController.backgroundSpeed + 3;
	}

	/// <summary>
	/// Runs on the fixed physics step, not each frame.
	/// </summary>
	public virtual void FixedUpdate()
	{
		Vector3 position = gameObject.transform.position;
		position.x -= speed;
		gameObject.transform.position = position;
	}

	public virtual void Main()
	{
	}
}
