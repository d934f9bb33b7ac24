using CSharpLibs.Annotations;
using System;

namespace System.Xml {
	[Builtin]
	public class XmlWriterSettings: Object {
        bool indent = false;

		public XmlWriterSettings ()
		{
		}

		/// <summary>
		/// Indent is exposed through plain get_/set_ methods and starts false.
		/// </summary>
		public bool get_Indent()
		{
			return indent;
		}

		public void set_Indent(bool value)
		{
			indent = value;
		}
	}
}
