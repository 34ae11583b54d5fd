using System.Linq;
using Xunit;

// Job 60: the operational (yun-ying) events. On a shared map at level 12 (the HUD's events button needs 10: globalconf
// yunyinghuodonganniu) the server sends the events (972) and their states (974); the events button (But(3huodong))
// opens the board, which asks for the states again (973) and shows the first event; a done stage's prize is taken
// (975/976), one not reached yet says how to reach it.
public class Job60EventsTests
{
	const string Board = ClientSession.Anchor + "ActivityYYNewBoard(Clone)/";
	const string Shown = "ActivityYYNewBoard(Clone)/";

	static ClientSession OpenBoard()
	{
		ClientSession c = new ClientSession("job60_events.txt");
		c.LoginToHud();
		// The button is clicked only after the states (974) have gone out.
		c.WaitForServer("-> 974 ");
		c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_top/Top/But(3huodong)");
		// Opening the board asks for the states again, even though they have just come.
		c.WaitForServer("<- 973 ");
		c.WaitFor(Shown + "Top/Title0/Label label=\"Level Rush\"");
		return c;
	}

	[Fact]
	public void ThePlayerTakesTheLevelPrizeAndIsShownTheNext()
	{
		using (ClientSession c = OpenBoard())
		{
			string s = c.Run("show");
			Assert.Contains(Shown + "Top/Title1/Label label=\"Daily Top-up\"", s);
			Assert.Contains(Shown + "Desc label=\"Reach the levels for prizes.\"", s);
			Assert.Contains(Shown + "Remain/Slider/Label label=\"3 days left\"", s);
			Assert.Contains(Shown + "Prize/Label label=\"Reach level 10\"", s);
			Assert.Contains(Shown + "Prize/Items/Item0/m_NameLabel label=\"[00EA00]Event Chest\"", s);

			c.Run("click " + Board + "Prize/Button");
			// Only a stage that is done sends 975, with the event's id 60101.
			c.WaitForServer("<- 975 int:60101 byte:0");
			c.WaitFor("label=\"Reward received\"");
			// Once the prize is taken, the board moves on to the next stage, level 20.
			s = c.WaitFor(Shown + "Prize/Label label=\"Reach level 20\"");
			Assert.Contains(Shown + "Prize/Items/Item0/m_NameLabel label=\"[00EA00]Jade Token\"", s);
			Assert.Contains(Shown + "Prize/Items/Item0/m_countLabel label=\"2\"", s);

			// Level 20 is not reached: nothing is asked, the board offers the world map.
			c.Run("click " + Board + "Prize/Button");
			c.WaitFor("Label(noticeCenter) label=\"Level up to take this prize. Open the world map?\"");
			// Besides the offer, the button reads "Not reached yet".
			Assert.Contains("label=\"Not reached yet\"", c.Run("show"));
			c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(cancel)");
			c.WaitFor(ClientSession.Anchor + "WorldMapBroad(Clone)\n");
			// Only the first click reached the server; the second asked nothing.
			Assert.Equal(1, c.Server.Log.Count(l => l.Contains("<- 975 ")));
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void TheTopUpEventShowsItsStepsAndARefusalSaysSo()
	{
		using (ClientSession c = OpenBoard())
		{
			c.Run("click " + Board + "Top/Title1");
			string s = c.WaitFor(Shown + "Desc label=\"Top up on more days for prizes.\"");
			Assert.Contains(Shown + "Recharge/Step0/Desc label=\"Top up on 1 days\"", s);
			Assert.Contains(Shown + "Recharge/Step2/Desc label=\"Top up on 5 days\"", s);
			Assert.Contains(Shown + "Recharge/Day label=\"3\"", s);
			// The level panel is hidden on the top-up tab.
			Assert.Contains(Shown + "Levelup (inactive)", s);

			// 2 days of 3: not done, the board offers the top-up.
			c.Run("click " + Board + "Prize/Button");
			c.WaitFor("Label(noticeCenter) label=\"Top up to take this prize. Open top-up?\"");
			// On the top-up offer, Button(leftOk) is the choice pressed.
			c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(leftOk)");

			// The refusal is pushed without a 975, so only its message is tested.
			c.Server.Push("send 976 int:60101 byte:0 byte:0");
			c.WaitFor("label=\"The reward could not be taken\"");
			c.Run("click " + Board + "Close");
			c.WaitFor(ClientSession.Anchor + "ActivityYYNewBoard(Clone) (inactive)");
			Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 975 "));
			Assert.Empty(c.Errors);
		}
	}
}
