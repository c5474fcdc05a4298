/*
 * Creates an empty child GameObject under a parent. Its comparer orders transforms by distance to
 * a fixed point, nearest first, for use with a sort.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Utils
{
	public static Transform CreateEmpty(Transform parent)
	{
		Transform t = new GameObject("Empty").transform;
		t.SetParent(parent);
		return t;
	}

	// Sorts transforms nearest to pos first.
	public class TransformDistanceCompararer : IComparer<Transform>
	{
		Vector3 pos;

		public TransformDistanceCompararer(Vector3 pos)
		{
			this.pos = pos;
		}

		public int Compare(Transform a, Transform b)
		{
			return Vector3.Distance(pos, a.position).CompareTo(Vector3.Distance(pos, b.position));
		}
	}
}
