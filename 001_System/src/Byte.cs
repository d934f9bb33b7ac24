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
		byte ff;

		public static byte Parse (string sv)
		{
			// Parsed as unsigned; a value outside byte's range 0..255 overflows.
			return checked ((byte) PrimitiveHelper.ParseUSignIntegral (sv));
		}

		public int CompareTo(object value)
		{
			if (value == null) return 1;
			return CompareTo((byte)value);
		}

		public int CompareTo(byte value)
		{
			return PrimitiveHelper.DoCompareOpIntegral(ff, value);
		}

		public bool Equals(byte obj)
		{
			return ff == obj;
		}

		public override string ToString()
		{
			return PrimitiveHelper.USignIntegralToString(ff);
		}
    }
}
