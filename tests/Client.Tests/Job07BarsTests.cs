using Xunit;

// Job 7: the boards over heads (BloodBarBoard): each player, monster and NPC in sight gets a copy of its kind's board
// with its name, level, VIP level and a life bar that follows its life (65 for NPCs, 94 for players). Titles: the
// client shows none (no sender of 119, no title labels made); the answer to a title request (120) only logs a refusal.
public class Job07BarsTests
{
    const string Boards = ClientSession.Anchor + "BloodBarBoard(Clone)/";

    [Fact]
    public void TheBoardsShowNamesLevelsAndLifeAndFollowTheLife()
    {
        using (ClientSession c = new ClientSession("job07_bars.txt"))
        {
            c.LoginToHud();
            string s = c.WaitFor(Boards + "Town Guard/Name label=\"Town Guard\"");
            Assert.Contains(Boards + "bob/Name label=\"bob\"", s);
            Assert.Contains(Boards + "bob/Level label=\"12\"", s);
            Assert.Contains(Boards + "bob/VipLevel label=\"v2\"", s);
            // bob's board has an empty sprite name and a fill of 0.75.
            Assert.Contains(Boards + "bob/BloodBar sprite= fill=0.75", s);
            Assert.Contains(Boards + "Wild Boar/Level label=\"5\"", s);
            Assert.Contains(Boards + "Wild Boar/BloodBar sprite= fill=1", s);
            Assert.Contains(Boards + "Bandit Chief/BloodBar sprite= fill=0.5", s);
            Assert.Contains(Boards + "Town Guard/Level label=\"30\"", s);

            // NPC life goes through message 65 and player life through 94. Each leaves its bar at
            // a quarter.
            c.Server.Push("send 65 long:7001 int:15");
            c.Server.Push("send 94 long:10002 int:100 int:400");
            s = c.WaitFor(Boards + "Wild Boar/BloodBar sprite= fill=0.25");
            c.WaitFor(Boards + "bob/BloodBar sprite= fill=0.25");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ARefusedTitleIsLoggedAndAGrantedOneIsNot()
    {
        using (ClientSession c = new ClientSession())
        {
            c.LoginToHud();
            // Byte 0 is a refusal and byte 1 a grant, both for player 10001.
            c.Server.Push("send 120 byte:0 long:10001 int:2");
            c.Server.Push("send 120 byte:1 long:10001 int:3");
            // Waiting for the grant's reply means both answers have reached the client.
            c.WaitForServer("-> 120 byte:1 ");
            // The log line may come later than the reply. This polls up to 50 × 0.2 s.
            for (int i = 0; i < 50 && !System.Array.Exists(c.Log, l => l == "Set Title Fall!!!"); i++)
            {
                c.Run("wait 0.2");
            }
            // Only the refusal logs; the grant adds no second line.
            Assert.Single(c.Log, l => l == "Set Title Fall!!!");
            Assert.Empty(c.Errors);
        }
    }
}
