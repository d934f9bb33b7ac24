/*
 * Int16 value type that parses through PrimitiveHelper's signed integral routine with a checked
 * narrowing, and compares and formats its value through PrimitiveHelper as well.
 */
using CSharpLibs.Annotations;
using System;
using System.Runtime.InteropServices;

namespace System {
	[StructLayout(LayoutKind.Auto)]
	[Builtin]
	public struct Int16: ISignIntegralValue, IComparable, IComparable<short>, IEquatable<short> {
		public const short MaxValue = 32767;
		public const short MinValue = -32768;
        [DummyPrimitiveField]
        short m_value;

		public static short Parse (string sv)
		{
            // A ParseIntegral result outside short's range MinValue..MaxValue overflows.
            return checked((short)PrimitiveHelper.ParseIntegral(sv));
        }

		/// <summary>
		/// Null sorts before this value and gives 1. Any other object must unbox as short or the
		/// cast throws.
		/// </summary>
		public int CompareTo(object value)
		{
			if (value == null) return 1;
			return CompareTo((short)value);
		}

		public int CompareTo(short value)
		{
			return PrimitiveHelper.DoCompareOpIntegral(m_value, value);
		}

		public bool Equals(short obj)
		{
			return m_value == obj;
		}

		public override string ToString()
		{
			return PrimitiveHelper.IntegralToString(m_value);
		}
    }
}
