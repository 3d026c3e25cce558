using UnityEngine;
using System.Collections.Generic;
using Xunit;

// The scene, the screen and the keys are shared by all tests, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTest
{
	public SceneTest()
	{
		GameObject.scene.Clear();
		Input.keysUp.Clear();
		Screen.width = 1920;
		Screen.height = 1080;
	}

	// Starts a level on a block prefab that, as an asset, is not in the scene.
	public static LevelGenerator StartLevel(int width, int height)
	{
		GameObject prefab = new GameObject();
		prefab.AddComponent<Renderer>();
		GameObject.scene.Remove(prefab);
		LevelGenerator level = new GameObject().AddComponent<LevelGenerator>();
		level.prefab = prefab.transform;
		level.LevelBlockWidth = width;
		level.LevelBlockHeight = height;
		level.gameObject.SendMessage("Start");
		return level;
	}

	// The blocks' colours by cell, each block checked to stand at its own cell.
	public static Color32[] BlockColours(LevelGenerator level)
	{
		Color32[] cells = new Color32[level.LevelBlockWidth * level.LevelBlockHeight];
		bool[] taken = new bool[cells.Length];
		foreach (GameObject go in GameObject.scene)
		{
			if (go.renderer == null) { continue; }
			Vector3 p = go.transform.position;
			int x = (int)p.x / level.Spacing;
			int y = (int)-p.z / level.Spacing;
			Assert.Equal(new Vector3(x * level.Spacing, 0, -y * level.Spacing), p);
			int cell = x + y * level.LevelBlockWidth;
			Assert.False(taken[cell]);
			taken[cell] = true;
			cells[cell] = go.renderer.material.color;
		}
		Assert.DoesNotContain(false, taken);
		return cells;
	}

	// Blue at the centre cell, one red, from min to max cells taken, all joined to the start.
	public static void AssertCave(Color32[] cells, int width, int height, int min, int max)
	{
		Color32 empty = new Color32(204, 204, 204, 255);
		Color32 blue = new Color32(0, 0, 255, 0);
		int start = width / 2 + height / 2 * width;
		Assert.Equal(blue, cells[start]);
		Assert.Single(cells, c => c.Equals(blue));
		Assert.Single(cells, c => c.Equals(new Color32(255, 0, 0, 0)));
		int taken = 0;
		foreach (Color32 c in cells)
		{
			if (!c.Equals(empty)) { ++taken; }
		}
		Assert.InRange(taken, min, max);

		HashSet<int> reached = new HashSet<int> { start };
		Stack<int> open = new Stack<int>(reached);
		while (open.Count > 0)
		{
			int p = open.Pop();
			int[] next = { p % width > 0 ? p - 1 : -1, p % width < width - 1 ? p + 1 : -1, p - width, p + width };
			foreach (int q in next)
			{
				if (q >= 0 && q < cells.Length && !cells[q].Equals(empty) && reached.Add(q)) { open.Push(q); }
			}
		}
		Assert.Equal(taken, reached.Count);
	}
}
