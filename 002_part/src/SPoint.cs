/*
 * Integer 2D point value type with Euclidean distance, equality and ordering; == and != use
 * Equals, while < and > use CompareTo.
 */
using System;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Auto)]
public struct SPoint : IEquatable<SPoint>, IComparable<SPoint> {
    public int X, Y;
    
    public SPoint(int xv, int yv) { 
        X = xv; Y = yv;
    }
    
    public static double Dist(SPoint p1, SPoint p2) {
        int dX = p1.X - p2.X, dY = p1.Y - p2.Y;
        // Example: (3,4) against (0,0) gives 9 + 16 = 25, so the distance is 5.
        return Math.Sqrt((float)(dX * dX + dY * dY));
    }
    
    public double DistFromOrig() { return Dist(this, new SPoint(0, 0)); }
    
    // Operator overloads.
    public static bool operator ==(SPoint p1, SPoint p2) { return p1.Equals(p2); }
    public static bool operator !=(SPoint p1, SPoint p2) { return !p1.Equals(p2); }
    public static bool operator  <(SPoint p1, SPoint p2) { return  p1.CompareTo(p2) < 0; }
    public static bool operator  >(SPoint p1, SPoint p2) { return  p1.CompareTo(p2) > 0; }
    
    // Making structs cool in .NET
    public override int GetHashCode() { return X ^ Y; }
    public override bool Equals(object obj) { return obj is SPoint && Equals((SPoint)obj); }    
    public bool Equals(SPoint other) { return X == other.X && Y == other.Y; }
    /// <summary>
    /// Ordering is by X first, then Y: (1,9) against (2,0) returns -1, so (1,9) &lt; (2,0).
    /// </summary>
    public int CompareTo(SPoint other) { return (X != other.X) ? X - other.X : Y - other.Y; }
}
