// Stand-in for the analysis tool that reads 001_System: it runs the code concretely instead of
// analysing it. This file holds the runtime's values and types.
using Mono.Cecil;

namespace Host;

/// <summary>A closed type: a definition with its type arguments, or an array of an element type.</summary>
sealed class RType
{
    public TypeDefinition Def;
    public RType[] Args = Array.Empty<RType>();
    public RType Elem;
    public string Key;
    public Ctx Ctx;
    public object[] Statics;
    public bool CctorStarted;
    public object[] Template;
    public bool IsArray => Elem != null;
    public bool IsValueType => Elem == null && Def.IsValueType;
    public bool IsInterface => Elem == null && Def.IsInterface;

    /// <summary>The name as .NET prints it: Outer+Inner, List`1[System.Int32], Int32[].</summary>
    public string ClrName => IsArray ? Elem.ClrName + "[]"
        : Def.FullName.Replace('/', '+') + (Args.Length == 0 ? "" : "[" + string.Join(",", Args.Select(a => a.ClrName)) + "]");
}

/// <summary>What a frame knows of generics: its type with arguments, and the method's own arguments.</summary>
sealed class Ctx
{
    public RType Type;
    public RType[] MArgs;
}

abstract class HObj
{
    static int next;
    public readonly int Id = ++next;
}

sealed class Obj : HObj
{
    public RType Type;
    public object[] Fields;
    public object Native;
}

sealed class Arr : HObj
{
    public RType Type;
    public object[] Items;
}

/// <summary>A boxed value; its one slot holds the value so that a pointer can reach it.</summary>
sealed class Boxed : HObj
{
    public RType Type;
    public object[] Slot = new object[1];
}

sealed class Del : HObj
{
    public RType Type;
    public object Target;
    public FnPtr Fn;
}

sealed class FnPtr
{
    public MethodDefinition Method;
    public Ctx Ctx;
}

/// <summary>An unboxed struct: copied whenever it is loaded.</summary>
sealed class StructValue
{
    public RType Type;
    public object[] Fields;

    public StructValue Clone()
    {
        var f = (object[])Fields.Clone();
        for (int i = 0; i < f.Length; i++)
            if (f[i] is StructValue s) f[i] = s.Clone();
        return new StructValue { Type = Type, Fields = f };
    }
}

/// <summary>A managed pointer: one slot of a local, argument, field, array element, static or box.</summary>
sealed class Ref
{
    public object[] Slots;
    public int Index;
    public Ref(object[] slots, int index) { Slots = slots; Index = index; }
    public object Get() => Slots[Index];
    public void Set(object v) => Slots[Index] = Values.Coerce(v, Slots[Index]);
}

sealed class ManagedException : Exception
{
    public readonly object Thrown;
    public ManagedException(object thrown) { Thrown = thrown; }
}

sealed class ExitException : Exception
{
    public readonly int Code;
    public ExitException(int code) { Code = code; }
}

static class Values
{
    /// <summary>A stored value as the evaluation stack holds it: int, long, double or a reference.</summary>
    public static object Load(object v) => v switch
    {
        bool b => b ? 1 : 0,
        char c => (int)c,
        byte b => (int)b,
        sbyte b => (int)b,
        short s => (int)s,
        ushort s => (int)s,
        uint u => unchecked((int)u),
        ulong u => unchecked((long)u),
        float f => (double)f,
        StructValue s => s.Clone(),
        _ => v,
    };

    /// <summary>A stack value converted to the kind of the value its slot already holds.</summary>
    public static object Coerce(object v, object current) => current switch
    {
        int => ToInt(v),
        bool => ToInt(v) != 0,
        char => unchecked((char)ToInt(v)),
        byte => unchecked((byte)ToInt(v)),
        sbyte => unchecked((sbyte)ToInt(v)),
        short => unchecked((short)ToInt(v)),
        ushort => unchecked((ushort)ToInt(v)),
        uint => unchecked((uint)ToLong(v)),
        long => ToLong(v),
        ulong => unchecked((ulong)ToLong(v)),
        float => (float)ToDouble(v),
        double => ToDouble(v),
        _ => v,
    };

    public static int ToInt(object v) => v switch
    {
        int i => i,
        long l => unchecked((int)l),
        double d => (int)d,
        _ => Convert.ToInt32(Load(v)),
    };

    public static long ToLong(object v) => v switch
    {
        int i => i,
        long l => l,
        double d => (long)d,
        _ => Convert.ToInt64(Load(v)),
    };

    public static double ToDouble(object v) => v switch
    {
        int i => i,
        long l => l,
        double d => d,
        _ => Convert.ToDouble(Load(v)),
    };
}
