using Xunit;

// Job 69: the newcomer helper's staged goals (NewComerHelperManager, JieDuanZhuiQiuBroad; table zhuiqiu: six goals
// at levels 1, 10, 20, 30, 40, 50, four a page). Opened from the HUD (MainButton "Button(search)") on the goals tab,
// or by itself when the player reaches the next goal level (RecvSpcLevelUpMsg; job69_goals.txt: level 10).
public class Job69NewComerHelperTests
{
    const string Helper = ClientSession.Anchor + "NewComerHelperBroad(Clone)/";
    const string Goals = Helper + "jieduanzhuiqiu/";

    [Fact]
    public void TheGoalsShowByPageAndTheChosenGoalsText()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_top/t_r_but/Button(search)");
            // A level 1 player: the level 1 goal is chosen.
            string s = c.WaitFor(Goals + "Label label=\"Follow the main quests to [ffff00]level 10[-]\"");
            Assert.Contains(Goals + "zhuiqiu1/Label1 label=\"First steps\"", s);
            Assert.Contains(Goals + "zhuiqiu1/Sprite (tu1) sprite=tu1", s);
            Assert.Contains(Goals + "zhuiqiu4/LabelLevel label=\"30\"", s);
            Assert.Contains(Goals + "PageLabel label=\"1/2\"", s);

            c.Run("click " + Goals + "zhuiqiu2");
            s = c.WaitFor(Goals + "Label label=\"Recruit a partner and put it [ffff00]in battle[-]\"");
            Assert.Contains(Goals + "zhuiqiu2/Sprite (tu1) sprite=tu1", s);
            // The chosen goal shows sprite tu1 and the others tu2.
            Assert.Contains(Goals + "zhuiqiu1/Sprite (tu1) sprite=tu2", s);

            // The last page holds the last two goals; there is no page after it.
            c.Run("click " + Goals + "Sprite (xiayiye)");
            s = c.WaitFor(Goals + "PageLabel label=\"2/2\"");
            Assert.Contains(Goals + "zhuiqiu1/Label1 label=\"Hell raid\"", s);
            Assert.Contains(Goals + "zhuiqiu3 (inactive)", s);
            Assert.Contains("takes no clicks", c.Run("click " + Goals + "Sprite (xiayiye)"));
            c.Run("click " + Goals + "Sprite (shangyiye)");
            c.WaitFor(Goals + "PageLabel label=\"1/2\"");

            c.Run("click " + Helper + "Button(close)");
            c.WaitFor("NewComerHelperBroad(Clone) (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    // Reaching a goal level opens the helper on that goal; a level between goals does not.
    [Fact]
    public void ReachingAGoalLevelOpensTheHelperOnThatGoal()
    {
        using (ClientSession c = new ClientSession("job69_goals.txt"))
        {
            c.LoginToHud();
            // Logging in at level 10, the level of goal 2, opens the helper by itself on that
            // goal.
            string s = c.WaitFor(Goals + "Label label=\"Recruit a partner and put it [ffff00]in battle[-]\"");
            Assert.Contains(Goals + "zhuiqiu2/Sprite (tu1) sprite=tu1", s);
            c.Run("click " + Helper + "Button(close)");
            c.WaitFor("NewComerHelperBroad(Clone) (inactive)");

            // Level 15 is between the goals at 10 and 20, so the helper stays closed.
            c.Server.Push("send 348 long:10001 int:15 int:0 int:500");
            s = c.WaitFor("MusterBroad(Clone)/head/Label(Level) label=\"15\"");
            Assert.Contains("NewComerHelperBroad(Clone) (inactive)", s);

            // Level 20 is goal 3's level (1, 10, 20), so the helper opens on it.
            c.Server.Push("send 348 long:10001 int:20 int:0 int:500");
            s = c.WaitFor(Goals + "Label label=\"Wings open: [ffff00]upgrade them[-] for power\"");
            Assert.Contains(Goals + "zhuiqiu3/Sprite (tu1) sprite=tu1", s);
            Assert.Empty(c.Errors);
        }
    }
}
