using Xunit;

// Job 51: the furnace guard. The job's script brings the player to level 20 and sends the guard's state (932: 3
// challenges left, best stage ever 12, so stages up to 10 can be skipped or swept); the activity hub's furnace tab
// shows the cover. Sweeping (1128, its course 1129) ends in the swept reward (1131); a challenge (938) moves the
// player into the furnace hall, where the next stage's preview (936) opens the prepare board, supplies are placed
// (937), the wave count (967) shows on the state board, the stage's end (935) on the success board and its award
// (933) on the prize board; skipping shows the skipped stages' rewards and asks to skip (1041).
public class Job51DanGuardTests
{
    /// <summary>
    /// HubButton carries the anchor because it goes straight into "click"; Cover and Prepare are
    /// screen paths, so they are matched as they stand and get the anchor from Click.
    /// </summary>
    const string HubButton = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(7xianyu)";
    const string Cover = "GodRegionBoard(Clone)/Play/DanGuardCoverBoard(Clone)/";
    const string Prepare = "DanGuardPrepareBoard(Clone)/";

    /// <summary>
    /// Logs in with the job's script, waits for the guard's state (932), then retries the hub
    /// button every 0.2 s, up to 50 times (about 10 s). A non-empty reply to "click" means the
    /// button does not take clicks yet.
    /// </summary>
    static ClientSession OpenCover()
    {
        ClientSession c = new ClientSession("job51_dan.txt");
        c.LoginToHud();
        c.WaitForServer("-> 932 ");
        // The hub's button takes clicks once the level-up (after the scene's load) has shown it.
        for (int i = 0; i < 50 && c.Run("click " + HubButton).Length > 0; i++)
        {
            c.Run("wait 0.2");
        }
        c.WaitFor("GodRegionBoard(Clone)/Tag/Item/Check2");
        c.Run("click " + ClientSession.Anchor + "GodRegionBoard(Clone)/Tag/Item/Check2");
        // Returns only once the cover shows 10 as the last skippable stage, so every test starts
        // on a cover filled from 932.
        c.WaitFor(Cover + "m_PassLevelLabel label=\"10\"");
        return c;
    }

    /// <summary>
    /// The reply must be empty after trimming, so a click the client refuses fails here rather than
    /// in a later WaitFor.
    /// </summary>
    static void Click(ClientSession c, string path)
    {
        Assert.Equal(string.Empty, c.Run("click " + ClientSession.Anchor + path).Trim());
    }

