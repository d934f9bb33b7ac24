using Xunit;

namespace Tests;

/// <summary>Each of the five programs through the stand-in, with its whole output.</summary>
public class ProgramTests
{
    [Theory]
    [InlineData("002")]
    [InlineData("003")]
    [InlineData("004")]
    [InlineData("005")]
    [InlineData("006")]
    public void PrintsItsWholeOutput(string part)
    {
        var (output, err, code) = Run.Program(Run.Dll(part + "_part", part + "_part"));
        Assert.Equal("", err);
        Assert.Equal(0, code);
        Assert.Equal(Run.Expected(part + ".txt"), output);
    }
}

/// <summary>The library's short example, run as the README runs it.</summary>
public class ExampleTests
{
    [Fact]
    public void EchoesLinesWithLengthsAndWritesXml()
    {
        string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "lines.txt");
        var (output, err, code) = Run.Program(Run.Dll("example", "example"), "one\ntwo <&>\n", null, path);
        Assert.Equal(("3 one\n7 two <&>\nwrote " + path + ".xml\n", "", 0), (output, err, code));
        Assert.Equal("<document><lines><line>one</line><line>two &lt;&amp;&gt;</line></lines></document>", File.ReadAllText(path + ".xml"));
    }
}
