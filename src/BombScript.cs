/*
 * A bomb that plays its sound once and sets the Explode animation flag on colliding with an object
 * tagged Floor. Unlike the breakables it awards no money. It removes itself once its x falls below
 * -500.
 */
using UnityEngine;

	[System.Serializable]
	public class BombScript : MonoBehaviour {
		public float speed;
		public Animator anim;

		public BombScript () {
		}

		public virtual void  Start () {
		}

		public virtual void  FixedUpdate () {
		}

		public virtual void  Update () {
			if (gameObject.transform.position.x < -500) {
				destroy ();
			}
		}

		public virtual void  explode () {
			audio.Play ();
			audio.loop = false;
			anim.SetBool ("Explode", true);
		}

		public virtual void  destroy () {
			Destroy (gameObject);
		}

		public virtual void  OnCollisionEnter2D (Collision2D coll) {
			if (coll.gameObject.tag == "Floor") {
				explode ();
			}
		}

		public virtual void  Main () {
		}
	}
