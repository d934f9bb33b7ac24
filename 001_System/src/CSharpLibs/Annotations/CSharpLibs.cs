/*
 * Declares marker attributes for constructors, methods and properties;
 * DoNotClearCollectionPosition alone leaves out constructors. Only two carry data:
 * BuiltinSemantics keeps a CallTarget string and UsedModStatics keeps a Mod string. The rest have
 * no members, so their meaning comes only from where they are placed. In the collection classes,
 * BuiltinSemantics is paired with BuiltinMethod on members whose C# bodies are empty or return a
 * constant. DoNotClearCollectionPosition is put on adders, setters and probe helpers, and the
 * Enumerator* and CollectionGetterIndex markers go on MoveNext, Current and the indexer getter.
 */
using System;

namespace CSharpLibs.Annotations {
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
    public class BuiltinMethodAttribute: Attribute {
        public BuiltinMethodAttribute() { }
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
    public class BuiltinSemanticsAttribute: Attribute {
        /// <summary>
        /// Set only by the constructor; the shown uses pass an operation name such as "list_add" or
        /// "hashset_clear".
        /// </summary>
        public string CallTarget = null;
        public BuiltinSemanticsAttribute(string str) { CallTarget = str; }
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
    public class UsedModStaticsAttribute: Attribute {
        /// <summary>
        /// Holds the single string given at construction; nothing here reads it.
        /// </summary>
        public string Mod;
        public UsedModStaticsAttribute(string sv) { Mod = sv; }
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
    public class TypePatchNeededAttribute: Attribute {
        public TypePatchNeededAttribute() {}
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
    public class EnumeratorAdvanceAttribute: Attribute {
        public EnumeratorAdvanceAttribute() {}
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
    public class EnumeratorGetterSimpleContainerAttribute: Attribute {
        public EnumeratorGetterSimpleContainerAttribute() {}
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
    public class EnumeratorGetterDictionaryAttribute: Attribute {
        public EnumeratorGetterDictionaryAttribute() {}
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
    public class EnumeratorGetterDictionaryKeysAttribute: Attribute {
        public EnumeratorGetterDictionaryKeysAttribute() {}
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
    public class EnumeratorGetterDictionaryValuesAttribute: Attribute {
        public EnumeratorGetterDictionaryValuesAttribute() {}
    }

    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property)]
    public class CollectionGetterIndexAttribute: Attribute {
        public CollectionGetterIndexAttribute() {}
    }

    /// <summary>
    /// Unlike the other markers, this one cannot be placed on constructors.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class DoNotClearCollectionPositionAttribute: Attribute {
        public DoNotClearCollectionPositionAttribute() {}
    }
}
