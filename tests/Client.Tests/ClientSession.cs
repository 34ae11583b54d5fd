using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using System.Threading;
using GameServer;
using Xunit;

// The client started as the Player starts it, in a load context of its own so that the game's statics begin afresh,
// with the stand-in servers in this process. A test drives it with the Player's commands (show, click, type, key, wait).
public sealed class ClientSession : IDisposable
{
    sealed class ClientContext : AssemblyLoadContext
    {
        /// <summary>
        /// Only these load fresh per session. Any other name gives null and falls back to the
        /// default context, so xunit and GameServer types stay shared with the test. The context is
        /// collectible, so Unload can free it.
        /// </summary>
        static readonly HashSet<string> Own = new HashSet<string> { "Player", "Assembly-CSharp", "UnityEngine", "NGUI", "Sdk" };

        public ClientContext() : base("client", true)
        {
        }

        protected override Assembly Load(AssemblyName name)
        {
            return Own.Contains(name.Name) ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
        }
    }

    readonly StandInServer m_Server;
    readonly ClientContext m_Context = new ClientContext();
    readonly object m_Host;
    readonly MethodInfo m_Run;
    readonly MethodInfo m_Log;
    /// <summary>
    /// A new folder per session, so no session sees another's PlayerPrefs or downloads.
    /// </summary>
    readonly string m_Data = Path.Combine(Path.GetTempPath(), "client-test-" + Guid.NewGuid().ToString("N"));

    // Scripts are names of files in stubs/GameServer/scripts, loaded after the default one.
    public ClientSession(params string[] scripts) : this(null, scripts)
    {
    }

    // prefs: the PlayerPrefs.txt the player's data folder holds before the start (`s\tkey\tvalue` lines), or null.
    public ClientSession(string prefs, string[] scripts)
    {
        if (prefs != null)
        {
            // Without prefs the folder is not made here. Dispose then tolerates its absence, since
            // DirectoryNotFoundException is an IOException.
            Directory.CreateDirectory(m_Data);
            File.WriteAllText(Path.Combine(m_Data, "PlayerPrefs.txt"), prefs);
        }
        ServerOptions options = new ServerOptions();
        foreach (string s in scripts)
        {
            options.Scripts.Add(Path.Combine(ServerOptions.RepoRoot(), "stubs", "GameServer", "scripts", s));
        }
        // Started before the client, so the client's first connection finds it listening.
        m_Server = new StandInServer(options);
        m_Server.Start();
        // Host comes from the client context, so its statics are that context's fresh copies; its
        // methods are called only through reflection.
        Type host = m_Context.LoadFromAssemblyName(new AssemblyName("Player")).GetType("Host");
        m_Host = Activator.CreateInstance(host);
        m_Run = host.GetMethod("Run");
        m_Log = host.GetMethod("Log");
        host.GetMethod("Start").Invoke(m_Host, new object[] { m_Data });
    }

    // The player's own folder (PlayerPrefs.txt, downloaded data under GameData/).
    public string DataDir
    {
        get { return m_Data; }
    }

    public StandInServer Server
    {
        get { return m_Server; }
    }

    public string Run(string command)
    {
        return (string)m_Run.Invoke(m_Host, new object[] { command });
    }

    public string[] Log
    {
        get { return (string[])m_Log.Invoke(m_Host, null); }
    }

    public string[] Errors
    {
        get { return Log.Where(l => l.StartsWith("Exception") || l.StartsWith("Error")).ToArray(); }
    }

    // Runs frames until `show` holds the text; fails with what the screen and the log hold.
    public string WaitFor(string text, double seconds = 30)
    {
        return WaitFor(screen => screen.Contains(text), "\"" + text + "\"", seconds);
    }

    // Runs frames until `show` matches the regular expression.
    public string WaitForMatch(string pattern, double seconds = 30)
    {
        return WaitFor(screen => Regex.IsMatch(screen, pattern), "/" + pattern + "/", seconds);
    }

    string WaitFor(Func<string, bool> shown, string what, double seconds)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(seconds);
        string screen = string.Empty;
        while (DateTime.UtcNow < end)
        {
            // The deadline is wall-clock time; each round first advances the client by "wait 0.2"
            // and then reads the screen.
            Run("wait 0.2");
            screen = Run("show");
            if (shown(screen))
            {
                return screen;
            }
        }
        // Only the last 40 client log lines and 20 server lines are shown, in their original
        // order.
        throw new Xunit.Sdk.XunitException("the screen never showed " + what + "\n--- screen ---\n" + screen
            + "\n--- log ---\n" + string.Join("\n", Log.Reverse().Take(40).Reverse())
            + "\n--- server ---\n" + string.Join("\n", m_Server.Log.Reverse().Take(20).Reverse()));
    }

    // Runs frames until the server has logged a line holding the text.
    public string WaitForServer(string text, double seconds = 30)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(seconds);
        while (DateTime.UtcNow < end)
        {
            string line = m_Server.Log.FirstOrDefault(l => l.Contains(text));
            if (line != null)
            {
                return line;
            }
            Run("wait 0.2");
        }
        throw new Xunit.Sdk.XunitException("the server never logged \"" + text + "\"\n--- log ---\n"
            + string.Join("\n", Log.Reverse().Take(40).Reverse()) + "\n--- server ---\n" + string.Join("\n", m_Server.Log));
    }

    // Runs frames until the server has logged n lines holding the text.
    public void WaitForServerCount(string text, int n)
    {
        // Gives up after 150 rounds of "wait 0.2". The assert then also fails when more than n
        // lines match.
        for (int i = 0; i < 150 && m_Server.Log.Count(l => l.Contains(text)) < n; i++)
        {
            Run("wait 0.2");
        }
        Assert.Equal(n, m_Server.Log.Count(l => l.Contains(text)));
    }

    public const string Anchor = "UIRoot/Camera/Anchor/";

    // What a new player does from the start: choose the server, type a name and a password, create the role with the
    // random name; the default script then enters the town. Returns the screen once the main HUD shows.
    public string LoginToHud(string account = "alice", string password = "secret")
    {
        WaitFor("LoginBroad(Clone)/Denglu/Name input=");
        // Message 19 fills the server list; the extra wait lets the client handle it before the
        // Server button is clicked.
        WaitForServer("-> 19 ");
        Run("wait 0.2");
        Run("click " + Anchor + "LoginBroad(Clone)/Denglu/Server");
        WaitFor("Pivot TopLeft/Server0_0/Label label=\"Test Server\"");
        Run("click " + Anchor + "LoginBroad(Clone)/FuwuqiXuanze_PP/Pivot TopLeft/Server0_0");
        Run("type " + Anchor + "LoginBroad(Clone)/Denglu/Name " + account);
        Run("type " + Anchor + "LoginBroad(Clone)/Denglu/Password " + password);
        WaitForServer("-> 5 ");
        // Waits until the random name is in the field, so Create Role sends a name.
        WaitForMatch("CreateRoleNewBoard\\(Clone\\)/InputPanel/Name input=\"[^\"]+\"");
        Run("wait 0.2");
        Run("click " + Anchor + "CreateRoleNewBoard(Clone)/Create Role Button");
        return WaitFor("MusterBroad(Clone)/Mustername label=\"hero\"");
    }

    public void Dispose()
    {
        // The client quits while the server is still up; the context is unloaded only after the
        // client's code has stopped being called.
        Run("quit");
        m_Server.Stop();
        m_Context.Unload();
        try
        {
            Directory.Delete(m_Data, true);
        }
        catch (IOException)
        {
        }
    }
}
