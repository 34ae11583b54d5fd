// The Player's console: `show`, `click PATH`, `type PATH TEXT`, `key NAME`, `wait SECONDS`, `quit` between frames.
// --server starts the stand-in servers in this process (with --script FILE for more rules); --data DIR is the
// player's own folder (default: .player under the repository).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;

public static class Program
{
    public static int Main(string[] args)
    {
        string data = Path.Combine(Host.RepoRoot(), ".player");
        bool server = false;
        List<string> scripts = new List<string>();
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--data" && i + 1 < args.Length)
            {
                data = args[++i];
            }
            else if (args[i] == "--server")
            {
                server = true;
            }
            else if (args[i] == "--script" && i + 1 < args.Length)
            {
                scripts.Add(args[++i]);
                server = true;
            }
        }
        StandInServer servers = null;
        if (server)
        {
            ServerOptions options = new ServerOptions();
            options.Scripts.AddRange(scripts);
            servers = new StandInServer(options);
            servers.LineLogged += line => Console.Error.WriteLine("[server] " + line);
            servers.Start();
        }
        BlockingCollection<string> commands = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                commands.Add(line);
            }
            commands.Add("quit");
        });
        reader.IsBackground = true;
        reader.Start();

        Host host = new Host();
        host.Start(data);
        Console.Write("> ");
        while (!host.Quit)
        {
            string command;
            if (commands.TryTake(out command))
            {
                string output = host.Run(command);
                if (output.Length > 0)
                {
                    Console.WriteLine(output);
                }
                Console.Write("> ");
            }
            else
            {
                host.Frame();
            }
        }
        if (servers != null)
        {
            servers.Stop();
        }
        return 0;
    }
}
