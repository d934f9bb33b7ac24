/*
 * SByte value type that parses through PrimitiveHelper's signed integral routine with a checked
 * narrowing to -128..127, and compares and formats via PrimitiveHelper too.
 */
using CSharpLibs.Annotations;
using System;
using System.Runtime.InteropServices;

namespace System {
	[StructLayout(LayoutKind.Auto)]
	[Builtin]
	public struct SByte: ISignIntegralValue, IComparable, IComparable<sbyte>, IEquatable<sbyte> {
		public const sbyte MaxValue = 127;
		public const sbyte MinValue = -128;
        [DummyPrimitiveField]
        sbyte m_value;

		public static sbyte Parse (string sv)
		{
            // A ParseIntegral result outside sbyte's range MinValue..MaxValue overflows.
            return checked((sbyte)PrimitiveHelper.ParseIntegral(sv));
        }

		/// <summary>
		/// Null sorts before this value and gives 1. Any other object must unbox as sbyte or the
		/// cast throws.
		/// </summary>
		public int CompareTo(object value)
		{
			if (value == null) return 1;
			return CompareTo((sbyte)value);
		}

		public int CompareTo(sbyte value)
		{
			return PrimitiveHelper.DoCompareOpIntegral(m_value, value);
		}

		public bool Equals(sbyte obj)
		{
			return m_value == obj;
		}

		public override string ToString()
		{
			return PrimitiveHelper.IntegralToString(m_value);
		}
    }
}
