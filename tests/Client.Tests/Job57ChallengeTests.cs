using System.Linq;
using Xunit;

// Job 57: the live challenge (duel), in the great hall (a base: globalconf baseList). Another player's challenge to all
// comers (920 kind 0) shows the HUD's challenge button, which takes it up (923/924); the fight is in the Duel Ring (a
// battleground) with the challenge board's score, countdown (968), result (931) and exit (925). The hub's arena page
// issues the player's own challenge (918/919) and leads to the offline arena; a challenge to the player (920 kind 1)
// asks for an answer; the Challenge Token challenges a player by name (918 kind 1).
public class Job57ChallengeTests
{
	/// <summary>
	/// Paths with the anchor are for click and type; the ones without it are matched against the
	/// screen text in WaitFor.
	/// </summary>
	const string Hud = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/";
	const string Single = ClientSession.Anchor + "ChallengeSingleBoard(Clone)/";
	const string Shown = "ChallengeSingleBoard(Clone)/";

	static ClientSession Login()
	{
		ClientSession c = new ClientSession("job57_challenge.txt");
		c.LoginToHud();
		// Each test starts only after the server's 309 has gone out, so the hall is loaded before
		// the first step.
		c.WaitForServer("-> 309 long:57101");
		return c;
	}

	[Fact]
	public void ThePlayerTakesUpAChallengeFightsAndLeaves()
	{
		using (ClientSession c = Login())
		{
			// A few seconds into the hall, Aria challenges all comers (920).
			c.WaitFor("AfficheBroad(Clone)/m_affLabel label=\"Aria challenges all comers!\"");
			// The "\n" after the path matches only the shown button; a hidden one is followed by "
			// (inactive)" instead.
			c.WaitFor(Hud + "Button(challenge)\n");
			c.Run("click " + Hud + "Button(challenge)");
			c.WaitFor("Popbox2Broad(Clone)/Label(noticeCenter) label=\"Take up the challenge?\"");
			c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(cancel)");
			// In this box Button(cancel) is the one that takes the challenge up: the 923 follows
			// it.
			c.WaitForServer("<- 923 byte:0 long:57001 byte:0");

			// The Duel Ring: one fighter a side, the countdown (968), then the result and its money (931).
			c.WaitForServerCount("<- 75 ", 2);
			string s = c.WaitFor(Shown + "ZhaoHuan/Score label=\"1:1\"");
			// The answer panel for a directed challenge stays hidden during the fight.
			Assert.Contains(Shown + "Tishi (inactive)", s);
			c.WaitFor(Shown + "ZhaoHuan/CD label=\"5\"");
			s = c.WaitFor(Shown + "Over/Money label=\"500\"");
			Assert.Contains(Shown + "Over/Result label=\"1\"", s);
			c.Run("click " + Single + "Over/OK");
			c.WaitFor(Shown + "Over (inactive)");

			c.Run("click " + Single + "ZhaoHuan/Exit");
			c.WaitForServer("<- 925 byte:0");
			// The third 771 the client sends marks the way out of the ring.
			c.WaitForServerCount("<- 771 ", 3);
			c.WaitFor(ClientSession.Anchor + "ChallengeSingleBoard(Clone) (inactive)");
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void TheArenaPageIssuesAChallengeToAllComers()
	{
		using (ClientSession c = Login())
		{
			string hubButton = Hud + "b_but/But(7xianyu)";
			// Clicks until Run prints nothing (the button may not be there yet), giving up after
			// 50 × 0.2 s = 10 s.
			for (int i = 0; i < 50 && c.Run("click " + hubButton).Length > 0; i++)
			{
				c.Run("wait 0.2");
			}
			c.WaitFor("GodRegionBoard(Clone)/Tag/Item/Check1");
			c.Run("click " + ClientSession.Anchor + "GodRegionBoard(Clone)/Tag/Item/Check1");
			c.WaitFor("GodRegionBoard(Clone)/Play/ChallengeBoard(Clone)/ChallengeButton");
			// The page also leads to the offline arena (the great hall is a base).
			c.Run("click " + ClientSession.Anchor + "GodRegionBoard(Clone)/Play/ChallengeBoard(Clone)/AthleticsButton");
			c.WaitFor("AthleticsHonourBroad(Clone)/TopPanel/RemainTime");
			// Aria's challenge (920, a few seconds into the hall) is withdrawn first (203): its button goes.
			c.WaitFor(Hud + "Button(challenge)\n");
			// Withdrawing Aria's challenge first hides the button, so the later check shows the
			// player's own challenge never brings it back.
			c.Server.Push("send 203 long:57001");
			c.WaitFor(Hud + "Button(challenge) (inactive)");
			c.Run("click " + ClientSession.Anchor + "GodRegionBoard(Clone)/Play/ChallengeBoard(Clone)/ChallengeButton");
			// The trailing space ends the match at a field, so a longer long such as 0123 does not
			// count.
			c.WaitForServer("<- 918 byte:0 long:0 ");
			// The player's own challenge is announced, but its button is for the others.
			string s = c.WaitFor("AfficheBroad(Clone)/m_affLabel label=\"hero challenges all comers!\"");
			Assert.Contains(Hud + "Button(challenge) (inactive)", s);
			// The earlier 771 of this session counts too, hence 2.
			c.WaitForServerCount("<- 771 ", 2);
			c.WaitFor(Shown + "ZhaoHuan/Score label=\"1:1\"");
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void ADirectedChallengeIsAnsweredAndTheTokenNamesAPlayer()
	{
		using (ClientSession c = Login())
		{
			// Kind 1 is a challenge to the player; the answer panel names the challenger.
			c.Server.Push("send 920 byte:1 long:57002 string:Borin");
			c.WaitFor(Shown + "Tishi/Name label=\"Borin\"");
			c.Run("click " + Single + "Tishi/RefuseToday");
			c.WaitForServer("<- 926 long:57002");
			c.WaitFor(Shown + "Tishi (inactive)");

			// The other player's challenge (920, a few seconds into the hall) is withdrawn (203): its button goes.
			c.WaitFor(Hud + "Button(challenge)\n");
			c.Server.Push("send 203 long:57001");
			c.WaitFor(Hud + "Button(challenge) (inactive)");

			// Both refusals are pushed directly, so only their messages are tested and no fight
			// starts.
			c.Server.Push("send 919 byte:8");
			c.WaitFor("label=\"You have no challenges left today\"");
			c.Server.Push("send 924 byte:1 long:57001 string:Aria");
			c.WaitFor("label=\"You need level 25 to take up challenges\"");

			// The Challenge Token from the bag: the panel takes a name.
			c.Run("click " + Hud + "b_but/But(2bag)");
			c.WaitFor("BagBroad(Clone)/SlicedSprite (Button)0_0/m_NameLabel label=\"[00EA00]Challenge Token\"");
			c.Run("click " + ClientSession.Anchor + "BagBroad(Clone)/SlicedSprite (Button)0_0");
			c.WaitFor("TooltipBroad(Clone)/name label=");
			c.Run("click " + ClientSession.Anchor + "TooltipBroad(Clone)/m_uibm1");
			// The name field starts empty; the typed name goes out unchanged in the 918.
			c.WaitFor(Shown + "DingXiang/Name label=\"\" input=\"\"");
			c.Run("type " + Single + "DingXiang/Name Borin");
			c.Run("click " + Single + "DingXiang/Send");
			c.WaitForServer("<- 918 byte:1 long:0 string:Borin");
			// The token sends exactly one 918, and the arena page was never opened in this test.
			Assert.Equal(1, c.Server.Log.Count(l => l.Contains("<- 918 ")));
			Assert.Empty(c.Errors);
		}
	}
}
