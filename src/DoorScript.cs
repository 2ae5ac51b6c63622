/*
 * The door the player breaks through: a collision with an object tagged Player starts Hannah's
 * chop animation, plays the door sound once, sets Kicked, shows the intro instructions and pauses
 * the game.
 */
using UnityEngine;

	[System.Serializable]
	public class DoorScript : MonoBehaviour {
		public Animator anim;
		public SpriteRenderer introInstructions;

		public virtual void  Start () {
		}

		public virtual void  Update () {
		}

		public virtual void  OnCollisionEnter2D (Collision2D coll) {
			if (coll.gameObject.tag == "Player") {
				(coll.gameObject.GetComponent (typeof(HannahMovement)) as HannahMovement).chopAnimation ();
				audio.Play ();
				audio.loop = false;
				anim.SetBool ("Kicked", true);
				introInstructions.GetComponent<Renderer>().enabled = true;
				// The pause lasts until GameController sees Space, so the instructions stay up
				// until then.
				GameController.pause = true;
			}
		}

		public virtual void  destroy () {
			Destroy (gameObject);
		}

		public virtual void  Main () {
		}
	}
