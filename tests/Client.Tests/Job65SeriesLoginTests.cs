using Xunit;

// Job 65: the series-login goals (journey to the west), opened by the HUD's button (MainButton
// "Button(lianxulogin)", which asks the goals' state, 1097; the answer 1098 opens the board, 1105 gives the login
// day). Each day's goals and rewards come from aimaward; a goal is finished at once for ingots (1099 -> 1100) and a
// day's reward is taken (1101 -> 1102). job65_west.txt: a shared town, 30 ingots, login day 2.
public class Job65SeriesLoginTests
{
    const string Board = ClientSession.Anchor + "RoadToWestBoard(Clone)/";

    /// <summary>
    /// Logs in, opens the board and waits for the login day from job65_west.txt (2). Returns that
    /// screen for the callers' checks.
    /// </summary>
    static string Open(ClientSession c)
    {
        c.LoginToHud();
        c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_top/Top/top/Button(lianxulogin)");
        c.WaitForServer("<- 1097 byte:0");
        return c.WaitFor("RoadToWestBoard(Clone)/mCurrentDay label=\"You have logged in 2 days\"");
    }

    [Fact]
    public void TheDaysShowTheirGoalsAndADaysRewardIsTaken()
    {
        using (ClientSession c = new ClientSession("job65_west.txt"))
        {
            string screen = Open(c);
            Assert.Contains("RoadToWestBoard(Clone)/Days/Button_Day7 label=\"Day 7\"", screen);
            Assert.Contains("RoadToWestBoard(Clone)/Conditions/Condition1/Target label=\"Log in on day 1\"", screen);
            Assert.Contains("RoadToWestBoard(Clone)/Conditions/Condition2/Target label=\"Talk to the town guide\"", screen);
            Assert.Contains("RoadToWestBoard(Clone)/Conditions/Condition2/Status label=\"Done\"", screen);
            Assert.Contains("RoadToWestBoard(Clone)/Items/Item1/m_NameLabel label=\"[FFFFFF]Travel Scroll\"", screen);

            // Takes the shown day's reward. After the server's 1101 the label changes and the
            // button takes no more clicks.
            c.Run("click " + Board + "mTaken");
            c.WaitForServer("<- 1101 byte:1");
            c.WaitFor("RoadToWestBoard(Clone)/mTaken label=\"Reward taken\"");
            Assert.Contains("takes no clicks", c.Run("click " + Board + "mTaken"));
            Assert.Empty(c.Errors);
        }
    }

    // Today's open goal can be finished at once: with too few ingots the client refuses; with enough it asks the
    // server, whose answer marks the goal done.
    [Fact]
    public void FinishingAGoalAtOnceNeedsItsIngots()
    {
        using (ClientSession c = new ClientSession("job65_west.txt"))
        {
            Open(c);
            c.Run("click " + Board + "Days/Button_Day2");
            string screen = c.WaitFor("RoadToWestBoard(Clone)/Conditions/Condition2/Target label=\"Win one arena fight\"");
            Assert.Contains("RoadToWestBoard(Clone)/Conditions/Condition2/Status label=\"Not done\"", screen);
            // another day's goal cannot be finished from here
            c.Run("click " + Board + "Days/Button_Day3");
            c.WaitFor("RoadToWestBoard(Clone)/Conditions/Condition2/Target label=\"Finish a loop task\"");
            // Day 3 is not today, so its quick-finish button takes no clicks.
            Assert.Contains("takes no clicks", c.Run("click " + Board + "Conditions/Condition2/QuickFinish"));

            c.Run("click " + Board + "Days/Button_Day2");
            c.WaitFor("RoadToWestBoard(Clone)/Conditions/Condition2/Target label=\"Win one arena fight\"");
            c.Run("click " + Board + "Conditions/Condition2/QuickFinish");
            c.WaitFor("Popbox2Broad(Clone)/Label(noticeCenter) label=\"Finish this goal at once for ingots?\"");
            // On this box Button(cancel) goes on with the finish. With the 30 ingots of
            // job65_west.txt the client refuses it itself.
            c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(cancel)");
            c.WaitFor(" label=\"Not enough ingots to enter\"");
            // The refusal is local: no 1099 reached the server.
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 1099 "));

            c.Server.Push("send 200 int:1000 int:100 int:0 int:0 int:0 int:0 int:0 byte:0");
            // Waiting for the push in the log keeps the next click after it. From then on the same
            // click goes to the server.
            c.WaitForServer("-> 200 int:1000 int:100");
            c.Run("click " + Board + "Conditions/Condition2/QuickFinish");
            c.WaitFor("Popbox2Broad(Clone)/Label(noticeCenter) label=\"Finish this goal at once for ingots?\"");
            c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(cancel)");
            c.WaitForServer("<- 1099 byte:2 byte:2");
            c.WaitFor("RoadToWestBoard(Clone)/Conditions/Condition2/Status label=\"Done\"");
            Assert.Empty(c.Errors);
        }
    }
}
