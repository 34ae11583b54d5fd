using Xunit;

// Job 42: the mail box. Mails arrive as 909 (the job's script sends two once the scene is loaded); the HUD counts the
// unread ones; the HUD's mail button opens the box; a row's click shows the mail and says it was read (914); the take
// button asks for its items (915/916); a row's delete button deletes it (912/0x391), asking first for an unread mail or
// one that still holds items.
public class Job42MailTests
{
    const string MailButton = ClientSession.Anchor + "MainBroad(Clone)/M_top/t_r_but/Button(Email)";
    const string Box = ClientSession.Anchor + "MailBoxBoard(Clone)/showableBoard/";
    const string Rows = "MailBoxBoard(Clone)/showableBoard/listItemAnchor/";
    const string Unread = "MainBroad(Clone)/M_top/t_r_but/Notice/Label label=\"";

    static ClientSession OpenBox()
    {
        ClientSession c = new ClientSession("job42_mail.txt");
        c.LoginToHud();
        // Waits for the script's second mail, 42002, before counting.
        c.WaitForServer("-> 909 long:42002");
        // One of the two mails comes already read.
        c.WaitFor(Unread + "1\"");
        c.Run("click " + MailButton);
        c.WaitFor(Rows + "1/subject label=\"Notice\"");
        return c;
    }

    [Fact]
    public void TheBoxListsTheMailsShowsOneAndTakesItsItems()
    {
        using (ClientSession c = OpenBox())
        {
            string screen = c.Run("show");
            Assert.Contains(Rows + "0/sender label=\"System\"", screen);
            Assert.Contains(Rows + "0/days label=\"7 days left\"", screen);
            // The sprite object keeps its name, but its sprite shows the state: "(1)" for the
            // unread 42001, "(2)" for the read 42002.
            Assert.Contains(Rows + "0/Sprite (xinfeng (1)) sprite=xinfeng (1)", screen);
            Assert.Contains(Rows + "1/Sprite (xinfeng (1)) sprite=xinfeng (2)", screen);
            Assert.Contains("showableBoard/curByTotalPage label=\"1/1\"", screen);

            c.Run("click " + Box + "listItemAnchor/0/highlight");
            c.WaitForServer("<- 914 long:42001");
            screen = c.WaitFor("showableBoard/content label=\"Welcome to the town, hero.\"");
            Assert.Contains("showableBoard/detailItems0/name label=\"Iron OreX2\"", screen);
            Assert.Contains("showableBoard/exp label=\"100\"", screen);
            Assert.Contains("showableBoard/golden label=\"500\"", screen);
            // Reading the only unread mail empties the HUD's count.
            Assert.Contains(Unread + "\"", screen);

            c.Run("click " + Box + "takenButton");
            c.WaitForServer("<- 915 long:42001");
            // Taken items leave the mail's item row empty.
            c.WaitFor("showableBoard/detailItems0/name label=\"\"");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ANewMailJoinsTheOpenBoxAndDeletingAsksFirstForAnUnreadOne()
    {
        using (ClientSession c = OpenBox())
        {
            c.Server.Push("send 909 long:42003 long:10001 byte:0 string:Shop string:Receipt string:\"Thank you.\" int:0 int:0 int:7200 int:0");
            c.WaitFor(Rows + "2/subject label=\"Receipt\"");
            // 2 unread: 42001, never opened here, and the new receipt.
            c.WaitFor(Unread + "2\"");

            // The read notice without items goes at once.
            c.Run("click " + Box + "listItemAnchor/1/delete");
            // Row 1 is 42002, read and without items, so it goes without asking.
            c.WaitForServer("<- 912 long:42002");
            // Deleting row 1 moves the receipt up to it.
            c.WaitFor(Rows + "1/subject label=\"Receipt\"");

            // The unread receipt asks first; cancel keeps it, OK deletes it.
            c.Run("click " + Box + "listItemAnchor/1/delete");
            c.WaitFor("MailBoxBoard(Clone)/confirmPanel/WarningText label=\"This mail is unread. Delete it?\"");
            c.Run("click " + ClientSession.Anchor + "MailBoxBoard(Clone)/confirmPanel/Cancel");
            c.WaitFor("MailBoxBoard(Clone)/confirmPanel (inactive)");
            // Cancel sent nothing: still only the first 912.
            c.WaitForServerCount("<- 912 ", 1);
            c.Run("click " + Box + "listItemAnchor/1/delete");
            c.Run("click " + ClientSession.Anchor + "MailBoxBoard(Clone)/confirmPanel/Ok");
            c.WaitForServer("<- 912 long:42003");

            // A refused delete says so and keeps the mail.
            c.Server.Push("send 913 long:42003 byte:0");
            c.WaitFor("label=\"The mail could not be deleted\"");
            // The mail keeps its row.
            Assert.Contains(Rows + "1/subject label=\"Receipt\"", c.Run("show"));
            Assert.Empty(c.Errors);
        }
    }
}
