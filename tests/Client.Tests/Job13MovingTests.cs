using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Job 13: moving. A tap on the ground (the tap command: the mouse at a screen point, its button down for a frame)
// walks the player there: 78 with the point, 903 on arriving. A teleport from the world map walks to the teleporter
// first (job13_move.txt). The virtual stick needs touches, which the host does not give. The maps carry no walk grid
// in this version, so PathFind leaves the walk straight.
public class Job13MovingTests
{
    // x and z of a 78 or 903 of the player, in map units from the map's corner.
    public static float[] Where(string line)
    {
        Match m = Regex.Match(line, @"<- (?:78|903) long:10001 string:hero int:(-?\d+) int:(-?\d+)");
        Assert.True(m.Success, line);
        // Positions are sent as map units × 1024, so 51200 is 50.
        return new float[] { int.Parse(m.Groups[1].Value) / 1024f, int.Parse(m.Groups[2].Value) / 1024f };
    }

    // The tap on the screen pixel where the camera (ECamera: 12 units behind and above the player's chest at 45
    // degrees, 60 degrees of view over 960x640) sees the world point at this offset from the player standing.
    public static string Tap(float dx, float dy, float dz)
    {
        float s = (float)Math.Sqrt(0.5);
        // This is the point's height relative to the camera, which sits 12·s above the chest at
        // height 1; s is sin and cos of 45 degrees.
        float ry = dy - 1f - 12f * s;
        float rz = dz + 12f * s;
        // This is the distance along the view axis, which points forward and down at 45 degrees.
        float depth = (rz - ry) * s;
        // This is half the view's height at that depth (half of 60 degrees); the width is 1.5
        // times it for 960x640.
        float half = depth * (float)Math.Tan(Math.PI / 6);
        float x = (dx / (half * 1.5f) + 1f) * 480f;
        // Screen y counts up from the bottom. Tap(0, 0, 0) lands at 480, 289.2, the feet below the
        // centre, since the camera aims at the chest.
        float y = ((ry + rz) * s / half + 1f) * 320f;
        // The invariant culture keeps the decimal point a dot.
        return "tap " + x.ToString("0.#", CultureInfo.InvariantCulture) + " " + y.ToString("0.#", CultureInfo.InvariantCulture);
    }

    [Fact]
    public void ATapOnTheGroundWalksThePlayerThere()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            // The tap needs the camera, which is found once the map is loaded (771).
            c.WaitForServer("<- 771 ");
            // the ground 3 units east and 5 north of the player, who stands at 50, 50
            c.Run(Tap(3f, 0f, 5f));
            float[] to = Where(c.WaitForServer("<- 78 long:10001"));
            Assert.Matches(@"<- 78 long:10001 string:hero int:\d+ int:\d+ int:0 int:5120 int:10$", c.WaitForServer("<- 78 "));
            // The targets are 50 + 3 and 50 + 5, within 0.05.
            Assert.InRange(to[0], 52.95f, 53.05f);
            Assert.InRange(to[1], 54.95f, 55.05f);
            float[] at = Where(c.WaitForServer("<- 903 long:10001"));
            Assert.InRange(at[0], to[0] - 0.05f, to[0] + 0.05f);
            Assert.InRange(at[1], to[1] - 0.05f, to[1] + 0.05f);
            Assert.Empty(c.Errors);
        }
    }

    // A dead player (82) does not walk where the ground is tapped.
    [Fact]
    public void ADeadPlayerDoesNotWalk()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            c.WaitForServer("<- 771 ");
            c.Run(Tap(3f, 0f, 5f));
            c.WaitForServer("<- 78 ");
            c.Run("wait 2");
            // This is counted after the first walk, so only walks after death would add to it.
            int walks = c.Server.Log.Count(l => l.Contains("<- 78 "));
            c.Server.Push("send 82 long:10001 short:1 string:Wolf");
            c.WaitForServer("-> 82 ");
            c.Run("wait 0.5");
            c.Run(Tap(3f, 0f, 5f));
            c.Run("wait 1");
            Assert.Equal(walks, c.Server.Log.Count(l => l.Contains("<- 78 ")));
            Assert.Empty(c.Errors);
        }
    }

    // With a teleporter in sight, the world map's teleport walks to it, then asks for the map (259).
    [Fact]
    public void TheTeleportWalksToTheTeleporterFirst()
    {
        using (ClientSession c = new ClientSession("job17_worldmap.txt", "job13_move.txt"))
        {
            c.LoginToHud();
            c.WaitFor("BloodBarBoard(Clone)/Teleporter/Name label=\"Teleporter\"");
            c.WaitForServer("-> 779 ");
            c.Server.Push("send 97 int:20");
            c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_top/Map/Button(map)");
            c.WaitFor("WorldMapBroad(Clone)/BackGround/Slider/Label label=\"20/100\"");
            c.Run("click " + ClientSession.Anchor + "WorldMapBroad(Clone)/Page1/Map(1003)");
            c.WaitFor("MapTipsBroad(Clone)/LeftCountLabel label=\"1\"");
            c.Run("wait 3");    // no leaving a map within 3 s of the start (ObjMe.CanLeaveMap)
            c.Run("click " + ClientSession.Anchor + "MapTipsBroad(Clone)/Enter");
            c.WaitFor(" label=\"Walking to the teleporter...\"");
            // The walk goes to the teleporter at 55, 50 (56320 and 51200 / 1024).
            c.WaitForServer("<- 78 long:10001 string:hero int:56320 int:51200 int:0 int:5120 int:10");
            float[] at = Where(c.WaitForServer("<- 903 long:10001"));
            Assert.InRange(at[0], 54.9f, 55.01f);
            c.WaitForServer("<- 259 int:8100 long:1003");
            Assert.Empty(c.Errors);
        }
    }
}
