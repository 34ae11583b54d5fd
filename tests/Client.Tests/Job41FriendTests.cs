using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

// Job 41: friends and private chat. The HUD's friend button opens the friend panel, which asks for the list (448);
// a row opens the private chat window (111 out and in); adding by name asks first and sends 121; fast add (109) lists
// players to befriend (110); a request from another (121 type 0) waits behind the HUD's request button; a friend's
// line while the window is closed waits behind the small chat bubble on the HUD.
public class Job41FriendTests
{
    const string FriendButton = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(6friend)";
    const string Board = ClientSession.Anchor + "FriendBroad(Clone)/";
    const string Hud = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/";

    static ClientSession OpenFriends()
    {
        ClientSession c = new ClientSession("job41_friends.txt");
        c.LoginToHud();
        c.Run("click " + FriendButton);
        c.WaitForServer("<- 448 long:10001");
        // 2 friends of at most 100.
        c.WaitFor("FriendPanel/Count label=\"2/100\"");
        return c;
    }

    // The chat window writes each line a character a label: the lines as read, in order.
    static string[] ChatLines(string screen)
    {
        // Group 1 is the record, group 2 one character, group 3 a sender's name in cyan. Records
        // keep the order they first appear in. A name becomes "name: ", so record "hero" + "h",
        // "i" reads "hero: hi".
        return Regex.Matches(screen, @"panelObj/ViewChatRecord(\d+)/\d+(?:char-.*?/Label label=""(.)""|name/Label label=""\[00FFFF\](\w+)\[-\])")
            .Cast<Match>().GroupBy(m => m.Groups[1].Value)
            .Select(g => string.Concat(g.Select(m => m.Groups[3].Success ? m.Groups[3].Value + ": " : m.Groups[2].Value)))
            .ToArray();
    }

