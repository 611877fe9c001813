/*
 * Tests for the level-select map. Map saves the level count, builds a PathController with ten
 * nodes, two character prefabs and a hand prefab, and runs one frame so the controller places the
 * player and its padlocks. Locked reads a node's sprite as its padlock.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MapTests : GameTest {
	// A world of the map: ten nodes in two rows of five, the start node, the prize and the hand.
	static PathController Map(int levels, int world) {
		PlayerPrefs.SetInt("levels", levels);
		Camera();
		Obj("SONIDO_SELECT", 0, 0, typeof(AudioSource));
		Obj("SONIDO_PICK", 0, 0, typeof(AudioSource));
		PathController map = Obj("map").AddComponent<PathController>();
		map.world = world;
		map.candado = new Sprite();
		map.prize = Obj("prize");
		map.startNode = Obj("start", -2, -4);
		// Node i sits at x = i % 5 - 2, y = i / 5 * 2 - 2, so node 2 is at (0, -2) and node 4 is
		// at (2, -2).
		map.nodes = Enumerable.Range(0, 10).Select(i => Obj("node" + i, i % 5 - 2, i / 5 * 2 - 2, typeof(SpriteRenderer), typeof(BoxCollider2D))).ToArray();
		map.posiblePlayers = new[] { Prefab("first").transform, Prefab("second", typeof(SpriteRenderer)).transform };
		map.mano = Prefab("mano", typeof(SpriteRenderer));
		Host.Frame();
		return map;
	}

	static bool Locked(PathController map, int node) { return map.nodes[node].GetComponent<SpriteRenderer>().sprite != null; }

	[Fact]
	public void TappingAnOpenNodeWalksTheChosenCharacterThereAndLoadsItsLevel() {
		// selected_char 1 picks the second prefab, the only one with a SpriteRenderer.
		PlayerPrefs.SetInt("selected_char", 1);
		PathController map = Map(13, 1);
		Transform player = GameObject.Find("Player").transform;
		Assert.NotNull(player.GetComponent<SpriteRenderer>());
		// Node 4 is padlocked at 13 levels, so tapping it leaves the player on the start node.
		Tap(2, -2);
		Host.Run(1);
		Assert.Equal(new Vector2(-2, -4), (Vector2)player.position);
		// Node 2 of world 1 loads Level13; by these numbers, a node loads level 10 * world + node
		// + 1.
		Tap(0, -2);
		Assert.True(GameObject.Find("SONIDO_PICK").GetComponent<AudioSource>().isPlaying);
		Host.Run(0.5f);
		Assert.Equal(-2, player.position.y);
		Assert.True(player.position.x < 0);
		Host.Run(2);
		Assert.Equal("Level13", Application.loadedLevelName);
	}

	[Fact]
	public void PadlocksFollowTheSavedLevelWithinTheWorldAndAFinishedWorldHidesItsPrize() {
		// With 13 saved levels in world 1, node 3 (level 14) is open and node 4 (level 15) is
		// locked, so nodes open up to one past the saved count. In world 2, 15 saved levels lock
		// node 0. In world 1, 20 saved levels open node 9 and hide the prize.
		PathController map = Map(13, 1);
		Assert.False(Locked(map, 3));
		Assert.True(Locked(map, 4));
		Assert.True(map.prize.activeSelf);
		Host.Reset();
		map = Map(15, 2);
		Assert.True(Locked(map, 0));
		Host.Reset();
		map = Map(20, 1);
		Assert.False(Locked(map, 9));
		Assert.False(map.prize.activeSelf);
	}
}
