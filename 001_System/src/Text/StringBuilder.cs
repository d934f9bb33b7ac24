/*
 * Adds string and char appends to StringBuilder. Each pushes characters onto contents and returns
 * the builder, so calls can be chained.
 */
using System;

namespace System.Text
{
	public partial class StringBuilder
	{
		/// <summary>
		/// A null string appends nothing.
		/// </summary>
		public StringBuilder Append(string value)
		{
			if (value == null) return this;
			for (int i=0; i < value.Length; i++)
				contents.Add(value[i]);
			return this;
		}

		public StringBuilder Append(char value)
		{
			contents.Add(value);
			return this;
		}
	}
}
