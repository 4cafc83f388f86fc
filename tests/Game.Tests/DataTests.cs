using System;
using System.IO;
using net_protocol;
using UnityEngine;
using Xunit;

[Collection("Game singletons")]
public class DataTests
{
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
        object priority = CDataMgr.Text.GetData(-201).GetData(CClientTextTableField.m_nPriority);
        Assert.IsType<int>(priority);
        Assert.Equal(2, (int)priority);
        int column;
        Assert.False(CDataMgr.Text.GetFieldByName("text", out column));

        Assert.Null(CDataMgr.GetText(123456));
        Assert.Null(CDataMgr.Text.GetData(123456));
        Assert.Null(CDataMgr.InitDBData("Data/NoSuchTable"));
        Assert.Null(CDataMgr.Compensate);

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
            Singleton<DataLoader>.Instance.mWWWdata = new WWW("file://" + FindDataFolder());
            Singleton<CDataMgr>.Instance.InitText();
            Directory.Delete(empty);
        }
    }
}
