using System.IO;
using Xunit;

// Job 62: recharge, opened from the shop's recharge button. On the PC channel the price list is pay_app's; choosing
// a price logs the recharge (1039), a typed amount orders it (966). Nothing is paid: the platform SDKs answer unpaid,
// and the ingots change only by the server's money message, which job62_recharge.txt never sends.
public class Job62RechargeTests
{
    const string Recharge = ClientSession.Anchor + "RechargeBroad(Clone)/";

    static string OpenRecharge(ClientSession c)
    {
        c.LoginToHud();
        c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(7shop)");
        c.WaitFor("ShopBroad(Clone)/Label(yuanbaoNum) label=\"100\"");
        c.Run("click " + ClientSession.Anchor + "ShopBroad(Clone)/Button(chongzhi)");
        return c.WaitFor("RechargeBroad(Clone)/List/Grid/cell_0/moneyInfo label=\"60 ingots\"");
    }

    [Fact]
    public void ThePriceListComesFromThePayTableAndARechargeStaysUnpaid()
    {
        using (ClientSession c = new ClientSession("job62_recharge.txt"))
        {
            string screen = OpenRecharge(c);
            Assert.Contains("RechargeBroad(Clone)/List/Grid/cell_1/sellInfo label=\"30 ingots extra\"", screen);
            Assert.Contains("RechargeBroad(Clone)/List/Grid/cell_2/moneyInfo label=\"980 ingots\"", screen);
            Assert.Contains("RechargeBroad(Clone)/m_VipTipLabel label=\"You are VIP 0: recharge 100 more ingots for VIP 1\"", screen);

            c.Run("click " + Recharge + "List/Grid/cell_1/RechargeButton");
            // Choosing a listed price only logs the recharge (1039); it orders nothing.
            c.WaitForServer("<- 1039 ");
            c.Run("type " + Recharge + "m_Input 30");
            c.Run("click " + Recharge + "RechargeButton");
            c.WaitForServer("<- 966 byte:3");
            // The server's 966 answer must arrive before the 360 token is pushed.
            c.WaitForServer("-> 966 ");

            // the 360 channel's payment token: the client hands it to the 360 SDK, which pays nothing
            c.Server.Push("send 1043 string:token62 string:http://127.0.0.1/notify int:10");
            // The SDK writes to the log later, so the log is polled for up to 10 s.
            for (int i = 0; i < 50 && System.Array.IndexOf(c.Log, "QHSDK.recharge: no 360 payment here; nothing is paid") < 0; i++)
            {
                c.Run("wait 0.2");
            }
            Assert.Contains("QHSDK.recharge: no 360 payment here; nothing is paid", c.Log);
            c.Run("click " + Recharge + "CloseButton");
            screen = c.WaitFor("RechargeBroad(Clone) (inactive)");
            // Still 100: no money message was sent, so the ingots did not change.
            Assert.Contains("ShopBroad(Clone)/Label(yuanbaoNum) label=\"100\"", screen);
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("-> 200 int:"));
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void AnAmountThatIsNotAWholeNumberIsNotOrdered()
    {
        using (ClientSession c = new ClientSession("job62_recharge.txt"))
        {
            OpenRecharge(c);
            c.Run("type " + Recharge + "m_Input 12a");
            c.Run("click " + Recharge + "RechargeButton");
            c.WaitFor(" label=\"Type a whole number of yuan\"");
            // The check happens in the client: "12a" never reaches the server.
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 966 "));
            Assert.Empty(c.Errors);
        }
    }

    // The 91 channel's order answer (871: result, order id) drops that order from the ones the client keeps.
    [Fact]
    public void AnAnsweredOrderIsDroppedFromTheKeptOnes()
    {
        // The first argument seeds PlayerPrefs with a string of order,item pairs: pay1 with item1,
        // pay2 with item2.
        using (ClientSession c = new ClientSession("s\tCooOrderSerial_ItemID\tpay1,item1,pay2,item2\n", new[] { "job62_recharge.txt" }))
        {
            c.LoginToHud();
            c.Server.Push("send 871 byte:0 string:pay1");
            string prefs = Path.Combine(c.DataDir, "PlayerPrefs.txt");
            // The prefs file is written later than the push, so it is polled for up to 10 s.
            for (int i = 0; i < 50 && File.ReadAllText(prefs).Contains("pay1"); i++)
            {
                c.Run("wait 0.2");
            }
            // Only the answered order's pair goes; pay2,item2 stays.
            Assert.Contains("CooOrderSerial_ItemID\tpay2,item2", File.ReadAllText(prefs));
            Assert.Empty(c.Errors);
        }
    }
}
