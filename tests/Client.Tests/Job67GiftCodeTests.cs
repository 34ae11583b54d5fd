using Xunit;

// Job 67: the gift-code exchange, on the gift-code tab of the newcomer helper (MainButton "Button(search)"): a code
// is sent (917) and the server's result shown (917). ExchangeManager's own board has no opener in the game's code.
// job67_giftcode.txt answers every code but WELCOME2014 as not valid.
public class Job67GiftCodeTests
{
    const string Helper = ClientSession.Anchor + "NewComerHelperBroad(Clone)/";

    /// <summary>
    /// Logs in, opens the helper with the HUD's search button and switches to the gift-code tab by
    /// its sprite.
    /// </summary>
    static void OpenTab(ClientSession c)
    {
        c.LoginToHud();
        c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_top/t_r_but/Button(search)");
        c.WaitFor("NewComerHelperBroad(Clone)/Sprite (duihuanyoujiang1)");
        c.Run("click " + Helper + "Sprite (duihuanyoujiang1)");
        c.WaitFor("NewComerHelperBroad(Clone)/duijiangyouli/Label label=\"Type your gift code\"");
    }

    [Fact]
    public void AnEmptyCodeIsRefusedAndACodeGetsTheServersAnswer()
    {
        using (ClientSession c = new ClientSession("job67_giftcode.txt"))
        {
            OpenTab(c);
            // With nothing typed, the client refuses before sending anything, so no 917 appears.
            c.Run("click " + Helper + "duijiangyouli/Button(duihuan)");
            c.WaitFor(" label=\"Type a gift code first\"");
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 917 "));

            c.Run("type " + Helper + "duijiangyouli/SlicedSprite (shurukuang) ABCD-1234");
            c.Run("click " + Helper + "duijiangyouli/Button(duihuan)");
            // The typed code goes out as it was typed, in one string field.
            c.WaitForServer("<- 917 string:ABCD-1234");
            c.WaitFor(" label=\"This gift code is not valid\"");
            Assert.Empty(c.Errors);
        }
    }

    // Each result has its own text: taken, used before, expired, one of a batch already taken.
    [Fact]
    public void EachResultShowsItsText()
    {
        using (ClientSession c = new ClientSession("job67_giftcode.txt"))
        {
            OpenTab(c);
            // The results are pushed with no request before them. The tab shows each as it comes,
            // in any order.
            c.Server.Push("send 917 byte:0");
            c.WaitFor(" label=\"Reward received\"");
            c.Server.Push("send 917 byte:1");
            c.WaitFor(" label=\"This gift code has been used\"");
            c.Server.Push("send 917 byte:3");
            c.WaitFor(" label=\"This gift code has expired\"");
            c.Server.Push("send 917 byte:4");
            c.WaitFor(" label=\"You already took a gift of this batch\"");
            Assert.Empty(c.Errors);
        }
    }
}
