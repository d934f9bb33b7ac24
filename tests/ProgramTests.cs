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
