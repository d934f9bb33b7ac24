// Stand-in for the analysis tool that reads 001_System: it runs the code concretely instead of
// analysing it. This file gives each [BuiltinSemantics] name of 001_System its meaning.
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using Mono.Cecil;
using static Host.Values;

namespace Host;

/// <summary>A hash table's slots: a stored hash (-1 when empty) and a value each.</summary>
sealed class Table
{
    public int[] Hash;
    public object[] Val;

    public Table(int capacity) { Hash = Enumerable.Repeat(-1, capacity).ToArray(); Val = new object[capacity]; }

    public int Count => Hash.Count(h => h >= 0);

    /// <summary>Places an entry by its stored hash: its home slot, else the next free one, wrapping.</summary>
    public void Place(int hash, object value)
    {
        int pos = hash % Hash.Length;
        while (Hash[pos] >= 0) pos = (pos + 1) % Hash.Length;
        Hash[pos] = hash;
        Val[pos] = value;
    }

    public void Rebuild(int capacity, Func<int, bool> keep)
    {
        var (hash, val) = (Hash, Val);
        (Hash, Val) = (Enumerable.Repeat(-1, capacity).ToArray(), new object[capacity]);
        for (int i = 0; i < hash.Length; i++)
            if (hash[i] >= 0 && keep(i)) Place(hash[i], val[i]);
    }

    public void RemoveAt(int pos)
    {
        Hash[pos] = -1;
        Val[pos] = null;
        for (int j = (pos + 1) % Hash.Length; Hash[j] >= 0; j = (j + 1) % Hash.Length)
        {
            var (h, v) = (Hash[j], Val[j]);
            Hash[j] = -1;
            Val[j] = null;
            Place(h, v);
        }
    }
}

partial class Runtime
{
    const int InitialCapacity = 8;
    static readonly StreamWriter stdout = new(Console.OpenStandardOutput(), new UTF8Encoding(false));
    static StreamReader stdin;
    static int? peeked;
    readonly ConditionalWeakTable<string, object> stringIds = new();
    int nextStringId = 1 << 24;
    readonly Dictionary<string, long> creationTimes = new();

    public void FlushOut() => stdout.Flush();

    static object This(object[] args) => args[0] is Ref r ? r.Get() : args[0];

    static StructValue SV(object o) => o switch { Ref r => (StructValue)r.Get(), Boxed b => (StructValue)b.Slot[0], _ => (StructValue)o };

    void SetNamed(Obj o, string name, object v)
    {
        int i = NamedField(o.Type, name);
        o.Fields[i] = Coerce(v, o.Fields[i]);
    }

    object GetNamed(Obj o, string name) => o.Fields[NamedField(o.Type, name)];

    int Identity(object o) => o switch
    {
        null => 0,
        HObj h => h.Id,
        string s => (int)stringIds.GetValue(s, _ => nextStringId++),
        _ => throw new InvalidOperationException("no identity for " + o),
    };

    static bool ValuesEqual(object a, object b)
    {
        if (a is StructValue x && b is StructValue y)
            return x.Type == y.Type && x.Fields.Zip(y.Fields).All(p => ValuesEqual(p.First, p.Second));
        a = Load(a); b = Load(b);
        // Reference-typed fields other than strings are compared by identity here, whereas .NET's
        // ValueType.Equals calls each field's own Equals, so two structs holding distinct but
        // equal objects are equal in .NET and unequal here.
        return a is int or long or double or string ? Equals(a, b) : ReferenceEquals(a, b);
    }

    int ValueHash(object v)
    {
        v = Load(v);
        switch (v)
        {
            case StructValue s:
                int h = 17;
                foreach (var f in s.Fields) h = unchecked(h * 31 + ValueHash(f));
                return h;
            case int i: return i;
            case long or double: return v.GetHashCode();
            case string str: return str.Aggregate(5381, (acc, c) => unchecked(acc * 33 ^ c));
            default: return Identity(v);
        }
    }

    List<object> ListOf(object self)
    {
        var o = (Obj)self;
        return (List<object>)(o.Native ??= new List<object>());
    }

    ManagedException IOError(string message)
    {
        var t = CorType("System.IO.IOException");
        var ctor = t.Def.Methods.First(m => m.IsConstructor && m.Parameters.Count == 1);
        var o = Alloc(t);
        Invoke(ctor, t.Ctx, new[] { o, message });
        return new ManagedException(o);
    }

