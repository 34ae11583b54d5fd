using Xunit;

// Job 63: VIP levels and cumulative recharge, one board with two tabs, opened at the cumulative tab by the HUD's
// first-recharge button (MainButton "But(ShouChong)"). The pages come from vip and total_pay; the recharged amount
// and the VIP level come from the server (200, 832), and so do the gifts taken (836 -> 837, 993 -> 994).
// job63_vip.txt: a shared town, the button's guide group done, VIP 0, nothing recharged.
public class Job63VipTests
{
    const string Board = ClientSession.Anchor + "VipAndLeiChongBoard(Clone)/";

    [Fact]
    public void RechargedAmountsOpenTheirGiftsAndTakingThemIsTheServers()
    {
        using (ClientSession c = new ClientSession("job63_vip.txt"))
        {
            c.LoginToHud();
            c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_top/Top/top/But(ShouChong)");
            // The first-recharge button opens the board at the cumulative tab, on its first tier.
            string screen = c.WaitFor("LeiChongBoard/detailText label=\"Recharge 10 yuan in all: a gold pouch\"");
            Assert.Contains("LeiChongBoard/currentLevel label=\"0 yuan\"", screen);
            Assert.Contains("LeiChongBoard/needCharge label=\"10 yuan\"", screen);
            Assert.Contains("LeiChongBoard/item/m_NameLabel label=\"[FFFFFF]Gold Pouch\"", screen);
            // nothing recharged: the first tier cannot be taken yet
            Assert.Contains("takes no clicks", c.Run("click " + Board + "LeiChongBoard/takenButton"));

            // the server's word: 150 ingots recharged (15 yuan), VIP 1
            c.Server.Push("send 200 int:1000 int:0 int:0 int:0 int:0 int:150 int:0 byte:0");
            c.Server.Push("send 832 long:10001 int:1");
            // The tab is opened after both pushes, so it shows the server's VIP 1.
            c.Run("click " + Board + "vipTab");
            screen = c.WaitFor("VipBoard/currentLevel label=\"VIP1 level\"");
            Assert.Contains("VipBoard/detailText label=\"VIP 1: [ffcc00]one free shop refresh[-] a day\"", screen);
            Assert.Contains("VipBoard/item/m_NameLabel label=\"[FFFFFF]VIP Gift Box\"", screen);
            c.Run("click " + Board + "VipBoard/takenButton");
            c.WaitForServer("<- 836 int:1");
            // The button's sprite changes once the gift is taken.
            c.WaitFor("VipBoard/takenButton/Sprite (lingqu) sprite=openshop");

            c.Run("click " + Board + "lcTab");
            // 15 yuan is at least the 10 the first tier needs, so its button now takes clicks.
            screen = c.WaitFor("LeiChongBoard/currentLevel label=\"15 yuan\"");
            c.Run("click " + Board + "LeiChongBoard/takenButton");
            c.WaitForServer("<- 993 int:1");
            screen = c.WaitFor("LeiChongBoard/takenButton/Sprite (lingqu) sprite=openshop");
            Assert.Contains(" label=\"Reward received\"", screen);
            Assert.Empty(c.Errors);
        }
    }

    // The VIP pages page through the levels of the vip table; the next level's need is what is left to recharge.
    [Fact]
    public void TheVipPagesFollowTheVipTable()
    {
        using (ClientSession c = new ClientSession("job63_vip.txt"))
        {
            c.LoginToHud();
            c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_top/Top/top/But(ShouChong)");
            c.WaitFor("LeiChongBoard/currentLevel label=\"0 yuan\"");
            c.Run("click " + Board + "vipTab");
            string screen = c.WaitFor("VipBoard/currentLevel label=\"No VIP\"");
            // At VIP 0 nothing is recharged, so the whole 100 ingots of VIP 1 is left.
            Assert.Contains("VipBoard/needCharge label=\"100 ingots\"", screen);
            Assert.Contains("takes no clicks", c.Run("click " + Board + "VipBoard/takenButton"));
            // One step right shows VIP 2, which needs 500 ingots.
            c.Run("click " + Board + "VipBoard/rightButton");
            screen = c.WaitFor("VipBoard/detailText label=\"VIP 2: auto-battle and two free refreshes a day\"");
            Assert.Contains("VipBoard/nextLevel label=\"VIP2 level\"", screen);
            Assert.Contains("VipBoard/needCharge label=\"500 ingots\"", screen);
            // The page's second item is a clone of the first item slot.
            Assert.Contains("VipBoard/item(Clone)/m_NameLabel label=\"[FFFFFF]Recharge Chest\"", screen);
            Assert.Empty(c.Errors);
        }
    }

    // The "gifts never stop" promotion (MainButton "But(8chongzhituisong)") shows the first tier not reached, what is
    // left to recharge for it, and sends to the recharge board.
    [Fact]
    public void ThePromotionShowsTheNextTierAndLeadsToRecharge()
    {
        using (ClientSession c = new ClientSession("job63_vip.txt"))
        {
            c.LoginToHud();
            c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_top/Top/top/But(8chongzhituisong)");
            // With nothing recharged, the first tier's full 10 yuan is what is left.
            string screen = c.WaitFor("HaoLiSongBuTingBoard(Clone)/Label(moneycnt) label=\"10\"");
            Assert.Contains("HaoLiSongBuTingBoard(Clone)/Label(des) label=\"Recharge 10 yuan: VIP 1 and its gift box\"", screen);
            Assert.Contains("HaoLiSongBuTingBoard(Clone)/Award/item0/m_NameLabel label=\"[FFFFFF]VIP Gift Box\"", screen);
            c.Run("click " + ClientSession.Anchor + "HaoLiSongBuTingBoard(Clone)/chongzhi/Button(chongzhi)");
            c.WaitFor("RechargeBroad(Clone)/List/Grid/cell_0/moneyInfo label=\"60 ingots\"");
            Assert.Empty(c.Errors);
        }
    }
}
