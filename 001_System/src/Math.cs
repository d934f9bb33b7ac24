using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	public static class Math
	{
		public static int Abs(int value)
		{
			return value < 0 ? -value : value;
		}

		[BuiltinMethod]
		[BuiltinSemantics("math_sqrt")]
		public static double Sqrt(double d)
		{
			return -1;
		}
	}

	/// <summary>
	/// For a seed, the sequence of numbers that .NET's System.Random gives for it.
	/// </summary>
	[Builtin]
	public class Random : Object
	{
		[BuiltinMethod]
		[BuiltinSemantics("random_init")]
		public Random(int seed)
		{
		}

		[BuiltinMethod]
		[BuiltinSemantics("random_next")]
		public virtual int Next()
		{
			return -1;
		}

		[BuiltinMethod]
		[BuiltinSemantics("random_nextdouble")]
		public virtual double NextDouble()
		{
			return -1;
		}
	}

	/// <summary>
	/// A point in time as a tick count, held as TimeSpan holds its own.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
	[Builtin]
	public struct DateTime
	{
		internal long _ticks;

		public DateTime(long ticks)
		{
			_ticks = ticks;
		}

		public long Ticks
		{
			get { return _ticks; }
		}
	}
}
