using System.Linq;
using Xunit;

// Job 2: login, registration and server selection on the PC channel (LoginNewBroad, FuwuqiXuanzeBroad, ZhuceBroad).
public class Job02LoginTests
{
    const string Login = ClientSession.Anchor + "LoginBroad(Clone)/";
    const string List = Login + "FuwuqiXuanze_PP/Pivot TopLeft/";
    const string Zhuce = ClientSession.Anchor + "ZhuceBroad(Clone)/";

    /// <summary>
    /// Waits for the login board, then for the server list (message 19), then runs 0.2 more seconds
    /// of frames, as LoginToHud does, before the caller clicks.
    /// </summary>
    static void ToLoginBoard(ClientSession c)
    {
        c.WaitFor(Login + "Denglu/Name input=");
        c.WaitForServer("-> 19 ");
        c.Run("wait 0.2");
    }

    // Picks the server at that place of the list and types the account: the board then asks billing for the last server.
    static void PickServerAndType(ClientSession c, string item, string account, string password)
    {
        c.Run("click " + Login + "Denglu/Server");
        // Frost sits at the sixth place, so its label showing means the whole list has been built.
        c.WaitFor(List + "Server1_1/Label label=\"Frost\"");
        c.Run("click " + List + item);
        c.Run("type " + Login + "Denglu/Name " + account);
        c.Run("type " + Login + "Denglu/Password " + password);
        // Typing the password after a pick is what sends message 245.
        c.WaitForServer("-> 245 ");
    }

    // A toast that the login board's own every-frame check may push out after three frames: look at every frame.
    static void WaitForToast(ClientSession c, string text)
    {
        // That is 300 frames of 0.03 seconds, about nine seconds of game time, each followed by a
        // look at the screen.
        for (int i = 0; i < 300; i++)
        {
            c.Run("wait 0.03");
            if (c.Run("show").Contains(text))
            {
                return;
            }
        }
        // Reached only when the toast never showed. The short WaitFor then fails with the screen,
        // client log and server log attached.
        c.WaitFor(text, 0.1);
    }

