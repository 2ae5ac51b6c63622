/*
 * Shows a random speech bubble for about two seconds each time money reaches the next multiple of
 * 500.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class HannahWordBalloonScript : MonoBehaviour
{
	public Sprite[] speechBubbles;
	public SpriteRenderer bubbleSlot;
	public int moneyThreshold;
	public float bubbleTime;


	public HannahWordBalloonScript()
	{
		moneyThreshold = 500;
	}

	public virtual void Start()
	{
		bubbleTime = Time.time;
		bubbleSlot.enabled = false;
	}

	public virtual void Update()
	{
		if ( GameController.money >= moneyThreshold )
		{
			bubbleSlot.enabled = true;
			selectBubble();
			// Only one step per frame: money jumping from 400 to 1100 shows a bubble at 500, then
			// again the next frame at 1000.
			moneyThreshold += 500;
			bubbleTime = Time.time;
		}
		// A new bubble resets bubbleTime, so it gets the full two seconds.
		if ( Time.time - bubbleTime > 2 )
		{
			bubbleTime = Time.time;
			bubbleSlot.enabled = false;
		}
	}

	public virtual void selectBubble()
	{
		bubbleSlot.sprite = speechBubbles[ UnityEngine.Random.Range( 0, speechBubbles.Length ) ];
	}

	public virtual void Main()
	{
	}
}