    /// <summary>
    /// The names come back sorted by ordinal comparison, whereas .NET's Directory.GetFiles and
    /// Directory.GetDirectories return them in no fixed order.
    /// </summary>
    Arr Strings(IEnumerable<string> items) =>
        new() { Type = ArrayOf(CorType("System.String")), Items = items.OrderBy(s => s, StringComparer.Ordinal).ToArray<object>() };

    static byte[] Bytes(object arr, int offset, int count) =>
        ((Arr)arr).Items.Skip(offset).Take(count).Select(b => unchecked((byte)ToInt(b))).ToArray();

    object Primitive(string name, MethodDefinition md, Ctx ctx, object[] args)
    {
        switch (name)
        {
            case "exit_program": FlushOut(); throw new ExitException(ToInt(args[0]));
            case "monitor_enter": case "monitor_exit": case "havoc_externalstate": case "stdout_init": case "stdin_init": return null;
            case "stdout_writechar": stdout.Write(unchecked((char)ToInt(args[1]))); return null;
            case "stdin_readchar": case "stdin_peekchar":
            {
                FlushOut();
                stdin ??= new StreamReader(Console.OpenStandardInput(), new UTF8Encoding(false));
                // A peeked char is kept until the next read takes it.
                int c = peeked ?? stdin.Read();
                peeked = name == "stdin_peekchar" ? c : null;
                return c;
            }

            case "object_gethashcode": return Identity(This(args));
            case "object_hashcode_static": return Identity(args[0]);
            case "object_equals_staticbyref": return ReferenceEquals(args[0], args[1]);
            case "object_tostring": return TypeOf(This(args)).ClrName;
            case "object_memberwiseclone":
                return This(args) switch
                {
                    Obj o => new Obj { Type = o.Type, Fields = new StructValue { Fields = o.Fields }.Clone().Fields, Native = o.Native },
                    Arr a => new Arr { Type = a.Type, Items = new StructValue { Fields = a.Items }.Clone().Fields },
                    var x => x,
                };
            case "valuetype_equals":
                return args[1] != null && TypeOf(args[1]) == TypeOf(This(args)) && ValuesEqual(((Boxed)This(args)).Slot[0], ((Boxed)args[1]).Slot[0]);
            case "valuetype_gethashcode": return ValueHash(((Boxed)This(args)).Slot[0]);
            case "valuetype_equals_static": return ValuesEqual(args[0], args[1]);
            case "valuetype_hashcode_static": return ValueHash(args[0]);

            case "string_from_chararray": return new string(((Arr)args[1]).Items.Select(c => unchecked((char)ToInt(c))).ToArray());
            case "string_getlength": return ((string)This(args)).Length;
            case "string_getchar": return ((string)This(args))[ToInt(args[1])];
            case "char_is_whitepace": return char.IsWhiteSpace(unchecked((char)ToInt(args[0])));

            case "parse_as_integral": return long.Parse((string)args[0], NumberStyles.Integer, CultureInfo.InvariantCulture);
            case "parse_as_usignintegral": return ulong.Parse((string)args[0], NumberStyles.Integer, CultureInfo.InvariantCulture);
            case "parse_as_floatingpoint": return double.Parse((string)args[0], NumberStyles.Float, CultureInfo.InvariantCulture);
            case "format_integral_as_string": return ToLong(args[0]).ToString(CultureInfo.InvariantCulture);
            case "format_usignintegral_as_string": return unchecked((ulong)ToLong(args[0])).ToString(CultureInfo.InvariantCulture);
            case "format_floatingpoint_as_string": return ToDouble(args[0]).ToString(CultureInfo.InvariantCulture);
            case "format_single_as_string": return ((float)ToDouble(args[0])).ToString(CultureInfo.InvariantCulture);
            case "math_sqrt": return Math.Sqrt(ToDouble(args[0]));
            case "random_init": ((Obj)args[0]).Native = new Random(ToInt(args[1])); return null;
            case "random_next": return ((Random)((Obj)args[0]).Native).Next();
            case "random_nextdouble": return ((Random)((Obj)args[0]).Native).NextDouble();

            case "init_keyvalpair":
            {
                var kv = SV(args[0]);
                kv.Fields[0] = Coerce(args[1], kv.Fields[0]);
                kv.Fields[1] = Coerce(args[2], kv.Fields[1]);
                return null;
            }
            case "get_key": return SV(args[0]).Fields[0];
            case "get_value": return SV(args[0]).Fields[1];

            case "array_getlength": return ((Arr)This(args)).Items.Length;
            case "array_clear":
            {
                var a = (Arr)args[0];
                for (int i = ToInt(args[1]); i < ToInt(args[1]) + ToInt(args[2]); i++) a.Items[i] = Default(a.Type.Elem);
                return null;
            }
            case "array_sort_on":
            {
                var a = (Arr)args[0];
                var old = (object[])a.Items.Clone();
                var order = ((Arr)args[1]).Items;
                for (int i = 0; i < order.Length; i++) a.Items[i] = old[ToInt(order[i])];
                return null;
            }
        }
        if (name.StartsWith("list_") || name == "reverse") return ListPrimitive(name, ctx, args);
        if (name.StartsWith("hashset_") || name.StartsWith("hashet_") || name.StartsWith("dictionary_"))
            return TablePrimitive(name.Substring(name.IndexOf('_') + 1), (Obj)args[0], args);
        // An IOException or UnauthorizedAccessException from the host reaches the program as a new
        // System.IO.IOException that keeps only the message. The program therefore cannot catch
        // UnauthorizedAccessException or a subclass such as FileNotFoundException, as it could in
        // .NET.
        try
        {
            return FilePrimitive(name, md, ctx, args);
        }
        catch (Exception e) when (e is IOException or UnauthorizedAccessException)
        {
            throw IOError(e.Message);
        }
    }

