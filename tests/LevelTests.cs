/*
 * Tests for a playing level built by the GameTest Level helper, which returns the player's
 * PointMoveBehaviour. Taps move the player. Hazards kill it, a Recorder wins the level, and
 * buttons made with Button load scenes once Host.Run has advanced past the fade. The checks read
 * animator bools, transform scales used as visibility, PlayerPrefs keys and
 * Application.loadedLevelName.
 */
using System;
using Ads;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {
	[Fact]
	public void HeldTouchMovesTheCharacterFromTheStartNodeThereWithTheCrossAndItStandsOnArrival() {
		// Level(1, 0, -2) starts the player at (0, -2). Tap with false keeps the touch down until
		// Host.Lift, and the target (1, 0) lies up and to the right, so the diagonal-up flag is
		// set.
		PointMoveBehaviour player = Level(1, 0, -2);
		Assert.Equal(new Vector2(0, -2), (Vector2)player.transform.position);
		Tap(1, 0, false);
		Host.Run(0.1f);
		Animator anim = player.GetComponent<Animator>();
		Assert.True(anim.GetBool("Diag.Up"));
		// The cross marker is shown at unit scale while the move is under way and is hidden with x
		// scale 0 once the player arrives.
		Assert.Equal(new Vector2(1, 1), (Vector2)GameObject.Find("Cruz_prefab").transform.localScale);
		Host.Lift();
		Host.Run(1);
		Assert.Equal(new Vector2(1, 0), (Vector2)player.transform.position);
		Assert.True(anim.GetBool("stand"));
		Assert.False(anim.GetBool("Diag.Up"));
		Assert.Equal(0, GameObject.Find("Cruz_prefab").transform.localScale.x);
	}

	[Theory]
	[InlineData(0, 2, "Up", 1)]
	[InlineData(2, 0.2f, "Right", 1)]
	[InlineData(-2, 0.2f, "Right", -1)]
	[InlineData(-2, -2, "Diag.Down", -1)]
	[InlineData(0.2f, -2, "Down", 1)]
	public void FacingFollowsTheSectorOfTheMove(float x, float y, string facing, float scaleX) {
		PointMoveBehaviour player = Level();
		Tap(x, y);
		Assert.True(player.GetComponent<Animator>().GetBool(facing));
		Assert.Equal(scaleX, player.transform.localScale.x);
	}

	[Fact]
	public void SawKillsThePlayerAndTheLevelButtonsComeASecondLater() {
		PointMoveBehaviour player = Level();
		Hazard("Sierra", 2, 0);
		Obj("spawner").tag = "Spawner";
		Tap(2, 0, false);
		while (!player.death) Host.Frame();
		Host.Frame();
		Assert.True(player.GetComponent<Animator>().GetBool("Die"));
		Assert.True(GameObject.Find("Parte") != null);
		Assert.True(GameObject.Find("sangre(Clone)") != null);
		// Exactly one interstitial ad is counted for the death, and the saw and the spawner are
		// both removed.
		Assert.Equal(1, Interstitial.shown);
		Assert.True(GameObject.Find("Sierra") == null && GameObject.Find("spawner") == null);
		// The level buttons are not triggered at the moment of death; after one more second, both
		// retry and menu appear.
		Assert.False(Triggered("boton_retry_level", "appear"));
		Host.Run(1);
		Assert.True(Triggered("boton_retry_level", "appear") && Triggered("boton_menu", "appear"));
		Assert.Equal(1, GameObject.Find("boton_musica").transform.localScale.x);
	}

	[Fact]
	public void LaserExplodesThePlayerAndSpikesKillIt() {
		PointMoveBehaviour player = Level();
		Hazard("Laser", 1, 0);
		Tap(1, 0, false);
		Host.Run(0.2f);
		Assert.True(player.death);
		Assert.Null(player.GetComponent<SpriteRenderer>());
		Assert.True(GameObject.Find("hueso(Clone)") != null);
		Host.Run(1);
		Assert.True(player == null);
		// Host.Reset clears the scene, so the spikes case starts from a fresh level.
		Host.Reset();
		player = Level();
		Hazard("Picos", 1, 0, false);
		Tap(1, 0, false);
		Host.Run(0.2f);
		Assert.True(player.death);
	}

	[Theory]
	[InlineData(2, 1)]
	[InlineData(3, 0)]
	public void RecorderWinsTheLevelWithThePrizeOnlyForANewLevel(int levels, float prize) {
		PlayerPrefs.SetInt("levels", levels);
		PointMoveBehaviour player = Level(3);
		Obj("PRIZE").transform.localScale = new Vector2(0, 0);
		Recorder(2, 0);
		Tap(2, 0, false);
		Host.Run(1);
		Assert.True(player.hasWon);
		Assert.True(Triggered("boton_next_level", "appear") && Triggered("Grabadora", "fade"));
		Assert.True(GameObject.Find("victoria(Clone)").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(prize, GameObject.Find("PRIZE").transform.localScale.x);
	}

	[Theory]
	[InlineData(3, "Level4")]
	[InlineData(30, "final")]
	public void NextLevelButtonLoadsTheFollowingLevel(int level, string next) {
		Level(level);
		// The button's levelManager is wired to the LevelManager that Level puts on the
		// SceneManager object.
		Button("next", 0, 3, "onClickNextLevel", typeof(OnClickNextLevel)).GetComponent<OnClickNextLevel>().levelManager =
			GameObject.Find("SceneManager").GetComponent<LevelManager>();
		Tap(0, 3);
		Host.Run(1.1f);
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Theory]
	[InlineData(typeof(OnClickRetryLevel), "Level7")]
	[InlineData(typeof(OnClickRetryButton), "game")]
	public void RetryButtonsReloadTheirLevel(Type script, string level) {
		Level(7);
		Button("retry", 0, 3, "onClick", script);
		Tap(0, 3);
		Host.Run(1.1f);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonDropsTheMusicAndKeepsTheLevel() {
		Level(7);
		Button("menu", 0, 3, "onClick", typeof(OnClickMenuButton));
		Tap(0, 3);
		// The menu button removes the level music at once and stores 7 as current_level before the
		// title loads.
		Assert.True(GameObject.Find("musica_levels") == null);
		Assert.Equal(7, PlayerPrefs.GetInt("current_level"));
		Host.Run(1.1f);
		Assert.Equal("title_screen", Application.loadedLevelName);
	}

	[Fact]
	public void MusicButtonMutedThenUnmutedShowsItsSpriteAgain() {
		// volumen 1 makes the level music start playing.
		PlayerPrefs.SetInt("volumen", 1);
		Level();
		GameObject button = Button("music", 0, 3, "onClickMusic", typeof(MusicButtonScript));
		// The original sprite is kept so the test can check that unmuting restores it.
		Sprite playing = button.GetComponent<SpriteRenderer>().sprite = new Sprite();
		button.GetComponent<MusicButtonScript>().muted = new Sprite();
		AudioSource music = GameObject.Find("musica_levels").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Tap(0, 3);
		Assert.False(music.isPlaying);
		Assert.Same(button.GetComponent<MusicButtonScript>().muted, button.GetComponent<SpriteRenderer>().sprite);
		Tap(0, 3);
		Assert.True(music.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("volumen"));
		Assert.Same(playing, button.GetComponent<SpriteRenderer>().sprite);
	}
}
