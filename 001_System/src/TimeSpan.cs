/*
 * Time interval stored as a signed count of ticks, 10,000,000 per second, so each tick is 100
 * nanoseconds. The constructors convert their input to ticks, Add and Subtract return new spans
 * from the tick sum or difference, and the component properties divide ticks back out.
 */
using System;
using System.Runtime.InteropServices;
using CSharpLibs.Annotations;

namespace System
{
	[StructLayout(LayoutKind.Auto)]
	[Builtin]
	public struct TimeSpan: IComparable<TimeSpan>, IEquatable<TimeSpan>
	{
		internal long _ticks;

		public TimeSpan (long ticks)
			{this._ticks = ticks;}
		public TimeSpan(int hours, int minutes, int seconds)
		{
			_ticks = TimeToTicks(hours, minutes, seconds);
		}

		//
		// Utilities
		//
		public TimeSpan Add(TimeSpan ts)
		{
			long result = _ticks + ts._ticks;
			return new TimeSpan(result);
		}

		public int CompareTo (TimeSpan value)
		{
			long t = value._ticks;
			if (_ticks > t)
				return 1;
			if (_ticks < t)
				return -1;
			return 0;
		}

		public override bool Equals (object value)
		{
			if (!(value is TimeSpan))
				return false;

			return _ticks == ((TimeSpan) value)._ticks;
		}

		public bool Equals (TimeSpan obj)
		{
			return _ticks == obj._ticks;
		}

		public override int GetHashCode()
		{
			// Combines the low and high 32 bits of the tick count by XOR.
			return unchecked((int)_ticks) ^ (int)(_ticks >> 32);
		}

		internal static long TimeToTicks(int hour, int minute, int second)
		{
			// totalSeconds is bounded by 2^31 * 2^12 + 2^31 * 2^8 + 2^31,
			// which is less than 2^44, meaning we won't overflow totalSeconds.
			long totalSeconds = hour * 3600L + minute * 60L + second;
            // Example: 1 h 2 m 3 s gives 3723 seconds, which is 37,230,000,000 ticks.
            return totalSeconds * 10000000L;
		}

		public TimeSpan Subtract(TimeSpan ts)
		{
			long result = _ticks - ts._ticks;
			return new TimeSpan(result);
		}

		//
		// Properties
		//
		public int Days {
			get {
				return (int)(_ticks / 864000000000L);
			}
		}
		public int Hours {
			get {
				// Divides by ticks per hour, then takes modulo 24. For example, 90,000,000,000
				// ticks (2.5 h) gives Hours 2. Negative spans give negative components because C#
				// division and remainder truncate toward zero.
				return (int)((_ticks / 36000000000L % 24));
			}
		}
		public int Minutes {
			get {
				return (int)((_ticks / 600000000L % 60));
			}
		}
		public int Seconds {
			get {
				return (int)((_ticks / 10000000L % 60));
			}
		}
		public long Ticks {
			get {
				return _ticks;
			}
		}
    }
}
