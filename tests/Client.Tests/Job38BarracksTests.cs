using System.Linq;
using Xunit;

// Job 38: faction (barracks) selection, opened by the server (772) on the HUD: the recommended faction, a refused
// join (773 -> 774 code 1) and a random one (775 -> 776).
public class Job38BarracksTests
{
	const string Board = ClientSession.Anchor + "BarracksBroad(Clone)/";

	[Fact]
	public void TheServerOpensTheBoardAndThePlayerJoinsAFaction()
	{
		using (ClientSession c = new ClientSession("job38_barracks.txt"))
		{
			c.LoginToHud();
			c.WaitFor(Board + "Label(tishi) label=\"选择“仙”阵营可以获得额外元宝的奖励\"");

			// The recommended faction is marked as such; the server refuses it.
			c.Run("click " + Board + "Button(xian)");
			c.WaitFor(Board + "Notice/Label(notice) label=\"确定加入“仙”阵营吗？\"");
			c.Run("click " + Board + "Notice/Button(ok2)");
			c.WaitForServer("<- 773 long:10001 byte:2 byte:1");
			c.WaitFor(Board + "Notice/Label(notice) label=\"That faction is full: choose another\"");
			c.Run("click " + Board + "Notice/Button(center)");

			c.Run("click " + Board + "Button(random)");
			c.WaitFor(Board + "Notice/Label(notice) label=\"确定随机加入一个阵营吗？\"");
			c.Run("click " + Board + "Notice/Button(ok2)");
			c.WaitForServer("<- 775 long:10001");
			c.WaitFor(ClientSession.Anchor + "BarracksBroad(Clone) (inactive)");

			// Opened again on the loaded board, it shows the new recommendation (0: random).
			c.Server.Push("send 772 byte:0");
			c.WaitFor(Board + "Label(tishi) label=\"随机选项阵营可以获得额外的元宝奖励\"");
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void AFactionThatIsNotRecommendedIsSentAsSuch()
	{
		using (ClientSession c = new ClientSession("job38_barracks.txt"))
		{
			c.LoginToHud();
			c.WaitFor(Board + "Label(tishi) label=");
			c.Run("click " + Board + "Button(yao)");
			c.Run("click " + Board + "Notice/Button(cancel)");
			c.WaitFor(Board + "Notice (inactive)");
			Assert.DoesNotContain(c.Server.Log, l => l.Contains("<- 773 "));
			c.Run("click " + Board + "Button(yao)");
			c.Run("click " + Board + "Notice/Button(ok2)");
			c.WaitForServer("<- 773 long:10001 byte:3 byte:0");
			// A join the server accepts closes the board.
			c.Server.Push("send 774 byte:3 byte:0 int:0");
			c.WaitFor(ClientSession.Anchor + "BarracksBroad(Clone) (inactive)");
			Assert.Empty(c.Errors);
		}
	}
}
