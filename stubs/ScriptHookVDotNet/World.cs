// Stand-in for the game world as the script hook shows it: vehicles, peds, blips, the player and
// the enums the scripts name. Nothing is drawn or simulated; the host prints what changes.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using ScriptHookVDotNet;

namespace GTA.Math
{
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 Zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", X, Y, Z);
        }
    }
}

namespace GTA
{
    using GTA.Math;

    public enum VehicleHash
    {
        Cuban800 = unchecked((int)0xD9927FE3),
        Mogul = unchecked((int)0xD35698EF),
    }

    public enum PedHash
    {
    }

    public enum VehicleColor
    {
    }

    public enum BlipSprite
    {
        ArmsTraffickingGround,
        Jet,
        Dinghy4,
        Technical,
    }

    public enum BlipColor
    {
        Red,
    }

    public enum VehicleMod
    {
        Roof,
        Livery,
    }

    public enum VehicleSeat
    {
        Driver = -1,
        LeftRear = 1,
    }

    public enum MarkerType
    {
        VerticalCylinder,
    }

    /// <summary>A model given by name or by hash.</summary>
    public struct Model
    {
        internal readonly string Name;

        public Model(string name)
        {
            Name = name.ToUpperInvariant();
        }

        public Model(int hash)
        {
            Name = ((VehicleHash)hash).ToString();
        }

        public static implicit operator Model(string name)
        {
            return new Model(name);
        }

        public static implicit operator Model(VehicleHash hash)
        {
            return new Model((int)hash);
        }

        public static implicit operator Model(PedHash hash)
        {
            return new Model(hash.ToString());
        }
    }

    public static class World
    {
        internal static List<Vehicle> Vehicles = new List<Vehicle>();
        internal static List<Blip> Blips = new List<Blip>();
        internal static int PedCount;

        internal static void Reset()
        {
            Vehicles = new List<Vehicle>();
            Blips = new List<Blip>();
            PedCount = 0;
            Game.Player = new Player();
        }

        public static Vehicle CreateVehicle(Model model, Vector3 position, float heading = 0)
        {
            var vehicle = new Vehicle(Vehicles.Count + 1, model.Name, position);
            Vehicles.Add(vehicle);
            Host.Print("vehicle " + vehicle.Id + " created: " + vehicle.DisplayName + " at " + position);
            return vehicle;
        }

        public static Blip CreateBlip(Vector3 position)
        {
            var blip = new Blip(Blips.Count + 1, position);
            Blips.Add(blip);
            // The name is given after creation, so the line is written at the end of the frame.
            Host.Print(() => "blip " + blip.Id + " created: " + blip.Name + " at " + position);
            return blip;
        }

        public static void DrawMarker(MarkerType type, Vector3 pos, Vector3 dir, Vector3 rot, Vector3 scale, Color color)
        {
        }

        public static float GetDistance(Vector3 origin, Vector3 destination)
        {
            float x = origin.X - destination.X, y = origin.Y - destination.Y, z = origin.Z - destination.Z;
            return (float)System.Math.Sqrt(x * x + y * y + z * z);
        }
    }

    public static class Game
    {
        public static Player Player { get; internal set; }

        public static void FadeScreenOut(int time)
        {
            Host.Print("screen: fade out " + time);
        }

        public static void FadeScreenIn(int time)
        {
            Host.Print("screen: fade in " + time);
        }
    }

    public class Player
    {
        public readonly Ped Character = new Ped(0, "player");
        public int Money { get; set; }
        public int WantedLevel { get; set; }
    }

    public class Ped
    {
        internal readonly int Id;
        internal readonly string Model;
        internal Vehicle Vehicle;
        private Vector3 position;

        internal Ped(int id, string model)
        {
            Id = id;
            Model = model;
            Task = new Tasks(this);
        }

        public Tasks Task { get; private set; }

        public bool IsPlayer
        {
            get { return this == Game.Player.Character; }
        }

        /// <summary>A seated ped is where its vehicle is; moving it takes it out of the vehicle.</summary>
        public Vector3 Position
        {
            get { return Vehicle != null ? Vehicle.Position : position; }
            set
            {
                LeaveVehicle();
                position = value;
            }
        }

