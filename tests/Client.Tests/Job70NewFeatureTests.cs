using Xunit;

// Job 70: the new-feature introduction (NewWanFaSimpleManager, NewWanFaSimpleBoard; table nextfunction: skills at
// level 5, partners 10, training 15, the sky realm 20). From level 2 (globalconf jijiangkaiqiyindao) the HUD's top
// bar shows the next feature to come; a click tells at which level it opens. job70_newfeature.txt: level 2.
public class Job70NewFeatureTests
{
    const string Board = ClientSession.Anchor + "MainBroad(Clone)/M_top/Top/NewWanFaSimpleBoard(Clone)";

    [Fact]
    public void TheNextFeatureShowsFromLevelTwoAndTellsWhenItOpens()
    {
        using (ClientSession c = new ClientSession("job70_newfeature.txt"))
        {
            c.LoginToHud();
            // At level 2 the next feature is the skills (level 5).
            string s = c.WaitFor(Board + "/Sprite(icon) sprite=wanfa_skill");
            Assert.Contains(Board + "/Sprite (xingongneng) sprite=jijiangkaiqi", s);
            // Not open yet: the click only tells the level.
            c.Run("click " + Board);
            c.WaitFor(" label=\"[ff0000]Skills[-]5: the level it opens at\"");
            // The click only shows the text; the skill board does not open.
            Assert.DoesNotContain("MobileSkillBroad(Clone)", c.Run("show"));

            // At level 5 the skills are open: the partners come next; from the last feature's level on, nothing.
            c.Server.Push("send 348 long:10001 int:5 int:0 int:500");
            c.WaitFor(Board + "/Sprite(icon) sprite=wanfa_partner");
            // Level 20 is the last feature's level, so the board hides.
            c.Server.Push("send 348 long:10001 int:20 int:0 int:500");
            c.WaitFor(Board + " (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    // Below level 2 nothing shows, until the server's new-feature flag (RecvNewWanFaFlagMsg 1122: order, status).
    [Fact]
    public void TheServersFlagShowsTheNextFeature()
    {
        using (ClientSession c = new ClientSession())
        {
            string hud = c.LoginToHud();
            Assert.DoesNotContain("NewWanFaSimpleBoard(Clone)", hud);
            // Order 1 shows the skills icon, as the wait checks, with no level change.
            c.Server.Push("send 1122 int:1 int:2");
            c.WaitFor(Board + "/Sprite(icon) sprite=wanfa_skill");
            Assert.Empty(c.Errors);
        }
    }
}
