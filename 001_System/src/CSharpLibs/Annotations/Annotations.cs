using System;

namespace CSharpLibs.Annotations {
    ///<summary>
    /// Each primitive type has a single dummy field of some primitive type. They are marked with this attribute.
    ///</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class DummyPrimitiveFieldAttribute : Attribute  {

    }

    ///<summary>
    /// A field may appear in multiple places in a location. In that case it must be marked with this attribute.
    /// The marking is needed to ensure a proper alignment of fields while emitting the prototypes.
    ///</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class MultiLocationFieldAttribute : Attribute  {

    }

    ///<summary>
    /// Used by the runtime to track the cardinality of a collection. Also used when iterating over a collection.
    ///</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CardinalityFieldAttribute : Attribute  {

    }

    /// <summary>
    /// Marks the enumerator field that refers to the collection being iterated, as on
    /// Dictionary.Enumerator.dictionary.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumeratorCollectionFieldAttribute : Attribute  {

    }
}
