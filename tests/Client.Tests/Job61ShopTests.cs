using Xunit;

// Job 61: the shop, opened by the HUD's shop button (MainButton "But(7shop)"). Its goods come from credits_shop
// (names from item_main) and its news line from shopdongtai; the server keeps the limits (821 -> 822, 825 -> 826,
// one goods 815, a reset 817), answers a purchase (813 -> 814) and sends the money (200); closing tells it (820).
// job61_shop.txt gives the player 100 ingots, 40 yuan-qi, bag room and the shop unlocked.
public class Job61ShopTests
{
    const string Shop = ClientSession.Anchor + "ShopBroad(Clone)/";

    static string OpenShop(ClientSession c)
    {
        c.LoginToHud();
        c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(7shop)");
        // Returns the screen once the first goods is shown, for the caller's checks.
        return c.WaitFor("ShopBroad(Clone)/Item/1/item0/Label(name) label=\"Healing Potion\"");
    }

    [Fact]
    public void TheShopListsItsGoodsBuysOneAndCloses()
    {
        using (ClientSession c = new ClientSession("job61_shop.txt"))
        {
            string screen = OpenShop(c);
            Assert.Contains("ShopBroad(Clone)/Item/1/item0/Label(price) label=\"Price 10 ingots\"", screen);
            Assert.Contains("ShopBroad(Clone)/Item/1/item1/Label(name) label=\"Dragon Scale\"", screen);
            Assert.Contains("ShopBroad(Clone)/Label(yuanbaoNum) label=\"100\"", screen);
            Assert.Contains("ShopBroad(Clone)/DongTai/Label(0) label=\"hero bought Healing Potion x5\"", screen);
            // The limits are asked for as the shop opens, before any tab is chosen.
            c.WaitForServer("<- 821 long:10001");
            c.WaitForServer("<- 825 long:10001");

            // the limited-time goods, with the server's limits: 12 of 50 Spirit Stones left, one Jade Token of 3
            // bought (which also raises its price by its increment)
            c.Run("click " + Shop + "Tag/Checkbox(4limittime)");
            screen = c.WaitFor("ShopBroad(Clone)/Item/1/item0/Label(limitNum) label=\"Server limit 12/50\"");
            Assert.Contains("ShopBroad(Clone)/Item/1/item0/Label(name) label=\"Spirit Stone\"", screen);
            // One of 3 bought raises the Jade Token's price by its increment: 5 + 2 = 7, as the
            // reset below shows.
            Assert.Contains("ShopBroad(Clone)/Item/1/item1/Label(limitNum) label=\"Your limit 2/3\"", screen);
            Assert.Contains("ShopBroad(Clone)/Item/1/item1/Label(price) label=\"Price 7 ingots\"", screen);

            // a goods bought at one click
            c.Run("click " + Shop + "Item/1/item0/Button");
            // This goods goes out at once with a count of 1, without the deal panel.
            c.WaitForServer("<- 813 int:3 int:61003 int:1");
            // The count changes only when the server's money arrives (100 to 80); the client does
            // not take it off itself.
            screen = c.WaitFor("ShopBroad(Clone)/Label(yuanbaoNum) label=\"80\"");
            Assert.Contains(" label=\"Purchase successful\"", screen);

            c.Run("click " + Shop + "Button(close)");
            c.WaitForServer("<- 820 ");
            c.WaitFor("ShopBroad(Clone) (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    // A goods dearer than the player's ingots asks to recharge (and its first button opens the recharge board); one
    // needing a higher VIP level says so; neither is ordered.
    [Fact]
    public void GoodsThePlayerCannotAffordOrMayNotBuyAreNotOrdered()
    {
        using (ClientSession c = new ClientSession("job61_shop.txt"))
        {
            OpenShop(c);
            c.Run("click " + Shop + "Item/2/item0/Button");
            c.WaitFor(" label=\"Needs VIP 3\"");
            c.Run("click " + Shop + "Item/1/item1/Button");
            // The same slot on the first tab costs more than the 100 ingots held.
            c.WaitFor("Popbox2Broad(Clone)/Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
            // Button(leftOk) is the box's first button, the one that opens the recharge board.
            c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(leftOk)");
            c.WaitFor("RechargeBroad(Clone)/List/Grid/cell_0/moneyInfo label=\"60 ingots\"");
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 813 "));
            Assert.Empty(c.Errors);
        }
    }

    // Goods bought by count go through the deal panel: the count is kept to what the ingots pay, the total adds the
    // increment for each one more; a refused purchase shows the server's reason.
    [Fact]
    public void TheDealPanelCountsTheTotalAndARefusalShowsItsReason()
    {
        using (ClientSession c = new ClientSession("job61_shop.txt"))
        {
            OpenShop(c);
            c.Run("click " + Shop + "Tag/Checkbox(4limittime)");
            c.WaitFor("ShopBroad(Clone)/Item/1/item1/Label(price) label=\"Price 7 ingots\"");
            c.Run("click " + Shop + "Item/1/item1/Button");
            string screen = c.WaitFor("ShopBroad(Clone)/DealPanel/Label(Name) label=\"Jade Token\"");
            Assert.Contains("ShopBroad(Clone)/DealPanel/Label(price) label=\"7\"", screen);
            c.Run("click " + Shop + "DealPanel/Button(+)");
            // Two Jade Tokens: 7 plus 7 + 2 for the second = 16.
            screen = c.WaitFor("ShopBroad(Clone)/DealPanel/Label(TotalMoney) label=\"16\"");
            Assert.Contains("ShopBroad(Clone)/DealPanel/Input/Background label=\"2\" input=\"2\"", screen);
            c.Run("type " + Shop + "DealPanel/Input/Background 500");
            // A typed 500 is not kept: the field goes back to 2.
            c.WaitFor("ShopBroad(Clone)/DealPanel/Input/Background label=\"2\" input=\"2\"");

            c.Run("click " + Shop + "DealPanel/Button(xiaobuy)");
            // The count goes out as the panel's 2, not the typed 500.
            c.WaitForServer("<- 813 int:4 int:61004 int:2");
            c.WaitFor("ShopBroad(Clone)/DealPanel (inactive)");
            c.Server.Push("send 814 byte:2");
            c.WaitFor(" label=\"The goods' original price has changed\"");
            Assert.Empty(c.Errors);
        }
    }

    // The server's later limits: a reset of the player's purchases (817) and a goods sold out on the server (815),
    // whose button then takes no clicks.
    [Fact]
    public void TheServersLimitsUpdateTheGoodsShown()
    {
        using (ClientSession c = new ClientSession("job61_shop.txt"))
        {
            OpenShop(c);
            c.Run("click " + Shop + "Tag/Checkbox(4limittime)");
            c.WaitFor("ShopBroad(Clone)/Item/1/item1/Label(limitNum) label=\"Your limit 2/3\"");
            // The reset gives back the one bought, 3/3, and takes the increment off the price: 7 −
            // 2 = 5.
            c.Server.Push("send 817 short:1 int:4");
            string screen = c.WaitFor("ShopBroad(Clone)/Item/1/item1/Label(limitNum) label=\"Your limit 3/3\"");
            Assert.Contains("ShopBroad(Clone)/Item/1/item1/Label(price) label=\"Price 5 ingots\"", screen);
            c.Server.Push("send 815 int:3 int:61003 int:0");
            c.WaitFor("ShopBroad(Clone)/Item/1/item0/Label(limitNum) label=\"Server limit 0/50\"");
            // Run reports "takes no clicks" for a disabled button, so no 813 can follow.
            Assert.Contains("takes no clicks", c.Run("click " + Shop + "Item/1/item0/Button"));
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 813 "));
            Assert.Empty(c.Errors);
        }
    }
}
