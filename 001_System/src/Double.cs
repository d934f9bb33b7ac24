/*
 * Double value type with a total ordering that treats NaN as a value. DoCompareOpFloatPoint places
 * NaN below every other number and level with itself, and DoEqualsOpFloatPoint, unlike ==, counts
 * two NaNs as equal. The instance CompareTo and Equals use these helpers.
 */
using System;
using System.Runtime.InteropServices;
using CSharpLibs.Annotations;

namespace System {
	[StructLayout(LayoutKind.Auto)]
	[Builtin]
	public struct Double: IComparable, IComparable<double>, IEquatable<double> {
		public const double MinValue = -1.7976931348623157E+308;
		public const double MaxValue = 1.7976931348623157E+308;
		public const double Epsilon = 4.94065645841247E-324;
		public const double NegativeInfinity = -1.0/0.0;
		public const double PositiveInfinity = 1.0/0.0;
		public const double NaN = 0.0 / 0.0;

		[DummyPrimitiveField] double m_value;

		public static int DoCompareOpFloatPoint (double d1, double d2)
		{
			if (d1 < d2)
				return -1;
			if (d1 > d2)
				return 1;
			// Example: d1 = NaN and d2 = 1.0 gives -1, d1 = 1.0 and d2 = NaN gives 1, and two NaNs
			// fall through to 0.
			if (d1 != d2) {
				// What is left: d1 or d2 is NaN
				if (!IsNaN (d1))
					return 1;
				if (!IsNaN (d2))
					return -1;
			}
			return 0;
		}
		
		public static bool DoEqualsOpFloatPoint (double d1, double d2)
		{
			return d1 == d2 || (IsNaN (d2) && IsNaN (d1));
		}
		/// <summary>
		/// Every double hashes to 5, so equal values, NaNs included, always share a hash.
		/// </summary>
		public override int GetHashCode ()
		{
			return 5;
		}
	
		public static bool IsNaN(double v){
			// Only NaN compares unequal to itself.
			return v != v;
		}

		public static bool IsInfinity(double v){
			return (v == Double.PositiveInfinity) | (v == Double.NegativeInfinity);
		}

		public static bool IsNegativeInfinity(double v){
			return (v == Double.NegativeInfinity);
		}

		public static bool IsPositiveInfinity(double v){
			return (v == Double.PositiveInfinity);
		}

		public static double Parse (string sv)
		{
			return PrimitiveHelper.ParseFloatingPoint (sv);
		}

		public int CompareTo(object value)
		{
			if (value == null) return 1;
			return CompareTo((double)value);
		}

		public int CompareTo(double value)
		{
			return DoCompareOpFloatPoint(m_value, value);
		}

		public bool Equals(double obj)
		{
			return DoEqualsOpFloatPoint(m_value, obj);
		}

		public override string ToString()
		{
			return PrimitiveHelper.FloatPointToString(m_value);
		}
	}
}
