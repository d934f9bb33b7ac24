/*
 * Integer point whose equality and hash compare coordinates, so a new point with equal coordinates
 * matches as a key.
 */
using System;

public class PointWEQ : IEquatable<PointWEQ>
{
	int X, Y;

	public PointWEQ(int xv, int yv)
	{
		X = xv;
		Y = yv;
	}

	public override int GetHashCode()
	{
		// Every diagonal point (i,i) hashes to 0, since i^i = 0.
		return X ^ Y;
	}

	public override bool Equals(Object obj)
	{
		return obj is PointWEQ && this.Equals((PointWEQ)obj);
	}

	public bool Equals(PointWEQ other)
	{
		return (X == other.X) && (Y == other.Y);
	}

	public static double Dist(PointWEQ p1, PointWEQ p2)
	{
		int dx = p1.X - p2.X;
		int dy = p1.Y - p2.Y;
		return Math.Sqrt((float)(dx * dx + dy * dy));
	}

	public double DistFromOrig()
	{
		return Dist(this, new PointWEQ(0, 0));
	}
}
