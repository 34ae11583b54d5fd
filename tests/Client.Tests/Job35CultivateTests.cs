using System.Linq;
using Xunit;

// Job 35: soul dual cultivation, opened by the cultivator (T40ShuangXiu; the NPC and the quest leading to him are job
// 47's rows): the fairy refresh (840 -> 205), the begin (847 -> 847, 204), the Space-key bar, its end (843) and the
// prize (845 -> 208, 207, 206).
public class Job35CultivateTests
{
	const string Board = ClientSession.Anchor + "CultivateBroad(Clone)/";

	// The quest tracker's goal walks the player to the cultivator, who opens the board.
	static void OpenBoard(ClientSession c)
	{
		c.LoginToHud();
		string screen = c.WaitFor("ZhuizongBroad(Clone)/a0-47040");
		// Only the slot's own line is taken (nothing after "a0-47040" holds a "/"), so the click
		// goes to the slot and not to one of its children.
		string slot = screen.Split('\n').First(l => l.Contains("ZhuizongBroad(Clone)/a0-47040") && !l.Substring(l.IndexOf("a0-47040")).Contains("/"));
		c.Run("click " + slot + "/m_GoalPivot");
		// A count of 3 means the board has opened. The prize later brings it to 2.
		c.WaitFor(Board + "m_RemainLabel label=\"3\"");
	}

	[Fact]
	public void ThePlayerCultivatesWithAFairyAndTakesThePrize()
	{
		using (ClientSession c = new ClientSession("job35_cultivate.txt"))
		{
			OpenBoard(c);
			Assert.Contains(Board + "Begin/Refresh Button/Background sprite=free1", c.Run("show"));
			c.Run("click " + Board + "Begin/Refresh Button");
			c.WaitForServer("<- 840 byte:0");
			c.WaitFor(Board + "m_ModelSprite sprite=nv3");

			c.Run("click " + Board + "Begin/Start Button");
			c.WaitForServer("<- 847 byte:0");
			c.WaitFor(Board + "Doing/Slider slider=0");
			// Space fills the bar (0.07 a press) faster than it drains (0.01 every 0.05 s).
			for (int i = 0; i < 40 && !c.Server.Log.Any(l => l.Contains("<- 843 ")); i++)
			{
				// The loop stops as soon as the server has logged 843, so no press follows the
				// end. 40 presses cap a bar that never fills.
				c.Run("key Space");
			}
			c.WaitForServer("<- 843 byte:0");
			// The trailing newline matches only the active button, since an inactive one shows "
			// (inactive)" after its path.
			c.WaitFor(Board + "Finish/Box Button\n");
			c.Run("click " + Board + "Finish/Box Button");
			c.WaitForServer("<- 845 byte:0");
			c.WaitFor("label=\"Exp +400\"");
			c.WaitFor(Board + "m_RemainLabel label=\"2\"");
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void SummoningNuwaNeedsIngotsAndRefusalsShowTheirMessages()
	{
		using (ClientSession c = new ClientSession("job35_cultivate.txt"))
		{
			OpenBoard(c);
			// Nuwa costs 150 ingots (globalconf ShuangXiuVocation); confirming with none offers a recharge.
			c.Run("click " + Board + "Begin/Call Button");
			c.WaitFor("Label(noticeCenter) label=\"是否花费[FFFF00]150元宝[-]召唤女娲\"");
			c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(cancel)");
			c.WaitFor("Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
			// Cancelling the recharge offer summons nothing.
			Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 844 "));

			// The refresh reply with result 1 is a refusal.
			c.Server.Push("send 205 byte:1 int:3 int:1");
			c.WaitFor("label=\"No refresh left today\"");
			// No cultivation left: the begin reply 1 says so and the count drops to 0.
			c.Server.Push("send 847 byte:1");
			c.WaitFor("label=\"No cultivation left today\"");
			c.WaitFor(Board + "m_RemainLabel label=\"0\"");
			Assert.Empty(c.Errors);
		}
	}
}
