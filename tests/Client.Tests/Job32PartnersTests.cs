using System.Linq;
using Xunit;

// Job 32: the partner board (GeneralBroad through MainButton "But(4lead)"): the roster the server sends at login
// (742, 885, 767), a partner's details (883 -> 885), deploying (748 -> 749, 767, 740), recruiting a soul (874 -> 875,
// 740) and unsealing a partner's special skill on its info board (877).
public class Job32PartnersTests
{
	const string Board = ClientSession.Anchor + "GeneralBroad(Clone)/";
	const string Info = Board + "MainTag/Info/";

	/// <summary>
	/// These clicks go straight through Run: a missing button is caught only by the WaitFor that
	/// follows.
	/// </summary>
	static void OpenBoard(ClientSession c)
	{
		c.LoginToHud();
		c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(4lead)");
		// Dragon Girl's head at item2 marks the roster from the login messages as loaded.
		c.WaitFor(Board + "Rank/Item/item2/m_sprHead sprite=hb_longnv");
	}

	[Fact]
	public void ThePlayerViewsDeploysAndRecruitsPartners()
	{
		using (ClientSession c = new ClientSession("job32_partners.txt"))
		{
			OpenBoard(c);
			// The hero first, then the deployed Red Boy, Dragon Girl, then unknown slots for the rows not recruited.
			string s = c.WaitFor(Info + "Label(name) label=\"hero\"");
			Assert.Contains(Board + "Rank/Item/item1/m_sprHead sprite=hb_honghai", s);
			Assert.Contains(Board + "Rank/Item/item3/m_sprHead sprite=wenhao", s);
			Assert.Contains(Info + "Hide/ChuZhan/Item0/m_sprHead sprite=hb_honghai", s);

			c.Run("click " + Board + "Rank/Item/item2");
			// Choosing a partner asks for its details with 1 and the partner's id.
			c.WaitForServer("<- 883 byte:1 int:710322");
			s = c.WaitFor(Info + "Label(name) label=\"Dragon Girl\"");
			Assert.Contains(Info + "Label(hp) label=\"640\"", s);
			Assert.Contains(Info + "Hide/Progress Bar/Label label=\"40/200\"", s);
			Assert.Contains(Info + "Button(shangzhen)/Sprite (zhaomu) sprite=shangzhen", s);

			c.Run("click " + Info + "Button(shangzhen)");
			// Deploying sends the partner and -1 as the slot; withdrawing instead sends 0 and the
			// slot held.
			c.WaitForServer("<- 748 int:710322 short:-1");
			c.WaitFor(Info + "Hide/ChuZhan/Item1/m_sprHead sprite=hb_longnv");
			// Once deployed, the button sprite turns from shangzhen to xiazhen.
			c.WaitFor(Info + "Button(shangzhen)/Sprite (zhaomu) sprite=xiazhen");

			// Erlang's soul: 10 of the 10 souls needed, so he can be recruited.
			c.Run("click " + Board + "Rank/Tag/Checkbox(hunpo)");
			c.Run("click " + Board + "Rank/Item/item0");
			s = c.WaitFor(Info + "Label(name) label=\"Erlang\"");
			Assert.Contains(Info + "SoulNum/Label(SoulNum) label=\"10\"", s);
			c.Run("click " + Info + "Button(zhaomu)");
			c.WaitForServer("<- 874 int:710323");
			c.WaitFor("label=\"Partner recruited\"");
			// Item3 showed the unknown head (wenhao) before; the recruited Erlang takes it.
			c.WaitFor(Board + "Rank/Item/item3/m_sprHead sprite=hb_erlang");

			// Two slots are open and both are taken: the board refuses a third without asking the server.
			c.Run("click " + Board + "Rank/Item/item3");
			c.Run("click " + Info + "Button(shangzhen)");
			c.WaitFor("label=\"The formation is full\"");
			// A single 748, the one from deploying Dragon Girl, shows the third deploy never
			// reached the server.
			Assert.Equal(1, c.Server.Log.Count(l => l.Contains("<- 748 ")));
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void WithdrawingSendsTheSlotAndReplyCodesShowTheirMessages()
	{
		using (ClientSession c = new ClientSession("job32_partners.txt"))
		{
			OpenBoard(c);
			// Red Boy stands in slot 0: withdrawing sends no partner and that slot.
			c.Run("click " + Board + "Rank/Item/item2");
			c.WaitFor(Info + "Label(name) label=\"Dragon Girl\"");
			// Red Boy's details (710321) are pushed ahead, so clicking item1 needs no 883 of its
			// own: only the one from item2 is logged.
			c.Server.Push("send 885 byte:1 long:5001 long:10001 int:710321 byte:1 byte:1 int:500 int:40 int:20 int:10 int:0 byte:0 short:5 int:120 int:32101001 int:0 int:100 byte:0 int:0 int:0 int:0 int:0 int:0 int:0 int:0 byte:0 byte:0 byte:0 byte:0 long:0 int:0 int:0 int:0 long:0 int:0 int:0 int:0 long:0 int:0 int:0 int:0 long:0 int:0 int:0 int:0 long:0 int:0 int:0 int:0");
			c.WaitFor(Info + "Label(name) label=\"Red Boy\"");
			c.Run("click " + Board + "Rank/Item/item1");
			c.Run("click " + Info + "Button(shangzhen)");
			c.WaitForServer("<- 748 int:0 short:0");
			Assert.Equal(1, c.Server.Log.Count(l => l.Contains("<- 883 ")));

			// A refused recruit (875 code 0) says nothing; the skill reply 2: already active.
			c.Server.Push("send 875 int:710323 byte:0");
			c.Server.Push("send 877 byte:2 int:710322 long:5002 int:32101001 byte:1");
			c.WaitFor("label=\"The skill is already active\"");
			// Checked after the 877 message has shown, which was pushed after 875, so the 875
			// reply has been handled by then.
			Assert.DoesNotContain("Partner recruited", c.Run("show"));
		}
	}

	[Fact]
	public void ThePartnerInfoUnsealsItsSpecialSkill()
	{
		using (ClientSession c = new ClientSession("job32_partners.txt"))
		{
			OpenBoard(c);
			c.Run("click " + Board + "Rank/Item/item2");
			c.WaitFor(Info + "Label(name) label=\"Dragon Girl\"");
			c.Run("click " + Info + "Model");
			string infoBoard = ClientSession.Anchor + "ParterInfoBoard(Clone)/";
			// The leading spaces are part of the label and must match exactly.
			c.WaitFor(infoBoard + "role/Label(des) label=\"        The Dragon King's daughter.\"");
			// Her bond (general_main 1mate*) with Nezha, not in force: the player has no Nezha.
			c.Run("click " + infoBoard + "Check(yuan)");
			string s = c.WaitFor(infoBoard + "yuan/YuanDetail/Label1 label=\"East Sea:HP +10%\"");
			Assert.Contains(infoBoard + "yuan/detail/Label1 label=\"Bond with: Nezha\"", s);
			c.Run("click " + infoBoard + "Check(skill)");
			s = c.WaitFor(infoBoard + "skill/Label(Skill-name1) label=\"Fire Spear\"");
			Assert.Contains(infoBoard + "skill/two/Label(Skill-name2) label=\"Dragon Rain\"", s);

			// The price (globalconf JiNengJieFengYiPrice: 50 Seal Scrolls) asks first; confirming sends 877.
			c.Run("click " + infoBoard + "skill/two/Button(jihuo)");
			c.WaitFor("Label(noticeCenter) label=\"Spend Seal Scroll x50 to activate?\"");
			// On Popbox2Broad the button named cancel is the one that goes ahead: 877 follows it.
			c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(cancel)");
			c.WaitForServer("<- 877 int:710322");
			c.WaitFor("label=\"Dragon Girl: skill activated\"");
			Assert.Empty(c.Errors);
		}
	}
}
