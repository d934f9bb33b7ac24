using CSharpLibs.Annotations;

namespace System.Threading
{
	[Builtin]
	public static class Monitor
	{
		[BuiltinMethod][BuiltinSemantics("monitor_enter")]
		public static void Enter(object obj)
		{
		}
		
		[BuiltinMethod][BuiltinSemantics("monitor_exit")]
		public static void Exit(object obj)
		{
		}
	}
}
