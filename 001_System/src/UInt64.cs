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
			return PrimitiveHelper.DoCompareOpIntegral(ff, value);
		}

		public bool Equals(ulong obj)
		{
			return ff == obj;
		}

		public override string ToString()
		{
			return PrimitiveHelper.USignIntegralToString(ff);
		}
	}
}
