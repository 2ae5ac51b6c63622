/*
 * Its only behavior is destroy, which removes the whole game object this component sits on.
 */
using UnityEngine;

	[System.Serializable]
	public class BarrelAnimationScript : MonoBehaviour {
		public BarrelAnimationScript () {
		}

		public virtual void  Start () {
		}

		public virtual void  Update () {
		}

		public virtual void  destroy () {
			Destroy (gameObject);
		}

		public virtual void  Main () {
		}
	}
