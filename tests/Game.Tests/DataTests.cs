/*
 * Loads the game's data tables from the data folder beside the tests and checks text lookups. It
 * covers existing rows, field types, unknown rows and tables, and an empty data folder. It also
 * scans every .cs file under src for string.Format over a GetText call. For each one it compares
 * the highest placeholder in the text with the number of arguments passed, and fails listing each
 * call that could throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using net_protocol;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in one xUnit collection never run in parallel. That matters here because these tests
/// replace the DataLoader's WWW and CDataMgr.Text, which other tests share.
/// </summary>
[Collection("Game singletons")]
public class DataTests
{
    /// <summary>
    /// Walks up from the test binary's folder until a folder holds data/Data/Texts.ndb. It returns
    /// that data folder.
    /// </summary>
    private static string FindDataFolder()
    {
        DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (dir != null && !File.Exists(Path.Combine(dir.FullName, "data", "Data", "Texts.ndb")))
        {
            dir = dir.Parent;
        }
        return Path.Combine(dir.FullName, "data");
    }

    [Fact]
    public void TextsLoadThroughTheDataLoaderAndMissingRowsOrTablesGiveNullOrEmpty()
    {
        Singleton<DataLoader>.Instance.mWWWdata = new WWW("file://" + FindDataFolder());
        Singleton<CDataMgr>.Instance.Init();

        Assert.Equal("Please enter your account name.", CDataMgr.GetText(EClientText.E_CT_47));
        Assert.Equal("Not connected to the server. Please try again.", CDataMgr.GetText(-201));
        // Field values come back boxed, here as an int with value 2.
        object priority = CDataMgr.Text.GetData(-201).GetData(CClientTextTableField.m_nPriority);
        Assert.IsType<int>(priority);
        Assert.Equal(2, (int)priority);
        int column;
        // The table has no field named "text".
        Assert.False(CDataMgr.Text.GetFieldByName("text", out column));

        // An unknown id gives null, from both GetText and GetData. A table that does not exist
        // gives null from InitDBData.
        Assert.Null(CDataMgr.GetText(123456));
        Assert.Null(CDataMgr.Text.GetData(123456));
        Assert.Null(CDataMgr.InitDBData("Data/NoSuchTable"));
        Assert.Null(CDataMgr.Compensate);

        // An empty temporary folder stands in for the data. With Text cleared, GetText returns an
        // empty string rather than the null that an unknown row gives.
        string empty = Path.Combine(Path.GetTempPath(), "data-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(empty);
        try
        {
            Singleton<DataLoader>.Instance.mWWWdata = new WWW("file://" + empty);
            CDataMgr.Text = null;
            Assert.Equal(string.Empty, CDataMgr.GetText(EClientText.E_CT_47));
        }
        finally
        {
            // The real folder is restored and the texts reloaded before the temp folder is
            // deleted. This way later tests see the real texts even if the assertion failed.
            Singleton<DataLoader>.Instance.mWWWdata = new WWW("file://" + FindDataFolder());
            Singleton<CDataMgr>.Instance.InitText();
            Directory.Delete(empty);
        }
    }

    /// <summary>
    /// string.Format throws when a text names a placeholder past the arguments the code gives it, or when
    /// the text is missing: each text that src/ formats is checked against the arguments at each call.
    /// </summary>
    [Fact]
    public void EachTextTheCodeFormatsHasNoPlaceholderPastTheArgumentsItIsGiven()
    {
        Singleton<DataLoader>.Instance.mWWWdata = new WWW("file://" + FindDataFolder());
        Singleton<CDataMgr>.Instance.Init();
        // Group 1 takes the number after E_CT_ and group 2 a literal id, which may be negative. An
        // optional (int) cast and net_protocol prefix are allowed. For example,
        // "string.Format(CDataMgr.GetText(EClientText.E_CT_47), n)" gives id 47 and starts
        // counting at ", n)".
        Regex call = new Regex(@"[sS]tring\.Format\(\s*(?:CDataMgr|Client)\.GetText\(\s*(?:\(int\)\s*)?(?:net_protocol\.)?(?:EClientText\.E_CT_(\d+)|(-?\d+))\s*\)");
        List<string> faults = new List<string>();
        // src is expected beside the data folder.
        string src = Path.Combine(Path.GetDirectoryName(FindDataFolder()), "src");
        foreach (string file in Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories))
        {
            string code = File.ReadAllText(file);
            foreach (Match m in call.Matches(code))
            {
                int id = int.Parse(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
                string text = CDataMgr.GetText(id);
                int highest = -1;
                // Records the largest index among placeholders such as {0} or {2:N0}. For example,
                // "{0} of {2:N0}" gives 2, which needs at least 3 arguments.
                foreach (Match p in Regex.Matches(text == null ? string.Empty : text, @"\{(\d+)[^}]*\}"))
                {
                    highest = Math.Max(highest, int.Parse(p.Groups[1].Value));
                }
                int arguments = CountArguments(code, m.Index + m.Length);
                // For example, a text whose highest index is 1, given 1 argument, is listed; with
                // 2 arguments it passes. A missing text is always listed.
                if (text == null || highest >= arguments)
                {
                    faults.Add(Path.GetFileName(file) + ": text " + id + " (" + text + ") with " + arguments + " arguments");
                }
            }
        }
        Assert.Empty(faults);
    }

    /// <summary>The arguments after the format in a call whose parenthesis closes after start.</summary>
    private static int CountArguments(string code, int start)
    {
        int depth = 1;
        int commas = 0;
        for (int i = start; i < code.Length && depth > 0; i++)
        {
            char c = code[i];
            if (c == '"' || c == '\'')
            {
                for (i++; i < code.Length && code[i] != c; i++)
                {
                    if (code[i] == '\\')
                    {
                        i++;
                    }
                }
            }
            else if (c == '(')
            {
                depth++;
            }
            else if (c == ')')
            {
                depth--;
            }
            else if (c == ',' && depth == 1)
            {
                commas++;
            }
        }
        return commas;
    }
}
