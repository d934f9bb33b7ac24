// Stand-in for the analysis tool that reads 001_System: it runs the code concretely instead of
// analysing it. This file interprets one method's IL.
using Mono.Cecil;
using Mono.Cecil.Cil;
using Mono.Collections.Generic;
using static Host.Values;

namespace Host;

sealed class MethodCode
{
    public Instruction[] Ins;
    public Dictionary<Instruction, int> Index = new();
    public Collection<ExceptionHandler> Handlers;
}

sealed class Frame
{
    static readonly Dictionary<MethodDefinition, MethodCode> codes = new();
    readonly Runtime rt;
    readonly MethodDefinition md;
    readonly Ctx ctx;
    readonly object[] args, locals, stack;
    readonly MethodCode code;
    int sp;

    public Frame(Runtime rt, MethodDefinition md, Ctx ctx, object[] args)
    {
        this.rt = rt; this.md = md; this.ctx = ctx; this.args = args;
        if (!codes.TryGetValue(md, out code))
        {
            code = new MethodCode { Ins = md.Body.Instructions.ToArray(), Handlers = md.Body.ExceptionHandlers };
            for (int i = 0; i < code.Ins.Length; i++) code.Index[code.Ins[i]] = i;
            codes[md] = code;
        }
        locals = md.Body.Variables.Select(v => rt.Default(rt.Resolve(v.VariableType, ctx))).ToArray();
        stack = new object[md.Body.MaxStackSize + 2];
    }

    void Push(object v) => stack[sp++] = v;
    object Pop() => stack[--sp];
    int PopInt() => ToInt(stack[--sp]);

    public object Run() => Exec(0, false);

    object[] PopArgs(MethodReference mr, bool withThis)
    {
        int n = mr.Parameters.Count + (withThis ? 1 : 0);
        var a = new object[n];
        for (int i = n - 1; i >= 0; i--) a[i] = Pop();
        return a;
    }

    object Exec(int pc, bool inFinally)
    {
        if (inFinally) sp = 0;
        RType constrained = null;
        while (true)
        {
            var ins = code.Ins[pc];
            try
            {
                int next = Step(ins, pc + 1, ref constrained, out bool done, out object ret);
                if (done) return ret;
                pc = next;
            }
            catch (Exception e) when (e is not ExitException && code.Handlers.Count > 0)
            {
                pc = Handle(e, ins.Offset);
            }
        }
    }

    static bool Covers(ExceptionHandler h, int off) => h.TryStart.Offset <= off && (h.TryEnd == null || off < h.TryEnd.Offset);

    /// <summary>
    /// Only a ManagedException can match a catch clause here. Host exceptions raised while
    /// stepping, such as the NullReferenceException from Field or Step, DivideByZeroException or
    /// OverflowException from Arith and Conv, or InvalidCastException from Cast, run finally and
    /// fault blocks but are never caught by the interpreted code, whereas the CLR lets a catch
    /// clause of a matching type take them. Filter clauses are passed over, while the CLR runs the
    /// filter to decide.
    /// </summary>
    int Handle(Exception e, int off)
    {
        var thrown = (e as ManagedException)?.Thrown;
        foreach (var h in code.Handlers)
        {
            if (!Covers(h, off)) continue;
            if (h.HandlerType == ExceptionHandlerType.Catch && thrown != null && rt.IsAssignable(rt.TypeOf(thrown), rt.Resolve(h.CatchType, ctx)))
            {
                sp = 0;
                Push(thrown);
                return code.Index[h.HandlerStart];
            }
            if (h.HandlerType is ExceptionHandlerType.Finally or ExceptionHandlerType.Fault)
                Exec(code.Index[h.HandlerStart], true);
        }
        throw e is ManagedException ? new ManagedException(thrown) : e;
    }

    object Field(object target, FieldDefinition fd, out object[] slots)
    {
        if (target is Ref r) target = r.Get();
        switch (target)
        {
            case Obj o: slots = o.Fields; break;
            case StructValue s: slots = s.Fields; break;
            case Boxed b when b.Slot[0] is StructValue s: slots = s.Fields; break;
            case null: throw new NullReferenceException();
            default: slots = null; return target; // the one field of a primitive is its value
        }
        return null;
    }

