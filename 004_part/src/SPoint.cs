/*
 * Mutable point struct with Euclidean distance helpers. As a key it relies on default
 * field-by-field equality.
 */
using System;

public struct SPoint
{
	public int X;
	public int Y;

	public SPoint(int xv, int yv)
	{
		X = xv;
		Y = yv;
	}

	public static double Dist(SPoint p1, SPoint p2)
	{
		int dx = p1.X - p2.X;
		int dy = p1.Y - p2.Y;
		return Math.Sqrt((float)(dx * dx + dy * dy));
	}

	public double DistFromOrig()
	{
		return Dist(this, new SPoint(0, 0));
	}
}
