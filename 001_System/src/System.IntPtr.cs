using System;
using CSharpLibs.Annotations;

namespace System
{
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct IntPtr
	{
		[DummyPrimitiveField]
		int m_value;
	}
}
