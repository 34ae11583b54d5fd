using System.Linq;
using Xunit;

// Job 36: the pill furnace of the player's own training ground (MainButton "But(5xiulianchang)" there): its slots
// (720 -> 721), opening a slot (722 -> 723) and brewing a pill dragged onto a free slot (724 -> 725).
public class Job36FurnaceTests
{
	const string Board = ClientSession.Anchor + "BagualuBroad(Clone)/";
	const string Button = ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/b_but/But(5xiulianchang)";

	static void OpenFurnace(ClientSession c)
	{
		c.LoginToHud();
		// The button opens (ModuleCell) a moment after the HUD shows, and no map can be left in the first 3 s.
		for (int i = 0; i < 50 && !c.Server.Log.Any(l => l.Contains("<- 259 ")); i++)
		{
			c.Run("click " + Button);
			c.Run("wait 0.2");
		}
		c.WaitFor("M_top/Map/Label label=\"Training Ground\"");
		c.Run("click " + Button);
		// On the training ground the same button opens the furnace and asks for its slots (720).
		c.WaitForServer("<- 720 long:10001");
		// A slot holds a finished Silver Pill: the other kinds are still listed to brew.
		c.Run("click " + Board + "Tabs/Blood");
		c.WaitFor(Board + "List/Item0/m_NameLabel label=\"Blood Pill\"");
	}

	[Fact]
	public void ThePlayerBrewsAPillInHisFurnace()
	{
		using (ClientSession c = new ClientSession("job36_furnace.txt"))
		{
			OpenFurnace(c);
			string s = c.Run("show");
			// Slot 0 brews for about a minute, slot 3 and up are locked.
			Assert.Contains(Board + "Dange/Slot0/m_cdLabel label=\"00:00:5", s);
			Assert.Contains(Board + "Dange/Slot2/m_goLock (inactive)", s);
			// The newline ends the path, so this matches only a lock that shows (not "
			// (inactive)").
			Assert.Contains(Board + "Dange/Slot3/m_goLock\n", s);

			c.Run("drag " + Board + "List/Item0/itemBroad -> " + Board + "Dange/Slot2");
			// 724 counts slots from 0, so Slot2 is sent as byte:2.
			c.WaitForServer("<- 724 long:10001 byte:2 short:2");
			c.WaitFor(Board + "Dange/Slot2/m_cdLabel label=\"00:00:2");

			// Opening another slot costs ingots the player lacks (723 code 15).
			c.Run("click " + Board + "Button(kaiqi)");
			c.WaitForServer("<- 722 long:10001");
			c.WaitFor("Label(noticeCenter) label=\"Not enough ingots. Recharge now?\"");
			Assert.Empty(c.Errors);
		}
	}

	[Fact]
	public void AnOpenedSlotUnlocksAndARefusedBrewChangesNothing()
	{
		using (ClientSession c = new ClientSession("job36_furnace.txt", "job36_refused.txt"))
		{
			OpenFurnace(c);
			// 723: result 0, slot 4 (counted from 1).
			c.Server.Push("send 723 byte:0 byte:4");
			// Slot 4 counted from 1 is Slot3, whose lock now hides.
			c.WaitFor(Board + "Dange/Slot3/m_goLock (inactive)");
			c.Run("drag " + Board + "List/Item0/itemBroad -> " + Board + "Dange/Slot3");
			c.WaitForServer("<- 724 long:10001 byte:3 short:2");
			// The refused script answers the brew with 725 result 1.
			c.WaitForServer("-> 725 byte:1");
			c.Run("wait 0.5");
			// The half-second wait gives a countdown that was wrongly started time to appear
			// before its absence is checked.
			Assert.DoesNotContain(Board + "Dange/Slot3/m_cdLabel label=\"0", c.Run("show"));
			Assert.Empty(c.Errors);
		}
	}
}
