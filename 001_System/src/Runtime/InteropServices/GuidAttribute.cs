/*
 * Attribute that keeps a GUID string exactly as passed to its constructor and returns it unchanged
 * from Value, with no format check.
 */
using System;
using System.Runtime.InteropServices;

namespace System.Runtime.InteropServices {

	[AttributeUsage (AttributeTargets.Assembly | AttributeTargets.Class | 
			 AttributeTargets.Interface | AttributeTargets.Enum | AttributeTargets.Struct | 
			 AttributeTargets.Delegate, Inherited = false)]
	[ComVisible (true)]
	public sealed class GuidAttribute: Attribute
	{
		internal string _val;

		public GuidAttribute (string guid)
		{
			_val = guid;
		}

		public string Value {
			get { return _val; }
		}
	}
}
