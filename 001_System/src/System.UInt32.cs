using System;
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto)]
	public partial struct UInt32 : IUSignIntegralValue, IComparable, IComparable<uint>, IEquatable<uint>
	{
		[DummyPrimitiveField]
		uint m_value;
		
		public const uint MaxValue = 4294967295;
		public const uint MinValue = 0;
		
		public static uint Parse(string sv)
		{
			return checked((uint)PrimitiveHelper.ParseUSignIntegral(sv));
		}
	}
}
