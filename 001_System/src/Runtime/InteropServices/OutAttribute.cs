/*
 * Marker attribute for parameters, not inherited, carrying no data.
 */
using System;

namespace System.Runtime.InteropServices {

	[AttributeUsage (AttributeTargets.Parameter, Inherited=false)]
	public sealed class OutAttribute : Attribute
	{
		public OutAttribute ()
		{}
	}
}
