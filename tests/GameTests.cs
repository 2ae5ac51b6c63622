/*
 * Drives the "Game" scene through the example and checks what its scripts do to positions,
 * statics, animator bools, the scene list and what OnGUI draws. The constructor clears the statics
 * a test can change, loads "Game" and plays one frame. Each test then moves Hannah, spawns copies
 * of the controller's prefabs with Object.Instantiate, and plays frames with Frames or keys with
 * Example.Play. GameObject.Find sees only active objects still in the scene, so the helpers give
 * null once an object is removed at the end of a frame.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's statics outlive a scene, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the scene "Game" the way a restart does and plays it frame by frame through the
/// example, one key a frame.
/// </summary>
public class GameTests {
	/// <summary>
	/// Everything the example prints lands here, so tests can check scene loads and frame lines.
	/// </summary>
	StringWriter printed = new StringWriter ();

	public GameTests () {
		Example.output = printed;
		Example.Register ();
		// resetLevel runs on a controller made with new and added to no object. pause and beenHit
		// are cleared by hand, since statics keep whatever the previous test left.
		new GameController ().resetLevel ();
		GameController.pause = false;
		HannahMovement.beenHit = false;
		Engine.Load ("Game");
		// One frame runs every script's Start and its first updates, so each test begins from a
		// started scene.
		Frames (1);
	}

	/// <summary>
	/// Find gives null once she is gone or inactive, and after a restart it gives the new Hannah.
	/// </summary>
	static GameObject Hannah {
		get { return GameObject.Find ("Hannah"); }
	}

	static GameController Controller {
		get { return GameObject.Find ("GameController").GetComponent<GameController> (); }
	}

	/// <summary>
	/// A '.' presses no key, so each dot is one idle frame.
	/// </summary>
	static void  Frames (int count) {
		Example.Play (new string ('.', count));
	}

	static float X (GameObject o) {
		return o.transform.position.x;
	}

	/// <summary>
	/// Puts her past the door, the directions and the spawner's trigger.
	/// </summary>
	static float Skip () {
		// Her 60-wide box at 600 spans 570 to 630, clear of the door at 100, the directions
		// trigger at 240 to 260 and the spawner's trigger at 390 to 410. A y of -75 keeps her on
		// the floor.
		Hannah.transform.position = new Vector3 (600, -75, 0);
		return 600;
	}

	static GameObject Spawn (GameObject prefab, float x, float y) {
		// The copy enters the scene with "(Clone)" after its name; Instantiate ignores the
		// rotation.
		return (GameObject)Object.Instantiate (prefab, new Vector3 (x, y, 0), Quaternion.identity);
	}

	static int Count (string name) {
		// Reads Engine.scene directly, so inactive objects count too, unlike Find.
		return Engine.scene.Count (o => o.name == name);
	}

	[Fact]
	public void  SpaceOnTheTitleLoadsTheGame () {
		// Loading Title clears the Game scene the constructor built.
		Engine.Load ("Title");
		Frames (3);
		Assert.Null (Hannah);
		Example.Play ("s");
		// Game is built inside this same Play call, because Engine.Frame loads the next level at
		// its end.
		Assert.EndsWith ("scene Game\n", printed.ToString ());
		Assert.NotNull (Hannah);
	}

	[Fact]
	public void  SheRunsTheCameraFollowsAndTheLevelIsLaidOut () {
		float x = X (Hannah);
		Frames (1);
		// At base speed she moves 5 a frame, and the camera stays 100 ahead of her.
		Assert.Equal (x + 5, X (Hannah));
		Assert.Equal (X (Hannah) + 100, X (GameObject.Find ("Main Camera")));
		Hannah.transform.position = new Vector3 (996, -75, 0);
		Frames (1);
		// From 996 the first frame still moves her 5, to 1001, and the speed is 1.03 after it. The
		// next frame moves her 5 × 1.03 = 5.15.
		Assert.Equal (1.03f, GameController.gameSpeed, 4);
		Frames (1);
		Assert.Equal (1001 + 5 * 1.03f, X (Hannah), 3);
		var backgrounds = Engine.scene.Where (o => o.name == "LevelBackground(Clone)").Select (X);
		// There are 49 backgrounds 5315 apart, from 5315 to 260435, all inside the floor, which
		// ends at 262000.
		Assert.Equal (Enumerable.Range (1, 49).Select (i => 5315f * i), backgrounds);
	}

	[Fact]
	public void  SheJumpsFallsBackAndLandsOnTheFloorOrABarrel () {
		Skip ();
		Example.Play ("j");
		// Gravity 3000 at 1/64 s a frame takes 46.875 off the jump's 1200 each frame.
		Assert.Equal (1200, Hannah.rigidbody2D.velocity.y);
		Frames (5);
		Assert.True (Hannah.transform.position.y > -55);
		Assert.False (Physics2D.GetIgnoreLayerCollision (11, 12));
		Example.Play ("j");
		// A second j in the air does not set her speed back to 1200.
		Assert.True (Hannah.rigidbody2D.velocity.y < 1000);
		Frames (60);
		Assert.Equal (-75, Hannah.transform.position.y, 3);
		Assert.True (Physics2D.GetIgnoreLayerCollision (11, 12));
		Assert.True (Hannah.GetComponent<HannahMovement> ().grounded);
		Spawn (Controller.barrel, X (Hannah) + 200, -75);
		Example.Play ("j");
		for (int i = 0; i < 60 && !Hannah.GetComponent<HannahMovement> ().grounded; i++)
			Frames (1);
		// The barrel, 100 high at -75, has its top at -25, so her 100-high box stands centred at
		// 25; landing on top costs no life.
		Assert.Equal (25, Hannah.transform.position.y, 3);
		Assert.Equal (5, HannahMovement.life);
	}

	[Fact]
	public void  TheChopBreaksWhatItTouchesOnceAndClosesWithItsClip () {
		float x = Skip ();
		GameObject barrel = Spawn (Controller.barrel, x + 105, -75);
		GameObject bottle = Spawn (Controller.bottle, x + 75, -100);
		GameObject drink = Spawn (Controller.tableDrinks[0], x + 65, -60);
		GameObject keg = GameObject.Find ("Keg");
		keg.transform.position = new Vector3 (x + 70, -75, 0);
		GameObject zone = Hannah.GetComponent<HannahMovement> ().hatchetChopZone;
		Example.Play ("c");
		Assert.True (zone.activeSelf);
		Frames (1);
		// This is the money after one chop meets four breakable things; the later check shows that
		// none of them pays again.
		Assert.Equal (175, GameController.money);
		Assert.Null (GameObject.Find ("BarrelFront"));
		Assert.True (barrel.GetComponent<Animator> ().GetBool ("Break"));
		Assert.True (bottle.GetComponent<Animator> ().GetBool ("Explode"));
		Assert.True (drink.GetComponent<Animator> ().GetBool ("Explode"));
		Assert.True (keg.GetComponent<Animator> ().GetBool ("Break"));
		// Chop has now been true for 15 frames, so its clip sends stopChop and the zone closes.
		Frames (14);
		Assert.False (zone.activeSelf);
		Assert.Equal (175, GameController.money);
		Assert.Equal (5, HannahMovement.life);
	}

	[Fact]
	public void  TheKickPaysForABumOnceAndClosesWithItsClip () {
		float x = Skip ();
		GameObject bum = Spawn (Controller.bum, x + 105, -75);
		Example.Play ("k");
		Frames (1);
		Assert.Equal (100, GameController.money);
		Assert.True (bum.GetComponent<Animator> ().GetBool ("Kicked"));
		Frames (14);
		Assert.False (Hannah.GetComponent<HannahMovement> ().kickZone.activeSelf);
		Assert.Equal (100, GameController.money);
	}

	[Fact]
	public void  ZonesHurtHerUnlessSheIsInvincible () {
		float x = Skip ();
		HannahMovement.invincible = true;
		// The barrel's front at x+70 spans x+65 to x+75, inside the kick zone's x+30 to x+90, so
		// the zone touches the front while she does not.
		Spawn (Controller.barrel, x + 105, -75);
		Example.Play ("k");
		Frames (15);
		Assert.False (HannahMovement.beenHit);
		HannahMovement.invincible = false;
		Hannah.transform.position = new Vector3 (3000, -75, 0);
		Spawn (Controller.bum, 3105, -75);
		Example.Play ("c");
		Frames (1);
		Assert.True (HannahMovement.beenHit);
		HannahMovement.beenHit = false;
		Hannah.transform.position = new Vector3 (4000, -75, 0);
		// Fifteen frames away from everything let the chop clip end before the next kick.
		Frames (15);
		Hannah.transform.position = new Vector3 (6000, -75, 0);
		Spawn (Controller.barrel, 6105, -75);
		Example.Play ("k");
		Frames (1);
		Assert.True (HannahMovement.beenHit);
	}

	[Fact]
	public void  AFrontCostsALifeAtMostOneASecondAndTheLastKillsHer () {
		Skip ();
		Frames (200);
		// A barrel at X+60 puts its front at X+20 to X+30, inside her own box.
		Spawn (Controller.barrel, X (Hannah) + 60, -75);
		Frames (1);
		Assert.True (Hannah.GetComponent<Animator> ().GetBool ("Hit"));
		Assert.True (HannahMovement.invincible);
		Assert.Equal (4, HannahMovement.life);
		Frames (40);
		// The Invincible clip ends after 40 frames by calling setVincible.
		Assert.False (HannahMovement.invincible);
		Spawn (Controller.barrel, X (Hannah) + 60, -75);
		Frames (100);
		Assert.Equal (4, HannahMovement.life);
		HannahMovement.life = 1;
		Spawn (Controller.barrel, X (Hannah) + 60, -75);
		Frames (1);
		Assert.Equal (0, HannahMovement.life);
		Assert.True (HannahMovement.dead);
		Assert.Equal (0, GameController.backgroundSpeed);
	}

	[Fact]
	public void  TheDoorAndTheDirectionsPauseUntilSpace () {
		GameObject dog = GameObject.Find ("CopDog");
		Frames (11);
		// She reaches the door within these frames. From then on the pause freezes her, the dog
		// and both animators.
		Assert.True (GameController.pause);
		Assert.True (GameObject.Find ("Door").GetComponent<Animator> ().GetBool ("Kicked"));
		Assert.True (Hannah.GetComponent<Animator> ().GetBool ("Chop"));
		Assert.True (GameObject.Find ("IntroInstructions").GetComponent<Renderer> ().enabled);
		float x = X (Hannah), dogX = X (dog);
		Frames (30);
		Assert.Equal (x, X (Hannah));
		Assert.Equal (dogX, X (dog));
		Assert.False (Hannah.GetComponent<Animator> ().enabled);
		Assert.False (dog.GetComponent<Animator> ().enabled);
		Assert.True (Hannah.GetComponent<Animator> ().GetBool ("Chop"));
		Assert.Null (GameObject.Find ("Door"));
		// s unpauses within this same Play call.
		Example.Play ("s");
		Assert.False (GameController.pause);
		Frames (1);
		Assert.Equal (x + 5, X (Hannah));
		Frames (39);
		// These frames take her into the directions trigger, which pauses the game again and shows
		// the instructions.
		Assert.True (GameController.pause);
		Assert.True (GameObject.Find ("Instructions").GetComponent<Renderer> ().enabled);
	}

	[Fact]
	public void  PassingTheTriggerStartsTheSpawnerAndOttersCome () {
		Hannah.transform.position = new Vector3 (375, -75, 0);
		// Her box at 375 spans 345 to 405 and already meets the trigger at 390 to 410. The first
		// spawn appears on the 34th frame, 1000 ahead of her.
		Frames (33);
		Assert.DoesNotContain (Engine.scene, o => o.name.EndsWith ("(Clone)") && o.name != "LevelBackground(Clone)");
		Frames (1);
		Assert.Contains (Engine.scene, o => o.name.EndsWith ("(Clone)") && X (o) == X (Hannah) + 1000);
		Frames (158);
		Assert.Equal (0, Count ("Otter(Clone)"));
		Frames (1);
		GameObject otter = GameObject.Find ("Otter(Clone)");
		float otterX = X (otter);
		Assert.Equal (X (Hannah) + 1000, otterX);
		Frames (1);
		// An otter moves 8 left a frame.
		Assert.Equal (otterX - 8, X (otter));
	}

	[Fact]
	public void  AWagonWheelCanCarryEachFigureAndTheDancer () {
		for (int i = 0; i < 100; i++)
			Controller.createWagonWheel ();
		Assert.Equal (100, Count ("WagonWheel(Clone)"));
		var figures = Engine.scene.Where (o => o.transform.position.y == 90 && o.name != "WagonWheel(Clone)").Select (o => o.name).Distinct ();
		Assert.Equal (new[] { "Chicken(Clone)", "DrunkCop(Clone)", "DrunkDancer(Clone)", "Penguin(Clone)" }, figures.OrderBy (n => n));
	}

	[Fact]
	public void  ThingsMoveExplodeAndLeavePastTheLeftEdge () {
		GameObject bottle = Spawn (Controller.bottle, 2000, -100);
		float kegX = X (GameObject.Find ("Keg"));
		Frames (1);
		// At base speed a thing scrolls 5 left a frame, as the keg does.
		Assert.Equal (1995, X (bottle));
		Assert.Equal (kegX - 5, X (GameObject.Find ("Keg")));
		Frames (40);
		// The live bomb placed at 700, 300 has exploded within these frames.
		Assert.True (GameObject.Find ("Bomb").GetComponent<Animator> ().GetBool ("Explode"));
		foreach (GameObject prefab in new[] { Controller.barrel, Controller.bottle, Controller.bum })
			Spawn (prefab, -501, -75);
		GameObject.Find ("Keg").transform.position = new Vector3 (-496, -75, 0);
		Frames (1);
		// Anything placed past x -500 is gone after one frame.
		Assert.DoesNotContain (Engine.scene, o => X (o) < -400);
	}

	[Fact]
	public void  ObjectsLeaveWhenTheirClipEnds () {
		GameController gc = Controller;
		var prefabs = new[] { gc.chicken, gc.penguin, gc.dancer, gc.drunkCop, gc.otter, gc.barrel, gc.bottle, gc.bomb, gc.tableDrinks[1] };
		var spawned = prefabs.Select (prefab => Spawn (prefab, 5000, 500)).ToList ();
		foreach (GameObject o in spawned) {
			o.GetComponent<Animator> ().SetBool ("Break", true);
			o.GetComponent<Animator> ().SetBool ("Explode", true);
		}
		spawned.Add (GameObject.Find ("Door"));
		// Break and Explode clips end on their 20th frame and the clips that play from the start
		// end on their 200th. Removal follows at the end of that frame.
		Frames (19);
		Assert.All (spawned, o => Assert.Contains (o, Engine.scene));
		Frames (181);
		Assert.All (spawned, o => Assert.DoesNotContain (o, Engine.scene));
	}

	[Fact]
	public void  TheCopDogTrailsHerThenCatchesHerAfterHerDeath () {
		GameObject dog = GameObject.Find ("CopDog");
		Skip ();
		Frames (1);
		// The dog keeps 125 behind her, its starting gap.
		Assert.Equal (X (Hannah) - 125, X (dog));
		HannahMovement.life = 0;
		Frames (1);
		float died = X (Hannah);
		Frames (48);
		Assert.False (CopDogScript.caughtUp);
		Frames (2);
		Assert.True (CopDogScript.caughtUp);
		// Within 50 frames of her death the dog stands no more than 9 behind where she fell.
		Assert.InRange (X (dog), died - 9, died);
		float dogX = X (dog), hannahX = X (Hannah);
		Frames (1);
		Assert.True (dog.GetComponent<Animator> ().GetBool ("Catch"));
		// Once it has caught her, both move 3 left a frame.
		Assert.Equal (dogX - 3, X (dog));
		Assert.Equal (hannahX - 3, X (Hannah));
	}

	[Fact]
	public void  SpeechBubblesShowOnMoneyAndLostLivesThenHide () {
		SpriteRenderer hers = GameObject.Find ("HannahWordBalloon").GetComponent<SpriteRenderer> ();
		SpriteRenderer dogs = GameObject.Find ("CopDogWordBalloon").GetComponent<SpriteRenderer> ();
		GameController.money = 500;
		Frames (1);
		Assert.True (hers.enabled);
		Assert.NotNull (hers.sprite);
		Assert.False (dogs.enabled);
		HannahMovement.life = 4;
		Frames (1);
		Assert.True (dogs.enabled);
		Assert.NotNull (dogs.sprite);
		// Both bubbles hide again within 130 frames.
		Frames (130);
		Assert.False (hers.enabled);
		Assert.False (dogs.enabled);
	}

	[Fact]
	public void  TheHudShowsLivesMoneyPauseAndGameOver () {
		// Five hearts for five lives, then the stein, then the label showing money 0.
		Assert.Equal (new[] { "heart", "heart", "heart", "heart", "heart", "stein", "Temperance\n0" }, GUI.drawn);
		Frames (11);
		Assert.Contains ("Press Space", GUI.drawn);
		Frames (50);
		Assert.DoesNotContain ("Press Space", GUI.drawn);
		Example.Play ("s");
		GameController.money = 250;
		HannahMovement.life = 0;
		Frames (97);
		// Once she is dead the hearts are gone, and money 250 reads 2.5.
		Assert.Equal (new[] { "stein", "Temperance\n2.5" }, GUI.drawn);
		Frames (1);
		Assert.Contains (GUI.drawn, d => d.Contains ("\n2.5 days later."));
		// Example.Play printed this frame's labels on one line, joined by " | " with newlines
		// turned to spaces.
		Assert.Contains ("frame " + Engine.frame + ": stein | Temperance 2.5 | black | ", printed.ToString ());
	}

	[Fact]
	public void  HerDeathEndsTheGameAndSpaceRestartsOnceTheDogHasCaughtUp () {
		GameController gc = Controller;
		GameController.money = 300;
		HannahMovement.life = 0;
		Frames (1);
		Assert.True (GameController.gameOver);
		Assert.True (gc.gameoverAudio.isPlaying);
		Frames (1);
		Assert.Equal (0, gc.gameplayAudio.volume);
		Assert.Equal (1, gc.gameoverAudio.volume);
		GameObject barrel = Spawn (gc.barrel, 5000, -75);
		gc.destroyEverything ();
		Assert.True (barrel.GetComponent<Animator> ().GetBool ("Break"));
		Assert.Equal (300, GameController.money);
		Example.Play ("s");
		// A Space before the dog has caught up does not restart the game.
		Assert.Same (gc, Controller);
		Frames (50);
		Assert.True (CopDogScript.caughtUp);
		Example.Play ("s");
		Assert.NotSame (gc, Controller);
		// Game was loaded twice: once by the constructor and once by the restart.
		Assert.Equal (2, printed.ToString ().Split ("scene Game").Length - 1);
		Assert.Equal (new object[] { 5, 5f, 1f, 0f, false }, new object[] { HannahMovement.life, GameController.backgroundSpeed, GameController.gameSpeed, GameController.money, GameController.gameOver });
	}

	[Fact]
	public void  DestroyEverythingPlaceLightsAndFirstNewRandomObject () {
		GameController gc = Controller;
		GameObject barrel = Spawn (gc.barrel, 5000, -75);
		Spawn (gc.bottle, 5200, -100);
		Spawn (gc.bum, 5400, -75);
		Frames (1);
		gc.destroyEverything ();
		Assert.Equal (250, GameController.money);
		Assert.True (barrel.GetComponent<Animator> ().GetBool ("Break"));
		Frames (1);
		gc.destroyEverything ();
		// A second call adds nothing for things already broken.
		Assert.Equal (250, GameController.money);
		gc.placeLights ();
		for (int i = 1; i < 20; i++) {
			// There is a wheel every 3000, from 3000 to 57000, each with something 50 to its right
			// at y 200.
			Assert.Contains (Engine.scene, o => o.name == "WagonWheel(Clone)" && X (o) == 3000 * i);
			Assert.Contains (Engine.scene, o => X (o) == 3000 * i + 50 && o.transform.position.y == 200);
		}
		gc.firstNewRandomObject ();
		Frames (33);
		// The first random object comes 1000 ahead of her after 33 frames.
		Assert.Contains (Engine.scene, o => X (o) == X (Hannah) + 1000);
	}
}
