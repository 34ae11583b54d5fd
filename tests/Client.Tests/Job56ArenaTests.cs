using System.Linq;
using Xunit;

// Job 56: the offline arena. In a base (globalconf baseList: the great hall) the HUD's arena button
// (But(6lixianJingji)) opens the board on the top three's models (1020); its list shows the ranking (1016) sorted by
// kind, the cooldown (1017) and the spirit bar. Clearing the cooldown (1018/1019), taking the spirit (1022/1023) and
// challenging a player (991/992) ask the server.
public class Job56ArenaTests
{
	/// <summary>
	/// Board and RowButtons carry the anchor for clicks; Shown and Rows are the same paths as the
	/// screen lists them.
	/// </summary>
	const string Board = ClientSession.Anchor + "AthleticsHonourBroad(Clone)/";
	const string Shown = "AthleticsHonourBroad(Clone)/";
	const string Rows = Shown + "HonourScrollPanel/ScrollPanel/GameObject/";
	const string RowButtons = Board + "HonourScrollPanel/ScrollPanel/GameObject/";

	static ClientSession OpenBoard()
	{
		ClientSession c = new ClientSession("job56_arena.txt");
		c.LoginToHud();
		c.WaitForServer("-> 1017 ");
		c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(6lixianJingji)");
		c.WaitFor(Shown + "ModelPanel/ModelButCell_0/Name label=\"Aria\"");
		return c;
	}

	[Fact]
	public void ThePlayerClearsTheCooldownTakesTheSpiritAndChallenges()
	{
		using (ClientSession c = OpenBoard())
		{
			string s = c.Run("show");
			Assert.Contains(Shown + "ModelPanel/ModelButCell_0/reward label=\"50 spirit every 10 min\"", s);
			Assert.Contains(Shown + "ModelPanel/ModelButCell_1/ChallengeButton/Text sprite=cengjibainin1", s);
			// The spirit can stand above the bar's maximum: 120 of 100.
			Assert.Contains(Shown + "TopPanel/ProgressBar/Label label=\"120/100\"", s);
			Assert.Contains(Shown + "TopPanel/RemainTime label=\"00:01:5", s);

			// The list: those who beat the player first, then the others by rank; the player's own row.
			c.Run("click " + Board + "Tags/List");
			// Borin beat the player and comes first, though Aria holds the top model.
			s = c.WaitFor(Rows + "Cell_0/PlayerName label=\"Borin\"");
			Assert.Contains(Rows + "Cell_1/PlayerName label=\"Aria\"", s);
			Assert.Contains(Rows + "Cell_1/PlayerFightPower label=\"98000\"", s);
			Assert.Contains(Rows + "Cell_1/PartnerScrollPanel/Scroll/partnerCell_1/m_NameLabel label=\"[00EA00]Nezha\"", s);
			Assert.Contains(Rows + "Cell_2/ChallengeButton/Text sprite=ninzaizhe", s);
			Assert.Contains(Rows + "Cell_2/HonourGrade label=\"5\"", s);

			// Cooling down: a challenge asks nothing; the player has no Arena Pass, so clearing costs ingots.
			c.Run("click " + RowButtons + "Cell_1/ChallengeButton");
			c.WaitFor("label=\"Challenges are cooling down\"");
			c.Run("click " + Board + "TopPanel/RefreshButton");
			c.WaitFor("Label(noticeCenter) label=\"You have no Arena Pass. Pay 10 ingots to clear the cooldown?\"");
			// In this notice the cancel button is the one that sends the clearing request (1018,
			// byte 1).
			c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(cancel)");
			c.WaitForServer("<- 1018 byte:1");
			c.WaitFor(Shown + "TopPanel/RemainTime label=\"00:00:00\"");

			c.Run("click " + RowButtons + "Cell_1/ChallengeButton");
			// The challenge names the row's player by a long id.
			c.WaitForServer("<- 991 long:56001");
			c.WaitFor("label=\"That player is in a fight now\"");

			c.Run("click " + Board + "TopPanel/JiangLiButton");
			c.WaitForServer("<- 1022 byte:1");
			c.WaitFor(Shown + "TopPanel/ProgressBar/Label label=\"0/100\"");
			// Taking the spirit empties the bar to 0/100, and the button stops taking clicks.
			Assert.Contains("takes no clicks", c.Run("click " + Board + "TopPanel/JiangLiButton"));
			Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 991 long:10001"));
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void TheSpiritTheRefusalsAndTheOwnRowShowTheirMessages()
	{
		using (ClientSession c = OpenBoard())
		{
			// At 80 of 100 the spirit cannot be taken: the button takes no clicks.
			c.Server.Push("send 1021 int:80");
			c.WaitFor(Shown + "TopPanel/ProgressBar/Label label=\"80/100\"");
			Assert.Contains("takes no clicks", c.Run("click " + Board + "TopPanel/JiangLiButton"));

			c.Run("click " + Board + "Tags/List");
			c.WaitFor(Rows + "Cell_2/PlayerName label=\"hero\"");
			// The player's own row is refused on the client.
			c.Run("click " + RowButtons + "Cell_2/ChallengeButton");
			c.WaitFor("label=\"You cannot challenge yourself\"");

			c.Server.Push("send 1019 byte:0");
			c.WaitFor("Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
			c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(leftOk)");
			c.Server.Push("send 1023 byte:0");
			c.WaitFor("label=\"The spirit could not be taken\"");
			c.Server.Push("send 992 byte:3");
			c.WaitFor("label=\"Your level is too low to challenge\"");
			// No challenge was sent at all: the 992 refusal is pushed by the server alone.
			Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 991 "));
			Assert.Empty(c.Errors);
		}
	}
}
