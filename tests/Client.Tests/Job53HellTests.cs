using Xunit;

// Job 53: the hell activity. The job's script brings the player to level 20, so the HUD shows the hell button
// (Button(1di)); it opens the activity hub at hell, whose board asks for hell's time (1027: open, 2 levels passed).
// Joining asks for hired helpers (1189/1188: none), then joins (1030/1031) and the server moves the player into hell
// (71, map type hell), where the levels passed (1028), the bosses killed (1029) and the end (1032) come. The ranking
// button asks for both layers' rankings (1049, 1133); one's own row takes the award (1050).
public class Job53HellTests
{
    const string HellButton = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/Button(1di)";
    const string Board = "GodRegionBoard(Clone)/Play/HellHuoDongBoard(Clone)/";
    const string Honour = "HellHonourBroad(Clone)/";
    const string JiSha = "HellJiShaBoard(Clone)/";

    /// <summary>
    /// Without scripts the default job script runs; extra scripts add the server's later answers.
    /// </summary>
    static ClientSession OpenBoard(params string[] scripts)
    {
        ClientSession c = new ClientSession(scripts.Length > 0 ? scripts : new[] { "job53_hell.txt" });
        c.LoginToHud();
        c.WaitForServer("-> 348 ");
        // The button takes clicks once the level-up (after the scene's load) has shown it.
        for (int i = 0; i < 50 && c.Run("click " + HellButton).Length > 0; i++)
        {
            c.Run("wait 0.2");
        }
        // Matched as a prefix: the countdown ticks down from the 30 minutes' mark.
        c.WaitFor(Board + "Label(daojishi) label=\"00:29:");
        return c;
    }

    [Fact]
    public void JoiningEntersHellWhereKillsAndTheEndShow()
    {
        using (ClientSession c = OpenBoard())
        {
            string screen = c.Run("show");
            Assert.Contains(Board + "Mode/Label1 label=\"Normal: from level 3 for 20 gold\"", screen);
            Assert.Contains(Board + "Mode/Label2 label=\"Hard: from level 3 for 60 ingots\"", screen);
            Assert.Contains(Board + "Label(kaiqishijian) label=\"20:00-21:00\"", screen);
            Assert.Contains(Board + "Sprite (daojishi) sprite=over", screen);

            // Checkbox2 picks hard mode, so the join goes out with byte 1. The refused test keeps
            // normal mode and sends byte 0.
            c.Run("click " + ClientSession.Anchor + Board + "Mode/Checkbox2");
            c.Run("click " + ClientSession.Anchor + Board + "Button(baoming)");
            c.WaitForServer("<- 1189 ");
            c.WaitForServer("<- 1030 byte:1");
            c.WaitFor("MainBroad(Clone)/M_top/Map/Label label=\"Hell Gate\"");

            // In hell, the levels passed (1028: 2).
            screen = c.WaitFor(JiSha + "ChuangGuanInfo/Label(chuangguo) label=\"2\"");
            // 2 levels passed leave 8, matching the 10 of the kill count.
            Assert.Contains(JiSha + "ChuangGuanInfo/Label(shengyu) label=\"8\"", screen);

            // A boss killed (1029): kills, name, seconds used, exp, the boss's npc id.
            screen = c.WaitFor(JiSha + "JiSha/Label(cnt) label=\"3/10\"");
            Assert.Contains(JiSha + "JiSha/Label(name) label=\"Ox-Head Demon\"", screen);
            Assert.Contains(JiSha + "JiSha/Label(exp) label=\"1200\"", screen);
            // The seconds used are shown as a clock: 95 seconds read 00:01:35.
            Assert.Contains(JiSha + "JiSha/Label(yongshi) label=\"00:01:35\"", screen);

            // The end (1032: 1 = in time, seconds used): a notice whose button leaves hell.
            c.WaitFor("Popbox1Broad(Clone)/Label(noticeCenter) label=\"Hell is over. Time used:00:10:00\"");
            c.Run("click " + ClientSession.Anchor + "Popbox1Broad(Clone)/Button(center)");
            c.WaitForServer("<- 259 ");
            c.WaitFor("MainBroad(Clone)/M_top/Map/Label label=\"Town\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void TheRankingShowsBothLayersAndOwnRowTakesTheAward()
    {
        using (ClientSession c = OpenBoard())
        {
            c.Run("click " + ClientSession.Anchor + Board + "Button(PaiMing)");
            c.WaitForServer("<- 1049 ");
            string screen = c.WaitFor(Honour + "ScrollPanel/OneLayer/Cell_1/PlayerName label=\"hero\"");
            Assert.Contains(Honour + "ScrollPanel/OneLayer/Cell_0/PlayerName label=\"Aria\"", screen);
            Assert.Contains(Honour + "ScrollPanel/OneLayer/Cell_0/PlayerPassTime label=\"00:25:00\"", screen);
            Assert.Contains(Honour + "ScrollPanel/OneLayer/Cell_1/PlayerIndex label=\"No.2\"", screen);
            // Only the player's own row (hero, No.2) has its award button active.
            Assert.Contains(Honour + "ScrollPanel/OneLayer/Cell_0/RewardButton (inactive)", screen);
            Assert.Contains(Honour + "BgPanel/OneLayer/SlicedSprite (fengexian) sprite=diyiceng2", screen);

            // The award is asked for from one's own row.
            c.Run("click " + ClientSession.Anchor + Honour + "ScrollPanel/OneLayer/Cell_1/RewardButton");
            c.WaitForServer("<- 1050 ");
            c.WaitFor("label=\"Hell honour award received\"");

            c.Run("click " + ClientSession.Anchor + Honour + "BgPanel/SecondLayer");
            // Clicking a layer's tab turns its divider to the sprite ending in 2, as the first
            // layer's was.
            screen = c.WaitFor(Honour + "BgPanel/SecondLayer/SlicedSprite (fengexian) sprite=dierceng2");
            Assert.Contains(Honour + "ScrollPanel/SecondLayer/Cell_0/PlayerName label=\"Borin\"", screen);

            // Not ranked: the server refuses the award.
            c.Server.Push("send 1050 byte:1");
            c.WaitFor("label=\"You are not ranked: no award\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void AClosedHellHidesTheJoinAndARefusedJoinSaysWhy()
    {
        // The second script supplies the server's refusal of the join.
        using (ClientSession c = OpenBoard("job53_hell.txt", "job53_refused.txt"))
        {
            // The server refuses the join: below hell's level (1031: 3).
            c.Run("click " + ClientSession.Anchor + Board + "Button(baoming)");
            c.WaitForServer("<- 1030 byte:0");
            c.WaitFor("label=\"Hell opens at level 20\"");

            // Hell closes (1027: 2): no countdown, no join.
            c.Server.Push("send 1027 byte:2 int:0 short:0");
            c.WaitFor(Board + "Button(baoming) (inactive)");
            Assert.Contains(Board + "Mode/Label1 label=\"Normal: start from level 1\"", c.Run("show"));
            Assert.Empty(c.Errors);
        }
    }
}
