using Xunit;

// Job 9: the announcement (1040) shows once the player is in the game and closes on OK; broadcasts (370 dynamic,
// 371 notices and dungeon clears, 1140 team dungeon news) scroll one at a time on AfficheBroad, each twice, the
// higher priority first.
public class Job09AfficheTests
{
    const string Board = ClientSession.Anchor + "AnouncementBoard(Clone)";
    const string Line = ClientSession.Anchor + "AfficheBroad(Clone)/m_affLabel label=\"";

    [Fact]
    public void TheAnnouncementShowsOnEntryAndTheBroadcastsScrollByPriority()
    {
        using (ClientSession c = new ClientSession("job09_affiche.txt"))
        {
            c.LoginToHud();
            // Both announcement entries show in one text, in the order they came.
            c.WaitFor(Board + "/m_Text label=\"2014-01-01\\nWelcome to the Test Server\\n\\n2014-01-03\\nDouble experience this weekend\\n\\n\"");
            c.Run("click " + Board + "/m_OK");
            c.WaitFor(Board + " (inactive)");

            // 370 came first and plays; the dungeon clear (priority 1) goes before the team news (priority 0).
            c.WaitFor(Line + "The Wolf King has appeared near the Town\"");
            // A longer limit: the broadcast before this one scrolls twice first.
            c.WaitFor(Line + "[00ff00]bob[-] defeated[ffff00] the Wolf King[-] in[ffff00] the Wolf Den[-]\"", 40);
            Assert.Empty(c.Errors);
        }
    }

    // No announcement came: no board. A notice of an unknown type (5) is dropped; the team news (1140 type 2) plays.
    [Fact]
    public void UnknownNoticesAreDroppedAndTeamNewsIsWrittenFromTheDictionary()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            // Type 5 is unknown, so this notice never scrolls.
            c.Server.Push("send 371 byte:5 int:9001 byte:3 string:bob byte:0 int:0 byte:0 int:0");
            // Team news takes its text from the dictionary, with bob written in.
            c.Server.Push("send 1140 byte:2 string:1203-bob");
            string s = c.WaitFor(Line + "bob invites everyone to team dungeon room 3\"");
            // No announcement came, so the board was never made.
            Assert.DoesNotContain("AnouncementBoard", s);
            Assert.Empty(c.Errors);
        }
    }
}
