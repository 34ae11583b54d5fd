using Xunit;

// Job 26: the bag (BagBroad), the item tooltip (TooltipBroad) and the warehouse (CangkuBroad).
public class Job26BagTests
{
    const string Hud = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/";
    const string Bag = ClientSession.Anchor + "BagBroad(Clone)/";
    const string Tip = ClientSession.Anchor + "TooltipBroad(Clone)/";
    const string Draught = "/m_NameLabel label=\"[FFFFFF]Healing Draught\"";
    const string Elixir = "/m_NameLabel label=\"[00C8EA]Sage Elixir\"";

    static void Click(ClientSession c, string path)
    {
        string r = c.Run("click " + path);
        Assert.DoesNotContain("no active object", r);
        Assert.DoesNotContain("takes no clicks", r);
    }

    // Logged in with the job's script, the bag opened on its two items.
    static void OpenBag(ClientSession c)
    {
        c.LoginToHud();
        c.WaitForServer("-> 309 long:26102");
        c.Run("wait 0.5");
        Click(c, Hud + "But(2bag)");
        c.WaitFor(Bag + "SlicedSprite (Button)0_1" + Elixir);
    }

    // A cell's tooltip, then one of its buttons (m_uibm1 use, m_uibm2 deposit).
    static void TipButton(ClientSession c, string cell, string button)
    {
        Click(c, Bag + "SlicedSprite (Button)" + cell);
        c.WaitFor(Tip + "name label=");
        Click(c, Tip + button);
    }

    [Fact]
    public void UsingAndSortingTheBagGoThroughTheServer()
    {
        using (ClientSession c = new ClientSession("job26_bag.txt"))
        {
            OpenBag(c);
            string s = c.WaitFor(Bag + "SlicedSprite (Button)0_0/m_countLabel label=\"3\"");
            Assert.Contains(Bag + "SlicedSprite (Button)0_0" + Draught, s);
            // The elixir needs level 10: the client refuses without asking the server.
            TipButton(c, "0_1", "m_uibm1");
            c.WaitFor("label=\"Your level is too low to use this\"");
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 183 "));
            TipButton(c, "0_0", "m_uibm1");
            c.WaitForServer("<- 183 long:10001 long:26101");
            c.WaitFor(Bag + "SlicedSprite (Button)0_0/m_countLabel label=\"2\"");
            // Sorting: the bag is emptied and filled again in the server's order.
            Click(c, Bag + "Button(sort)");
            c.WaitForServer("<- 44 long:10001 short:2");
            s = c.WaitFor(Bag + "SlicedSprite (Button)0_0" + Elixir);
            Assert.Contains(Bag + "SlicedSprite (Button)0_1" + Draught, s);
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void AnItemDepositedGoesFromTheBagToTheWarehouse()
    {
        using (ClientSession c = new ClientSession("job26_bag.txt"))
        {
            OpenBag(c);
            TipButton(c, "0_0", "m_uibm2");
            // From the bag's slot 0 to the warehouse's first free slot.
            c.WaitForServer("<- 349 short:2 short:0 short:3 short:0");
            string s = c.WaitFor("CangkuBroad(Clone)/m_itemList0" + Draught);
            Assert.DoesNotContain(Bag + "SlicedSprite (Button)0_0" + Draught, s);
            Assert.Contains(Bag + "SlicedSprite (Button)0_1" + Elixir, s);
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void AUseRefusedByTheServerShowsWhy()
    {
        using (ClientSession c = new ClientSession("job26_bag.txt"))
        {
            OpenBag(c);
            string[][] codes =
            {
                new[] { "1", "Your HP is full" },
                new[] { "4", "Your level is too low to use this" },
                new[] { "8", "You do not have this item" },
            };
            foreach (string[] k in codes)
            {
                c.Server.Push("send 184 short:" + k[0]);
                c.WaitFor("label=\"" + k[1] + "\"");
            }
            // The category tabs: a Wolf Fang (17101, use type 4) is the one cell the Other tab shows.
            c.Server.Push("send 309 long:26103 int:17101 string: byte:2 short:1 short:2 short:2 short:0 int:0");
            c.WaitFor(Bag + "SlicedSprite (Button)0_2/m_NameLabel label=");
            Click(c, Bag + "Tags/Other");
            string s = c.WaitFor(Bag + "SlicedSprite (Button)0_2/m_NameLabel label=\"[FFFFFF]Wolf Fang\"");
            Assert.Contains(Bag + "SlicedSprite (Button)0_0 (inactive)", s);
            Assert.Empty(c.Errors);
        }
    }
}
