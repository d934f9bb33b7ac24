/*
 * Single-precision counterpart of Double. CompareTo and Equals go through helpers that order NaN
 * below all other floats and count two NaNs as equal. Parse narrows a parsed double to float, and
 * ToString uses PrimitiveHelper's single-specific formatting.
 */
using CSharpLibs.Annotations;
using System;
using System.Runtime.InteropServices;

namespace System {
	[StructLayout(LayoutKind.Auto)]
	[Builtin]
	public struct Single: IComparable, IComparable<float>, IEquatable<float> {
		public const float MinValue = -3.402823E+38f;
		public const float Epsilon = 1.401298E-45f;
		public const float MaxValue = 3.402823E+38f;
		public const float PositiveInfinity = 1.0f/0.0f;
		public const float NegativeInfinity = -1.0f/0.0f;
		public const float NaN = 0.0f / 0.0f;

		[DummyPrimitiveField] float m_value;

		public static int DoCompareOpFloatPoint (float f1, float f2)
		{
			if (f1 < f2)
				return -1;
			if (f1 > f2)
				return 1;
			// This branch is reached only when neither < nor > held and the values still differ,
			// so at least one is NaN. If f1 alone is NaN the result is -1, and if f2 alone is NaN
			// it is 1.
			if (f1 != f2) {
				// What is left: f1 or f2 is NaN
				if (!IsNaN (f1))
					return 1;
				if (!IsNaN (f2))
					return -1;
			}
			return 0;
		}
		
		public static bool DoEqualsOpFloatPoint (float f1, float f2)
		{
			return f1 == f2 || (IsNaN (f2) && IsNaN (f1));
		}
		/// <summary>
		/// Every float hashes to 7, so equal values, NaN included, always share a hash.
		/// </summary>
		public override int GetHashCode ()
		{
			return 7;
		}

		public static bool IsNaN(float v){
			return v != v;
		}

		public static bool IsInfinity(float v){
			return (v == Single.PositiveInfinity) | (v == Single.NegativeInfinity);
		}

		public static bool IsNegativeInfinity(float v){
			return (v == Single.NegativeInfinity);
		}

		public static bool IsPositiveInfinity(float v){
			return (v == Single.PositiveInfinity);
		}

		public static float Parse (string sv)
		{
			return (float) PrimitiveHelper.ParseFloatingPoint (sv);
		}

		public int CompareTo(object value)
		{
			if (value == null) return 1;
			return CompareTo((float)value);
		}

		public int CompareTo(float value)
		{
			return DoCompareOpFloatPoint(m_value, value);
		}

		public bool Equals(float obj)
		{
			return DoEqualsOpFloatPoint(m_value, obj);
		}

		public override string ToString()
		{
			return PrimitiveHelper.SingleToString(m_value);
		}
	}
}
