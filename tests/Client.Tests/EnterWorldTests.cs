using Xunit;

// Job 3 (and the path of job 2): a new player from the login board through role creation and the gateway to the
// main HUD, with the name, level and life the server's messages carry.
public class EnterWorldTests
{
    [Fact]
    public void ANewPlayerCreatesARoleAndEntersTheTownHud()
    {
        using (ClientSession client = new ClientSession())
        {
            string hud = client.LoginToHud();
            Assert.Contains("MusterBroad(Clone)/head/Label(Level) label=\"1\"", hud);
            Assert.Contains("MusterBroad(Clone)/Label(HP) label=\"100/100\"", hud);
            Assert.Contains("MainBroad(Clone)/M_top/Map/Label label=\"Town\"", hud);
            Assert.Contains("<- 7 string:LiFeng", string.Join("\n", client.Server.Log));
            Assert.Contains("<- 771 long:10001", client.WaitForServer("<- 771"));
            Assert.Empty(client.Errors);
        }
    }
}
