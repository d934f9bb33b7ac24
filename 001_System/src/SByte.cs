using CSharpLibs.Annotations;
using System;
using System.Runtime.InteropServices;

namespace System {
	[StructLayout(LayoutKind.Auto)]
	[Builtin]
	public struct SByte: ISignIntegralValue, IComparable, IComparable<sbyte>, IEquatable<sbyte> {
		public const sbyte MaxValue = (sbyte)127;
		public const sbyte MinValue = unchecked((sbyte)-128);
        [DummyPrimitiveField]
        sbyte ff;

		public static sbyte Parse (string sv)
		{
            // The ParseIntegral result is cast down to sbyte, whose range is MinValue..MaxValue.
            return (sbyte)PrimitiveHelper.ParseIntegral(sv);
        }
    }
}
