/*
 * Runs the same HashSet and Dictionary steps over four key types: reference-equality objects,
 * strings, a class overriding equality, and a struct. Each test stores keys for 0 to 9, then
 * probes with a fresh key built from 5. Whether that probe is found depends only on the key type's
 * equality, which picks the branch and what is printed. Main runs all set tests before the
 * dictionary tests.
 */
using System;
using System.Collections.Generic;

class Program
{
	static void Main(string[] args)
	{
		// Sets and Dictionaries
		SetTests();
		DictTests();
	}

	static void SetTests()
	{
		ByRefSets();
		StringSets();
		OverEqSets();
		StructSets();
	}

	static void ByRefSets()
	{
		HashSet<Data> S1 = new HashSet<Data>();

		for (int i = 0; i < 10; i++)
		{
			S1.Add(new Data(i));
		}

		HashSet<Data> S2 = new HashSet<Data>(S1);
		HashSet<Data> S3 = new HashSet<Data>();
		S3.UnionWith(S1);

		Data DS = new Data(5);

		// The fresh Data(5) is a different reference from any in S2, so the else branch runs and
		// S2 keeps all ten originals.
		if (S2.Contains(DS))
			S2.Remove(DS);
		else
		{
			S2.Add(DS);
			S2.Remove(DS);
		}

		// S2 and S3 hold the same references, so the intersection keeps all ten.
		if (S2.Overlaps(S3))
			S2.IntersectWith(S3);

		// S3 was unioned from S1, so SetEquals is true and S3 is emptied while S1 is untouched.
		if (S1.SetEquals(S3) || S1.IsSubsetOf(S3))
			S3.Clear();

		foreach (Data v in S1)
		{
			Console.WriteLine(v.Val.ToString());
		}
	}

	static void StringSets()
	{
		HashSet<string> S1 = new HashSet<string>();

		for (int i = 0; i < 10; i++)
		{
			S1.Add("#" + i.ToString());
		}

		HashSet<string> S2 = new HashSet<string>(S1);
		HashSet<string> S3 = new HashSet<string>();
		S3.UnionWith(S1);

		string DS = "#5";

		// String equality is by value, so "#5" is found and removed, leaving nine.
		if (S2.Contains(DS))
			S2.Remove(DS);
		else
		{
			S2.Add(DS);
			S2.Remove(DS);
		}

		if (S2.Overlaps(S3))
			S2.IntersectWith(S3);

		if (S1.SetEquals(S3) || S1.IsSubsetOf(S3))
			S3.Clear();

		foreach (string v in S1)
		{
			Console.WriteLine(v);
		}
	}

	static void OverEqSets()
	{
		HashSet<PointWEQ> S1 = new HashSet<PointWEQ>();

		for (int i = 0; i < 10; i++)
		{
			S1.Add(new PointWEQ(i, i));
		}

		HashSet<PointWEQ> S2 = new HashSet<PointWEQ>(S1);
		HashSet<PointWEQ> S3 = new HashSet<PointWEQ>();
		S3.UnionWith(S1);

		PointWEQ DS = new PointWEQ(5, 5);

		// Overridden Equals and GetHashCode match (5,5) to the stored point, so it is removed.
		if (S2.Contains(DS))
			S2.Remove(DS);
		else
		{
			S2.Add(DS);
			S2.Remove(DS);
		}

		if (S2.Overlaps(S3))
			S2.IntersectWith(S3);

		if (S1.SetEquals(S3) || S1.IsSubsetOf(S3))
			S3.Clear();

		foreach (PointWEQ v in S1)
		{
			// For example (3,3) prints sqrt(18), about 4.24.
			Console.WriteLine(v.DistFromOrig());
		}
	}

