/*
 * Checks three-part version parsing and printing, that > weighs all parts while the client check
 * weighs only the first two, and that a two-part string gives 0.0.0.
 */
using Xunit;

public class GameVersionTests
{
    [Fact]
    public void ParsesThreePartsAndComparesAllOfThemWhileTheClientCheckLooksAtMainAndSubOnly()
    {
        GameVersion server = GameVersion.AnalyseVersion("1.2.9");
        GameVersion client = GameVersion.AnalyseVersion("1.2.0");

        Assert.Equal("1.2.9", server.ToString());
        Assert.True(server > client);
        Assert.False(server.IsClientVersionLarger(client));
        Assert.True(GameVersion.AnalyseVersion("1.3.0").IsClientVersionLarger(server));
        Assert.Equal("0.0.0", GameVersion.AnalyseVersion("1.2").ToString());
    }
}
