using Xunit;

// Job 21: death and revive. The Wolf King's counter-blow kills the player (job21_relive.txt over job18_combat.txt):
// the death board counts down to the return to town and prices the revive by the day's deaths (table diedrelive);
// its buttons send the revive (790) and the server stands the player up again (791, relive 83).
public class Job21ReliveTests
{
    const string Board = ClientSession.Anchor + "DiedBoard(Clone)/";

    /// <summary>
    /// Logs in and lets the boss's counter-blow kill the player. The death board is up once the
    /// revive button shows its price of 10.
    /// </summary>
    static void Die(ClientSession c)
    {
        c.LoginToHud();
        c.WaitFor("BloodBarBoard(Clone)/Wolf King/Name label=\"Wolf King\"");
        c.Run("click " + ClientSession.Anchor + "MShortcutBroad(Clone)/Shortcuts/Shortcut0");
        c.WaitFor(Board + "Button(fuhuo)/Label label=\"10\"");
    }

    [Fact]
    public void KilledByTheBossThePlayerGoesBackToTownAlive()
    {
        using (ClientSession c = new ClientSession("job18_combat.txt", "job21_relive.txt"))
        {
            Die(c);
            // The countdown has left its start and is ticking, so the board is live.
            string s = c.WaitFor(Board + "Label label=\"9 s, then back to town\"");
            Assert.Contains("MusterBroad(Clone)/Label(HP) label=\"0/100\"", s);
            Assert.Contains(Board + "BG/Label2 label=\"Back to town\"", s);
            c.Run("click " + Board + "Button(huicheng)");
            // type 1 = back to town, paying (no revive pill in the bag)
            c.WaitForServer("<- 790 byte:1 byte:1");
            s = c.WaitFor("MusterBroad(Clone)/Label(HP) label=\"100/100\"");
            c.WaitFor(ClientSession.Anchor + "DiedBoard(Clone) (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ReviveHereWithoutIngotsIsRefused()
    {
        using (ClientSession c = new ClientSession("job18_combat.txt", "job21_relive.txt", "job21_no_ingots.txt"))
        {
            Die(c);
            c.Run("click " + Board + "Button(fuhuo)");
            // Type 0 is revive here, paying as well, since there is no pill.
            c.WaitForServer("<- 790 byte:0 byte:1");
            c.WaitFor("Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
            // A refused revive leaves the death board open, so the return to town is still
            // offered.
            Assert.DoesNotContain("DiedBoard(Clone) (inactive)", c.Run("show"));
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void TheReviveCostGrowsWithTheDaysDeathsUpToItsLimit()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            // die 82: guid, deaths today, killer; the price is diedrelive's needGold for that death
            c.Server.Push("send 82 long:10001 short:2 string:Bandit");
            c.WaitFor(Board + "Button(fuhuo)/Label label=\"20\"");
            // Relive 83 closes the board before the next death opens it again.
            c.Server.Push("send 83 long:10001 int:0 int:100 int:0 int:100 int:0 int:51200 int:51200");
            c.WaitFor(ClientSession.Anchor + "DiedBoard(Clone) (inactive)");
            // past globalconf danrenfuhuoTimes (3) there is no revive here
            c.Server.Push("send 82 long:10001 short:4 string:Bandit");
            c.WaitFor(Board + "Button(fuhuo)/Label label=\"No revives left\"");
            Assert.Empty(c.Errors);
        }
    }
}