	static void StructSets()
	{
		HashSet<SPoint> S1 = new HashSet<SPoint>();

		for (int i = 0; i < 10; i++)
		{
			S1.Add(new SPoint(i, i));
		}

		HashSet<SPoint> S2 = new HashSet<SPoint>(S1);
		HashSet<SPoint> S3 = new HashSet<SPoint>();
		S3.UnionWith(S1);

		SPoint DS = new SPoint(5, 5);

		// Default struct equality compares fields, so (5,5) matches and is removed.
		if (S2.Contains(DS))
			S2.Remove(DS);
		else
		{
			S2.Add(DS);
			S2.Remove(DS);
		}

		if (S2.Overlaps(S3))
			S2.IntersectWith(S3);

		if (S1.SetEquals(S3) || S1.IsSubsetOf(S3))
			S3.Clear();

		foreach (SPoint v in S1)
		{
			Console.WriteLine(v.DistFromOrig());
		}
	}

	static void DictTests()
	{
		ByRefDict();
		StringDict();
		OverEqDict();
		StructDict();
	}

	static void ByRefDict()
	{
		Dictionary<Data, int> D = new Dictionary<Data, int>();

		for (int i = 0; i < 10; i++)
		{
			D.Add(new Data(i), i);
		}

		Data DS = new Data(5);

		// Reference keys miss, so DS is added with 5 and then overwritten to 10. D ends with
		// eleven entries, two with Val 5, and the next check prints 10.
		if (!D.ContainsKey(DS))
		{
			D.Add(DS, 5);
			D[DS] = 10;
		}
		else
			D.Remove(DS);

		if (D.ContainsKey(DS))
			Console.WriteLine(D[DS].ToString());

		foreach (KeyValuePair<Data, int> v in D)
		{
			Console.WriteLine(v.Key.Val.ToString() + ", " + v.Value);
		}
	}

	static void StringDict()
	{
		Dictionary<string, Data> D = new Dictionary<string, Data>();

		for (int i = 0; i < 10; i++)
		{
			D.Add("#" + i.ToString(), new Data(i));
		}

		string DS = "#5";

		// "#5" is already a key, so it is removed; calling Add here would throw on the duplicate.
		if (!D.ContainsKey(DS))
		{
			D.Add(DS, new Data(5));
			D[DS] = new Data(12);
		}
		else
			D.Remove(DS);

		// After the removal this lookup fails, so nothing is printed.
		if (D.ContainsKey(DS))
			Console.WriteLine(D[DS].ToString());

		foreach (string v in D.Keys)
		{
			Console.WriteLine(v);
		}
	}

	static void OverEqDict()
	{
		Dictionary<PointWEQ, Data> D = new Dictionary<PointWEQ, Data>();

		for (int i = 0; i < 10; i++)
		{
			D.Add(new PointWEQ(i, i), new Data(i));
		}

		PointWEQ DS = new PointWEQ(5, 5);

		// Value equality finds (5,5), so the entry is removed and the lookup below fails.
		if (!D.ContainsKey(DS))
		{
			D.Add(DS, new Data(5));
			D[DS] = new Data(12);
		}
		else
			D.Remove(DS);

		if (D.ContainsKey(DS))
			Console.WriteLine(D[DS].ToString());

		foreach (Data v in D.Values)
		{
			Console.WriteLine(v.Val);
		}
	}

	static void StructDict()
	{
		Dictionary<SPoint, Data> D = new Dictionary<SPoint, Data>();

		for (int i = 0; i < 10; i++)
		{
			D.Add(new SPoint(i, i), new Data(i));
		}

		SPoint DS = new SPoint(5, 5);
		Data O1 = new Data(5);

		if (!D.ContainsKey(DS))
		{
			D.Add(DS, O1);
			D[DS] = O1;
		}
		else
			D.Remove(DS);

		if (D.ContainsKey(DS))
			Console.WriteLine(D[DS].ToString());

		foreach (KeyValuePair<SPoint, Data> v in D)
		{
			int x = v.Key.X;
			Console.WriteLine(x.ToString() + ", " + v.Value.Val);
		}
	}
}
