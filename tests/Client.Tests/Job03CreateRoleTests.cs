/*
 * Walks a new account from the login board to the create-role board and checks what it accepts and
 * refuses. Names break the rules either in the client, which then never sends request 7, or in the
 * server's reply 8. The shared helper ToCreateBoard must run first in each test: it logs in as
 * carol and waits for the board to show the random name of reply 5. In the server log "<-" marks
 * what the client sent and "->" what the server sent.
 */
using System.Linq;
using Xunit;

// Job 3: a new player's role creation (CreateRoleNewBoard, CreateRoleManager), then the gateway and the main HUD.
public class Job03CreateRoleTests
{
    /// <summary>
    /// Paths under ClientSession.Anchor; both end in "/" so a child name can be appended directly.
    /// </summary>
    const string Login = ClientSession.Anchor + "LoginBroad(Clone)/";
    const string Board = ClientSession.Anchor + "CreateRoleNewBoard(Clone)/";

    // From the start to the create-role board with its first random name: the recommended server starts by itself.
    static void ToCreateBoard(ClientSession c, string randomName)
    {
        c.WaitFor(Login + "Denglu/Name input=");
        // The login board's clicks are only made once the server has sent message 19; the short
        // wait after it gives the client time to handle it.
        c.WaitForServer("-> 19 ");
        c.Run("wait 0.2");
        c.Run("click " + Login + "Denglu/Server");
        // The server list is only clicked once its first entry shows the script's server name.
        c.WaitFor("Pivot TopLeft/Server0_0/Label label=\"Test Server\"");
        c.Run("click " + Login + "FuwuqiXuanze_PP/Pivot TopLeft/Server0_0");
        c.Run("type " + Login + "Denglu/Name carol");
        c.Run("type " + Login + "Denglu/Password secret");
        // Reply 5 is the random name; the board's input then holds it, which is the helper's end
        // point.
        c.WaitForServer("-> 5 ");
        c.WaitFor(Board + "InputPanel/Name input=\"" + randomName + "\"");
    }

    [Fact]
    public void ANewPlayerCreatesARoleWithARandomNameAndEntersTheHud()
    {
        using (ClientSession c = new ClientSession("job03_create.txt"))
        {
            // Reply 5 (sex 1, indexes 2 and 3): firstname "Zhang" + nvname "Mei".
            ToCreateBoard(c, "ZhangMei");
            c.Run("type " + Board + "InputPanel/Name Shithead");
            c.Run("click " + Board + "Create Role Button");
            c.WaitFor(Board + "warningLb label=\"The name cannot hold \"shit\"\"");
            // Counted before the click, so the wait below needs exactly one new random-name
            // request and not one already sent when the board opened.
            int asked = c.Server.Log.Count(l => l.Contains("<- 5 "));
            c.Run("click " + Board + "InputPanel/Random Name Button");
            c.WaitForServerCount("<- 5 ", asked + 1);
            c.WaitFor(Board + "InputPanel/Name input=\"ZhangMei\"");
            c.Run("click " + Board + "Create Role Button");
            c.WaitForServer("<- 7 string:ZhangMei");
            // WaitForServer returns the matching log line, so the assertion checks the same
            // request that was waited for.
            Assert.Contains("string:ZhangMei int:1001", c.WaitForServer("<- 18 long:3001"));
            // WaitFor returns the screen it matched, so the assertions below all check that one
            // snapshot.
            string hud = c.WaitFor("MusterBroad(Clone)/Mustername label=\"ZhangMei\"");
            Assert.Contains("MusterBroad(Clone)/head/Label(Level) label=\"1\"", hud);
            Assert.Contains("MusterBroad(Clone)/xingdongli/Label(num) label=\"120\"", hud);
            Assert.Contains("MusterBroad(Clone)/Label(HP) label=\"100/100\"", hud);
            Assert.Contains("MainBroad(Clone)/M_top/Map/Label label=\"Town\"", hud);
            Assert.Contains(ClientSession.Anchor + "CreateRoleNewBoard(Clone) (inactive)", hud);
            // Only one create request went out: the refused "Shithead" was stopped in the client
            // before any request was sent.
            Assert.Equal(1, c.Server.Log.Count(l => l.Contains("<- 7 ")));
            // The client sends 771 with the new role's id once it is in the game.
            c.WaitForServer("<- 771 long:3001");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void TheBoardRefusesANameTheRulesForbid()
    {
        using (ClientSession c = new ClientSession())
        {
            // Without a script the default reply 5 gives "LiFeng".
            ToCreateBoard(c, "LiFeng");
            // globalconf juesenichengmin/max 2..12, a non-ASCII character counting two.
            string[][] cases =
            {
                new[] { "", "The name cannot be empty" },
                new[] { "L", "The name is too short or too long" },
                new[] { "Abcdefghijklm", "The name is too short or too long" },
                new[] { "李李李李李李李", "The name is too short or too long" },
                new[] { "Li%Feng", "The name holds characters that are not allowed" },
                new[] { "BigFuck", "The name cannot hold \"fuck\"" },
            };
            // Each name is typed over the last one, and every case must show its own warning
            // before the next is tried.
            foreach (string[] k in cases)
            {
                c.Run("type " + Board + "InputPanel/Name " + k[0]);
                c.Run("click " + Board + "Create Role Button");
                c.WaitFor(Board + "warningLb label=\"" + k[1] + "\"");
            }
            // None of the refused names reached the server.
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 7 "));
            // A random name reply with errcode 1 (too long).
            c.Server.Push("send 5 short:1 short:0 short:0 short:0");
            c.WaitFor(Board + "warningLb label=\"The name is too long or too short\"");
            // The longest name goes: the board's Init read the bounds once the tables were in.
            c.Run("type " + Board + "InputPanel/Name Abcdefghijkl");
            c.Run("click " + Board + "Create Role Button");
            c.WaitForServer("<- 7 string:Abcdefghijkl");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ARefusedCreateRoleReplyShowsItsMessage()
    {
        using (ClientSession c = new ClientSession("job03_create.txt", "job03_push.txt"))
        {
            ToCreateBoard(c, "ZhangMei");
            string[][] codes =
            {
                new[] { "1", "The name holds characters that are not allowed" },
                new[] { "2", "The name holds words that are not allowed" },
                new[] { "3", "This account has a role already" },
                new[] { "9", "Creating the role failed" },
            };
            // Create is clicked again for each code; waiting for the (i + 1)th request 7 makes
            // each reply answer its own request.
            for (int i = 0; i < codes.Length; i++)
            {
                c.Run("click " + Board + "Create Role Button");
                c.WaitForServerCount("<- 7 string:ZhangMei", i + 1);
                // Reply 8 carries the refusal code as its first short; the warning text depends
                // only on that code.
                c.Server.Push("send 8 short:" + codes[i][0] + " long:0 int:0 string:");
                c.WaitFor(Board + "warningLb label=\"" + codes[i][1] + "\"");
            }
            // No log line carries a gateway tag, so none of the refusals moved the client on to
            // the gateway.
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("[gateway#"));
            Assert.Empty(c.Errors);
        }
    }
}
