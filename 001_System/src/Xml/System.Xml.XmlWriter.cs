using System;
using System.IO;
using CSharpLibs.Annotations;

namespace System.Xml
{
 [Builtin]
 public class XmlWriter : Object, IDisposable
 {
 	private TextWriter writer=null;
 	private string[] scopeinfo;
 	private int depth=0;

 	public XmlWriter() {
 		scopeinfo=new string[20];
 		depth=0;
 	}


 	private static string XmlEncode(string s) {
 		s=s.Replace("&","&amp;");
 		s=s.Replace("\"","&quot;");
 		s=s.Replace("'","&apos;");
 		s=s.Replace("<","&lt;");
 		s=s.Replace(">","&gt;");
 		return s;
  	}


  	public void Close() {
 		if (writer!=null) {
 			writer.Close();
 			writer=null;
 		}
  	}

 	public static XmlWriter Create(TextWriter output, XmlWriterSettings settings)  {
 		XmlWriter result=new XmlWriter();
 		result.writer=output;
 		return result;
 	}

 	public void Dispose() {
 		Close();
 	}

 	public void Flush() {
 		if (writer!=null)
 			writer.Flush();
 	}

 	public void WriteAttributeString(string localName, string value) {
 		writer.Write(" ");
 		writer.Write(localName);
 		writer.Write("=");
 		writer.Write("\""+XmlEncode(value)+"\"");
 	}

 	public void WriteCData(string text) {
 		writer.Write("<![CDATA[");
 		writer.Write(text);
 		writer.Write("]]>");
 	}

 	public void WriteElementString(string localName, string value) {
 		WriteStartElement(localName);
 		WriteString(value);
 		WriteEndElement();
 	}

 	public void WriteEndAttribute() {
 		writer.Write("\"");
 	}

 	public void WriteEndDocument() {
 		writer.Write("</document>");
 	}

 	public void WriteEndElement() {
 		string name=scopeinfo[depth];
 		scopeinfo[depth]=null;
 		depth-=1;
 		writer.Write("</"+name+">");
 	}

 	public void WriteName(string name) {
 		writer.Write(name);
 	}

 	public void WriteStartAttribute(string localName) {
 		writer.Write(localName+"=\"");
 	}

 	public void WriteStartDocument() {
 		writer.Write("<document>");
 	}

 	public void WriteStartDocument(bool b) {
 		writer.Write("<document>");
 	}

 	public void WriteStartElement(string localName) {
 		depth+=1;
 		scopeinfo[depth]=localName;
 		writer.Write("<"+localName+">");
 	}

 	public void WriteRaw(string value) {
 		writer.Write(value);
 	}

 	public void WriteString(string value) {
 		writer.Write(XmlEncode(value));
 	}

 	public void WriteValue(string value) {
 		writer.Write(XmlEncode(value));
 	}
 }
}
