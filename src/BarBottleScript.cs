/*
 * A bar bottle that, when its hatcheted method runs, plays its sound once, removes its own
 * collider, sets the Explode animation flag and adds 25 money unless the game is over.
 */
using UnityEngine;

	[System.Serializable]
	public class BarBottleScript : MonoBehaviour {
		public Animator anim;

		public BarBottleScript () {
		}

		public virtual void  Start () {
		}

		public virtual void  FixedUpdate () {
		}

		public virtual void  Update () {
		}

		public virtual void  hatcheted () {
			audio.Play ();
			audio.loop = false;
			Destroy (collider2D);
			anim.SetBool ("Explode", true);
			
			if (!GameController.gameOver) GameController.money += 25;
		}

		public virtual void  destroy () {
			Destroy (gameObject);
		}

		public virtual void  Main () {
		}
	}
