using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct FunctionPtr
	{
		[DummyPrimitiveField]
		int sval;
	}
}
