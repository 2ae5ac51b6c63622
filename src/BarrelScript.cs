/*
 * A breakable barrel: hatcheted plays its sound once, drops its collider and front piece, sets the
 * Break animation flag and adds 100 money unless the game is over.
 */
using UnityEngine;

	[System.Serializable]
	public class BarrelScript : MonoBehaviour {
		public float speed;
		public Animator anim;
		public GameObject front;

		public BarrelScript () {
		}

		public virtual void  Start () {
		}

		public virtual void  FixedUpdate () {
		}

		public virtual void  Update () {
			// The barrel never moves itself, so this test only fires once something else has
			// carried it below x -500.
			if (gameObject.transform.position.x < -500) {
				destroy ();
			}
		}

		public virtual void  hatcheted () {
			audio.Play ();
			audio.loop = false;
			// With the collider gone, GameController.destroyEverything skips this barrel, so it
			// cannot be broken or paid for twice.
			Destroy (collider2D);
			Destroy (front);
			anim.SetBool ("Break", true);
			
			if (!GameController.gameOver) GameController.money += 100;
		}

		public virtual void  destroy () {
			Destroy (gameObject);
		}

		public virtual void  Main () {
		}
	}
