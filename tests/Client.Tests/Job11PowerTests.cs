using Xunit;

// Job 11: the fighting-power popup (AttackPowerChangeManager). 3 s after entering the client notes the player's (and
// the formation's) attributes; each rise afterwards (the player's stats 98, a partner's 740) floats up as a notice:
// the amount and the picture of what rose (gong attack, fang defence, xue life, tuandui the team's fighting power).
// The partners' point levels (1044) scale a partner's first noted attributes by table pointstolevel's effect.
public class Job11PowerTests
{
    const string Notice = ClientSession.Anchor + "AttackPowerChangeBoard(Clone)/m_noticeTemplate(Clone)/";

    // Entered, with the first stats (job11_power.txt, at 771); the 3 s are a client timer, not a server reply.
    static void Measured(ClientSession c)
    {
        c.LoginToHud();
        // The first stats must reach the client before its 3 s timer notes them.
        c.WaitForServer("-> 98 long:10001");
        c.Run("wait 3.5");
    }

    [Fact]
    public void RisenStatsFloatUpAsNotices()
    {
        using (ClientSession c = new ClientSession("job11_power.txt"))
        {
            Measured(c);
            // Against the noted attack 10 (fourth int), defence 10 and power 120 (last int), this
            // gives rises of 15, 8 and 50.
            c.Server.Push("send 98 long:10001 int:150 int:150 int:1 int:25 int:18 int:0 int:100 int:0 int:170 byte:0");
            c.WaitFor(Notice + "m_attrSprite sprite=tuandui");
            c.WaitFor(Notice + "m_attackUpLabel label=\"15\"");
            c.WaitFor(Notice + "m_attackUpLabel label=\"8\"");
            c.WaitFor(Notice + "m_attackUpLabel label=\"50\"");
            Assert.Empty(c.Errors);
        }
    }

    // A fall shows nothing but is the base of the next rise: attack 10 -> 4 -> 9 shows 5.
    [Fact]
    public void AFallIsTheBaseOfTheNextRise()
    {
        using (ClientSession c = new ClientSession("job11_power.txt"))
        {
            Measured(c);
            c.Server.Push("send 98 long:10001 int:100 int:100 int:1 int:4 int:10 int:0 int:100 int:0 int:120 byte:0");
            // The fall must be taken in before the rise is pushed, so that the rise counts from 4.
            c.WaitForServer("-> 98 long:10001 int:100 int:100 int:1 int:4 ");
            c.Server.Push("send 98 long:10001 int:100 int:100 int:1 int:9 int:10 int:0 int:100 int:0 int:120 byte:0");
            // 9 - 4 = 5; counted from the first 10 there would be no rise.
            string s = c.WaitFor(Notice + "m_attackUpLabel label=\"5\"");
            Assert.Contains(Notice + "m_attrSprite sprite=gong", s);
            Assert.DoesNotContain("sprite=tuandui", s);
            Assert.Empty(c.Errors);
        }
    }

    // A partner in the formation is noted at 3 s; his next attributes are scaled by the points' effect (1044: attack
    // at point level 3, effect 0.5): attack 30 is taken as 45, so 50 afterwards rises by 5.
    [Fact]
    public void PointLevelsScaleAPartnersFirstAttributes()
    {
        using (ClientSession c = new ClientSession("job11_power.txt"))
        {
            c.LoginToHud();
            c.WaitForServer("-> 98 long:10001");
            // This is pushed before the 3 s pass, so the partner is noted with attack 30.
            c.Server.Push(Partner(30));
            c.Run("wait 3.5");
            // The fourth int is attack's point level 3, with effect 0.5, so 30 × 1.5 = 45.
            c.Server.Push("send 1044 long:10001 int:0 int:0 int:0 int:3 int:0 int:0 int:0 int:0");
            c.Server.Push(Partner(30));
            c.WaitForServerCount("-> 740 ", 2);
            c.Server.Push(Partner(50));
            // 50 - 45 = 5; unscaled it would be 20.
            c.WaitFor(Notice + "m_attackUpLabel label=\"5\"");
            Assert.Empty(c.Errors);
        }
    }

    // 740: Nezha recruited and in the formation, 300 life, the attack given, defence 20, power 150.
    static string Partner(int attack)
    {
        return "send 740 int:710241 byte:1 long:24201 long:10001 byte:1 int:300 int:300 int:1 int:" + attack
            + " int:20 int:5 int:0 byte:0 short:5 int:0 int:100 int:150 int:0 int:0 int:0 int:0 int:0 byte:0 byte:0 byte:0 byte:0 int:0";
    }
}
