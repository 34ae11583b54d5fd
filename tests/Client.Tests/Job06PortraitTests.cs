using Xunit;

// Job 6: the portrait (MusterBroad): name, level, life and rage with their bars (94, 96; mana 95 is kept, not shown),
// the VIP button, and the red screen flash (ScreenAlarmBoard) that ObjMe turns on below 30% of life and off above it.
public class Job06PortraitTests
{
    const string Muster = ClientSession.Anchor + "MusterBroad(Clone)/";
    const string Alarm = ClientSession.Anchor + "ScreenAlarmBoard(Clone)";

    [Fact]
    public void ThePortraitShowsLifeAndRageAndLowLifeFlashesTheScreen()
    {
        using (ClientSession c = new ClientSession("job06_portrait.txt"))
        {
            c.LoginToHud();
            // Rage 150 of 200 shows as text; the bar shows only the part over 100.
            string s = c.WaitFor(Muster + "Label(Anger) label=\"150/200\"");
            Assert.Contains(Muster + "Label(HP) label=\"25/100\"", s);
            // Life 25 of 100 is 0.25, under 30%, so the screen flash is on.
            Assert.Contains(Muster + "Slider (HP) slider=0.25", s);
            // past 100 rage the second bar: what is over 100 of the 100 over
            Assert.Contains(Muster + "Slider (Anger) slider=0.5", s);
            Assert.Contains(Muster + "Slider (Anger)/Foreground sprite=yellow2", s);
            c.WaitFor(Alarm + "\n");

            // Life 90 of 100 is above 30%, so the flash turns off.
            c.Server.Push("send 94 long:10001 int:90 int:100");
            s = c.WaitFor(Alarm + " (inactive)");
            Assert.Contains(Muster + "Label(HP) label=\"90/100\"", s);

            c.Run("click " + Muster + "vip/Button(vip)");
            c.WaitFor(ClientSession.Anchor + "VipAndLeiChongBoard(Clone)\n");
            Assert.Empty(c.Errors);
        }
    }
}
