using System;
using System.IO;
using CSharpLibs.Annotations;

namespace System.Xml
{
 [Builtin]
 public class XmlWriter : Object, IDisposable
 {
 	private TextWriter wrs=null;
 	private string[] scopeinfo;
 	private int sil=0;

 	public XmlWriter() {
 		scopeinfo=new string[20];
 		sil=0;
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
 		if (wrs!=null) {
 			wrs.Close();
 			wrs=null;
 		}
  	}

 	public static XmlWriter Create(TextWriter output, XmlWriterSettings settings)  {
 		XmlWriter www=new XmlWriter();
 		www.wrs=output;
 		return www;
 	}

 	public void Dispose() {
 		Close();
 	}

 	public void Flush() {
 		if (wrs!=null)
 			wrs.Flush();
 	}

 	public void WriteAttributeString(string localName, string value) {
 		wrs.Write(" ");
 		wrs.Write(localName);
 		wrs.Write("=");
 		wrs.Write("\""+XmlEncode(value)+"\"");
 	}

 	public void WriteCData(string text) {
 		wrs.Write("<![CDATA[");
 		wrs.Write(text);
 		wrs.Write("]]>");
 	}

 	public void WriteElementString(string localName, string value) {
 		WriteStartElement(localName);
 		WriteString(value);
 		WriteEndElement();
 	}

 	public void WriteEndAttribute() {
 		wrs.Write("\"");
 	}

 	public void WriteEndDocument() {
 		wrs.Write("</document>");
 	}

 	public void WriteEndElement() {
 		string tmp=scopeinfo[sil];
 		scopeinfo[sil]=null;
 		sil-=1;
 		wrs.Write("</"+tmp+">");
 	}

 	public void WriteName(string name) {
 		wrs.Write(name);
 	}

 	public void WriteStartAttribute(string localName) {
 		wrs.Write(localName+"=\"");
 	}

 	public void WriteStartDocument() {
 		wrs.Write("<document>");
 	}

 	public void WriteStartDocument(bool b) {
 		wrs.Write("<document>");
 	}

 	public void WriteStartElement(string localName) {
 		sil+=1;
 		scopeinfo[sil]=localName;
 		wrs.Write("<"+localName+">");
 	}

 	public void WriteRaw(string value) {
 		wrs.Write(value);
 	}

 	public void WriteString(string value) {
 		wrs.Write(XmlEncode(value));
 	}

 	public void WriteValue(string value) {
 		wrs.Write(XmlEncode(value));
 	}
 }
}
