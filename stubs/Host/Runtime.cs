// Stand-in for the analysis tool that reads 001_System: it runs the code concretely instead of
// analysing it. This file holds the type system: closed types, fields, statics, dispatch, calls.
using Mono.Cecil;

namespace Host;

/// <summary>Loads assemblies from the program's own folder only.</summary>
sealed class FolderResolver : IAssemblyResolver
{
    readonly string dir;
    readonly Dictionary<string, AssemblyDefinition> loaded = new();
    public FolderResolver(string dir) { this.dir = dir; }

    public AssemblyDefinition Resolve(AssemblyNameReference name) => Resolve(name, new ReaderParameters());

    /// <summary>Cecil names the core library mscorlib where a module does not define it: that is
    /// the model's System.</summary>
    public AssemblyDefinition Resolve(AssemblyNameReference name, ReaderParameters parameters)
    {
        string file = name.Name == "mscorlib" ? "System" : name.Name;
        if (!loaded.TryGetValue(file, out var a))
        {
            string path = Path.Combine(dir, file + ".dll");
            if (!File.Exists(path)) throw new AssemblyResolutionException(name);
            a = AssemblyDefinition.ReadAssembly(path, new ReaderParameters { AssemblyResolver = this });
            loaded[file] = a;
        }
        return a;
    }

    public void Dispose() { }
}

partial class Runtime
{
    readonly Dictionary<string, RType> types = new();
    readonly Dictionary<string, Ctx> ctxs = new();
    readonly Dictionary<TypeDefinition, List<FieldDefinition>> layouts = new();
    readonly Dictionary<FieldDefinition, int> fieldIndex = new();
    readonly Dictionary<(RType, MethodDefinition, RType), (MethodDefinition, RType)> dispatch = new();
    readonly Dictionary<(TypeDefinition, string), int> namedFields = new();
    readonly ModuleDefinition corlib;

    public Runtime(ModuleDefinition corlib) { this.corlib = corlib; }

    public RType CorType(string fullName, params RType[] args) => Get(corlib.GetType(fullName), args);

    public RType Get(TypeDefinition def, RType[] args)
    {
        string key = def.FullName + (args.Length == 0 ? "" : "<" + string.Join(",", args.Select(a => a.Key)) + ">");
        if (!types.TryGetValue(key, out var t))
        {
            t = new RType { Def = def, Args = args, Key = key };
            t.Ctx = new Ctx { Type = t, MArgs = Array.Empty<RType>() };
            types[key] = t;
        }
        return t;
    }

    public RType ArrayOf(RType elem)
    {
        string key = elem.Key + "[]";
        if (!types.TryGetValue(key, out var t))
            types[key] = t = new RType { Elem = elem, Key = key, Def = corlib.GetType("System.Array") };
        return t;
    }

    public Ctx CtxOf(RType type, RType[] margs)
    {
        if (margs.Length == 0) return type.Ctx;
        string key = type.Key + "|" + string.Join(",", margs.Select(a => a.Key));
        if (!ctxs.TryGetValue(key, out var c)) ctxs[key] = c = new Ctx { Type = type, MArgs = margs };
        return c;
    }

    public RType Resolve(TypeReference tr, Ctx ctx)
    {
        switch (tr)
        {
            case GenericParameter gp:
                return gp.Type == GenericParameterType.Method ? ctx.MArgs[gp.Position] : ctx.Type.Args[gp.Position];
            case ByReferenceType br: return Resolve(br.ElementType, ctx);
            case ArrayType at: return ArrayOf(Resolve(at.ElementType, ctx));
            case IModifierType mt: return Resolve(mt.ElementType, ctx);
            case GenericInstanceType git:
                return Get(git.ElementType.Resolve(), git.GenericArguments.Select(a => Resolve(a, ctx)).ToArray());
            default:
                var def = tr.Resolve() ?? throw new InvalidOperationException("cannot resolve " + tr.FullName);
                return Get(def, Array.Empty<RType>());
        }
    }

