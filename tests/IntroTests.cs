/*
 * Tests for the intro scene. Intro builds a sparks particle system and an intro object whose
 * AnimatorSpeed waits a set time, and returns the intro's Animator. The first test steps the host
 * clock across that wait and checks the animator speed, spark emission, the one-shot sound and the
 * load of the title. The skip test adds a camera and a skip button and follows the single overlay
 * that Host draws through fade-out, level load and fade-in.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class IntroTests : GameTest {
	static Animator Intro(float time) {
		Obj("Sparks", 0, 0, typeof(ParticleSystem));
		GameObject intro = Obj("intro", 0, 0, typeof(Animator), typeof(AnimatorSpeed));
		intro.GetComponent<AnimatorSpeed>().changeSceneTime = time;
		return intro.GetComponent<Animator>();
	}

	[Fact]
	public void IntroStartsAfterItsTimeAndFadesToTheTitle() {
		Animator anim = Intro(1);
		ParticleSystem sparks = GameObject.Find("Sparks").particleSystem;
		// With a 1 s wait, the animator is still held at speed 0 at 0.9 s, and the next 0.2 s
		// crosses the threshold.
		Host.Run(0.9f);
		Assert.Equal(0, anim.speed);
		Assert.False(sparks.enableEmission);
		Host.Run(0.2f);
		Assert.Equal(3, anim.speed);
		Assert.True(sparks.enableEmission);
		Assert.True(GameObject.Find("One shot audio").GetComponent<AudioSource>().isPlaying);
		Host.Run(3);
		Assert.Equal("title_screen", Application.loadedLevelName);
	}

	[Fact]
	public void SkipButtonFadesOutLoadsTheTitleAndFadesIn() {
		Camera();
		Intro(10);
		GameObject skip = Button("skip", 1, 1, "onClickSkip", typeof(OnClickScript));
		Tap(1, 1);
		Assert.True(skip.GetComponent<AudioSource>().isPlaying);
		Assert.True(Triggered("skip", "pressed"));
		Host.Run(1);
		// One second into the skip fade, the only drawn overlay is at half alpha (compared to one
		// decimal place), and no level has been loaded yet.
		Assert.Equal(0.5f, Host.drawn.Single().Value.a, 1);
		Assert.Null(Application.loadedLevelName);
		Host.Run(1.1f);
		Assert.Equal("title_screen", Application.loadedLevelName);
		Assert.True(GameObject.Find("intro") == null);
		Host.Run(1);
		Assert.True(GameObject.Find("AutoFade") == null);
		Assert.Empty(Host.drawn);
	}
}