    [Fact]
    public void TheFriendListOpensAPrivateChatThatGoesBothWays()
    {
        using (ClientSession c = OpenFriends())
        {
            string screen = c.Run("show");
            Assert.Contains("FriendPanel/FriendList/bob/m_NameLabel label=\"bob\"", screen);
            Assert.Contains("FriendPanel/FriendList/carol/m_LevelLabel label=\"30\"", screen);

            c.Run("click " + Board + "FriendPanel/FriendList/bob");
            c.WaitFor("ChatWindow/Title label=\"Chat with bob\"");
            c.Run("type " + Board + "ChatWindow/Input hello bob");
            c.Run("key Return");
            Assert.Contains("string:\"hello bob\"", c.WaitForServer("<- 111 "));
            // The second record is bob's answer from the script.
            c.WaitFor("ViewChatRecord2/");
            c.Run("wait 0.2");
            // An empty line is not sent: the window says so.
            c.Run("click " + Board + "ChatWindow/Send Button");
            c.WaitFor("ViewChatRecord3/");
            // The empty-line notice is itself a line of the window, after bob's answer.
            Assert.Equal(new[] { "hero: hello bob", "bob: hi hero, good to see you", "Type something to send" }, ChatLines(c.Run("show")));
            // Still one 111: the empty line went nowhere.
            c.WaitForServerCount("<- 111 ", 1);

            // A line to an offline friend says they will read it later.
            c.Run("click " + Board + "ChatWindow/Close Button");
            c.Run("click " + Board + "FriendPanel/FriendList/carol");
            c.WaitFor("ChatWindow/Title label=\"Chat with carol\"");
            c.Run("type " + Board + "ChatWindow/Input see you");
            c.Run("key Return");
            c.WaitForServerCount("<- 111 ", 2);
            // The offline notice is appended as the window's last line.
            Assert.Contains("Your friend is offline and will read it later", ChatLines(c.WaitFor("ViewChatRecord2/")).Last());
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void AddingAFriendByNameAsksFirstAndTheAnswerShows()
    {
        using (ClientSession c = OpenFriends())
        {
            c.Run("click " + Board + "FriendPanel/AddFrd Button");
            c.Run("click " + Board + "AddFriend/Add Button");
            // An empty name is refused before any confirmation.
            c.WaitFor("AddFriend/Warn Label label=\"Type a name\"");
            c.Run("type " + Board + "AddFriend/Input Label hero");
            c.Run("click " + Board + "AddFriend/Add Button");
            // The player's own name is refused on the board.
            c.WaitFor("AddFriend/Warn Label label=\"You cannot add yourself\"");
            c.Run("type " + Board + "AddFriend/Input Label dave");
            c.Run("click " + Board + "AddFriend/Add Button");
            c.WaitFor("NoticeUI(Clone)/Label label=\"Add dave as a friend?\"");
            // Nothing is sent until the confirmation is answered.
            c.WaitForServerCount("<- 121 ", 0);
            c.Run("click " + Board + "NoticeUI(Clone)/Yes Button");
            // Type 0 with 0: a request.
            c.WaitForServer("<- 121 string:dave short:0 short:0");
            // The accepted request makes 2 friends 3.
            string screen = c.WaitFor("FriendPanel/Count label=\"3/100\"");
            Assert.Contains("label=\"dave accepted your friend request\"", screen);
            Assert.Contains("FriendPanel/FriendList/dave/m_NameLabel label=\"dave\"", screen);
            // The confirmation closes once answered.
            Assert.DoesNotContain("NoticeUI(Clone)", c.Run("show"));

            // The answer to a request: dave again is a friend already; a refusal code says why.
            c.Run("click " + Board + "FriendPanel/AddFrd Button");
            c.Run("type " + Board + "AddFriend/Input Label dave");
            c.Run("click " + Board + "AddFriend/Add Button");
            // dave is on the list now, so the board refuses him.
            c.WaitFor("label=\"Already your friend\"");
            // The answer codes 6 and 8 each have their own message.
            c.Server.Push("send 121 string:zed short:6 short:1");
            c.WaitFor("label=\"zed has no room for more friends\"");
            c.Server.Push("send 121 string:yan short:8");
            c.WaitFor("label=\"yan does not exist or is offline\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void FastAddListsPlayersAndAnotherPlayersRequestWaitsBehindTheHudButton()
    {
        using (ClientSession c = OpenFriends())
        {
            c.Run("click " + Board + "FriendPanel/Button(yijiantianjia)");
            c.WaitForServer("<- 109 byte:1");
            string screen = c.WaitFor("LineListObj/Line1/m_lblName label=\"frank\"");
            Assert.Contains("LineListObj/Line0/m_lblName label=\"erin\"", screen);
            Assert.Contains("LineListObj/Line1/m_lblLevel label=\"22\"", screen);
            c.Run("click " + Board + "FastAddPanel/LineListObj/Line0/Button");
            c.WaitFor("NoticeUI(Clone)/Label label=\"Add erin as a friend?\"");
            // No sends nothing: the count checked at the end includes only hank's reply.
            c.Run("click " + Board + "NoticeUI(Clone)/No Button");
            c.Run("click " + Board + "FastAddPanel/Close Button");

            // hank asks to be our friend (121 type 0: name, type, 0, sex, class, level).
            c.Server.Push("send 121 string:hank short:0 short:0 short:1 short:2 short:20");
            c.WaitFor("plane/Button(you)");
            // The request button shows while a request waits.
            Assert.DoesNotContain("plane/Button(you) (inactive)", c.Run("show"));
            c.Run("click " + Hud + "Button(you)");
            c.WaitFor("LineListObj/Line0/m_lblName label=\"hank\"");
            c.Run("click " + Board + "FastAddPanel/LineListObj/Line0/Button");
            // Type 4 answers hank's request.
            c.WaitForServer("<- 121 string:hank short:4");
            // One 121 in all: the refused erin sent none.
            c.WaitForServerCount("<- 121 ", 1);
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ALineWhileTheChatIsClosedWaitsBehindTheHudBubble()
    {
        using (ClientSession c = new ClientSession("job41_friends.txt"))
        {
            c.LoginToHud();
            c.Server.Push("send 111 string:gina string:\"are you there?\"");
            // The bubble counts the one unread line.
            c.WaitFor("plane/MinChatWindow/Bubble/m_CountLabel label=\"1\"");
            c.Run("click " + Hud + "MinChatWindow/Bubble");
            string screen = c.WaitFor("ChatWindow/Title label=\"Chat with gina\"");
            Assert.Equal(new[] { "gina: are you there?" }, ChatLines(screen));
            // Opening the chat hides the bubble.
            Assert.Contains("plane/MinChatWindow/Bubble (inactive)", screen);
            Assert.Empty(c.Errors);
        }
    }
}
