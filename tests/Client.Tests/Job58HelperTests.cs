using System.Linq;
using Xunit;

// Job 58: the hired helper. Joining hell (the hub's hell page, HUD Button(1di) at level 20) first asks for the helpers
// (1189); their list (1188) fills the helper board, one row a helper with their partners. The player picks a partner
// and starts: the choice goes to the server (1190/1220) and the join follows (1030), with the helper's partner in
// hell (1191).
public class Job58HelperTests
{
	const string Board = ClientSession.Anchor + "HelpfulPartnerBoard(Clone)/";
	const string Shown = "HelpfulPartnerBoard(Clone)/";

	static ClientSession OpenBoard()
	{
		ClientSession c = new ClientSession("job58_helper.txt");
		c.LoginToHud();
		// The hell button is clicked only after the server's 348 has gone out.
		c.WaitForServer("-> 348 ");
		string hell = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/Button(1di)";
		// Clicks until Run prints nothing, giving up after 50 × 0.2 s = 10 s.
		for (int i = 0; i < 50 && c.Run("click " + hell).Length > 0; i++)
		{
			c.Run("wait 0.2");
		}
		c.WaitFor("HellHuoDongBoard(Clone)/Button(baoming)");
		// WaitFor matches a partial path; the click needs the full anchored path.
		c.Run("click " + ClientSession.Anchor + "GodRegionBoard(Clone)/Play/HellHuoDongBoard(Clone)/Button(baoming)");
		c.WaitForServer("<- 1189 ");
		c.WaitFor(Shown + "List/Spc0/Name label=\"Aria\"");
		return c;
	}

	[Fact]
	public void ThePlayerPicksAHelpersPartnerAndJoins()
	{
		using (ClientSession c = OpenBoard())
		{
			string s = c.Run("show");
			Assert.Contains(Shown + "Tips label=\"Choose a helper's partner to fight beside you\"", s);
			Assert.Contains(Shown + "List/Spc0/Partner0/Name label=\"Dragon Girl\"", s);
			Assert.Contains(Shown + "List/Spc0/Partner1/Name label=\"Nezha\"", s);
			Assert.Contains(Shown + "List/Spc0/Partner1/Level label=\"28\"", s);
			Assert.Contains(Shown + "List/Spc0(Clone)/Name label=\"Borin\"", s);
			Assert.Contains(Shown + "List/Spc0(Clone)/Partner0/Level label=\"25\"", s);
			// The second helper's row is a clone of the first, filled in but hidden.
			Assert.Contains(Shown + "List/Spc0(Clone) (inactive)", s);

			c.Run("click " + Board + "List/Spc0/Partner1");
			// The Click marker on the row shows the partner is picked before starting.
			c.WaitFor(Shown + "List/Spc0/Click\n");
			c.Run("click " + Board + "StartButton");
			// The pick goes out with the helper's id 58001 before the join.
			c.WaitForServer("<- 1190 long:58001 int:710241 int:8");
			c.WaitFor(ClientSession.Anchor + "HelpfulPartnerBoard(Clone) (inactive)");
			c.WaitForServer("<- 1030 ");
			c.WaitFor("MainBroad(Clone)/M_top/Map/Label label=\"Hell Gate\"");
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void AGonePartnerSaysSoAndStartingWithoutAHelperGoesAlone()
	{
		using (ClientSession c = OpenBoard())
		{
			// The partner is gone by the time it is chosen: the board closes.
			c.Server.Push("send 1220 byte:3");
			c.WaitFor("label=\"That helper's partner is no longer there\"");
			c.WaitFor(ClientSession.Anchor + "HelpfulPartnerBoard(Clone) (inactive)");

			// Joining again, no partner picked: the board asks whether to go alone; going alone joins without a choice.
			c.Run("click " + ClientSession.Anchor + "GodRegionBoard(Clone)/Play/HellHuoDongBoard(Clone)/Button(baoming)");
			// The first 1189 came from OpenBoard, so the second one is the rejoin.
			c.WaitForServerCount("<- 1189 ", 2);
			c.WaitFor(Shown + "List/Spc0/Name label=\"Aria\"");
			c.Run("click " + Board + "StartButton");
			c.WaitFor("Popbox2Broad(Clone)/Label(noticeCenter) label=\"No helper is chosen. Go on alone?\"");
			// Here Button(cancel) means going on alone.
			c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(cancel)");
			c.WaitForServer("<- 1030 ");
			c.WaitFor(ClientSession.Anchor + "HelpfulPartnerBoard(Clone) (inactive)");
			// Holds across the whole test: the 1220 refusal was pushed without any pick.
			Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 1190 "));
			Assert.Empty(c.Errors);
		}
	}
}
