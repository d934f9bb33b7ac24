using System;
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto)]
	public partial struct UInt64 : IUSignIntegralValue, IComparable, IComparable<ulong>, IEquatable<ulong>
	{
		[DummyPrimitiveField]
		ulong m_value;
		
		public const ulong MaxValue = 18446744073709551615;
		public const ulong MinValue = 0;
		
		public static ulong Parse(string sv)
		{
			return PrimitiveHelper.ParseUSignIntegral(sv);
		}
	}
}
