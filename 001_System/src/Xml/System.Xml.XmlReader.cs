using System;
using System.IO;
using CSharpLibs.Annotations;

namespace System.Xml
{
 [Builtin]
 public class XmlReaderSettings : Object
 {
 	private bool ignorecomments=false;
 	private bool ignorewhitespace=false;

 	public XmlReaderSettings() {
 	}
 	public bool get_IgnoreComments() {
 		return ignorecomments;
 	}
 	public void set_IgnoreComments(bool value) {
 		ignorecomments=value;
 	}

 	public bool get_IgnoreWhitespace() {
 		return ignorewhitespace;
 	}
 	public void set_IgnoreWhitespace(bool value) {
 		ignorewhitespace=value;
 	}
 }

 [Builtin]
 public class XmlReader : Object, IDisposable
 {
  	private TextReader rrs=null;

 	private XmlReader() {
 	}

 	public void Close() {
 		if (rrs!=null) {
 			rrs.Close();
 			rrs=null;
 		}
 	}

 	public bool get_IsEmptyElement() {
 		return (rrs.Peek()==0);
 	}

 	public string get_Name() {
 		return rrs.ReadLine();
 	}

 	public static XmlReader Create(TextReader input, XmlReaderSettings settings) {
 		XmlReader rrr=new XmlReader();
 		rrr.rrs=input;
 		return rrr;
 	}
 	public void Dispose() {
 		Close();
 	}
 	public string GetAttribute(string name) {
 		return rrs.ReadLine();

 	}

 	public bool IsStartElement() {
 		return (rrs.Peek()==1);
 	}

 	public bool IsStartElement(string name) {
 		return (rrs.ReadLine().Equals(name));
 	}

 	public string ReadContentAsString() {
 		return rrs.ReadLine();
 	}

 	public void ReadEndElement() {
 		rrs.Read();
 	}

 	public void ReadStartElement() {
 		rrs.Read();
 	}

 	public void ReadStartElement(string name) {
 		rrs.Read();
 	}

 	public string ReadString() {
 		return rrs.ReadLine();
 	}

 }
}
