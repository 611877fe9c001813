using System;
using Ads;
using GooglePlayGames.Android;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the objects a scene would hold and drives frames and touches through the engine stand-in.
/// </summary>
public abstract class GameTest {
	protected GameTest() {
		Host.Reset();
		Interstitial.shown = 0;
		AndroidClient.offline = false;
	}

	protected static GameObject Obj(string name, float x = 0, float y = 0, params Type[] components) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector2(x, y);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	protected static GameObject Prefab(string name, params Type[] components) {
		GameObject go = Host.Prefab(name);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	protected static GameObject Camera() {
		GameObject cam = Obj("Main Camera", 0, 0, typeof(Camera));
		cam.tag = "MainCamera";
		return cam;
	}

	// Puts the finger down on a world point (the camera at the origin) for one frame.
	protected static void Tap(float x, float y, bool lift = true) {
		Camera cam = UnityEngine.Camera.main;
		Host.Touch((x / (cam.orthographicSize * cam.aspect) + 1) * Screen.width / 2, (y / cam.orthographicSize + 1) * Screen.height / 2);
		Host.Frame();
		if (lift) Host.Lift();
	}

	protected static GameObject Button(string name, float x, float y, string method, params Type[] scripts) {
		GameObject go = Obj(name, x, y, typeof(BoxCollider2D), typeof(SpriteRenderer), typeof(Animator), typeof(AudioSource));
		foreach (Type t in scripts) go.AddComponent(t);
		go.AddComponent<Button>().onClickMethodName = method;
		return go;
	}

	// A saw, laser or other hazard: a tagged collider, a trigger unless it is solid.
	protected static GameObject Hazard(string tag, float x, float y, bool trigger = true) {
		GameObject go = Obj(tag, x, y, typeof(BoxCollider2D));
		go.tag = tag;
		go.collider2D.isTrigger = trigger;
		return go;
	}

	// Only a body tagged Player, for the scripts that need no more of the character.
	protected static GameObject Walker(float x, float y) {
		GameObject go = Obj("Player", x, y, typeof(BoxCollider2D), typeof(Rigidbody2D));
		go.tag = "Player";
		go.rigidbody2D.gravityScale = 0;
		return go;
	}

	protected static GameObject Recorder(float x, float y) {
		GameObject go = Obj("Grabadora", x, y, typeof(BoxCollider2D), typeof(Animator), typeof(RecorderScript));
		go.collider2D.isTrigger = true;
		return go;
	}

	protected static bool Triggered(string name, string trigger) {
		return GameObject.Find(name).GetComponent<Animator>().GetBool(trigger);
	}

	// A character as the level scenes spawn it.
	protected static GameObject Character() {
		GameObject c = Prefab("personaje", typeof(Animator), typeof(AudioSource), typeof(BoxCollider2D), typeof(Rigidbody2D),
			typeof(SpriteRenderer), typeof(PointMoveBehaviour), typeof(ParteSpawner), typeof(BloodTrack));
		c.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
		c.rigidbody2D.gravityScale = 0;
		PointMoveBehaviour move = c.GetComponent<PointMoveBehaviour>();
		move.target = Prefab("Cruz");
		move.victoria = Prefab("victoria", typeof(AudioSource));
		move.onDie = move.onWin = Prefab("fx");
		ParteSpawner parts = c.GetComponent<ParteSpawner>();
		parts.partes = new[] { new Sprite(), new Sprite() };
		GameObject bone = Prefab("hueso", typeof(Rigidbody2D));
		bone.rigidbody2D.gravityScale = 0;
		parts.partesHuesos = new[] { bone };
		parts.explosion = Prefab("explosion", typeof(ParticleSystem));
		c.GetComponent<BloodTrack>().bloods = new[] { Prefab("sangre", typeof(SpriteRenderer)) };
		return c;
	}

	// A level scene: camera, managers, music, buttons, the start node and the character spawner.
	protected static PointMoveBehaviour Level(int level = 1, float startX = 0, float startY = 0, params GameObject[] chars) {
		if (chars.Length == 0) chars = new[] { Character() };
		Host.Scene(() => {
			Camera();
			Obj("SceneManager", 0, 0, typeof(LevelManager)).GetComponent<LevelManager>().level = level;
			Obj("AdsManager", 0, 0, typeof(AdsManager));
			GameObject music = Obj("musica_levels", 0, 0, typeof(AudioSource));
			music.tag = "Musica";
			music.GetComponent<AudioSource>().clip = new AudioClip();
			foreach (string button in new[] { "boton_menu", "boton_retry_level", "boton_next_level" })
				Obj(button, 0, 0, typeof(Animator));
			Obj("boton_musica").transform.localScale = new Vector2(0, 0);
			Obj("START_NODE", startX, startY);
			Obj("personajes", 0, 0, typeof(LevelSelectCharScript)).GetComponent<LevelSelectCharScript>().chars = chars;
		});
		return GameObject.FindGameObjectWithTag("Player").GetComponent<PointMoveBehaviour>();
	}
}
