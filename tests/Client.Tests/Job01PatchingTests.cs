using System.IO;
using System.Linq;
using Xunit;

// Job 1: start-up and resource patching. The client's resource version (PlayerPrefs clientResVersion) against the
// server's (clientcfg resversion 1.0.0): an older one downloads the level pack (res/pc/120/level.pack, NetUpdateManager's
// format) on the ResourceUpdateBoard, which shows its progress, before the login board; an equal one goes straight on.
public class Job01PatchingTests
{
    const string Login = "LoginBroad(Clone)/Denglu/Name input=";

    static string LevelFile(ClientSession c, string name)
    {
        return Path.Combine(c.DataDir, "GameData", "level", name);
    }

    [Fact]
    public void AnOlderResourceVersionDownloadsTheLevelPackThenShowsTheLoginBoard()
    {
        // 0.9.0 is older than the server's 1.0.0, so the pack is downloaded.
        using (ClientSession c = new ClientSession("s\tclientResVersion\t0.9.0\n", new string[0]))
        {
            // The server sends the pack in pieces: the board shows how far it has come.
            string s = c.WaitForMatch("ResourceUpdateBoard\\(Clone\\)/Label\\(percent\\) label=\"[1-9][0-9]?%\"");
            Assert.Contains("ResourceUpdateBoard(Clone)/Progress Bar sprite= fill=0.", s);
            c.WaitFor(Login);
            // The whole pack is 58 bytes and all 58 are fetched.
            Assert.Contains("wholeSize 58 downToatalsize 58", c.Log);
            Assert.True(File.Exists(LevelFile(c, "level1000.unity3d")));
            Assert.True(File.Exists(LevelFile(c, "level1001.unity3d")));
            string prefs = File.ReadAllText(Path.Combine(c.DataDir, "PlayerPrefs.txt"));
            Assert.Contains("s\tclientResVersion\t1.0.0", prefs);
            Assert.Contains("i\tDownloadComplete\t1", prefs);
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void AnEqualResourceVersionGoesStraightToTheLoginBoard()
    {
        using (ClientSession c = new ClientSession())
        {
            c.WaitFor(Login);
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("level.pack"));
            Assert.False(Directory.Exists(Path.Combine(c.DataDir, "GameData", "level")));
        }
    }

    // A download stopped after the first record resumes from the saved offset (remoteBegan names the same version):
    // a Range request for the rest, and only the later record is written.
    [Fact]
    public void AnInterruptedDownloadResumesFromTheSavedOffset()
    {
        string prefs = "s\tclientResVersion\t0.9.0\ns\tremoteBegan\t1.0.0\ni\tDownloadOffset\t22\n";
        using (ClientSession c = new ClientSession(prefs, new string[0]))
        {
            c.WaitFor(Login);
            // Resuming at offset 22 leaves 58 - 22 = 36 bytes to fetch.
            Assert.Contains("wholeSize 58 downToatalsize 36", c.Log);
            // level1000's record lies within the first 22 bytes, so it is not written again.
            Assert.False(File.Exists(LevelFile(c, "level1000.unity3d")));
            Assert.True(File.Exists(LevelFile(c, "level1001.unity3d")));
            Assert.Empty(c.Errors);
        }
    }
}
