using Xunit;

// Job 15: the objects around the player, as the server shows them once the map is loaded (job15_world.txt):
// a monster and an NPC (199, names from npc_main), another player (262) and his partner (201, general_main).
// Each shows as a name board over its head (BloodBarBoard); they move as the server says (58), the player's
// client reports the position of an NPC it was chosen to sync (68 → 60, 907 ends it), and they leave (67, 73).
public class Job15WorldObjectsTests
{
    const string Boards = "BloodBarBoard(Clone)/";

    [Fact]
    public void TheObjectsInSightShowMoveAndLeaveAsTheServerSays()
    {
        using (ClientSession c = new ClientSession("job15_world.txt"))
        {
            c.LoginToHud();
            // Once the fox shows, the rest are checked on that same screen.
            string screen = c.WaitFor(Boards + "Red Fox/Name label=\"Red Fox\"");
            Assert.Contains(Boards + "Forest Wolf/Level label=\"5\"", screen);
            Assert.Contains(Boards + "Old Sage/Name label=\"Old Sage\"", screen);
            Assert.Contains(Boards + "Rover/Level label=\"7\"", screen);
            Assert.Contains(Boards + "Red Fox/Level label=\"3\"", screen);

            // the wolf runs from x 54 to 60 (map units from the corner) at 5 a second; chosen to sync it, the
            // client reports where it stands
            c.Server.Push("send 58 long:15001 string:\"Forest Wolf\" int:55296 int:55296 int:61440 int:55296 int:5120 byte:0");
            // This waits past the 1.2 s, so the wolf stands at 60.
            c.Run("wait 2");
            c.Server.Push("send 68 long:10001 long:15001");
            string pos = c.WaitForServer("<- 60 long:15001 ");
            // 614\d\d admits 61400 to 61499, about 59.96 to 60.06.
            Assert.Matches(@"<- 60 long:15001 string:15001 int:614\d\d int:55296 int:0 byte:0$", pos);
            c.Server.Push("send 907 long:15001");
            // The client answers the end of the sync with its own 907.
            c.WaitForServer("<- 907 long:15001");

            c.Server.Push("send 67 long:15001");
            // 67 removes the wolf and 73 removes Rover (id 15101).
            c.Server.Push("send 73 long:15101");
            screen = c.WaitFor(Boards + "Old Sage/Name");
            // Rover's board may take a few frames to go, so this polls for up to 2 s.
            for (int i = 0; i < 10 && screen.Contains(Boards + "Rover/"); i++)
            {
                c.Run("wait 0.2");
                screen = c.Run("show");
            }
            Assert.DoesNotContain(Boards + "Forest Wolf/", screen);
            Assert.DoesNotContain(Boards + "Rover/", screen);
            Assert.Empty(c.Errors);
        }
    }

    // A second 199 / 262 for an object in sight updates it instead of adding another; moves and leaves of objects
    // not in sight are let be.
    [Fact]
    public void AnObjectShownAgainIsUpdatedNotDoubledAndUnknownOnesAreLetBe()
    {
        using (ClientSession c = new ClientSession("job15_world.txt"))
        {
            c.LoginToHud();
            c.WaitFor(Boards + "Forest Wolf/Level label=\"5\"");
            // The wolf comes again with the same id, at level 6.
            c.Server.Push("send 199 long:15001 int:15001 byte:1 short:6 int:55296 int:55296 int:0 int:2048 int:80 int:0 int:100 int:0 byte:0");
            c.Server.Push("send 262 long:15101 string:Rover int:0 byte:1 byte:0 short:8 int:0 int:90 int:100 int:1 int:10 int:10 int:0 int:100 int:0 int:0 int:0 int:0 int:0 int:0 int:0 int:47104 int:47104 int:0 int:0 int:47104 int:47104 int:0 int:0 int:0 int:0 short:0 int:0 byte:0 byte:0");
            // Ids 15999 and 15998 were never shown.
            c.Server.Push("send 58 long:15999 string:Nobody int:55296 int:55296 int:61440 int:55296 int:5120 byte:0");
            c.Server.Push("send 67 long:15999");
            c.Server.Push("send 73 long:15998");
            // Once the last message is taken in, all those before it were too.
            c.WaitForServer("-> 73 long:15998");
            c.Run("wait 0.5");
            string screen = c.Run("show");
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(screen, "/Forest Wolf/Name "));
            Assert.Single(System.Text.RegularExpressions.Regex.Matches(screen, "/Rover/Name "));
            Assert.Contains(Boards + "Old Sage/Name", screen);
            Assert.Empty(c.Errors);
        }
    }
}
