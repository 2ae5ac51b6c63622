/*
 * Shows a random speech bubble for about two seconds each time Hannah's life falls below the value
 * last recorded, which starts as her life at Start.
 */
using UnityEngine;

	[System.Serializable]
	public class CopDogWordBalloonScript : MonoBehaviour {
		public Sprite[] speechBubbles;
		public float hannahHealth;
		public SpriteRenderer bubbleSlot;
		public float bubbleTime;

		public virtual void  Start () {
			hannahHealth = HannahMovement.life;
			bubbleTime = Time.time;

			bubbleSlot.GetComponent<Renderer>().enabled = false;
		}

		public virtual void  Update () {
			// Only a drop triggers a bubble; the new life is stored so the same hit does not show
			// another.
			if (hannahHealth > HannahMovement.life) {
				bubbleSlot.GetComponent<Renderer>().enabled = true;
				selectBubble ();
				bubbleTime = Time.time;

				hannahHealth = HannahMovement.life;
			}

			// Once more than 2 seconds pass since the last bubble or hide, the bubble is hidden
			// and the timer restarts.
			if (Time.time - bubbleTime > 2) {
				bubbleTime = Time.time;
				bubbleSlot.GetComponent<Renderer>().enabled = false;
			}
		}

		public virtual void  selectBubble () {
			// The integer Random.Range excludes the upper bound, so any index from 0 to Length - 1
			// can be picked.
			bubbleSlot.sprite = speechBubbles[Random.Range (0, speechBubbles.Length)];
		}

		public virtual void  Main () {
		}
	}
