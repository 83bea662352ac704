using System;
using System.IO;
using UnityEngine;

namespace Host
{
    // dotnet run --project host -- <Junqi|BlockPuzzle|Sudoku|Splash> [--size WxH] [--data DIR]
    // then one typed command a line (see README): click, toggle, select, tap, drag, wait, show, quit.
    public static class Program
    {
        public static int Main(string[] args)
        {
            string scene = null, data = null;
            int w = 1080, h = 1920;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--size" && i + 1 < args.Length)
                {
                    var s = args[++i].Split('x');
                    w = int.Parse(s[0]); h = int.Parse(s[1]);
                }
                else if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
                else scene = args[i];
            }
            if (scene == null || !SceneTables.All.ContainsKey(scene))
            {
                Console.Error.WriteLine("usage: host <Junqi|BlockPuzzle|Sudoku|Splash> [--size WxH] [--data DIR]");
                return 2;
            }
            // each app keeps its own data folder, as on a phone
            data ??= Path.Combine(Directory.GetCurrentDirectory(), "data", scene == "Splash" ? "BlockPuzzle" : scene);
            var player = new Player(scene, w, h, Path.GetFullPath(data));
            string line;
            while (!player.Quitted && (line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0) continue;
                Console.WriteLine("> " + line);
                var r = player.Do(line);
                if (r.Length > 0) Console.WriteLine(r);
            }
            if (!player.Quitted) Runtime.Quit();
            return 0;
        }
    }
}
