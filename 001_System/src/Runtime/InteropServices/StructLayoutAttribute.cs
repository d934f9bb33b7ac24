/*
 * Declares just enough of the interop layout and COM visibility attributes for other code to apply
 * them. Both constructors drop their argument, so no value is kept.
 */
using System;

namespace System.Runtime.InteropServices {

	public enum LayoutKind
	{
		Auto = 3
	}

	/// <summary>
	/// Inherited=false keeps the attribute from passing to derived types.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Struct, Inherited=false)]
	public sealed class StructLayoutAttribute : Attribute
	{
		public StructLayoutAttribute (LayoutKind layoutKind)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum |
			 AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Interface |
			 AttributeTargets.Delegate, Inherited = false)]
	public sealed class ComVisibleAttribute : Attribute
	{
		public ComVisibleAttribute (bool visibility)
		{
		}
	}
}
