using Xunit;

// Job 46: loop (ring) tasks. The herald (NPC script T30HuangBang), reached through the tracker's loop entry, opens the
// loop board (LoopTaskBroad): it asks for the day's four tasks (805 -> 806, 808, 812), accepts one (810 -> 416),
// refreshes (807) or finishes (809) with ingots, and gives up the accepted one (485). Rewards by quality from
// loop_task_award; limits from globalconf.
public class Job46LoopTaskTests
{
    const string Board = ClientSession.Anchor + "LoopTaskBroad(Clone)/";
    const string Popbox2 = ClientSession.Anchor + "Popbox2Broad(Clone)/";

    /// <summary>
    /// Logs in by itself, so callers must not call LoginToHud before it.
    /// </summary>
    static void OpenBoard(ClientSession c)
    {
        c.LoginToHud();
        // The loop entry's goal reaches the herald, whose script asks for the day's tasks (805).
        c.Run("click " + Job45TrackerTests.Slot(c, "e0-1575") + "/m_GoalPivot");
        c.WaitForServer("<- 805 byte:0");
        // Detail4 is the last of the four, so the whole list is drawn once it shows.
        c.WaitFor(Board + "Detail4/m_NameLabel label=\"Boar Patrol\"");
    }

    [Fact]
    public void TheHeraldsBoardListsTheDaysTasksAndAcceptsOneAtATime()
    {
        using (ClientSession c = new ClientSession("job46_loop.txt"))
        {
            OpenBoard(c);
            string screen = c.Run("show");
            Assert.Contains(Board + "Detail1/m_GoalLabel label=\"Slay Wild Boar(0/10)\"", screen);
            Assert.Contains(Board + "Detail2/m_NameLabel label=\"A Letter\"", screen);
            Assert.Contains(Board + "Detail2/m_goldPrizeLabel label=\"1500\"", screen);
            Assert.Contains(Board + "Detail2/m_expPrizeLabel label=\"3000\"", screen);
            Assert.Contains(Board + "Detail2/m_CharLabel label=\"Accept\"", screen);
            Assert.Contains(Board + "Background/DayLimit Label label=\"Daily limit: 4\"", screen);
            // Only the start of the countdown is matched, because its seconds keep ticking.
            c.WaitFor(Board + "Background/Time label=\"00:29:");

            c.Run("click " + Board + "Detail2/Sprite (accept)");
            c.WaitForServer("<- 810 int:4600202");
            // Accepting turns this task's button into the instant finish.
            c.WaitFor(Board + "Detail2/m_CharLabel label=\"Finish now\"");
            c.WaitFor("/m_TitleLabel label=\"[Loop] A Letter\"");
            // One loop task at a time (LoopTaskData.m_acceptLimit).
            c.Run("click " + Board + "Detail1/Sprite (accept)");
            c.WaitFor(" label=\"Finish your current loop task first\"");
            // The count stays at one: the second accept never reaches the server.
            c.WaitForServerCount("<- 810 ", 1);
            Assert.Empty(c.Errors);
        }
    }

    // Below VIP 2 a refresh costs ingots: the board asks first, and the hero has none.
    [Fact]
    public void ARefreshAsksForIngotsAndTheHeroHasTooFew()
    {
        using (ClientSession c = new ClientSession("job46_loop.txt"))
        {
            OpenBoard(c);
            c.Run("click " + Board + "Background/Sprite (refresh)");
            // The refresh asks first. 807 is sent only after OK, and only with enough ingots.
            c.WaitFor(Board + "Notice/Label label=\"Refresh the list for 10 ingots?\"");
            c.Run("click " + Board + "Notice/OK");
            c.WaitFor(Popbox2 + "Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
            // The notice is hidden after OK even though the refresh is refused.
            Assert.Contains(Board + "Notice (inactive)", c.Run("show"));
            Assert.DoesNotContain("<- 807 ", string.Join("\n", c.Server.Log));
            Assert.Empty(c.Errors);
        }
    }

    // With ingots (200: the money message) the refresh and the instant finish go to the server; a task finished so is
    // claimed at once (421).
    [Fact]
    public void WithIngotsTheRefreshAndTheInstantFinishGoToTheServer()
    {
        using (ClientSession c = new ClientSession("job46_loop.txt"))
        {
            OpenBoard(c);
            c.Server.Push("send 200 int:1000 int:100 int:0 int:0 int:0 int:0 int:0 byte:0");
            c.Run("click " + Board + "Background/Sprite (refresh)");
            c.Run("click " + Board + "Notice/OK");
            c.WaitForServer("<- 807 byte:0");
            c.WaitFor(Board + "Detail1/m_NameLabel label=\"Boar Patrol\"");

            // The same sprite is clicked twice. The first click accepts the task, and the second,
            // now "Finish now", asks to finish it with ingots.
            c.Run("click " + Board + "Detail3/Sprite (accept)");
            c.WaitFor(Board + "Detail3/m_CharLabel label=\"Finish now\"");
            c.Run("click " + Board + "Detail3/Sprite (accept)");
            c.WaitFor(Board + "Notice/Label label=\"Finish it now for 10 ingots?\"");
            c.Run("click " + Board + "Notice/OK");
            c.WaitForServer("<- 809 byte:0");
            // The claim follows the finish with no click in between.
            c.WaitForServer("<- 421 int:4600202");
            Assert.Empty(c.Errors);
        }
    }

    // Giving up asks first; with no loop task there is nothing to give up.
    [Fact]
    public void GivingUpAsksAndSendsTheAcceptedTask()
    {
        using (ClientSession c = new ClientSession("job46_loop.txt"))
        {
            OpenBoard(c);
            // This button gives up the accepted task; with none accepted, it only says so.
            c.Run("click " + Board + "Background/YuanBao Finish");
            c.WaitFor(" label=\"You have no loop task in progress\"");

            c.Run("click " + Board + "Detail2/Sprite (accept)");
            c.WaitFor(Board + "Detail2/m_CharLabel label=\"Finish now\"");
            c.Run("click " + Board + "Background/YuanBao Finish");
            c.WaitFor(Popbox2 + "Label(noticeCenter) label=\"Give up the loop task?\"");
            // Here the cancel button is the one that confirms the give-up: 485 follows it.
            c.Run("click " + Popbox2 + "Button(cancel)");
            c.WaitForServer("<- 485 int:4600202");
            // The board turns the task back to "Accept" only on the server's answering 485.
            c.Server.Push("send 485 int:4600202");
            c.WaitFor(Board + "Detail2/m_CharLabel label=\"Accept\"");
            Assert.Empty(c.Errors);
        }
    }

    // 811: the server's refusals (RECVLOOPTASKFAIL 1-5); the daily limit names its number.
    [Fact]
    public void TheServersRefusalsShowTheirReasons()
    {
        using (ClientSession c = new ClientSession("job46_loop.txt"))
        {
            OpenBoard(c);
            // Each refusal waits for its own text before the next one is pushed.
            c.Server.Push("send 811 short:1");
            c.WaitFor(" label=\"Loop tasks are closed now\"");
            c.Server.Push("send 811 short:2");
            // The number comes from the same daily limit as the board's "Daily limit: 4".
            c.WaitFor(" label=\"You have done 4 loop tasks today\"");
            c.Server.Push("send 811 short:4");
            // Refusal 4 opens the same recharge box as the client's own ingot check.
            c.WaitFor(Popbox2 + "Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
            Assert.Empty(c.Errors);
        }
    }
}
