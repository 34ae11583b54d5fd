using Xunit;

// Job 25: inspecting another player: from the target frame to his pop-up (OtherDetailBroad), then his sheet
// (RoleOtherBroad) with his formation (894 -> 895) and his or a partner's data (896 -> 897).
public class Job25OtherTests
{
    const string Other = ClientSession.Anchor + "RoleOtherBroad(Clone)/";

    /// <summary>
    /// Fails at once on a click that found no active object or one that takes no clicks.
    /// </summary>
    static void Click(ClientSession c, string path)
    {
        string r = c.Run("click " + path);
        Assert.DoesNotContain("no active object", r);
        Assert.DoesNotContain("takes no clicks", r);
    }

    // bob strikes, takes the frame; a click on it opens his pop-up, whose View button asks for his formation.
    static void ViewBob(ClientSession c)
    {
        c.LoginToHud();
        c.WaitFor("ObjectBroad(Clone)/Objectname label=\"bob\"");
        Click(c, ClientSession.Anchor + "ObjectBroad(Clone)");
        // The newline keeps the match to the pop-up itself listed active, not a child or its
        // inactive entry.
        c.WaitFor(ClientSession.Anchor + "OtherDetailBroad(Clone)\n");
        Click(c, ClientSession.Anchor + "OtherDetailBroad(Clone)/View Button");
        c.WaitForServer("<- 894 long:10002");
    }

    [Fact]
    public void AnotherPlayersSheetShowsHimAndHisPartner()
    {
        using (ClientSession c = new ClientSession("job25_other.txt"))
        {
            ViewBob(c);
            // The player himself is asked for with -1, where a partner's id goes (compare head1
            // below).
            c.WaitForServer("<- 896 long:10002 int:-1");
            string s = c.WaitFor(Other + "Label(name) label=\"bob\"");
            Assert.Contains(Other + "Label(pro) label=\"Mage\"", s);
            Assert.Contains(Other + "Label(level) label=\"12\"", s);
            Assert.Contains(Other + "TeamPower/Label label=\"900\"", s);
            Assert.Contains(Other + "Equip/item0/m_NameLabel label=\"[FFFFFF]Bronze Sword\"", s);
            Assert.Contains(Other + "Tag/Yuan/YuanDetail/Label1 label=\"HP+5\"", s);
            // Opening the sheet closes the pop-up.
            Assert.Contains(ClientSession.Anchor + "OtherDetailBroad(Clone) (inactive)", s);
            // His partner's head: its sheet (897; the name comes from general_main).
            Click(c, Other + "Heads/head1");
            c.WaitForServer("<- 896 long:10002 int:710241");
            s = c.WaitFor(Other + "Label(name) label=\"Nezha\"");
            Assert.Contains(Other + "Label(hp) label=\"300\"", s);
            Assert.Contains(Other + "Equip/item0/m_NameLabel label=\"[00EA00]Iron Spear\"", s);
            // His bond (general_main 1mate*), not in force: Dragon Girl is not in his formation.
            Assert.Contains(Other + "Tag/Yuan/YuanDetail/Label1 label=\"East Sea:Attack +10%\"", s);
            Assert.Contains(Other + "Tag/Yuan/YuanPanel/Label1 label=\"Bond with: Dragon Girl\"", s);
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void APlayerWhoCannotBeViewedIsSaidSo()
    {
        using (ClientSession c = new ClientSession("job25_other.txt", "job25_hidden.txt"))
        {
            ViewBob(c);
            string s = c.WaitFor("label=\"This player cannot be viewed now\"");
            Assert.DoesNotContain("RoleOtherBroad(Clone)", s);
            // Refused at 894, the client never asks for the sheet.
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 896 "));
            // A sheet refused with the same code says it again.
            c.Server.Push("send 897 byte:1");
            // The message must appear twice in one snapshot: the first refusal and this one.
            c.WaitForMatch("(label=\"This player cannot be viewed now\"[\\s\\S]*){2}");
            Assert.Empty(c.Errors);
        }
    }
}
