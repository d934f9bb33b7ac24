using System;

namespace System.Runtime.InteropServices {

	public enum LayoutKind
	{
		Sequential = 0,
		Explicit = 2,
		Auto = 3
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Struct, Inherited=false)]
	public sealed class StructLayoutAttribute : Attribute
	{
		LayoutKind _val;

		public StructLayoutAttribute (LayoutKind layoutKind)
		{
			_val = layoutKind;
		}

		public LayoutKind Value {
			get { return _val; }
		}
	}

	[AttributeUsage (AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum |
			 AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Interface |
			 AttributeTargets.Delegate, Inherited = false)]
	public sealed class ComVisibleAttribute : Attribute
	{
		bool _val;

		public ComVisibleAttribute (bool visibility)
		{
			_val = visibility;
		}

		public bool Value {
			get { return _val; }
		}
	}
}
