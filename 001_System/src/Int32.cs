/*
 * Gives int its comparison, equality and text from m_value through PrimitiveHelper; the object
 * overload ranks any value above null and throws on a box of another type.
 */
namespace System
{
	public partial struct Int32
	{
		public int CompareTo(object value)
		{
			if (value == null) return 1;
			return CompareTo((int)value);
		}

		public int CompareTo(int value)
		{
			return PrimitiveHelper.DoCompareOpIntegral(m_value, value);
		}

		public bool Equals(int obj)
		{
			return m_value == obj;
		}

		public override string ToString()
		{
			return PrimitiveHelper.IntegralToString(m_value);
		}
	}
}
