/*
 * Methods that clear Hannah's animator flags together with the state tied to them. stopChop and
 * stopKick also turn off the hatchet and kick hit zones. stopDead sets HannahMovement.dead, which
 * the cop dog and GameController react to. setVincible ends invincibility and clears beenHit.
 */
using UnityEngine;

	[System.Serializable]
	public class HannahAnimationFunctions : MonoBehaviour {
		public Animator anim;
		public GameObject hatchetChopZone;
		public GameObject kickZone;

		public virtual void  Start () {
		}

		public virtual void  Update () {
		}

		public virtual void  stopChop () {
			anim.SetBool ("Chop", false);
			hatchetChopZone.SetActive (false);
		}

		public virtual void  stopKick () {
			anim.SetBool ("Kick", false);
			kickZone.SetActive (false);
		}

		public virtual void  stopDead () {
			anim.SetBool ("Dead", false);
			// The Dead animation flag is cleared while the static dead flag is raised, so game
			// over starts here.
			HannahMovement.dead = true;
		}

		public virtual void  stopHit () {
			anim.SetBool ("Hit", false);
		}

		public virtual void  setVincible () {
			HannahMovement.beenHit = false;
			anim.SetBool ("Invincible", false);
			HannahMovement.invincible = false;
		}

		public virtual void  Main () {
		}
	}
