using System;
using CSharpLibs.Annotations;

namespace System
{
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct UIntPtr
	{
		[DummyPrimitiveField]
		uint m_value;
	}
}
