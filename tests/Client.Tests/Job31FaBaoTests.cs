/*
 * Drives the client's treasure board through a ClientSession run against a scripted server,
 * checking the text the session prints for screen objects and the messages in the server log. Each
 * test logs in, waits for 1088 in the log, and opens the board from its HUD button. It then
 * clicks, drags or has the server push messages, and waits for the labels that follow.
 * OpenTreasures is the shared way in. The last test uses another player's script, where the button
 * first takes no clicks.
 */
using Xunit;

// Job 31: magic treasures (FaBaoBroad): ranking a treasure up towards a direction with charms, composing two
// treasures, the guardian partners and the luck reset.
public class Job31FaBaoTests
{
    /// <summary>
    /// Hud is the prefix of the bottom HUD buttons and FaBao the prefix of the cloned treasure
    /// board; every path below is built on one of them.
    /// </summary>
    const string Hud = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/";
    const string FaBao = ClientSession.Anchor + "FaBaoBroad(Clone)/";

    /// <summary>
    /// Fails the test when the click found no active object or hit one that takes no clicks. Plain
    /// c.Run is used where that reply is expected.
    /// </summary>
    static void Click(ClientSession c, string path)
    {
        string r = c.Run("click " + path);
        Assert.DoesNotContain("no active object", r);
        Assert.DoesNotContain("takes no clicks", r);
    }

    /// <summary>
    /// The half-second wait after 1088 comes before the HUD click, because Click would fail the
    /// test if the button still took no clicks.
    /// </summary>
    static void OpenTreasures(ClientSession c)
    {
        c.LoginToHud();
        c.WaitForServer("-> 1088 ");
        c.Run("wait 0.5");
        Click(c, Hud + "But(8fabao)");
        // Item1's name showing is taken as proof that the treasure list has been filled.
        c.WaitFor(FaBao + "MainFaBao/List/Item1/m_itemName label=\"[00EA00]Bronze Bell\"");
    }

