/*
 * Settings for XML writing that hold a single indentation flag, read and set through Indent.
 */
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
		/// Indent starts false.
		/// </summary>
		public bool Indent
		{
			get { return indent; }
			set { indent = value; }
		}
	}
}
