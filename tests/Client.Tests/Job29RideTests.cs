/*
 * These tests open the mount board and check the state of each mount's call button. That button
 * sends a summon (850) when its sprite is "zhaohuan char" and a dismiss (852) when it is "xiuxi
 * char". A second summon while riding is stopped by the client before any request goes out. Server
 * refusals (851) are pushed by hand and checked for their messages.
 */
using Xunit;

// Job 29: mounts (RideBroad): the owned mounts from the player's data and a new one pushed, summoning and dismissing.
public class Job29RideTests
{
    const string Ride = ClientSession.Anchor + "RideBroad(Clone)/";

    static void Click(ClientSession c, string path)
    {
        string r = c.Run("click " + path);
        Assert.DoesNotContain("no active object", r);
        Assert.DoesNotContain("takes no clicks", r);
    }

    static void OpenMounts(ClientSession c)
    {
        c.LoginToHud();
        // The wait for the server's 854 push and the half second keep the board from being opened
        // before the owned mounts are known.
        c.WaitForServer("-> 854 ");
        c.Run("wait 0.5");
        Click(c, ClientSession.Anchor + "MainBroad(Clone)/M_top/Top/Button(0qicheng)");
        // Item2 is the mount pushed after login, so waiting for it means the list is complete
        // before the asserts run.
        c.WaitFor(Ride + "Item2/Label label=\"Cloud Qilin\"");
    }

    [Fact]
    public void AMountIsSummonedAndDismissed()
    {
        using (ClientSession c = new ClientSession("job29_ride.txt"))
        {
            OpenMounts(c);
            string s = c.WaitFor(Ride + "Item0/Label label=\"Red Hare\"");
            Assert.Contains(Ride + "Item1/Label label=\"White Dragon Horse\"", s);
            Assert.Contains(Ride + "Item0/CallButton/Sprite sprite=zhaohuan char", s);
            Assert.Contains("label=\"New mount: Cloud Qilin\"", s);
            Click(c, Ride + "Item0/CallButton");
            c.WaitForServer("<- 850 int:1");
            // The sprite change shows the client now counts the player as riding mount 1.
            c.WaitFor(Ride + "Item0/CallButton/Sprite sprite=xiuxi char");
            // A second mount while riding: refused by the client.
            Click(c, Ride + "Item1/CallButton");
            c.WaitFor("label=\"You are riding already: dismount first\"");
            // The refusal happens on the client side, so no summon request for mount 2 may appear
            // in the log.
            Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 850 int:2"));
            Click(c, Ride + "Item0/CallButton");
            c.WaitForServer("<- 852 int:1");
            c.WaitFor(Ride + "Item0/CallButton/Sprite sprite=zhaohuan char");
            Assert.Empty(c.Errors);
        }
    }

    [Fact]
    public void ARefusedSummonShowsWhyAndKeepsThePlayerOnFoot()
    {
        using (ClientSession c = new ClientSession("job29_ride.txt"))
        {
            OpenMounts(c);
            // Each refusal code carries its own message: code 1 and code 30 are pushed for mount
            // 2.
            c.Server.Push("send 851 byte:1 long:10001 int:2");
            string s = c.WaitFor("label=\"You cannot ride now\"");
            c.Server.Push("send 851 byte:30 long:10001 int:2");
            s = c.WaitFor("label=\"No mount here\"");
            // After both refusals, mount 2's button is still in its call state.
            Assert.Contains(Ride + "Item1/CallButton/Sprite sprite=zhaohuan char", s);
            Assert.Empty(c.Errors);
        }
    }
}
