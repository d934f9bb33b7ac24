using CSharpLibs.Annotations;

namespace System.IO
{
	[Builtin]
	public class StreamReader : TextReader
	{
		Stream stream;
		int nextchar;
		
		public StreamReader(Stream strm)
		{
			stream = strm;
			nextchar = stream.ReadByte();
		}
		
		public StreamReader(string path)
		{
			stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
			nextchar = stream.ReadByte();
		}
		
		public override void Close()
		{
			if (stream != null) {
				var tmp = stream;
				stream = null;
				tmp.Close();
			}
		}
		
		public override int Peek()
		{
			return nextchar;
		}
		
		public override int Read()
		{
			int res = nextchar;
			if (res != -1)
				nextchar = stream.ReadByte();
			return res;
		}
		
		public override int Read(char[] buffer, int index, int count)
		{
			int res = 0;
			do {
				int ch = Read();
				if (ch == -1) return res;
				buffer[index+res++] = (char)ch;
			} while (res < count);
			return res;
		}
		
		public override string ReadLine()
		{
			var sb = new System.Text.StringBuilder();
			while (true) {
				int ch = Read();
				switch (ch) {
					case -1:
						if (sb.Length > 0) return sb.ToString();
						return null;
					case 13:
					case 10:
						if (ch == 13 && Peek() == 10) Read();
						return sb.ToString();
					default:
						sb.Append((char)ch);
						break;
				}
			}
		}
		
		public override string ReadToEnd()
		{
			char[] data = new char[4096];
			int tr;
			var sb = new System.Text.StringBuilder();
			while ((tr = Read(data, 0, data.Length)) != 0) sb.Append(data, tr);
			return sb.ToString();
		}
	}
}
