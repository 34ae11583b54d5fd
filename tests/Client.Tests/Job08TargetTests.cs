using Xunit;

// Job 8: the target frame (ObjectManager, board ObjectNewBroad). Another player who strikes the player becomes his
// target: the frame shows his name, level and life, asks for his buffs (799 -> 800) and shows them; his life follows
// (94); a click on the frame opens his details. Monsters get no frame (ObjectManager.Show hides it for them).
public class Job08TargetTests
{
    const string Frame = ClientSession.Anchor + "ObjectBroad(Clone)/";

    [Fact]
    public void AnAttackerFillsTheFrameWithHisLifeAndBuffs()
    {
        using (ClientSession c = new ClientSession("job08_target.txt"))
        {
            c.LoginToHud();
            // Showing bob in the frame makes the client ask for his buffs.
            c.WaitForServer("<- 799 long:10002");
            string s = c.WaitFor(Frame + "Buff/Sprite(buf1) sprite=debuff_poison");
            Assert.Contains(Frame + "Objectname label=\"bob\"", s);
            Assert.Contains(Frame + "Level Label label=\"12\"", s);
            Assert.Contains(Frame + "FloatLabel (Blood) label=\"300/400\"", s);
            // 300 of 400 life is 0.75.
            Assert.Contains(Frame + "Slider (BloodSlider) slider=0.75", s);
            Assert.Contains(Frame + "Buff/Sprite(buf0) sprite=buff_iron_skin", s);
            // bob has two buffs, so the third slot is hidden.
            Assert.Contains(Frame + "Buff/Sprite(buf2) (inactive)", s);

            c.Server.Push("send 94 long:10002 int:100 int:400");
            c.WaitFor(Frame + "FloatLabel (Blood) label=\"100/400\"");
            c.Run("click " + ClientSession.Anchor + "ObjectBroad(Clone)");
            c.WaitFor(ClientSession.Anchor + "OtherDetailBroad(Clone)\n");
            Assert.Empty(c.Errors);
        }
    }

    // A tap on another player picks him: the frame shows him and asks for his buffs. A tap on a monster (the Wolf King
    // of job18_combat.txt) closes the frame and attacks it (81 at its guid). bob stands 2 units west and 3 north.
    [Fact]
    public void ATapPicksAPlayerForTheFrameAndAMonsterForTheAttack()
    {
        using (ClientSession c = new ClientSession("job18_combat.txt"))
        {
            c.LoginToHud();
            c.WaitFor("BloodBarBoard(Clone)/Wolf King/Name label=\"Wolf King\"");
            c.Server.Push("send 262 long:10002 string:bob int:0 byte:0 byte:0 short:12 int:0 int:300 int:400 int:1 int:20 int:20 int:0 int:100 int:0 int:0 int:0 int:0 int:0 int:0 int:0 int:49152 int:54272 int:0 int:0 int:49152 int:54272 int:0 int:0 int:0 int:0 short:0 int:0 byte:0 byte:0");
            c.WaitFor("BloodBarBoard(Clone)/bob/");
            // The tap is 2 units west and 3 north of the player, where bob stands.
            c.Run(Job13MovingTests.Tap(-2f, 0.25f, 3f));
            c.WaitForServer("<- 799 long:10002");
            string s = c.WaitFor(Frame + "Objectname label=\"bob\"");
            Assert.Contains(Frame + "FloatLabel (Blood) label=\"300/400\"", s);

            // the player closes in on bob (78, 903); from where he stopped, the Wolf King stands at 2, 0
            float[] at = Job13MovingTests.Where(c.WaitForServer("<- 903 long:10001"));
            c.Run("wait 2");
            c.Run(Job13MovingTests.Tap(52f - at[0], 0.25f, 50f - at[1]));
            // Player 10001 attacks the Wolf King's guid 18002.
            c.WaitForServer("<- 81 long:10001 int:11011001 byte:2 long:18002 ");
            c.WaitFor(ClientSession.Anchor + "ObjectBroad(Clone) (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    // A monster's blow leaves the frame on bob (the target is taken only when there is none).
    [Fact]
    public void OthersInSightDoNotTakeTheFrame()
    {
        using (ClientSession c = new ClientSession("job08_target.txt"))
        {
            c.LoginToHud();
            c.WaitFor(Frame + "Buff/Sprite(buf1) sprite=debuff_poison");
            // Monster 8001 appears and strikes the player. The frame already holds bob, so it must
            // stay on him.
            c.Server.Push("send 199 long:8001 int:7001 byte:1 short:5 int:51200 int:52224 int:0 int:1024 int:60 int:0 int:60 int:0 byte:0");
            c.Server.Push("send 85 long:8001 long:10001 int:0 int:5 int:0");
            c.Server.Push("send 94 long:10001 int:75 int:100");
            c.WaitFor("MusterBroad(Clone)/Label(HP) label=\"75/100\"");
            // This waits for a state that must not change, so a fixed pause and one snapshot stand
            // in for WaitFor.
            c.Run("wait 0.5");
            string s = c.Run("show");
            Assert.Contains(Frame + "Objectname label=\"bob\"", s);
            Assert.Contains(Frame + "Buff/Sprite(buf0) sprite=buff_iron_skin", s);
            Assert.Contains(Frame + "Buff/Sprite(buf2) (inactive)", s);
            Assert.Empty(c.Errors);
        }
    }
}
