/*
 * Tests the shipped data files and the Language lookup: config.bin and languages.bin must decrypt
 * to their xml twins, and every key asked for in the app's sources must resolve in every language.
 * Another test runs Config.Create and Language.Create in a temporary directory and reads the
 * result back. A third checks the fallback text for a missing key and for an unknown language.
 * Parallel runs are off because these share singletons and the working directory.
 */
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Search_Gadget;
using Xunit;

// Config, Language y el directorio de trabajo son estado global
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DataFilesTests
{
    /// <summary>
    /// Text that Entries.Value returns when a key or a language is not found.
    /// </summary>
    const string NotDefined = "Not Defined Language";

    // Las claves que el código pide con Entries.Value("..."), leídas de sus fuentes
    static string[] KeysAskedByTheCode([CallerFilePath] string here = "")
    {
        // CallerFilePath is this source file, so going two levels up from the tests project folder
        // reaches the repository root.
        string src = Path.Combine(Path.GetDirectoryName(here), "..", "..", "src", "Search_Gadget");
        // The pattern catches only literal string keys; duplicates across files are removed.
        return Directory.GetFiles(src, "*.cs")
            .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"Entries\.Value\(""([^""]+)""\)").Select(m => m.Groups[1].Value))
            .Distinct().ToArray();
    }

    [Fact]
    public void ShippedBinsMatchTheXmlAndLoadEveryKeyInEveryLanguage()
    {
        Assert.Equal(File.ReadAllText("config.xml"), CryptorEngine.Desencriptar(File.ReadAllText("config.bin")));
        Assert.Equal(File.ReadAllText("languages.xml"), CryptorEngine.Desencriptar(File.ReadAllText("languages.bin")));

        Assert.Equal("es", Config.Instance.Language);
        Assert.Equal("http://localhost:8080", Config.Instance.Url);
        Assert.True(Config.Instance.Modules.Count >= 2);

        string[] keys = KeysAskedByTheCode();
        // Guards against the scan finding nothing, which would let the key loop pass without
        // checking anything.
        Assert.Contains("ToolTipMinimize", keys);
        Assert.Contains("ButtonAccept", keys);
        foreach (string id in XDocument.Load("languages.xml").Descendants("Id").Select(e => e.Value))
        {
            Language.Instance.Load(id);
            Assert.Equal(id, Language.Instance.Id);
            foreach (string key in keys)
                Assert.NotEqual(NotDefined, Language.Instance.Entries.Value(key));
        }
    }

    [Fact]
    public void CreateWritesWhatLoadReadsBack()
    {
        string before = Directory.GetCurrentDirectory();
        // Works in a fresh temp directory so Create cannot overwrite the shipped files.
        string dir = Directory.CreateTempSubdirectory().FullName;
        try
        {
            Directory.SetCurrentDirectory(dir);
            File.WriteAllText("config.xml", "<Config><Url>http://localhost:1</Url></Config>");
            File.WriteAllText("languages.xml",
                "<Languages><Language><Id>xx</Id><Entries><Entry><Key>K</Key><Value>V</Value></Entry></Entries></Language></Languages>");

            Config.Create();
            new Language().Create();

            Assert.Equal(File.ReadAllText("config.xml"), CryptorEngine.Desencriptar(File.ReadAllText("config.bin")));
            Language.Instance.Load("xx");
            Assert.Equal("V", Language.Instance.Entries.Value("K"));
        }
        finally
        {
            // Restores the working directory before deleting the temp one so later tests read the
            // shipped files.
            Directory.SetCurrentDirectory(before);
            Directory.Delete(dir, true);
        }
    }

    [Fact]
    public void MissingKeyAndUnknownLanguageFallBack()
    {
        Language.Instance.Load("en");
        Assert.Equal(NotDefined, Language.Instance.Entries.Value("NoSuchKey"));

        Language.Instance.Load("zz");
        Assert.Equal(NotDefined, Language.Instance.Entries.Value("ToolTipSearch"));
    }
}
