/*
 * Builds a list of random widgets and sums the values of those flagged good. It then clears the
 * flag on every widget below the mean and sums again. The flag is the state these steps share:
 * ComputeTotalWidgetValues counts only widgets whose GoodFlag is 1, so the invalidation must run
 * between the two sums.
 */
using System;
using System.Collections.Generic;
using System.Text;

public class FilterMarkSumExample {
	public static void Main(string[] args) {
		Random r1 = new Random(1); /* different seed should give different result */
		// Next() never returns a negative number, so n lies from 0 to 19.
		int n = r1.Next() % 20;
		List<Widget> wl = GenInitialWidgetSet(n); /* adding one widget per iteration */
		Widget[] wa = new Widget[wl.Count];
		for (int i = 0; i < wl.Count; i++)
			wa[i] = wl[i];
		double  x = ComputeTotalWidgetValues(wl);
		// Every fresh widget has flag 1, so this is the plain mean; with zero widgets it is 0.0 /
		// 0, NaN, and no widget compares below it.
		double  dn = x / wl.Count;
		InvalidateAllWidgetsBelowThreshold(wl, dn);
		double  y = ComputeTotalWidgetValues(wl);
		PrintWidgetInfo(wl);
		
		Console.WriteLine(   "Generated " + wl.Count +
			" Widgets with an average value of " + dn +
			" after discarding below agverage Widgets" +
			" the total value is " + y + ".");
	}

	internal static List<Widget> GenInitialWidgetSet(int size) {
		List<Widget> wl = new List<Widget>();
		for (int i = 0; i < size; ++i)
			wl.Add(Widget.MakeRandomWidget());
		return wl;
	}

	internal static double ComputeTotalWidgetValues(IEnumerable<Widget> wl) {
		double d = 0.0;
		foreach ( Widget w in wl )
			if (w.GoodFlag == 1) {
			        d += w.Value;
			}
		return d;  
	}   

	internal static void InvalidateAllWidgetsBelowThreshold(List<Widget> wl, double cutoff) {
		for (int  i = 0; i < wl.Count; ++i)
			if (wl[i].Value < cutoff) wl[i].GoodFlag = 0;
	}

	internal static void PrintWidgetInfo(List<Widget> wl) {
		StringBuilder  sb = new StringBuilder("[");
		for (int i = 0; i < wl.Count; ++i) {
			if (i != 0)  sb.Append(", ");  // comma + blank
			sb.Append(wl[i].ToString());
		}
		sb.Append("]");
		string  s = sb.ToString();
		Console.WriteLine(    s);
	}
}

public class Widget {
	/// <summary>
	/// The fixed seed makes the widget values repeat from run to run.
	/// </summary>
	private static Random rr = new Random(1);
	private double value;
	private int goodflag;

	public Widget(double val) {
		this.value = val;
		this.goodflag = -1;
	}

	public override string ToString() {
		return ("W(" + this.goodflag + ", " + this.value + ")");
	}

	public static Widget MakeRandomWidget() {
		// NextDouble is in [0, 1), so values range from 0 up to, but not including, 500.
		Widget w = new Widget(Widget.rr.NextDouble() * 500);
		w.goodflag = 1;
		return w;
	}

	public double Value {
		get { return value;}
	}
	public int GoodFlag {
		get { return goodflag;}
		set { goodflag = value;}
	}
}
