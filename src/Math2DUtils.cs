using System;
using UnityEngine;

public class Math2DUtils 
{
	/// <summary>
	/// Gets nearest point on finite 2d line.
	/// </summary>
	/// <returns>The point.</returns>
	/// <param name="start">Start Point.</param>
	/// <param name="end">End Point.</param>
	/// <param name="pnt">Point Position.</param>
	public static Vector2 NearestPointOnFiniteLine(Vector2 start, Vector2 end, Vector2 pnt) 
	{
	    // Projects pnt onto the segment and clamps to its ends; start equal to end gives a zero
	    // line, so the result is start.
	    Vector2 line = (end - start);
	    float len = line.magnitude;
	    line.Normalize();
	    Vector2 v = pnt - start;
	    float d = Vector3.Dot(v, line);
	    d = Mathf.Clamp(d, 0f, len);
	    return start + line * d;
	}

	/// <summary>
	/// Gets Lerp point on finite 2d line.
	/// </summary>
	/// <returns>The lerp point.</returns>
	/// <param name="start">Start Point.</param>
	/// <param name="end">End Point.</param>
	/// <param name="pnt">Point Position.</param>
	public static float LerpPointOnFiniteLine(Vector2 start, Vector2 end, Vector2 pnt) 
	{
		Vector2 line = (end - start);
	    float len = line.magnitude;
	    line.Normalize();
	    Vector2 v = pnt - start;
	    float d = Vector3.Dot(v, line);
	    d = Mathf.Clamp(d, 0f, len);
	    // A zero-length segment gives 0, its start.
	    return len > 0 ? d/len : 0f;
	}
}
