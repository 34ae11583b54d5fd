// Part of the stand-in game servers: ports, folders and scripts, and the command line that sets them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace GameServer
{
    public class ServerOptions
    {
        public ServerOptions()
        {
            HttpPort = 18080;
            BillingPort = 18081;
            LoginPort = 18082;
            GatewayPort = 18083;
            Scripts = new List<string>();
        }

        public int HttpPort { get; set; }

        public int BillingPort { get; set; }

        public int LoginPort { get; set; }

        public int GatewayPort { get; set; }

        // Script files loaded after the default script, in order; a later rule for the same trigger replaces an earlier one.
        public List<string> Scripts { get; private set; }

        // The client's table folder (null: src/Assets/StreamingAssets/GameData/table in the repo).
        public string TablesDir { get; set; }

        // The folder the HTTP part serves files from (null: stubs/GameServer/www in the repo).
        public string WwwDir { get; set; }

        // The script always loaded first (null: stubs/GameServer/scripts/default.txt in the repo).
        public string DefaultScript { get; set; }

        public string ResolveTablesDir()
        {
            return TablesDir ?? Path.Combine(RepoRoot(), "src", "Assets", "StreamingAssets", "GameData", "table");
        }

        public string ResolveWwwDir()
        {
            return WwwDir ?? Path.Combine(RepoRoot(), "stubs", "GameServer", "www");
        }

        public string ResolveDefaultScript()
        {
            return DefaultScript ?? Path.Combine(RepoRoot(), "stubs", "GameServer", "scripts", "default.txt");
        }

        // The folder holding Game.sln, found by walking up from the current directory, then from the program's folder,
        // then from the folder this project was built from.
        public static string RepoRoot()
        {
            string found = WalkUp(Directory.GetCurrentDirectory());
            if (found == null)
            {
                found = WalkUp(AppContext.BaseDirectory);
            }
            if (found == null)
            {
                foreach (AssemblyMetadataAttribute a in typeof(ServerOptions).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>())
                {
                    if (a.Key == "GameServerProjectDir" && a.Value != null)
                    {
                        found = WalkUp(a.Value);
                    }
                }
            }
            if (found == null)
            {
                throw new InvalidOperationException("cannot find the repo root (the folder holding Game.sln) above " + Directory.GetCurrentDirectory() + " or " + AppContext.BaseDirectory);
            }
            return found;
        }

        static string WalkUp(string dir)
        {
            DirectoryInfo d = new DirectoryInfo(dir);
            while (d != null)
            {
                if (File.Exists(Path.Combine(d.FullName, "Game.sln")))
                {
                    return d.FullName;
                }
                d = d.Parent;
            }
            return null;
        }

        public const string Usage =
            "usage: GameServer [--http PORT] [--billing PORT] [--login PORT] [--gateway PORT] [--script FILE]... [--tables DIR]\n" +
            "  defaults: http 18080, billing 18081, login 18082, gateway 18083;\n" +
            "  scripts/default.txt is always loaded first, then each --script in order;\n" +
            "  --tables defaults to src/Assets/StreamingAssets/GameData/table under the repo root.";

        // Throws ArgumentException on a bad command line.
        public static ServerOptions Parse(string[] args)
        {
            ServerOptions o = new ServerOptions();
            for (int i = 0; i < args.Length; i++)
            {
                string a = args[i];
                if (i + 1 >= args.Length)
                {
                    throw new ArgumentException("missing value after " + a);
                }
                string v = args[++i];
                switch (a)
                {
                    case "--http":
                        o.HttpPort = Port(a, v);
                        break;
                    case "--billing":
                        o.BillingPort = Port(a, v);
                        break;
                    case "--login":
                        o.LoginPort = Port(a, v);
                        break;
                    case "--gateway":
                        o.GatewayPort = Port(a, v);
                        break;
                    case "--script":
                        o.Scripts.Add(Path.GetFullPath(v));
                        break;
                    case "--tables":
                        o.TablesDir = Path.GetFullPath(v);
                        break;
                    default:
                        throw new ArgumentException("unknown option " + a);
                }
            }
            return o;
        }

        static int Port(string name, string value)
        {
            int p;
            if (!int.TryParse(value, out p) || p < 1 || p > 65535)
            {
                throw new ArgumentException(name + ": not a port: " + value);
            }
            return p;
        }
    }
}
