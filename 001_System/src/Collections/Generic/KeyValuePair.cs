/*
 * Key/value pair whose constructor and accessors carry builtin semantics tags, while their C#
 * bodies only assign and return default values.
 */
using CSharpLibs.Annotations;
using System.Runtime.InteropServices;

namespace System.Collections.Generic
{
	[StructLayout(LayoutKind.Auto)]
	[Builtin]
	[KeyValPair]
	public struct KeyValuePair<K, V> {
		K key;
		V value;

		[BuiltinMethod]
		[BuiltinSemantics("init_keyvalpair")]
		public KeyValuePair (K key, V value)
			{this.key = default(K); this.value = default(V);}

		public K Key {
			[BuiltinMethod]
			[BuiltinSemantics("get_key")]
			get {return default(K);}
		}

		public V Value {
			[BuiltinMethod]
			[BuiltinSemantics("get_value")]
			get {return default(V);}
		}
	}
}
