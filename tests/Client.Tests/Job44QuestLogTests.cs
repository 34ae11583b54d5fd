using Xunit;

// Job 44: the quest log (MTaskBroad, board WindowTaskBroad), opened by the HUD's task button. The player's quests come
// from the server (377 his quests, 416 a new one, 759 progress, 420 finished, 422 over) and read task_main; the
// claim button asks for the reward of the shown quest (421), once the quest is finished.
public class Job44QuestLogTests
{
    const string TaskButton = ClientSession.Anchor + "MainBroad(Clone)/M_Left/left/Button(5task)";
    const string Log = ClientSession.Anchor + "MTaskBroad(Clone)/Main/";

    /// <summary>
    /// Waits for the tracker's main quest title first, so the server's quest list has arrived
    /// before the task button is clicked.
    /// </summary>
    static void OpenLog(ClientSession c)
    {
        c.WaitFor("/m_TitleLabel label=\"[Main] Visit Shimei\"");
        c.Run("click " + TaskButton);
        c.WaitFor(Log + "TaskDetail/Detail label=");
    }

    [Fact]
    public void TheLogShowsTheQuestsAndClaimsTheRewardOfAFinishedOne()
    {
        using (ClientSession c = new ClientSession("job44_quests.txt"))
        {
            c.LoginToHud();
            OpenLog(c);
            string screen = c.Run("show");
            Assert.Contains(Log + "List/Main/Titles/Visit Shimei/Visit Shimei label=\"Visit Shimei\"", screen);
            Assert.Contains(Log + "List/Side/Titles/Wild Boars/Wild Boars label=\"Wild Boars\"", screen);
            Assert.Contains(Log + "TaskDetail/Detail label=\"Shimei waits for you by the old well.\"", screen);
            Assert.Contains(Log + "TaskDetail/Exp label=\"1200\"", screen);
            // Not finished: the claim button is greyed and takes no click.
            Assert.Contains(Log + "Claim/Gray\n", screen);
            Assert.Contains("takes no clicks", c.Run("click " + Log + "Claim"));

            c.Run("click " + Log + "List/Side/Titles/Wild Boars");
            screen = c.WaitFor(Log + "TaskDetail/Detail label=\"Boars trample the fields east of town.\"");
            Assert.Contains(Log + "TaskDetail/Gold label=\"300\"", screen);
            // 44002 is the Wild Boars quest: its finish (420) and its claim (421) carry the same
            // number.
            c.Server.Push("send 759 byte:0 int:44002 byte:3 string:44101 int:3");
            c.WaitFor(" label=\"Progress: Wild Boar(3/5)\"");
            c.Server.Push("send 420 byte:0 int:44002");
            c.WaitFor("TipsBoard(Clone)/tips label=\"Quest complete\"");
            // Once the quest is finished the grey cover goes inactive, and from then on the claim
            // button takes clicks.
            screen = c.WaitFor(Log + "Claim/Gray (inactive)");
            Assert.Contains(Log + "List/Side/Titles/Wild Boars/TaskStateSprite sprite=finish", screen);

            c.Run("click " + Log + "Claim");
            c.WaitForServer("<- 421 int:44002");
            // The claimed quest leaves the side list. Wait until the titles are drawn again, then
            // check that its name is gone from the whole screen.
            c.WaitFor(Log + "List/Side/Titles\n");
            Assert.DoesNotContain("Wild Boars", c.Run("show"));
            c.Run("click " + Log + "Close");
            c.WaitFor(ClientSession.Anchor + "MTaskBroad(Clone)/Main (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    // 422 with error 14: the bag is full; the quest stays.
    [Fact]
    public void ARefusedClaimSaysTheBagIsFullAndKeepsTheQuest()
    {
        using (ClientSession c = new ClientSession("job44_quests.txt", "job44_bagfull.txt"))
        {
            c.LoginToHud();
            // Quest 1 (Visit Shimei) is finished before the log opens, so the claim button is live
            // as soon as the log shows.
            c.Server.Push("send 420 byte:0 int:1");
            OpenLog(c);
            c.WaitFor(Log + "Claim/Gray (inactive)");
            c.Run("click " + Log + "Claim");
            c.WaitForServer("<- 421 int:1");
            string screen = c.WaitFor(" label=\"Your bag is full: make room to claim the reward\"");
            // The refused claim leaves the quest in the main list.
            Assert.Contains(Log + "List/Main/Titles/Visit Shimei/Visit Shimei label=\"Visit Shimei\"", screen);
            Assert.Empty(c.Errors);
        }
    }

    // A new quest (416) joins the open log with the "new quest" notice; one that task_main lacks is left out.
    [Fact]
    public void ANewQuestJoinsTheLogAndOneTheTableLacksIsLeftOut()
    {
        using (ClientSession c = new ClientSession("job44_quests.txt"))
        {
            c.LoginToHud();
            OpenLog(c);
            // 44999 has no task_main row and 48001 has one. The table lookup must skip the first
            // without stopping the second from showing.
            c.Server.Push("send 416 int:44999 byte:2 byte:0");
            c.Server.Push("send 416 int:48001 byte:1 byte:0");
            c.WaitFor("TipsBoard(Clone)/tips label=\"New quest\"");
            c.WaitFor(Log + "List/Main/Titles/Herbs for Master/Herbs for Master label=\"Herbs for Master\"");
            // The log line is matched as it stands; it names the quest id that is missing.
            Assert.Contains("任务表里没有这个任务 44999", string.Join("\n", c.Log));
            Assert.Empty(c.Errors);
        }
    }
}