    object Static(FieldReference fr, out int idx)
    {
        var fd = fr.Resolve();
        idx = rt.FieldIndex(fd);
        return rt.StaticsOf(rt.Resolve(fr.DeclaringType, ctx));
    }

    static bool IsNum(object o) => o is int or long or double;

    static int Compare(object a, object b, bool un)
    {
        if (a is double || b is double)
        {
            double x = ToDouble(a), y = ToDouble(b);
            if (double.IsNaN(x) || double.IsNaN(y)) return un ? 2 : -2;
            return x.CompareTo(y);
        }
        if (a is long || b is long)
            return un ? unchecked((ulong)ToLong(a)).CompareTo(unchecked((ulong)ToLong(b))) : ToLong(a).CompareTo(ToLong(b));
        if (a is int x1 && b is int y1) return un ? unchecked((uint)x1).CompareTo(unchecked((uint)y1)) : x1.CompareTo(y1);
        // references: only "not equal to null" is asked of them
        return ReferenceEquals(a, b) ? 0 : b == null ? 1 : -1;
    }

    static bool Eq(object a, object b) => IsNum(a) && IsNum(b) ? Compare(a, b, false) == 0 : ReferenceEquals(a, b);

    static bool Truth(object v) => v switch { int i => i != 0, long l => l != 0, double d => d != 0, null => false, _ => true };

    static object Arith(Code op, object a, object b)
    {
        if (a is double || b is double)
        {
            double x = ToDouble(a), y = ToDouble(b);
            return op switch { Code.Add => x + y, Code.Sub => x - y, Code.Mul => x * y, Code.Div => x / y, Code.Rem => x % y, _ => throw new InvalidProgramException(op.ToString()) };
        }
        if (a is long || b is long)
        {
            long x = ToLong(a), y = ToLong(b);
            return op switch
            {
                Code.Add => unchecked(x + y), Code.Sub => unchecked(x - y), Code.Mul => unchecked(x * y), Code.Div => x / y, Code.Rem => x % y,
                Code.Div_Un => (long)((ulong)x / (ulong)y), Code.Rem_Un => (long)((ulong)x % (ulong)y),
                Code.And => x & y, Code.Or => x | y, Code.Xor => x ^ y,
                Code.Add_Ovf => checked(x + y), Code.Sub_Ovf => checked(x - y), Code.Mul_Ovf => checked(x * y),
                _ => throw new InvalidProgramException(op.ToString()),
            };
        }
        int i = (int)a, j = (int)b;
        return op switch
        {
            Code.Add => unchecked(i + j), Code.Sub => unchecked(i - j), Code.Mul => unchecked(i * j), Code.Div => i / j, Code.Rem => i % j,
            Code.Div_Un => (int)((uint)i / (uint)j), Code.Rem_Un => (int)((uint)i % (uint)j),
            Code.And => i & j, Code.Or => i | j, Code.Xor => i ^ j,
            Code.Add_Ovf => checked(i + j), Code.Sub_Ovf => checked(i - j), Code.Mul_Ovf => checked(i * j),
            _ => throw new InvalidProgramException(op.ToString()),
        };
    }

