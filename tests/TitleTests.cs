/*
 * Tests for the title screen and its Google Play Games sign-in. Title builds the scene and returns
 * the AndroidClient behind Social.Active. The tests set its static offline flag or fill its save
 * slots, tap sign-in, step Host time, and check button scales, animator flags, character tints and
 * PlayerPrefs. Bytes turns an object into a slot's stored form with BinaryFormatter.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using GooglePlayGames;
using GooglePlayGames.Android;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest {
	// The title screen: sign-in, score and achievement buttons, the helmet and four characters.
	static AndroidClient Title() {
		Camera();
		Obj("login_manager", 0, 0, typeof(CloudSave), typeof(LoginManager));
		Obj("score_btn", 0, 0, typeof(Animator));
		Obj("achieve_btn", 0, 0, typeof(Animator));
		Button("sign_in", 0, -4, "onClickLogin", typeof(OnClickSignIn));
		Obj("casco", 2, -4);
		GameObject chars = Obj("personajes", 0, 2, typeof(SelectCharacter));
		// Four characters at x -1.5, -0.5, 0.5 and 1.5 are made children of personajes.
		for (int i = 0; i < 4; i++)
			Obj("char" + i, i - 1.5f, 2, typeof(SpriteRenderer), typeof(BoxCollider2D)).transform.parent = chars.transform;
		// One frame runs the scene's start-up before the client is read.
		Host.Frame();
		return (AndroidClient)((PlayGamesPlatform)Social.Active).client;
	}

	static AndroidClient SignIn() {
		AndroidClient client = Title();
		Tap(0, -4);
		while (!Social.localUser.authenticated) Host.Frame();
		return client;
	}

	static byte[] Bytes(object state) {
		MemoryStream ms = new MemoryStream();
		new BinaryFormatter().Serialize(ms, state);
		return ms.ToArray();
	}

	static Color Tint(int child) { return GameObject.Find("char" + child).GetComponent<SpriteRenderer>().color; }

	[Fact]
	public void SignedOutTitleOffersSignInThatShowsTheScoreAndAchievementButtons() {
		Title();
		Assert.Equal(0, GameObject.Find("score_btn").transform.localScale.x);
		Assert.False(GameObject.Find("achieve_btn").GetComponent<Animator>().enabled);
		// While signed out, the score button is at scale 0 and sign-in is at 0.3; 0.1 s after
		// sign-in, these swap, with the score button growing to 0.3366643.
		Assert.Equal(0.3f, GameObject.Find("sign_in").transform.localScale.x);
		Tap(0, -4);
		Host.Run(0.1f);
		Assert.Equal(0.3366643f, GameObject.Find("score_btn").transform.localScale.x);
		Assert.True(GameObject.Find("achieve_btn").GetComponent<Animator>().enabled);
		Assert.Equal(0, GameObject.Find("sign_in").transform.localScale.x);
	}

	[Fact]
	public void RefusedSignInLeavesTheButtonsHidden() {
		// Going offline before the tap makes sign-in fail.
		AndroidClient.offline = true;
		Title();
		Tap(0, -4);
		Host.Run(0.1f);
		Assert.Equal(0, GameObject.Find("score_btn").transform.localScale.x);
		Assert.Equal(0.3f, GameObject.Find("sign_in").transform.localScale.x);
	}

	[Fact]
	public void EmptyCloudSlotSavesLevelZeroAndANewLevelWonAdvancesIt() {
		AndroidClient client = SignIn();
		// While the slot loads, an overlay at alpha 0.8 is drawn. It is lifted after 0.1 s, and
		// the empty slot has been written.
		Assert.Equal(0.8f, Host.drawn.Single().Value.a);
		Host.Run(0.1f);
		Assert.Empty(Host.drawn);
		Assert.NotNull(client.slots[0]);
		Application.LoadLevel("Level1");
		Host.Frame();
		// Winning level 1 raises the saved level count to 1.
		Level(1);
		Recorder(1, 0);
		Tap(1, 0);
		Host.Run(0.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
	}

	[Fact]
	public void FailedLoadHidesTheHelmetAndLiftsTheOverlay() {
		SignIn();
		// Going offline after sign-in makes the cloud load fail.
		AndroidClient.offline = true;
		Host.Run(0.1f);
		Assert.Equal(0, GameObject.Find("casco").transform.localScale.x);
		Assert.Empty(Host.drawn);
	}

	[Fact]
	public void CloudSaveRefusesAnyTypeButItsState() {
		// The slot holds a serialized System.Version. Loading it logs a SerializationException,
		// and char1 stays gray.
		Title().slots[0] = Bytes(new System.Version(2, 5));
		Tap(0, -4);
		Host.Run(0.1f);
		Assert.Contains(Host.log, l => l.Contains("SerializationException"));
		Assert.Equal(Color.gray, Tint(1));
	}

	[Fact]
	public void StoredLevelUnlocksCharactersAndTheTappedOneIsSpawnedInLevels() {
		// A stored level of 25 turns char2 white and leaves char3 gray.
		Title().slots[0] = Bytes(new SavedState { level = 25 });
		Tap(0, -4);
		Host.Run(0.1f);
		Assert.Equal(Color.white, Tint(2));
		Assert.Equal(Color.gray, Tint(3));
		// Tapping gray char3 leaves selected_char at 0, and tapping char2 selects 2.
		Tap(1.5f, 2);
		Assert.Equal(0, PlayerPrefs.GetInt("selected_char"));
		Tap(0.5f, 2);
		Assert.Equal(2, PlayerPrefs.GetInt("selected_char"));
		Application.LoadLevel("Level1");
		Host.Frame();
		GameObject chosen = Character();
		chosen.GetComponent<PointMoveBehaviour>().speedGo = 7;
		// Level receives three candidates, and its speedGo of 7 shows that the third one, matching
		// selected_char 2, was spawned.
		Assert.Equal(7, Level(1, 0, 0, Character(), Character(), chosen).speedGo);
	}

	[Fact]
	public void AdventureLoadsTheMapOnlyWhenWhiteAndTheHelmetLoadsTheEndlessGame() {
		Camera();
		Obj("sonido_seleccion", 0, 0, typeof(AudioSource));
		GameObject adventure = Button("adventure", 0, 0, "onClickAdventure", typeof(OnClickAdventure));
		// A gray adventure button loads nothing even after the fade time.
		adventure.GetComponent<SpriteRenderer>().color = Color.gray;
		Tap(0, 0);
		Host.Run(1.1f);
		Assert.Null(Application.loadedLevelName);
		adventure.GetComponent<SpriteRenderer>().color = Color.white;
		Tap(0, 0);
		Assert.True(Triggered("adventure", "pressed"));
		Host.Run(1.1f);
		Assert.Equal("select_level", Application.loadedLevelName);
		// The helmet part rebuilds its own camera and sound in the same host.
		Camera();
		Button("casco", 0, 2, "onClick", typeof(OnClickCasco));
		Obj("sonido_seleccion", 0, 0, typeof(AudioSource));
		Tap(0, 2);
		Host.Run(1.1f);
		Assert.Equal("game", Application.loadedLevelName);
	}

	[Fact]
	public void MuteButtonTogglesTheVolumeAndTheMusic() {
		Camera();
		AudioSource music = Obj("musica_levels", 0, 0, typeof(AudioSource)).GetComponent<AudioSource>();
		MusicMuteScript mute = Obj("mute", 0, 0, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(MusicMuteScript)).GetComponent<MusicMuteScript>();
		mute.muted = new Sprite();
		mute.unMuted = new Sprite();
		// With volumen unset, the first frame shows the muted sprite, and each tap then flips
		// volumen, the music and the sprite.
		Host.Frame();
		Assert.Same(mute.muted, mute.GetComponent<SpriteRenderer>().sprite);
		Tap(0, 0);
		Assert.Equal(1, PlayerPrefs.GetInt("volumen"));
		Assert.True(music.isPlaying);
		Assert.Same(mute.unMuted, mute.GetComponent<SpriteRenderer>().sprite);
		Tap(0, 0);
		Assert.Equal(0, PlayerPrefs.GetInt("volumen"));
		Assert.False(music.isPlaying);
	}
}
