using Xunit;

// Job 43: the leaderboards. The server sends the power (952), partner (951) and wealth (953) rankings (the job's
// script, once the scene is loaded, after a level-up to 20 that opens the hub); the HUD's activity button
// (But(7xianyu)) opens the activity hub at the ranking tab; the tabs switch boards, a player's name asks whether they
// can be seen (959/960: their details open), the award button takes the board's award (954/955).
public class Job43RankTests
{
    const string HubButton = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(7xianyu)";
    const string Board = ClientSession.Anchor + "GodRegionBoard(Clone)/Play/HonourBroad(Clone)/";
    const string Shown = "GodRegionBoard(Clone)/Play/HonourBroad(Clone)/";

    static ClientSession OpenBoard()
    {
        ClientSession c = new ClientSession("job43_rank.txt");
        c.LoginToHud();
        // 953 is the last of the three rankings the script sends.
        c.WaitForServer("-> 953 ");
        // The hub's button takes clicks once the level-up (348, before the rankings) has opened it.
        for (int i = 0; i < 50 && c.Run("click " + HubButton).Length > 0; i++)
        {
            // A click that misses prints a reply; an empty reply means it landed. Up to 50 tries,
            // 0.2 s apart.
            c.Run("wait 0.2");
        }
        // hero is third in the power ranking.
        c.WaitFor(Shown + "PowerPanel/ScrollPanel/GameObject/cell_2/Name label=\"hero\"");
        return c;
    }

    [Fact]
    public void TheBoardsShowTheirRankingsAndTheAwardIsTaken()
    {
        using (ClientSession c = OpenBoard())
        {
            string screen = c.Run("show");
            Assert.Contains(Shown + "PowerPanel/ScrollPanel/GameObject/cell_0/Name label=\"Aria\"", screen);
            Assert.Contains(Shown + "PowerPanel/ScrollPanel/GameObject/cell_0/SumFightPower label=\"98000\"", screen);
            Assert.Contains(Shown + "PowerPanel/ScrollPanel/GameObject/cell_1/Level label=\"2\"", screen);
            Assert.Contains(Shown + "Tags/Power/Background sprite=tag2", screen);
            // The prefix "01:59:5" matches any 50 to 59 seconds of the last two-hour minute, as
            // the time runs down.
            Assert.Contains(Shown + "RemainTime label=\"01:59:5", screen);
            Assert.Contains(Shown + "PagTip label=\"1/1\"", screen);

            // Partners: Aria's Jade Fox (general_main 43201), and hero, not on it, under it as not ranked.
            c.Run("click " + Board + "Tags/Partner");
            screen = c.WaitFor(Shown + "PartnerPanel/ScrollPanel/GameObject/cell_0/PartnerName label=\"Jade Fox\"");
            Assert.Contains(Shown + "PartnerPanel/ScrollPanel/GameObject/cell_0/PartnerQua label=\"Gold\"", screen);
            // hero's row sits under Aria's as not ranked.
            Assert.Contains(Shown + "cell_1/Level label=\"Not ranked\"", screen);
            Assert.Contains(Shown + "cell_1/PartnerName label=\"No partner\"", screen);
            // Switching tabs hides the power board.
            Assert.Contains(Shown + "PowerPanel (inactive)", screen);

            c.Run("click " + Board + "Tags/Wealth");
            screen = c.WaitFor(Shown + "WealthPanel/ScrollPanel/GameObject/cell_0/Award label=\"500 gold\"");
            Assert.Contains(Shown + "WealthPanel/ScrollPanel/GameObject/cell_0/PlayerName label=\"Borin\"", screen);

            c.Run("click " + Board + "Tags/Power");
            c.Run("click " + Board + "ButtonPanel/JiangLiButton");
            c.WaitForServer("<- 954 byte:1");
            c.WaitFor("label=\"Exp +300\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ANameAsksToSeeThePlayerAndARefusalSaysSo()
    {
        using (ClientSession c = OpenBoard())
        {
            c.Run("click " + Board + "PowerPanel/ScrollPanel/GameObject/cell_1/Name");
            // cell_1's player is asked for by id 43002.
            c.WaitForServer("<- 959 long:43002");
            // 960 with 0: the player's detail board opens.
            c.WaitFor("OtherDetailBroad(Clone)/");
            // One's own row asks nothing.
            c.Run("click " + Board + "PowerPanel/ScrollPanel/GameObject/cell_2/Name");
            // Still one 959: one's own row sends nothing.
            c.WaitForServerCount("<- 959 ", 1);

            c.Server.Push("send 960 byte:1");
            // 960 with 1 is a refusal.
            c.WaitFor("label=\"That player cannot be viewed now\"");
            Assert.Empty(c.Errors);
        }
    }
}
