using System.Collections.Generic;
using CSharpLibs.Annotations;

namespace System.IO
{
	[Builtin]
	public static class File
	{
		public static void Copy(string s, string d)
		{
			Copy(s, d, false);
		}
		
		[BuiltinMethod][UsedModStatics("System.ExternalState.fsstate")][BuiltinSemantics("file_copy")]
		public static void Copy(string s, string d, bool flag)
		{
		}
		
		public static FileStream Create(string path)
		{
			return new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
		}
		
		[BuiltinMethod][UsedModStatics("System.ExternalState.fsstate")][BuiltinSemantics("file_delete")]
		public static void Delete(string s)
		{
		}
		
		[BuiltinMethod][UsedModStatics("System.ExternalState.fsstate")][BuiltinSemantics("file_exists")]
		public static bool Exists(string s)
		{
			return false;
		}
		
		[BuiltinMethod][UsedModStatics("System.ExternalState.fsstate")][BuiltinSemantics("file_move")]
		public static void Move(string s, string d)
		{
		}
		
		public static FileStream Open(string path, FileMode mode)
		{
			return new FileStream(path, mode, mode == FileMode.Append ? FileAccess.Write : FileAccess.ReadWrite, FileShare.None);
		}
		
		public static FileStream OpenRead(string path)
		{
			return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
		}
		
		public static StreamReader OpenText(string path)
		{
			return new StreamReader(path);
		}
		
		public static FileStream OpenWrite(string path)
		{
			return new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
		}
		
		public static string[] ReadAllLines(string s)
		{
			StreamReader rd = new StreamReader(s);
			var data = new List<string>();
			string ll = rd.ReadLine();
			while (ll != null) {
				data.Add(ll);
				ll = rd.ReadLine();
			}
			rd.Close();
			return data.ToArray();
		}
		
		public static string ReadAllText(string s)
		{
			StreamReader rd = OpenText(s);
			string txt = rd.ReadToEnd();
			rd.Close();
			return txt;
		}
		
		public static void WriteAllLines(string s, string[] lines)
		{
			StreamWriter rd = new StreamWriter(s);
			for (int i=0; i < lines.Length; i++)
				rd.WriteLine(lines[i]);
			rd.Close();
		}
		
		public static void WriteAllText(string s, string txt)
		{
			StreamWriter rd = new StreamWriter(s);
			rd.Write(txt);
			rd.Close();
		}
	}
}
