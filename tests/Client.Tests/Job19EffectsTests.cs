using Xunit;

// Job 19: the effects of skills, souls and level-ups. Skills play the ObjEffect registered under their spell
// (ObjEffect.RegObjEffect), whose effect models come up in the world by name; a boss's named skill shows on the boss
// skill-name board (job19_effects.txt on top of job18_combat.txt).
public class Job19EffectsTests
{
    /// <summary>
    /// Prefix of the boss skill-name board. Each character of the name has its own label, numbered
    /// from 0.
    /// </summary>
    const string Name = ClientSession.Anchor + "SkillNameBroad(Clone)/Name/";

    [Fact]
    public void AFightPlaysTheSkillSoulAndLevelUpEffects()
    {
        using (ClientSession c = new ClientSession("job18_combat.txt", "job19_effects.txt"))
        {
            c.LoginToHud();
            c.WaitFor("BloodBarBoard(Clone)/Wolf King/Name label=\"Wolf King\"");
            c.Run("click " + ClientSession.Anchor + "MShortcutBroad(Clone)/Shortcuts/Shortcut0");
            // The space after the skill id stops a longer id that begins with these digits from
            // matching.
            c.WaitForServer("<- 81 long:10001 int:11011001 ");
            // the warrior's first combo (ObjEffect_011, a male hero's "mh" effects), the soul flying to the player
            string s = c.WaitFor("\ne_skill_lj_mh_011_tx(Clone)\n");
            s = c.WaitFor("\ne_propxueqiu_001_tx(Clone)\n");
            // the boss's "Roar", a character a label on its red panel
            s = c.WaitFor(Name + "3 label=\"r\"");
            Assert.Contains(Name + "sprite sprite=red_1", s);
            Assert.Contains(Name + "0 label=\"R\"", s);
            Assert.Contains(Name + "1 label=\"o\"", s);
            // level 2 (348), told and shown
            s = c.WaitFor("tips label=\"Level up!\"");
            Assert.Contains("MusterBroad(Clone)/head/Label(Level) label=\"2\"", s);
            // the second combo skill, granted by the server, plays its own effect (ObjEffect_021)
            c.Server.Push("send 755 long:10001 long:18002 int:11021001");
            c.WaitFor("\ne_skill_lj_mh_021_tx(Clone)\n");
            // Any client error during the fight fails the test, even if every effect was shown.
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ABossPlainAttackPlaysItsEffectButIsNotNamed()
    {
        using (ClientSession c = new ClientSession("job18_combat.txt"))
        {
            c.LoginToHud();
            c.WaitFor("BloodBarBoard(Clone)/Wolf King/Name label=\"Wolf King\"");
            // the boss strikes back with skill 80001 (ObjEffect_8001), the plain attack of monsters: ids from 8 and 9
            // have no name to show
            c.Run("click " + ClientSession.Anchor + "MShortcutBroad(Clone)/Shortcuts/Shortcut0");
            c.WaitForServer("-> 62 long:18002 long:10001 byte:0 int:53248 int:51200 int:0 int:80001001");
            string s = c.WaitFor("\ne_monster_wl_001_tx(Clone)\n");
            // No trace of the board is allowed in that snapshot, not even an inactive entry.
            Assert.DoesNotContain("SkillNameBroad(Clone)", s);
            Assert.Empty(c.Errors);
        }
    }
}
