using Xunit;

// Job 10: dialogs and on-screen feedback. The two-button dialog (Popbox2) with its texts from the dictionary and its
// buttons (Popbox1but: left, right, the X), the tips board (TipsBoardManager: a timed tip in the middle, the
// auto-battle tip pinned over the HUD's bottom bar until auto-battle stops) and floating words (ScreenFlowWordMgr).
public class Job10DialogTests
{
    const string Hud = ClientSession.Anchor + "MainBroad(Clone)/";
    const string Pop = ClientSession.Anchor + "Popbox2Broad(Clone)";
    const string Chat = ClientSession.Anchor + "MChatBroad(Clone)/";

    // The user centre asks before switching accounts; Cancel (the left button) and the X only close the dialog.
    [Fact]
    public void TheUserCentreAsksFirstAndCancelOrTheXCloseTheDialog()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            c.Run("click " + Hud + "M_center/bottom/plane/But(yonghuzhogxin)");
            string s = c.WaitFor(Pop + "/Label(noticeCenter) label=\"Switch to another account?\"");
            // The left button is leftOk but reads Cancel. OK sits on Button(cancel).
            Assert.Contains(Pop + "/Button(leftOk)/Label label=\"Cancel\"", s);
            Assert.Contains(Pop + "/Button(cancel)/Label label=\"OK\"", s);
            // The left button only closes the dialog, so the account is kept.
            c.Run("click " + Pop + "/Button(leftOk)");
            c.WaitFor(Pop + " (inactive)");

            c.Run("click " + Hud + "M_center/bottom/plane/But(yonghuzhogxin)");
            c.WaitFor(Pop + "/Label(noticeCenter) label=\"Switch to another account?\"");
            c.Run("click " + Pop + "/Button(close)");
            c.WaitFor(Pop + " (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    // A system line (969, after a purchase) waits in the chat board's system tab and, while that tab is chosen, on the
    // HUD; the "all" tab hides it again.
    [Fact]
    public void ASystemLineShowsInTheChatsSystemTab()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            // The system line arrives before the chat board is opened.
            c.Server.Push("send 969 int:50");
            c.Run("wait 0.5");
            c.Run("click " + Hud + "M_center/bottom/plane/Chat/Button(Chat)");
            // The chat opens on the "all" tab, with the system paragraphs hidden.
            c.WaitFor(Chat + "chat_SystemParagraphs (inactive)");
            c.Run("click " + Chat + "Anchor/Tags/system btn");
            string s = c.WaitFor(Chat + "chat_SystemParagraphs/Table/Label label=\"[Rumour]Recharge received: 50\"");
            Assert.Contains("Recharge received: 50[-]\"", s);
            c.Run("click " + Chat + "Anchor/Tags/all btn");
            c.WaitFor(Chat + "chat_SystemParagraphs (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    // The welcome tip (2 s) shows in the board; the auto-battle tip goes over the bottom bar and stays until the
    // second click stops auto-battle.
    [Fact]
    public void TimedTipsGoAndTheAutoBattleTipStaysUntilItStops()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            // The welcome tip has to be gone before auto-battle starts.
            c.WaitFor(ClientSession.Anchor + "TipsBoard(Clone) (inactive)");
            c.Run("click " + Hud + "M_top/Top/Button(1guaji)");
            c.WaitFor(Hud + "M_center/bottom/plane/tips label=\"Auto-battle on\"");
            // 2.5 s outlasts a 2 s timed tip. The auto-battle tip must still be there.
            c.Run("wait 2.5");
            Assert.Contains(Hud + "M_center/bottom/plane/tips label=\"Auto-battle on\"", c.Run("show"));
            c.Run("click " + Hud + "M_top/Top/Button(1guaji)");
            // The second click stops auto-battle, and the tips board goes inactive.
            c.WaitFor(ClientSession.Anchor + "TipsBoard(Clone) (inactive)");
            Assert.Empty(c.Errors);
        }
    }
}