    [Fact]
    public void ATreasureRanksUpTowardsTheChosenDirection()
    {
        using (ClientSession c = new ClientSession("job31_fabao.txt"))
        {
            OpenTreasures(c);
            // The first treasure is chosen: its attribute, luck and the charms in the bag.
            string s = c.WaitFor(FaBao + "MainFaBao/Protect/m_itemName label=\"[00EA00]Jade Seal\"");
            // Jade Seal starts at attribute +50, luck 20 and 5 charms of the first kind.
            Assert.Contains(FaBao + "m_FaBaoMainAtt label=\" + 50\"", s);
            Assert.Contains(FaBao + "m_lucklabel label=\"20\"", s);
            Assert.Contains(FaBao + "MainFaBao/Charms/Num0 label=\"5\"", s);
            // A charm before a direction is chosen.
            Click(c, FaBao + "MainFaBao/Charms/Charm0");
            c.WaitFor("label=\"Choose the treasure's direction first\"");
            Click(c, FaBao + "MainFaBao/Dest");
            c.WaitFor(FaBao + "UpDirection/Dir0/m_itemName label=\"[00C8EA]Jade Seal of Life\"");
            // Picking the direction previews its attribute, +90, before any charm is spent.
            Click(c, FaBao + "UpDirection/Dir0");
            c.WaitFor(FaBao + "DestAttLabel label=\" + 90\"");
            Click(c, FaBao + "MainFaBao/Charms/Charm0");
            // With a direction chosen, the same charm now sends 1087 for treasure 31101, the id
            // that 1086 uses below.
            c.WaitForServer("<- 1087 long:31101 int:10031011 byte:1");
            s = c.WaitFor(FaBao + "MainFaBao/List/Item0/m_itemName label=\"[00C8EA]Jade Seal of Life\"");
            Assert.Contains("label=\"It rose a rank\"", s);
            // The board shows the ranked-up name in Item0, and the attribute moves from +50 to the
            // +90 that was previewed.
            Assert.Contains(FaBao + "m_FaBaoMainAtt label=\" + 90\"", s);
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void TwoTreasuresOfOneGradeAreComposed()
    {
        using (ClientSession c = new ClientSession("job31_fabao.txt"))
        {
            OpenTreasures(c);
            Click(c, FaBao + "FaBaoComposeTagButton");
            c.WaitFor(FaBao + "FaBaoCompose/ComposeList/Base0(Clone)/m_itemName label=\"[00EA00]Bronze Bell\"");
            Click(c, FaBao + "FaBaoCompose/ComposeButton");
            // Pressing compose with both places empty only shows a message.
            c.WaitFor("label=\"Choose the treasures first\"");
            // Dragged from the compose list (copied in threes: the bell is the first copy).
            Assert.Equal(string.Empty, c.Run("drag " + FaBao + "FaBaoCompose/ComposeList/Base0 -> " + FaBao + "FaBaoCompose/ComposeA"));
            Assert.Equal(string.Empty, c.Run("drag " + FaBao + "FaBaoCompose/ComposeList/Base0(Clone) -> " + FaBao + "FaBaoCompose/ComposeB"));
            string s = c.WaitFor(FaBao + "FaBaoCompose/ComposeR/m_itemName label=\"[00EA00]Jade Seal\"");
            Assert.Contains(FaBao + "FaBaoCompose/ComposeB/m_itemName label=\"[00EA00]Bronze Bell\"", s);
            // Once both places are filled, the result preview shows Jade Seal and the gain range.
            Assert.Contains(FaBao + "m_AddLabel label=\" + 13 ~ 18\"", s);
            Click(c, FaBao + "FaBaoCompose/ComposeButton");
            // The compose request names both treasures, 31101 and 31102.
            c.WaitForServer("<- 1124 long:31101 long:31102 int:0 int:0 int:0 long:-1");
            c.WaitFor("label=\"The treasures were composed\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void GuardiansLuckAndFailuresComeFromTheServer()
    {
        using (ClientSession c = new ClientSession("job31_fabao.txt"))
        {
            OpenTreasures(c);
            // A partner (740) set as the first guardian (1086: treasure, place 1, partner, bloodthirst 501, 12.5).
            c.Server.Push("send 740 int:710241 byte:1 long:24201 long:10001 byte:1 int:300 int:300 int:1 int:30 int:20 int:5 int:0 byte:0 short:5 int:0 int:100 int:150 int:0 int:0 int:0 int:0 int:0 byte:0 byte:0 byte:0 byte:0 int:0");
            c.Server.Push("send 1086 long:31101 byte:1 int:710241 short:501 float:12.5");
            string s = c.WaitFor(FaBao + "MainFaBao/Partners/Partner0/m_itemName label=\"[00EA00]Nezha\"");
            // The float 12.5 from 1086 is shown as +12, without its fraction. The partner's name
            // comes from the 740 pushed just before.
            Assert.Contains(FaBao + "MainFaBao/Partners/Att0 label=\"Bloodthirst +12\"", s);
            // A failed rank-up keeps the treasure and shows the new luck; the luck reset (209) clears it.
            c.Server.Push("send 1087 byte:1 long:31101 int:45 int:0");
            c.WaitFor(FaBao + "m_lucklabel label=\"45\"");
            c.Server.Push("send 209");
            s = c.WaitFor(FaBao + "m_lucklabel label=\"0\"");
            // After the luck reset the treasure is still Jade Seal, so the failed try did not
            // change it.
            Assert.Contains(FaBao + "MainFaBao/List/Item0/m_itemName label=\"[00EA00]Jade Seal\"", s);
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ATreasureIsChosenFromTheCharacterSheetAndWorn()
    {
        using (ClientSession c = new ClientSession("job31_fabao.txt"))
        {
            c.LoginToHud();
            c.WaitForServer("-> 1088 ");
            c.Run("wait 0.5");
            // The treasure chooser is reached from the character sheet's equipment button, not
            // from the treasure board.
            Click(c, Hud + "But(1role)");
            Click(c, ClientSession.Anchor + "RoleBroad(Clone)/Equip/Button(fabao)");
            string chooser = ClientSession.Anchor + "FaBaoSelectBroad(Clone)/";
            c.WaitFor(chooser + "Content/Cell1/m_NameLabel label=\"[00EA00]Bronze Bell\"");
            // OK with none chosen.
            Click(c, chooser + "Sure");
            c.WaitFor("label=\"Choose the treasures first\"");
            // The chooser is opened again from the sheet before Cell0 is picked.
            Click(c, ClientSession.Anchor + "RoleBroad(Clone)/Equip/Button(fabao)");
            Click(c, chooser + "Content/Cell0");
            Click(c, chooser + "Sure");
            // From bag slot 0 to the player's (1) fifth place.
            c.WaitForServer("<- 349 short:2 short:0 short:1 short:5");
            // Place 5 in 349 lands in item4, because the sheet's slots count from 0.
            c.WaitFor(ClientSession.Anchor + "RoleBroad(Clone)/Equip/item4/m_NameLabel label=\"[00EA00]Jade Seal\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void TheTreasuresOpenWhenTheServerSaysSo()
    {
        // The rename job's player has treasures closed (openFaBao 0).
        using (ClientSession c = new ClientSession("job24_role.txt"))
        {
            c.LoginToHud();
            c.Run("wait 0.5");
            // Run is called directly here because "takes no clicks" is the expected reply while
            // treasures are closed.
            Assert.Contains("takes no clicks", c.Run("click " + Hud + "But(8fabao)"));
            c.Server.Push("send 1089");
            // Retries the HUD button up to 50 times, 0.2 s apart (about 10 s), until the pushed
            // 1089 makes it answer. The click that ends the loop is the one that opens the board.
            for (int i = 0; i < 50 && c.Run("click " + Hud + "But(8fabao)").Contains("takes no clicks"); i++)
            {
                c.Run("wait 0.2");
            }
            c.WaitFor(FaBao + "MainFaBao/Charms/Charm0/m_itemName label=\"[00EA00]Rank Charm\"");
            Assert.Empty(c.Errors);
        }
    }
}
