using UnityEngine;

public class MyRandom
{
	/// <summary>
	/// A random point on the ground plane (y 0), in any direction, whose distance from the origin lies
	/// between minRadius and maxRadius.
	/// </summary>
	public static Vector3 BetweenTwoSpheresRandomPoint2D(float minRadius, float maxRadius)
	{
		float angle = Random.Range(0f, 2 * Mathf.PI);
		float radius = Random.Range(minRadius, maxRadius);
		return new Vector3(Mathf.Cos(angle) * radius, 0, Mathf.Sin(angle) * radius);
	}
}
