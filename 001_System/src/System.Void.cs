using System;
using CSharpLibs.Annotations;

namespace System
{
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct Void
	{
		// Dummy
		[DummyPrimitiveField]
		int m_value;
	}
}
