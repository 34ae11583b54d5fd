using System.Linq;
using Xunit;

// Job 20: auto-battle (GuajiManager, the HUD's "Button(1guaji)") and the partners' tactic (878) in a plot map with a
// partner in the formation (job20_guaji.txt over job18_combat.txt).
public class Job20GuajiTests
{
    const string Guaji = ClientSession.Anchor + "MainBroad(Clone)/M_top/Top/Button(1guaji)";
    const string Order = ClientSession.Anchor + "MainBroad(Clone)/M_Right/right/battleOrder/";

    [Fact]
    public void AutoBattleFindsTheBossAndFightsUntilTurnedOff()
    {
        using (ClientSession c = new ClientSession("job18_combat.txt", "job20_guaji.txt"))
        {
            c.LoginToHud();
            c.WaitFor("BloodBarBoard(Clone)/Wolf King/Name label=\"Wolf King\"");
            c.Run("click " + Guaji);
            c.WaitFor("tips label=\"Auto-battle on\"");
            // it picks the nearest foe, walks up and runs the combo
            c.WaitForServer("<- 81 long:10001 int:11011001 byte:2 long:18002 ");
            c.WaitForServer("<- 81 long:10001 int:11021001 ");
            // it tries the rage skill Frost Quake first, and the player has no rage
            c.WaitFor("label=\"Not enough rage\"");
            c.Run("click " + Guaji);
            // Turning it off can take a moment to show. This polls up to 25 times, 0.2 s apart (5
            // s), before the check below fails.
            for (int i = 0; i < 25 && c.Run("show").Contains("label=\"Auto-battle on\""); i++)
            {
                c.Run("wait 0.2");
            }
            Assert.DoesNotContain("label=\"Auto-battle on\"", c.Run("show"));
            // and the attacks with it
            c.Run("wait 1");
            // The count starts only after a second of settling, so an attack already under way is
            // not held against it.
            int sent = c.Server.Log.Count(l => l.Contains("<- 81 "));
            c.Run("wait 2");
            // No new 81 may go out over the next 2 s.
            Assert.Equal(sent, c.Server.Log.Count(l => l.Contains("<- 81 ")));
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void TheTacticButtonsSendTheirTactic()
    {
        using (ClientSession c = new ClientSession("job18_combat.txt", "job20_guaji.txt"))
        {
            c.LoginToHud();
            c.WaitFor(Order + "Button(qunou)");
            // 1 follow, 2 fight on their own, 3 gang up
            c.Run("click " + Order + "Button(followBattle)");
            c.WaitForServer("<- 878 byte:1");
            c.Run("click " + Order + "Button(autoBattle)");
            c.WaitForServer("<- 878 byte:2");
            c.Run("click " + Order + "Button(qunou)");
            c.WaitForServer("<- 878 byte:3");
            Assert.Empty(c.Errors);
        }
    }
}
