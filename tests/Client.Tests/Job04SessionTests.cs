/*
 * Logs in to the HUD, then drives the session's messages from the server side and checks what the
 * client sends back or shows. The dropped-connection tests stop the fake server at different
 * moments, and the text of the drop notice depends on that moment: in the game, after a logout
 * message 258, or while the login board is still waiting.
 */
using Xunit;

// Job 4: the network session. Ping (16) and pong (756), the timed sync (908), the server's error notice (0x357),
// the notice of a dropped connection (10199 / 10200 / 10201 as Net.ProcRecvData picks), and the quit dialog (Escape).
// The quit is never confirmed here: GameClient.QuitGame kills the process.
public class Job04SessionTests
{
    /// <summary>
    /// The quit dialog's path has no trailing "/", so the same constant also matches its "
    /// (inactive)" state.
    /// </summary>
    const string Quit = ClientSession.Anchor + "QuitGameBroad(Clone)";
    /// <summary>
    /// Ends inside the open quote; each caller appends the notice text and the closing quote.
    /// </summary>
    const string Notice = "Popbox1Broad(Clone)/Label(noticeCenter) label=\"";

    [Fact]
    public void EscapeInTheGameOpensTheQuitDialogAndCancelClosesIt()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            c.Run("key Escape");
            string screen = c.WaitFor("QuitGameBroad(Clone)/m_TitleLabel label=\"Quit the game?\"");
            Assert.Contains("QuitGameBroad(Clone)/Row0/Content label=\"Daily tasks\"", screen);
            Assert.Contains("QuitGameBroad(Clone)/OKButton/Label label=\"[ffcc00]OK[-]\"", screen);
            // Only Cancel is clicked, because confirming would end the client process.
            c.Run("click " + Quit + "/CancelButton/SlicedSprite (anniu)");
            c.WaitFor("QuitGameBroad(Clone) (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    // The ping goes out after 20 s without a key; the sync every 4 s while the player is the sync target of an NPC.
    [Fact]
    public void TheSessionSendsPingsAndTheTimedSyncOfAnNpcItWasChosenFor()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            // An NPC with guid 4001 must be in sight before 68 names the player (10001) as its
            // sync target.
            c.Server.Push("send 199 long:4001 int:18001 byte:0 short:1 int:51200 int:51200 int:0 int:1024 int:100 int:0 int:100 int:0 byte:0");
            c.Server.Push("send 68 long:10001 long:4001");
            // The timed sync names the NPC's guid 10001 from message 68.
            c.WaitForServer("<- 908 long:10001");
            // Ping and pong are matched with the gateway tag, so they are checked on the game
            // connection.
            c.WaitForServer("[gateway#1] <- 16 int:0 int:0");
            c.WaitForServer("[gateway#1] -> 756 int:0");
            Assert.Empty(c.Errors);
        }
    }

    // Code 32 (RECV_NO_ENOUGH_CHIP) has a text; code 1 (RECV_FAIL) has none and shows nothing.
    [Fact]
    public void AServerErrorShowsTheTextOfItsCode()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            // Code 1 is pushed first; the 32 text showing proves both codes were handled, and the
            // regex checks that code 1 left no floating "0".
            c.Server.Push("send 855 short:1");
            c.Server.Push("send 855 short:32");
            string screen = c.WaitFor(" label=\"You have no more of it\"");
            Assert.DoesNotMatch(@"ScreenFlowWord/item\d label=""0""", screen);
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ADroppedConnectionInTheGameShowsItWasLost()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            c.Server.Stop();
            c.WaitFor(Notice + "The connection to the server was lost\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void AfterTheServersLogoutTheDropSaysTheRoleLoggedInElsewhere()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            // Message 258 must reach the client before the drop, so the test waits until the
            // server has sent it and then pauses briefly.
            c.Server.Push("send 258 long:10001 string:10.0.0.9");
            c.WaitForServer("-> 258 ");
            c.Run("wait 0.2");
            c.Server.Stop();
            c.WaitFor(Notice + "You have been logged out: this role logged in elsewhere\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ADropWhileTheLoginBoardIsOpenSaysTheServerDoesNotAnswer()
    {
        using (ClientSession c = new ClientSession("job04_no_answer.txt"))
        {
            c.WaitFor("LoginBroad(Clone)/Denglu/Name input=");
            c.WaitForServer("-> 19 ");
            c.Run("wait 0.2");
            c.Run("click " + ClientSession.Anchor + "LoginBroad(Clone)/Denglu/Server");
            c.WaitFor("Pivot TopLeft/Server0_0/Label label=\"Test Server\"");
            c.Run("click " + ClientSession.Anchor + "LoginBroad(Clone)/FuwuqiXuanze_PP/Pivot TopLeft/Server0_0");
            c.Run("type " + ClientSession.Anchor + "LoginBroad(Clone)/Denglu/Name alice");
            c.Run("type " + ClientSession.Anchor + "LoginBroad(Clone)/Denglu/Password secret");
            // The server is stopped right after the login request arrives and before any answer,
            // while the login board is still open.
            c.WaitForServer("[login#1] <- 1 ");
            c.Server.Stop();
            c.WaitFor(Notice + "The server does not answer, please try again later\"");
            Assert.Empty(c.Errors);
        }
    }
}
