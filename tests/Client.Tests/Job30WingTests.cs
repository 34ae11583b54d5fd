/*
 * These tests open the wings board and drive its two tabs, level and rank, checking each request
 * sent and the board's state after the reply. The rank test also checks that the client stops a
 * rank-up whose level requirement is not met, without asking the server. The second test pushes
 * server messages directly: pill output, an imbuing reply and two refusal codes. It checks the
 * label or sprite each one produces.
 */
using Xunit;

// Job 30: wings (WingBoard): levelling up with pills, ranking up with ingots, the pill output and imbuing partners.
public class Job30WingTests
{
    const string Wing = ClientSession.Anchor + "WingBoard(Clone)/";

    static void Click(ClientSession c, string path)
    {
        string r = c.Run("click " + path);
        Assert.DoesNotContain("no active object", r);
        Assert.DoesNotContain("takes no clicks", r);
    }

    static void OpenWings(ClientSession c)
    {
        c.LoginToHud();
        // The wait for the server's 1074 push and the half second keep the board from opening
        // before the wing data it shows has arrived.
        c.WaitForServer("-> 1074 ");
        c.Run("wait 0.5");
        Click(c, ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(5chibang)");
        c.WaitFor(Wing + "Level/Label(lv+name) label=\"Sparrow Wings  20 level\"");
    }

    [Fact]
    public void TheWingsGrowALevelAndRiseARank()
    {
        using (ClientSession c = new ClientSession("job30_wing.txt"))
        {
            OpenWings(c);
            // Level progress is shown as current/needed (30/200). The pill cell shows 5/5, and the
            // count sent in the level-up request below is also 5.
            string s = c.WaitFor(Wing + "Level/Progress Bar(Lv)/Label label=\"30/200\"");
            Assert.Contains(Wing + "Level/Dan/item0/m_lblNum label=\"5/5\"", s);
            Assert.Contains(Wing + "Level/NextLv/Label0 label=\"1050\"", s);
            // The made pills (kind 0) give the level.
            Click(c, Wing + "Level/Dan/item0");
            // The request carries kind 0, the item id 2700101 and the count 5.
            c.WaitForServer("<- 1077 byte:0 int:2700101 int:5");
            s = c.WaitFor(Wing + "Level/Label(lv+name) label=\"Sparrow Wings  21 level\"");
            Assert.Contains("label=\"The wings grew a level\"", s);
            // The rank with ingots: the bar runs, then the request.
            Click(c, Wing + "Tag/Checkbox(rank)");
            c.WaitFor(Wing + "Rank/Label(rankAndName) label=\"1 rank  Sparrow Wings\"");
            Click(c, Wing + "Rank/Button(UseYuanBao)");
            c.WaitForServer("<- 1075 byte:1 int:0 int:100");
            s = c.WaitFor(Wing + "Rank/Label(rankAndName) label=\"2 rank  Crane Wings\"");
            Assert.Contains("label=\"It rose a rank\"", s);
            // Rank 3 needs wings of level 40.
            Click(c, Wing + "Rank/Button(UseYuanBao)");
            c.WaitFor("label=\"The wings need level 40 first\"");
            // The refusal comes from the client, so the extra second gives any late request time
            // to reach the log; exactly one 1075 must be there, the one for rank 2.
            c.Run("wait 1");
            Assert.Single(c.Server.Log, l => l.Contains("<- 1075 "));
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void PushedOutputImbuingAndRefusalsShow()
    {
        using (ClientSession c = new ClientSession("job30_wing.txt"))
        {
            OpenWings(c);
            // Pill output (1081): 7 made, 3600 s, 100 s left.
            c.Server.Push("send 1081 int:7 int:3600 int:100");
            // The first figure takes the pushed count of 7 even when it goes above the 5 on the
            // right.
            c.WaitFor(Wing + "Level/Dan/item0/m_lblNum label=\"7/5\"");
            // Imbuing (1080: 0, four partners, time): no window sends 1079 here; the reply still shows.
            c.Server.Push("send 1080 byte:0 int:710241 int:0 int:0 int:0 int:1800");
            string s = c.WaitFor("label=\"The partners imbue the wings\"");
            // The partner's id from the reply becomes its head sprite name in the first partner
            // cell.
            c.WaitFor(Wing + "Level/Partner/item0/m_sprHead sprite=head710241");
            // Refusal replies carry a code in their first byte: 3 on 1076 gives the pill message,
            // and 4 on 1078 gives the top-level message.
            c.Server.Push("send 1076 byte:3 int:10 int:1000001001");
            c.WaitFor("label=\"Not enough pills\"");
            c.Server.Push("send 1078 byte:4 int:0 int:20 int:0");
            c.WaitFor("label=\"The wings are at their top level\"");
            Assert.Empty(c.Errors);
        }
    }
}
