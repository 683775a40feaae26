/*
 * Measures the screen rectangle an object covers, which scaling code uses to compare it with the
 * screen width.
 */
using UnityEngine;

public class PreviewScreenUtil
{
	/// <summary>
	/// The screen-pixel rectangle that the object's Renderer bounds cover, as Camera.main sees them.
	/// </summary>
	public static Rect getObjectBounds(GameObject target)
	{
		Bounds bounds = target.GetComponent<Renderer>().bounds;
		float xMin = float.MaxValue, yMin = float.MaxValue, xMax = float.MinValue, yMax = float.MinValue;
		// Bits 0, 1 and 2 of i choose the low or high side on x, y and z, so the loop visits all
		// eight box corners. For example, i = 5 gives (+x, -y, +z).
		for (int i = 0; i < 8; i++) {
			Vector3 corner = bounds.center + new Vector3((i & 1) == 0 ? -bounds.extents.x : bounds.extents.x,
				(i & 2) == 0 ? -bounds.extents.y : bounds.extents.y, (i & 4) == 0 ? -bounds.extents.z : bounds.extents.z);
			Vector3 point = Camera.main.WorldToScreenPoint(corner);
			xMin = System.Math.Min(xMin, point.x);
			yMin = System.Math.Min(yMin, point.y);
			xMax = System.Math.Max(xMax, point.x);
			yMax = System.Math.Max(yMax, point.y);
		}
		return new Rect(xMin, yMin, xMax - xMin, yMax - yMin);
	}
}
