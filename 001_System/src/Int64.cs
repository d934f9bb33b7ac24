/*
 * Gives long its comparison, equality and text from m_value through PrimitiveHelper; the object
 * overload ranks any value above null and throws on a box of another type.
 */
namespace System
{
	public partial struct Int64
	{
		public int CompareTo(object value)
		{
			if (value == null) return 1;
			return CompareTo((long)value);
		}

		public int CompareTo(long value)
		{
			return PrimitiveHelper.DoCompareOpIntegral(m_value, value);
		}

		public bool Equals(long obj)
		{
			return m_value == obj;
		}

		public override string ToString()
		{
			return PrimitiveHelper.IntegralToString(m_value);
		}
	}
}