    object ListPrimitive(string name, Ctx ctx, object[] args)
    {
        var self = (Obj)args[0];
        var list = ListOf(self);
        object result = null;
        switch (name)
        {
            case "list_alloc_default": self.Native = new List<object>(); break;
            case "list_add": list.Add(args[1]); break;
            case "list_insert_index": list.Insert(ToInt(args[1]), args[2]); break;
            case "list_make_space":
                for (int i = 0; i < ToInt(args[2]); i++) list.Insert(ToInt(args[1]), Default(ctx.Type.Args[0]));
                break;
            case "list_removeat": list.RemoveAt(ToInt(args[1])); break;
            case "list_removeflags":
            {
                var flags = ((Arr)args[1]).Items;
                var kept = list.Where((_, i) => ToInt(flags[i]) == 0).ToList();
                list.Clear();
                list.AddRange(kept);
                break;
            }
            case "reverse": list.Reverse(); break;
            case "list_sort_on":
            {
                var old = list.ToArray();
                var order = ((Arr)args[1]).Items;
                for (int i = 0; i < order.Length; i++) list[i] = old[ToInt(order[i])];
                break;
            }
            case "list_getcount": result = list.Count; break;
            case "list_getitem": result = list[ToInt(args[1])]; break;
            case "list_setitem":
            {
                int i = ToInt(args[1]);
                if (i >= list.Count) throw new ArgumentOutOfRangeException("index");
                list[i] = args[2];
                break;
            }
            case "list_clear": list.Clear(); break;
            default: throw new MissingMethodException("no primitive " + name);
        }
        SetNamed(self, "card", list.Count);
        return result;
    }

    object TablePrimitive(string op, Obj self, object[] args)
    {
        var t = (Table)(self.Native ??= new Table(InitialCapacity));
        object result = null;
        switch (op)
        {
            case "init": break;
            case "adddirect": t.Hash[ToInt(args[1])] = ToInt(args[2]); t.Val[ToInt(args[1])] = args[3]; break;
            case "clear": t.Rebuild(t.Hash.Length, _ => false); break;
            case "getcount": result = t.Count; break;
            case "gethvalid": result = t.Hash[ToInt(args[1])]; break;
            case "getvalue": result = t.Val[ToInt(args[1])]; break;
            case "resizeasneeded":
                if ((t.Count + 1) * 2 > t.Hash.Length) t.Rebuild(t.Hash.Length * 2, _ => true);
                break;
            case "removeatdirect": t.RemoveAt(ToInt(args[1])); break;
            case "removeatflags":
            {
                var flags = ((Arr)args[1]).Items;
                t.Rebuild(t.Hash.Length, i => ToInt(flags[i]) != 0);
                break;
            }
            default: throw new MissingMethodException("no primitive " + op);
        }
        SetNamed(self, "card", t.Count);
        SetNamed(self, "capacity", t.Hash.Length);
        return result;
    }

