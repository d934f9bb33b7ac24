/*
 * Defines the exception root, which keeps an optional message and prints it after the base text,
 * and argument exceptions that pass their one string up as that message.
 */
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	public class Exception : Object
	{
		string message;

		public Exception()
		{
		}

		public Exception(string message)
		{
			this.message = message;
		}

		public virtual string Message
		{
			get { return message; }
		}

		/// <summary>
		/// The type's full name, then the message.
		/// </summary>
		public override string ToString()
		{
			// With no message the text ends in ": ", because the model's Concat counts a null part
			// as empty.
			return base.ToString() + ": " + Message;
		}
	}

	[Builtin]
	public class ArgumentException : Exception
	{
		public ArgumentException(string message) : base(message)
		{
		}
	}

	[Builtin]
	public class ArgumentNullException : ArgumentException
	{
		/// <summary>
		/// The parameter name becomes the message, so Message returns the name itself.
		/// </summary>
		public ArgumentNullException(string paramName) : base(paramName)
		{
		}
	}

	[Builtin]
	public class ArgumentOutOfRangeException : ArgumentException
	{
		public ArgumentOutOfRangeException(string paramName) : base(paramName)
		{
		}
	}
}
