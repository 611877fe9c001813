/*
 * Checks the particle-effect helpers, the rising clouds, the camera path and the touch pad in
 * small scenes built with the GameTest helpers. Each test sets the public fields the scripts read,
 * then advances time with Host.Run for seconds or Host.Frame for one frame. It asserts positions,
 * flags and survival, where a destroyed object compares equal to null.
 */
using UnityEngine;
using Xunit;

public class EffectsTests : GameTest {
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void SpentParticlesAreRemovedOrOnlyDeactivated(bool onlyDeactivate) {
		GameObject fx = Obj("fx", 0, 0, typeof(CFX_AutoDestructShuriken));
		fx.GetComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = onlyDeactivate;
		fx.particleSystem.duration = 1;
		Host.Run(0.9f);
		Assert.True(fx.activeSelf && fx != null);
		Host.Run(0.6f);
		// At 0.9 s of a 1 s duration the effect still exists, and at 1.5 s fx != null holds only
		// if OnlyDeactivate kept it as an inactive object.
		Assert.Equal(onlyDeactivate, fx != null);
		Assert.False(fx != null && fx.activeSelf);
	}

	[Fact]
	public void EffectsTurnSortScaleAndRestartTheirParticles() {
		GameObject holder = Obj("holder", 0, 0, typeof(CFX_AutodestructWhenNoChildren));
		GameObject child = Obj("child", 0, 0, typeof(ParticleSystem), typeof(ParticleFix), typeof(CFX_AutoRotate));
		child.transform.parent = holder.transform;
		child.GetComponent<CFX_AutoRotate>().rotation = new Vector3(0, 0, 90);
		holder.SetActive(false);
		holder.AddComponent<CFX_ShurikenThreadFix>();
		holder.SetActive(true);
		Assert.False(child.particleSystem.enableEmission);
		Host.Run(1);
		Assert.True(child.particleSystem.enableEmission);
		Assert.Equal("particle_layer", child.particleSystem.renderer.sortingLayerName);
		// A 90° turn about z maps (1, 0) to (cos 90°, sin 90°) = (0, 1).
		Assert.Equal(new Vector2(0, 1), (Vector2)child.transform.TransformDirection(new Vector3(1, 0, 0)));
		Object.Destroy(child);
		Host.Run(0.1f);
		Assert.True(holder == null);
		GameObject gui = Obj("gui", 0, 0, typeof(GUIAspectRatioScale));
		Host.Frame();
		Assert.Equal(0.0625f, gui.transform.localScale.y);
	}

	[Fact]
	public void CloudsRiseFromBelowTheScreenUntilTheSpawnerTakesThem() {
		Camera();
		CloudSpawner spawner = Obj("spawner", 0, -8.5f, typeof(BoxCollider2D), typeof(CloudSpawner)).GetComponent<CloudSpawner>();
		// The unit box scaled to 20 × 1 at y = −8.5 spans x from −10 to 10 and y from −9 to −8.
		spawner.transform.localScale = new Vector2(20, 1);
		spawner.clouds = new[] { new Sprite() };
		while (spawner.currentClouds == null || spawner.currentClouds.Count == 0) Host.Frame();
		GameObject cloud = spawner.currentClouds[0];
		Assert.Equal(-10, cloud.transform.position.y, 1);
		Host.Run(0.5f);
		Assert.Equal(-9.8f, cloud.transform.position.y, 1);
		Host.Run(1);
		Assert.True(cloud == null);
		Assert.DoesNotContain(cloud, spawner.currentClouds);
	}

	[Fact]
	public void CameraFollowsItsPathAndStopsAtTheEnd() {
		CameraMovePath path = Camera().AddComponent<CameraMovePath>();
		// 0.7 + (0.1 - 0.7) misses 0.1 by a rounding error: the first leg ends all the same.
		path.nodes = new[] { Obj("a", 0.7f, 0), Obj("b", 0.1f, 0), Obj("c", 0.1f, 2) };
		path.speed = 2;
		Host.Run(0.2f);
		// At speed 2 for 0.2 s the camera covers 0.4 of the first leg from x = 0.7, giving 0.7 −
		// 0.4 = 0.3.
		Assert.Equal(0.3f, path.transform.position.x, 1);
		Host.Run(2);
		Assert.Equal(new Vector2(0.1f, 2), (Vector2)path.transform.position);
	}

	[Fact]
	public void PadColoursThePressedDirectionAndRaisesOnlyItsFlag() {
		Camera();
		PadController pad = Obj("pad").AddComponent<PadController>();
		pad.onTouchColor = Color.red;
		pad.idleColor = Color.white;
		pad.up = Obj("up", 0, 1, typeof(SpriteRenderer), typeof(BoxCollider2D));
		pad.down = Obj("down", 0, -1, typeof(SpriteRenderer), typeof(BoxCollider2D));
		pad.left = Obj("left", -1, 0, typeof(SpriteRenderer), typeof(BoxCollider2D));
		pad.right = Obj("right", 1, 0, typeof(SpriteRenderer), typeof(BoxCollider2D));
		// With lift false the finger stays down after the frame, so the pressed state can be read.
		Tap(0, 1, false);
		Assert.True(pad.upPressed);
		Assert.Equal(Color.red, pad.up.GetComponent<SpriteRenderer>().color);
		Tap(1, 0, false);
		Assert.True(pad.rightPressed);
		Assert.False(pad.upPressed);
		Assert.Equal(Color.white, pad.up.GetComponent<SpriteRenderer>().color);
		Host.Lift();
		Host.Frame();
		Assert.False(pad.rightPressed);
		Assert.Equal(Color.white, pad.right.GetComponent<SpriteRenderer>().color);
	}
}
