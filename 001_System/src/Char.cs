/*
 * Gives char its comparison, equality and one-character text, all read from m_value; the object
 * overload ranks any value above null.
 */
namespace System
{
	public partial struct Char
	{
		public int CompareTo(object value)
		{
			if (value == null) return 1;
			return CompareTo((char)value);
		}

		public int CompareTo(char value)
		{
			return PrimitiveHelper.DoCompareOpIntegral(m_value, value);
		}

		public bool Equals(char obj)
		{
			return m_value == obj;
		}

		public override string ToString()
		{
			return new String(new char[] { m_value });
		}
	}
}
