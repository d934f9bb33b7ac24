// Stand-in for the analysis tool that reads 001_System: it runs a program built against that
// library concretely, interpreting the IL of every method with a body and giving each
// [BuiltinMethod] the meaning of its [BuiltinSemantics] primitive.
// Usage: Host <program.dll> [args...]
using Mono.Cecil;

namespace Host;

static class Program
{
    static int Main(string[] argv)
    {
        if (argv.Length == 0) { Console.Error.WriteLine("usage: Host <program.dll> [args...]"); return 2; }
        int code = 0;
        var thread = new Thread(() => code = Run(argv), 512 * 1024 * 1024);
        thread.Start();
        thread.Join();
        return code;
    }

    static int Run(string[] argv)
    {
        string path = Path.GetFullPath(argv[0]);
        var resolver = new FolderResolver(Path.GetDirectoryName(path));
        var program = AssemblyDefinition.ReadAssembly(path, new ReaderParameters { AssemblyResolver = resolver });
        var corlib = resolver.Resolve(new AssemblyNameReference("System", null)).MainModule;
        var rt = new Runtime(corlib);
        try
        {
            try
            {
                var main = program.MainModule.EntryPoint;
                var args = new Arr { Type = rt.ArrayOf(rt.CorType("System.String")), Items = argv.Skip(1).ToArray<object>() };
                rt.Invoke(main, rt.Get(main.DeclaringType, Array.Empty<RType>()).Ctx, main.Parameters.Count == 0 ? Array.Empty<object>() : new object[] { args });
                return 0;
            }
            catch (ManagedException e)
            {
                var toString = corlib.GetType("System.Object").Methods.First(m => m.Name == "ToString");
                string text = (string)rt.CallVirtual(toString, rt.CorType("System.Object").Ctx, new[] { e.Thrown });
                rt.FlushOut();
                Console.Error.WriteLine("Unhandled exception: " + text);
                return 1;
            }
            catch (ExitException e)
            {
                return e.Code;
            }
            catch (Exception e)
            {
                rt.FlushOut();
                Console.Error.WriteLine("Unhandled exception: " + e.GetType().FullName + ": " + e.Message);
                return 1;
            }
        }
        finally
        {
            rt.FlushOut();
        }
    }
}
