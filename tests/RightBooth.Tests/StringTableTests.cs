using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The string table: every id the sources ask for resolves, and each preferences key that WriteReport writes
// ("Key=") is one that LoadSettings reads back ("Key"), but for the two that WriteReport only records.
public class StringTableTests
{
    private static readonly Regex Lookup = new Regex(@"StringResolver\s*\.\s*LookupString\s*\(\s*(\d+)\s*\)");

    private static string Source(string file)
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "RightBooth.csproj")))
        {
            dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
        }
        return Path.Combine(dir, "src", file);
    }

    [Fact]
    public void EveryIdUsedInTheSourcesResolves()
    {
        foreach (string file in Directory.GetFiles(Source(string.Empty), "*.cs", SearchOption.AllDirectories))
        {
            foreach (Match match in Lookup.Matches(File.ReadAllText(file)))
            {
                Assert.NotNull(StringResolver.LookupString(int.Parse(match.Groups[1].Value)));
            }
        }
    }

    [Fact]
    public void EveryWrittenPreferenceIsReadBack()
    {
        string loader = File.ReadAllText(Source("BoothScreens.LoadSettings.cs"));
        string[] read = Lookup.Matches(loader).Cast<Match>().Select(m => StringResolver.LookupString(int.Parse(m.Groups[1].Value))).Concat(Regex.Matches(loader, "== \"(\\w+)\"").Cast<Match>().Select(m => m.Groups[1].Value)).ToArray();
        Regex writer = new Regex(@"AppendLine\(\s*StringResolver\.LookupString\((\d+)\)");
        foreach (Match match in writer.Matches(File.ReadAllText(Source("BoothScreens.Preferences.cs"))))
        {
            string key = StringResolver.LookupString(int.Parse(match.Groups[1].Value));
            if (key.EndsWith("=") && key != "UseSettingsFile=" && key != "SettingsFolder=")
            {
                Assert.Contains(key.Substring(0, key.Length - 1), read);
            }
        }
    }
}
