/*
 * Covers partner training, breakthrough and power transmission on the partner board, with the
 * session loaded from the partner script and the training script. Each test opens the board from
 * the HUD, picks a partner by its roster slot and works the sub-board one of its Info buttons
 * opens. It checks the labels and which requests reach the server log. Refusals the client makes
 * by itself are proved by the request never showing up in the log.
 */
using System.Linq;
using Xunit;

// Job 33: partner growth from the partner board: training (Button(train) -> NewTrainBroad: 983 -> 984, 982; 985 ->
// 986), the breakthrough window (Button(xinxi): souls fed, 980 -> 981) and power transmission (Button(sangong) ->
// SanGongBroad: 910 -> 884, 879 -> 880).
public class Job33TrainTests
{
	const string Board = ClientSession.Anchor + "GeneralBroad(Clone)/";
	const string Info = Board + "MainTag/Info/";
	const string Train = ClientSession.Anchor + "NewTrainBroad(Clone)/";
	const string Breakthrough = ClientSession.Anchor + "BreakThroughBoard(Clone)/";
	/// <summary>
	/// SanGong sits under the board's MainTag, while Train and Breakthrough are top-level clones
	/// under the anchor.
	/// </summary>
	const string SanGong = Board + "MainTag/SanGongBroad(Clone)/";

	// The partner board with Dragon Girl (not deployed) chosen.
	static void ChooseDragonGirl(ClientSession c)
	{
		c.LoginToHud();
		c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(4lead)");
		c.WaitFor(Board + "Rank/Item/item2/m_sprHead sprite=hb_longnv");
		c.Run("click " + Board + "Rank/Item/item2");
		c.WaitFor(Info + "Label(name) label=\"Dragon Girl\"");
	}