    [Fact]
    public void AnAccountWithARoleStartsOnItsLastServerAndGoesStraightToTheHud()
    {
        using (ClientSession c = new ClientSession("job02_login.txt"))
        {
            ToLoginBoard(c);
            c.Run("click " + Login + "Denglu/Server");
            string list = c.WaitFor(List + "Server1_1/Label label=\"Frost\"");
            string[] names = { "Dawn", "River", "Jade", "Storm", "Peak", "Frost" };
            string[] sprites = { "tuijian", "xinfu", "shunchang", "huobao", "baoman", "weihu" };
            for (int i = 0; i < 6; i++)
            {
                // Items go four to a row: i = 5 gives 5 / 4 = 1 and 5 % 4 = 1, so Server1_1, and i
                // = 3 gives Server0_3.
                string item = List + "Server" + (i / 4) + "_" + (i % 4);
                Assert.Contains(item + "/Label label=\"" + names[i] + "\"", list);
                Assert.Contains(item + "/state_sprite sprite=" + sprites[i], list);
            }
            c.Run("click " + List + "Server0_0");
            c.Run("type " + Login + "Denglu/Name alice");
            c.Run("type " + Login + "Denglu/Password secret");
            c.WaitForServer("-> 245 ");
            // The last server (2003) replaces the pick; the player presses Start.
            c.WaitFor(Login + "Denglu/Server/Label label=\"Jade\"");
            c.Run("click " + Login + "Denglu/Start");
            // The game login carries the account with the PC___BP prefix and the server id from
            // the last-server reply, not from the pick.
            Assert.Contains("int:2003", c.WaitForServer("<- 1 string:PC___BPalice string:secret"));
            string hud = c.WaitFor("MusterBroad(Clone)/Mustername label=\"Ayla\"");
            Assert.Contains("MusterBroad(Clone)/head/Label(Level) label=\"12\"", hud);
            Assert.Contains("MusterBroad(Clone)/xingdongli/Label(num) label=\"250\"", hud);
            c.WaitForServer("<- 771 long:2001");
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 5 ") || l.Contains("<- 7 "));
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void TheBoardAsksForEmptyInputAndWillNotStartAServerInMaintenance()
    {
        // Scripts load in the order given, after the default one. Here the maintenance script
        // makes the last server Frost.
        using (ClientSession c = new ClientSession("job02_login.txt", "job02_maintenance.txt"))
        {
            ToLoginBoard(c);
            // The board checks its fields in order (account, then password, then server) and stops
            // at the first empty one.
            c.Run("click " + Login + "Denglu/Start");
            c.WaitFor("label=\"Please enter your account name\"");
            c.Run("type " + Login + "Denglu/Name alice");
            c.Run("click " + Login + "Denglu/Start");
            c.WaitFor("label=\"Please enter your password\"");
            c.Run("type " + Login + "Denglu/Password secret");
            c.Run("click " + Login + "Denglu/Start");
            c.WaitFor("label=\"Please choose a server\"");
            PickServerAndType(c, "Server0_0", "alice", "secret");
            c.WaitFor(Login + "Denglu/Server/Label label=\"Frost\"");
            c.Run("click " + Login + "Denglu/Start");
            c.WaitFor("label=\"This server is under maintenance\"");
            // The board never sends the billing login request for a server under maintenance.
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("] <- 2 {"));
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ARefusedLoginShowsTheMessageForItsCode()
    {
        using (ClientSession c = new ClientSession("job02_login.txt", "job02_push.txt"))
        {
            ToLoginBoard(c);
            PickServerAndType(c, "Server0_0", "alice", "secret");
            c.WaitFor(Login + "Denglu/Server/Label label=\"Jade\"");
            // Billing login (2): login_code -> SeReNM_LOGINBilling's message.
            string[][] billing =
            {
                new[] { "10", "Wrong password" }, new[] { "11", "This account does not exist" },
                new[] { "1", "This account is banned" }, new[] { "3", "Login failed" },
                new[] { "13", "This account is logged in elsewhere" },
            };
            for (int i = 0; i < billing.Length; i++)
            {
                c.Run("click " + Login + "Denglu/Start");
                // The i-th round waits until i + 1 billing login requests are logged, so the
                // pushed reply matches the click just made.
                c.WaitForServerCount("] <- 2 {", i + 1);
                c.Server.Push("billing {\"_msg_id\":\"2\",\"login_code\":\"" + billing[i][0] + "\"}");
                c.WaitFor("label=\"" + billing[i][1] + "\"");
            }
            // A refused billing login never leads to a connection being opened to the login
            // server.
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("] open") && l.Contains("[login#"));
            // Game login fail (4): errcode -> LoginManager.DealLoginFailMsg's message.
            string[][] game =
            {
                new[] { "3", "This server is full" }, new[] { "4", "The server is full, please try again later" },
                new[] { "6", "The login server is not open yet" },
            };
            for (int i = 0; i < game.Length; i++)
            {
                c.Run("click " + Login + "Denglu/Start");
                // The count carries on from the five billing rounds, so the first game round waits
                // for six requests.
                c.WaitForServerCount("] <- 2 {", billing.Length + i + 1);
                // Login code 0 with a gid is an accepted billing login, so the client goes on to
                // send game login 1, counted next.
                c.Server.Push("billing {\"_msg_id\":\"2\",\"login_code\":\"0\",\"gid\":\"7\"}");
                c.WaitForServerCount("<- 1 string:PC___BPalice", i + 1);
                // The server answers with message 4, carrying the account and a short errcode.
                c.Server.Push("send 4 string:PC___BPalice short:" + game[i][0]);
                c.WaitFor("label=\"" + game[i][1] + "\"");
            }
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void QuickRegistrationChecksItsInputAndReturnsToLoginWithTheNewAccount()
    {
        using (ClientSession c = new ClientSession("job02_login.txt", "job02_push.txt"))
        {
            ToLoginBoard(c);
            c.Run("click " + Login + "Denglu/Register");
            // The Enter widget showing on its own line means the registration board is up.
            c.WaitFor(Zhuce + "Enter\n");
            // The board's own checks: name length, password length, the two passwords, letters and digits only.
            c.Run("type " + Zhuce + "Name bob");
            c.Run("type " + Zhuce + "Password abc");
            c.Run("type " + Zhuce + "RePassword abd");
            c.Run("click " + Zhuce + "Enter");
            // All three warnings appear after one press: each check runs and shows its own result.
            string s = c.WaitFor(Zhuce + "Warnings/RePassword label=\"The two passwords differ\"");
            Assert.Contains(Zhuce + "Warnings/Name label=\"The account name must be 6 to 16 letters or digits\"", s);
            Assert.Contains(Zhuce + "Warnings/Password label=\"The password must be 6 to 16 characters\"", s);
            c.Run("type " + Zhuce + "Name 新玩家abc");
            c.Run("type " + Zhuce + "Password abcdef");
            c.Run("type " + Zhuce + "RePassword abcdef");
            c.Run("click " + Zhuce + "Enter");
            s = c.WaitFor(Zhuce + "Warnings/Name label=\"The account name cannot hold Chinese characters\"");
            // The RePassword warning from the first round is cleared once the passwords match.
            Assert.Contains(Zhuce + "Warnings/RePassword label=\"\"", s);
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("] <- 6 {"));
            // Billing register (6): a refusal code shows its message, then "8" is success.
            c.Run("type " + Zhuce + "Name newbie1");
            c.Run("click " + Zhuce + "Enter");
            // The request carries the prefixed account name and the password typed on the board.
            Assert.Contains("\"account\":\"PC___BPnewbie1\",\"pwd\":\"abcdef\"", c.WaitForServer("] <- 6 {"));
            string[][] codes =
            {
                new[] { "4", "The account name is not allowed" }, new[] { "10", "The name cannot be empty" },
                new[] { "11", "Registration failed" },
            };
            for (int i = 0; i < codes.Length; i++)
            {
                c.Server.Push("billing {\"_msg_id\":\"6\",\"login_code\":\"" + codes[i][0] + "\"}");
                WaitForToast(c, "label=\"" + codes[i][1] + "\"");
                c.Run("click " + Zhuce + "Enter");
                // Each retry is one more register request, and the first was already logged, hence
                // i + 2.
                c.WaitForServerCount("] <- 6 {", i + 2);
            }
            // Code 8 closes the registration board and fills the login board with the new account
            // and password.
            c.Server.Push("billing {\"_msg_id\":\"6\",\"login_code\":\"8\",\"md5_str\":\"0\",\"gid\":\"1\"}");
            s = c.WaitFor(Login + "Denglu/Name input=\"newbie1\"");
            Assert.Contains(Login + "Denglu/Password input=\"abcdef\"", s);
            Assert.Contains(ClientSession.Anchor + "ZhuceBroad(Clone) (inactive)", s);
            // The new account logs in: pick a server, the board asks for its last server, the player presses Start.
            c.Run("click " + Login + "Denglu/Server");
            c.WaitFor(List + "Server0_0/Label label=\"Dawn\"");
            c.Run("click " + List + "Server0_0");
            // Picking a server sends message 245 with the new account at once, since the fields
            // are already filled.
            c.WaitForServer("<- 245 {\"_msg_id\":\"245\",\"account\":\"PC___BPnewbie1\"}");
            c.WaitFor(Login + "Denglu/Server/Label label=\"Jade\"");
            c.Run("click " + Login + "Denglu/Start");
            Assert.Contains("\"account\":\"PC___BPnewbie1\",\"pwd\":\"abcdef\"", c.WaitForServer("] <- 2 {"));
            Assert.Empty(c.Errors);
        }
    }
}
