using System.Linq;
using Xunit;

// Job 33: partner growth from the partner board: training (Button(train) -> NewTrainBroad: 983 -> 984, 982; 985 ->
// 986) and the breakthrough window (Button(xinxi)).
public class Job33TrainTests
{
	const string Board = ClientSession.Anchor + "GeneralBroad(Clone)/";
	const string Info = Board + "MainTag/Info/";
	const string Train = ClientSession.Anchor + "NewTrainBroad(Clone)/";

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
			Assert.DoesNotContain("NewTrainBroad(Clone)", c.Run("show"));

			c.Run("click " + Board + "Rank/Item/item2");
			c.WaitFor(Info + "Label(name) label=\"Dragon Girl\"");
			c.Run("click " + Info + "Button(train)");
			string s = c.WaitFor(Train + "m_danLabel label=\"2\"");
			Assert.Contains(Train + "oldLabels0 label=\"640\"", s);
			Assert.Contains(Train + "m_potentialLabel label=\"8\"", s);

			c.Run("click " + Train + "Button(peiyang)");
			c.WaitForServer("<- 983 int:710322 byte:6 byte:0");
			s = c.WaitFor(Train + "m_potentialLabel label=\"7\"");
			c.WaitFor(Train + "m_danLabel label=\"1\"");
			s = c.WaitFor(Train + "newLabels0 label=\"670\"");
			Assert.Contains(Train + "newLabels1 label=\"50\"", s);
			Assert.Contains(Train + "arrowSprites1 sprite=xiajiantou", s);
			Assert.Contains(Train + "m_okSprite sprite=querenpeiyang", s);

			c.Run("click " + Train + "Button(peiyang)");
			c.WaitForServer("<- 985 int:710322 byte:1");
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
			Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 983 "));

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
	public void TheBreakthroughWindowShowsThePointsTheNextLevelNeeds()
	{
		using (ClientSession c = new ClientSession("job32_partners.txt"))
		{
			ChooseDragonGirl(c);
			c.Run("click " + Info + "Button(xinxi)");
			// Dragon Girl (rank 3), breakthrough level 0: general_potential row 1, partner3.
			c.WaitFor(ClientSession.Anchor + "BreakThroughBoard(Clone)/m_lblPoint label=\"0/80\"");
			Assert.Empty(c.Errors);
		}
	}
}
