/*
 * Runs a built test program under the Host DLL via the dotnet CLI, feeding stdin and returning
 * stdout, stderr and exit code, with paths resolved from the solution root.
 */
using System.Diagnostics;

namespace Tests;

/// <summary>Runs a program built against 001_System through the stand-in, as the README does.</summary>
static class Run
{
    public static readonly string Root = FindRoot();
    /// <summary>
    /// Takes the parent folder name of the base directory, so a base of .../bin/Debug/net10.0/
    /// gives Debug and built DLLs are found under the same configuration.
    /// </summary>
    static readonly string Config = Path.GetFileName(Path.GetDirectoryName(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)));

    static string FindRoot()
    {
        var d = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(d.FullName, "CSharpLibs.slnx"))) d = d.Parent;
        return d.FullName;
    }

    public static string Dll(string project, string name) => Path.Combine(Root, project, "bin", Config, "net10.0", name + ".dll");

    public static (string Out, string Err, int Code) Program(string dll, string input = "", string workDir = null, params string[] args)
    {
        var psi = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true, RedirectStandardInput = true, WorkingDirectory = workDir ?? Root };
        psi.ArgumentList.Add(Dll("stubs/Host", "Host"));
        psi.ArgumentList.Add(dll);
        foreach (var a in args) psi.ArgumentList.Add(a);
        using var p = System.Diagnostics.Process.Start(psi);
        p.StandardInput.Write(input);
        p.StandardInput.Close();
        // Stderr is read asynchronously while stdout is read synchronously, so a full pipe on
        // either stream cannot stall the child.
        var err = p.StandardError.ReadToEndAsync();
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return (output, err.Result, p.ExitCode);
    }

    public static string Expected(string name) => File.ReadAllText(Path.Combine(Root, "tests", "expected", name));
}
