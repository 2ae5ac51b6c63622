/*
 * The barrel's front piece removes its own game object as soon as a trigger collider tagged
 * Hatchet enters it.
 */
using UnityEngine;

	[System.Serializable]
	public class BarrelFrontScript : MonoBehaviour {
		public BarrelFrontScript () {
		}

		public virtual void  Start () {
		}

		public virtual void  Update () {
		}

		public virtual void  OnTriggerEnter2D (Collider2D coll) {
			if (coll.gameObject.tag == "Hatchet") {
				Destroy (gameObject);
			}
		}

		public virtual void  Main () {
		}
	}
