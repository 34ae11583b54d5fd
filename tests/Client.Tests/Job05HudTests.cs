using System.Linq;
using Xunit;

// Job 5: the main HUD. Its function buttons open their windows through MainButton (what a window then shows is its
// own job's); the experience and level messages (105, 104, 348) show on the bar, the portrait and the tips; a button
// waits for its newcomer group (newComerFlag) or its level (globalconf); reminder bubbles (1036 ...) rise over the
// buttons they point at.
public class Job05HudTests
{
    const string Hud = ClientSession.Anchor + "MainBroad(Clone)/";
    const string Buttons = Hud + "M_center/bottom/plane/b_but/";

    // Errors on the way from the HUD to a window; a window's own Start and Update belong to its job.
    static string[] HudErrors(ClientSession c)
    {
        // Only errors from the HUD path count here; a window's own errors are left to its job's
        // tests.
        return c.Errors.Where(e => e.Contains("MainButton") || e.Contains("MainManager") || e.Contains("MainBroad")
            || e.Contains("ModuleCell") || e.Contains("FirstOpen") || e.Contains("BubbleManager")).ToArray();
    }

    [Fact]
    public void TheHudShowsTheLevelMessagesAndItsButtonsOpenTheirWindows()
    {
        using (ClientSession c = new ClientSession("job05_hud.txt"))
        {
            c.LoginToHud();
            // The bar at 0.7 shows the HUD has taken the experience messages from job05_hud.txt.
            string s = c.WaitFor(Hud + "M_center/Progress Bar slider=0.7");
            Assert.Contains("MusterBroad(Clone)/head/Label(Level) label=\"10\"", s);
            Assert.Contains(Hud + "M_top/Map/Label label=\"Town\"", s);
            // The announcement is closed before any button is clicked.
            c.Run("click " + ClientSession.Anchor + "AnouncementBoard(Clone)/m_OK");

            string[][] windows =
            {
                new[] { Buttons + "But(3skill)", "MobileSkillBroad(Clone)" },
                new[] { Buttons + "But(6friend)", "FriendBroad(Clone)" },
                new[] { Buttons + "But(7shop)", "ShopBroad(Clone)" },
                new[] { Buttons + "But(9sets)", "SystemSettingBoard(Clone)" },
                new[] { Hud + "M_top/t_r_but/Button(Email)", "MailBoxBoard(Clone)" },
                new[] { Hud + "M_top/Top/Button(0qicheng)", "RideBroad(Clone)" },
                new[] { Hud + "M_center/bottom/plane/Chat/Button(Chat)", "MChatBroad(Clone)" },
                new[] { Hud + "M_top/t_r_but/Button(search)", "NewComerHelperBroad(Clone)" },
                new[] { Hud + "M_center/bottom/plane/But(yonghuzhogxin)", "Popbox2Broad(Clone)" },
            };
            foreach (string[] w in windows)
            {
                // An empty answer means the click was taken. A closed button answers "takes no
                // clicks".
                Assert.Equal(string.Empty, c.Run("click " + w[0]));
                // The line end matches the window's own active line, not a child or an
                // "(inactive)" line.
                c.WaitFor(ClientSession.Anchor + w[1] + "\n");
            }

            // The arena button is open at level 10, but the arena is not in this scene (globalconf baseList).
            Assert.Equal(string.Empty, c.Run("click " + Buttons + "But(6lixianJingji)"));
            c.WaitFor(" label=\"This function is not available here\"");
            Assert.Empty(HudErrors(c));
        }
    }

    // 348 at level 20: the portrait, the bar, the tip; the wings (OpenWing 20) fly open and their button opens them.
    [Fact]
    public void ALevelUpShowsOnTheHudAndUnlocksTheWings()
    {
        using (ClientSession c = new ClientSession("job05_hud.txt"))
        {
            c.LoginToHud();
            c.WaitFor(Hud + "M_center/Progress Bar slider=0.7");
            // Below level 20 the wing button is still closed.
            Assert.Contains("takes no clicks", c.Run("click " + Buttons + "But(5chibang)"));

            c.Server.Push("send 348 long:10001 int:20 int:0 int:500");
            string s = c.WaitFor("TipsBoard(Clone)/tips label=\"Level up!\"");
            Assert.Contains("MusterBroad(Clone)/head/Label(Level) label=\"20\"", s);
            // The line end pins the bar at exactly 0 after the level-up.
            Assert.Contains(Hud + "M_center/Progress Bar slider=0\n", s);
            string click = "takes no clicks";
            // The wings fly open over time. This polls up to 50 × 0.2 s = 10 s until the button
            // takes a click.
            for (int i = 0; i < 50 && click.Contains("takes no clicks"); i++)
            {
                c.Run("wait 0.2");
                click = c.Run("click " + Buttons + "But(5chibang)");
            }
            Assert.Equal(string.Empty, click);
            c.WaitFor(ClientSession.Anchor + "WingBoard(Clone)\n");
            // the activity hub (openxianyulv 15) opens at its ranking tab, with the leaderboards the server sent at login
            Assert.Equal(string.Empty, c.Run("click " + Buttons + "But(7xianyu)"));
            c.WaitFor("GodRegionBoard(Clone)/Play/HonourBroad(Clone)/PagTip label=\"1/1\"");
            Assert.Empty(c.Errors);
        }
    }

    // The VIP-gift reminder (1036) waits until the announcement is closed, then rises over the shop button for 5 s.
    [Fact]
    public void TheReminderBubbleWaitsForTheAnnouncementAndFades()
    {
        using (ClientSession c = new ClientSession("job05_hud.txt"))
        {
            c.LoginToHud();
            string s = c.WaitFor("AnouncementBoard(Clone)/m_Text label=\"2014-01-01\\nWelcome hero\\n\\n\"");
            // While the announcement is open, the shop bubble stays hidden.
            Assert.Contains(Buttons + "But(7shop)/Bubble (inactive)", s);
            c.Run("click " + ClientSession.Anchor + "AnouncementBoard(Clone)/m_OK");
            c.WaitFor(Buttons + "But(7shop)/Bubble/Label label=\"VIP gift packs are on sale in the shop\"");
            // The bubble hides again on its own once its time is up.
            c.WaitFor(Buttons + "But(7shop)/Bubble (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    // A new player (newComerFlag 0) has the buttons of the newcomer groups closed; the settings wait for none. The
    // online reward (868) and the daily reward (872) are the default answers: nothing yet, and a reward to take.
    [Fact]
    public void ANewPlayersButtonsWaitForTheirNewcomerGroups()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            // With newComerFlag 0, the bag and role buttons are closed by their newcomer groups.
            Assert.Contains("takes no clicks", c.Run("click " + Buttons + "But(2bag)"));
            Assert.Contains("takes no clicks", c.Run("click " + Buttons + "But(1role)"));
            Assert.Equal(string.Empty, c.Run("click " + Buttons + "But(9sets)"));
            c.WaitFor(ClientSession.Anchor + "SystemSettingBoard(Clone)\n");
            // The online-reward click has nothing to give yet. The daily-reward board then shows a
            // reward to take.
            c.Run("click " + Hud + "M_top/Top/top/But(1online)");
            c.Run("click " + Hud + "M_top/t_r_but/But(2login)");
            c.WaitFor("Denglujianglibroad(Clone)/Qiandao/m_curBIBS0/m_NameLabel label=\"[FFFFFF]Lucky Coin\"");
            Assert.Empty(c.Errors);
        }
    }
}
