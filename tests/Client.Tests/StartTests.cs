using Xunit;

// Job 1 and the start (issue 4): from GameClient through localcfg, clientcfg, billing 241 and 1 and the table bundle
// to the login board, as the Player starts the client.
public class StartTests
{
    [Fact]
    public void TheClientStartsToTheLoginBoardWithItsFieldsAndTheServerList()
    {
        using (ClientSession client = new ClientSession())
        {
            string screen = client.WaitFor("LoginBroad(Clone)/Denglu/Name input=");
            Assert.Contains("Denglu/Password input=", screen);
            client.Run("click UIRoot/Camera/Anchor/LoginBroad(Clone)/Denglu/Server");
            screen = client.WaitFor("Tuijian Button/Label label=\"Test Server\"");
            Assert.Contains("Choose a server", screen);
            Assert.Contains("<- 19", string.Join("\n", client.Server.Log));
            Assert.Empty(client.Errors);
        }
    }

    [Fact]
    public void AServerVersionNewerThanTheClientsShowsTheUpdatePopupInstead()
    {
        using (ClientSession client = new ClientSession("newer_version.txt"))
        {
            string screen = client.WaitFor("Popbox1Broad(Clone)/Label(noticeCenter) label=\"您的版本过低");
            Assert.DoesNotContain("LoginBroad", screen);
        }
    }
}
