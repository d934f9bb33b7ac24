using Xunit;

namespace Tests;

/// <summary>The library's jobs through the test program tests/Probe and the stand-in.</summary>
public class LibraryTests
{
    static string Job(string job, params string[] args) => JobWithInput(job, "", args);

    static string JobWithInput(string job, string input, params string[] args)
    {
        var (output, err, code) = Run.Program(Run.Dll("tests/Probe", "Probe"), input, null, args.Prepend(job).ToArray());
        Assert.Equal("", err);
        Assert.Equal(0, code);
        return output.TrimEnd('\n');
    }

    static string TempDir()
    {
        string dir = Path.Combine(Directory.CreateTempSubdirectory().FullName, "w");
        Directory.CreateDirectory(dir);
        return dir;
    }

    /// <summary>List of ints, strings and a struct, every member group.</summary>
    [Fact]
    public void ListMembers() => Assert.Equal("""
items: 9 1 2 5 3 7 3 / 7
contains: True False
indexof: 4 6 -1 6 4 -1
find: 9 0 3 5 3 6 2 5
exists: True False True False
foreach: 30
remove: True False 9 1 2 5 7 3
removeat: 1 2 5 7 3
removeall: 4 2
removerange: 6 1 7 2
reverse: 2 7 1 6
sort: 1 2 6 7 2 -3
sort comparer: 7 6 2 1 1
sort range: 7 2 6 1
toarray: 7 2 6 1 / 0 0 7 2 6 1
enumerate: 7261
ilist: 8 7 2 1 5 True 4 8
strings: apple fig pear 1
structs: S3 S1 S2 True False
""", Job("list"));

    /// <summary>Sets of ints, strings, a class whose hashes collide and a struct.</summary>
    [Fact]
    public void HashSetMembers() => Assert.Equal("""
add: False True True False 10
union: 0 1 2 3 4 5 6 7 8 9 10 11 12 13 14 / 15
intersect: 5 6 7 8 9
except: 0 1 2 3 4
subset: True False True False
overlaps: True False True False True
removewhere: 8 1 3 5 7 9 11 13
copyto: 0 0 5 6 7 8 9
empty: False 0
strings: a b c True False
colliding: 012456789 9
structs: True False S1 S2
""", Job("set"));

    /// <summary>Add, the indexer, Contains*, Remove among colliding keys, Keys, Values, copies, KeyValuePair.</summary>
    [Fact]
    public void DictionaryMembers() => Assert.Equal("""
indexer: 10 3 3
contains: True False True False
remove: True False 2
keys: a c / 2
values: 3 10
pairs: a=10 c=3
copy: 2 3 10
filled by indexer: 100 9801
colliding: 012456789 9
structs: True False x
keyvaluepair: k 4
""", Job("dict"));

    /// <summary>One case for each row of the TypePatch table, primitives and strings included.</summary>
    [Fact]
    public void DefaultEqualityAndOrdering() => Assert.Equal("""
nullable: True True False 2
class iequatable: True False
class equals: True False
class by reference: True False
struct iequatable: True False
struct equals: True False
struct by value: True False
primitives: True True False True
ordering: null W1 NaN -1 2.5 S1 S2 a ab b
tuple: True False True
""", Job("equality"));

    /// <summary>The static Array members, Length and Clone.</summary>
    [Fact]
    public void ArrayMembers() => Assert.Equal("""
length: 6
indexof: 1 5 -1 5 1 -1
find: 8 2 4 -1 3 5 3 4
exists: True False 29
sort: 1 3 3 5 8 9 4 -4 5 3 8 1 9 3
sort comparer: 9 8 5 3 3 1 4
sort range: 9 6 7 8 5 4
sort range comparer: 9 6 8 7 5 4
copy: 9 6 8 0 0 7 5 4
clear: 9 0 0 0 0 0 5 4
resize: 9 0 0 0 0 0 5 4 0 0
shrink: 9 0
reverse: 4 5 7 8 6 9
reverse range: 4 8 7 5 6 9
copy within: 4 4 8 7 6 9
strings: a b c 2
""", Job("array"));

    /// <summary>TimeSpan, Tuple, Nullable and BitArray.</summary>
    [Fact]
    public void TimeSpanTupleNullableBitArray() => Assert.Equal("""
timespan: 1 3 2 8 973280000000
subtract: -1 0 -58 -2 1
compare: -1 1 0 True False False True
tuple: 1a True False False True
nullable: False True 5 True False True False [] 5 0 5
bits: 1000 1110 0110 0101
bits get set: True False 00000 01010 TrueTrueFalse 5 5
""", Job("misc"));

    /// <summary>StringBuilder, the string members, CharEnumerator and Char.</summary>
    [Fact]
    public void TextMembers() => Assert.Equal("""
builder: abc12xy| 9
string: 11 o world True False hell0 w0rld heo word
equals: True False True -1 1 0
chars: 11 hello abcd hello world
enumerator: xyz False
classify: TrueFalse TrueFalse TrueFalse TrueFalse True TrueTrueFalse False aB1
""", Job("text"));

