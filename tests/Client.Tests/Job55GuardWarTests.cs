using System.Linq;
using Xunit;

// Job 55: the guard war. The activity hub's city tabs (Check4-6) show each city's guard war page with its time left
// (1109) and state (1126); entering (1110) takes the player to the city's gate (map 2001), where the server's course
// of the war (1113 state, 1114 demons, 1115 score) shows on the scene tip board and its end (1121) sends the player
// back to the great hall (259: scene 0, the hall 8100); the page's ranking shows the top ten (1112) and the player's place (1118), and
// its reward is asked for (1116/1117).
public class Job55GuardWarTests
{
	/// <summary>
	/// Hub and Page carry the anchor for clicks; Shown is the same page's path as the screen lists
	/// it.
	/// </summary>
	const string HubButton = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(7xianyu)";
	const string Hub = ClientSession.Anchor + "GodRegionBoard(Clone)/";
	const string Page = Hub + "Play/GuardWarBroad(Clone)/";
	const string Shown = "GodRegionBoard(Clone)/Play/GuardWarBroad(Clone)/";
	const string Tip = "GuardWarSceneTipBroad(Clone)/";

	static ClientSession Login()
	{
		ClientSession c = new ClientSession("job55_guardwar.txt");
		c.LoginToHud();
		c.WaitForServer("-> 1126 ");
		return c;
	}

	// The hub's button takes clicks once the level-up has opened it; then the city's tab.
	static string OpenCity(ClientSession c, int tab)
	{
		for (int i = 0; i < 50 && c.Run("click " + HubButton).Length > 0; i++)
		{
			c.Run("wait 0.2");
		}
		c.WaitFor("GodRegionBoard(Clone)/Tag/Item/Check" + tab);
		c.Run("click " + Hub + "Tag/Item/Check" + tab);
		return c.WaitFor(Shown + "TipPanel/Start2Label label=\"Demons march on " + (tab == 4 ? "Chang'an" : "Baoxiang"));
	}

	[Fact]
	public void ThePlayerGuardsChangAnAndTakesTheRankingReward()
	{
		using (ClientSession c = Login())
		{
			string s = OpenCity(c, 4);
			Assert.Contains(Shown + "TipPanel/Start1Label label=\"Opens daily at 20:00\"", s);
			c.WaitFor(Shown + "TipPanel/RemainLabel label=\"Time left: 00:09:");

			c.Run("click " + Page + "TipPanel/EnterButton");
			// 2001 is the city's gate map.
			c.WaitForServer("<- 1110 int:2001");
			// The second 771 is the gate's, after the login's.
			c.WaitForServerCount("<- 771 ", 2);
			// At the gate: the war's state (1113), the demons left (1114), the score (1115).
			s = c.WaitFor(Tip + "HurtLabel label=\"1200\"");
			Assert.Contains(Tip + "MonosterLabel label=\"30\"", s);
			Assert.Contains(Tip + "TimeLabel label=\"00:01:", s);
			Assert.Contains(Tip + "HPPanel/CitySprite sprite=shou0", s);

			// The end: the player's rank and the top ten (1118, 1112), then the city is saved (1121) and the player goes
			// back to the hall.
			c.WaitFor("Popbox1Broad(Clone)/Label(noticeCenter) label=\"The city is saved!\"");
			c.Run("click " + ClientSession.Anchor + "Popbox1Broad(Clone)/Button(center)");
			c.WaitForServer("<- 259 int:0 long:0");
			// The third 771 is the hall's, after the gate's.
			c.WaitForServerCount("<- 771 ", 3);

			// The hub is opened again after the move back to the hall.
			OpenCity(c, 4);
			c.Run("click " + Page + "TipPanel/HonourButton");
			s = c.WaitFor(Shown + "HonourPanel/ScrollPanel/GameObject/Cell_0/PlayerName label=\"Aria\"");
			Assert.Contains(Shown + "HonourPanel/ScrollPanel/GameObject/Cell_1/PlayerIntegral label=\"2500\"", s);
			// The player's own row (Cell_3) sits outside the scrolled top ten.
			Assert.Contains(Shown + "HonourPanel/Cell_3/PlayerName label=\"hero\"", s);
			Assert.Contains(Shown + "HonourPanel/Cell_3/PlayerIntegral label=\"1200\"", s);
			Assert.Contains(Shown + "HonourPanel/PagTip label=\"1/1\"", s);

			c.Run("click " + Page + "HonourPanel/RewardButton");
			c.WaitForServer("<- 1116 byte:1");
			c.WaitFor("label=\"Guard war reward received\"");
			// Once the reward is taken, its button takes no clicks.
			Assert.Contains("takes no clicks", c.Run("click " + Page + "HonourPanel/RewardButton"));
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void TheLevelTheStateAndTheRefusalsShowTheirMessages()
	{
		using (ClientSession c = Login())
		{
			// Baoxiang needs level 30 (globalconf levelbaoxiang): nothing is asked.
			OpenCity(c, 5);
			c.Run("click " + Page + "TipPanel/EnterButton");
			c.WaitFor("label=\"Your level is too low for this guard war\"");
			// The level check is made on the client: no 1110 is sent.
			Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 1110 "));
			c.WaitFor(Shown + "TipPanel/RemainLabel label=\"This guard war is not open now\"");

			c.Run("click " + Hub + "Tag/Item/Check4");
			c.WaitFor(Shown + "TipPanel/Start2Label label=\"Demons march on Chang'an\"");
			// State 2 for map 2001 marks Chang'an's war as over.
			c.Server.Push("send 1126 int:2001 byte:2");
			c.WaitFor(Shown + "TipPanel/RemainLabel label=\"This guard war is over\"");

			c.Server.Push("send 1111 byte:1");
			c.WaitFor("label=\"This guard war is full\"");
			c.Server.Push("send 1117 byte:2");
			c.WaitFor("label=\"Reward taken\"");
			Assert.Empty(c.Errors);
		}
	}
}
