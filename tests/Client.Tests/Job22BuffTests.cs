using Xunit;

// Job 22: buffs and debuffs on the player's head board (MusterBroad "Buf/Sprite(bufN)", icons from table buff), and
// the super armour ("Bati") bought with ingots in a sky map (job22_buffs.txt).
public class Job22BuffTests
{
    /// <summary>
    /// This path is open-ended. Callers add the slot index and ")".
    /// </summary>
    const string Buf = ClientSession.Anchor + "MusterBroad(Clone)/Buf/Sprite(buf";
    const string Bati = ClientSession.Anchor + "MainBroad(Clone)/M_top/Top/But(4Bati)";
    const string Box = ClientSession.Anchor + "Popbox2Broad(Clone)/";

    [Fact]
    public void BuffsShowOnTheHeadBoardAndTheSuperArmourIsBought()
    {
        using (ClientSession c = new ClientSession("job22_buffs.txt"))
        {
            c.LoginToHud();
            string s = c.WaitFor(Buf + "1) sprite=debuff_poison");
            Assert.Contains(Buf + "0) sprite=buff_iron_skin", s);
            // Slot 2 is the first one unused, so the bought armour takes it.
            Assert.Contains(Buf + "2) (inactive)", s);
            c.Run("click " + Bati);
            c.WaitFor(Box + "Label(noticeleft) label=\"Buy super armour (no player can attack you) for 50 ingots?\"");
            c.Run("click " + Box + "Button(cancel)");
            // The click on cancel goes out as 1042 byte:0.
            c.WaitForServer("<- 1042 byte:0");
            s = c.WaitFor(Buf + "2) sprite=buff_bati");
            // with the armour on, the button to buy it goes
            Assert.Contains(Bati + " (inactive)", s);
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ABuffEndsWhenTheServerTakesItAndComesBackOnce()
    {
        using (ClientSession c = new ClientSession("job22_buffs.txt"))
        {
            c.LoginToHud();
            c.WaitFor(Buf + "1) sprite=debuff_poison");
            // buff delete (784: guid, buff, time left)
            c.Server.Push("send 784 long:10001 int:22002 int:0");
            c.WaitFor(Buf + "1) (inactive)");
            // the same buff again only starts its time again: still one icon
            c.Server.Push("send 307 long:10001 int:22001 int:60");
            c.Server.Push("send 307 long:10001 int:22002 int:5");
            string s = c.WaitFor(Buf + "1) sprite=debuff_poison");
            Assert.Contains(Buf + "2) (inactive)", s);
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void TheSuperArmourRefusedForWantOfIngotsOffersARecharge()
    {
        using (ClientSession c = new ClientSession("job22_buffs.txt", "job22_refused.txt"))
        {
            c.LoginToHud();
            c.WaitFor(Bati);
            c.Run("click " + Bati);
            c.WaitFor(Box + "Label(noticeleft) label=\"Buy super armour");
            c.Run("click " + Box + "Button(cancel)");
            c.WaitForServer("<- 1042 byte:0");
            c.WaitFor(Box + "Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
            // After the refusal there is no armour icon anywhere.
            Assert.DoesNotContain("sprite=buff_bati", c.Run("show"));
            Assert.Empty(c.Errors);
        }
    }
}
