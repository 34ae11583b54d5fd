using Xunit;

// Job 40: chat. The HUD's chat button opens the chat board; a line typed there goes out as 33 (Return or the send
// button), the server's lines (34) show on the board and the last three on the HUD; "@name text" is private, "/..." a
// GM command (361); the abuse list masks words both ways and a few characters refuse the line.
public class Job40ChatTests
{
    const string ChatButton = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/Chat/Button(Chat)";
    const string HudLine = "MainBroad(Clone)/M_center/bottom/plane/Chat/Label label=\"";
    const string Board = ClientSession.Anchor + "MChatBroad(Clone)/";
    const string Input = Board + "m_input";

    static ClientSession OpenChat()
    {
        ClientSession c = new ClientSession("job40_chat.txt");
        c.LoginToHud();
        c.Run("click " + ChatButton);
        c.WaitFor("MChatBroad(Clone)/m_input");
        return c;
    }

    [Fact]
    public void ALineSaidOnTheBoardComesBackOnTheBoardAndTheHud()
    {
        using (ClientSession c = OpenChat())
        {
            c.Run("type " + Input + " hello all");
            c.Run("key Return");
            Assert.Contains("string:hero byte:0 string:\"hello all\"", c.WaitForServer("<- 33 "));
            string screen = c.WaitFor("label=\"[World]hero:hello all\"");
            Assert.Contains(HudLine + "\\n\\n[FFFFFF][World]hero:hello all[-]\"", screen);
            Assert.Contains("MChatBroad(Clone)/m_input label=\"\" input=\"\"", screen);

            // "@bob ..." goes to bob alone (channel 4) whatever the channel, here through the send button;
            // the input keeps "@bob " for the next line.
            c.Run("type " + Input + " @bob hi bob");
            c.Run("click " + Board + "Anchor/Send");
            Assert.Contains("short:4 string:hero", c.WaitForServer("\"hi bob\""));
            Assert.Contains("MChatBroad(Clone)/m_input label=\"@bob \" input=\"@bob \"", c.WaitFor("input=\"@bob \""));
            // bob answers (34).
            screen = c.WaitFor("label=\"[Private]bob says:hi hero\"");
            Assert.Contains("[FF00FF][Private]bob says: hi hero[-]\"", screen);
            // A broadcast (33: sender, channel, two flags, receiver, then the names and the line) shows its sender.
            c.Server.Push("send 33 long:1 short:5 short:0 short:0 long:0 string:GM string: string:\"gates open at noon\"");
            c.Run("click " + Board + "Anchor/Tags/system btn");
            c.WaitFor("label=\"[Rumour]GMgates open at noon\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void TheAbuseListMasksWordsBothWaysAndSomeCharactersOrNothingRefuseTheLine()
    {
        using (ClientSession c = OpenChat())
        {
            c.Run("type " + Input + " Hello SHIT");
            c.Run("key Return");
            c.WaitForServer("<- 33 long:0 short:0 string:hero byte:0 string:\"Hello ****\"");
            c.Server.Push("send 34 long:10002 long:0 short:0 string:bob string: string:\"no shit, hero\"");
            c.WaitFor("label=\"[World]bob:no ****, hero\"");

            c.Run("type " + Input + " look [here]");
            c.Run("key Return");
            string screen = c.WaitFor("label=\"The line holds a character chat refuses\"");
            Assert.Contains("m_input label=\"look [here]\" input=\"look [here]\"", screen);
            c.Run("type " + Input + "    ");
            c.Run("key Return");
            c.WaitFor("label=\"Type something to say\"");
            c.Run("type " + Input + " @hero me");
            c.Run("key Return");
            c.WaitFor("label=\"You cannot tell yourself\"");
            c.WaitForServerCount("<- 33 ", 1);
            Assert.Empty(c.Errors);
        }
    }

    // The GM command keeps one space between words. A shared item's link (*/name{guid}*/) shows as the item's name.
    [Fact]
    public void AGmCommandGoesAsItsOwnMessageAndSharedItemsShowAsLinks()
    {
        using (ClientSession c = OpenChat())
        {
            c.Run("type " + Input + " /level   10");
            c.Run("key Return");
            c.WaitForServer("<- 361 string:\"/level 10\"");
            c.WaitFor("label=\"[World]GM:level set to 10\"");
            c.WaitForServerCount("<- 33 ", 0);

            c.Server.Push("send 839 long:40001 int:40001 short:3 int:0 int:0 int:0");
            c.Server.Push("send 34 long:10002 long:0 short:0 string:bob string: string:\"look */Bronze Sword{40001}*/\"");
            c.WaitFor("label=\"[World]bob:look [FFFF00]Bronze Sword[-]\"");
            Assert.Empty(c.Errors);
        }
    }
}
