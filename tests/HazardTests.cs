/*
 * Exercises level hazards: bouncing, falling and rolling balls, a laser with switches, a moving
 * platform over a pit and a launch barrel. Each test places colliders with Hazard or Obj and fills
 * the scripts' public fields. It moves the player with a held Tap or by setting its position, and
 * advances time with Host.Run or Host.Frame. It checks death, sprites, positions and
 * Interstitial.shown, which is 1 after the deaths here.
 */
using System.Linq;
using Ads;
using UnityEngine;
using Xunit;

public class HazardTests : GameTest {
	[Fact]
	public void BouncingBallsShadowCrushesThePlayerNearTheGround() {
		PointMoveBehaviour player = Level();
		player.crushed = new Sprite();
		BouncingScript ball = Obj("ball", 1, 0).AddComponent<BouncingScript>();
		ball.amplitudeX = 0;
		Tap(1, -0.4f, false);
		Host.Run(0.5f);
		Assert.False(player.death);
		// The player is alive at 0.5 s and dead by 0.8 s.
		Host.Run(0.3f);
		Assert.True(player.death);
		Assert.Same(player.crushed, player.GetComponent<SpriteRenderer>().sprite);
		Assert.False(player.GetComponent<Animator>().enabled);
		Assert.Equal(1, Interstitial.shown);
	}

	[Fact]
	public void FallingBallsShadowGrowsThenTheBallDrops() {
		Camera();
		FallingBallSpawner spawner = Obj("spawner").AddComponent<FallingBallSpawner>();
		spawner.fallingScript = Prefab("falling", typeof(FallingBallScript));
		spawner.fallingScript.GetComponent<FallingBallScript>().pelotaProt = Prefab("pelota");
		Host.Run(1);
		Assert.Equal(0.5f, GameObject.Find("sombra").transform.localScale.x, 1);
		Host.Run(1.1f);
		Assert.True(GameObject.Find("sombra") == null && GameObject.Find("falling(Clone)") == null);
		Assert.True(GameObject.Find("pelota(Clone)") != null);
	}

	[Fact]
	public void RollingBallGetsOnePushAndAnAwayBallMovesOffThenGoes() {
		RollingBallScript rolling = Obj("rolling", 0, 0, typeof(Rigidbody2D)).AddComponent<RollingBallScript>();
		rolling.rigidbody2D.gravityScale = 0;
		rolling.isRandom = false;
		rolling.grados = 90;
		rolling.fuerza = 50;
		Host.Run(0.1f);
		// Over 0.1 s the velocity stays exactly (0, 1), so the push came once. With gravityScale 0
		// and the default drag 0, nothing else changes it.
		Assert.Equal(new Vector2(0, 1), rolling.rigidbody2D.velocity);
		BallAway away = Obj("away").AddComponent<BallAway>();
		away.moveOut();
		Host.Run(0.1f);
		Assert.Equal(0.5f, away.transform.position.x, 3);
		away.goAway();
		Host.Frame();
		Assert.True(away == null);
	}

	[Fact]
	public void LaserBeamSpansItsNodesAndGoesOffOnceEverySwitchIsOn() {
		Laser laser = Obj("laser").AddComponent<Laser>();
		GameObject beam = Hazard("Laser", 0, 0);
		beam.name = "renderer";
		beam.transform.parent = laser.transform;
		LaserRenderer ray = beam.AddComponent<LaserRenderer>();
		LineRenderer line = beam.AddComponent<LineRenderer>();
		ray.startNode = Obj("der", 1, 0);
		ray.endNode = Obj("izq", -1, 0);
		foreach (GameObject end in new[] { ray.startNode, ray.endNode }) {
			end.transform.parent = laser.transform;
			Obj(end == ray.startNode ? "nodo_d" : "nodo_i", 0, 0, typeof(SpriteRenderer)).transform.parent = end.transform;
		}
		laser.replace = new Sprite();
		laser.switches = new[] { -2, 2 }.Select(x => Hazard("switch", x, 3).AddComponent<Switch>()).ToArray();
		Host.Frame();
		Assert.Equal(20, line.positions.Length);
		Assert.Equal(0, line.positions[19].y);
		Assert.Equal(new Vector2(1.5f, 1), beam.GetComponent<BoxCollider2D>().size);
		GameObject player = Walker(-2, 3);
		Host.Frame();
		Assert.True(line.enabled);
		// The player left the first switch before reaching the second, yet the beam goes off, so a
		// switch stays on once touched.
		player.transform.position = new Vector2(2, 3);
		Host.Frame();
		Assert.False(line.enabled || beam.collider2D.enabled);
		Assert.Same(laser.replace, GameObject.Find("nodo_i").GetComponent<SpriteRenderer>().sprite);
	}

	[Fact]
	public void PlatformCarriesThePlayerOverThePitThatKillsItOffThePlatform() {
		PointMoveBehaviour player = Level();
		Transform nodes = Obj("nodes").transform;
		Obj("a", 0, 0).transform.parent = nodes;
		Obj("b", 2, 0).transform.parent = nodes;
		MobilePlatform platform = Hazard("platform", 0, 0).AddComponent<MobilePlatform>();
		platform.gameObject.AddComponent<LineRenderer>();
		platform.nodes = nodes;
		GameObject pit = Hazard("pit", 1, 0);
		// Scaled by 6, the pit's unit box spans x from −2 to 4. The platform travelling from a (0)
		// to b (2) keeps the player over it unharmed.
		pit.transform.localScale = new Vector2(6, 1);
		pit.AddComponent<FallScript>();
		Host.Run(1);
		Assert.False(player.death);
		Assert.Equal(1, player.transform.position.x, 1);
		// x = 3.5 is off the platform but still inside the pit, so walking there kills the player.
		Tap(3.5f, 0, false);
		Host.Run(1);
		Assert.True(player.death);
		Assert.Equal(1, Interstitial.shown);
	}

	[Fact]
	public void BarrelLaunchesTheRollingPlayerPastASawToItsTarget() {
		PointMoveBehaviour player = Level();
		GameObject barrel = Hazard("barrel", 0, 1);
		GameObject normal = Obj("normal", 0, 1, typeof(Animator));
		// Reparenting keeps world positions, so normal stays at (0, 1) and target at (0, 4), with
		// the saw at y = 2.5 between them.
		normal.transform.parent = barrel.transform;
		Obj("target", 0, 4).transform.parent = normal.transform;
		barrel.AddComponent<DirectBarrel>().particle = Prefab("particle", typeof(ParticleSystem));
		Hazard("Sierra", 0, 2.5f);
		Tap(0, 1, false);
		Host.Run(0.2f);
		Host.Lift();
		Assert.True(player.isRolling);
		Assert.Equal(0, player.transform.localScale.x);
		Host.Run(1);
		// After the launch the player rests on the target, having passed the saw without dying.
		Assert.Equal(new Vector2(0, 4), (Vector2)player.transform.position);
		Assert.False(player.isRolling || player.death || player.collider2D.isTrigger);
		Assert.True(player.GetComponent<Animator>().GetBool("UnRoll"));
	}
}
