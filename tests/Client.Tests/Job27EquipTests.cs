/*
 * Drives the client against a scripted server to check that strengthening and refining worn gear,
 * and the better-gear prompt, send the expected requests and show the expected results. Each test
 * opens its own ClientSession on the same script and disposes it at the end, so nothing carries
 * from one test to the next. OpenSheet logs in and waits for message 801 from the server before
 * opening the character sheet. Refusals are checked by pushing server replies and reading the
 * label each one shows. Each test ends by asserting the client logged no errors.
 */
using Xunit;

// Job 27: strengthening and refining worn equipment (EquipBroad inside the character sheet), and the better-gear
// prompt (AutoDressBroad).
public class Job27EquipTests
{
    const string Hud = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/";
    const string Role = ClientSession.Anchor + "RoleBroad(Clone)/";
    const string Equip = Role + "Tag/EquipBroad(Clone)/";

    /// <summary>
    /// Fails at the click itself when the path finds no active object or the object takes no
    /// clicks, so a moved or hidden widget is caught here rather than by a later wait timing out.
    /// </summary>
    static void Click(ClientSession c, string path)
    {
        string r = c.Run("click " + path);
        Assert.DoesNotContain("no active object", r);
        Assert.DoesNotContain("takes no clicks", r);
    }

    static void OpenSheet(ClientSession c)
    {
        c.LoginToHud();
        // The trailing space keeps this from matching longer codes that begin with 801, such as
        // 8010.
        c.WaitForServer("-> 801 ");
        c.Run("wait 0.5");
        Click(c, Hud + "But(1role)");
        c.WaitFor(Role + "Equip/item1/m_NameLabel label=\"[FFFFFF]Cloth Robe\"");
    }

    [Fact]
    public void StrengtheningAndRefiningGoThroughTheServer()
    {
        using (ClientSession c = new ClientSession("job27_equip.txt"))
        {
            OpenSheet(c);
            // The robe +0: its attribute now and after, and the cost (equipupgrade row 0, grade 1).
            Click(c, Role + "Equip/item1");
            string s = c.WaitFor(Equip + "QiangHuaPanel/QiangHuaQianLabel label=\"[FFFFFF]HP[00FF00]+40\"");
            Assert.Contains(Equip + "QiangHuaPanel/QiangHuaHouLabel label=\"[FFFFFF]HP[00FF00]+44\"", s);
            Assert.Contains(Equip + "QiangHuaPanel/CostLabel label=\"50\"", s);
            Click(c, Equip + "QiangHuaPanel/QiangHuaButton");
            // The gold and level labels checked next come back only after this request, so the
            // result follows the server's answer.
            c.WaitForServer("<- 113 long:27102 byte:0");
            s = c.WaitFor("label=\"Spent 50 gold: +0 became +1\"");
            c.WaitFor(Role + "Equip/item1/m_LevelLabel label=\"[FFFFFF]1\"");
            // The blade is +3 at level 1: no further without a higher level.
            Click(c, Role + "Equip/item0");
            Click(c, Equip + "QiangHuaPanel/QiangHuaButton");
            c.WaitFor("label=\"Raise your level first\"");
            // The blade's refusal is decided in the client, so the robe's request is still the
            // only 113 in the log.
            Assert.Single(c.Server.Log, l => l.Contains("<- 113 "));
            // Refining it: without a stone chosen, then with one (20 of the 100 points of grade 2).
            Click(c, Role + "Tag/hehe/Checkbox(lianhua)");
            c.WaitFor(Equip + "LianHuaPanel/ProgressBar/Label label=\"0/100\"");
            Click(c, Equip + "LianHuaPanel/LianHuaButton");
            c.WaitFor("label=\"Choose refining materials first\"");
            // Choosing the first material cell adds its 20 points before anything is sent, which
            // is why the bar moves without a server exchange.
            Click(c, Equip + "LianHuaPanel/CaiLiaoPanel/ItemPanel0");
            c.WaitFor(Equip + "LianHuaPanel/ProgressBar/Label label=\"20/100\"");
            Click(c, Equip + "LianHuaPanel/LianHuaButton");
            c.WaitForServer("<- 891 long:27101 byte:1 int:27010 int:1");
            c.WaitFor("label=\"Refined: the equipment rose a grade\"");
            c.WaitFor(Role + "Equip/item0/m_NameLabel label=\"[00C8EA]Iron Blade\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void BetterGearArrivingIsOfferedAndWorn()
    {
        using (ClientSession c = new ClientSession("job27_equip.txt"))
        {
            c.LoginToHud();
            c.WaitFor("AutoDressBroad(Clone)/m_nameLabel label=\"Jade Helmet\"");
            // The prompt appears with no click of ours, because the server pushes the helmet after
            // login.
            Click(c, ClientSession.Anchor + "AutoDressBroad(Clone)/Button(dress)");
            // From bag slot 1 to the helmet's place (3).
            c.WaitForServer("<- 349 short:2 short:1 short:1 short:3");
            c.WaitFor("AutoDressBroad(Clone) (inactive)");
            Click(c, Hud + "But(1role)");
            c.WaitFor(Role + "Equip/item3/m_NameLabel label=\"[00EA00]Jade Helmet\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void RefusedStrengtheningAndRefiningShowWhy()
    {
        using (ClientSession c = new ClientSession("job27_equip.txt"))
        {
            OpenSheet(c);
            // Refining paid partly in ingots (the last cell): the request carries them.
            c.Server.Push("send 200 int:450 int:100 int:0 int:0 int:0 int:0 int:0 byte:0");
            Click(c, Role + "Equip/item0");
            Click(c, Role + "Tag/hehe/Checkbox(lianhua)");
            c.WaitFor(Equip + "LianHuaPanel/ProgressBar/Label label=\"0/100\"");
            Click(c, Equip + "LianHuaPanel/CaiLiaoPanel/ItemPanel6");
            c.WaitFor("Label(noticeCenter) label=\"Spend 20 ingots for 20 refining points?\"");
            // Cancelling the ingot prompt still leaves the cell's 20 points counted, and the
            // request below then names 27016 rather than the 27010 of the plain material cell.
            Click(c, ClientSession.Anchor + "Popbox2Broad(Clone)/Button(cancel)");
            c.WaitFor(Equip + "LianHuaPanel/ProgressBar/Label label=\"20/100\"");
            Click(c, Equip + "LianHuaPanel/LianHuaButton");
            c.WaitForServer("<- 891 long:27101 byte:1 int:27016 int:1");
            // Each reply's first byte picks the label: for 114, 1 and 5 give the gold and level
            // messages; for 892, 4 and 5 give the top-grade and none-left messages.
            c.Server.Push("send 114 byte:1 int:0 int:0 int:0 int:0 int:0 byte:0");
            c.WaitFor("label=\"Not enough gold\"");
            c.Server.Push("send 114 byte:5 int:0 int:0 int:0 int:0 int:0 byte:0");
            c.WaitFor("label=\"Raise your level first\"");
            c.Server.Push("send 892 byte:4");
            c.WaitFor("label=\"The grade is at its top\"");
            c.Server.Push("send 892 byte:5");
            c.WaitFor("label=\"You have no more of it\"");
            // No window of this client sends an inlay (115); its reply is still shown.
            c.Server.Push("send 116 byte:0");
            c.WaitFor("label=\"Gem inlaid\"");
            Assert.Empty(c.Errors);
        }
    }
}
