using System.Linq;
using Xunit;

// Job 64: the login rewards. The daily reward board (MainButton "But(2login)" asks, 872; the server's answer opens
// it with the day's rewards; its partner-soul page asks 873) and the cumulative-login board (MainButton
// "Button(leijilogin)", shown once the server told the days, 1096; rewards from accumulateaward, taken by 1094 ->
// 1095). The golden-egg sign-in's state (961, 963) shows the HUD's sign-in button, which goes home to the egg;
// a tap on the egg there opens the sign-in board (T49JinDan).
// job64_login.txt: a shared map (not the main town), 3 days logged in (day 1 taken), today's sign-in open.
public class Job64LoginRewardTests
{
    /// <summary>
    /// The daily board's root: its pages (Qiandao, Shenjiang) and take button sit under this path.
    /// </summary>
    const string Daily = ClientSession.Anchor + "Denglujianglibroad(Clone)/";
    const string Cumulative = ClientSession.Anchor + "LeiJiLoginBoard(Clone)/";
    const string Egg = ClientSession.Anchor + "LianXuDengRuJiangLiBoard(Clone)/";

    [Fact]
    public void TheDailyRewardOpensWithTheServersRewardsAndIsTaken()
    {
        using (ClientSession c = new ClientSession("job64_login.txt"))
        {
            c.LoginToHud();
            c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_top/t_r_but/But(2login)");
            // Opening the board asks 872 with byte 0; the take button below asks 872 with byte 1.
            c.WaitForServer("<- 872 byte:0");
            string screen = c.WaitFor("Denglujianglibroad(Clone)/Qiandao/m_curBIBS0/m_NameLabel label=\"[FFFFFF]Lucky Coin\"");
            Assert.Contains("Denglujianglibroad(Clone)/Qiandao/m_curBIBS0/m_countLabel label=\"5\"", screen);
            Assert.Contains("Denglujianglibroad(Clone)/Qiandao/m_curBIBS1/m_NameLabel label=\"[00EA00]Sign-in Charm\"", screen);

            c.Run("click " + Daily + "Qiandao/Button(lingqu)");
            c.WaitForServer("<- 872 byte:1");
            // The server's answer to the take. Only after it does the board close, so the wait
            // below needs this push.
            c.Server.Push("send 872 byte:1 byte:0 int:64001 int:5 int:64002 int:1 int:0 int:0 int:0 int:0");
            c.WaitFor("Denglujianglibroad(Clone) (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ThePartnerSoulPageShowsTheServersLevelAndSouls()
    {
        using (ClientSession c = new ClientSession("job64_login.txt"))
        {
            c.LoginToHud();
            c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_top/t_r_but/But(2login)");
            c.WaitFor("Denglujianglibroad(Clone)/Qiandao/m_curBIBS0/m_countLabel label=\"5\"");
            c.Run("click " + Daily + "Page2");
            c.WaitForServer("<- 873 byte:0");
            string screen = c.WaitFor("Denglujianglibroad(Clone)/Shenjiang/m_lingqi label=\"15\"");
            Assert.Contains("Denglujianglibroad(Clone)/Qiandao (inactive)", screen);
            // The slider value comes from the server's answer in job64_login.txt; it is checked as
            // shown.
            Assert.Contains("Denglujianglibroad(Clone)/Shenjiang/m_uisYangcheng slider=0.17", screen);
            Assert.Empty(c.Errors);
        }
    }

    // Each day shows its accumulateaward rewards; a day not reached is refused with the server's reason, a day
    // taken hides its take button.
    [Fact]
    public void TheCumulativeLoginDaysShowTheirRewardsAndTheServerDecides()
    {
        using (ClientSession c = new ClientSession("job64_login.txt"))
        {
            c.LoginToHud();
            c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_top/Top/top/Button(leijilogin)");
            string screen = c.WaitFor("LeiJiLoginBoard(Clone)/Progress Bar label=\"Logged in 3 days\"");
            Assert.Contains("LeiJiLoginBoard(Clone)/Days/day3/Label label=\"Day 4\"", screen);
            // The take button stays inactive until a day is chosen.
            Assert.Contains("LeiJiLoginBoard(Clone)/Button(lingqu) (inactive)", screen);

            c.Run("click " + Cumulative + "Days/day3");
            screen = c.WaitFor("LeiJiLoginBoard(Clone)/Award/item0/m_countLabel label=\"8\"");
            Assert.Contains("LeiJiLoginBoard(Clone)/Award/item0/m_NameLabel label=\"[FFFFFF]Lucky Coin\"", screen);
            c.Run("click " + Cumulative + "Button(lingqu)");
            c.WaitForServer("<- 1094 byte:4");
            // The day buttons are counted from 0 and the request adds one: day3 (labelled "Day 4")
            // asks 1094 byte:4, day1 asks byte:2. With 3 days logged in, day 4 is refused.
            c.WaitFor(" label=\"You have not logged in on enough days\"");

            c.Run("click " + Cumulative + "Days/day1");
            c.WaitFor("LeiJiLoginBoard(Clone)/Award/item0/m_countLabel label=\"4\"");
            c.Run("click " + Cumulative + "Button(lingqu)");
            c.WaitForServer("<- 1094 byte:2");
            // The server's answer to the take hides the take button again.
            c.Server.Push("send 1095 byte:0 int:3");
            c.WaitFor("LeiJiLoginBoard(Clone)/Button(lingqu) (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    // At home (job64_home.txt) a tap on the golden egg walks to it and opens the sign-in board with the days and
    // rewards; signing (962) closes it; with all days signed (961) the board takes the reward (964).
    [Fact]
    public void TheGoldenEggAtHomeOpensTheSignInBoard()
    {
        using (ClientSession c = new ClientSession("job64_login.txt", "job64_home.txt"))
        {
            c.LoginToHud();
            c.WaitFor("MainBroad(Clone)/M_top/Top/But(5qiandao)\n");
            // Clicks the sign-in button up to 20 times, half a second apart, until the client's
            // 259 int:9001 request is logged. The loop does not fail by itself; the 771 wait below
            // catches a trip that never happened.
            for (int i = 0; i < 20 && !c.Server.Log.Any(l => l.Contains("<- 259 int:9001")); i++)
            {
                c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_top/Top/But(5qiandao)");
                c.Run("wait 0.5");
            }
            c.WaitForServerCount("<- 771 ", 2);
            // the egg 1 unit east and 4 north of the player (25, 25)
            c.Server.Push("send 199 long:29004006 int:29004006 byte:2 short:1 int:26624 int:29696 int:0 int:1024 int:100 int:0 int:100 int:0 byte:0");
            c.WaitFor("BloodBarBoard(Clone)/Golden Egg/");
            c.Run(Job13MovingTests.Tap(1f, 0.25f, 4f));
            // 2 of 7 days signed leaves 7 - 2 = 5, the number the description shows.
            string s = c.WaitFor(Egg + "m_Days label=\"2/7\"");
            Assert.Contains(Egg + "m_Description label=\"5 more days to open the egg\"", s);
            Assert.Contains(Egg + "m_CurItems2/m_NameLabel label=\"[00C8EA]Egg Fragment\"", s);
            Assert.Contains(Egg + "m_LoginSign/Sprite (dengluqiandao) sprite=dengluqiandao", s);
            c.Run("click " + Egg + "m_LoginSign");
            c.WaitForServer("<- 962 ");
            c.WaitFor(ClientSession.Anchor + "LianXuDengRuJiangLiBoard(Clone) (inactive)");

            // all seven days signed: the egg's board now takes the reward (tapped from where the player stopped)
            c.Server.Push("send 961 byte:0 int:7 int:7 int:64001 int:3 int:64002 int:1 int:64003 int:1");
            // The player's last reported position. The tap is the egg minus that position; from
            // (25, 25) it would be (1, 4) again.
            float[] at = Job13MovingTests.Where(c.Server.Log.Last(l => l.Contains("<- 903 long:10001")));
            c.Run("wait 2");
            c.Run(Job13MovingTests.Tap(26f - at[0], 0.25f, 29f - at[1]));
            s = c.WaitFor(Egg + "m_Days label=\"7/7\"");
            // With all days signed, the sign button's sprite changes, and a click asks 964 instead
            // of 962.
            Assert.Contains(Egg + "m_LoginSign/Sprite (dengluqiandao) sprite=lingqujiangli", s);
            c.Run("click " + Egg + "m_LoginSign");
            c.WaitForServer("<- 964 ");
            Assert.Empty(c.Errors);
        }
    }
}