    /// <summary>
    /// Each _Un overflow conversion shares its signed branch, so the source is read as signed.
    /// Conv_Ovf_U4_Un on -1 throws from checked((uint)-1L), and Conv_Ovf_I4_Un on -1 gives -1. The
    /// CLR reads that source as unsigned 4294967295, so the first yields 4294967295 and the second
    /// overflows.
    /// </summary>
    static object Conv(Code op, object v)
    {
        bool fromDouble = v is double;
        long l = fromDouble ? 0 : ToLong(v);
        double d = ToDouble(v);
        ulong ul = v is int i ? unchecked((uint)i) : unchecked((ulong)l);
        return op switch
        {
            Code.Conv_I1 => (object)(fromDouble ? (int)(sbyte)d : unchecked((int)(sbyte)l)),
            Code.Conv_I2 => (object)(fromDouble ? (int)(short)d : unchecked((int)(short)l)),
            Code.Conv_I4 => (object)(fromDouble ? (int)d : unchecked((int)l)),
            Code.Conv_U1 => (object)(fromDouble ? (int)(byte)d : unchecked((int)(byte)l)),
            Code.Conv_U2 => (object)(fromDouble ? (int)(ushort)d : unchecked((int)(ushort)l)),
            Code.Conv_U4 => (object)(fromDouble ? unchecked((int)(uint)d) : unchecked((int)(uint)l)),
            Code.Conv_I8 or Code.Conv_I => (object)(fromDouble ? (long)d : l),
            Code.Conv_U8 or Code.Conv_U => (object)(fromDouble ? unchecked((long)(ulong)d) : unchecked((long)ul)),
            Code.Conv_R4 => (object)((double)(float)d),
            Code.Conv_R8 => (object)(d),
            Code.Conv_R_Un => (object)(fromDouble ? d : (double)ul),
            Code.Conv_Ovf_I4 or Code.Conv_Ovf_I4_Un => (object)(checked((int)(fromDouble ? (long)d : l))),
            Code.Conv_Ovf_I8 or Code.Conv_Ovf_I8_Un or Code.Conv_Ovf_I or Code.Conv_Ovf_I_Un => (object)(fromDouble ? checked((long)d) : l),
            Code.Conv_Ovf_U1 or Code.Conv_Ovf_U1_Un => (object)((int)checked((byte)(fromDouble ? (long)d : l))),
            Code.Conv_Ovf_U2 or Code.Conv_Ovf_U2_Un => (object)((int)checked((ushort)(fromDouble ? (long)d : l))),
            Code.Conv_Ovf_I1 or Code.Conv_Ovf_I1_Un => (object)((int)checked((sbyte)(fromDouble ? (long)d : l))),
            Code.Conv_Ovf_I2 or Code.Conv_Ovf_I2_Un => (object)((int)checked((short)(fromDouble ? (long)d : l))),
            Code.Conv_Ovf_U4 or Code.Conv_Ovf_U4_Un => (object)(unchecked((int)checked((uint)(fromDouble ? (long)d : l)))),
            Code.Conv_Ovf_U8 or Code.Conv_Ovf_U8_Un or Code.Conv_Ovf_U or Code.Conv_Ovf_U_Un => (object)(unchecked((long)checked((ulong)(fromDouble ? (long)d : l)))),
            _ => throw new InvalidProgramException(op.ToString()),
        };
    }

    void Leave(Instruction ins, Instruction target)
    {
        foreach (var h in code.Handlers)
            if (h.HandlerType == ExceptionHandlerType.Finally && Covers(h, ins.Offset) && !Covers(h, target.Offset))
                Exec(code.Index[h.HandlerStart], true);
        sp = 0;
    }

    object NewArray(RType elem, int n)
    {
        var a = new Arr { Type = rt.ArrayOf(elem), Items = new object[n] };
        var d = rt.Default(elem);
        for (int i = 0; i < n; i++) a.Items[i] = d is StructValue s ? s.Clone() : d;
        return a;
    }

