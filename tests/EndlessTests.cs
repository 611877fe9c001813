/*
 * Runs the endless game scene and checks scoring, the game-over sequence, the one-minute
 * achievement and bombs. Endless stores the level count in PlayerPrefs, activates Play Games and
 * signs in. It builds the character and a trigger bomb prefab, and lets Host.Scene create the
 * scene objects. Tests read the returned client's achievements list.
 */
using GooglePlayGames;
using GooglePlayGames.Android;
using UnityEngine;
using Xunit;

public class EndlessTests : GameTest {
	// The endless "game" scene, the player signed in to Play Games.
	static AndroidClient Endless(int levels) {
		// The stored level count decides whether bombs appear: 19 gives none, 20 does.
		PlayerPrefs.SetInt("levels", levels);
		PlayGamesPlatform.Activate().localUser.Authenticate(success => { });
		GameObject character = Character();
		character.tag = "Player";
		GameObject bomb = Prefab("bomb", typeof(BoxCollider2D), typeof(Bomb));
		bomb.collider2D.isTrigger = true;
		Host.Scene(() => {
			Camera();
			Obj("AdsManager", 0, 0, typeof(AdsManager));
			Obj("musica_levels", 0, 0, typeof(AudioSource));
			Obj("boton_menu", 0, 0, typeof(Animator));
			Obj("boton_retry", 0, 0, typeof(Animator));
			Obj("GUI", 0, 0, typeof(GUIText), typeof(ScoreManager));
			Obj("game_over", 0, 0, typeof(Animator), typeof(GameOverScript));
			Obj("nerves_of_steel", 0, 0, typeof(SteelAchievement));
			Obj("limit_item_left", -2, -2);
			Obj("limit_item_right", 2, 2);
			Obj("sonido_crear_bomba", 0, 0, typeof(AudioSource));
			Obj("sonido_explosion", 0, 0, typeof(AudioSource));
			ItemController items = Obj("Item Spawner").AddComponent<ItemController>();
			items.bomb = bomb;
			items.startDelay = 1;
			Obj("personajes").AddComponent<PlayerSelectScript>().players = new[] { character };
		});
		return (AndroidClient)((PlayGamesPlatform)Social.Active).client;
	}

	static string Score() { return GameObject.Find("GUI").GetComponent<GUIText>().text; }

	[Fact]
	public void DeathEndsTheRunWithTheGameOver() {
		AndroidClient client = Endless(0);
		Host.Run(2.5f);
		Assert.Equal("2", Score());
		Hazard("Sierra", 0, 0);
		Host.Run(0.1f);
		Assert.Single(client.achievements);
		Assert.True(Triggered("game_over", "appear") && Triggered("boton_retry", "appear"));
		Assert.True(GameObject.Find("Item Spawner").GetComponent<ItemController>().gameOver);
		Assert.Equal(new Vector2(-1, 0.95f), (Vector2)GameObject.Find("GUI").transform.position);
		// A minute after death the score is still "2" and there is still one achievement, so
		// nothing more is earned once the run is over.
		Host.Run(60);
		Assert.Equal("2", Score());
		Assert.Single(client.achievements);
	}

	[Fact]
	public void SurvivingAMinuteEarnsNervesOfSteel() {
		AndroidClient client = Endless(0);
		Host.Run(60.1f);
		Assert.Contains("nerves_of_steel", client.achievements);
		Assert.True(GameObject.Find("nerves_of_steel").GetComponent<SteelAchievement>().gotAchievement);
	}

	[Theory]
	[InlineData(19, false)]
	[InlineData(20, true)]
	public void BombsComeFromLevelTwentyAndClearEverySaw(int levels, bool bombs) {
		Endless(levels);
		// With startDelay 1, the spawner has had its chance to place a bomb clone by 1.1 s.
		Host.Run(1.1f);
		GameObject bomb = GameObject.Find("bomb(Clone)");
		Assert.Equal(bombs, bomb != null);
		if (!bombs) return;
		Hazard("Sierra", 4, 4);
		Hazard("Sierra", -4, 4);
		// Setting the player onto the bomb, two frames are enough for both saws and the bomb to be
		// destroyed, with the player still alive.
		GameObject.Find("Player").transform.position = bomb.transform.position;
		Host.Frame();
		Host.Frame();
		Assert.True(GameObject.Find("Sierra") == null && bomb == null);
		Assert.True(GameObject.Find("sonido_explosion").GetComponent<AudioSource>().isPlaying);
		Assert.False(GameObject.Find("Player").GetComponent<PointMoveBehaviour>().death);
	}
}
