/*
 * Each test drives a running client through ClientSession: it logs in, clicks scene paths, and
 * waits either for text in the scene dump or for lines in the server log. In that log, "<-" marks
 * a message the client sent and "->" one the server pushed. The helpers work as a chain. ToHud
 * waits until the scene data has arrived, Click rejects a click that hit nothing, and AskRename
 * builds on both to walk from the bag to the rename request. The sheet test switches to a partner
 * through a request and its reply. The rename tests check one success and two refusal codes.
 */
using Xunit;

// Job 24: the character sheet (RoleBroad) with its equipment and partner heads, and renaming with a rename card.
public class Job24RoleTests
{
    /// <summary>
    /// Each prefix ends in "/" so a child name can be appended; code that needs the board node
    /// itself trims the slash.
    /// </summary>
    const string Hud = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/";
    const string Role = ClientSession.Anchor + "RoleBroad(Clone)/";
    const string Bag = ClientSession.Anchor + "BagBroad(Clone)/";
    const string Rename = ClientSession.Anchor + "ChangeNameBroad(Clone)/";

    // Logged in with the job's script; the scene's data (equipment, partner, bag) has come.
    static void ToHud(ClientSession c)
    {
        c.LoginToHud();
        // Opening a panel before the server's 309 push could show it without the bag and equipment
        // the later asserts look for; the half-second wait lets the client apply that data.
        c.WaitForServer("-> 309 ");
        c.Run("wait 0.5");
    }

    static void Click(ClientSession c, string path)
    {
        // The click reply is checked, so a button that is missing or inactive fails the test at
        // the click itself rather than as a later WaitFor timeout.
        string r = c.Run("click " + path);
        Assert.DoesNotContain("no active object", r);
        Assert.DoesNotContain("takes no clicks", r);
    }

    // From the bag's first cell (the Rename Card) through its tooltip's Use to the rename board, then the name typed.
    static void AskRename(ClientSession c, string name)
    {
        Click(c, Hud + "But(2bag)");
        c.WaitFor(Bag + "SlicedSprite (Button)0_0/m_NameLabel label=\"[00EA00]Rename Card\"");
        Click(c, Bag + "SlicedSprite (Button)0_0");
        c.WaitFor("TooltipBroad(Clone)/name label=\"[00EA00]Rename Card\"");
        Click(c, ClientSession.Anchor + "TooltipBroad(Clone)/m_uibm1");
        c.WaitFor(Rename + "Button(sure)");
        // The name is typed with the plain "type" command, so unlike Click its reply is not
        // checked.
        c.Run("type " + Rename + "Input " + name);
        Click(c, Rename + "Button(sure)");
        // The rename request must carry the exact typed name as its string.
        c.WaitForServer("<- 1047 string:" + name);
    }

    [Fact]
    public void TheSheetShowsThePlayerAndAPartnerWithTheirEquipment()
    {
        using (ClientSession c = new ClientSession("job24_role.txt"))
        {
            ToHud(c);
            Click(c, Hud + "But(1role)");
            string s = c.WaitFor(Role + "Label(pro) label=\"Warrior\"");
            Assert.Contains(Role + "Label(name) label=\"hero\"", s);
            Assert.Contains(Role + "Label(att) label=\"10\"", s);
            Assert.Contains(Role + "Equip/item0/m_NameLabel label=\"[FFFFFF]Bronze Sword\"", s);
            Assert.Contains(Role + "Equip/item0/m_LevelLabel label=\"[FFFFFF]3\"", s);
            Assert.Contains(Role + "Equip/item1/m_NameLabel label=\"[FFFFFF]Leather Armour\"", s);
            // The partner's head: its sheet is asked for (883 → 885), then its equipment pushed (893).
            Click(c, Role + "Heads/head1");
            // 710241 is the partner's id; the same number names its head sprite in the wings test.
            c.WaitForServer("<- 883 byte:1 int:710241");
            s = c.WaitFor(Role + "Equip/item0/m_NameLabel label=\"[00EA00]Iron Spear\"");
            Assert.Contains(Role + "Label(name) label=\"Nezha\"", s);
            Assert.Contains(Role + "Label(pro) label=\"Spearman\"", s);
            Assert.Contains(Role + "Label(hp) label=\"300\"", s);
            Assert.Contains(Role + "Equip/item0/m_LevelLabel label=\"[00EA00]2\"", s);
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void TheRenameCardRenamesThePlayer()
    {
        using (ClientSession c = new ClientSession("job24_role.txt"))
        {
            ToHud(c);
            AskRename(c, "Sunwukong");
            string s = c.WaitFor("MusterBroad(Clone)/Mustername label=\"Sunwukong\"");
            Assert.Contains("label=\"Your name has been changed\"", s);
            // Without TrimEnd the path would end in "/" and never match the board's own line,
            // which carries the " (inactive)" suffix once it closes.
            Assert.Contains(Rename.TrimEnd('/') + " (inactive)", s);
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ARefusedRenameShowsWhyAndKeepsTheName()
    {
        using (ClientSession c = new ClientSession("job24_role.txt", "job24_taken.txt"))
        {
            ToHud(c);
            AskRename(c, "Sunwukong");
            string s = c.WaitFor("label=\"This name is taken\"");
            Assert.Contains(Rename.TrimEnd('/') + " (inactive)", s);
            // A forbidden word (code 1) has its own message.
            c.Server.Push("send 210 byte:1 string:");
            s = c.WaitFor("label=\"The name holds a forbidden word\"");
            // After both refusals the head board still shows the login name.
            Assert.Contains("MusterBroad(Clone)/Mustername label=\"hero\"", s);
            Assert.Empty(c.Errors);
        }
    }
}