    int Step(Instruction ins, int next, ref RType constrained, out bool done, out object ret)
    {
        done = false; ret = null;
        object a, b;
        var op = ins.OpCode.Code;
        switch (op)
        {
            case Code.Nop: case Code.Readonly: case Code.Volatile: case Code.Tail: break;
            case Code.Ldarg_0: case Code.Ldarg_1: case Code.Ldarg_2: case Code.Ldarg_3: Push(Load(args[op - Code.Ldarg_0])); break;
            case Code.Ldarg_S: case Code.Ldarg: Push(Load(args[ArgIndex(ins)])); break;
            case Code.Ldarga_S: case Code.Ldarga: Push(new Ref(args, ArgIndex(ins))); break;
            case Code.Starg_S: case Code.Starg: { int i = ArgIndex(ins); args[i] = Coerce(Pop(), args[i]); break; }
            case Code.Ldloc_0: case Code.Ldloc_1: case Code.Ldloc_2: case Code.Ldloc_3: Push(Load(locals[op - Code.Ldloc_0])); break;
            case Code.Ldloc_S: case Code.Ldloc: Push(Load(locals[((VariableDefinition)ins.Operand).Index])); break;
            case Code.Ldloca_S: case Code.Ldloca: Push(new Ref(locals, ((VariableDefinition)ins.Operand).Index)); break;
            case Code.Stloc_0: case Code.Stloc_1: case Code.Stloc_2: case Code.Stloc_3: { int i = op - Code.Stloc_0; locals[i] = Coerce(Pop(), locals[i]); break; }
            case Code.Stloc_S: case Code.Stloc: { int i = ((VariableDefinition)ins.Operand).Index; locals[i] = Coerce(Pop(), locals[i]); break; }
            case Code.Ldnull: Push(null); break;
            case Code.Ldc_I4_M1: case Code.Ldc_I4_0: case Code.Ldc_I4_1: case Code.Ldc_I4_2: case Code.Ldc_I4_3: case Code.Ldc_I4_4:
            case Code.Ldc_I4_5: case Code.Ldc_I4_6: case Code.Ldc_I4_7: case Code.Ldc_I4_8: Push(op - Code.Ldc_I4_0); break;
            case Code.Ldc_I4_S: Push((int)(sbyte)ins.Operand); break;
            case Code.Ldc_I4: Push((int)ins.Operand); break;
            case Code.Ldc_I8: Push((long)ins.Operand); break;
            case Code.Ldc_R4: Push((double)(float)ins.Operand); break;
            case Code.Ldc_R8: Push((double)ins.Operand); break;
            case Code.Ldstr: Push(string.Intern((string)ins.Operand)); break;
            case Code.Dup: a = Pop(); Push(a); Push(a is StructValue s0 ? s0.Clone() : a); break;
            case Code.Pop: Pop(); break;
            case Code.Ret:
                done = true;
                ret = md.ReturnType.MetadataType == MetadataType.Void ? null : Pop();
                return next;
            case Code.Br: case Code.Br_S: return code.Index[(Instruction)ins.Operand];
            case Code.Leave: case Code.Leave_S: Leave(ins, (Instruction)ins.Operand); return code.Index[(Instruction)ins.Operand];
            case Code.Endfinally: done = true; return next;
            case Code.Brtrue: case Code.Brtrue_S: return Truth(Pop()) ? code.Index[(Instruction)ins.Operand] : next;
            case Code.Brfalse: case Code.Brfalse_S: return !Truth(Pop()) ? code.Index[(Instruction)ins.Operand] : next;
            case Code.Beq: case Code.Beq_S: b = Pop(); a = Pop(); return Eq(a, b) ? code.Index[(Instruction)ins.Operand] : next;
            case Code.Bne_Un: case Code.Bne_Un_S: b = Pop(); a = Pop(); return !Eq(a, b) ? code.Index[(Instruction)ins.Operand] : next;
            case Code.Bge: case Code.Bge_S: case Code.Bge_Un: case Code.Bge_Un_S:
            case Code.Bgt: case Code.Bgt_S: case Code.Bgt_Un: case Code.Bgt_Un_S:
            case Code.Ble: case Code.Ble_S: case Code.Ble_Un: case Code.Ble_Un_S:
            case Code.Blt: case Code.Blt_S: case Code.Blt_Un: case Code.Blt_Un_S:
            {
                b = Pop(); a = Pop();
                string name = op.ToString();
                bool un = name.Contains("Un");
                int c = Compare(a, b, un);
                bool nan = c == 2 || c == -2;
                bool take = name.StartsWith("Bge") ? (nan ? un : c >= 0) : name.StartsWith("Bgt") ? (nan ? un : c > 0)
                    : name.StartsWith("Ble") ? (nan ? un : c <= 0) : (nan ? un : c < 0);
                return take ? code.Index[(Instruction)ins.Operand] : next;
            }
            case Code.Switch:
            {
                var targets = (Instruction[])ins.Operand;
                uint i = unchecked((uint)PopInt());
                return i < targets.Length ? code.Index[targets[i]] : next;
            }
            case Code.Ceq: b = Pop(); a = Pop(); Push(Eq(a, b) ? 1 : 0); break;
            case Code.Cgt: b = Pop(); a = Pop(); { int c = Compare(a, b, false); Push(c == 1 ? 1 : 0); } break;
            case Code.Cgt_Un: b = Pop(); a = Pop(); { int c = Compare(a, b, true); Push(c == 1 || c == 2 ? 1 : 0); } break;
            case Code.Clt: b = Pop(); a = Pop(); { int c = Compare(a, b, false); Push(c == -1 ? 1 : 0); } break;
            case Code.Clt_Un: b = Pop(); a = Pop(); { int c = Compare(a, b, true); Push(c == -1 || c == 2 ? 1 : 0); } break;
            case Code.Add: case Code.Sub: case Code.Mul: case Code.Div: case Code.Rem: case Code.Div_Un: case Code.Rem_Un:
            case Code.And: case Code.Or: case Code.Xor: case Code.Add_Ovf: case Code.Sub_Ovf: case Code.Mul_Ovf:
                b = Pop(); a = Pop(); Push(Arith(op, a, b)); break;
            case Code.Shl: case Code.Shr: case Code.Shr_Un:
            {
                int n = PopInt(); a = Pop();
                if (a is long l) Push(op == Code.Shl ? l << n : op == Code.Shr ? l >> n : (long)((ulong)l >> n));
                else { int i = (int)a; Push(op == Code.Shl ? i << n : op == Code.Shr ? i >> n : (int)((uint)i >> n)); }
                break;
            }
            case Code.Neg: a = Pop(); Push(a switch { int i => (object)unchecked(-i), long l => unchecked(-l), _ => -(double)a }); break;
            case Code.Not: a = Pop(); Push(a is long l2 ? ~l2 : (object)~(int)a); break;
            case Code.Conv_I1: case Code.Conv_I2: case Code.Conv_I4: case Code.Conv_I8: case Code.Conv_R4: case Code.Conv_R8:
            case Code.Conv_U1: case Code.Conv_U2: case Code.Conv_U4: case Code.Conv_U8: case Code.Conv_I: case Code.Conv_U: case Code.Conv_R_Un:
            case >= Code.Conv_Ovf_I1_Un and <= Code.Conv_Ovf_U_Un: case >= Code.Conv_Ovf_I1 and <= Code.Conv_Ovf_U8:
            case Code.Conv_Ovf_I: case Code.Conv_Ovf_U:
                Push(Conv(op, Pop())); break;
            case >= Code.Ldind_I1 and <= Code.Ldind_Ref: case Code.Ldobj: Push(Load(((Ref)Pop()).Get())); break;
            case >= Code.Stind_Ref and <= Code.Stind_R8: case Code.Stind_I: case Code.Stobj: b = Pop(); ((Ref)Pop()).Set(b); break;
            case Code.Initobj: { var r = (Ref)Pop(); r.Slots[r.Index] = rt.Default(rt.Resolve((TypeReference)ins.Operand, ctx)); break; }
            case Code.Ldfld:
            {
                var fd = ((FieldReference)ins.Operand).Resolve();
                var v = Field(Pop(), fd, out var slots);
                Push(slots == null ? v : Load(slots[rt.FieldIndex(fd)]));
                break;
            }
            case Code.Ldflda:
            {
                var fd = ((FieldReference)ins.Operand).Resolve();
                var t = Pop();
                Field(t, fd, out var slots);
                Push(slots == null ? t : new Ref(slots, rt.FieldIndex(fd)));
                break;
            }
            case Code.Stfld:
            {
                var fd = ((FieldReference)ins.Operand).Resolve();
                b = Pop();
                Field(Pop(), fd, out var slots);
                int i = rt.FieldIndex(fd);
                slots[i] = Coerce(b, slots[i]);
                break;
            }
            case Code.Ldsfld: { var s = (object[])Static((FieldReference)ins.Operand, out int i); Push(Load(s[i])); break; }
            case Code.Ldsflda: { var s = (object[])Static((FieldReference)ins.Operand, out int i); Push(new Ref(s, i)); break; }
            case Code.Stsfld: { var s = (object[])Static((FieldReference)ins.Operand, out int i); s[i] = Coerce(Pop(), s[i]); break; }
            case Code.Newarr: { int n = PopInt(); Push(NewArray(rt.Resolve((TypeReference)ins.Operand, ctx), n)); break; }
            case Code.Ldlen: Push(((Arr)Pop() ?? throw new NullReferenceException()).Items.Length); break;
            case Code.Ldelema: { int i = PopInt(); var arr = (Arr)Pop(); _ = arr.Items[i]; Push(new Ref(arr.Items, i)); break; }
            case >= Code.Ldelem_I1 and <= Code.Ldelem_Ref: case Code.Ldelem_Any:
            { int i = PopInt(); var arr = (Arr)Pop() ?? throw new NullReferenceException(); Push(Load(arr.Items[i])); break; }
            case >= Code.Stelem_I and <= Code.Stelem_Ref: case Code.Stelem_Any:
            {
                b = Pop(); int i = PopInt(); var arr = (Arr)Pop() ?? throw new NullReferenceException();
                arr.Items[i] = Coerce(b, arr.Items[i]);
                break;
            }
            case Code.Box: Push(rt.Box(Pop(), rt.Resolve((TypeReference)ins.Operand, ctx))); break;
            case Code.Unbox_Any: case Code.Unbox:
            {
                var t = rt.Resolve((TypeReference)ins.Operand, ctx);
                a = Pop();
                if (op == Code.Unbox_Any && !t.IsValueType) { Push(Cast(a, t)); break; }
                Push(op == Code.Unbox && a is Boxed bx ? new Ref(bx.Slot, 0) : rt.Unbox(a, t));
                break;
            }
            case Code.Castclass:
            {
                var t = rt.Resolve((TypeReference)ins.Operand, ctx);
                Push(Cast(Pop(), t));
                break;
            }
            case Code.Isinst:
            {
                var t = rt.Resolve((TypeReference)ins.Operand, ctx);
                a = Pop();
                Push(a != null && rt.IsAssignable(rt.TypeOf(a), t) ? a : null);
                break;
            }
            case Code.Constrained: constrained = rt.Resolve((TypeReference)ins.Operand, ctx); return next;
            case Code.Ldftn: case Code.Ldvirtftn:
            {
                var (m, c) = rt.ResolveMethod((MethodReference)ins.Operand, ctx);
                if (op == Code.Ldvirtftn)
                {
                    var self = Pop();
                    var (vm, at) = rt.FindOverride(rt.TypeOf(self), m, c.Type);
                    (m, c) = (vm, rt.CtxOf(at, c.MArgs));
                }
                Push(new FnPtr { Method = m, Ctx = c });
                break;
            }
            case Code.Call: case Code.Callvirt:
            {
                var mr = (MethodReference)ins.Operand;
                var (m, c) = rt.ResolveMethod(mr, ctx);
                var callArgs = PopArgs(mr, mr.HasThis);
                object r;
                if (constrained != null) { r = rt.CallConstrained(constrained, m, c, callArgs); constrained = null; }
                else if (op == Code.Callvirt)
                {
                    if (callArgs[0] == null) throw new NullReferenceException(m.FullName);
                    r = rt.CallVirtual(m, c, callArgs);
                }
                else r = rt.Invoke(m, c, callArgs);
                if (m.ReturnType.MetadataType != MetadataType.Void) Push(r);
                break;
            }
            case Code.Newobj:
            {
                var mr = (MethodReference)ins.Operand;
                var (m, c) = rt.ResolveMethod(mr, ctx);
                var callArgs = PopArgs(mr, false).Prepend(null).ToArray();
                var t = c.Type;
                if (t.Def.BaseType?.FullName == "System.MulticastDelegate")
                {
                    Push(new Del { Type = t, Target = callArgs[1], Fn = (FnPtr)callArgs[2] });
                    break;
                }
                if (t.Key == "System.String") { Push(rt.Invoke(m, c, callArgs)); break; }
                if (t.IsValueType)
                {
                    var holder = new object[] { rt.Default(t) };
                    callArgs[0] = new Ref(holder, 0);
                    rt.Invoke(m, c, callArgs);
                    Push(Load(holder[0]));
                }
                else
                {
                    rt.StaticsOf(t);
                    var o = rt.Alloc(t);
                    callArgs[0] = o;
                    rt.Invoke(m, c, callArgs);
                    Push(o);
                }
                break;
            }
            case Code.Throw: throw new ManagedException(Pop() ?? throw new NullReferenceException());
            // Opcodes without a case, among them Rethrow, Ldtoken, Calli, Sizeof, Localloc,
            // Ckfinite and the unsigned overflow arithmetic Add_Ovf_Un, Sub_Ovf_Un and Mul_Ovf_Un,
            // end here in InvalidProgramException, whereas the CLR executes each of them.
            default: throw new InvalidProgramException("opcode not handled: " + op + " in " + md.FullName);
        }
        return next;
    }

    object Cast(object a, RType t) =>
        a == null || rt.IsAssignable(rt.TypeOf(a), t) ? a : throw new InvalidCastException(rt.TypeOf(a).ClrName + " to " + t.ClrName);

    int ArgIndex(Instruction ins) => ins.Operand is ParameterDefinition p ? p.Index + (md.HasThis ? 1 : 0) : Convert.ToInt32(ins.Operand);
}