    public RType BaseOf(RType t)
    {
        if (t.IsArray) return CorType("System.Object");
        return t.Def.BaseType == null ? null : Resolve(t.Def.BaseType, t.Ctx);
    }

    public IEnumerable<RType> InterfacesOf(RType t)
    {
        if (t.IsArray) yield break;
        foreach (var i in t.Def.Interfaces)
        {
            var it = Resolve(i.InterfaceType, t.Ctx);
            yield return it;
            foreach (var j in InterfacesOf(it)) yield return j;
        }
    }

    public bool IsAssignable(RType from, RType to)
    {
        if (from == to || to.Key == "System.Object") return true;
        if (to.IsArray) return from.IsArray && (from.Elem == to.Elem || !from.Elem.IsValueType && IsAssignable(from.Elem, to.Elem));
        for (var t = from; t != null; t = BaseOf(t))
        {
            if (t == to) return true;
            if (to.IsInterface && InterfacesOf(t).Contains(to)) return true;
        }
        return false;
    }

    public RType TypeOf(object o) => o switch
    {
        Obj x => x.Type,
        Arr a => a.Type,
        Boxed b => b.Type,
        Del d => d.Type,
        string => CorType("System.String"),
        StructValue s => s.Type,
        _ => throw new InvalidOperationException("no type for " + o),
    };

    public object Default(RType t)
    {
        if (!t.IsValueType) return null;
        switch (t.Def.FullName)
        {
            case "System.Int32": return 0;
            case "System.Boolean": return false;
            case "System.Char": return '\0';
            case "System.Byte": return (byte)0;
            case "System.SByte": return (sbyte)0;
            case "System.Int16": return (short)0;
            case "System.UInt16": return (ushort)0;
            case "System.UInt32": return 0u;
            case "System.Int64": case "System.IntPtr": case "System.UIntPtr": return 0L;
            case "System.UInt64": return 0ul;
            case "System.Single": return 0f;
            case "System.Double": return 0d;
        }
        if (t.Def.IsEnum) return Default(Resolve(t.Def.Fields.First(f => !f.IsStatic).FieldType, t.Ctx));
        return new StructValue { Type = t, Fields = NewFields(t) };
    }

    List<FieldDefinition> Layout(TypeDefinition td)
    {
        if (!layouts.TryGetValue(td, out var l))
        {
            l = td.BaseType != null ? new List<FieldDefinition>(Layout(td.BaseType.Resolve())) : new();
            l.AddRange(td.Fields.Where(f => !f.IsStatic));
            layouts[td] = l;
        }
        return l;
    }

    public object[] NewFields(RType t)
    {
        if (t.Template == null)
        {
            var chain = new List<RType>();
            for (var c = t; c != null; c = BaseOf(c)) chain.Insert(0, c);
            t.Template = chain.SelectMany(c => c.Def.Fields.Where(f => !f.IsStatic).Select(f => Default(Resolve(f.FieldType, c.Ctx)))).ToArray();
        }
        var fields = (object[])t.Template.Clone();
        for (int i = 0; i < fields.Length; i++)
            if (fields[i] is StructValue s) fields[i] = s.Clone();
        return fields;
    }

    public int FieldIndex(FieldDefinition fd)
    {
        if (!fieldIndex.TryGetValue(fd, out int i))
            fieldIndex[fd] = i = fd.IsStatic ? fd.DeclaringType.Fields.Where(f => f.IsStatic).ToList().IndexOf(fd) : Layout(fd.DeclaringType).IndexOf(fd);
        return i;
    }

    /// <summary>The slot of a field that only primitives write, found by its name.</summary>
    public int NamedField(RType t, string name)
    {
        if (!namedFields.TryGetValue((t.Def, name), out int i))
            namedFields[(t.Def, name)] = i = Layout(t.Def).FindIndex(f => f.Name == name);
        return i;
    }

