// Stand-in for the iTween plug-in: only PathLength, the length of the smooth (Catmull-Rom) path through the points, measured as iTween does.
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>Length of the curve through the points, summed over 20 straight steps per point.</summary>
	public static float PathLength(Vector3[] path)
	{
		float pathLength = 0f;
		Vector3[] pts = PathControlPointGenerator(path);
		Vector3 prevPt = Interp(pts, 0f);
		int smoothAmount = path.Length * 20;
		for (int i = 1; i <= smoothAmount; i++)
		{
			Vector3 currPt = Interp(pts, (float)i / smoothAmount);
			pathLength += Vector3.Distance(prevPt, currPt);
			prevPt = currPt;
		}
		return pathLength;
	}

	/// <summary>The points with one extrapolated control point added at each end (a closed path wraps around).</summary>
	static Vector3[] PathControlPointGenerator(Vector3[] path)
	{
		Vector3[] v = new Vector3[path.Length + 2];
		System.Array.Copy(path, 0, v, 1, path.Length);
		v[0] = v[1] + (v[1] - v[2]);
		v[v.Length - 1] = v[v.Length - 2] + (v[v.Length - 2] - v[v.Length - 3]);
		if (v[1] == v[v.Length - 2])
		{
			Vector3[] loop = (Vector3[])v.Clone();
			loop[0] = loop[loop.Length - 3];
			loop[loop.Length - 1] = loop[2];
			v = loop;
		}
		return v;
	}

	/// <summary>Catmull-Rom point at t (0..1) along the whole path.</summary>
	static Vector3 Interp(Vector3[] pts, float t)
	{
		int numSections = pts.Length - 3;
		int currPt = Mathf.Min(Mathf.FloorToInt(t * numSections), numSections - 1);
		float u = t * numSections - currPt;
		Vector3 a = pts[currPt], b = pts[currPt + 1], c = pts[currPt + 2], d = pts[currPt + 3];
		return 0.5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
	}
}
