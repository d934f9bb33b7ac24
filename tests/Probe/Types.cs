using System;
using System.Collections.Generic;

/// <summary>A class with no Equals of its own: compared by reference.</summary>
public class Ref
{
    public int X;
    public Ref(int x) { X = x; }
    public override string ToString() { return "R" + X.ToString(); }
}

/// <summary>A class implementing IEquatable and IComparable; every (i,i) hashes to 0.</summary>
public class Weq : IEquatable<Weq>, IComparable<Weq>
{
    public int X, Y;
    public Weq(int x, int y) { X = x; Y = y; }
    public bool Equals(Weq o) { return o != null && X == o.X && Y == o.Y; }
    public override bool Equals(object o) { return Equals(o as Weq); }
    public override int GetHashCode() { return X ^ Y; }
    public int CompareTo(Weq o) { return X - o.X; }
    public override string ToString() { return "W" + X.ToString(); }
}

/// <summary>A class that overrides Equals(object) only.</summary>
public class Oeq
{
    public int X;
    public Oeq(int x) { X = x; }
    public override bool Equals(object o) { return o is Oeq && ((Oeq)o).X == X; }
    public override int GetHashCode() { return X; }
}

/// <summary>A struct that overrides nothing: equal field by field.</summary>
public struct Sv : IComparable<Sv>
{
    public int X, Y;
    public Sv(int x, int y) { X = x; Y = y; }
    public int CompareTo(Sv o) { return X - o.X; }
    public override string ToString() { return "S" + X.ToString(); }
}

public struct Seq : IEquatable<Seq>
{
    public int X;
    public Seq(int x) { X = x; }
    public bool Equals(Seq o) { return X % 10 == o.X % 10; }
}

public struct Soeq
{
    public int X;
    public Soeq(int x) { X = x; }
    public override bool Equals(object o) { return o is Soeq && ((Soeq)o).X % 10 == X % 10; }
    public override int GetHashCode() { return X % 10; }
}

public class Descending : Comparer<int>
{
    public override int Compare(int a, int b) { return b - a; }
}

public class ByY : Comparer<Sv>
{
    public override int Compare(Sv a, Sv b) { return a.Y - b.Y; }
}