    public object[] StaticsOf(RType t)
    {
        if (t.Statics == null)
        {
            t.Statics = t.Def.Fields.Where(f => f.IsStatic).Select(f => f.HasConstant ? f.Constant : Default(Resolve(f.FieldType, t.Ctx))).ToArray();
        }
        if (!t.CctorStarted)
        {
            t.CctorStarted = true;
            var cctor = t.Def.Methods.FirstOrDefault(m => m.IsConstructor && m.IsStatic);
            if (cctor != null) Invoke(cctor, t.Ctx, Array.Empty<object>());
        }
        return t.Statics;
    }

    public object Alloc(RType t) => new Obj { Type = t, Fields = NewFields(t) };

    public object Box(object v, RType t)
    {
        if (!t.IsValueType) return v;
        if (t.Def.FullName == "System.Nullable`1")
        {
            var n = (StructValue)v;
            return Values.ToInt(Values.Load(n.Fields[0])) == 0 ? null : Box(Values.Load(n.Fields[1]), t.Args[0]);
        }
        var b = new Boxed { Type = t };
        b.Slot[0] = Values.Coerce(v is StructValue s ? s.Clone() : v, Default(t));
        return b;
    }

    public object Unbox(object o, RType t)
    {
        if (t.IsValueType && t.Def.FullName == "System.Nullable`1")
        {
            var n = (StructValue)Default(t);
            if (o != null) { n.Fields[0] = true; n.Fields[1] = Values.Coerce(Values.Load(((Boxed)o).Slot[0]), n.Fields[1]); }
            return n;
        }
        if (!t.IsValueType) return o;
        return Values.Load(((Boxed)o ?? throw new NullReferenceException()).Slot[0]);
    }

    /// <summary>The method that runs for target on an object of type t: the most derived override
    /// or interface implementation, explicit ones first.</summary>
    public (MethodDefinition, RType) FindOverride(RType t, MethodDefinition target, RType targetDecl)
    {
        var key = (t, target, targetDecl);
        if (dispatch.TryGetValue(key, out var found)) return found;
        for (var c = t; c != null; c = BaseOf(c))
        {
            var td = c.Def;
            foreach (var m in td.Methods)
                if (m.HasOverrides && m.Overrides.Any(o => o.Resolve() == target && Resolve(o.DeclaringType, c.Ctx) == targetDecl))
                    return dispatch[key] = (m, c);
            if (!target.DeclaringType.IsInterface && td == target.DeclaringType) return dispatch[key] = (target, c);
            foreach (var m in td.Methods)
                if (m.Name == target.Name && !m.IsStatic && m.IsVirtual && SameParams(m, c.Ctx, target, targetDecl.Ctx))
                    return dispatch[key] = (m, c);
        }
        throw new MissingMethodException(t.ClrName + "." + target.Name);
    }

    bool SameParams(MethodDefinition a, Ctx ca, MethodDefinition b, Ctx cb)
    {
        if (a.Parameters.Count != b.Parameters.Count || a.GenericParameters.Count != b.GenericParameters.Count) return false;
        if (a.GenericParameters.Count > 0) return true;
        for (int i = 0; i < a.Parameters.Count; i++)
            if (Resolve(a.Parameters[i].ParameterType, ca) != Resolve(b.Parameters[i].ParameterType, cb)) return false;
        return true;
    }

    public (MethodDefinition, Ctx) ResolveMethod(MethodReference mr, Ctx ctx)
    {
        var decl = Resolve(mr.DeclaringType, ctx);
        var md = mr.Resolve() ?? throw new MissingMethodException(mr.FullName);
        var margs = mr is GenericInstanceMethod gim ? gim.GenericArguments.Select(a => Resolve(a, ctx)).ToArray() : Array.Empty<RType>();
        return (md, CtxOf(decl, margs));
    }

    /// <summary>A virtual call: this decides the method by the receiver's runtime type.</summary>
    public object CallVirtual(MethodDefinition md, Ctx ctx, object[] args)
    {
        var self = args[0] is Ref r ? r.Get() : args[0];
        if (!md.IsVirtual || self == null) return Invoke(md, ctx, args);
        var rt = TypeOf(self);
        var (m, at) = FindOverride(rt, md, ctx.Type);
        if (rt.IsValueType && self is Boxed b && m.DeclaringType.IsValueType) args[0] = new Ref(b.Slot, 0);
        return Invoke(m, CtxOf(at, ctx.MArgs), args);
    }

