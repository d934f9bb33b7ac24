/*
 * Marker attribute with no data, built by a constructor that sets nothing.
 */
using System;

namespace System {

	public sealed class ParamArrayAttribute : Attribute
	{
		public ParamArrayAttribute () {}
	}
}