    [Fact]
    public void TheCoverSweepsTheStagesAndTakesTheirReward()
    {
        using (ClientSession c = OpenCover())
        {
            string screen = c.Run("show");
            Assert.Contains(Cover + "m_BestStageLabel label=\"0\"", screen);
            Assert.Contains(Cover + "m_RemainGuardTimesLabel label=\"3\"", screen);
            Assert.Contains(Cover + "m_BestStageLevelLabel label=\"12\"", screen);
            Assert.Contains(Cover + "m_ChallengeSprite sprite=kaishi", screen);

            Click(c, Cover + "Cover1/Sweep Button");
            c.WaitForServer("<- 1128 ");
            screen = c.WaitFor(Cover + "m_cover2Label label=\"Sweeping stages 1 to 10\"");
            Assert.Contains(Cover + "Cover1 (inactive)", screen);
            // Only the prefix is matched: the sweep's timer is ticking, so its last digit varies.
            Assert.Contains(Cover + "m_sweepTimeLabel label=\"00:00:0", screen);

            // Three seconds on, the sweep is done: its reward is taken.
            c.WaitFor(Cover + "m_cover3Label label=\"Swept stages 1 to 10: take the reward\"");
            Click(c, Cover + "Cover3/GetPrize Button");
            c.WaitForServer("<- 1131 ");
            c.WaitFor("label=\"Reward received\"");
            c.WaitFor(Cover + "m_cover4Label label=\"Swept to stage 10\"");

            // Double rewards cost 20 ingots; the player has none.
            Click(c, Cover + "Buff Button");
            c.WaitFor("Popbox2Broad(Clone)/Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
            // The ingot check is made on the client: the double-rewards request (1127) is never
            // sent.
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 1127 "));
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void AChallengeRunsTheStageThroughItsBoards()
    {
        using (ClientSession c = OpenCover())
        {
            Click(c, Cover + "Cover1/Challenge Button");
            c.WaitForServer("<- 1189 ");
            // The same request (938) enters the hall with byte 0 and, from the prepare board,
            // starts the stage with byte 1.
            c.WaitForServer("<- 938 byte:0");
            c.WaitFor("MainBroad(Clone)/M_top/Map/Label label=\"Furnace Hall\"");

            // In the hall, stage 5's preview (936): furnace 80%, hero 90%, rage 50%, 5 supply points, supplies 1
            // (free), 2 (placed), 3 (free), the boss 51003, waves of 10 Furnace Imps and 6 Cinder Fiends.
            string screen = c.WaitFor(Prepare + "m_stageLabel label=\"5\"");
            Assert.Contains(Prepare + "m_danLifeLabel label=\"80%\"", screen);
            Assert.Contains(Prepare + "m_supplyLabel label=\"5\"", screen);
            Assert.Contains(Prepare + "Supplys/Supply2/m_countLabel label=\"4\"", screen);
            Assert.Contains(Prepare + "Supplys/Supply3/m_countLabel label=\"6\"", screen);
            Assert.Contains(Prepare + "Monsters/Wave1/m_nameLabel label=\"Furnace Imp\"", screen);
            Assert.Contains(Prepare + "Monsters/Wave2/m_countLabel label=\"6\"", screen);
            Assert.Contains(Prepare + "Monsters/Wave3/m_nameLabel label=\"Flame Lord\"", screen);
            // The trailing newline ends the path, so only the boss object itself matches and not a
            // child under it.
            Assert.Contains(Prepare + "Monsters/Wave3/m_bossObj\n", screen);

            // Supply 3 costs 6 points of the 5; supply 1 costs 2 and is placed.
            Click(c, Prepare + "Supplys/Supply3");
            c.WaitFor(Prepare + "m_selectEffectLabel label=\"Fills your rage by 40%\"");
            Click(c, Prepare + "EffectIntro/Yes Button");
            c.WaitFor("label=\"Not enough supply points\"");
            Click(c, Prepare + "Supplys/Supply1");
            c.WaitFor(Prepare + "m_selectEffectLabel label=\"Heals the furnace by 10%\"");
            Click(c, Prepare + "EffectIntro/Yes Button");
            // Only the affordable supply (1, costing 2) reaches the server. Supply 3 was refused
            // on the client.
            c.WaitForServer("<- 937 byte:0");

            Click(c, Prepare + "Challenge Button");
            c.WaitForServer("<- 938 byte:1");
            // The counts run from login on, so the third map move (71) and the third 771 are the
            // ones after the hall.
            c.WaitForServerCount("-> 71 ", 3);
            c.WaitForServerCount("<- 771 ", 3);
            screen = c.WaitFor("DanGuardStateBoard(Clone)/m_monsterLabel label=\"1/5\"");
            Assert.Contains("DanGuardStateBoard(Clone)/m_stageLabel label=\"5\"", screen);

            // The stage is won (935: furnace, hero, rage, supply points); its award (933: stage 5, award level 1)
            // and, stage 5 ending a cycle, the cycle's award (934) wait.
            screen = c.WaitFor("DanGuardSuccessBoard(Clone)/m_danLifeLabel label=\"70%\"");
            // 5 supply points less the 2 spent on supply 1 leave 3.
            Assert.Contains("DanGuardSuccessBoard(Clone)/m_supplyLabel label=\"3\"", screen);
            Click(c, "DanGuardSuccessBoard(Clone)/Close Button");
            // Two prize boards come in order: closing the stage's reward opens the cycle's.
            screen = c.WaitFor("DanGuardPrizeBoard(Clone)/m_expLabel label=\"300\"");
            Assert.Contains("DanGuardPrizeBoard(Clone)/m_goldLabel label=\"120\"", screen);
            Assert.Contains("DanGuardPrizeBoard(Clone)/m_TipsLabel label=\"Stage reward\"", screen);
            Assert.Contains("DanGuardPrizeBoard(Clone)/Item1/Name Label label=\"[FFFFFF]Furnace Ember\"", screen);
            Assert.Contains("DanGuardPrizeBoard(Clone)/Item1/Count Label label=\"3\"", screen);
            Click(c, "DanGuardPrizeBoard(Clone)/Close Button");
            screen = c.WaitFor("DanGuardPrizeBoard(Clone)/m_TipsLabel label=\"Reward for reaching stage 5\"");
            Assert.Contains("DanGuardPrizeBoard(Clone)/m_expLabel label=\"500\"", screen);
            Assert.Contains("DanGuardPrizeBoard(Clone)/Item1/Name Label label=\"[00EA00]Guard Medal\"", screen);
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void SkippingShowsTheSkippedStagesRewardsAndCostsIngots()
    {
        using (ClientSession c = OpenCover())
        {
            Click(c, Cover + "Cover1/PassButton");
            // Stages 1-10 at level 20 (twice the stages' and the fifth stages' exp and gold).
            string screen = c.WaitFor("DanGuardSkipAwardBroad(Clone)/Award/Exp label=\"9500\"");
            Assert.Contains("DanGuardSkipAwardBroad(Clone)/Award/Gold label=\"3780\"", screen);
            Assert.Contains("DanGuardSkipAwardBroad(Clone)/TipLabel label=\"Skip to stage 10 and take these rewards\"", screen);
            Click(c, "DanGuardSkipAwardBroad(Clone)/Close Button");
            // The skip is asked for when the award board closes, not when it opens; the server's
            // answer here is the ingot shortage.
            c.WaitForServer("<- 1041 byte:1");
            c.WaitFor("Popbox2Broad(Clone)/Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
            Assert.Empty(c.Errors);
        }
    }
}
