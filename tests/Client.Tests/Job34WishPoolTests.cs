using System.Linq;
using Xunit;

// Job 34: the wish pool, opened by the Mercy Goddess (T45GuanYin; the NPC and the quest leading to her are job 47's
// rows): the free-draw waits (1185), the spirit bar's partner (1187), a draw (888 -> 889, the bar's steps 1186).
public class Job34WishPoolTests
{
	const string Pool = ClientSession.Anchor + "WishPoolBroad(Clone)/PusaPanel/";

	// The quest tracker's goal walks the player to the goddess, who opens the pool.
	static void OpenPool(ClientSession c)
	{
		c.LoginToHud();
		string screen = c.WaitFor("ZhuizongBroad(Clone)/a0-47045");
		// Takes the line naming the a0-47045 node itself, not a child: nothing after its name
		// holds a '/'.
		string slot = screen.Split('\n').First(l => l.Contains("ZhuizongBroad(Clone)/a0-47045") && !l.Substring(l.IndexOf("a0-47045")).Contains("/"));
		c.Run("click " + slot + "/m_GoalPivot");
		c.WaitFor(Pool + "BgPanel/TipLabel4 label=\"Guanyin Incense: 1 left\"");
	}

	[Fact]
	public void ThePlayerBurnsAFreeStickAndGetsAPartner()
	{
		using (ClientSession c = new ClientSession("job34_wish.txt"))
		{
			OpenPool(c);
			string s = c.Run("show");
			Assert.Contains(Pool + "BgPanel/TipLabel11 label=\"One stick free now\"", s);
			// Only the prefix is matched because the seconds keep running.
			Assert.Contains(Pool + "BgPanel/TipLabel22 label=\"Free ten sticks in 00:59:", s);
			Assert.Contains(Pool + "AniPanel/headItem/m_NameLabel label=\"[00C8EA]Golden Boy\"", s);

			c.Run("click " + Pool + "ShangXiangButton");
			// A single free stick sends 0 and 1.
			c.WaitForServer("<- 888 byte:0 byte:1");
			// A click while the draw's show runs sends nothing; once its partners have gone, the same board draws again.
			c.Run("click " + Pool + "ShangXiangButton");
			c.WaitFor("GeneralIconBoard(Clone)/Icons/Item(Clone)/Icon sprite=hb_jintong");
			c.WaitFor(Pool + "BgPanel/TipLabel5 label=\"60%\"");
			c.WaitFor(ClientSession.Anchor + "WishPoolBroad(Clone)/BoxHuoBan (inactive)");
			// One 888 only: the click during the show was dropped.
			Assert.Equal(1, c.Server.Log.Count(l => l.Contains("<- 888 ")));
			c.Run("click " + Pool + "ShangXiangButton");
			// Waits for the second identical 888, which the plain WaitForServer would already find
			// in the log.
			c.WaitForServerCount("<- 888 byte:0 byte:1", 2);
			// The click showed the box again: it goes once the second show is over.
			c.WaitFor(ClientSession.Anchor + "WishPoolBroad(Clone)/BoxHuoBan (inactive)");

			// Ten sticks are not free yet: 90 ingots less 10 for the stick in the bag, and the player has none. (The
			// button does nothing while the bar still rises: press until it answers.)
			const string Refused = "Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"";
			// Tries for up to 50 rounds of 0.1 s until the ingot prompt appears.
			for (int i = 0; i < 50 && !c.Run("show").Contains(Refused); i++)
			{
				c.Run("click " + Pool + "ShangXiangButton10");
				c.Run("wait 0.1");
			}
			c.WaitFor(Refused);
			// The refusal hides PusaPanel, and no third 888 was sent.
			Assert.Contains(ClientSession.Anchor + "WishPoolBroad(Clone)/PusaPanel (inactive)", c.Run("show"));
			Assert.Equal(2, c.Server.Log.Count(l => l.Contains("<- 888 ")));
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void AFullSpiritBarGivesItsPartnerAndARefusedDrawClosesThePool()
	{
		using (ClientSession c = new ClientSession("job34_wish.txt"))
		{
			OpenPool(c);
			c.Run("click " + Pool + "ShangXiangButton");
			c.WaitFor(Pool + "BgPanel/TipLabel5 label=\"60%\"");
			// The bar fills: "Full", and a tap on the partner's head takes him.
			c.Server.Push("send 1186 int:1 int:100");
			c.WaitFor(Pool + "BgPanel/TipLabel5 label=\"Full\"");
			c.Run("click " + Pool + "AniPanel/headItem");
			c.WaitFor("label=\"Golden Boy joins you\"");

			// 889 code 15 shows the recharge prompt and closes the pool.
			c.Server.Push("send 889 byte:15");
			c.WaitFor("Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
			c.WaitFor(ClientSession.Anchor + "WishPoolBroad(Clone)/PusaPanel (inactive)");
			Assert.Empty(c.Errors);
		}
	}
}
