using Xunit;

// Job 49: the activity hub. The job's script brings the player to level 20 (the hub opens from 15) and sends the
// (empty) rankings the hub opens with; the HUD's activity button (But(7xianyu)) opens the hub at its ranking tab, its
// tabs (GodRegionTag) switch the activity shown in it, its close button hides it.
public class Job49HubTests
{
    const string HubButton = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(7xianyu)";
    const string Hub = ClientSession.Anchor + "GodRegionBoard(Clone)/";

    static ClientSession Login()
    {
        ClientSession c = new ClientSession("job49_hub.txt");
        c.LoginToHud();
        // "->" is the server's side: the rankings the hub opens with have been sent.
        c.WaitForServer("-> 953 ");
        return c;
    }

    static void ClickHub(ClientSession c)
    {
        // The button takes clicks once the level-up (after the scene's load) has shown it.
        for (int i = 0; i < 50 && c.Run("click " + HubButton).Length > 0; i++)
        {
            c.Run("wait 0.2");
        }
    }

    [Fact]
    public void TheTabsShowEachActivityInTheHub()
    {
        using (ClientSession c = Login())
        {
            ClickHub(c);
            // The hub opens at its ranking tab.
            c.WaitFor(Hub + "Play/HonourBroad(Clone)\n");

            // Tab 0: the heaven palace's cover, which asks for the palace's time (1006).
            c.Run("click " + Hub + "Tag/Item/Check0");
            string screen = c.WaitFor(Hub + "Play/SkyActivityCoverBoard(Clone)\n");
            // Switching tabs hides the previous board without removing it.
            Assert.Contains(Hub + "Play/HonourBroad(Clone) (inactive)", screen);
            c.WaitForServer("<- 1006 ");

            // Tab 3: the hell activity, which asks for its time (1027).
            c.Run("click " + Hub + "Tag/Item/Check3");
            screen = c.WaitFor(Hub + "Play/HellHuoDongBoard(Clone)\n");
            Assert.Contains(Hub + "Play/SkyActivityCoverBoard(Clone) (inactive)", screen);
            c.WaitForServer("<- 1027 ");

            // Tab 2: the furnace guard's cover.
            c.Run("click " + Hub + "Tag/Item/Check2");
            screen = c.WaitFor(Hub + "Play/DanGuardCoverBoard(Clone)\n");
            Assert.Contains(Hub + "Play/HellHuoDongBoard(Clone) (inactive)", screen);

            c.Run("click " + Hub + "BG/Close");
            // The trailing slash is dropped so the match is the board's own line.
            c.WaitFor(Hub.TrimEnd('/') + " (inactive)");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void TheHubDoesNotOpenInsideAnActivityMap()
    {
        using (ClientSession c = Login())
        {
            // In the heaven palace (map type 7, sky) the hub refuses to open.
            c.Server.Push("send 71 string:\"Heaven Palace\" string:sky01 int:54001 long:0 int:51200 int:51200 int:0 float:0 int:7 int:0 int:0 int:1 int:102400 int:102400 int:0 byte:0");
            c.WaitFor("MainBroad(Clone)/M_top/Map/Label label=\"Heaven Palace\"");
            ClickHub(c);
            c.WaitFor("label=\"You cannot open this here\"");

            // In the team dungeon (map type 9) it says to leave it first.
            c.Server.Push("send 71 string:\"Trial of Rebirth\" string:trial01 int:52001 long:0 int:51200 int:51200 int:0 float:0 int:9 int:0 int:0 int:1 int:102400 int:102400 int:0 byte:0");
            c.WaitFor("MainBroad(Clone)/M_top/Map/Label label=\"Trial of Rebirth\"");
            ClickHub(c);
            c.WaitFor("label=\"Leave the team dungeon first\"");
            // Neither refusal opened the hub.
            Assert.DoesNotContain("GodRegionBoard(Clone)", c.Run("show"));
            Assert.Empty(c.Errors);
        }
    }
}
