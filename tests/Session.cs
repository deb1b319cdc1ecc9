/*
 * Runs the program inside a throwaway copy of its data folder and gives tests commands to drive
 * it. Each Session copies the shipped data into a fresh temp folder and makes that the working
 * directory. It writes the requested ini values and only then starts the host, so start-up reads
 * them. Play and Choose return only the host lines printed by their own commands. Dispose quits
 * the host and deletes the folder. Tests run one at a time because they share the working
 * directory and game state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ScriptHookVDotNet;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SmugglersRunBusiness.Tests
{
    /// <summary>
    /// One game session in its own scratch game folder holding a copy of the shipped data, with the
    /// scripts created by the host as the program creates them.
    /// </summary>
    public sealed class Session : IDisposable
    {
        /// <summary>
        /// Relative to the working directory, so Read, Write and the program all resolve it inside
        /// the scratch folder.
        /// </summary>
        public const string Data = "scripts/Smuggler's Run Business/";
        private readonly string previous = Directory.GetCurrentDirectory();
        /// <summary>
        /// A new GUID name per Session keeps copies apart.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "srb-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Output goes to TextWriter.Null; tests read Host.Lines instead.
        /// </summary>
        public readonly Host Host = new Host(TextWriter.Null);

        /// <param name="ini">Values set before start-up, as "Section/Key=value" for Main.ini, or "File:Section/Key=value".</param>
        public Session(params string[] ini)
        {
            var shipped = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(shipped, Data))) shipped = Path.GetDirectoryName(shipped);
            Copy(Path.Combine(shipped, Data), Path.Combine(folder, Data));
            Directory.SetCurrentDirectory(folder);
            foreach (var line in ini)
            {
                // A value without a file name gets Main.ini, e.g. "Setup/BuisnessLevel=3" splits
                // into Main.ini, Setup, BuisnessLevel, 3.
                var parts = (line.Contains(":") ? line : "Main.ini:" + line).Split(':', '/', '=');
                Write(parts[0], parts[1], parts[2], parts[3]);
            }
            Host.Start(new[] { typeof(BusinessStuff).Assembly });
        }

        /// <summary>Runs the commands; returns what they printed.</summary>
        public List<string> Play(params string[] commands)
        {
            int start = Host.Lines.Count;
            foreach (var command in commands) Host.Run(command);
            return Host.Lines.Skip(start).ToList();
        }

        /// <summary>Walks the open menus, choosing each item by its text with Down and Return.</summary>
        public List<string> Choose(params string[] items)
        {
            int start = Host.Lines.Count;
            foreach (var item in items)
            {
                // Parses the latest menu print, skipping its header line; the selected item starts
                // with "  > ".
                var menu = Host.Lines.Last(l => l.StartsWith("menu: ")).Split('\n').Skip(1).ToList();
                int at = menu.FindIndex(l => l.StartsWith("  > "));
                // Matches the text after the four-character prefix by its start, so the first item
                // beginning with the given text wins.
                int want = menu.FindIndex(l => l.Substring(4).StartsWith(item));
                Assert.True(want >= 0, item + " is not in " + string.Join("|", menu));
                // Presses Down, wrapping round the list: from 3 to 1 in a 4-item menu takes 2
                // presses.
                for (int i = at; i != want; i = (i + 1) % menu.Count) Host.Run("key Down");
                Host.Run("key Return");
            }
            return Host.Lines.Skip(start).ToList();
        }

        public string Read(string file, string section, string key)
        {
            var text = File.ReadAllText(Data + file).Replace("\r", "");
            // The section match ignores case. A missing section makes IndexOf return -1, and
            // Substring then throws.
            var body = text.Substring(text.IndexOf("[" + section + "]", StringComparison.OrdinalIgnoreCase));
            var line = body.Split('\n').FirstOrDefault(l => l.StartsWith(key + "=", StringComparison.OrdinalIgnoreCase));
            // Null when the key is absent; otherwise everything after "=".
            return line == null ? null : line.Substring(key.Length + 1);
        }

        public void Write(string file, string section, string key, string value)
        {
            var lines = File.ReadAllLines(Data + file).ToList();
            int i = lines.FindIndex(l => l.StartsWith(key + "=", StringComparison.OrdinalIgnoreCase));
            // A new key is inserted directly after its section header line.
            if (i < 0) lines.Insert(lines.IndexOf("[" + section + "]") + 1, key + "=" + value);
            else lines[i] = key + "=" + value;
            File.WriteAllLines(Data + file, lines);
        }

        public void Dispose()
        {
            // Quits first so shutdown runs while the data still exists, then leaves the folder so
            // it can be deleted.
            Host.Quit();
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(folder, true);
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (var dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
