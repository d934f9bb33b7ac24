using System;
using CSharpLibs.Annotations;

namespace System.IO
{
	[Builtin]
	[BuiltinImplementation]
	public class FileStream : Stream, IDisposable
	{
    	private string fpath;
    	private FileMode fmode;
    	private FileAccess faccess;
    	private FileShare fshare;
    	
    	private int state;
    	
		public FileStream(string path, FileMode mode)
    	{
    		fmode = mode;
    		faccess = mode == FileMode.Append ? FileAccess.Write : FileAccess.ReadWrite;
    		fpath = path;
    		InitialiseFileStream(path);
    	}
    	
		public FileStream(string path, FileMode mode, FileAccess access, FileShare share)
    	{
    		fmode = mode;
    		faccess = access;
    		fshare = share;
    		fpath = path;
    		InitialiseFileStream(path);
    	}
    	
   		[BuiltinMethod][BuiltinSemantics("filestream_init")][UsedModStatics("System.ExternalState.fsstate")]
    	private void InitialiseFileStream(string path)
    	{
    	}
    	
        [BuiltinMethod][BuiltinSemantics("filestream_close")][UsedModStatics("System.ExternalState.fsstate")]
        public override void Close()
        {
        }
        
        [BuiltinMethod][BuiltinSemantics("filestream_read")][UsedModStatics("System.ExternalState.fsstate")]
        public override int Read(byte[] array, int offset, int count)
        {
        	return -1;
        }
        
        public override int ReadByte()
        {
        	byte[] arr = new byte[1];
			if (Read(arr, 0, 1) == 0) return -1;
			return arr[0];
        }
        
        [BuiltinMethod][BuiltinSemantics("filestream_seek")][UsedModStatics("System.ExternalState.fsstate")]
        public override long Seek(long offset, SeekOrigin origin)
        {
        	return -1;
        }
        
        [BuiltinMethod][BuiltinSemantics("filestream_write")][UsedModStatics("System.ExternalState.fsstate")]
        public override void Write(byte[] buffer, int offset, int count)
        {
        }
        
        public override void WriteByte(byte value)
        {
			byte[] arr = new byte[1];
			arr[0] = value;
			Write(arr, 0, 1);
        }
        
        public override long Length {
        	[BuiltinMethod][BuiltinSemantics("filestream_length")][UsedModStatics("System.ExternalState.fsstate")]
        	get { return -1; }
        }
	}
}
