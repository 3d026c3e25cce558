/*
 * Checks LevelGenerator through the shared scene. Each test builds a level with
 * SceneTest.StartLevel, or a bare component for AdjacentCells. It reads the cave back from the
 * blocks' colours, or from the private mapData field by reflection. AssertCave then checks the
 * start, the single end, the size and that every taken cell joins the start.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;
using Xunit;

public class LevelGeneratorTests : SceneTest
{
	// A grid with fewer cells than MinSize keeps the cave it can grow.
	[Theory]
	[InlineData(32, 32, 5)]
	[InlineData(2, 2, 4)]
	public void StartLaysABlockPerCellAndColoursOneCave(int width, int height, int min)
	{
		LevelGenerator level = StartLevel(width, height);
		AssertCave(BlockColours(level), width, height, min, level.MaxSize);
	}

	[Fact]
	public void ReleasingGRecoloursEachBlockByItsOwnCell()
	{
		LevelGenerator level = StartLevel(16, 12);
		// The key is listed as released before Update is sent, because the stub's GetKeyUp only
		// reads Input.keysUp, which the SceneTest constructor has emptied.
		Input.keysUp.Add(KeyCode.G);
		level.gameObject.SendMessage("Update");
		AssertCave(BlockColours(level), 16, 12, level.MinSize, level.MaxSize);
	}

	[Theory]
	[InlineData("THIN")]
	[InlineData("WIDE")]
	public void GenerateCaveOfEachTypeMakesOneCave(string type)
	{
		LevelGenerator level = StartLevel(32, 32);
		level.GenerateCave(5, 20, 0.5f, type, 0);
		Color32[] map = (Color32[])typeof(LevelGenerator).GetField("mapData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(level);
		AssertCave(map, 32, 32, 5, 20);
	}

	[Theory]
	[InlineData("THIN", 1, new[] { 1 })]
	[InlineData("THIN", 2, new[] { 0, 1, 2 })]
	[InlineData("WIDE", 1, new[] { 1, 2 })]
	[InlineData("WIDE", 2, new[] { 1, 2, 3, 4 })]
	[InlineData("", 1, new[] { 1, 2 })]
	[InlineData("", 2, new[] { 0, 1, 2 })]
	public void AdjacentCellsAnswersByTypeAndOpenPaths(string type, int openPaths, int[] answers)
	{
		LevelGenerator level = new GameObject().AddComponent<LevelGenerator>();
		SortedSet<int> seen = new SortedSet<int>();
		// AdjacentCells answers at random, so 500 calls gather every answer it gives, and the
		// SortedSet puts them in the ascending order of the expected arrays.
		for (int p = 0; p < 500; ++p) { seen.Add(level.AdjacentCells(openPaths, type)); }
		Assert.Equal(answers, seen);
	}
}
