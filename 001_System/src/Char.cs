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
			return PrimitiveHelper.DoCompareOpIntegral(ff, value);
		}

		public bool Equals(char obj)
		{
			return ff == obj;
		}

		public override string ToString()
		{
			return new String(new char[] { ff });
		}
	}
}
