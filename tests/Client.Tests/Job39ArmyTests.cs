using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

// Job 39: the army messages that have no window: the arm and science upgrades' replies (745, 747), whose soul value
// the player's data keeps, and the server's soul value (783), whose change is a line in the chat's system tab.
// (Deploying a partner, 748 -> 749 and the formation 767, is in Job32PartnersTests.)
public class Job39ArmyTests
{
	// A field of the client's objects, read through its load context (these messages change data no board shows).
	static object Field(object o, string name)
	{
		// Public or not, instance or static. A name that is not there leaves GetField null, and
		// GetValue then throws.
		return o.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(o);
	}

	static object Me(ClientSession c)
	{
		// The client runs in the session's own load context, so its types are found there by name.
		AssemblyLoadContext context = (AssemblyLoadContext)typeof(ClientSession).GetField("m_Context", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
		Assembly game = context.Assemblies.First(a => a.GetName().Name == "Assembly-CSharp");
		// m_sGameMain is static, hence GetValue(null).
		object main = game.GetType("GameMain").GetField("m_sGameMain").GetValue(null);
		return Field(main, "m_Me");
	}

	static int Soul(ClientSession c)
	{
		return (int)Field(Field(Me(c), "m_PlayerData"), "m_iCurSoul");
	}

	[Fact]
	public void UpgradeRepliesKeepTheSoulValueOnlyWhenTheyWorked()
	{
		using (ClientSession c = new ClientSession())
		{
			c.LoginToHud();
			// 745 / 747: result (0 done), the arm or science, the soul value left.
			c.Server.Push("send 745 byte:0 int:3 int:120");
			// The push is read a moment later: the test polls up to 50 times 0.1 s.
			for (int i = 0; i < 50 && Soul(c) != 120; i++)
			{
				c.Run("wait 0.1");
			}
			Assert.Equal(120, Soul(c));
			// A refused science upgrade; the meditation refusal after it shows once both are read.
			c.Server.Push("send 747 byte:1 int:5 int:7");
			c.Server.Push("send 942 byte:1");
			c.WaitFor("label=\"You need a meditation mat\"");
			// The refusal did not keep its 7.
			Assert.Equal(120, Soul(c));
			c.Server.Push("send 747 byte:0 int:5 int:90");
			for (int i = 0; i < 50 && Soul(c) != 90; i++)
			{
				c.Run("wait 0.1");
			}
			Assert.Equal(90, Soul(c));

			// 783: 90 -> 75.
			c.Run("click " + ClientSession.Anchor + "MainBroad(Clone)/M_center/bottom/plane/Chat/Button(Chat)");
			c.WaitFor("MChatBroad(Clone)/Anchor/Tags/system btn");
			c.Run("click " + ClientSession.Anchor + "MChatBroad(Clone)/Anchor/Tags/system btn");
			c.Server.Push("send 783 long:10001 int:75");
			// 90 -> 75 is shown as a loss of 15.
			c.WaitFor("chat_SystemParagraphs/Table/Label label=\"[Rumour]You lost 15 souls\"");
			Assert.Equal(75, Soul(c));
			Assert.Empty(c.Errors);
		}
	}
}
