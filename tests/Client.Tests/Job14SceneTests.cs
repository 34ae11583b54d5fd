using Xunit;

// Job 14: changing maps. The HUD's training ground button asks for scene 9001 (259); the server's enter-map reply
// (71, job14_scene.txt) moves the player there: the loading board covers the screen with one of the tips (table
// tips) while the level loads, the objects of the old map go, and the client reports the new map loaded (771)
// and where the player stands (75). Lines: the HUD's line list is not in this version (C_MainBroad.SetMapTiaoXian
// is empty), so 802 is never sent; 71 brings the line. ObjMe.CanLeaveMap lets no one leave within 3 s of the last
// hit, counted from the start too: the tests wait that out first.
public class Job14SceneTests
{
    const string XiuLian = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(5xiulianchang)";
    const string Tip = "GameInitBroad(Clone)/loadingTipsLabel label=\"Tip: ";

    [Fact]
    public void TheTrainingGroundButtonChangesTheMapBehindTheLoadingBoard()
    {
        using (ClientSession c = new ClientSession("job14_scene.txt"))
        {
            c.LoginToHud();
            // A wolf is placed on the old map; its board must be gone after the change.
            c.Server.Push("send 199 long:14001 int:15001 byte:1 short:5 int:55296 int:55296 int:0 int:2048 int:80 int:0 int:100 int:0 byte:0");
            c.WaitFor("BloodBarBoard(Clone)/Forest Wolf/Name");
            // This waits past ObjMe.CanLeaveMap's 3 s from the start.
            c.Run("wait 3");
            c.Run("click " + XiuLian);
            c.WaitForServer("<- 259 int:9001 long:0");

            // the board is up only while the level loads: look at every frame
            string screen = string.Empty;
            // This polls up to 150 frames of 0.03 s, about 4.5 s, so the short-lived board is not
            // missed.
            for (int i = 0; i < 150 && !screen.Contains(Tip); i++)
            {
                c.Run("wait 0.03");
                screen = c.Run("show");
            }
            Assert.Contains(Tip, screen);
            // The tip shows while the board is still active.
            Assert.DoesNotContain("GameInitBroad(Clone) (inactive)", screen);

            screen = c.WaitFor("MainBroad(Clone)/M_top/Map/Label label=\"Training Ground\"");
            Assert.Contains("GameInitBroad(Clone) (inactive)", screen);
            Assert.DoesNotContain("BloodBarBoard(Clone)/Forest Wolf/", screen);
            // The player is reported at 25, 25 (25600 / 1024).
            c.WaitForServer("<- 75 long:10001 string:hero int:25600 int:25600 int:0 int:0");
            // There are two 771s because the first was sent at login.
            c.WaitForServerCount("<- 771 long:10001", 2);
            Assert.Empty(c.Errors);
        }
    }

    // Hit within the last 3 seconds, the player may not leave: the button says so and nothing is asked.
    [Fact]
    public void NoMapChangeInTheMiddleOfAFight()
    {
        using (ClientSession c = new ClientSession("job14_scene.txt"))
        {
            c.LoginToHud();
            c.Server.Push("send 199 long:14001 int:15001 byte:1 short:5 int:55296 int:55296 int:0 int:2048 int:80 int:0 int:100 int:0 byte:0");
            c.WaitFor("BloodBarBoard(Clone)/Forest Wolf/Name");
            c.Run("wait 3");
            // This is a hit on the player, which starts the 3 s anew.
            c.Server.Push("send 85 long:14001 long:10001 int:0 int:5 int:95");
            c.WaitForServer("-> 85 ");
            // 0.2 s is well inside those 3 s.
            c.Run("wait 0.2");
            c.Run("click " + XiuLian);
            c.WaitFor(" label=\"You cannot leave during a fight\"");
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 259 "));
            Assert.Empty(c.Errors);
        }
    }
}