    object FilePrimitive(string name, MethodDefinition md, Ctx ctx, object[] args)
    {
        switch (name)
        {
            case "filestream_init":
            {
                var o = (Obj)args[0];
                var path = (string)args[1];
                try
                {
                    // An ArgumentException from the FileStream constructor, as for an invalid
                    // path, reaches the program as an IOException here, whereas .NET's FileStream
                    // throws the ArgumentException itself.
                    o.Native = new FileStream(path, (FileMode)(ToInt(GetNamed(o, "fmode")) + 1),
                        (FileAccess)(ToInt(GetNamed(o, "faccess")) + 1), (FileShare)ToInt(GetNamed(o, "fshare")));
                }
                catch (ArgumentException e) { throw IOError(e.Message + " '" + path + "'"); }
                return null;
            }
            case "filestream_close": ((FileStream)((Obj)args[0]).Native).Dispose(); return null;
            case "filestream_read":
            {
                var items = ((Arr)args[1]).Items;
                int offset = ToInt(args[2]);
                var buf = new byte[ToInt(args[3])];
                int n = ((FileStream)((Obj)args[0]).Native).Read(buf, 0, buf.Length);
                for (int i = 0; i < n; i++) items[offset + i] = Coerce((int)buf[i], items[offset + i]);
                return n;
            }
            case "filestream_write": ((FileStream)((Obj)args[0]).Native).Write(Bytes(args[1], ToInt(args[2]), ToInt(args[3]))); return null;
            case "filestream_seek": return ((FileStream)((Obj)args[0]).Native).Seek(ToLong(args[1]), (SeekOrigin)ToInt(args[2]));
            case "filestream_length": return ((FileStream)((Obj)args[0]).Native).Length;
            case "file_copy": File.Copy((string)args[0], (string)args[1], ToInt(args[2]) != 0); return null;
            case "file_delete": File.Delete((string)args[0]); return null;
            case "file_exists": return File.Exists((string)args[0]);
            case "file_move": File.Move((string)args[0], (string)args[1]); return null;
            case "path_getfullpath": return Path.GetFullPath((string)args[0]);
            case "directory_create": Directory.CreateDirectory((string)args[0]); return null;
            case "directory_delete": Directory.Delete((string)args[0]); return null;
            case "directory_exists": return Directory.Exists((string)args[0]);
            case "directory_move": Directory.Move((string)args[0], (string)args[1]); return null;
            case "directory_getdirectories":
                return Strings(Directory.GetDirectories((string)args[0], (string)args[1], (SearchOption)ToInt(args[2])));
            case "directory_getfiles":
                return Strings(Directory.GetFiles((string)args[0], (string)args[1], (SearchOption)ToInt(args[2])));
            case "fsaccess_getinfo":
            {
                var path = Path.GetFullPath((string)args[0]);
                FileSystemInfo fi = File.Exists(path) ? new FileInfo(path) : Directory.Exists(path) ? new DirectoryInfo(path)
                    : throw new FileNotFoundException("Could not find file '" + path + "'.");
                var info = (Obj)Alloc(Resolve(md.ReturnType, ctx));
                SetTicks(info, "Creation", creationTimes.TryGetValue(path, out long c) ? c : fi.CreationTime.Ticks);
                SetTicks(info, "LastAccess", fi.LastAccessTime.Ticks);
                SetTicks(info, "LastWrite", fi.LastWriteTime.Ticks);
                // The length is narrowed to int here, while .NET's FileInfo.Length is a long, so a
                // file of 2^31 bytes or more does not keep its size.
                SetNamed(info, "Length", fi is FileInfo f ? (int)f.Length : 0);
                return info;
            }
            case "fsaccess_setinfo":
            {
                var path = Path.GetFullPath((string)args[0]);
                var info = (Obj)args[1];
                FileSystemInfo fi = Directory.Exists(path) ? new DirectoryInfo(path) : new FileInfo(path);
                fi.LastAccessTime = new DateTime(Ticks(info, "LastAccess"));
                fi.LastWriteTime = new DateTime(Ticks(info, "LastWrite"));
                // The creation time is only remembered in creationTimes under the full path and
                // handed back by fsaccess_getinfo, and nothing reaches the file system, whereas
                // setting CreationTime on a .NET FileSystemInfo changes it on disk. The last
                // access and last write times above are written through.
                creationTimes[path] = Ticks(info, "Creation");
                return null;
            }
        }
        throw new MissingMethodException("no primitive " + name);
    }

    void SetTicks(Obj o, string field, long ticks)
    {
        var dt = (StructValue)GetNamed(o, field);
        dt.Fields[NamedField(dt.Type, "_ticks")] = ticks;
    }

    long Ticks(Obj o, string field)
    {
        var dt = (StructValue)GetNamed(o, field);
        return (long)dt.Fields[NamedField(dt.Type, "_ticks")];
    }
}
