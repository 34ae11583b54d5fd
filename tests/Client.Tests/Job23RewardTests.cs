using Xunit;

// Job 23: the stage-clear board. Killing the Wolf King clears the stage (794, job23_reward.txt over job18_combat.txt):
// the board shows the rating's stars, the money, the player's experience and level; the draw shuffles four reward
// cards face down and a picked card (796) turns up what the server gives (0x31b); more cards cost ingots (globalconf
// choosecardN). A tap on a caravan asks for the grade award (798).
public class Job23RewardTests
{
    const string Board = ClientSession.Anchor + "RewardBroad(Clone)/";
    const string Cards = Board + "ChouJiangPanel/";

    /// <summary>
    /// Runs the combat and reward scripts, then any extra ones, in that order, and kills the boss.
    /// It returns with the board up, and the caller disposes of the session.
    /// </summary>
    static ClientSession ClearTheStage(params string[] more)
    {
        // The two fixed scripts come first and the extras follow from index 2. For example, one
        // extra makes an array of 3.
        string[] scripts = new string[2 + more.Length];
        scripts[0] = "job18_combat.txt";
        scripts[1] = "job23_reward.txt";
        more.CopyTo(scripts, 2);
        ClientSession c = new ClientSession(scripts);
        c.LoginToHud();
        c.WaitFor("BloodBarBoard(Clone)/Wolf King/Name label=\"Wolf King\"");
        c.Run("click " + ClientSession.Anchor + "MShortcutBroad(Clone)/Shortcuts/Shortcut0");
        // Item1 carries the player's name. Once it shows, the board is filled.
        c.WaitFor(Board + "GuDing/Item1/Name label=\"hero\"");
        return c;
    }

    [Fact]
    public void TheClearedStageRatesAndAPickedCardTurnsUpItsReward()
    {
        using (ClientSession c = ClearTheStage())
        {
            // grade 1: three stars of four
            string s = c.WaitFor(Board + "Stars/4 sprite=xingxing-beijing");
            // The newline keeps "xingxing" from matching "xingxing-beijing", the empty star's
            // sprite.
            Assert.Contains(Board + "Stars/3 sprite=xingxing\n", s);
            Assert.Contains(Board + "GuDing/Item0/Text label=\"500\"", s);
            Assert.Contains(Board + "GuDing/Item1/Text label=\"1->2 level\"", s);
            Assert.Contains(Board + "GuDing/Item2 (inactive)", s);
            Assert.Contains(Cards + "jiangli3/m_NameLabel label=\"[00C8EA]Moon Jade\"", s);
            // the draw: the cards go face down, the first pick is free
            c.Run("click " + Cards + "KaiShiChouJiangButton");
            s = c.WaitFor(Cards + "jiangli4/TipLabel label=\"Free\"");
            // A card face down has an empty name label.
            Assert.Contains(Cards + "jiangli2/m_NameLabel label=\"\"", s);
            c.Run("click " + Cards + "jiangli2");
            c.WaitForServer("<- 796 byte:1");
            s = c.WaitFor(Cards + "jiangli2/m_NameLabel label=\"[00C8EA]Moon Jade\"");
            Assert.Contains(Cards + "jiangli3/TipLabel label=\"20 ingots\"", s);
            // The newline means the close button is listed active, not "(inactive)".
            Assert.Contains(Cards + "CloseButton\n", s);
            // leaving goes back to the town's map 8100 (change scene 259)
            c.Run("click " + Cards + "CloseButton");
            c.WaitForServer("<- 259 int:8100 long:0");
            Assert.Empty(c.Errors);
        }
    }

    // A tap on a caravan (NPC type 15) in the world asks for the grade award (798); the server's rating opens the board.
    [Fact]
    public void ATapOnTheCaravanAsksForTheGradeAward()
    {
        using (ClientSession c = new ClientSession("job23_reward.txt"))
        {
            c.LoginToHud();
            c.WaitForServer("<- 771 ");
            // the caravan 1 unit west and 4 north of the player (50, 50)
            c.Server.Push("send 199 long:2301001 int:23010 byte:15 short:1 int:50176 int:55296 int:0 int:1024 int:100 int:0 int:100 int:0 byte:0");
            c.WaitFor("BloodBarBoard(Clone)/Caravan/");
            c.Run(Job13MovingTests.Tap(-1f, 0.25f, 4f));
            c.WaitForServer("<- 798");
            string s = c.WaitFor(Board + "GuDing/Item0/Text label=\"500\"");
            Assert.Contains(Board + "Stars/3 sprite=xingxing\n", s);
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ASecondCardWithoutIngotsOrARestartWithoutStaminaIsRefused()
    {
        using (ClientSession c = ClearTheStage())
        {
            c.Run("click " + Cards + "KaiShiChouJiangButton");
            c.WaitFor(Cards + "jiangli4/TipLabel label=\"Free\"");
            c.Run("click " + Cards + "jiangli2");
            c.WaitFor(Cards + "jiangli3/TipLabel label=\"20 ingots\"");
            // the second card costs 20 ingots; the player has none
            c.Run("click " + Cards + "jiangli3");
            c.WaitFor("Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
            // There is still only the free pick's 796. The refused card was never sent.
            Assert.Single(c.Server.Log, l => l.Contains("<- 796 "));
            // playing again takes globalconf fubenjinglizhi (5) stamina; the player has none
            c.Run("click " + Cards + "RestartButton");
            c.WaitFor("label=\"Not enough stamina\"");
            Assert.Empty(c.Errors);
        }
    }
}
