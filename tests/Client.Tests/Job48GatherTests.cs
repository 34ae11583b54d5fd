using System.Linq;
using Xunit;

// Job 48: gathering. A gathered NPC (type 8) is reached through the tracker (a goal naming it walks there with the
// gathering as the arrival); CaijiManager then runs its bar (CaijiBroad) for the gathering time and, if the player
// is still gathering the same target at the end, tells the server (84), which counts the quest's item (759).
public class Job48GatherTests
{
    const string Bar = ClientSession.Anchor + "CaijiBroad(Clone)";

    [Fact]
    public void GatheringTheHerbBushRunsTheBarAndCountsAHerb()
    {
        using (ClientSession c = new ClientSession("job48_gather.txt"))
        {
            c.LoginToHud();
            string slot = Job45TrackerTests.Slot(c, "a0-48001");
            Assert.Contains(slot + "/m_ContentLabel label=\"Gather [E4E432]Herb Bush[-]\"", c.Run("show"));
            c.Run("click " + slot + "/m_GoalPivot");
            // "slider=0." matches any fraction below one: the bar is running and not yet full.
            c.WaitFor(Bar + "/m_slider slider=0.");
            // 84 carries the bush's entity id and its NPC id.
            c.WaitForServer("<- 84 long:4800101 int:48001");
            c.WaitFor(" label=\"Progress: Herb(1/3)\"");
            c.WaitFor(Bar + " (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    // Setting off elsewhere (here to Shimei, the loop quest's goal) breaks the gathering off: the bar goes, no 84.
    [Fact]
    public void WalkingAwayBreaksTheGatheringOff()
    {
        using (ClientSession c = new ClientSession("job48_gather.txt"))
        {
            c.LoginToHud();
            // The loop slot is found before the gathering starts.
            string loop = Job45TrackerTests.Slot(c, "e0-4600202");
            c.Run("click " + Job45TrackerTests.Slot(c, "a0-48001") + "/m_GoalPivot");
            c.WaitFor(Bar + "/m_slider slider=0.");
            // A click on another goal while the bar runs.
            c.Run("click " + loop + "/m_GoalPivot");
            c.WaitFor(Bar + " (inactive)");
            c.WaitFor(ClientSession.Anchor + "NPCDialogBroad(Clone)/buttomLabel/ButtomLabel label=\"    Good day to you.\"");
            // Past the gathering time (3 s, ObjOther.m_fCaijiTime): still no 84.
            c.Run("wait 3.5");
            // This overload checks that no line of the server log matches the predicate.
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 84 "));
            Assert.Empty(c.Errors);
        }
    }
}
