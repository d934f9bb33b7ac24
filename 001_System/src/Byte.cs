/*
 * Byte value type whose parsing, comparison and formatting all go through PrimitiveHelper's
 * unsigned integral routines.
 */
using CSharpLibs.Annotations;
using System;
using System.Runtime.InteropServices;

namespace System {
	[StructLayout(LayoutKind.Auto)]
	[Builtin]
	public struct Byte: IUSignIntegralValue, IComparable, IComparable<byte>, IEquatable<byte> {
		public const byte MaxValue = 255;
		public const byte MinValue = 0x00;
		[DummyPrimitiveField]
		byte m_value;

		public static byte Parse (string sv)
		{
			// Parsed as unsigned; a value outside byte's range 0..255 overflows.
			return checked ((byte) PrimitiveHelper.ParseUSignIntegral (sv));
		}

		/// <summary>
		/// A null argument puts this value after it and returns 1. Any other object is unboxed as
		/// byte, so a boxed value of another type makes the cast throw.
		/// </summary>
		public int CompareTo(object value)
		{
			if (value == null) return 1;
			return CompareTo((byte)value);
		}

		public int CompareTo(byte value)
		{
			return PrimitiveHelper.DoCompareOpIntegral(m_value, value);
		}

		public bool Equals(byte obj)
		{
			return m_value == obj;
		}

		public override string ToString()
		{
			return PrimitiveHelper.USignIntegralToString(m_value);
		}
    }
}
