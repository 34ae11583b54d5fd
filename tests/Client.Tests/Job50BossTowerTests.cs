using Xunit;

// Job 50: the boss tower. It has no button of its own: the server offers it with the boss list (739, the job's
// script, once the scene is loaded); the first list loads the board, which asks for the list again (738) and for
// the challenges left (736/737). Tabs pick a boss class, places a boss, pages the rest; the add button asks to buy a
// challenge (734/735); enter (730/731) moves the player to the fight.
public class Job50BossTowerTests
{
    /// <summary>
    /// No anchor here, so waits match the board's lines anywhere; Click adds the anchor.
    /// </summary>
    const string Board = "BossTowerBroad(Clone)/";

    static ClientSession OpenBoard()
    {
        ClientSession c = new ClientSession("job50_bosstower.txt");
        c.LoginToHud();
        // The board's own request for the list shows that the first list (739) loaded it.
        c.WaitForServer("<- 738 long:10001");
        // Two challenges left, from the answers to 736/737.
        c.WaitFor(Board + "countLabel label=\"2\"");
        return c;
    }

    static string Click(ClientSession c, string path)
    {
        // Trimmed so that an accepted click compares equal to an empty string.
        return c.Run("click " + ClientSession.Anchor + Board + path).Trim();
    }

    [Fact]
    public void TheBoardListsTheBossesAndEntersTheChosenFight()
    {
        using (ClientSession c = OpenBoard())
        {
            string screen = c.WaitFor(Board + "Items/Item0/Label label=\"Bull Demon King\"");
            Assert.Contains(Board + "Items/Item2/Label label=\"Red Boy\"", screen);
            // Class 0 holds four bosses at three to a page (Item0 to Item2), which makes two
            // pages.
            Assert.Contains(Board + "yeshu label=\"1/2\"", screen);
            Assert.Contains(Board + "bossLv label=\"30\"", screen);
            Assert.Contains(Board + "bossMsgLabel label=\"Master of the Flaming Mountain\"", screen);

            // Class 1 holds one boss.
            Assert.Equal(string.Empty, Click(c, "Signs/Sign1"));
            screen = c.WaitFor(Board + "Items/Item0/Label label=\"White Bone Demon\"");
            Assert.Contains(Board + "yeshu label=\"1/1\"", screen);
            // Unused items stay, with empty labels.
            Assert.Contains(Board + "Items/Item1/Label label=\"\"", screen);

            Assert.Equal(string.Empty, Click(c, "Items/Item0"));
            c.WaitFor(Board + "bossNameLabel label=\"White Bone Demon\"");
            Assert.Equal(string.Empty, Click(c, "Enter"));
            // 50005 is the chosen boss's id.
            c.WaitForServer("<- 730 long:10001 int:50005");
            c.WaitFor("MainBroad(Clone)/M_top/Map/Label label=\"Boss Tower\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void AChallengeIsBoughtAndTheLastPageGoesNoFurther()
    {
        using (ClientSession c = OpenBoard())
        {
            Assert.Equal(string.Empty, Click(c, "AddCount"));
            c.WaitFor(Board + "Dialog(Clone)/Label label=\"Buy one more challenge for 10 ingots?\"");
            Assert.Equal(string.Empty, Click(c, "Dialog(Clone)/Yes"));
            c.WaitForServer("<- 734 long:10001");
            // The bought challenge raises the count from 2 to 3.
            c.WaitFor(Board + "countLabel label=\"3\"");
            // The dialog stays after the purchase until No closes it.
            Assert.Equal(string.Empty, Click(c, "Dialog(Clone)/No"));
            c.Run("wait 0.2");
            Assert.DoesNotContain(Board + "Dialog(Clone)", c.Run("show"));

            // The first page has none before it.
            Assert.Contains("takes no clicks", Click(c, "PageDown"));
            // The next page holds the fourth boss; it is the last, so its button takes no more clicks.
            Assert.Equal(string.Empty, Click(c, "PageUp"));
            string screen = c.WaitFor(Board + "yeshu label=\"2/2\"");
            Assert.Contains(Board + "Items/Item0/Label label=\"Golden Horn\"", screen);
            Assert.Contains("takes no clicks", Click(c, "PageUp"));
            Assert.Empty(c.Errors);
        }
    }
}
