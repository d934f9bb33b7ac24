/*
 * Runs three list tests: one on a reference-equality class, one on a coordinate-equality class and
 * one on SPoint. Each test fills a list with ten items, then probes it with Contains, Remove and
 * predicate searches, and prints "yes" for each hit.
 */
using System;
using System.Collections.Generic;

class Program
{
    static void Main(string[] args)
    {
        ClassTestsSimple();
        ClassTestsWEQ();
        StructTests();
    }

    static void ClassTestsSimple()
    {
        List<Data> lst = new List<Data>();
        for (int i = 0; i < 10; ++i)
            lst.Add(new Data(i));
        // A new Data(5) is never found by Contains or Remove, because Data compares by reference;
        // only lst[3] is found.
        Data target = new Random(0).Next() % 2 == 0 ? lst[3] : new Data(5);
        if (lst.Contains(target))
            Console.WriteLine("yes");
        lst.Remove(target);
        if (lst.Exists(od => od.Val < 3)) Console.WriteLine("yes");
        if (lst.FindIndex(od => Math.Abs(target.Val - od.Val) < 3) != -1) Console.WriteLine("yes");
    }

    static void ClassTestsWEQ()
    {
        List<PointWEQ> lst = new List<PointWEQ>();
        for (int i = 0; i < 10; ++i)
            lst.Add(new PointWEQ(i, i));
        // Found even though it is a new object, because PointWEQ compares coordinates.
        PointWEQ target = new PointWEQ(5, 5);
        if (lst.Contains(target))
            Console.WriteLine("yes");
        lst.Remove(target);
        if (lst.Exists(op => op.DistFromOrig() < 3)) Console.WriteLine("yes");
        if (lst.FindIndex(op => PointWEQ.Dist(target, op) < 3) != -1) Console.WriteLine("yes");
        // BinarySearch needs this sorted order; target was already removed, so it returns a
        // negative value.
        lst.Sort();
        lst.BinarySearch(target);
    }

    static void StructTests()
    {
        List<SPoint> lst = new List<SPoint>();
        for (int i = 0; i < 10; ++i)
            lst.Add(new SPoint(i, i));
        SPoint target = new SPoint(5, 5);
        if (lst.Contains(target))
            Console.WriteLine("yes");
        lst.Remove(target);
        if (lst.Exists(op => op.DistFromOrig() < 3)) Console.WriteLine("yes");
        if (lst.FindIndex(op => SPoint.Dist(target, op) < 3) != -1) Console.WriteLine("yes");
        lst.Sort();
        lst.BinarySearch(target);
    }
}