        public Vehicle CurrentVehicle
        {
            get { return Vehicle; }
        }

        public void SetIntoVehicle(Vehicle vehicle, VehicleSeat seat)
        {
            LeaveVehicle();
            Ped before;
            if (vehicle.Seats.TryGetValue(seat, out before)) before.LeaveVehicle();
            vehicle.Seats[seat] = this;
            Vehicle = vehicle;
        }

        internal void LeaveVehicle()
        {
            if (Vehicle == null) return;
            position = Vehicle.Position;
            foreach (var seat in Vehicle.Seats.Where(s => s.Value == this).ToList()) Vehicle.Seats.Remove(seat.Key);
            Vehicle = null;
        }

        internal string Describe()
        {
            return IsPlayer ? "the player" : "ped " + Id;
        }
    }

    /// <summary>Tasks are recorded; a task is printed when a ped's task changes.</summary>
    public class Tasks
    {
        private readonly Ped ped;
        private string current;

        internal Tasks(Ped ped)
        {
            this.ped = ped;
        }

        public void FightAgainst(Ped target)
        {
            Give("fight against " + target.Describe());
        }

        public void DriveTo(Vehicle vehicle, Vector3 position, float radius, float speed)
        {
            Give("drive vehicle " + vehicle.Id + " to " + position + " (radius " + radius + ", speed " + speed + ")");
        }

        public void VehicleShootAtPed(Ped target)
        {
            Give("shoot from the vehicle at " + target.Describe());
        }

        private void Give(string task)
        {
            if (task == current) return;
            current = task;
            Host.Print("task: " + ped.Describe() + " " + task);
        }
    }

    public class Vehicle
    {
        internal readonly int Id;
        internal readonly Dictionary<VehicleSeat, Ped> Seats = new Dictionary<VehicleSeat, Ped>();
        internal bool Exists = true;
        internal bool Destroyed;

        internal Vehicle(int id, string name, Vector3 position)
        {
            Id = id;
            DisplayName = name;
            Position = position;
            IsDriveable = true;
        }

        public string DisplayName { get; private set; }
        public Vector3 Position { get; set; }
        public bool IsInvincible { get; set; }
        public bool IsDriveable { get; set; }
        public VehicleColor PrimaryColor { get; set; }
        public VehicleColor SecondaryColor { get; set; }

        public bool IsAlive
        {
            get { return Exists && !Destroyed; }
        }

        public void Delete()
        {
            if (!Exists) return;
            Exists = false;
            foreach (var ped in Seats.Values.ToList()) ped.LeaveVehicle();
            Host.Print("vehicle " + Id + " deleted: " + DisplayName);
        }

        public void PlaceOnGround()
        {
        }

        public void Repair()
        {
        }

        public void SetMod(VehicleMod modType, int modIndex, bool variations)
        {
        }

        public Ped CreatePedOnSeat(VehicleSeat seat, Model model)
        {
            var ped = new Ped(++World.PedCount, model.Name);
            Host.Print("ped " + ped.Id + " created: " + ped.Model + " in vehicle " + Id + " (" + seat + ")");
            ped.SetIntoVehicle(this, seat);
            return ped;
        }

        /// <summary>An empty seat gives a ped that is nobody, never null.</summary>
        public Ped GetPedOnSeat(VehicleSeat seat)
        {
            Ped ped;
            return Seats.TryGetValue(seat, out ped) ? ped : new Ped(-1, "nobody");
        }
    }

    public class Blip
    {
        internal readonly int Id;
        internal bool Exists = true;

        internal Blip(int id, Vector3 position)
        {
            Id = id;
            Position = position;
        }

        public Vector3 Position { get; set; }
        public BlipSprite Sprite { get; set; }
        public BlipColor Color { get; set; }
        public string Name { get; set; }
        public bool IsShortRange { get; set; }

        public void Remove()
        {
            if (!Exists) return;
            Exists = false;
            Host.Print(() => "blip " + Id + " removed: " + Name);
        }
    }
}
