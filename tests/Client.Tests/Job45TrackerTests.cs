using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Job 45: the quest tracker (ZhuizongBroad, board ZhuizongNewBroad) beside the HUD's task button. It lists the main
// quest and the loop quest; a click on a goal (its TaskLink) walks the player to the quest's NPC and talks to it; a
// finished quest shows the claim button, which asks for the reward (421).
public class Job45TrackerTests
{
    public const string Tracker = ClientSession.Anchor + "ZhuizongBroad(Clone)/";

    // The path of the tracker's slot whose name begins so (a slot is named after its quest: "a0-1Visit Shimei").
    public static string Slot(ClientSession c, string prefix)
    {
        // Waits first so the slot is on screen; First throws if no line matches.
        string screen = c.WaitFor("ZhuizongBroad(Clone)/" + prefix);
        // The pattern is anchored, and [^/]* forbids a slash after the prefix. So it takes the
        // slot's own line and none of its children's. The escape covers the brackets in "(Clone)".
        Regex slot = new Regex("^" + Regex.Escape(Tracker + prefix) + "[^/]*$");
        return screen.Split('\n').First(l => slot.IsMatch(l));
    }

    [Fact]
    public void AGoalWalksToItsNpcWhoTalksAndTheFinishedQuestIsClaimedThere()
    {
        using (ClientSession c = new ClientSession("job44_quests.txt"))
        {
            c.LoginToHud();
            string slot = Slot(c, "a0-1");
            string screen = c.Run("show");
            Assert.Contains(slot + "/m_TitleLabel label=\"[Main] Visit Shimei\"", screen);
            Assert.Contains(slot + "/m_ContentLabel label=\"Talk to [E4E432]Shimei[-]\"", screen);

            c.Run("click " + slot + "/m_GoalPivot");
            // The walk (78) goes out first, and the dialogue opens only when the player arrives.
            c.WaitForServer("<- 78 long:10001 string:hero int:54272 int:54272 ");
            c.WaitFor("NPCDialogBroad(Clone)/buttomLabel/Label(info) label=\"    Senior, Master has been asking for you.\"");
            c.Run("click " + ClientSession.Anchor + "NPCDialogBroad(Clone)/Button(skip)");
            // 236 reports the end of quest 1's talk with NPC 47001.
            c.WaitForServer("<- 236 int:1 int:47001");

            // The script finishes the quest: its slot turns to the claim button.
            slot = Slot(c, "0");
            c.Run("click " + slot + "/m_Lingqu/Claim");
            c.WaitForServer("<- 421 int:1");
            // After the claim the slot stays, with an empty title.
            c.WaitFor(slot + "/m_TitleLabel label=\"\"");
            Assert.Empty(c.Errors);
        }
    }

    // Out of sight (no NPC 47001 in the town) the goal walks to the spot the quest table gives (T1X, T1Y: 3 units off).
    [Fact]
    public void WithTheNpcOutOfSightTheGoalWalksToTheQuestsSpot()
    {
        // No script file here, so no NPC message ever arrives.
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            // 377 hands over quest 1 by itself, so the goal has nothing in sight to talk to.
            c.Server.Push("send 377 int:1 int:1 int:2 int:0 int:3 int:0 int:0 int:0 int:0 int:0 int:0 int:0 int:0 int:0 int:0 byte:0 short:1");
            c.Run("click " + Slot(c, "a0-1") + "/m_GoalPivot");
            c.WaitForServer("<- 78 long:10001 string:hero int:54272 int:54272 ");
            // The stop (903) follows the walk, and no dialogue opens without the NPC.
            c.WaitForServer("<- 903 long:10001 ");
            Assert.DoesNotContain("NPCDialogBroad(Clone)", c.Run("show"));
            Assert.Empty(c.Errors);
        }
    }

    // The loop slot: the day's first loop entry (quest 1575) while the hero may take loop tasks and has none; his
    // accepted loop quest in its place; the entry again once that is given up.
    [Fact]
    public void TheLoopSlotOffersTheDaysLoopUntilALoopQuestIsTaken()
    {
        using (ClientSession c = new ClientSession("job46_loop.txt"))
        {
            c.LoginToHud();
            string slot = Slot(c, "e0-1575");
            Assert.Contains(slot + "/m_TitleLabel label=\"[Loop] Daily Loop\"", c.Run("show"));
            // 416 accepts loop quest 4600303, and the slot is rebuilt under a new name. That is
            // why each change looks it up again.
            c.Server.Push("send 416 int:4600303 byte:5 byte:3");
            slot = Slot(c, "e1-4600303");
            string screen = c.Run("show");
            Assert.Contains(slot + "/m_TitleLabel label=\"[Loop] Herbs\"", screen);
            Assert.Contains(slot + "/m_ContentLabel label=\"Gather [E4E432]Herb Bush[-]\"", screen);
            // 485 gives the loop quest up, and the slot goes back to the day's entry.
            c.Server.Push("send 485 int:4600303");
            slot = Slot(c, "e2-1575");
            Assert.Contains(slot + "/m_TitleLabel label=\"[Loop] Daily Loop\"", c.Run("show"));
            Assert.Empty(c.Errors);
        }
    }
}
