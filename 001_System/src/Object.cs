/*
 * Roots the type hierarchy. Object has reference equality and builtin members for hashing, text
 * and cloning. ValueType overrides equality and hashing, and Enum sits beneath it. There is also a
 * Boolean struct with one marked value field, and three empty marker interfaces.
 */
using CSharpLibs.Annotations;

namespace System
{
	[Builtin]
	public class Object
	{
		public Object()
		{
		}

		public virtual bool Equals(object obj)
		{
			// Compares references, so two distinct objects with the same contents are unequal
			// unless a subclass overrides this, as String does.
			return this == obj;
		}

		[BuiltinMethod]
		[BuiltinSemantics("object_gethashcode")]
		public virtual int GetHashCode()
		{
			return -1;
		}

		[BuiltinMethod]
		[BuiltinSemantics("object_tostring")]
		public virtual string ToString()
		{
			return null;
		}

		[BuiltinMethod]
		[BuiltinSemantics("object_memberwiseclone")]
		protected object MemberwiseClone()
		{
			return null;
		}
	}

	[Builtin]
	public abstract class ValueType : Object
	{
		protected ValueType()
		{
		}

		[BuiltinMethod]
		[BuiltinSemantics("valuetype_equals")]
		public override bool Equals(object obj)
		{
			return false;
		}

		[BuiltinMethod]
		[BuiltinSemantics("valuetype_gethashcode")]
		public override int GetHashCode()
		{
			return -1;
		}
	}

	[Builtin]
	public abstract class Enum : ValueType
	{
		protected Enum()
		{
		}
	}

	[Builtin]
	[System.Runtime.InteropServices.StructLayoutAttribute(System.Runtime.InteropServices.LayoutKind.Auto)]
	public struct Boolean
	{
		[DummyPrimitiveField]
		bool m_value;
	}

	[Builtin]
	public interface IAsyncResult
	{
	}

	[Builtin]
	public interface ISignIntegralValue
	{
	}

	[Builtin]
	public interface IUSignIntegralValue
	{
	}
}
