using Xunit;

// Job 28: the skill book (MobileSkillBroad, SkillBroad): learning a spell and putting it on the shortcut bar
// (MShortcutBroad).
public class Job28SkillTests
{
    /// <summary>
    /// Test file paths are anchored on the UI root; Fali and Bar sit in windows that exist only
    /// after the book or the bar has been opened.
    /// </summary>
    const string Hud = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/";
    const string Fali = ClientSession.Anchor + "MobileSkillBroad(Clone)/Fali Panel/";
    const string Bar = ClientSession.Anchor + "MShortcutBroad(Clone)/Shortcuts/";

    /// <summary>
    /// Fails the test when the run command answers that the path has no active object or takes no
    /// clicks, so a click that missed cannot pass silently.
    /// </summary>
    static void Click(ClientSession c, string path)
    {
        string r = c.Run("click " + path);
        Assert.DoesNotContain("no active object", r);
        Assert.DoesNotContain("takes no clicks", r);
    }

    static void OpenBook(ClientSession c)
    {
        c.LoginToHud();
        // Gives the HUD a moment after login; the click below fails the test if its button takes
        // no clicks yet.
        c.Run("wait 0.5");
        Click(c, Hud + "But(3skill)");
        c.WaitFor(Fali + "Detail/m_nameLabel label=\"Thunder Palm\"");
    }

    [Fact]
    public void ASpellLearnedGoesOnTheShortcutBar()
    {
        using (ClientSession c = new ClientSession("job28_skill.txt"))
        {
            OpenBook(c);
            // The tree from skilltree (class 1, page 2): both spells not learned yet, the first one chosen.
            string s = c.WaitFor(Fali + "Operate Button/Cost label=\"100 ingots\"");
            // Before learning, the spell's node name ends in 000 and its icon is the gray sprite.
            // After learning it ends in 001 and uses the plain sprite.
            Assert.Contains(Fali + "Pivot/1_1Thunder Palm22801000/Sprite sprite=22801gray", s);
            Assert.Contains(Fali + "Pivot/Line2/Label label=\"Frost Ring\"", s);
            Assert.Contains(Fali + "Detail/m_learnLabel label=\"1 level needed\"", s);
            Click(c, Fali + "Operate Button");
            // The learn request carries only the spell's id, 22801, without the 001 level suffix.
            c.WaitForServer("<- 312 int:22801");
            s = c.WaitFor(Fali + "Detail/m_learnLabel label=\"Learned\"");
            Assert.Contains(Fali + "Pivot/1_1Thunder Palm22801001/Sprite sprite=22801", s);
            Assert.Contains("label=\"You learned Thunder Palm\"", s);
            // A slot of the book's bar: the chosen spell goes there (bar 2, skill kind 1, place 0).
            Click(c, Fali + "ShortCutBtn1");
            // The shortcut carries the learned id with its level suffix, 22801001, not the bare
            // 22801 sent by 312.
            c.WaitForServer("<- 697 int:2 int:1 int:0 int:22801001");
            s = c.WaitFor(Bar + "Shortcut1/m_shortcutSprite sprite=22801");
            Assert.Contains(Fali + "ShortCutBtn1/m_shortcutSprite sprite=22801", s);
            // Moved to the second place: taken off the first (699), put on the second (697).
            Click(c, Fali + "ShortCutBtn2");
            c.WaitForServer("<- 699 int:2 int:1 int:0 int:22801001");
            c.WaitForServer("<- 697 int:2 int:1 int:1 int:22801001");
            s = c.WaitFor(Bar + "Shortcut2/m_shortcutSprite sprite=22801");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ARefusedLearningAsksForIngots()
    {
        // With job28_poor.txt added, the request still goes out but the spell stays gray and
        // unlearned.
        using (ClientSession c = new ClientSession("job28_skill.txt", "job28_poor.txt"))
        {
            OpenBook(c);
            Click(c, Fali + "Operate Button");
            c.WaitForServer("<- 312 int:22801");
            string s = c.WaitFor("label=\"Not enough ingots. Recharge now?\"");
            Assert.Contains(Fali + "Pivot/1_1Thunder Palm22801000/Sprite sprite=22801gray", s);
            Assert.Contains(Fali + "Detail/m_learnLabel label=\"1 level needed\"", s);
            Assert.Empty(c.Errors);
        }
    }
}
