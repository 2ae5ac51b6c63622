/*
 * Runs the level from static state that the obstacle, cop dog and Hannah scripts read and write.
 * Start lays out the backgrounds and arms the spawn timers. Update clears the pause on Space,
 * spawns random obstacles and otters ahead of Hannah, and on her death switches to game over and
 * cross-fades the music. OnGUI draws hearts, score and messages. Once the cop dog has caught up,
 * Space calls resetLevel, which reloads the scene and restores the statics.
 */
using UnityEngine;
using System.Collections;

	[System.Serializable]
	public class GameController : MonoBehaviour {
		/// <summary>
		/// Static fields outlive Application.LoadLevel, so resetLevel has to put them back by hand.
		/// </summary>
		public static bool pause;
		public static bool gameOver;
		public float gameOverTime;
		public static float money;
		public static bool introInstructions;
		public static bool waitToMove;
		public static float backgroundSpeed = 5;
		
		/// <summary>
		/// Time the last otter was spawned; Update adds one once more than 3 seconds have passed.
		/// </summary>
		[UnityEngine.HideInInspector()] public float newOtterTime;

		public static float gameSpeed = 1;
		/// <summary>
		/// Start sets this 200 seconds ahead, so random obstacles only begin after about 200.5
		/// seconds unless firstNewRandomObject resets it to the current time.
		/// </summary>
		[UnityEngine.HideInInspector()] public static float newObjectTime;
		/// <summary>
		/// Spacing between background copies along x.
		/// </summary>
		public float spawnNewBackground = 5315;
		
		public GameObject otter;
		public GameObject levelBackground;
		public GameObject barrel;
		public GameObject bum;
		public GameObject bottle;
		public GameObject bomb;
		public GameObject chicken;
		public GameObject penguin;
		public GameObject dancer;
		public GameObject drunkCop;
		public GameObject wagonWheel;
		public GameObject table;
		public GameObject[] tableDrinks;
		public Camera cam;
		public AudioSource gameplayAudio;
		public AudioSource gameoverAudio;
		public GUIStyle moneyStyle;
		public GUIStyle heartStyle;
		public GUIStyle gameOverStyle;
		public GUIStyle pressSpaceStyle;
		public int flashTime;
		public Texture temparanceStein;
		public Texture heart;
		public Texture blackBackground;

		public virtual void  Start () {
			newOtterTime = Time.time;
			newObjectTime = Time.time + 200;
			placeBackgrounds ();
			print (newObjectTime);
		}

		public virtual void  Update () {
			// Space both clears any pause and shows nothing else here; the door and direction
			// triggers set the pause.
			if (pause && Input.GetKeyDown (KeyCode.Space))
				pause = false;
			
			// Random.Range(0, 9) with int bounds gives 0 to 8, so the gap is 0 to 0.8 s plus the
			// 0.5 s threshold: drawing 4 stores now + 0.4, and the next spawn comes after now +
			// 0.9.
			if (Time.time - newObjectTime > .5f && !gameOver) {
				randomSeletion ();
				float newObjectTimeLength = Random.Range (0, 9);
				newObjectTime = (Time.time) + (newObjectTimeLength / 10);
			}

			if (Time.time - newOtterTime > 3) {
				createOtter ();
				// With gameSpeed at 1 this is just the current time.
				newOtterTime = (Time.time) * gameSpeed;
			}
			
			// gameOver is set in the same step, so this block runs once per death; gameOverTime
			// lets OnGUI hold the game-over box for 1.5 s.
			if (HannahMovement.dead && !gameOver) {
				gameOverCelebration ();
				gameOver = true;
				gameOverTime = Time.time;
			}

			// A restart is accepted only after the cop dog has finished its catch-up glide.
			if (gameOver && CopDogScript.caughtUp && Input.GetKeyDown (KeyCode.Space))
				resetLevel ();
		}

		public virtual void  firstNewRandomObject () {
			newObjectTime = Time.time;
			print (newObjectTime);
		}

		public virtual void  placeBackgrounds () {
			// Places 49 copies at x = 5315, 10630 and on up to 49 × 5315 = 260435.
			for (int i = 1; i < 50; i++) {
				print (spawnNewBackground * i);
				Instantiate (levelBackground, new Vector2 ((spawnNewBackground * i), 0), Quaternion.identity);
			}
		}

		public virtual void  resetLevel () {
			// The scene reload leaves statics untouched, so each one is restored to its starting
			// value below.
			Application.LoadLevel ("Game");
			backgroundSpeed = 5;
			HannahMovement.life = HannahMovement.maxlife;
			HannahMovement.dead = false;
			HannahMovement.invincible = false;
			gameOver = false;
			CopDogScript.caughtUp = false;
			gameSpeed = 1;
			money = 0;
		}

		public virtual void  randomSeletion () {
			// Invoke finds the method by name, so each string must match a create method exactly;
			// each of the nine is equally likely.
			string[] options = new string[] {"createBum", "createBarrel", "createChicken", "throwBottle", "createPenguin", "createDancer", "createDrunkCop", "createWagonWheel", "createTable" };
			string randomItem = options[Random.Range (0, options.Length)];

			Invoke (randomItem, 0);
		}


		public virtual void  createOtter () {
			// Spawns 1000 units to the right of the object named Hannah at y -75, the height the
			// ground obstacles share.
			Instantiate (otter, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), -75), Quaternion.identity);
		}

		public virtual void  createBum () {
			Instantiate (bum, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), -75), Quaternion.identity);
		}

		public virtual void  createBarrel () {
			Instantiate (barrel, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), -75), Quaternion.identity);
		}

		public virtual void  createChicken () {
			Instantiate (chicken, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), -75), Quaternion.identity);
		}

		public virtual void  createPenguin () {
			Instantiate (penguin, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), -75), Quaternion.identity);
		}

		public virtual void  createDancer () {
			Instantiate (dancer, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), -75), Quaternion.identity);
		}

		public virtual void  createDrunkCop () {
			Instantiate (drunkCop, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), -75), Quaternion.identity);
		}

		public virtual void  throwBottle () {
			Instantiate (bottle, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), -100), Quaternion.identity);
		}

		public virtual void  createTable () {
			// The drink is spawned at y -60, 40 units above the table at -100, at the same x.
			GameObject drinkType = tableDrinks[Random.Range (0, tableDrinks.Length)];

			Instantiate (table, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), -100), Quaternion.identity);
			Instantiate (drinkType, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), -60), Quaternion.identity);
		}

		/// <summary>
		/// Random.Range(0, 4) returns 0..3, so each of the four figures can hang from the wheel.
		/// </summary>
		public virtual void  createWagonWheel () {
			Instantiate (wagonWheel, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), 90), Quaternion.identity);

			int rand = Random.Range (0, 4);

			if (rand == 0)
				Instantiate (chicken, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), 90), Quaternion.identity);
			else if (rand == 1)
				Instantiate (penguin, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), 90), Quaternion.identity);
			else if (rand == 2)
				Instantiate (drunkCop, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), 90), Quaternion.identity);
			else if (rand == 3)
				Instantiate (dancer, new Vector2 ((GameObject.Find ("Hannah").transform.position.x + 1000), 90), Quaternion.identity);
		}

		/// <summary>
		/// The name check limits each tag to the base prefabs and their clones before calling their
		/// break or kick method, which also awards score; one whose collider is gone was already
		/// broken or kicked and is skipped.
		/// </summary>
		public virtual void  destroyEverything () {
			// FindGameObjectsWithTag returns only active objects.
			GameObject[] allBarrels = GameObject.FindGameObjectsWithTag ("Barrel");
			GameObject[] allBottles = GameObject.FindGameObjectsWithTag ("Bottle");
			GameObject[] allBums = GameObject.FindGameObjectsWithTag ("Bum");

			foreach (  GameObject barrel in allBarrels  ) {
				if ((barrel.name == "Barrel" || barrel.name == "Barrel(Clone)") && barrel.GetComponent (typeof(Collider2D)) != null)
					((barrel.GetComponent (typeof(BarrelScript)) as BarrelScript)).hatcheted ();
			}

			foreach (  GameObject bottle in allBottles  ) {
				if ((bottle.name == "Bottle" || bottle.name == "Bottle(Clone)") && bottle.GetComponent (typeof(Collider2D)) != null)
					((bottle.GetComponent (typeof(BottleScript)) as BottleScript)).hatcheted ();
			}

			foreach (  GameObject bum in allBums  ) {
				if ((bum.name == "PassedOutDrunk" || bum.name == "PassedOutDrunk(Clone)") && bum.GetComponent (typeof(Collider2D)) != null)
					((bum.GetComponent (typeof(PassedOutDrunkScript)) as PassedOutDrunkScript)).kicked ();

			}
		}

		public virtual void  gameOverCelebration () {
			// Starts the fade only while gameplay music plays and the game-over track is still
			// silent, so repeat calls do nothing.
			if (gameplayAudio.isPlaying && !gameoverAudio.isPlaying)
				StartCoroutine (CrossFade (gameplayAudio, gameoverAudio, 0));
		}

		public virtual void  placeLights () {
			// Places 19 wheels at x 3000 to 57000. Random.Range(0, 3) returns 0, 1 or 2, so the
			// figure 50 units right at y 200 is a chicken two times in three and a penguin
			// otherwise.
			for (int i = 1; i < 20; i++) {
				Instantiate (wagonWheel, new Vector2 (i * 3000, 90), Quaternion.identity);
				int rand = Random.Range (0, 3);

				if (rand == 0)
					Instantiate (chicken, new Vector2 ((i * 3000) + 50, 200), Quaternion.identity);
				else if (rand == 1)
					Instantiate (penguin, new Vector2 ((i * 3000) + 50, 200), Quaternion.identity);
				else if (rand == 2)
					Instantiate (chicken, new Vector2 ((i * 3000) + 50, 200), Quaternion.identity);
				else if (rand == 3)
					Instantiate (chicken, new Vector2 ((i * 3000) + 50, 200), Quaternion.identity);
			}
		}

		public virtual void  OnGUI () {
			// OnGUI can run several times per frame, so this counts GUI calls; "Press Space" shows
			// for 50 counts, then hides for 50.
			flashTime++;

			heart.wrapMode = TextureWrapMode.Repeat;
			// Draws one heart per point of life, placed left to right from x 10 at the heart
			// texture's width.
			for (int i = 0; i < HannahMovement.life; i++) {
				GUI.DrawTextureWithTexCoords (new Rect ((10 + i * heart.width), 25, heart.width, heart.height), heart, new Rect (0, 0, 1, 1));
			}

			GUI.DrawTextureWithTexCoords (new Rect ((Screen.width - 205), 8, temparanceStein.width, temparanceStein.height), temparanceStein, new Rect (0, 0, 1, 1));
			// Score is money divided by 100 as a float, so a single bar bottle worth 25 shows as
			// 0.25.
			GUI.Label (new Rect ((Screen.width - 145), 45, 0, 0), "Temperance\n" + (money / 100), moneyStyle);

			if (pause && flashTime % 100 < 50)
				GUI.Label (new Rect ((Screen.width / 2), (Screen.height / 2 + 25), 0, 0), "Press Space", pressSpaceStyle);

			
			if (gameOver && Time.time - gameOverTime > 1.5f) {
				int gameOverModalHalfWidth = 250;
				int gameOverModalHalfHeight = 100;
				// A 500 × 200 black box centered on the screen sits behind the game-over text.
				GUI.DrawTexture (new Rect ((Screen.width / 2 - gameOverModalHalfWidth), (Screen.height / 2 - gameOverModalHalfHeight), (gameOverModalHalfWidth * 2), (gameOverModalHalfHeight * 2)), blackBackground);
				GUI.Box (new Rect ((Screen.width / 2), (Screen.height / 2), 0, 0), "Because of Hannah's Saloon Smashing Spree,\n Sinktown passed legislation to become a dry city...\nThe bill was repealed only\n\n" + (money / 100) + " days later.\n\nHit Space to Try again!", gameOverStyle);
			}
		}

		public virtual System.Collections.IEnumerator CrossFade (AudioSource a1, AudioSource a2, float duration) {
			float v0 = a1.volume;
			a2.Play ();
			float t = 0;
			while ( t < 1 ) {
				// With the duration of 0 used here and a nonzero frame time, the division is
				// infinite and clamps to 1, so the swap finishes in one step. a2 ends at a1's
				// starting volume and a1 at 0.
				t = Mathf.Clamp01 (t + Time.deltaTime / duration);
				a1.volume = (1 - t) * v0;
				a2.volume = t * v0;
				yield return null; 
			}
		}

		public virtual void  Main () {
		}
	}