    /// <summary>Calls a virtual method on a value that a constrained. prefix points at.</summary>
    public object CallConstrained(RType c, MethodDefinition md, Ctx ctx, object[] args)
    {
        var r = (Ref)args[0];
        if (!c.IsValueType) { args[0] = r.Get(); return CallVirtual(md, ctx, args); }
        var (m, at) = FindOverride(c, md, ctx.Type);
        if (m.DeclaringType != c.Def) args[0] = Box(Values.Load(r.Get()), c);
        return Invoke(m, CtxOf(at, ctx.MArgs), args);
    }

    public static string Semantics(MethodDefinition md, string attr) =>
        md.CustomAttributes.FirstOrDefault(a => a.AttributeType.Name == attr) is { } a
            ? (a.ConstructorArguments.Count > 0 ? (string)a.ConstructorArguments[0].Value : "") : null;

    /// <summary>The class the TypePatch table names for T.</summary>
    RType TypePatch(MethodDefinition md, RType t)
    {
        bool equality = md.DeclaringType.Name.StartsWith("EqualityComparer");
        string cls;
        if (t.IsValueType && t.Def.FullName == "System.Nullable`1")
            return CorType("System.Collections.Generic." + (equality ? "NullableEqualityComparer`1" : "NullableComparer`1"), t.Args[0]);
        if (!equality) cls = t.IsValueType ? "StructComparer`1" : "ObjectComparer`1";
        else
        {
            bool weq = false, overrides = false;
            for (var c = t; c != null && c.Key != "System.Object" && c.Key != "System.ValueType"; c = BaseOf(c))
            {
                weq |= c.Def.Interfaces.Any(i => Resolve(i.InterfaceType, c.Ctx).Def.FullName == "System.IEquatable`1");
                overrides |= c.Def.Methods.Any(m => m.Name == "Equals" && m.IsVirtual && m.Parameters.Count == 1 && m.Parameters[0].ParameterType.FullName == "System.Object");
            }
            cls = t.IsValueType
                ? (weq ? "StructEqualityComparerWEQ`1" : overrides ? "StructEqualityComparer`1" : "StructEqualityComparerDefaultByValue`1")
                : (weq ? "ObjectEqualityComparerWEQ`1" : overrides ? "ObjectEqualityComparer`1" : "ObjectEqualityComparerDefaultByRef`1");
        }
        return CorType("System.Collections.Generic." + cls, t);
    }

    public object Invoke(MethodDefinition md, Ctx ctx, object[] args)
    {
        var prim = Semantics(md, "BuiltinSemanticsAttribute");
        if (prim != null && Semantics(md, "BuiltinMethodAttribute") != null)
            return Values.Load(Primitive(prim, md, ctx, args));
        if (Semantics(md, "TypePatchNeededAttribute") != null)
        {
            var target = TypePatch(md, ctx.Type.Args[0]);
            return Invoke(target.Def.Methods.First(x => x.Name == md.Name), target.Ctx, args);
        }
        if (md.IsStatic || md.IsConstructor) StaticsOf(ctx.Type);
        if (!md.HasBody)
        {
            if (md.Name == "Invoke" && args[0] is Del d)
            {
                var rest = args.Skip(1);
                var fa = d.Fn.Method.IsStatic ? rest.ToArray() : rest.Prepend(d.Target).ToArray();
                if (!d.Fn.Method.IsStatic && d.Fn.Method.IsVirtual) return CallVirtual(d.Fn.Method, d.Fn.Ctx, fa);
                return Invoke(d.Fn.Method, d.Fn.Ctx, fa);
            }
            throw new MissingMethodException("no body: " + md.FullName);
        }
        return new Frame(this, md, ctx, args).Run();
    }
}
