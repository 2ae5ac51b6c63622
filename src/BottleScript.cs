/*
 * A thrown bottle that moves itself left every frame and removes itself past x -500; hatcheted
 * breaks it for 50 money unless the game is over.
 */
using UnityEngine;

	[System.Serializable]
	public class BottleScript : MonoBehaviour {
		public float speed;
		public Animator anim;
		public GameObject front;

		public BottleScript () {
		}

		public virtual void  Start () {
		}

		public virtual void  FixedUpdate () {
		}

		public virtual void  Update () {
			// The step is per frame, not per second: at the default backgroundSpeed of 5 and 60
			// frames a second the bottle travels 300 units a second.
			speed = GameController.backgroundSpeed;
			gameObject.transform.position = new Vector3 ((gameObject.transform.position.x - speed), gameObject.transform.position.y, gameObject.transform.position.z);
			if (gameObject.transform.position.x < -500) {
				destroy ();
			}
		}

		public virtual void  hatcheted () {
			audio.Play ();
			audio.loop = false;
			// Dropping the collider keeps destroyEverything from breaking and paying for this
			// bottle again.
			Destroy (collider2D);
			Destroy (front);
			anim.SetBool ("Explode", true);
			
			if (!GameController.gameOver) GameController.money += 50;
		}

		public virtual void  destroy () {
			Destroy (gameObject);
		}

		public virtual void  Main () {
		}
	}
