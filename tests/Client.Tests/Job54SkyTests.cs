using Xunit;

// Job 54: the heaven palace activity. The job's script brings the player to level 20 and the palace's time (1007:
// open, 30 minutes left), so the HUD shows the palace's button (Button(2tian)); it opens the activity hub at the
// palace's cover (which asks for the time, 1006). The shop tab lists the tiangong goods; a goods' tooltip buys
// through the buy box (1004/1005, paid in Star Tokens from the bag); signing up (1002/1003) moves the player into the
// palace (71, map type sky).
public class Job54SkyTests
{
    const string SkyButton = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/Button(2tian)";
    const string Cover = "GodRegionBoard(Clone)/Play/SkyActivityCoverBoard(Clone)/";
    const string Shop = "GodRegionBoard(Clone)/Play/SkyShopBoard(Clone)/";

    /// <summary>
    /// Waits for the palace's time (1007), then for the cover's own request for it (1006).
    /// </summary>
    static ClientSession OpenCover()
    {
        ClientSession c = new ClientSession("job54_sky.txt");
        c.LoginToHud();
        c.WaitForServer("-> 1007 ");
        // The button takes clicks once the level-up and the palace's time (after the scene's load) have shown it.
        for (int i = 0; i < 50 && c.Run("click " + SkyButton).Length > 0; i++)
        {
            c.Run("wait 0.2");
        }
        c.WaitFor(Cover + "Cover/Sign");
        c.WaitForServer("<- 1006 ");
        return c;
    }

    [Fact]
    public void TheShopSellsForTokensAndSigningUpEntersThePalace()
    {
        using (ClientSession c = OpenCover())
        {
            // 30 minutes left read 00:29: once the timer ticks.
            c.WaitFor(Cover + "m_remainTimeLabel label=\"00:29:");

            c.Run("click " + ClientSession.Anchor + Cover + "Tags/Shop");
            string screen = c.WaitFor(Shop + "Goods/Item1/m_nameLabel label=\"[00EA00]Heaven Peach\"");
            Assert.Contains(Shop + "Goods/Item1/m_costLabel label=\"[FFFFFF]Star Token x3\"", screen);
            Assert.Contains(Shop + "Goods/Item2/m_costLabel label=\"[FFFFFF]Star Token x10\"", screen);
            // Only two goods are listed; the third cell stays hidden.
            Assert.Contains(Shop + "Goods/Item3 (inactive)", screen);
            // The shop replaces the cover on the same hub page.
            Assert.Contains(Cover + "Cover (inactive)", screen);

            // Five tokens in the bag (the script's 309), ten wanted: the buy box says so and buys nothing.
            c.Run("click " + ClientSession.Anchor + Shop + "Goods/Item2");
            c.Run("click " + ClientSession.Anchor + "TooltipBroad(Clone)/m_StoreTipBuy");
            // The buy box counts the tokens in the bag, not what the goods cost.
            screen = c.WaitFor(Shop + "BuyNotice/m_noticeLabel label=\"You have 5 Star Token\"");
            Assert.Contains(Shop + "BuyNotice/m_costNumLabel label=\"10\"", screen);
            c.Run("click " + ClientSession.Anchor + Shop + "BuyNotice/Buy");
            c.WaitFor("label=\"Not enough items to exchange\"");

            // The peach wants three: it is bought.
            c.Run("click " + ClientSession.Anchor + Shop + "Goods/Item1");
            c.Run("click " + ClientSession.Anchor + "TooltipBroad(Clone)/m_StoreTipBuy");
            c.WaitFor(Shop + "BuyNotice/m_noticeLabel label=\"You have 5 Star Token\"");
            c.Run("click " + ClientSession.Anchor + Shop + "BuyNotice/Buy");
            // Only the affordable peach is bought: this is the first 1004 sent.
            c.WaitForServer("<- 1004 int:1 int:1");
            c.WaitFor(Shop + "BuyNotice (inactive)");

            c.Run("click " + ClientSession.Anchor + Cover + "Tags/Cover");
            c.WaitFor(Cover + "Cover/Sign");
            c.Run("click " + ClientSession.Anchor + Cover + "Cover/Sign");
            c.WaitForServer("<- 1002 ");
            c.WaitFor("MainBroad(Clone)/M_top/Map/Label label=\"Heaven Palace\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void SigningUpBeforeThePalaceOpensIsRefused()
    {
        using (ClientSession c = OpenCover())
        {
            // 1007 type 0: the palace opens in 10 minutes.
            c.Server.Push("send 1007 byte:0 int:600");
            c.WaitFor(Cover + "m_remainTimeLabel label=\"00:09:");
            c.Run("click " + ClientSession.Anchor + Cover + "Cover/Sign");
            c.WaitFor("label=\"The heaven palace is not open yet\"");
            // Signing up before the palace opens is refused on the client: no 1002 is sent.
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 1002 "));

            // Open, but the server refuses: too few in the team (1003: 4).
            c.Server.Push("send 1007 byte:1 int:1800");
            // Gives the client time to take the open state before the refusal arrives.
            c.Run("wait 0.3");
            c.Server.Push("send 1003 byte:4");
            c.WaitFor("label=\"Your team is too small\"");
            Assert.Empty(c.Errors);
        }
    }
}
