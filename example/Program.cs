// The start: plays the host's part for one level, as Unity would on a phone. It builds the level's
// objects as the scene holds them, with the game's own scripts on them, touches the screen, runs
// frames on the engine stand-in (stubs/UnityEngine) and prints what the game did.
using System;
using UnityEngine;

static class Program {
	/// <summary>
	/// Places the object, then adds each listed component type in the order given. For an object
	/// made inside Host.Scene, nothing wakes until the whole build has returned.
	/// </summary>
	static GameObject Make(GameObject go, float x, float y, params Type[] components) {
		go.transform.position = new Vector2(x, y);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	static GameObject Make(string name, float x, float y, params Type[] components) {
		return Make(new GameObject(name), x, y, components);
	}

	// The finger goes down on a world point; the camera sits at the origin.
	static void Touch(float x, float y) {
		Camera cam = Camera.main;
		// Inverts Camera.ScreenToWorldPoint for a camera at the origin. The world point is scaled
		// by the half-height (orthographicSize) and the half-width (orthographicSize times
		// aspect), then mapped to pixels. For example, on the 800x1280 screen the aspect is 0.625
		// and the half-width is 3.125. Touch(1, 3) then gives x = (1/3.125 + 1) * 400 = 528 and y
		// = (3/5 + 1) * 640 = 1024. It needs Camera.main, so it is only called after Host.Scene
		// has made the tagged camera.
		Host.Touch((x / (cam.orthographicSize * cam.aspect) + 1) * Screen.width / 2, (y / cam.orthographicSize + 1) * Screen.height / 2);
	}

	static void Main() {
		// The character is a prefab, so it gets no callbacks and cannot be found by tag. Only a
		// copy made by Instantiate lives in the scene.
		GameObject character = Make(Host.Prefab("personaje"), 0, 0, typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D),
			typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(PointMoveBehaviour), typeof(ParteSpawner), typeof(BloodTrack));
		// The collider size and gravity scale are engine state, which Clone copies in full, so the
		// copy in the scene keeps them.
		character.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		character.rigidbody2D.gravityScale = 0;
		PointMoveBehaviour move = character.GetComponent<PointMoveBehaviour>();
		// These fields are set on the prefab because Clone copies a script's public fields.
		// References to objects outside the character's tree, such as victoria and efecto, stay
		// shared with the copy.
		move.target = Host.Prefab("Cruz");
		move.victoria = Make(Host.Prefab("victoria"), 0, 0, typeof(AudioSource));
		move.onWin = move.onDie = Host.Prefab("efecto");
		character.GetComponent<ParteSpawner>().partes = new[] { new Sprite() };
		character.GetComponent<BloodTrack>().bloods = new[] { Host.Prefab("sangre") };

		// Declared outside the build so the frame loop below can print the saw's position.
		GameObject saw = null;
		// The build runs while loading is set, so no Awake or OnEnable runs until every object
		// below exists and every field assigned here is in place.
		Host.Scene(() => {
			// Camera.main looks for this tag, so Touch depends on it.
			Make("Main Camera", 0, 0, typeof(Camera)).tag = "MainCamera";
			LevelManager manager = Make("SceneManager", 0, 0, typeof(LevelManager)).GetComponent<LevelManager>();
			manager.level = 1;
			Make("AdsManager", 0, 0, typeof(AdsManager));
			GameObject music = Make("musica_levels", 0, 0, typeof(AudioSource));
			music.tag = "Musica";
			music.GetComponent<AudioSource>().clip = new AudioClip();
			Make("boton_menu", 0, 0, typeof(Animator));
			Make("boton_retry_level", 0, 0, typeof(Animator));
			Make("boton_musica", 0, 0).transform.localScale = new Vector2(0, 0);
			GameObject next = Make("boton_next_level", 0, -4.5f, typeof(BoxCollider2D), typeof(Animator), typeof(OnClickNextLevel), typeof(Button));
			next.GetComponent<OnClickNextLevel>().levelManager = manager;
			next.GetComponent<Button>().onClickMethodName = "onClickNextLevel";
			Make("START_NODE", 1, -3);
			saw = Make("sierra", 0, 0, typeof(BoxCollider2D), typeof(MovimientoInfinito));
			saw.tag = "Sierra";
			saw.collider2D.isTrigger = true;
			MovimientoInfinito path = saw.GetComponent<MovimientoInfinito>();
			path.nodes = new[] { Make("nodo_a", -2, -2), Make("nodo_b", -2, 3) };
			path.speed = 2;
			Make("Grabadora", 1, 3, typeof(BoxCollider2D), typeof(Animator), typeof(RecorderScript)).collider2D.isTrigger = true;
			Make("personajes", 0, 0, typeof(LevelSelectCharScript)).GetComponent<LevelSelectCharScript>().chars = new[] { character };
		});

		// The player is found by tag rather than through character, which is the prefab. move is
		// reassigned for the same reason, so the loop watches the copy in the scene.
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		move = player.GetComponent<PointMoveBehaviour>();
		Console.WriteLine("Level 1: the character starts at START_NODE " + (Vector2)player.position);
		Console.WriteLine("The finger goes down on the recorder at (1.00, 3.00)");
		Touch(1, 3);
		// At most 150 frames of 0.02 s each, which is 3 s of game time. The loop stops early once
		// the player wins or dies.
		for (int frame = 1; frame <= 150 && !move.hasWon && !move.death; frame++) {
			Host.Frame();
			// Every tenth frame, that is every 0.2 s of game time.
			if (frame % 10 == 0)
				Console.WriteLine(string.Format("  {0:F1} s: player at {1}, saw at {2}", Time.time, (Vector2)player.position, saw == null ? "gone" : ((Vector2)saw.transform.position).ToString()));
		}
		// Host.Touch only marks a new press when the finger is up. Without this lift, the tap on
		// the button below would not show as GetMouseButtonDown.
		Host.Lift();
		Console.WriteLine(move.hasWon ? "Won the level at " + (Vector2)player.position : move.death ? "Died at " + (Vector2)player.position : "Still walking");
		Console.WriteLine("Next-level button shown: " + GameObject.Find("boton_next_level").GetComponent<Animator>().GetBool("appear"));
		// With the same camera this maps to screen point (400, 64): x = (0 + 1) * 400 and y =
		// (-4.5/5 + 1) * 640.
		Touch(0, -4.5f);
		// 1.2 s at the default 0.02 s step is about 60 frames, with the finger held down
		// throughout.
		Host.Run(1.2f);
		Host.Lift();
		// loadedLevelName only changes at the end of the frame in which Application.LoadLevel was
		// called.
		Console.WriteLine("The next-level button loaded: " + Application.loadedLevelName);
	}
}
