/*
 * Runs one self-contained check of a standard library area, chosen by the first command-line
 * argument, and prints labelled results so they can be compared line by line. Main dispatches on
 * that argument to a job method, or to an inline statement that is expected to throw or to end the
 * process. A few jobs also take a second argument as a file path or a working directory. The small
 * helpers B, P, J, JA, L and Sorted turn results into text and build inputs. Sorted makes the
 * output of unordered collections stable across runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

/// <summary>The library's jobs, each reached from a caller's code: Main runs the check that its first
/// argument names and prints what it computed.</summary>
public static class Probe
{
    /// <summary>
    /// Spells the two booleans the same way bool.ToString does, so output does not depend on that
    /// call.
    /// </summary>
    static string B(bool b) { return b ? "True" : "False"; }

    /// <summary>
    /// Every result line has the form "label: value", for example "foreach: 30".
    /// </summary>
    static void P(string label, string value) { Console.WriteLine(label + ": " + value); }

    /// <summary>
    /// Joins the items' ToString results with single spaces, and an empty collection gives an empty
    /// string. The separator is added only when the builder is already non-empty, so an item whose
    /// text is empty at the start swallows one space. A null item throws here.
    /// </summary>
    static string J<T>(IEnumerable<T> items)
    {
        StringBuilder sb = new StringBuilder();
        foreach (T x in items) { if (sb.Length > 0) sb.Append(' '); sb.Append(x.ToString()); }
        return sb.ToString();
    }

    /// <summary>
    /// Converts the array into a list through L and joins it with J, so arrays print the same way
    /// as lists.
    /// </summary>
    static string JA<T>(T[] items) { return J(new List<T>(L(items))); }

    /// <summary>
    /// Copies the params array into a new List, so callers can write L(5, 3) and get a list they
    /// own.
    /// </summary>
    static List<T> L<T>(params T[] items)
    {
        List<T> l = new List<T>();
        for (int i = 0; i < items.Length; i++) l.Add(items[i]);
        return l;
    }

    /// <summary>
    /// Copies the items before sorting with the default comparer, so the caller's collection keeps
    /// its order. Hash-ordered output such as set members or dictionary keys therefore prints the
    /// same way on every run.
    /// </summary>
    static string Sorted<T>(IEnumerable<T> items)
    {
        List<T> l = new List<T>(items);
        l.Sort();
        return J(l);
    }

    public static void Main(string[] args)
    {
        // args[0] must be present or indexing throws, and jobs that read args[1] or args[2] need
        // those too. The checks are separate ifs rather than else-ifs, but the names are all
        // distinct, so at most one job runs.
        string job = args[0];
        if (job.Equals("list")) { ListJob(); }
        if (job.Equals("set")) { SetJob(); }
        if (job.Equals("dict")) { DictJob(); }
        // A dictionary's key collection is read-only, so Add throws and "after" is not reached.
        // Only "before" is printed.
        if (job.Equals("dict-keys-add")) { Dictionary<int, int> d = new Dictionary<int, int>(); d.Add(1, 1); ICollection<int> k = d.Keys; Console.WriteLine("before"); k.Add(2); Console.WriteLine("after"); }
        // The value collection is read-only in the same way, so Remove throws after "before" is
        // printed.
        if (job.Equals("dict-values-remove")) { Dictionary<int, int> d = new Dictionary<int, int>(); d.Add(1, 1); ICollection<int> v = d.Values; Console.WriteLine("before"); v.Remove(1); Console.WriteLine("after"); }
        if (job.Equals("equality")) { EqualityJob(); }
        if (job.Equals("array")) { ArrayJob(); }
        if (job.Equals("misc")) { MiscJob(); }
        // Reading Value on an empty nullable throws InvalidOperationException, so only "before"
        // appears.
        if (job.Equals("nullable-empty")) { int? n = null; Console.WriteLine("before"); Console.WriteLine(n.Value); }
        // BitArray.And requires both arrays to have the same length, so lengths 2 and 3 make it
        // throw.
        if (job.Equals("bits-length")) { new BitArray(2).And(new BitArray(3)); }
        // Passing null to Or throws ArgumentNullException.
        if (job.Equals("bits-null")) { new BitArray(2).Or(null); }
        // Index 2 is one past the last bit of a 2-bit array, so Set throws an out-of-range
        // exception.
        if (job.Equals("bits-index")) { new BitArray(2).Set(2, true); }
        if (job.Equals("sort-rules")) { SortRules(); }
        if (job.Equals("console")) { ConsoleJob(args[1]); }
        if (job.Equals("files")) { FileJob(args[1]); }
        if (job.Equals("dirs")) { DirectoryJob(args[1]); }
        // The path is expected not to exist, so OpenRead fails.
        if (job.Equals("open-missing")) { File.OpenRead(args[1]); }
        // CreateNew fails when the file already exists, and the path is expected to exist.
        if (job.Equals("create-existing")) { new FileStream(args[1], FileMode.CreateNew); }
        if (job.Equals("xml")) { XmlJob(args[1]); }
        if (job.Equals("text")) { TextJob(); }
        if (job.Equals("numbers")) { NumberJob(); }
        if (job.Equals("float-rules")) { FloatRules(); }
        // args[1] names the type and args[2] is the text to parse.
        if (job.Equals("parse")) { Console.WriteLine(ParseAs(args[1], args[2])); }
        // Environment.Exit ends the process with code 3 at once, so "after" is never printed.
        if (job.Equals("exit")) { Console.WriteLine("before"); Environment.Exit(3); Console.WriteLine("after"); }
    }

    static void ListJob()
    {
        List<int> l = L(5, 3);
        l.Insert(0, 9);
        l.AddRange(L(7, 3));
        // The list grows from 5 3 to 9 5 3, then to 9 5 3 7 3, and inserting at index 1 gives 9 1
        // 2 5 3 7 3, with a count of 7.
        l.InsertRange(1, L(1, 2));
        P("items", J(l) + " / " + l.Count.ToString());
        P("contains", B(l.Contains(7)) + " " + B(l.Contains(8)));
        // Traced on 9 1 2 5 3 7 3: IndexOf(3) is 4 and from index 5 it is 6. Within indices 1 to 3
        // (1 2 5) it is -1. LastIndexOf(3) is 6, and searching back from index 5 finds index 4.
        // Looking for 8 gives -1.
        P("indexof", l.IndexOf(3).ToString() + " " + l.IndexOf(3, 5).ToString() + " " + l.IndexOf(3, 1, 3).ToString() + " " + l.LastIndexOf(3).ToString() + " " + l.LastIndexOf(3, 5).ToString() + " " + l.IndexOf(8).ToString());
        // Find gives 9 at index 0. From index 2 the first match is 5 at index 3. In the window of
        // indices 4 and 5 it is 7 at index 5. FindLast(x < 4) is 3 at index 6. Searching back from
        // index 3 finds 2 at index 2. The backward window 5, 4, 3 finds 7 at index 5.
        P("find", l.Find(x => x > 4).ToString() + " " + l.FindIndex(x => x > 4).ToString() + " " + l.FindIndex(2, x => x > 4).ToString() + " " + l.FindIndex(4, 2, x => x > 4).ToString()
            + " " + l.FindLast(x => x < 4).ToString() + " " + l.FindLastIndex(x => x < 4).ToString() + " " + l.FindLastIndex(3, x => x < 4).ToString() + " " + l.FindLastIndex(5, 3, x => x > 6).ToString());
        P("exists", B(l.Exists(x => x > 8)) + " " + B(l.Exists(x => x > 9)) + " " + B(l.TrueForAll(x => x > 0)) + " " + B(l.TrueForAll(x => x > 1)));
        int sum = 0;
        // The lambda captures sum, so ForEach adds every element into it: 9+1+2+5+3+7+3 = 30.
        l.ForEach(x => sum += x);
        P("foreach", sum.ToString());
        // Remove deletes only the first 3 (index 4), leaving 9 1 2 5 7 3. Removing the absent 8
        // returns False and leaves the list as it is.
        P("remove", B(l.Remove(3)) + " " + B(l.Remove(8)) + " " + J(l));
        l.RemoveAt(0);
        P("removeat", J(l));
        // From 1 2 5 7 3 the odd values 1, 5, 7 and 3 go, so it prints 4 and leaves 2.
        P("removeall", l.RemoveAll(x => x % 2 == 1).ToString() + " " + J(l));
        l = L(6, 4, 9, 1, 7, 2);
        // Removes two items starting at index 1 (4 and 9), leaving 6 1 7 2. Reversing that gives 2
        // 7 1 6.
        l.RemoveRange(1, 2);
        P("removerange", J(l));
        l.Reverse();
        P("reverse", J(l));
        l.Sort();
        // Sorted order is 1 2 6 7, so 6 is found at index 2. The missing 5 gives the bitwise
        // complement of its insertion point 2, which is -3.
        P("sort", J(l) + " " + l.BinarySearch(6).ToString() + " " + l.BinarySearch(5).ToString());
        l.Sort(new Descending());
        P("sort comparer", J(l) + " " + l.BinarySearch(6, new Descending()).ToString());
        // A null comparer means the default comparer, applied only to the two items at indices 1
        // and 2.
        l.Sort(1, 2, null);
        P("sort range", J(l));
        int[] arr = l.ToArray();
        int[] copy = new int[6];
        // The list holds 4 items and copying starts at index 2, so they fill indices 2 to 5 of the
        // 6-slot array exactly. Indices 0 and 1 stay 0.
        l.CopyTo(copy, 2);
        P("toarray", JA(arr) + " / " + JA(copy));
        StringBuilder seen = new StringBuilder();
        foreach (int x in l) seen.Append(x.ToString());
        P("enumerate", seen.ToString());
        // Through the non-generic IList the values pass as object, and the changes land in the
        // same list l.
        IList il = l;
        il.Add(5);
        il.Insert(0, 8);
        il.Remove(6);
        P("ilist", J(l) + " " + B(il.Contains(5)) + " " + il.IndexOf(5).ToString() + " " + il[0].ToString());
        List<string> s = L("pear", "fig", "apple");
        s.Sort();
        P("strings", J(s) + " " + s.IndexOf("f" + "ig").ToString());
        List<Sv> v = L(new Sv(2, 9), new Sv(1, 5), new Sv(3, 1));
        v.Sort(new ByY());
        P("structs", J(v) + " " + B(v.Contains(new Sv(1, 5))) + " " + B(v.Contains(new Sv(1, 6))));
    }

    static void SetJob()
    {
        HashSet<int> a = new HashSet<int>();
        // a holds 0 to 9 and b holds 5 to 14, so the union is 0 to 14 (15 items), the intersection
        // is 5 to 9 and the difference a minus b is 0 to 4.
        for (int i = 0; i < 10; i++) a.Add(i);
        HashSet<int> b = new HashSet<int>(L(5, 6, 7, 8, 9, 10, 11, 12, 13, 14));
        // Adding the existing 3 returns False. 20 is added and then removed once, so the second
        // Remove returns False and the count stays 10.
        P("add", B(a.Add(3)) + " " + B(a.Add(20)) + " " + B(a.Remove(20)) + " " + B(a.Remove(20)) + " " + a.Count.ToString());
        // Each set operation mutates the set it is called on, so it is run on a fresh copy of a to
        // keep a unchanged for the later checks.
        HashSet<int> u = new HashSet<int>(a);
        u.UnionWith(b);
        HashSet<int> n = new HashSet<int>(a);
        n.IntersectWith(b);
        HashSet<int> e = new HashSet<int>(a);
        e.ExceptWith(b);
        P("union", Sorted(u) + " / " + u.Count.ToString());
        P("intersect", Sorted(n));
        P("except", Sorted(e));
        P("subset", B(n.IsSubsetOf(a)) + " " + B(a.IsSubsetOf(n)) + " " + B(a.IsSupersetOf(n)) + " " + B(n.IsSupersetOf(a)));
        // SetEquals ignores order and duplicates, so 9 8 7 6 5 and 5 6 7 8 9 9 both match the set
        // 5 to 9, while 5 6 does not.
        P("overlaps", B(a.Overlaps(b)) + " " + B(e.Overlaps(b)) + " " + B(n.SetEquals(L(9, 8, 7, 6, 5))) + " " + B(n.SetEquals(L(5, 6))) + " " + B(n.SetEquals(L(5, 6, 7, 8, 9, 9))));
        // The union 0 to 14 holds eight even numbers, so 8 are removed, leaving the odd numbers 1
        // to 13.
        P("removewhere", u.RemoveWhere(x => x % 2 == 0).ToString() + " " + Sorted(u));
        int[] arr = new int[7];
        // The five members fill indices 1 to 5, so indices 0 and 6 stay 0. After sorting it prints
        // 0 0 5 6 7 8 9.
        n.CopyTo(arr, 1);
        Array.Sort(arr);
        P("copyto", JA(arr));
        // A set built from an empty list is empty, so Contains is False and Count is 0.
        HashSet<int> empty = new HashSet<int>(new List<int>());
        P("empty", B(empty.Contains(1)) + " " + empty.Count.ToString());
        HashSet<string> s = new HashSet<string>(L("b", "a", "c"));
        P("strings", Sorted(s) + " " + B(s.Contains("a" + "")) + " " + B(s.Contains("d")));
        HashSet<Weq> w = new HashSet<Weq>();
        for (int i = 0; i < 10; i++) w.Add(new Weq(i, i));
        w.Remove(new Weq(3, 3));
        StringBuilder found = new StringBuilder();
        for (int i = 0; i < 10; i++) if (w.Contains(new Weq(i, i))) found.Append(i.ToString());
        P("colliding", found.ToString() + " " + w.Count.ToString());
        HashSet<Sv> v = new HashSet<Sv>(L(new Sv(1, 1), new Sv(2, 2)));
        P("structs", B(v.Contains(new Sv(2, 2))) + " " + B(v.Add(new Sv(1, 1))) + " " + Sorted(v));
    }

    static void DictJob()
    {
        Dictionary<string, int> d = new Dictionary<string, int>();
        d.Add("a", 1);
        d.Add("b", 2);
        // The indexer adds "c" because it is missing, and the next line overwrites "a" to 10. Add
        // would throw on a duplicate key instead.
        d["c"] = 3;
        d["a"] = 10;
        P("indexer", d["a"].ToString() + " " + d["c"].ToString() + " " + d.Count.ToString());
        P("contains", B(d.ContainsKey("b")) + " " + B(d.ContainsKey("z")) + " " + B(d.ContainsValue(2)) + " " + B(d.ContainsValue(7)));
        // The second Remove finds nothing and returns False, and the count falls from 3 to 2.
        P("remove", B(d.Remove("b")) + " " + B(d.Remove("b")) + " " + d.Count.ToString());
        P("keys", Sorted(d.Keys) + " / " + d.Keys.Count.ToString());
        P("values", Sorted(d.Values));
        List<string> pairs = new List<string>();
        foreach (KeyValuePair<string, int> kv in d) pairs.Add(kv.Key + "=" + kv.Value.ToString());
        P("pairs", Sorted(pairs));
        // The constructor copies the entries, so adding "q" to d2 leaves d at 2 entries while d2
        // has 3.
        Dictionary<string, int> d2 = new Dictionary<string, int>(d);
        d2["q"] = 5;
        P("copy", d.Count.ToString() + " " + d2.Count.ToString() + " " + d2["a"].ToString());
        Dictionary<int, int> sq = new Dictionary<int, int>();
        // Writing through the indexer adds each new key: 100 entries, with sq[99] = 9801.
        for (int i = 0; i < 100; i++) sq[i] = i * i;
        P("filled by indexer", sq.Count.ToString() + " " + sq[99].ToString());
        Dictionary<Weq, int> w = new Dictionary<Weq, int>();
        for (int i = 0; i < 10; i++) w.Add(new Weq(i, i), i);
        w.Remove(new Weq(3, 3));
        StringBuilder found = new StringBuilder();
        for (int i = 0; i < 10; i++) if (w.ContainsKey(new Weq(i, i))) found.Append(w[new Weq(i, i)].ToString());
        P("colliding", found.ToString() + " " + w.Count.ToString());
        Dictionary<Sv, string> v = new Dictionary<Sv, string>();
        v.Add(new Sv(1, 2), "x");
        P("structs", B(v.ContainsKey(new Sv(1, 2))) + " " + B(v.ContainsKey(new Sv(1, 3))) + " " + v[new Sv(1, 2)]);
        KeyValuePair<string, int> p = new KeyValuePair<string, int>("k", 4);
        P("keyvaluepair", p.Key + " " + p.Value.ToString());
    }

    static void EqualityJob()
    {
        List<int?> ni = L<int?>(3, null, 1);
        // The default comparer orders null before any value, so sorting gives null 1 3 and
        // IndexOf(3) is 2.
        ni.Sort();
        P("nullable", B(ni.Contains(null)) + " " + B(ni.Contains(1)) + " " + B(ni.Contains(2)) + " " + ni.IndexOf(3).ToString());
        Weq w = new Weq(1, 1);
        P("class iequatable", B(L(w).Contains(new Weq(1, 1))) + " " + B(L(w).Contains(new Weq(1, 2))));
        P("class equals", B(L(new Oeq(1)).Contains(new Oeq(1))) + " " + B(L(new Oeq(1)).Contains(new Oeq(2))));
        Ref r = new Ref(1);
        P("class by reference", B(L(r).Contains(r)) + " " + B(L(r).Contains(new Ref(1))));
        P("struct iequatable", B(L(new Seq(1)).Contains(new Seq(11))) + " " + B(L(new Seq(1)).Contains(new Seq(2))));
        P("struct equals", B(L(new Soeq(2)).Contains(new Soeq(12))) + " " + B(L(new Soeq(2)).Contains(new Soeq(3))));
        P("struct by value", B(L(new Sv(1, 2)).Contains(new Sv(1, 2))) + " " + B(L(new Sv(1, 2)).Contains(new Sv(1, 3))));
        P("primitives", B(L(1.5).Contains(1.5)) + " " + B(L('a').Contains('a')) + " " + B(L(2L).Contains(3L)) + " " + B(L("ab").Contains("a" + "b")));
        List<Weq> ws = L(new Weq(3, 0), null, new Weq(1, 0));
        // The default comparer places null before every instance, so ws[0] is expected to be null.
        ws.Sort();
        List<double> ds = L(2.5, 0.0 / 0.0, -1.0);
        // Double.CompareTo orders NaN below every number, so the sorted list starts with NaN, then
        // -1, then 2.5.
        ds.Sort();
        List<Sv> ss = L(new Sv(2, 0), new Sv(1, 0));
        ss.Sort();
        List<string> st = L("b", "ab", "a");
        // The default string comparer is culture-aware, and "a" sorts before "ab", which sorts
        // before "b".
        st.Sort();
        P("ordering", (ws[0] == null ? "null" : "?") + " " + ws[1].ToString() + " " + J(ds) + " " + J(ss) + " " + J(st));
        Tuple<Ref, int> t = new Tuple<Ref, int>(r, 2);
        P("tuple", B(t.Equals(new Tuple<Ref, int>(r, 2))) + " " + B(t.Equals(new Tuple<Ref, int>(new Ref(1), 2))) + " " + B(t.GetHashCode() == new Tuple<Ref, int>(r, 2).GetHashCode()));
    }

    static void ArrayJob()
    {
        int[] a = { 5, 3, 8, 1, 9, 3 };
        P("length", a.Length.ToString());
        // On 5 3 8 1 9 3: the first 3 is at 1, and from index 2 it is at 5. Indices 2 to 4 hold 8
        // 1 9, giving -1. The last 3 is at 5, and searching back from index 4 finds 1. An empty
        // array gives -1.
        P("indexof", Array.IndexOf(a, 3).ToString() + " " + Array.IndexOf(a, 3, 2).ToString() + " " + Array.IndexOf(a, 3, 2, 3).ToString() + " " + Array.LastIndexOf(a, 3).ToString() + " " + Array.LastIndexOf(a, 3, 4).ToString() + " " + Array.LastIndexOf(new int[0], 3).ToString());
        // Find gives 8 at index 2. From index 3 the first match is 9 at 4, and indices 0 and 1
        // give -1. FindLast(x < 5) is 3 at index 5. Back from index 4 the first value below 3 is 1
        // at index 3. The window 5, 4 finds 9 at index 4.
        P("find", Array.Find(a, x => x > 5).ToString() + " " + Array.FindIndex(a, x => x > 5).ToString() + " " + Array.FindIndex(a, 3, x => x > 5).ToString() + " " + Array.FindIndex(a, 0, 2, x => x > 5).ToString()
            + " " + Array.FindLast(a, x => x < 5).ToString() + " " + Array.FindLastIndex(a, x => x < 5).ToString() + " " + Array.FindLastIndex(a, 4, x => x < 3).ToString() + " " + Array.FindLastIndex(a, 5, 2, x => x > 8).ToString());
        int sum = 0;
        // Sums all six values: 29.
        Array.ForEach(a, x => sum += x);
        P("exists", B(Array.Exists(a, x => x > 8)) + " " + B(Array.TrueForAll(a, x => x > 1)) + " " + sum.ToString());
        // Clone makes a separate array before sorting, so c still prints the original order 5 3 8
        // 1 9 3.
        int[] c = (int[])a.Clone();
        Array.Sort(a);
        // Sorted, the array is 1 3 3 5 8 9, so 8 is at index 4. The missing 4 would be inserted at
        // index 3, giving -4.
        P("sort", JA(a) + " " + Array.BinarySearch(a, 8).ToString() + " " + Array.BinarySearch(a, 4).ToString() + " " + JA(c));
        Array.Sort(a, new Descending());
        P("sort comparer", JA(a) + " " + Array.BinarySearch(a, 3, new Descending()).ToString());
        int[] r = { 9, 8, 7, 6, 5, 4 };
        // Sorts only indices 1 to 3 (8 7 6), so r becomes 9 6 7 8 5 4.
        Array.Sort(r, 1, 3);
        P("sort range", JA(r));
        Array.Sort(r, 2, 3, new Descending());
        P("sort range comparer", JA(r));
        int[] d = new int[8];
        Array.Copy(r, d, 3);
        // The first call copies r[0..2] into d[0..2]. The second copies r[3..5] into d[5..7], so
        // d[3] and d[4] stay 0.
        Array.Copy(r, 3, d, 5, 3);
        P("copy", JA(d));
        // Zeros indices 1 to 5 and keeps only d[0], d[6] and d[7].
        Array.Clear(d, 1, 5);
        P("clear", JA(d));
        // Resize makes a new array and copies into it. Growing to 10 appends zeros, and shrinking
        // to 2 keeps the first two items.
        Array.Resize(ref d, 10);
        P("resize", JA(d));
        Array.Resize(ref d, 2);
        P("shrink", JA(d));
        Array.Reverse(r);
        P("reverse", JA(r));
        Array.Reverse(r, 1, 3);
        P("reverse range", JA(r));
        // Source and destination overlap, and Array.Copy behaves as if the source were saved
        // first. The old r[0..2] therefore lands in r[1..3] and r[0] is unchanged.
        Array.Copy(r, 0, r, 1, 3);
        P("copy within", JA(r));
        string[] s = { "b", "c", "a" };
        Array.Sort(s);
        P("strings", JA(s) + " " + Array.IndexOf(s, "c").ToString());
    }

    static void MiscJob()
    {
        TimeSpan t = new TimeSpan(1, 2, 3);
        TimeSpan t2 = new TimeSpan(26, 0, 5);
        // 1:02:03 plus 26:00:05 is 27:02:08, which is 1 day, 3 h, 2 min, 8 s. That is 97328 s, or
        // 973280000000 ticks.
        TimeSpan sum = t.Add(t2);
        // 1:02:03 minus 26:00:05 is minus 1 day 0:58:02, so every component is negative (-1, 0,
        // -58, -2). 36000000000 ticks is one hour.
        TimeSpan diff = t.Subtract(t2);
        P("timespan", sum.Days.ToString() + " " + sum.Hours.ToString() + " " + sum.Minutes.ToString() + " " + sum.Seconds.ToString() + " " + sum.Ticks.ToString());
        P("subtract", diff.Days.ToString() + " " + diff.Hours.ToString() + " " + diff.Minutes.ToString() + " " + diff.Seconds.ToString() + " " + new TimeSpan(36000000000L).Hours.ToString());
        P("compare", t.CompareTo(t2).ToString() + " " + t2.CompareTo(t).ToString() + " " + t.CompareTo(new TimeSpan(1, 2, 3)).ToString()
            + " " + B(t.Equals(new TimeSpan(1, 2, 3))) + " " + B(t.Equals((object)t2)) + " " + B(t.Equals((object)"x")) + " " + B(t.GetHashCode() == new TimeSpan(1, 2, 3).GetHashCode()));
        Tuple<int, string> p = new Tuple<int, string>(1, "a");
        P("tuple", p.Item1.ToString() + p.Item2 + " " + B(p.Equals(new Tuple<int, string>(1, "a"))) + " " + B(p.Equals(new Tuple<int, string>(1, "b"))) + " " + B(p.Equals(null))
            + " " + B(p.GetHashCode() == new Tuple<int, string>(1, "a").GetHashCode()));
        int? n = null;
        int? m = 5;
        // Expected values: m.Equals(5) compares the stored value, and an empty nullable equals
        // null. Its ToString is empty, which shows as "[]", and its hash code is 0.
        P("nullable", B(n.HasValue) + " " + B(m.HasValue) + " " + m.Value.ToString() + " " + B(m.Equals(5)) + " " + B(m.Equals(6)) + " " + B(n.Equals(null)) + " " + B(m.Equals(null))
            + " [" + n.ToString() + "] " + m.ToString() + " " + n.GetHashCode().ToString() + " " + m.GetHashCode().ToString());
        BitArray x = new BitArray(new bool[] { true, false, true, false });
        BitArray y = new BitArray(new bool[] { true, true, false, false });
        // And, Or, Xor and Not change the array they are called on, so each runs on a copy of x.
        // With x = 1010 and y = 1100 they give 1000, 1110, 0110 and 0101.
        P("bits", Bits(new BitArray(x).And(y)) + " " + Bits(new BitArray(x).Or(y)) + " " + Bits(new BitArray(x).Xor(y)) + " " + Bits(new BitArray(x).Not()));
        BitArray z = new BitArray(5);
        z.Set(1, true);
        z[3] = true;
        // The clone is made before SetAll, so it keeps bits 1 and 3 (01010) while z becomes 00000.
        BitArray clone = (BitArray)z.Clone();
        z.SetAll(false);
        bool[] dest = new bool[6];
        // The five bits land at dest[1..5], so dest[2] and dest[4] are True and dest[0] stays
        // False.
        clone.CopyTo(dest, 1);
        P("bits get set", B(clone.Get(1)) + " " + B(clone[2]) + " " + Bits(z) + " " + Bits(clone) + " " + B(dest[2]) + B(dest[4]) + B(dest[0]) + " " + clone.Length.ToString() + " " + clone.Count.ToString());
    }

    static string Bits(BitArray b)
    {
        StringBuilder sb = new StringBuilder();
        // Enumerating a BitArray yields its bits from index 0 upward, written as 1 or 0.
        foreach (bool v in b) sb.Append(v ? '1' : '0');
        return sb.ToString();
    }

    static void SortRules()
    {
        List<Weq> w = L(new Weq(3, 0), new Weq(1, 0), new Weq(2, 0), new Weq(9, 0), new Weq(0, 0));
        w.Sort();
        Sv[] s = { new Sv(3, 0), new Sv(1, 0), new Sv(2, 0), new Sv(9, 0), new Sv(0, 0) };
        Sv[] t = (Sv[])s.Clone();
        Array.Sort(s);
        // The same five values are sorted three ways: by List.Sort, by Array.Sort on the whole
        // array, and by the range overload with a null comparer, which means the default comparer.
        Array.Sort(t, 0, 5, null);
        P("compare by difference", J(w) + " / " + JA(s) + " / " + JA(t));
    }

    static void ConsoleJob(string path)
    {
        Console.Write('c');
        Console.Write(42);
        Console.Write(1.5f);
        Console.Write(0.1);
        Console.Write(" s");
        Console.WriteLine();
        Console.WriteLine('d');
        Console.WriteLine(-7);
        Console.WriteLine(3.25f);
        Console.WriteLine(1.0 / 3.0);
        Console.WriteLine("line");
        string line;
        int count = 0;
        // Echoes standard input with a line number until ReadLine returns null at end of input.
        // The next line checks that a second read after the end still returns null.
        while ((line = Console.ReadLine()) != null) { count++; Console.WriteLine(count.ToString() + ":" + line); }
        Console.WriteLine("end of input: " + B(Console.ReadLine() == null));
        StreamWriter w = new StreamWriter(path);
        // Console output now goes to the file. The writer must be closed before the file is read
        // back, or buffered text may be missing.
        Console.SetOut(w);
        Console.WriteLine("to the file");
        Console.Write(12);
        w.Close();
        Console.SetOut(new StdOut());
        // Reads back "to the file" and then "12". Write(12) added no newline, so "12" comes from
        // the last, unterminated line, and the third read returns null.
        Console.SetIn(new StreamReader(path));
        Console.WriteLine("back: " + Console.ReadLine() + " " + Console.ReadLine() + " " + B(Console.ReadLine() == null));
    }

    static void FileJob(string dir)
    {
        string a = dir + "/a.txt", b = dir + "/b.txt", c = dir + "/c.txt";
        File.WriteAllText(a, "hello\nworld\n");
        // The text is 12 characters, and ReadAllLines splits it into "hello" and "world" with no
        // empty trailing line.
        P("write read", B(File.Exists(a)) + " " + File.ReadAllText(a).Length.ToString() + " " + J(L(File.ReadAllLines(a))));
        File.Copy(a, b);
        // After Copy and then Move, b no longer exists and c holds the text of a.
        File.Move(b, c);
        P("copy move", B(File.Exists(b)) + " " + B(File.Exists(c)) + " " + File.ReadAllText(c).Substring(0, 5));
        File.Delete(c);
        File.WriteAllLines(b, new string[] { "x", "y" });
        P("delete lines", B(File.Exists(c)) + " " + J(L(File.ReadAllLines(b))));
        FileStream fs = File.Create(c);
        fs.WriteByte(97);
        // Writes 2 bytes starting at offset 1 (99, 100), so the file is "acd" with length 3. After
        // seeking to offset 1, ReadByte returns 99.
        fs.Write(new byte[] { 98, 99, 100 }, 1, 2);
        long len = fs.Length;
        fs.Seek(1, SeekOrigin.Begin);
        int first = fs.ReadByte();
        fs.Close();
        P("filestream", len.ToString() + " " + first.ToString() + " " + File.ReadAllText(c));
        // Append mode positions at the end, so "e" is added, giving "acde".
        FileStream append = new FileStream(c, FileMode.Append);
        append.WriteByte(101);
        append.Close();
        // FileMode.Open starts at offset 0 without truncating, so byte 65 overwrites the first
        // byte: "Acde".
        FileStream open = File.Open(c, FileMode.Open);
        open.WriteByte(65);
        open.Close();
        P("modes", File.ReadAllText(c));
        // Truncate empties the existing file, so the length read back is 0.
        new FileStream(c, FileMode.Truncate).Close();
        P("truncate", File.ReadAllText(c).Length.ToString());
        FileStream orc = new FileStream(dir + "/d.txt", FileMode.OpenOrCreate);
        orc.WriteByte(122);
        orc.Close();
        // CreateNew requires e.txt not to exist yet, so the directory is expected to be fresh.
        FileStream cn = new FileStream(dir + "/e.txt", FileMode.CreateNew);
        cn.Close();
        // OpenWrite does not truncate. The new text "hi5", a newline and "2.5" is longer than the
        // old "x" and "y" lines, so no old bytes remain.
        StreamWriter sw = new StreamWriter(File.OpenWrite(b));
        sw.Write("hi");
        sw.WriteLine(5);
        sw.Write(2.5);
        sw.Close();
        StreamReader sr = File.OpenText(b);
        // ReadLine gives "hi5". Peek shows '2' without consuming it, Read then consumes it,
        // ReadToEnd gives ".5", and a read after that returns null.
        P("reader", sr.ReadLine() + " " + ((char)sr.Peek()).ToString() + " " + ((char)sr.Read()).ToString() + " " + sr.ReadToEnd() + " " + B(sr.ReadLine() == null));
        sr.Close();
        StreamReader rd = new StreamReader(File.OpenRead(dir + "/d.txt"));
        P("openread", rd.ReadLine());
        rd.Close();
        FileInfo fi = new FileInfo(a);
        // Length is the 12 bytes written to a. The EndsWith check assumes '/' as the path
        // separator.
        P("fileinfo", fi.Length.ToString() + " " + fi.Name + " " + B(fi.DirectoryName.Equals(fi.Directory.FullName)) + " " + fi.Directory.Name + " " + B(fi.Exists) + " " + B(fi.FullName.EndsWith("/a.txt")));
        FileInfo copied = fi.CopyTo(dir + "/f.txt");
        // MoveTo renames f.txt to g.txt, so f.txt no longer exists.
        copied.MoveTo(dir + "/g.txt");
        FileInfo moved = new FileInfo(dir + "/g.txt");
        StreamReader ot = moved.OpenText();
        string firstLine = ot.ReadLine();
        ot.Close();
        // OpenWrite overwrites the first byte with 72 without truncating, which the next read
        // returns. The following Append adds one byte, so the length becomes 13.
        FileStream ow = moved.OpenWrite();
        ow.WriteByte(72);
        ow.Close();
        FileStream or = moved.OpenRead();
        int h = or.ReadByte();
        or.Close();
        FileStream om = moved.Open(FileMode.Append);
        om.WriteByte(33);
        om.Close();
        FileStream cr = new FileInfo(dir + "/h.txt").Create();
        cr.Close();
        P("fileinfo ops", B(new FileInfo(dir + "/f.txt").Exists) + " " + firstLine + " " + h.ToString() + " " + File.ReadAllText(dir + "/g.txt").Length.ToString() + " " + B(File.Exists(dir + "/h.txt")));
        moved.Delete();
        DateTime when = new DateTime(634000000000000000L);
        // The three timestamps are set through fi and then read back as ticks.
        fi.LastWriteTime = when;
        fi.LastAccessTime = new DateTime(635000000000000000L);
        fi.CreationTime = new DateTime(633000000000000000L);
        P("times", fi.LastWriteTime.Ticks.ToString() + " " + fi.LastAccessTime.Ticks.ToString() + " " + fi.CreationTime.Ticks.ToString() + " " + B(moved.Exists));
    }

    static void DirectoryJob(string dir)
    {
        DirectoryInfo root = new DirectoryInfo(dir + "/top");
        root.Create();
        new DirectoryInfo(dir + "/top/sub").Create();
        new DirectoryInfo(dir + "/top/sub/deep").Create();
        File.WriteAllText(dir + "/top/one.txt", "1");
        File.WriteAllText(dir + "/top/two.log", "2");
        File.WriteAllText(dir + "/top/sub/three.txt", "3");
        P("dirinfo", B(root.Exists) + " " + root.Name + " " + B(new DirectoryInfo(dir + "/top/").Name.Equals("top")));
        // top holds one.txt and two.log directly, and a recursive "*.txt" search also finds
        // three.txt in sub.
        P("files", Names(root.GetFiles()) + " / " + Names(root.GetFiles("*.txt")) + " / " + Names(root.GetFiles("*.txt", SearchOption.AllDirectories)));
        // The only direct child is sub, so "d*" matches nothing at this level. The recursive
        // search returns deep and sub.
        P("dirs", DirNames(root.GetDirectories()) + " / " + DirNames(root.GetDirectories("d*")) + " / " + DirNames(root.GetDirectories("*", SearchOption.AllDirectories)));
        DirectoryInfo deep = new DirectoryInfo(dir + "/top/sub/deep");
        deep.MoveTo(dir + "/top/moved");
        P("move", B(deep.Exists) + " " + B(new DirectoryInfo(dir + "/top/moved").Exists));
        // Delete without arguments removes only an empty directory, and moved is empty. After it,
        // top again lists only sub.
        new DirectoryInfo(dir + "/top/moved").Delete();
        P("delete", DirNames(root.GetDirectories()));
    }

    static string Names(FileInfo[] fs)
    {
        // Collects plain file names and sorts them, because GetFiles gives no guaranteed order.
        List<string> l = new List<string>();
        for (int i = 0; i < fs.Length; i++) l.Add(fs[i].Name);
        return Sorted(l);
    }

    static string DirNames(DirectoryInfo[] ds)
    {
        List<string> l = new List<string>();
        for (int i = 0; i < ds.Length; i++) l.Add(ds[i].Name);
        return Sorted(l);
    }

    static void XmlJob(string dir)
    {
        // The writer escapes special characters in the attribute and element text, while CDATA
        // content is written as given. Close flushes the text to doc.xml before it is printed.
        XmlWriter w = XmlWriter.Create(new StreamWriter(dir + "/doc.xml"), new XmlWriterSettings());
        w.WriteStartDocument();
        w.WriteStartElement("root");
        w.WriteAttributeString("id", "1<2");
        w.WriteElementString("item", "a & \"b\"");
        w.WriteStartElement("data");
        w.WriteCData("x<y");
        w.WriteEndElement();
        w.WriteEndElement();
        w.WriteEndDocument();
        w.Close();
        Console.WriteLine(File.ReadAllText(dir + "/doc.xml"));
        File.WriteAllLines(dir + "/in.xml", new string[] { "root", "name", "value" });
        XmlReader r = XmlReader.Create(new StreamReader(dir + "/in.xml"), new XmlReaderSettings());
        P("reader", B(r.IsStartElement("root")) + " " + r.GetAttribute("id") + " " + r.ReadString());
        r.Close();
    }

    static void TextJob()
    {
        StringBuilder sb = new StringBuilder("ab");
        sb.Append('c');
        sb.Append(12);
        sb.Append(new char[] { 'x', 'y', 'z' }, 2);
        sb.AppendLine();
        // AppendLine adds Environment.NewLine, so "\r\n" becomes "|" only where that is the
        // newline, and the length counts it either way.
        P("builder", sb.ToString().Replace("\r\n", "|") + " " + sb.Length.ToString());
        string s = "hello world";
        // "hello world" has length 11, s[4] is 'o' and Substring(6, 5) is "world". Replacing "l"
        // with the empty string deletes every l, giving "heo word".
        P("string", s.Length.ToString() + " " + s[4].ToString() + " " + s.Substring(6, 5) + " " + B(s.EndsWith("world")) + " " + B(s.EndsWith("hello")) + " " + s.Replace("o", "0") + " " + s.Replace("l", ""));
        // Strings compare by content, so equal text gives equal hash codes. CompareTo gives a
        // negative result for "abc" against "abd", a positive one for "b" against "ab", and 0 for
        // equal strings.
        P("equals", B(s.Equals("hello " + "world")) + " " + B(s.Equals((object)"x")) + " " + B(s.GetHashCode() == ("hello " + "world").GetHashCode()) + " " + "abc".CompareTo("abd").ToString() + " " + "b".CompareTo("ab").ToString() + " " + "ab".CompareTo("ab").ToString());
        char[] cs = s.ToCharArray();
        P("chars", cs.Length.ToString() + " " + new String(cs).Substring(0, 5) + " " + string.Concat("a", "b", "c", "d") + " " + s.ToString());
        CharEnumerator e = "xyz".GetEnumerator();
        StringBuilder back = new StringBuilder();
        while (e.MoveNext()) back.Append(e.Current);
        // After the last character MoveNext keeps returning False.
        P("enumerator", back.ToString() + " " + B(e.MoveNext()));
        P("classify", B(char.IsDigit('7')) + B(char.IsDigit('a')) + " " + B(char.IsLetter('Q')) + B(char.IsLetter('1')) + " " + B(char.IsLower('q')) + B(char.IsLower('Q'))
            + " " + B(char.IsUpper('Q')) + B(char.IsUpper('q')) + " " + B(char.IsNumber('0')) + " " + B(char.IsWhiteSpace(' ')) + B(char.IsWhiteSpace('\t')) + B(char.IsWhiteSpace('x'))
            + " " + B(char.IsLetterOrDigit('_')) + " " + char.ToLower('A').ToString() + char.ToUpper('b').ToString() + char.ToLower('1').ToString());
    }

    static void NumberJob()
    {
        P("parse", byte.Parse("200").ToString() + " " + sbyte.Parse("-5").ToString() + " " + short.Parse("-300").ToString() + " " + ushort.Parse("65000").ToString() + " " + int.Parse("-70000").ToString()
            + " " + uint.Parse("4000000000").ToString() + " " + long.Parse("-9000000000").ToString() + " " + ulong.Parse("18000000000000000000").ToString() + " " + float.Parse("1.5").ToString() + " " + double.Parse("-2.25").ToString());
        P("char", char.Parse("65").ToString());
        // The minimum and maximum values print in full, and no overflow occurs in ToString.
        P("tostring", int.MinValue.ToString() + " " + long.MaxValue.ToString() + " " + uint.MaxValue.ToString() + " " + ulong.MaxValue.ToString() + " " + (0.1f).ToString() + " " + (1.0 / 3).ToString() + " " + (1e20).ToString() + " " + 'z'.ToString());
        // Only the sign of CompareTo is defined. Any value compares greater than null, and
        // uint.MaxValue compares greater than 1.
        P("compareto", 3.CompareTo(5).ToString() + " " + 5L.CompareTo(3L).ToString() + " " + 'a'.CompareTo('a').ToString() + " " + 2.5.CompareTo(1.0).ToString() + " " + 1.5f.CompareTo(2f).ToString()
            + " " + ((byte)4).CompareTo((byte)9).ToString() + " " + ((short)4).CompareTo((object)(short)1).ToString() + " " + 7.CompareTo(null).ToString() + " " + uint.MaxValue.CompareTo(1u).ToString());
        P("equals", B(3.Equals(3)) + " " + B(3.Equals(4)) + " " + B('a'.Equals('a')) + " " + B(2.5.Equals(2.5)) + " " + B(((ushort)3).Equals((ushort)3)) + " " + B(((sbyte)-1).Equals((sbyte)1)) + " " + B(9UL.Equals(9UL)));
        P("math", Math.Sqrt(2.0).ToString() + " " + Math.Abs(-4).ToString() + " " + Math.Abs(4).ToString());
        // Seed 42 fixes the sequence, so repeated runs on the same runtime print the same numbers.
        Random r = new Random(42);
        P("random", r.Next().ToString() + " " + r.Next().ToString() + " " + r.NextDouble().ToString());
    }

    static string ParseAs(string type, string text)
    {
        // Parses the text as the named type and prints it back; out-of-range or malformed text
        // makes Parse throw. Any other type name falls through to char.Parse.
        if (type.Equals("byte")) return byte.Parse(text).ToString();
        if (type.Equals("sbyte")) return sbyte.Parse(text).ToString();
        if (type.Equals("short")) return short.Parse(text).ToString();
        if (type.Equals("ushort")) return ushort.Parse(text).ToString();
        if (type.Equals("int")) return int.Parse(text).ToString();
        if (type.Equals("uint")) return uint.Parse(text).ToString();
        // char.Parse needs exactly one character, and the result is its numeric code.
        return ((int)char.Parse(text)).ToString();
    }

    static void FloatRules()
    {
        // Dividing zero by zero gives NaN and a non-zero number by zero gives infinity, without
        // throwing.
        double nan = 0.0 / 0.0, inf = 1.0 / 0.0;
        float fnan = 0.0f / 0.0f;
        P("isnan", B(double.IsNaN(nan)) + " " + B(double.IsNaN(inf)) + " " + B(double.IsNaN(double.NaN)) + " " + B(float.IsNaN(fnan)) + " " + B(float.IsNaN(float.PositiveInfinity)) + " " + B(float.IsNaN(float.NaN)));
        P("isinfinity", B(double.IsInfinity(inf)) + " " + B(double.IsInfinity(nan)) + " " + B(double.IsPositiveInfinity(inf)) + " " + B(double.IsNegativeInfinity(-inf)) + " " + B(float.IsInfinity(float.NegativeInfinity)));
        // CompareTo treats NaN as smaller than every number and equal to itself, and Equals also
        // returns True for NaN against NaN.
        P("nan order", nan.CompareTo(1.0).ToString() + " " + (1.0).CompareTo(nan).ToString() + " " + nan.CompareTo(nan).ToString() + " " + inf.CompareTo(nan).ToString() + " " + fnan.CompareTo(1f).ToString() + " " + B(nan.Equals(nan)) + " " + B(fnan.Equals(fnan)));
    }
}
