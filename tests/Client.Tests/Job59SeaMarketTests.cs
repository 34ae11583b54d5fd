using System.Linq;
using Xunit;

// Job 59: the ding-hai-shen-zhen sea-market event. The server sends the stages (1145) and their states (1147) and the
// player enters a shared map, where the HUD shows the event's button (But(dinghaishenzhen)); the board shows each
// needle's price, the event's dates and text, and each stage's rewards; buying a needle asks the server (1146).
public class Job59SeaMarketTests
{
	const string Button = ClientSession.Anchor + "MainBroad(Clone)/M_top/Top/But(dinghaishenzhen)";
	const string Board = ClientSession.Anchor + "DingHaiShenZhenBroad(Clone)/";
	const string Shown = "DingHaiShenZhenBroad(Clone)/";

	static ClientSession OpenBoard()
	{
		ClientSession c = new ClientSession("job59_seamarket.txt");
		c.LoginToHud();
		c.Run("click " + Button);
		// Group0's price shows that the script's stages have reached the board.
		c.WaitFor(Shown + "ActivityInfoPanel/Group0/Cost label=\"100\"");
		return c;
	}

	[Fact]
	public void ThePlayerBuysANeedleAndSeesTheRewards()
	{
		using (ClientSession c = OpenBoard())
		{
			string s = c.Run("show");
			Assert.Contains(Shown + "ActivityInfoPanel/Group2/Cost label=\"500\"", s);
			Assert.Contains(Shown + "ActivityInfoPanel/ActivityInfo/TimeLabel label=\"Event time: 2014-01-01 to 2014-01-07\"", s);
			Assert.Contains(Shown + "ActivityInfoPanel/ActivityInfo/InfoLabel label=\"Calm the sea and its market opens.\"", s);

			// 500 ingots with 150 in hand: the board offers a recharge and asks nothing.
			c.Run("click " + Board + "ActivityInfoPanel/Group2/TakenButton");
			// The price is 500 ingots and the player holds 150.
			c.WaitFor("Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
			c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(cancel)");
			// Nothing may be asked of the server before the player can pay.
			Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 1146 "));

			c.Run("click " + Board + "ActivityInfoPanel/Group0/TakenButton");
			c.WaitForServer("<- 1146 byte:1");
			c.WaitFor("label=\"Bought\"");

			// The second stage of the first needle: 2 Sea Pearls and a Red Coral.
			c.Run("click " + Board + "ActivityInfoPanel/ActivityInfo/ViewAwardButton");
			c.Run("click " + Board + "AwardInfoPanel/Tags/Tag0");
			// Waiting for the tab's sprite makes sure the click is in before the items are read.
			s = c.WaitFor(Shown + "AwardInfoPanel/Tags/Tag0/Background sprite=tag2");
			Assert.Contains(Shown + "AwardInfoPanel/Stage1/Item0/m_NameLabel label=\"[00EA00]Sea Pearl\"", s);
			Assert.Contains(Shown + "AwardInfoPanel/Stage1/Item0/m_countLabel label=\"2\"", s);
			// A regex, since only the name is checked and not the colour tag.
			Assert.Matches("Stage1/Item1/m_NameLabel label=\"\\[\\w+\\]Red Coral\"", s);
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void TheStagesGoByTheirTitlesAndRefusalsShowTheirMessages()
	{
		using (ClientSession c = new ClientSession("job59_seamarket.txt"))
		{
			c.LoginToHud();
			// The needle's title (dictionary 10591-10593), not the order sent, gives its place on the board.
			c.Server.Push("send 1145 int:3 " + Stage(59203, "Dragon Needle", 900) + " " + Stage(59201, "Silver Needle", 300) + " "
				+ Stage(59202, "Gold Needle", 600));
			// Waiting for the 1145 to go out makes the board open only after the new stages are
			// in.
			c.WaitForServer("-> 1145 int:3 int:59203 ");
			c.Run("click " + Button);
			string s = c.WaitFor(Shown + "ActivityInfoPanel/Group0/Cost label=\"300\"");
			Assert.Contains(Shown + "ActivityInfoPanel/Group1/Cost label=\"600\"", s);
			Assert.Contains(Shown + "ActivityInfoPanel/Group2/Cost label=\"900\"", s);

			// The refusals are pushed with no purchase made; each one only shows its message.
			c.Server.Push("send 1146 byte:2");
			c.WaitFor("label=\"You have already bought this\"");
			c.Server.Push("send 1146 byte:3");
			c.WaitFor("label=\"The sea is calm now: no need to buy, just explore during the event\"");
			Assert.Empty(c.Errors);
		}
	}

	// One stage of 1145: id, special, price type, item, title, dates, text, five rewards with notes, a spare pair,
	// price, a spare string.
	static string Stage(int id, string title, int price)
	{
		return "int:" + id + " int:0 int:1 int:0 string:\"" + title + "\" string:2014-02-01 string:2014-02-07 string:Later "
			+ string.Join(" ", Enumerable.Repeat("string:", 12)) + " string:" + price + " string:";
	}
}