	[Fact]
	public void ThePlayerTrainsAPartnerAndKeepsTheResult()
	{
		using (ClientSession c = new ClientSession("job32_partners.txt", "job33_train.txt"))
		{
			c.LoginToHud();
			c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(4lead)");
			c.WaitFor(Board + "Rank/Item/item1/m_sprHead sprite=hb_honghai");
			// Red Boy is deployed: no training for him.
			c.Run("click " + Board + "Rank/Item/item1");
			c.Run("click " + Info + "Button(train)");
			c.WaitFor("label=\"Withdraw the partner first\"");
			// The refused partner gets no training board at all, not even an inactive one.
			Assert.DoesNotContain("NewTrainBroad(Clone)", c.Run("show"));

			c.Run("click " + Board + "Rank/Item/item2");
			c.WaitFor(Info + "Label(name) label=\"Dragon Girl\"");
			c.Run("click " + Info + "Button(train)");
			// Dragon Girl opens with 2 pills, HP 640 and potential 8.
			string s = c.WaitFor(Train + "m_danLabel label=\"2\"");
			Assert.Contains(Train + "oldLabels0 label=\"640\"", s);
			Assert.Contains(Train + "m_potentialLabel label=\"8\"", s);

			c.Run("click " + Train + "Button(peiyang)");
			// 983 names Dragon Girl, 710322.
			c.WaitForServer("<- 983 int:710322 byte:6 byte:0");
			// One try uses a potential point (8 to 7) and a pill (2 to 1), and shows new HP 670
			// beside the old 640. The second stat's arrow points down.
			s = c.WaitFor(Train + "m_potentialLabel label=\"7\"");
			c.WaitFor(Train + "m_danLabel label=\"1\"");
			s = c.WaitFor(Train + "newLabels0 label=\"670\"");
			Assert.Contains(Train + "newLabels1 label=\"50\"", s);
			Assert.Contains(Train + "arrowSprites1 sprite=xiajiantou", s);
			// The button's sprite turns to the confirm one, so the next press of the same
			// Button(peiyang) keeps the result: 985 with 1.
			Assert.Contains(Train + "m_okSprite sprite=querenpeiyang", s);

			c.Run("click " + Train + "Button(peiyang)");
			c.WaitForServer("<- 985 int:710322 byte:1");
			// After keeping the result, the old column takes the new 670 and the button goes back
			// to training.
			s = c.WaitFor(Train + "oldLabels0 label=\"670\"");
			Assert.Contains(Train + "m_okSprite sprite=peiyang", s);
			c.Run("click " + Train + "Button(fanhui)");
			c.WaitFor(ClientSession.Anchor + "NewTrainBroad(Clone) (inactive)");
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void IngotTrainingChecksTheIngotsAndRefusalsShowTheirMessages()
	{
		using (ClientSession c = new ClientSession("job32_partners.txt", "job33_train.txt"))
		{
			ChooseDragonGirl(c);
			c.Run("click " + Info + "Button(train)");
			c.WaitFor(Train + "m_descYBLabel label=\"Train with 20 ingots\"");
			// Training with ingots costs 20; the player has none.
			c.Run("click " + Train + "Checkbox1");
			c.Run("click " + Train + "Button(peiyang)");
			c.WaitFor("Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
			// The 20-ingot cost is checked by the client, so 983 never goes out.
			Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 983 "));

			// Reply code 1 to 984 is the daily-limit refusal.
			c.Server.Push("send 984 byte:1 int:710322 int:0 int:0 int:0 int:0");
			c.WaitFor("label=\"No training tries left today\"");
			// A try given up: 985 with 0, and the board is back to training.
			c.Server.Push("send 984 byte:0 int:710322 int:10 int:10 int:10 int:10");
			c.WaitFor(Train + "newLabels0 label=\"650\"");
			c.Run("click " + Train + "Button(fanhui)");
			c.WaitForServer("<- 985 int:710322 byte:0");
			c.WaitFor(Train + "m_okSprite sprite=peiyang");
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void ABreakthroughNeedsThePointsTheNextLevelNeedsAndIsMadeWithSouls()
	{
		using (ClientSession c = new ClientSession("job32_partners.txt", "job33_train.txt"))
		{
			ChooseDragonGirl(c);
			c.Run("click " + Info + "Button(xinxi)");
			// Dragon Girl (rank 3), breakthrough level 0: general_potential row 1, partner3.
			string s = c.WaitFor(Breakthrough + "Progress Bar/Label label=\"0/80\"");
			Assert.Contains(Breakthrough + "Up (inactive)", s);
			c.Run("click " + Breakthrough + "Button(tupo)");
			c.WaitFor("label=\"Not enough breakthrough points\"");
			Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 980 "));

			// The list now holds the souls: Erlang's give 10 points each (general_main eatenValue2); the first asks.
			c.WaitFor(Board + "Rank/Item/item0/m_sprHead sprite=hb_erlang");
			c.Run("click " + Board + "Rank/Item/item0");
			c.WaitFor("Popbox2Broad(Clone)/Label(noticeCenter) label=\"Its partner is not recruited yet. Use this soul?\"");
			// The popup's Button(cancel) is the one that accepts here, as the bar then moves to
			// 10/80.
			c.Run("click " + ClientSession.Anchor + "Popbox2Broad(Clone)/Button(cancel)");
			c.WaitFor(Breakthrough + "Progress Bar/Label label=\"10/80\"");
			// Seven more souls at 10 each take the bar from 10 to 80 with no further popup.
			for (int i = 0; i < 7; i++)
			{
				c.Run("click " + Board + "Rank/Item/item0");
			}
			s = c.WaitFor(Breakthrough + "Progress Bar/Label label=\"80/80\"");
			Assert.DoesNotContain(Breakthrough + "Up (inactive)", s);
			c.Run("click " + Breakthrough + "Button(tupo)");
			// 980 carries Dragon Girl 710322, Erlang's 710323 and the soul count 8, that is 1 plus
			// 7 fed.
			c.WaitForServer("<- 980 int:710322 byte:6 int:1 int:710323 int:8");
			c.WaitFor("label=\"Breakthrough!\"");
			// After the breakthrough the level shows 1 and the next one needs 160.
			s = c.WaitFor(Breakthrough + "Progress Bar/Label label=\"0/160\"");
			Assert.Contains(Breakthrough + "Label(level) label=\"1\"", s);
			Assert.Empty(c.Errors);
		}
	}

	// Dragon Girl (level 3) passes her cultivation to Erlang, recruited first; the deployed Red Boy cannot take it.
	[Fact]
	public void APowerTransmissionChoosesATargetTriesItAndSavesIt()
	{
		using (ClientSession c = new ClientSession("job32_partners.txt", "job33_train.txt"))
		{
			c.LoginToHud();
			c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(4lead)");
			c.WaitFor(Board + "Rank/Item/item2/m_sprHead sprite=hb_longnv");
			c.Run("click " + Board + "Rank/Tag/Checkbox(hunpo)");
			c.Run("click " + Board + "Rank/Item/item0");
			c.WaitFor(Info + "Label(name) label=\"Erlang\"");
			// Erlang is recruited first, which moves Dragon Girl from item2 to item3.
			c.Run("click " + Info + "Button(zhaomu)");
			c.WaitFor(Board + "Rank/Item/item3/m_sprHead sprite=hb_longnv");
			c.Run("click " + Board + "Rank/Item/item3");
			c.WaitFor(Info + "Label(name) label=\"Dragon Girl\"");
			c.Run("click " + Info + "Button(sangong)");
			c.WaitFor(SanGong + "TopLeftPanel/LevelLabel label=\"3 level\"");

			// Ok with no target chosen only asks for one.
			c.Run("click " + SanGong + "OkButton");
			c.WaitFor("label=\"Choose a partner to pass it to\"");
			c.Run("click " + Board + "Rank/Item/item1");
			c.WaitFor("label=\"Withdraw the partner first\"");
			// A click on the deployed partner sends neither 910 nor 879.
			Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 910 ") || l.Contains("<- 879 "));

			c.Run("click " + Board + "Rank/Item/item2");
			// item2 is now Erlang. 910 names the target 710323 before the source 710322.
			c.WaitForServer("<- 910 int:710323 int:710322 int:0 byte:0");
			string s = c.WaitFor(SanGong + "TopRightPanel/LevelLabel label=\"1->3 level\"");
			Assert.Contains(SanGong + "TopRightPanel/NameLabel label=\"Erlang\"", s);
			c.Run("click " + SanGong + "OkButton");
			// The second Ok saves the tried transmission with 879 and closes the board.
			c.WaitForServer("<- 879 int:710323 int:710322 byte:1 byte:0");
			// TrimEnd matches the board's own line rather than a child's path.
			c.WaitFor(SanGong.TrimEnd('/') + " (inactive)");
			Assert.Empty(c.Errors);
		}
	}
}
