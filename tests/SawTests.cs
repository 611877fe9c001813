/*
 * Tests for the moving saw scripts and the saw spawners. Most tests build a saw, give it nodes
 * from Nodes (points on the x axis), set speed, pause or delay fields, advance Host time, and
 * check the position, the scale used as visibility, or that the object was destroyed. The trap
 * tests add a Walker as the player, which enters trigger colliders to set them off.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SawTests : GameTest {
	static GameObject[] Nodes(params float[] xs) { return xs.Select(x => Obj("node", x, 0)).ToArray(); }

	static Vector2 At(Component c) { return c.transform.position; }

	[Fact]
	public void CircularSawLoopsItsNodesPausingAtEach() {
		MovimientoCircular saw = Obj("saw").AddComponent<MovimientoCircular>();
		saw.nodes = Nodes(0, 1);
		saw.speed = 1;
		saw.pausedTime = 0.5f;
		// At speed 1 the one-unit trip takes 1 s, so at 1.2 s the saw is pausing at node 1. It
		// leaves at 1.5 s and is back at node 0 by 2.5 s, before the check at 2.6 s.
		Host.Run(1.2f);
		Assert.Equal(new Vector2(1, 0), At(saw));
		Host.Run(1.4f);
		Assert.Equal(new Vector2(0, 0), At(saw));
	}

	[Fact]
	public void FiniteSawRunsItsNodesOnceAndGoes() {
		MovimientoFinito saw = Obj("saw").AddComponent<MovimientoFinito>();
		saw.nodes = Nodes(0, 1);
		saw.speed = 2;
		// Speed 2 for 0.4 s gives x 0.8. The last node is reached at 0.5 s, and the saw is gone by
		// 0.6 s.
		Host.Run(0.4f);
		Assert.Equal(0.8f, At(saw).x, 3);
		Host.Run(0.2f);
		Assert.True(saw == null);
	}

	[Fact]
	public void InfiniteSawWaitsItsDelayThenGoesBackAndForth() {
		MovimientoInfinito saw = Obj("saw").AddComponent<MovimientoInfinito>();
		saw.nodes = Nodes(0, 1, 2);
		saw.speed = 2;
		saw.delay = 0.5f;
		// During the 0.5 s delay the saw stays at x 0. Just over a second later it is at the far
		// node x 2, and half a second after that it is back at x 1.
		Host.Run(0.5f);
		Assert.Equal(0, At(saw).x);
		Host.Run(1.02f);
		Assert.Equal(2, At(saw).x, 3);
		Host.Run(0.5f);
		Assert.Equal(1, At(saw).x, 3);
	}

	[Fact]
	public void ElipticSawAppearsAfterItsDelayOnItsCircle() {
		MovimientoEliptico saw = Obj("saw").AddComponent<MovimientoEliptico>();
		saw.center = Obj("center", 1, 1);
		saw.radius = 2;
		saw.speed = 1;
		saw.delayTime = 0.5f;
		Host.Run(0.4f);
		// Zero scale hides the saw until its delay ends; after that it lies on the circle of
		// radius 2 around (1, 1).
		Assert.Equal(0, saw.transform.localScale.x);
		Host.Run(0.5f);
		Assert.Equal(1, saw.transform.localScale.x);
		Assert.Equal(2, Vector2.Distance(At(saw), new Vector2(1, 1)), 3);
	}

	[Fact]
	public void BouncingSawTurnsBackAtTheWallItHits() {
		GameObject saw = Obj("saw", 0, 0, typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(MovimientoRebote));
		// Gravity is off, so only the script's velocity moves the saw.
		saw.rigidbody2D.gravityScale = 0;
		GameObject wall = Hazard("Pared", 2, 0);
		// The wall's name marks it as the right wall; after the hit, the velocity is (-1, 1).
		wall.name = "derecha";
		wall.transform.localScale = new Vector2(1, 10);
		Host.Run(1.5f);
		Assert.Equal(new Vector2(-1, 1), saw.rigidbody2D.velocity);
	}

	[Fact]
	public void SuddenSawDashesAtThePlayerAndCreepsBack() {
		MovimientoRepentino trap = Obj("trap", 0, 0, typeof(BoxCollider2D)).AddComponent<MovimientoRepentino>();
		trap.collider2D.isTrigger = true;
		trap.sierra = Obj("saw", 0, 3);
		trap.target = Obj("target", 0, -2);
		trap.reverseTarget = Obj("back");
		Walker(0, 0);
		// The walker inside the trigger sets the trap off. After 1.02 s the saw has gone from (0,
		// 3) to the target (0, -2), and a second later it has crept back only to y -1.
		Host.Run(1.02f);
		Assert.Equal(new Vector2(0, -2), At(trap.sierra.transform));
		Host.Run(1);
		Assert.Equal(-1, At(trap.sierra.transform).y, 3);
	}

	[Fact]
	public void OneSideSawDashesOnlyIntoTheActiveZoneThePlayerStandsIn() {
		SierraOneSide trap = Obj("trap", 0, 0, typeof(BoxCollider2D)).AddComponent<SierraOneSide>();
		trap.collider2D.isTrigger = true;
		trap.sierra = Obj("saw");
		trap.reverseTarget = Obj("back");
		// There are four zones at x -3, 3, -1 and 1, each with a child target 2 units above it.
		// They are assigned to arriba, abajo, izquierda and derecha in that order, and only
		// derecha is activated.
		GameObject[] zones = new[] { -3, 3, -1, 1 }.Select(x => Obj("zone", x, 0, typeof(BoxCollider2D))).ToArray();
		foreach (GameObject zone in zones) Obj("target", zone.transform.position.x, 2).transform.parent = zone.transform;
		trap.arriba = zones[0];
		trap.abajo = zones[1];
		trap.izquierda = zones[2];
		trap.derecha = zones[3];
		trap.activarDerecha = true;
		// The trigger is 8 units wide, so it covers every zone.
		trap.transform.localScale = new Vector2(8, 1);
		GameObject player = Walker(-1, 0);
		// Standing at x -1 in the inactive izquierda zone leaves the saw still; moving to x 1
		// sends it to derecha's target at (1, 2).
		Host.Run(0.5f);
		Assert.Equal(new Vector2(0, 0), At(trap.sierra.transform));
		player.transform.position = new Vector2(1, 0);
		Host.Run(0.5f);
		Assert.True(Vector2.Distance(new Vector2(1, 2), At(trap.sierra.transform)) < 0.1f);
	}

	[Fact]
	public void SpawnersFireAllButTwoNeighboursEachPeriodWithAFiniteRun() {
		GameObject saw = Prefab("sierra");
		saw.tag = "Sierra";
		DisableSpawners disable = Obj("disable").AddComponent<DisableSpawners>();
		// Five spawners stand at x 0 to 4, each with a finite run from its own x to x + 10.
		disable.spawners = Enumerable.Range(0, 5).Select(i => {
			ManualSpawner s = Obj("spawner", i, 0).AddComponent<ManualSpawner>();
			s.sierraToSpawn = saw;
			s.pattern = "MovimientoFinito";
			s.nodes = Nodes(i, i + 10);
			return s;
		}).ToArray();
		while (GameObject.FindGameObjectWithTag("Sierra") == null) Host.Frame();
		GameObject[] saws = GameObject.FindGameObjectsWithTag("Sierra");
		// Each saw's x gives back its spawner index. Except keeps ascending order, so the two
		// missing indices must be neighbours and not the pair 3 and 4.
		int[] missing = Enumerable.Range(0, 5).Except(saws.Select(s => (int)s.transform.position.x)).ToArray();
		Assert.Equal(2, missing.Length);
		Assert.Equal(missing[0] + 1, missing[1]);
		Assert.NotEqual(4, missing[1]);
		// Speed 3 moves a spawned saw 0.3 units in 0.1 s.
		Assert.Equal(3, saws[0].GetComponent<MovimientoFinito>().speed);
		float x = At(saws[0].transform).x;
		Host.Run(0.1f);
		Assert.Equal(x + 0.3f, At(saws[0].transform).x, 3);
	}

	[Fact]
	public void TimedSpawnerSendsSawsToALimitWhereTheyGo() {
		SawSpawn spawn = Obj("spawn").AddComponent<SawSpawn>();
		spawn.sierras = new[] { Prefab("sierra", typeof(SierraMove)) };
		spawn.limits = new[] { Obj("limit", 3, 0) };
		spawn.spawnTime = 1;
		// After the 1 s spawn time a clone exists. Within 0.5 s it is past x 1 on its way to the
		// limit at x 3, and 0.6 s later it has been destroyed.
		Host.Run(1.1f);
		SierraMove saw = GameObject.Find("sierra(Clone)").GetComponent<SierraMove>();
		Host.Run(0.5f);
		Assert.True(At(saw).x > 1);
		Host.Run(0.6f);
		Assert.True(saw == null);
	}
}
