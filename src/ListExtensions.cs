using UnityEngine;
using System.Collections.Generic;

// Lets LevelGenerator use a List as a stack of path cells and shuffle its directions.
public static class ListExtensions
{
	// Adds the item on top, at the end of the list.
	public static void Push<T>(this List<T> list, T item)
	{
		list.Add(item);
	}

	// Removes and returns the item on top, the last one added.
	public static T Pop<T>(this List<T> list)
	{
		T item = list[list.Count - 1];
		list.RemoveAt(list.Count - 1);
		return item;
	}

	// Puts the items in a random order, in place.
	public static void Shuffle<T>(this List<T> list)
	{
		for (int p = list.Count - 1; p > 0; --p)
		{
			int q = Random.Range(0, p + 1);
			T item = list[p];
			list[p] = list[q];
			list[q] = item;
		}
	}
}
