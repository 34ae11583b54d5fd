using Xunit;

// Job 17: the world map (MainButton "Button(map)" → MapManager → WorldMapBroad), the maps open to the player
// (778 → 779, 911), a map's tips (MapTipsBroad, tables map_name and mapgrade), energy (97) and the teleport (259).
// The mini-map is not in this version: nothing shows MiniMapManager or feeds its points.
public class Job17WorldMapTests
{
    const string Map = ClientSession.Anchor + "WorldMapBroad(Clone)";
    const string Tips = ClientSession.Anchor + "MapTipsBroad(Clone)";
    const string MapButton = ClientSession.Anchor + "MainBroad(Clone)/M_top/Map/Button(map)";
    const string MapName = "MainBroad(Clone)/M_top/Map/Label label=\"";

    [Fact]
    public void TheWorldMapShowsTheOpenMapsAndItsTeleportTakesThePlayerThere()
    {
        using (ClientSession c = new ClientSession("job17_worldmap.txt"))
        {
            c.LoginToHud();
            // The open maps (779) must have come before the world map is opened.
            c.WaitForServer("-> 779 ");
            c.Run("click " + MapButton);
            string screen = c.WaitFor(Map + "/BackGround/Slider/Label label=\"0/100\"");
            Assert.Contains(Map + "/BackGround/TipsLabel1 label=\"Each dungeon costs 5 energy\"", screen);
            // A line ending right after the name is an active sprite, so star 2 is shown and star
            // 3 is not.
            Assert.Contains(Map + "/Page1/Map(9101)/Sprite (xingxing2)\n", screen);
            Assert.Contains(Map + "/Page1/Map(9101)/Sprite (xingxing3) (inactive)", screen);

            // Wolf Den: its rewards; entering it wants 5 energy, then level 5
            c.Run("click " + Map + "/Page1/Map(9101)");
            screen = c.WaitFor(Tips + "/HuodeLabel1 label=\"Wolf Fang\"");
            Assert.Contains(Tips + "/QianLabel label=\"500\"", screen);
            Assert.Contains(Tips + "/ExpLabel label=\"800\"", screen);
            Assert.Contains(Tips + "/LeftCountLabel label=\"3\"", screen);
            Assert.Contains(Tips + "/AcquireLevelLabel label=\"5\"", screen);
            c.Run("click " + Tips + "/Enter");
            // Energy is checked before level, and 0 is under the 5.
            c.WaitFor("Popbox2Broad(Clone)/Label(noticeleft) label=\"Not enough energy: buy a Energy Pill in the shop?\"");
            c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(leftOk)");
            // 20 energy covers the 5, so the level check comes next.
            c.Server.Push("send 97 int:20");
            c.WaitFor(Map + "/BackGround/Slider/Label label=\"20/100\"");
            c.Run("click " + Tips + "/Enter");
            c.WaitFor(" label=\"Your level is too low for this map\"");

            // Eastwood: open once, level 1: the teleport asks for it (8100 with the map as instance) and enters it
            c.Run("click " + Map + "/Page1/Map(1003)");
            c.WaitFor(Tips + "/LeftCountLabel label=\"1\"");
            c.Run("wait 3");    // no leaving a map within 3 s of the start (ObjMe.CanLeaveMap)
            c.Run("click " + Tips + "/Enter");
            c.WaitForServer("<- 259 int:8100 long:1003");
            screen = c.WaitFor(MapName + "Eastwood\"");
            // The world map closes behind the teleport.
            Assert.Contains(Map + " (inactive)", screen);
            // There are two 771s because the first was sent at login.
            c.WaitForServerCount("<- 771 long:10001", 2);
            Assert.Empty(c.Errors);
        }
    }

    // The default town is no shared map (map type 0): the map button says so and opens nothing.
    [Fact]
    public void TheWorldMapDoesNotOpenOutsideASharedMap()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            // With no script the player stays in the default town.
            c.Run("click " + MapButton);
            string screen = c.WaitFor(" label=\"The world map cannot be opened here\"");
            Assert.DoesNotContain(Map, screen);
            Assert.Empty(c.Errors);
        }
    }

    // 911 with operation 0 opens a newly won map: the world map shows it with its stars; with 1 it only updates.
    [Fact]
    public void ANewlyOpenedMapShowsOnTheWorldMap()
    {
        using (ClientSession c = new ClientSession("job17_worldmap.txt"))
        {
            c.LoginToHud();
            c.WaitForServer("-> 779 ");
            // The byte after the first int is the operation; 1 only updates, so nothing opens.
            c.Server.Push("send 911 int:10 byte:1 int:1003 byte:1 int:2 byte:1");
            c.Run("wait 1");
            Assert.DoesNotContain(Map, c.Run("show"));
            c.Server.Push("send 911 int:10 byte:0 int:1003 byte:1 int:2 byte:1");
            // A newline right after the path means the sprite is active, so stars 1 and 3 are
            // shown.
            string screen = c.WaitFor(Map + "/Page1/Map(1003)/Sprite (xingxing3)\n");
            Assert.Contains(Map + "/Page1/Map(1003)/Sprite (xingxing1)\n", screen);
            c.Run("click " + Map + "/Page1/Map(1003)");
            // The left count of 2 from the 911 replaces the 1 from the script.
            c.WaitFor(Tips + "/LeftCountLabel label=\"2\"");
            Assert.Empty(c.Errors);
        }
    }
}
