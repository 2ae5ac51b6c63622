/*
 * A trigger that pauses the game and shows the instructions sprite when an object tagged Player
 * enters; GameController clears the pause on Space.
 */
using UnityEngine;

	[System.Serializable]
	public class DirectionsScript : MonoBehaviour {
		public SpriteRenderer instructions;

		public virtual void  Start () {
		}

		public virtual void  Update () {
		}

		public virtual void  OnTriggerEnter2D (Collider2D coll) {
			if (coll.gameObject.tag == "Player") {
				GameController.pause = true;
				instructions.GetComponent<Renderer>().enabled = true;
			}
		}

		public virtual void  Main () {
		}
	}
