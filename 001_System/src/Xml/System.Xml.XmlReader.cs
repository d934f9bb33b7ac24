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
 	public bool IgnoreComments {
 		get { return ignorecomments; }
 		set { ignorecomments=value; }
 	}

 	public bool IgnoreWhitespace {
 		get { return ignorewhitespace; }
 		set { ignorewhitespace=value; }
 	}
 }

 [Builtin]
 public class XmlReader : Object, IDisposable
 {
  	private TextReader reader=null;

 	private XmlReader() {
 	}

 	public void Close() {
 		if (reader!=null) {
 			reader.Close();
 			reader=null;
 		}
 	}

 	public bool IsEmptyElement {
 		get { return (reader.Peek()==0); }
 	}

 	public string Name {
 		get { return reader.ReadLine(); }
 	}

 	public static XmlReader Create(TextReader input, XmlReaderSettings settings) {
 		XmlReader result=new XmlReader();
 		result.reader=input;
 		return result;
 	}
 	public void Dispose() {
 		Close();
 	}
 	public string GetAttribute(string name) {
 		return reader.ReadLine();

 	}

 	public bool IsStartElement() {
 		return (reader.Peek()==1);
 	}

 	public bool IsStartElement(string name) {
 		return (reader.ReadLine().Equals(name));
 	}

 	public string ReadContentAsString() {
 		return reader.ReadLine();
 	}

 	public void ReadEndElement() {
 		reader.Read();
 	}

 	public void ReadStartElement() {
 		reader.Read();
 	}

 	public void ReadStartElement(string name) {
 		reader.Read();
 	}

 	public string ReadString() {
 		return reader.ReadLine();
 	}

 }
}
