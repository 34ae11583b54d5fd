using Xunit;

// Job 68: the newcomer guide (NewComerGuideManager, NewComerGuideBroad). The server names a guide group
// (RecvNewComerGuidMsg 1082) or a quest event starts one; each step puts the guide on the button it points at (the
// boards register them in NewComerGuideManager.m_Dic), and the player's click on the guide's frame clicks that button
// and moves the guide on. job68_guide.txt: a new player with the pack the bag guide points at, then group 14.
public class Job68NewComerGuideTests
{
    const string Guide = "NewComerGuideBroad(Clone)";
    const string Frame = Guide + "/SlicedSprite (diceng)";
    const string Buttons = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/";

    /// <summary>
    /// Each step puts the guide under the button it points at. So a step is found by its text under
    /// that button's path.
    /// </summary>
    static void Next(ClientSession c, string at, string content)
    {
        c.WaitFor(at + "/" + Guide + "/Label(content) label=\"" + content + "\"");
    }

    [Fact]
    public void TheBagGuideLeadsANewPlayerFromButtonToButton()
    {
        using (ClientSession c = new ClientSession("job68_guide.txt"))
        {
            c.LoginToHud();
            string head = ClientSession.Anchor + "MusterBroad(Clone)/head";
            Next(c, head, "Tap your portrait to open the menu");
            // The bag button waits for this guide (its newcomer flag bit): clicked before, it does nothing.
            Assert.Contains("takes no clicks", c.Run("click " + Buttons + "But(2bag)"));

            // The click goes to the guide's frame, not the button. The frame clicks the button and
            // moves the guide on.
            c.Run("click " + head + "/" + Frame);
            Next(c, Buttons + "But(2bag)", "Tap the bag");
            c.Run("click " + Buttons + "But(2bag)/" + Frame);
            string slot = ClientSession.Anchor + "BagBroad(Clone)/SlicedSprite (Button)0_0";
            Next(c, slot, "Tap the item to see it");
            c.Run("click " + slot + "/" + Frame);
            c.WaitFor("TooltipBroad(Clone)/name label=\"[FFFFFF]Newcomer Pack\"");
            string use = ClientSession.Anchor + "TooltipBroad(Clone)/TipPanel/Image Button(use)";
            Next(c, use, "This is what the item does");
            c.Run("click " + use + "/" + Frame);
            // Using the pack from the tooltip reaches the server as 183.
            c.WaitForServer("<- 183 long:10001 long:68101");
            string exit = ClientSession.Anchor + "BagBroad(Clone)/BgPanel/PublicBgPanel/Exit";
            Next(c, exit, "Close the bag");
            c.Run("click " + exit + "/" + Frame);
            c.WaitFor("BagBroad(Clone) (inactive)");
            // The bag guide hands on to the training-ground guide.
            Next(c, Buttons + "But(5xiulianchang)", "Tap the training ground");
            // Only one guide shows at a time: exactly one line of the screen ends in the guide's
            // name.
            Assert.Single(c.Run("show").Split('\n'), l => l.EndsWith("/" + Guide));
            Assert.Empty(c.Errors);
        }
    }

    // With the menu already open (the portrait clicked) the guide skips the portrait step.
    [Fact]
    public void WithTheMenuOpenTheGuideStartsAtTheButton()
    {
        // No script file. Group 14 comes only from the pushed 1082 below.
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            c.Run("click " + ClientSession.Anchor + "MusterBroad(Clone)/head");
            c.Server.Push("send 1082 byte:14 int:0");
            Next(c, Buttons + "But(2bag)", "Tap the bag");
            // The portrait step was skipped, so no guide stays under the portrait.
            Assert.DoesNotContain("MusterBroad(Clone)/head/" + Guide, c.Run("show"));
            Assert.Empty(c.Errors);
        }
    }

    // A quest event starts a guide too: the end of task 8 (RecvTaskFinishMsg 420) starts the skill guide at the skill
    // button, and the guide follows into the skill board once it is open.
    [Fact]
    public void AFinishedQuestStartsTheSkillGuide()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            c.Server.Push("send 420 byte:0 int:8");
            Next(c, Buttons + "But(3skill)", "Tap Skills");
            c.Run("click " + Buttons + "But(3skill)/" + Frame);
            // The guide may sit at any depth inside the skill board, so the path between is
            // matched on one line. The guide's name is escaped because of its parentheses.
            c.WaitForMatch("MobileSkillBroad\\(Clone\\)/[^\\n]*/" + System.Text.RegularExpressions.Regex.Escape(Guide)
                + "/Label\\(content\\) label=\"Pick a skill\"");
            Assert.Empty(c.Errors);
        }
    }
}
