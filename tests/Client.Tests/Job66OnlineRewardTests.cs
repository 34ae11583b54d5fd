using Xunit;

// Job 66: the online-time reward on the HUD's peach button (MainButton "But(1online)"). The server tells its state
// (867: 1 = ready, else counting down; seconds left; rewards left today); taking it (868) brings the reward (868)
// and the next countdown. job66_online.txt: one ready, 3 left.
public class Job66OnlineRewardTests
{
    const string Button = ClientSession.Anchor + "MainBroad(Clone)/M_top/Top/top/But(1online)";

    [Fact]
    public void AReadyRewardIsTakenAndTheNextCountsDown()
    {
        using (ClientSession c = new ClientSession("job66_online.txt"))
        {
            c.LoginToHud();
            // The label counts the rewards left today: 3 at login.
            c.WaitFor("But(1online)/bg/Label label=\"3\"");
            c.Run("click " + Button);
            c.WaitForServer("<- 868 byte:1");
            string screen = c.WaitFor(" label=\"Online reward: 2 x Peach Spirit soul\\n\"");
            // One taken leaves 3 - 1 = 2.
            screen = c.WaitFor("But(1online)/bg/Label label=\"2\"");
            // The regex accepts 00:04:xx and 00:05:xx, so the few seconds the test takes do not
            // matter.
            Assert.Matches("But\\(1online\\)/Label label=\"00:0[45]:[0-9][0-9]\"", screen);
            // counting down, the button takes no clicks
            Assert.Contains("takes no clicks", c.Run("click " + Button));
            Assert.Empty(c.Errors);
        }
    }

    // The server's last state of the day (counting, no time left) says so and hides the button.
    [Fact]
    public void TheLastRewardOfTheDayHidesTheButton()
    {
        using (ClientSession c = new ClientSession("job66_online.txt"))
        {
            c.LoginToHud();
            c.WaitFor("But(1online)/bg/Label label=\"3\"");
            // 867 fields: state 0 (counting), 0 seconds left, 0 rewards left today.
            c.Server.Push("send 867 byte:0 int:0 byte:0");
            string screen = c.WaitFor(" label=\"You have taken all of today's online rewards\"");
            // The button hides some time after the message. This polls for up to 25 x 0.2 = 5
            // seconds.
            for (int i = 0; i < 25 && !screen.Contains("But(1online) (inactive)"); i++)
            {
                c.Run("wait 0.2");
                screen = c.Run("show");
            }
            Assert.Contains("M_top/Top/top/But(1online) (inactive)", screen);
            Assert.Empty(c.Errors);
        }
    }
}
