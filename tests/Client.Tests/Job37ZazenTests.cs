/*
 * Checks the offline meditation reward board, shown once the login announcement is closed, and the
 * HUD meditation button. ToRewardChoice brings each test to the reward choice. From there a test
 * picks a choice and presses OK, or has the server push replies and a meditating clone, then
 * checks the messages and counts 1034 requests in the server log.
 */
using System.Linq;
using Xunit;

// Job 37: meditation (MainButton "But(3dazuo)" -> 942, the clones 943) and the offline meditation reward (1033 shown
// once the announcement closes, the choice 1034 -> 1035).
public class Job37ZazenTests
{
	const string Tip = ClientSession.Anchor + "RestTipBroad(Clone)/";
	const string Dazuo = ClientSession.Anchor + "MainBroad(Clone)/M_top/Top/But(3dazuo)";

	static void ToRewardChoice(ClientSession c)
	{
		c.LoginToHud();
		c.WaitFor(ClientSession.Anchor + "AnouncementBoard(Clone)/m_Text label=\"2014-01-01\\nMeditate by the pond for double exp.");
		c.Run("click " + ClientSession.Anchor + "AnouncementBoard(Clone)/m_OK");
		c.WaitFor(Tip + "Tip3 label=\"[ffffff]Offline meditation earned [00EA00]5000 spirit\"");
	}

	[Fact]
	public void ThePlayerTakesTheOfflineRewardAndMeditates()
	{
		using (ClientSession c = new ClientSession("job37_zazen.txt"))
		{
			ToRewardChoice(c);
			string s = c.Run("show");
			Assert.Contains(Tip + "Tip2 label=\"Pay [00EA00]100[ff0000] ingots[ffffff] for 5000 spirit\"", s);

			// 100 ingots with 5 in hand: the board offers a recharge and sends nothing.
			c.Run("click " + Tip + "Choice2");
			c.Run("click " + Tip + "Button(ok)");
			c.WaitFor("Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
			c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(cancel)");
			// Choice1 sends 1034 with 1 and closes the board. A count of one shows the refused
			// Choice2 sent nothing.
			c.Run("click " + Tip + "Choice1");
			c.Run("click " + Tip + "Button(ok)");
			c.WaitForServer("<- 1034 byte:1");
			c.WaitFor(ClientSession.Anchor + "RestTipBroad(Clone) (inactive)");
			Assert.Equal(1, c.Server.Log.Count(l => l.Contains("<- 1034 ")));

			c.Run("click " + Dazuo);
			// Meditating sends 942 with 0, shows the clone Lily and hides the button.
			c.WaitForServer("<- 942 int:0");
			s = c.WaitFor("BloodBarBoard(Clone)/Lily/Name label=\"Lily\"");
			Assert.Contains(Dazuo + " (inactive)", s);
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void RefusalsShowTheirMessages()
	{
		using (ClientSession c = new ClientSession("job37_zazen.txt"))
		{
			ToRewardChoice(c);
			c.Server.Push("send 1035 byte:2");
			c.WaitFor("label=\"The reward could not be taken\"");
			// The free choice just closes the board.
			c.Run("click " + Tip + "Choice0");
			c.Run("click " + Tip + "Button(ok)");
			c.WaitFor(ClientSession.Anchor + "RestTipBroad(Clone) (inactive)");
			Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 1034 "));

			// A meditating clone where the player stands: no sitting down there.
			c.Server.Push("send 943 int:1 byte:0 byte:1 string:Rose int:51200 int:51200 int:0 int:0 int:20 int:0 int:0 int:0 int:0 int:0 int:0 int:0 byte:0 int:0");
			c.WaitFor("BloodBarBoard(Clone)/Rose/Name label=\"Rose\"");
			// With a clone on the player's spot, the button refuses locally and 942 is never sent.
			c.Run("click " + Dazuo);
			c.WaitFor("label=\"Someone already meditates here\"");
			Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 942 "));
			// A 942 reply with code 1 shows the mat message.
			c.Server.Push("send 942 byte:1");
			c.WaitFor("label=\"You need a meditation mat\"");
			Assert.Empty(c.Errors);
		}
	}
}
