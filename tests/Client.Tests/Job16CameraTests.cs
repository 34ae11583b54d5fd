using Xunit;

// Job 16: the camera follows the player (ECamera, found once a map is loaded). A tap lands where the camera looks,
// so the same tap walks to the same place relative to the player, wherever the player stands: here after the
// server has put the player elsewhere (869, the server's position correction of job 13). The mouse wheel zooms.
public class Job16CameraTests
{
    [Fact]
    public void TheCameraFollowsThePlayerThatTheServerMoved()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            c.WaitForServer("<- 771 ");
            // The tap lands wherever the mouse is; only its offset from the player matters.
            c.Run("key Mouse0");
            float[] first = Job13MovingTests.Where(c.WaitForServer("<- 78 long:10001"));
            c.WaitForServer("<- 903 long:10001");

            // put at 80, 70; the camera glides after
            c.Server.Push("send 869 long:10001 string:hero int:81920 int:71680 int:0 int:0 int:5120");
            // This gives the camera time to glide after the player.
            c.Run("wait 2.5");
            c.Run("key Mouse0");
            c.WaitForServerCount("<- 78 long:10001", 2);
            string second78 = System.Linq.Enumerable.Last(c.Server.Log, l => l.Contains("<- 78 long:10001"));
            float[] second = Job13MovingTests.Where(second78);
            // The second target keeps the first's offset from 50, 50, now measured from 80, 70,
            // within 0.05.
            Assert.InRange(second[0] - 80f, first[0] - 50f - 0.05f, first[0] - 50f + 0.05f);
            Assert.InRange(second[1] - 70f, first[1] - 50f - 0.05f, first[1] - 50f + 0.05f);

            // the wheel brings the camera closer (12 -> 7): once it has glided, the same tap lands nearer the player
            c.WaitForServerCount("<- 903 long:10001", 2);
            float[] at = Job13MovingTests.Where(System.Linq.Enumerable.Last(c.Server.Log, l => l.Contains("<- 903 long:10001")));
            c.Run("wheel 1");
            c.Run("wait 2.5");
            c.Run("key Mouse0");
            c.WaitForServerCount("<- 78 long:10001", 3);
            float[] third = Job13MovingTests.Where(System.Linq.Enumerable.Last(c.Server.Log, l => l.Contains("<- 78 long:10001")));
            // The tap lands nearer, at between 40 and 80 percent of the first offset.
            Assert.InRange(third[0] - at[0], (first[0] - 50f) * 0.8f, (first[0] - 50f) * 0.4f);
            Assert.InRange(third[1] - at[1], (first[1] - 50f) * 0.8f, (first[1] - 50f) * 0.4f);
            Assert.Empty(c.Errors);
        }
    }
}
