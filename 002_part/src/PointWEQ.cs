/*
 * Integer 2D point that compares by coordinates and orders by X, then Y, so List's Contains,
 * Remove, Sort and BinarySearch match on coordinates rather than object identity.
 */
using System;
public class PointWEQ : IEquatable<PointWEQ>, IComparable<PointWEQ> {
    int X, Y;
    public PointWEQ(int xv, int yv) { X = xv; Y = yv; }

    public override int GetHashCode() {
        return X ^ Y;
    }
    public override bool Equals(object obj) {
        return obj is PointWEQ && this.Equals((PointWEQ)obj);
    }
    public bool Equals(PointWEQ other) {
        return X == other.X && Y == other.Y;
    }
    public static double Dist(PointWEQ p1, PointWEQ p2) {
        int dx = p1.X - p2.X;
        int dy = p1.Y - p2.Y;
        return Math.Sqrt((float)(dx*dx + dy*dy));
    }
    public double DistFromOrig() {
        return Dist(this, new PointWEQ(0,0));
    }
    /// <summary>
    /// The sign of the difference gives the order, e.g. (2,7) against (3,0) returns -1.
    /// </summary>
    public int CompareTo(PointWEQ other) {
        if (X != other.X)
            return X - other.X;
        return Y - other.Y;
    }
}
