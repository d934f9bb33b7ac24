using System.Collections.Generic;
using CSharpLibs.Annotations;

namespace System.IO
{
	[Builtin]
	public static class File
	{
		public static void Copy(string sourceFileName, string destFileName)
		{
			Copy(sourceFileName, destFileName, false);
		}
		
		[BuiltinMethod][UsedModStatics("System.ExternalState.fsstate")][BuiltinSemantics("file_copy")]
		public static void Copy(string sourceFileName, string destFileName, bool overwrite)
		{
		}
		
		public static FileStream Create(string path)
		{
			return new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
		}
		
		[BuiltinMethod][UsedModStatics("System.ExternalState.fsstate")][BuiltinSemantics("file_delete")]
		public static void Delete(string path)
		{
		}
		
		[BuiltinMethod][UsedModStatics("System.ExternalState.fsstate")][BuiltinSemantics("file_exists")]
		public static bool Exists(string path)
		{
			return false;
		}
		
		[BuiltinMethod][UsedModStatics("System.ExternalState.fsstate")][BuiltinSemantics("file_move")]
		public static void Move(string sourceFileName, string destFileName)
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
		
		public static string[] ReadAllLines(string path)
		{
			StreamReader rd = new StreamReader(path);
			var data = new List<string>();
			string line = rd.ReadLine();
			while (line != null) {
				data.Add(line);
				line = rd.ReadLine();
			}
			rd.Close();
			return data.ToArray();
		}
		
		public static string ReadAllText(string path)
		{
			StreamReader rd = OpenText(path);
			string txt = rd.ReadToEnd();
			rd.Close();
			return txt;
		}
		
		public static void WriteAllLines(string path, string[] lines)
		{
			StreamWriter wr = new StreamWriter(path);
			for (int i=0; i < lines.Length; i++)
				wr.WriteLine(lines[i]);
			wr.Close();
		}
		
		public static void WriteAllText(string path, string txt)
		{
			StreamWriter wr = new StreamWriter(path);
			wr.Write(txt);
			wr.Close();
		}
	}
}
