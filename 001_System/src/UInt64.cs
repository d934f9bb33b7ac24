/*
 * Gives ulong its comparison, equality and unsigned text from m_value through PrimitiveHelper; the
 * object overload ranks any value above null and throws on a box of another type.
 */
namespace System
{
	public partial struct UInt64
	{
		public int CompareTo(object value)
		{
			if (value == null) return 1;
			return CompareTo((ulong)value);
		}

		public int CompareTo(ulong value)
		{
			return PrimitiveHelper.DoCompareOpIntegral(m_value, value);
		}

		public bool Equals(ulong obj)
		{
			return m_value == obj;
		}

		public override string ToString()
		{
			return PrimitiveHelper.USignIntegralToString(m_value);
		}
	}
}
