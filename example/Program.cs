// The example plays the engine's part in starting the game: it registers the scenes "Title" and "Game" as the game's scene
// and prefabs would hold them (blank placeholder art), loads "Title" and plays one frame per key typed on standard input.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Example {
	/// <summary>
	/// Every line the example prints goes here; the tests swap in a StringWriter so they can read
	/// what was printed.
	/// </summary>
	public static TextWriter output = Console.Out;
	/// <summary>
	/// Holds the screen text Play printed last, so a frame is printed only when what OnGUI drew
	/// differs. It is static, so it carries across Play calls and scene loads.
	/// </summary>
	static string shown = "";

	/// <summary>
	/// All of standard input is read at once, so frames start only after the input ends; the scene
	/// that is active after the last frame is then listed.
	/// </summary>
	public static void  Main () {
		Register ();
		Engine.Load ("Title");
		Play (Console.In.ReadToEnd ());
		PrintScene ();
	}

	/// <summary>
	/// Scenes are built on load, not here. Engine.Load clears the scene and then calls the action
	/// stored under the name, so every load, a restart included, rebuilds the whole level.
	/// </summary>
	public static void  Register () {
		Engine.levels["Title"] = () => {
			output.WriteLine ("scene Title");
			new GameObject ("TitleScreen").AddComponent<TitleScreenScript> ();
		};
		Engine.levels["Game"] = Game;
	}

	/// <summary>
	/// One frame per key: j Jump, c Fire1, k Fire2, s Space, ? prints the scene, anything else is
	/// an idle frame; line ends are skipped.
	/// </summary>
	public static void  Play (string keys) {
		foreach (char key in keys) {
			if (key == '\n' || key == '\r')
				continue;
			// A '?' shows the scene without playing a frame, so Engine.frame stays where it is.
			if (key == '?') {
				PrintScene ();
				continue;
			}
			// Each press comes before Engine.Frame, which clears Input.pressed at its end, so
			// GetButtonDown sees the key during that one frame only.
			if (key == 'j') Input.Press ("Jump");
			if (key == 'c') Input.Press ("Fire1");
			if (key == 'k') Input.Press ("Fire2");
			if (key == 's') Input.Press ("Space");
			Engine.Frame ();
			// Newlines are flattened so each frame prints on one line: labels "stein",
			// "Temperance\n2.5", "black" and "" give "stein | Temperance 2.5 | black | ".
			string drawn = string.Join (" | ", GUI.drawn).Replace ('\n', ' ');
			if (drawn != shown)
				output.WriteLine ("frame " + Engine.frame + ": " + drawn);
			shown = drawn;
		}
	}

	public static void  PrintScene () {
		// Lists only active objects still in Engine.scene, which leaves out prefabs and inactive
		// zones. Each line gives name, tag, world x and y, then the names of the animator's true
		// bools.
		foreach (GameObject o in Engine.scene.Where (o => o.activeInHierarchy)) {
			Animator anim = o.GetComponent<Animator> ();
			string bools = anim == null ? "" : string.Join (" ", anim.bools.Where (b => b.Value).Select (b => b.Key));
			// TrimEnd drops the space left when an object has no animator or no true bool.
			output.WriteLine ((o.name + " " + o.tag + " " + o.transform.position.x + " " + o.transform.position.y + " " + bools).TrimEnd ());
		}
	}

	/// <summary>
	/// Each object joins Engine.scene as it is made, so the order here is the order its scripts are
	/// started and updated in each frame.
	/// </summary>
	static void  Game () {
		output.WriteLine ("scene Game");
		// The floor's centre 130000 and width 264000 span x -2000 to 262000. Its top is -175 + 50
		// = -125, the bottom of a 100-high box centred at -75, so Hannah, the keg and the door
		// start standing on it.
		Box (Make ("Floor", "Floor", 130000, -175), 264000, 100, false);

		GameObject hannah = Make ("Hannah", "Player", 0, -75);
		// The tests read Physics2D's ignore flag for layers 11 and 12, her layer and the table's,
		// while she jumps and lands.
		hannah.layer = 11;
		Box (hannah, 60, 100, false);
		hannah.AddComponent<Rigidbody2D> ().gravity = 3000;
		hannah.AddComponent<AudioSource> ();
		// Each triple gives a bool, a length in frames and the method its end sends. Once Chop has
		// been true for 15 frames, stopChop goes to her scripts.
		Animator anim = Clips (hannah, "Chop", 15, "stopChop", "Kick", 15, "stopKick", "Hit", 20, "stopHit", "Invincible", 40, "setVincible", "Dead", 50, "stopDead");
		// The zones are her children, so they move with her. Engine never lets two boxes under the
		// same root meet, so the zones touch other objects but never her own box.
		GameObject chop = Make ("HatchetChopZone", "Hatchet", 60, -75, hannah);
		Box (chop, 60, 100, true);
		Box (chop, 60, 100, false);
		chop.AddComponent<HatchetScript> ().anim = anim;
		// Both zones start inactive; pressing c shows the chop zone at once, as the tests check.
		chop.SetActive (false);
		GameObject kick = Make ("KickZone", "Untagged", 60, -95, hannah);
		Box (kick, 60, 60, true);
		kick.AddComponent<KickScript> ().anim = anim;
		kick.SetActive (false);
		HannahMovement movement = hannah.AddComponent<HannahMovement> ();
		movement.anim = anim;
		movement.hatchetChopZone = chop;
		movement.kickZone = kick;
		HannahAnimationFunctions functions = hannah.AddComponent<HannahAnimationFunctions> ();
		functions.anim = anim;
		functions.hatchetChopZone = chop;
		functions.kickZone = kick;
		// Make's x and y are world coordinates even for a child: the balloon at 40, 0 under Hannah
		// at 0, -75 keeps an offset of 40, 75.
		HannahWordBalloonScript hannahBalloon = Make ("HannahWordBalloon", "Untagged", 40, 0, hannah).AddComponent<HannahWordBalloonScript> ();
		hannahBalloon.bubbleSlot = hannahBalloon.gameObject.AddComponent<SpriteRenderer> ();
		hannahBalloon.speechBubbles = Sprites ("Smash", "Temperance", "Hatchet");

		GameObject dog = Make ("CopDog", "Untagged", -125, -75);
		dog.AddComponent<SpriteRenderer> ();
		// An animator with no clips only holds the bools the dog's script sets.
		dog.AddComponent<CopDogScript> ().anim = Clips (dog);
		CopDogWordBalloonScript dogBalloon = Make ("CopDogWordBalloon", "Untagged", -125, 0, dog).AddComponent<CopDogWordBalloonScript> ();
		dogBalloon.bubbleSlot = dogBalloon.gameObject.AddComponent<SpriteRenderer> ();
		dogBalloon.speechBubbles = Sprites ("Halt", "Woof");

		// The camera starts 100 to her right, the gap the tests expect to stay while she runs.
		GameObject cam = Make ("Main Camera", "MainCamera", 100, 0);
		cam.AddComponent<ScrollScript> ().player = hannah.transform;
		// Both instruction renderers start disabled and ride with the camera; the door and
		// directions scripts get them to turn on.
		SpriteRenderer introInstructions = Hidden (Make ("IntroInstructions", "Untagged", 100, 0, cam));
		SpriteRenderer instructions = Hidden (Make ("Instructions", "Untagged", 100, 0, cam));

		GameObject door = Make ("Door", "Door", 100, -25);
		Box (door, 40, 200, false);
		door.AddComponent<AudioSource> ();
		DoorScript doorScript = door.AddComponent<DoorScript> ();
		doorScript.anim = Clips (door, "Kicked", 30, "destroy");
		doorScript.introInstructions = introInstructions;
		GameObject directions = Make ("Directions", "Untagged", 250, 0);
		Box (directions, 20, 400, true);
		directions.AddComponent<DirectionsScript> ().instructions = instructions;
		// The door at 100, the directions at 250 and this trigger at 400 lie in her path in that
		// order.
		GameObject trigger = Make ("TriggerRandom", "Untagged", 400, 0);
		Box (trigger, 20, 400, true);
		trigger.AddComponent<TriggerRandom> ();

		GameObject keg = Make ("Keg", "Keg", 3000, -75);
		Box (keg, 60, 100, false);
		keg.AddComponent<KegScript> ().anim = Clips (keg, "Break", 20, "destroy");
		// This is a live bomb in the level. The controller's bomb is a second one, built at 0, 0
		// and then taken out of the scene.
		Bomb (700, 300);

		GameController gc = Make ("GameController", "GameController", 0, 0).AddComponent<GameController> ();
		gc.cam = cam.AddComponent<Camera> ();
		gc.gameplayAudio = Make ("GameplayMusic", "Untagged", 0, 0, gc.gameObject).AddComponent<AudioSource> ();
		gc.gameplayAudio.loop = true;
		gc.gameplayAudio.Play ();
		gc.gameoverAudio = Make ("GameOverMusic", "Untagged", 0, 0, gc.gameObject).AddComponent<AudioSource> ();
		gc.moneyStyle = new GUIStyle ();
		gc.heartStyle = new GUIStyle ();
		gc.gameOverStyle = new GUIStyle ();
		gc.pressSpaceStyle = new GUIStyle ();
		gc.temparanceStein = new Texture ("stein", 64, 96);
		gc.heart = new Texture ("heart", 32, 32);
		gc.blackBackground = new Texture ("black", 1, 1);

		// Prefabs are out of the scene, so only their copies made with Object.Instantiate are
		// updated and touched.
		gc.otter = Prefab ("Otter");
		gc.otter.AddComponent<OtterScript> ();
		gc.otter.AddComponent<DestroyScript> ();
		gc.levelBackground = Engine.Prefab (new GameObject ("LevelBackground"));
		GameObject front;
		// The front comes back through front, so its script is added here before the next Obstacle
		// call reuses the variable.
		gc.barrel = Obstacle ("Barrel", "Barrel", 60, 100, "BarrelFront", -35, out front);
		front.AddComponent<BarrelFrontScript> ();
		BarrelScript barrel = gc.barrel.AddComponent<BarrelScript> ();
		barrel.anim = Clips (gc.barrel, "Break", 20, "destroy");
		barrel.front = front;
		gc.barrel.AddComponent<BarrelAnimationScript> ();
		gc.bum = Obstacle ("PassedOutDrunk", "Bum", 80, 100, "BumFront", -45, out front);
		PassedOutDrunkScript bum = gc.bum.AddComponent<PassedOutDrunkScript> ();
		bum.anim = Clips (gc.bum);
		bum.front = front;
		gc.bottle = Obstacle ("Bottle", "Bottle", 30, 30, "BottleFront", -20, out front);
		BottleScript bottle = gc.bottle.AddComponent<BottleScript> ();
		bottle.anim = Clips (gc.bottle, "Explode", 20, "destroy");
		bottle.front = front;
		gc.bottle.AddComponent<BottleAnimationScript> ();
		gc.bomb = Engine.Prefab (Bomb (0, 0));
		gc.chicken = Prefab ("Chicken");
		gc.chicken.AddComponent<ChickenAnimationScript> ();
		gc.penguin = Prefab ("Penguin");
		gc.penguin.AddComponent<PenguinAnimationScript> ();
		gc.dancer = Prefab ("DrunkDancer");
		gc.dancer.AddComponent<DrunkDancerAnimationScript> ();
		gc.drunkCop = Prefab ("DrunkCop");
		gc.drunkCop.AddComponent<DrunkCopScript> ();
		gc.wagonWheel = Engine.Prefab (new GameObject ("WagonWheel"));
		gc.table = Engine.Prefab (new GameObject ("Table"));
		gc.table.layer = 12;
		Box (gc.table, 100, 50, false);
		gc.tableDrinks = new[] { Drink ("Beer"), Drink ("Whiskey") };
	}

	/// <summary>
	/// A null parent leaves the object at the root. The parent is set before the position, so x and
	/// y are world coordinates.
	/// </summary>
	static GameObject Make (string name, string tag, float x, float y, GameObject parent = null) {
		var o = new GameObject (name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.position = new Vector3 (x, y, 0);
		return o;
	}

	/// <summary>
	/// Each call adds another collider, so an object can carry several, as the chop zone does.
	/// </summary>
	static void  Box (GameObject o, float width, float height, bool trigger) {
		Collider2D box = o.AddComponent<Collider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
	}

	/// <summary>
	/// An animator with its clips, each given as the bool that plays it (null: from the start),
	/// its length in frames and the method its last frame calls.
	/// </summary>
	static Animator Clips (GameObject o, params object[] clips) {
		Animator anim = o.AddComponent<Animator> ();
		// The casts need every triple typed as string, int, string, with a null string for a clip
		// that plays from the start. With no arguments the animator gets no clips.
		for (int i = 0; i < clips.Length; i += 3)
			anim.AddClip ((string)clips[i], (int)clips[i + 1], (string)clips[i + 2]);
		return anim;
	}

	static Sprite[] Sprites (params string[] names) {
		return names.Select (n => new Sprite { name = n }).ToArray ();
	}

	static SpriteRenderer Hidden (GameObject o) {
		SpriteRenderer renderer = o.AddComponent<SpriteRenderer> ();
		// Disabled, the renderer stays attached but shows nothing until a script enables it.
		renderer.enabled = false;
		return renderer;
	}

	/// <summary>
	/// A prefab whose clip plays from the start and ends by calling destroy.
	/// </summary>
	static GameObject Prefab (string name) {
		GameObject o = Make (name, "Untagged", 0, 0);
		// This clip plays from the start, so each copy gets destroy on its 200th frame whatever
		// else it does.
		Clips (o, null, 200, "destroy");
		return Engine.Prefab (o);
	}

	/// <summary>
	/// A solid obstacle with its front: the trigger on its left that hurts her.
	/// </summary>
	static GameObject Obstacle (string name, string tag, float width, float height, string frontTag, float frontX, out GameObject front) {
		GameObject o = Make (name, tag, 0, 0);
		Box (o, width, height, false);
		o.AddComponent<AudioSource> ();
		// The front is a 10-wide trigger just left of the obstacle: the barrel, 60 wide, ends at
		// -30, and its front at -35 spans -40 to -30. The bum (80, -45) and the bottle (30, -20)
		// line up the same way.
		front = Make (frontTag, frontTag, frontX, 0, o);
		Box (front, 10, height, true);
		return Engine.Prefab (o);
	}

	/// <summary>
	/// Bomb leaves the bomb in the scene and the caller decides, so one method builds both the live
	/// bomb and the prefab.
	/// </summary>
	static GameObject Bomb (float x, float y) {
		GameObject bomb = Make ("Bomb", "Bomb", x, y);
		Box (bomb, 30, 30, false);
		bomb.AddComponent<Rigidbody2D> ().gravity = 3000;
		bomb.AddComponent<AudioSource> ();
		bomb.AddComponent<BombScript> ().anim = Clips (bomb, "Explode", 20, "destroy");
		bomb.AddComponent<BombAnimationScript> ();
		return bomb;
	}

	static GameObject Drink (string name) {
		GameObject drink = Make (name, "BarBottle", 0, 0);
		Box (drink, 20, 30, false);
		drink.AddComponent<AudioSource> ();
		drink.AddComponent<BarBottleScript> ().anim = Clips (drink, "Explode", 20, "destroy");
		return Engine.Prefab (drink);
	}
}