    /// <summary>Parse, ToString, CompareTo, Equals, Math and Random (.NET's sequence for seed 42).</summary>
    [Fact]
    public void NumberMembers() => Assert.Equal("""
parse: 200 -5 -300 65000 -70000 4000000000 -9000000000 18000000000000000000 1.5 -2.25
char: A
tostring: -2147483648 9223372036854775807 4294967295 18446744073709551615 0.1 0.3333333333333333 1E+20 z
compareto: -1 1 0 1 -1 -1 1 1 1
equals: True False True True True False True
math: 1.4142135623730951 4 4
random: 1434747710 302596119 0.12551828945312568
""", Job("numbers"));

    /// <summary>CompareTo returning X - other.X: List.Sort, Array.Sort and the comparer overload all sort [3, 1, 2, 9, 0].</summary>
    [Fact]
    public void SortTakesAnyNegativeAsLess() => Assert.Equal("""
compare by difference: W0 W1 W2 W3 W9 / S0 S1 S2 S3 S9 / S0 S1 S2 S3 S9
""", Job("sort-rules"));

    /// <summary>NaN is 0.0/0.0: IsNaN, IsInfinity and the NaN branch of CompareTo and Equals.</summary>
    [Fact]
    public void NaNIsNaN() => Assert.Equal("""
isnan: True False True True False True
isinfinity: True False True True True
nan order: -1 1 0 1 -1 True True
""", Job("float-rules"));

    /// <summary>Each Write/WriteLine overload, ReadLine to the end of input, SetOut and SetIn.</summary>
    [Fact]
    public void ConsoleOutputInputAndRedirection() => Assert.Equal("""
c421.50.1 s
d
-7
3.25
0.3333333333333333
line
1:alpha
2:beta
3:
4:gamma
end of input: True
back: to the file 12 True
""", JobWithInput("console", "alpha\r\nbeta\n\ngamma", Path.Combine(TempDir(), "out.txt")));

    /// <summary>File, FileStream in each mode, StreamReader and StreamWriter, FileInfo.</summary>
    [Fact]
    public void Files() => Assert.Equal("""
write read: True 12 hello world
copy move: False True hello
delete lines: False x y
filestream: 3 99 acd
modes: Acde
truncate: 0
reader: hi5 2 2 .5 True
openread: z
fileinfo: 12 a.txt True w True True
fileinfo ops: False hello 72 13 True
times: 634000000000000000 635000000000000000 633000000000000000 False
""", Job("files", TempDir()));

    /// <summary>DirectoryInfo with Directory and Path.</summary>
    [Fact]
    public void Directories() => Assert.Equal("""
dirinfo: True top True
files: one.txt two.log / one.txt / one.txt three.txt
dirs: sub /  / deep sub
move: False True
delete: sub
""", Job("dirs", TempDir()));

    /// <summary>XmlWriter over a StreamWriter, and XmlReader reading the way its code reads.</summary>
    [Fact]
    public void Xml() => Assert.Equal("""
<document><root> id="1&lt;2"<item>a &amp; &quot;b&quot;</item><data><![CDATA[x<y]]></data></root></document>
reader: True name value
""", Job("xml", TempDir()));

    /// <summary>What ends the program with a code instead of a throw.</summary>
    [Theory]
    [InlineData("dict-keys-add", 1)]
    [InlineData("dict-values-remove", 1)]
    [InlineData("nullable-empty", 1)]
    [InlineData("exit", 3)]
    public void EndsWithCode(string job, int expected)
    {
        var (output, err, code) = Run.Program(Run.Dll("tests/Probe", "Probe"), "", null, job);
        Assert.Equal(("before\n", "", expected), (output, err, code));
    }

    /// <summary>BitArray's checks, a missing file and CreateNew over a file: unhandled throws.</summary>
    [Theory]
    [InlineData("bits-length", "System.ArgumentException: length")]
    [InlineData("bits-null", "System.ArgumentNullException: value")]
    [InlineData("bits-index", "System.ArgumentOutOfRangeException: index")]
    [InlineData("open-missing", "System.IO.IOException: Could not find file '{0}'.")]
    [InlineData("create-existing", "System.IO.IOException: The file '{0}' already exists.")]
    public void UnhandledThrows(string job, string error)
    {
        string path = Path.Combine(TempDir(), "f.txt");
        if (job == "create-existing") File.WriteAllText(path, "x");
        var (output, err, code) = Run.Program(Run.Dll("tests/Probe", "Probe"), "", null, job, path);
        Assert.Equal(("", "Unhandled exception: " + string.Format(error, path) + "\n", 1), (output, err, code));
    }

    /// <summary>Parse of a number beyond the type's range overflows instead of keeping the low bits.</summary>
    [Theory]
    [InlineData("byte", "256")]
    [InlineData("sbyte", "128")]
    [InlineData("short", "-32769")]
    [InlineData("ushort", "65536")]
    [InlineData("int", "2147483648")]
    [InlineData("uint", "4294967296")]
    [InlineData("char", "65536")]
    public void ParseBeyondRangeOverflows(string type, string text)
    {
        var (output, err, code) = Run.Program(Run.Dll("tests/Probe", "Probe"), "", null, "parse", type, text);
        Assert.Equal(("", "Unhandled exception: System.OverflowException: Arithmetic operation resulted in an overflow.\n", 1), (output, err, code));
    }
}
