using System.Linq;
using Xunit;

// Job 18: combat. The town holds the Wolf King (a boss, npc 18002, 200 HP) and the player has the warrior's three
// combo skills (job18_combat.txt); the attack button (ShortcutInfo "Shortcut0") picks the boss, the player closes in
// and casts (SPCMagicMsg 81); the server's damage (85), life (65, 94) and attack (62) messages show their numbers.
public class Job18CombatTests
{
    const string Attack = ClientSession.Anchor + "MShortcutBroad(Clone)/Shortcuts/Shortcut0";
    const string Boss = ClientSession.Anchor + "BloodBarBoard(Clone)/Wolf King/";

    static ClientSession ToTheBoss()
    {
        ClientSession c = new ClientSession("job18_combat.txt");
        c.LoginToHud();
        c.WaitFor(Boss + "Name label=\"Wolf King\"");
        return c;
    }

    [Fact]
    public void TheAttackButtonStrikesTheBossAndItsCounterBlowShowsOnBoth()
    {
        using (ClientSession c = ToTheBoss())
        {
            c.Run("click " + Attack);
            // the first combo skill, at the boss (target type 2 = npc), from one unit away
            c.WaitForServer("<- 81 long:10001 int:11011001 byte:2 long:18002 int:53248 int:51200 int:0 int:52224 ");
            // The boss's 50 damage floats up over it.
            string s = c.WaitFor("Wolf King/New Game Object label=\"-50\"");
            s = c.WaitFor(ClientSession.Anchor + "MusterBroad(Clone)/Label(HP) label=\"70/100\"");
            // 0.75 is 150 of the boss's 200 HP, left after the 50.
            Assert.Contains(Boss + "BloodBar sprite= fill=0.75", s);
            // The counter-blow's 30 shows on the player, matching 70/100.
            Assert.Contains(" label=\"-30\"", s);
            // the combo goes on with the next skill once the server has granted the first (755)
            c.WaitForServer("<- 81 long:10001 int:11021001 ");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void WithNoBossInRangeTheAttackButtonSaysSo()
    {
        // the boss 8 units away, past the combo's range of 3
        using (ClientSession c = new ClientSession("job18_combat.txt", "job18_far.txt"))
        {
            c.LoginToHud();
            c.WaitFor(Boss + "Name label=\"Wolf King\"");
            c.Run("click " + Attack);
            c.WaitFor("label=\"No boss in range to attack\"");
            // No cast is sent at all.
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 81 "));
            Assert.Empty(c.Errors);
        }
    }

    // A tap on the boss before the skill list (311) has come (job 14's entry to the town sends none): the player closes
    // in and waits for his skills.
    [Fact]
    public void ATapBeforeTheSkillsStrikesOnceTheyCome()
    {
        using (ClientSession c = new ClientSession("job14_scene.txt"))
        {
            c.LoginToHud();
            c.WaitForServer("<- 771 ");
            // The Wolf King stands at 52, 50 (53248, 51200), two units east of the player at 50,
            // 50.
            c.Server.Push("send 199 long:18002 int:18002 byte:5 short:3 int:53248 int:51200 int:0 int:2048 int:200 int:0 int:200 int:0 byte:0");
            c.WaitFor(Boss + "Name label=\"Wolf King\"");
            // This taps the boss's body, 0.25 above the ground.
            c.Run(Job13MovingTests.Tap(2f, 0.25f, 0f));
            c.WaitForServer("<- 903 long:10001");
            c.Run("wait 0.5");
            // No error may come from waiting without skills.
            Assert.Empty(c.Errors);
            // The skill list brings the combo's first skill, and the pending attack then goes out.
            c.Server.Push("send 311 int:11011001 int:0");
            c.WaitForServer("<- 81 long:10001 int:11011001 byte:2 long:18002 ");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void DamageWordsTellHealsCriticalsAndDodgesApart()
    {
        using (ClientSession c = ToTheBoss())
        {
            // type 0 with a heal: "+" and the amount, over the one healed
            c.Server.Push("send 85 long:18002 long:10001 int:0 int:0 int:20");
            c.WaitFor(" label=\"+20\"");
            // type 1, a critical hit: "b" before the damage
            c.Server.Push("send 85 long:18002 long:10001 int:1 int:80 int:0");
            c.WaitFor(" label=\"b-80\"");
            // types 2-6 show their letter over the attacker (here the player, at the boss): type 2 is "p"
            c.Server.Push("send 85 long:10001 long:18002 int:2 int:0 int:0");
            c.WaitFor(" label=\"p\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void AFailedSkillSaysWhyAndAKilledBossGreysOut()
    {
        using (ClientSession c = new ClientSession("job18_combat.txt", "job18_refused.txt"))
        {
            c.LoginToHud();
            c.WaitFor(Boss + "Name label=\"Wolf King\"");
            // the server refuses the combo skill (315, error 9: not enough rage); it goes again after its GCD (0.5 s)
            c.Run("click " + Attack);
            c.WaitFor("label=\"Not enough rage\"");
            c.Run("wait 1");
            // This allows a first cast and retries every 0.5 s within about a second; the range
            // leaves room for timing.
            Assert.InRange(c.Server.Log.Count(l => l.Contains("<- 81 ")), 2, 5);
            // the boss at 0 life, then dead (NPC die 64): its bars drained and grey
            c.Server.Push("send 65 long:18002 int:0");
            c.Server.Push("send 64 long:18002");
            // The rage bar is drained too, not only the blood bar.
            string s = c.WaitFor(Boss + "RageBar sprite= fill=0");
            Assert.Contains(Boss + "BloodBar sprite= fill=0", s);
            Assert.Empty(c.Errors);
        }
    }
}
