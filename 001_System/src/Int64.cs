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
			return PrimitiveHelper.DoCompareOpIntegral(ff, value);
		}

		public bool Equals(long obj)
		{
			return ff == obj;
		}

		public override string ToString()
		{
			return PrimitiveHelper.IntegralToString(ff);
		}
	}
}
