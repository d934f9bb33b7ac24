using System;
using System.Collections.Generic;
using CSharpLibs.Annotations;

namespace System.Text
{
	[Builtin]
	public partial class StringBuilder : Object
	{
		List<char> contents;
		
		public StringBuilder()
		{
			contents = new List<char>();
		}
		
		public StringBuilder(string s) : this()
		{
			Append(s);
		}
		
		public StringBuilder Append(char[] value, int charCount)
		{
			for (int i=0; i < charCount; i++)
				contents.Add(value[i]);
			return this;
		}
		
		public StringBuilder Append(object o)
		{
			return Append(o.ToString());
		}
		
		public StringBuilder AppendLine()
		{
			return Append("\r\n");
		}
		
		public override string ToString()
		{
			return new String(contents.ToArray());
		}
		
		public int Length
		{
			get { return contents.Count; }
		}
	}
}
