using Xunit;

// The start (job 1): billing's reply to 1 with a newer version stops it before the tables, at the update popup.
public class StartTests
{
    [Fact]
    public void AServerVersionNewerThanTheClientsShowsTheUpdatePopupInstead()
    {
        using (ClientSession client = new ClientSession("newer_version.txt"))
        {
            // Matched by a prefix of the popup text; no LoginBroad alongside shows the start
            // stopped there.
            string screen = client.WaitFor("Popbox1Broad(Clone)/Label(noticeCenter) label=\"您的版本过低");
            Assert.DoesNotContain("LoginBroad", screen);
        }
    }
}
