/*
 * The cop dog that chases Hannah. While the game runs it holds a fixed trailing distance behind
 * the object named Hannah. Once HannahMovement.dead is set, it glides to where she stood, then
 * sets Catch and walks left. Its static caughtUp flag lets GameController allow a restart, and
 * resetLevel clears it.
 */
using UnityEngine;

	[System.Serializable]
	public class CopDogScript : MonoBehaviour {
		public Animator anim;
		public static bool caughtUp;
		public bool positionSet;
		public System.Object startPos;
		public System.Object endPos;
		public float moveNumber;
		public int trailing = 125;
		public float speed;

		public virtual void  Start () {
		}

		public virtual void  Update () {
			if (!GameController.pause) {
				GetComponent<Renderer>().enabled = true;
				anim.enabled = true;
				
				if (!HannahMovement.dead) {
					// Only x follows Hannah: 125 units behind by default, with y and z left
					// unchanged.
					gameObject.transform.position = new Vector3 ((GameObject.Find ("Hannah").transform.position.x - trailing), gameObject.transform.position.y, gameObject.transform.position.z);
				}

				if (HannahMovement.dead && !caughtUp)
					moveToHannah ();
				if (HannahMovement.dead && caughtUp) {
					anim.SetBool ("Catch", true);
					gameObject.transform.position = new Vector3 ((gameObject.transform.position.x - 3), gameObject.transform.position.y, gameObject.transform.position.z);
				}
			}


			// Pausing freezes the animator; the movement above is already skipped while paused.
			if (GameController.pause) {
				anim.enabled = false;
			}

		}

		public virtual void  moveToHannah () {
			if (!positionSet) {
				// Both ends are captured once, so the glide aims at Hannah's position at the first
				// call even if she moves afterward.
				startPos = gameObject.transform.position;
				endPos = GameObject.Find ("Hannah").transform.position;

				positionSet = true;
			}

			gameObject.transform.position = Vector3.Lerp ((Vector3)startPos, (Vector3)endPos, moveNumber);
			// moveNumber starts at 0 and grows 0.02 per call, so the glide takes about 50 frames
			// before caughtUp turns true.
			moveNumber += 0.02f;

			if (moveNumber >= 1)
				caughtUp = true;
		}

		public virtual void  Main () {
		}
	}
