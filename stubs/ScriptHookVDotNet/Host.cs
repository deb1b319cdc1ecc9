// Stand-in for the script hook's loader, run as a console program: it creates every public Script
// subclass found in the DLLs of scripts/, then reads one command a line and runs one frame after
// each. It prints what the game would show: notifications, help text, menus and world changes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GTA;
using GTA.Math;

namespace ScriptHookVDotNet
{
    public class Host
    {
        private static Host current;
        private readonly TextWriter console;
        private readonly List<Func<string>> pending = new List<Func<string>>();
        private readonly List<Keys> keys = new List<Keys>();
        private readonly List<Script> scripts = new List<Script>();
        private string help;
        private string shownHelp;

        /// <summary>Every line printed so far.</summary>
        public readonly List<string> Lines = new List<string>();

        private int frame;

        public Host(TextWriter console)
        {
            this.console = console;
            current = this;
            World.Reset();
        }

        public static int CurrentFrame
        {
            get { return current.frame; }
        }

        public static bool WasPressed(Keys key)
        {
            return current.keys.Contains(key);
        }

        public static void Print(string line)
        {
            current.pending.Add(() => line);
        }

        public static void Print(Func<string> line)
        {
            current.pending.Add(line);
        }

        internal static void ShowHelp(string text)
        {
            current.help = text;
        }

        public static int Main(string[] args)
        {
            var assemblies = Directory.GetFiles("scripts", "*.dll").Select(Assembly.LoadFrom).ToList();
            var host = new Host(Console.Out);
            host.Start(assemblies);
            string line;
            while ((line = Console.ReadLine()) != null && host.Run(line))
            {
            }
            host.Quit();
            return 0;
        }

        /// <summary>Creates each public Script subclass with its parameterless constructor.</summary>
        public void Start(IEnumerable<Assembly> assemblies)
        {
            foreach (var type in assemblies.SelectMany(a => a.GetExportedTypes()))
            {
                if (!type.IsSubclassOf(typeof(Script)) || type.IsAbstract) continue;
                Print("script " + type.Name + " created");
                try
                {
                    scripts.Add((Script)Activator.CreateInstance(type));
                }
                catch (TargetInvocationException e)
                {
                    Print("script " + type.Name + " failed: " + e.InnerException);
                }
            }
            Flush();
        }

        /// <summary>Runs one command, then its frames. False once the player quits.</summary>
        public bool Run(string command)
        {
            var words = command.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#")) return true;
            var player = Game.Player;
            int frames = 1;
            try
            {
                switch (words[0])
                {
                    case "quit":
                        return false;
                    case "at":
                        var position = Vector(words, 1);
                        if (player.Character.CurrentVehicle != null) player.Character.CurrentVehicle.Position = position;
                        else player.Character.Position = position;
                        break;
                    case "key":
                        keys.Add((Keys)Enum.Parse(typeof(Keys), words[1], true));
                        break;
                    case "money":
                        player.Money = int.Parse(words[1]);
                        break;
                    case "wanted":
                        player.WantedLevel = int.Parse(words[1]);
                        break;
                    case "drive":
                        player.Character.SetIntoVehicle(World.CreateVehicle(words[1], player.Character.Position), VehicleSeat.Driver);
                        break;
                    case "enter":
                        player.Character.SetIntoVehicle(Vehicle(words[1]), VehicleSeat.Driver);
                        break;
                    case "leave":
                        player.Character.LeaveVehicle();
                        break;
                    case "place":
                        Vehicle(words[1]).Position = Vector(words, 2);
                        break;
                    case "destroy":
                        Vehicle(words[1]).Destroyed = true;
                        break;
                    case "paint":
                        var vehicle = player.Character.CurrentVehicle;
                        vehicle.PrimaryColor = (VehicleColor)int.Parse(words[1]);
                        vehicle.SecondaryColor = (VehicleColor)int.Parse(words[2]);
                        break;
                    case "tick":
                        frames = int.Parse(words[1]);
                        break;
                    case "world":
                        PrintWorld();
                        break;
                    default:
                        Print("unknown command: " + command);
                        break;
                }
            }
            catch (Exception e)
            {
                Print("cannot do '" + command.Trim() + "': " + e.Message);
            }
            for (int i = 0; i < frames; i++) RunFrame();
            Flush();
            return true;
        }

        /// <summary>The key presses of this frame go to every script's KeyDown, then every Tick runs.</summary>
        private void RunFrame()
        {
            frame++;
            foreach (var key in keys)
            {
                foreach (var script in scripts.ToList()) Safely(script, () => script.RaiseKeyDown(key));
            }
            foreach (var script in scripts.ToList()) Safely(script, script.RaiseTick);
            keys.Clear();
            if (help != null && help != shownHelp) Print("help: " + help);
            shownHelp = help;
            help = null;
        }

        /// <summary>Scripts are disposed as the hook does when it shuts them down.</summary>
        public void Quit()
        {
            foreach (var script in scripts) Safely(script, script.Shutdown);
            scripts.Clear();
            Flush();
        }

        // An exception ends the script that threw it, as in the game.
        private void Safely(Script script, Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                scripts.Remove(script);
                Print("script " + script.GetType().Name + " aborted: " + e);
            }
        }

        private void Flush()
        {
            foreach (var line in pending.ToList())
            {
                var text = line();
                Lines.Add(text);
                console.WriteLine(text);
            }
            pending.Clear();
        }

        private void PrintWorld()
        {
            var player = Game.Player;
            var seat = player.Character.CurrentVehicle;
            Print("player at " + player.Character.Position + ", money " + player.Money + ", wanted " + player.WantedLevel
                + (seat != null ? ", in vehicle " + seat.Id : ", on foot"));
            foreach (var v in World.Vehicles.Where(v => v.Exists))
            {
                Print("vehicle " + v.Id + ": " + v.DisplayName + " at " + v.Position + ", alive " + v.IsAlive + ", invincible "
                    + v.IsInvincible + ", driveable " + v.IsDriveable + ", colours " + (int)v.PrimaryColor + " " + (int)v.SecondaryColor);
            }
            foreach (var b in World.Blips.Where(b => b.Exists)) Print("blip " + b.Id + ": " + b.Name + " at " + b.Position);
        }

        private static Vehicle Vehicle(string id)
        {
            var vehicle = World.Vehicles.FirstOrDefault(v => v.Id == int.Parse(id) && v.Exists);
            if (vehicle == null) throw new ArgumentException("there is no vehicle " + id);
            return vehicle;
        }

        private static Vector3 Vector(string[] words, int start)
        {
            var n = words.Skip(start).Take(3).Select(w => float.Parse(w, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            return new Vector3(n[0], n[1], n[2]);
        }
    }
}
