/*
 * Runs a business and mission add-on inside the game's script host. A menu at one marker buys the
 * business, its twenty upgrades, stock units and a gun locker, and a menu at a second marker
 * sources aircraft or starts missions. Each purchase, sale and payout is written straight to an
 * INI file through Config. LoadIniFile reads that file back at start and each time a menu is
 * opened, rebuilding maxstocks, increaseGain and profitMargin from the saved level. Mission
 * handlers spawn vehicles into the shared Sam1 to Sam3 fields and set missionnum and MissionSetup.
 * OnTick then polls those vehicles every tick to move blips, steer convoys and settle success or
 * failure, and it also counts ticks toward a timed payout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NativeUI;
using GTA;
using GTA.Math;
using GTA.Native;

/// <summary>
/// Holds all state as fields. The script host creates it, and after that the work happens in
/// OnTick, OnKeyDown and the menu item handlers that Setup registers.
/// </summary>
public class BusinessStuff : Script
{
    public bool bought; //Bought = true or not bought = false.
    public int purchaselvl;//Current Level
    /// <summary>
    /// Capacity for stockscount. LoadIniFile and the upgrade handlers set it to 20 times the level,
    /// for example 60 at level 3. The buy handlers in SetupProduct refuse a purchase that would
    /// pass it.
    /// </summary>
    public int maxstocks;
    /// <summary>
    /// Money paid out by the stock Sell item. Stock purchases, timed payouts and mission rewards
    /// raise it, and it is saved as StocksValue right after each change.
    /// </summary>
    public float stocksvalue;
    /// <summary>
    /// Percentage used in the mission reward formula in OnTick. Only LoadIniFile assigns it, from
    /// the saved level, for example 5 at level 3 and 45 at level 21.
    /// </summary>
    public float profitMargin;
    /// <summary>
    /// Units held, saved as stockslevel. SetupProduct raises it by 1 or 10, and both Sell items
    /// reset it to 0. Timed payouts and mission rewards change stocksvalue without touching this
    /// count.
    /// </summary>
    public int stockscount;
    /// <summary>
    /// Ticks counted since the last timed payout. OnTick increments it each tick, pays out when it
    /// equals the WaitTime read from the config, and then resets it to 0.
    /// </summary>
    public int stockstimer;
    public int waittime; //Until the next pay
    public int DisplayWait; //if 1 display the wait time
    /// <summary>
    /// Per-payout amount for the current level, shown in notices. OnTick's payout branches add the
    /// same per-level numbers as literals rather than reading this field.
    /// </summary>
    public float increaseGain;
    /// <summary>
    /// Where the business menu opens. OnTick draws a red cylinder here and shows a prompt within 2
    /// units, and OnKeyDown toggles mainMenu when E is pressed inside that same range.
    /// </summary>
    public Vector3 Marker = new Vector3(-1243.65f, -3018.09f, -44);
    /// <summary>
    /// Interaction point for mainMenu2. It lies about 50 units from Marker (dx 49.83, dy 4.09, dz
    /// 5.5), so the two 2-unit ranges tested in OnKeyDown can't both match on one key press.
    /// </summary>
    public Vector3 Marker2 = new Vector3(-1293.48f, -3022.18f, -49.5f);
    /// <summary>
    /// OnTick draws a marker here only while GunlockerBought is 1.
    /// </summary>
    public Vector3 Gunlockerpos = new Vector3(-1292.76f, -3013.99f, -49.5f);
    /// <summary>
    /// Flag that holds 0 or 1. The gun locker purchase sets it to 1, and OnTick reads it to decide
    /// whether to draw the locker marker.
    /// </summary>
    public int GunlockerBought = 0;
    public int VehicleBayBought = 0;
    /// <summary>
    /// Settings loaded from the INI file. The handlers and OnTick call SetValue and Save through it
    /// right after each change, so it has to be loaded before the first tick or menu selection.
    /// </summary>
    private ScriptSettings Config;
    /// <summary>
    /// Pool for the business tree rooted at mainMenu. OnTick calls ProcessMenus on it every tick.
    /// </summary>
    private MenuPool modMenuPool;
    /// <summary>
    /// Pool for the tree rooted at mainMenu2, which OnKeyDown opens at Marker2. OnTick processes it
    /// every tick alongside the first pool.
    /// </summary>
    private MenuPool modMenuPool2;
    private UIMenu mainMenu2;
    private UIMenu SourceMilitary;
    private UIMenu SourceCivilian;
    private UIMenu mainMenu;
    private UIMenu PurchaseOptions;
    private UIMenu ProductStock;
    private UIMenu Extra;
    private UIMenu AirAssault;
    /// <summary>
    /// The vehicle sourced most recently. A new sourcing request deletes the old one first, so one
    /// sourced vehicle exists at a time, and OnTick deletes it once it is no longer alive.
    /// </summary>
    public Vehicle Plane;
    /// <summary>
    /// Map blip for Plane. OnTick repositions it on Plane each tick and removes it together with a
    /// dead vehicle.
    /// </summary>
    public Blip PlaneBlip;
    public UIMenu MovingAA;
    /// <summary>
    /// PointA, PointB and PointC form the convoy route for missionnum 1. Spawned vehicles head for
    /// PointB first. OnTick then sends a vehicle on from B to C, from C to A and from A to B
    /// whenever it comes within 20 units of a point.
    /// </summary>
    public Vector3 PointA = new Vector3(1449.81f, -1055.17f, 56);
    public Vector3 PointB = new Vector3(261.5640f, 6566.24f, 31);
    public Vector3 PointC = new Vector3(-2161.85f, -365.008f, 13);
    /// <summary>
    /// Spawn positions for the current mission's vehicles. Each mission start overwrites them.
    /// </summary>
    public Vector3 Sam1Loc;
    public Vector3 Sam2Loc;
    public Vector3 Sam3Loc;
    /// <summary>
    /// Sam1 to Sam3 hold the current mission's vehicles and are shared by every mission, so each
    /// start deletes whatever is left before spawning. In the cargo missions Sam1 is the aircraft
    /// to deliver and Sam2 and Sam3 are hostile escorts.
    /// </summary>
    public Vehicle Sam1;
    public Vehicle Sam2;
    public Vehicle Sam3;
    /// <summary>
    /// Blips paired with Sam1 to Sam3. During missions 1 and 2, OnTick keeps each blip on its
    /// living vehicle and removes it once that vehicle is dead.
    /// </summary>
    public Blip Sam1blip;
    public Blip Sam2blip;
    public Blip Sam3blip;
    public UIMenu Smuggling;
    /// <summary>
    /// Gate for OnTick's mission polling. Each mission start sets it, and it is cleared when a
    /// mission ends in success or failure.
    /// </summary>
    public bool MissionSetup;
    public int missionnum; //Records the Current mission
    /// <summary>
    /// Delivery blip for the cargo missions. OnTick tests delivery against a fixed point beside it,
    /// using a 60-unit radius.
    /// </summary>
    public Blip DropPoint;
    /// <summary>
    /// One-shot flag for the cargo missions. It is set true at start and cleared the first time the
    /// player drives the aircraft, which is when the wanted level is raised. Once it is false,
    /// OnTick deletes the escorts as soon as the wanted level drops to 0.
    /// </summary>
    public bool Notify;
    public int CycloneBought;
    public int RapidGTBought;
    public int RetinueBought;
    public int VisioneBought;


    /// <summary>
    /// Hooks OnTick and OnKeyDown and sets an interval of 1 between ticks. It then loads the saved
    /// state and builds the menus. The load comes first so that Config is ready before any tick or
    /// menu handler uses it.
    /// </summary>
    public BusinessStuff()  //Constructor
    {
        Tick += OnTick;
        KeyDown += OnKeyDown;
        Interval = 1;
        // Relative path to the save file. OnKeyDown reloads the same file each time either menu is
        // opened.
        LoadIniFile(@"scripts//Smuggler's Run Business//Main.ini");
        Setup();

    }

    /// <summary>
    /// Reads the saved state, passing each field's current value as the default so that a missing
    /// key leaves the field unchanged. It then derives the per-level tuning from purchaselvl. Any
    /// exception is caught and shown as a notice, and fields read before the failure keep their new
    /// values.
    /// </summary>
    private void LoadIniFile(string iniName)
    {
        try
        {
            // Replaces Config on each call. Values written earlier with SetValue and Save are
            // therefore read back here whenever OnKeyDown reloads.
            Config = ScriptSettings.Load(iniName);

            purchaselvl = Config.GetValue("Setup", "BuisnessLevel", purchaselvl);
            // A saved level of 1 or more means the business is owned.
            bought = purchaselvl > 0;
            stockscount = Config.GetValue("Setup", "stockslevel", stockscount);
            stocksvalue = Config.GetValue("Setup", "StocksValue", stocksvalue);
            waittime = Config.GetValue("Setup", "WaitTime", waittime);
            GunlockerBought = Config.GetValue("Extra", "GunLockerBought", GunlockerBought);
            VehicleBayBought = Config.GetValue("Extra", "VehicleBayBought", VehicleBayBought);
            CycloneBought = Config.GetValue("EXTRACARS", "CycloneBought", CycloneBought);
            RapidGTBought = Config.GetValue("EXTRACARS", "RapidGTBought", RapidGTBought);
            RetinueBought = Config.GetValue("EXTRACARS", "RetinueBought", RetinueBought);
            VisioneBought = Config.GetValue("EXTRACARS", "VisioneBought", VisioneBought);

            // Levels 1 to 21 each set three values. maxstocks is 20 times the level, and
            // increaseGain and profitMargin come from this table; level 3, for example, gives 60,
            // 450000 and 5. Level 0, or any value above 21, matches no branch, so the three fields
            // keep what they held before this call.
            if (purchaselvl == 1)
            {
                maxstocks = 20;
                increaseGain = 100000;
                profitMargin = 1;
            }

            if (purchaselvl == 2)
            {
                maxstocks = 40;
                increaseGain = 250000;
                profitMargin = 2;
            }

            if (purchaselvl == 3)
            {
                maxstocks = 60;
                increaseGain = 450000;
                profitMargin = 5;
            }

            if (purchaselvl == 4)
            {
                maxstocks = 80;
                increaseGain = 550000;
                profitMargin = 6;
            }

            if (purchaselvl == 5)
            {
                maxstocks = 100;
                increaseGain = 750000;
                profitMargin = 8;
            }

            if (purchaselvl == 6)
            {
                maxstocks = 120;
                profitMargin = 10;
                increaseGain = 950000;
            }

            if (purchaselvl == 7)
            {
                maxstocks = 140;
                increaseGain = 1000000;
                profitMargin = 11;
            }

            if (purchaselvl == 8)
            {
                maxstocks = 160;
                increaseGain = 1250000;
                profitMargin = 13;
            }

            if (purchaselvl == 9)
            {
                maxstocks = 180;
                increaseGain = 1475000;
                profitMargin = 15;
            }

            if (purchaselvl == 10)
            {
                maxstocks = 200;
                increaseGain = 1850000;
                profitMargin = 17;
            }

            if (purchaselvl == 11)
            {
                maxstocks = 220;
                increaseGain = 2000000;
                profitMargin = 19;
            }

            if (purchaselvl == 12)
            {
                maxstocks = 240;
                increaseGain = 2450000;
                profitMargin = 21;
            }

            if (purchaselvl == 13)
            {
                maxstocks = 260;
                increaseGain = 2650000;
                profitMargin = 22;
            }

            if (purchaselvl == 14)
            {
                maxstocks = 280;
                increaseGain = 2950000;
                profitMargin = 24;
            }

            if (purchaselvl == 15)
            {
                maxstocks = 300;
                increaseGain = 3350000;
                profitMargin = 27;
            }

            if (purchaselvl == 16)
            {
                maxstocks = 320;
                increaseGain = 3750000;
                profitMargin = 29;
            }

            if (purchaselvl == 17)
            {
                maxstocks = 340;
                increaseGain = 3990000;
                profitMargin = 32;
            }

            if (purchaselvl == 18)
            {
                maxstocks = 360;
                increaseGain = 4250000;
                profitMargin = 36;
            }

            if (purchaselvl == 19)
            {
                maxstocks = 380;
                increaseGain = 4550000;
                profitMargin = 39;
            }

            if (purchaselvl == 20)
            {
                maxstocks = 400;
                increaseGain = 4900000;
                profitMargin = 42;
            }

            if (purchaselvl == 21)
            {
                // Level 21 is the highest level. Upgrade20 reaches it, and it is the last row both
                // here and in OnTick's payout table.
                maxstocks = 420;
                increaseGain = 5400000;
                profitMargin = 45;
            }
        }
        catch (Exception)
        {
            // Covers failures in loading and in reading values. If Load itself threw, Config keeps
            // the instance it held before this call.
            UI.Notify("~r~Error~w~: Config.ini Failed To Load.");
        }
    }

    /// <summary>
    /// Builds both menu trees, each with its own pool. It creates the parent submenus first, and
    /// then the helper methods attach item menus and OnItemSelect handlers to those parents. The
    /// helper calls have to follow the AddSubMenu calls above them, because each helper passes one
    /// of these parent fields to AddSubMenu.
    /// </summary>
    public void Setup()
    {
        modMenuPool = new MenuPool();
        mainMenu = new UIMenu("Smuggler's Run", "Select an Option"); //Main Title
        modMenuPool.Add(mainMenu);


        // A second pool lets OnKeyDown toggle the sourcing menu at Marker2 independently of the
        // business menu.
        modMenuPool2 = new MenuPool();
        mainMenu2 = new UIMenu("Source A Vehicle", "Select an Option"); //Main Title
        modMenuPool2.Add(mainMenu2);
        //---------------------------------------------------------------
        SourceMilitary = modMenuPool2.AddSubMenu(mainMenu2, "Source Military");
        //---------------------------------------------------------------
        SourceCivilian = modMenuPool2.AddSubMenu(mainMenu2, "Source Civilian");
        //---------------------------------------------------------------
        PurchaseOptions = modMenuPool.AddSubMenu(mainMenu, "Purchase Options");
        //---------------------------------------------------------------
        ProductStock = modMenuPool.AddSubMenu(mainMenu, "Product Options");
        //---------------------------------------------------------------
        Extra = modMenuPool.AddSubMenu(mainMenu, "Extra");
        //---------------------------------------------------------------
        MovingAA = modMenuPool.AddSubMenu(mainMenu, "Moving Convoy (Missions)");
        // The three mission parents hang off mainMenu. Their item menus are added through
        // modMenuPool2 in the helpers called below.
        Smuggling = modMenuPool.AddSubMenu(mainMenu, "Smuggling Cargo (Missions)");
        AirAssault = modMenuPool.AddSubMenu(mainMenu, "Air Assault (Missions)");
        //---------------------------------------------------------------
        SetupProduct();
        // Call order among these helpers doesn't matter, because each one only attaches to a
        // parent created above and registers its own handler.
        Setupbuisness();
        SetupCustomisation();
        SetupSourcingMilitary();
        SetupSourcingCivilian();
        SetupElimination();
        SmugglingCargo();
        AirAssaultFun();
    }

    /// <summary>
    /// Adds two cargo missions that both use missionnum 3. An aircraft spawns invincible at a fixed
    /// position together with a drop blip, and OnTick handles the wanted level, delivery and
    /// failure. Mission 1 also spawns two escort vehicles whose drivers are told to fight the
    /// player. Mission 2 spawns a different aircraft and no escorts.
    /// </summary>
    public void SmugglingCargo()
    {
        UIMenu menu = modMenuPool2.AddSubMenu(Smuggling, "Smuggling Cargo");

        UIMenuItem Mission1 = new UIMenuItem("Mission 1 (Cuban 800)");
        menu.AddItem(Mission1);


        UIMenuItem Mission2 = new UIMenuItem("Mission 2 (Mogul)");
        menu.AddItem(Mission2);

        // One handler serves both items and tells them apart by reference to the item objects
        // created above.
        menu.OnItemSelect += (sender, item, index) =>
        {
            if (item == Mission2)
            {

                // Clears the previous aircraft, drop blip and aircraft blip before the shared
                // fields are reused for the new mission.
                if (Sam1 != null)
                {
                    Sam1.Delete();
                }
                if (DropPoint != null)
                {
                    DropPoint.Remove();
                }
                if (Sam1blip != null)
                {
                    Sam1blip.Remove();
                }

                Vector3 position = new Vector3(-979.49f, -3340.52f, 14);

                // The aircraft stays invincible until OnTick sees the player within 100 units.
                // PlaceOnGround settles it onto the surface under the given height.
                Sam1 = World.CreateVehicle(VehicleHash.Mogul, position);
                Sam1.IsInvincible = true;
                Sam1.PlaceOnGround();
                // Drop location. OnTick measures from Sam1 to a point with the same X and Y and a
                // Z of 40, and succeeds under 60 units.
                Vector3 position2 = new Vector3(1678.99f, 3238.1f, 41);
                DropPoint = World.CreateBlip(position2);
                DropPoint.Sprite = BlipSprite.ArmsTraffickingGround;
                DropPoint.Name = "Drop Point";


                Sam1blip = World.CreateBlip(Sam1.Position);
                Sam1blip.Sprite = BlipSprite.Jet;
                Sam1blip.Color = BlipColor.Red;
                Sam1blip.Name = "Retrieve Aircraft";
                // missionnum 3 selects the cargo branch in OnTick. Notify being true arms the
                // one-time wanted level that is raised when the player first takes the driver's
                // seat.
                missionnum = 3;
                MissionSetup = true;
                Notify = true;
            }

            // Same flow as Mission 2 plus two escorts. All six shared vehicle and blip fields are
            // cleared first, since this branch refills Sam2 and Sam3 as well.
            if (item == Mission1)
            {
                if (Sam1 != null)
                {
                    Sam1.Delete();
                }
                if (DropPoint != null)
                {
                    DropPoint.Remove();
                }
                if (Sam1blip != null)
                {
                    Sam1blip.Remove();
                }
                if (Sam2 != null)
                {
                    Sam2.Delete();
                }
                if (Sam3 != null)
                {
                    Sam3.Delete();
                }
                if (Sam2blip != null)
                {
                    Sam2blip.Remove();
                }
                if (Sam3blip != null)
                {
                    Sam3blip.Remove();
                }

                unchecked
                {
                    Sam2Loc = new Vector3(1109.75f, 3053f, 41);
                    Sam3Loc = new Vector3(1159.96f, 3068.22f, 41);
                    // The escorts spawn near each other, and their drivers get a fight task
                    // against the player character right away. They engage without any trigger
                    // from OnTick.
                    Sam2 = World.CreateVehicle((VehicleHash)0x8FD54EBB, Sam2Loc);
                    Sam3 = World.CreateVehicle((VehicleHash)0x8FD54EBB, Sam3Loc);
                    Sam2.SetMod(VehicleMod.Roof, 0, true);
                    Sam3.SetMod(VehicleMod.Roof, 0, true);
                    Sam2.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)0xC54E878A);
                    Sam2.GetPedOnSeat(VehicleSeat.Driver).Task.FightAgainst(Game.Player.Character);
                    Sam3.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)0xC54E878A);
                    Sam3.GetPedOnSeat(VehicleSeat.Driver).Task.FightAgainst(Game.Player.Character);

                    Vector3 position = new Vector3(-979.49f, -3340.52f, 14);
                    Sam1 = World.CreateVehicle(VehicleHash.Cuban800, position);
                    Sam1.IsInvincible = true;
                    Sam1.PlaceOnGround();

                    Vector3 position2 = new Vector3(1678.99f, 3238.1f, 41);
                    DropPoint = World.CreateBlip(position2);
                    DropPoint.Sprite = BlipSprite.ArmsTraffickingGround;
                    DropPoint.Name = "Drop Point";

                    // The aircraft blip is placed once at the spawn point. In the cargo branch,
                    // OnTick doesn't move it afterwards.
                    Sam1blip = World.CreateBlip(Sam1.Position);
                    Sam1blip.Sprite = BlipSprite.Jet;
                    Sam1blip.Color = BlipColor.Red;
                    Sam1blip.Name = "Retrieve Aircraft";
                    missionnum = 3;
                    MissionSetup = true;
                    Notify = true;
                }
            }
        };
    }

    /// <summary>
    /// Adds two air assault missions that differ only in the vehicle model. Three hostile vehicles
    /// spawn at fixed positions, with drivers tasked to fight the player, a random livery and a red
    /// blip each. missionnum 2 makes OnTick pay out once all three are dead.
    /// </summary>
    public void AirAssaultFun()
    {
        UIMenu menu = modMenuPool2.AddSubMenu(AirAssault, "Air Assault");

        UIMenuItem Mission1 = new UIMenuItem("Mission 1 (Havok)");
        menu.AddItem(Mission1);


        UIMenuItem Mission2 = new UIMenuItem("Mission 1 (Hunter)");
        menu.AddItem(Mission2);

        menu.OnItemSelect += (sender, item, index) =>
        {
            if (item == Mission2)
            {
                // Removes whatever an earlier mission left in the shared fields, so that OnTick
                // tracks only the new trio.
                if (Sam1 != null)
                {
                    Sam1.Delete();
                }
                if (Sam2 != null)
                {
                    Sam2.Delete();
                }
                if (Sam3 != null)
                {
                    Sam3.Delete();
                }
                if (Sam1blip != null)
                {
                    Sam1blip.Remove();
                }
                if (Sam2blip != null)
                {
                    Sam2blip.Remove();
                }
                if (Sam3blip != null)
                {
                    Sam3blip.Remove();
                }
                //Spawn 1
                unchecked
                {
                    Sam1Loc = new Vector3(1417.52f, 3018.44f, 41);
                    Sam2Loc = new Vector3(1256.96f, 3118.28f, 42);
                    Sam3Loc = new Vector3(1072f, 3065.77f, 42);
                    // All three vehicles use one model and one driver model, and the three spawn
                    // points are spread roughly 190 and 350 units from Sam1.
                    Sam1 = World.CreateVehicle((VehicleHash)0xFD707EDE, Sam1Loc);
                    Sam2 = World.CreateVehicle((VehicleHash)0xFD707EDE, Sam2Loc);
                    Sam3 = World.CreateVehicle((VehicleHash)0xFD707EDE, Sam3Loc);

                    Sam1.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)0xC54E878A);
                    Sam1.GetPedOnSeat(VehicleSeat.Driver).Task.FightAgainst(Game.Player.Character);
                    Sam2.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)0xC54E878A);
                    Sam2.GetPedOnSeat(VehicleSeat.Driver).Task.FightAgainst(Game.Player.Character);
                    Sam3.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)0xC54E878A);
                    Sam3.GetPedOnSeat(VehicleSeat.Driver).Task.FightAgainst(Game.Player.Character);
                    // Next(1, 9) excludes its upper bound, so each livery index falls between 1
                    // and 8. Each vehicle draws on its own, giving for example 3, 8 and 1.
                    System.Random rnd = new Random();
                    Sam1.SetMod(VehicleMod.Livery, rnd.Next(1, 9), true);
                    Sam2.SetMod(VehicleMod.Livery, rnd.Next(1, 9), true);
                    Sam3.SetMod(VehicleMod.Livery, rnd.Next(1, 9), true);
                    Sam1.SetMod(VehicleMod.Roof, 0, true);
                    Sam2.SetMod(VehicleMod.Roof, 0, true);
                    Sam3.SetMod(VehicleMod.Roof, 0, true);
                    Sam1blip = World.CreateBlip(Sam1.Position);
                    Sam1blip.Sprite = BlipSprite.Dinghy4;
                    Sam1blip.Color = BlipColor.Red;
                    Sam1blip.Name = "Vehicle A";

                    Sam2blip = World.CreateBlip(Sam2.Position);
                    Sam2blip.Sprite = BlipSprite.Dinghy4;
                    Sam2blip.Color = BlipColor.Red;
                    Sam2blip.Name = "Vehicle B";

                    Sam3blip = World.CreateBlip(Sam3.Position);
                    Sam3blip.Sprite = BlipSprite.Dinghy4;
                    Sam3blip.Color = BlipColor.Red;
                    Sam3blip.Name = "Vehicle C";
                    // With missionnum 2, OnTick only tracks blips and waits for all three vehicles
                    // to die. No wanted-level or drop logic applies.
                    missionnum = 2;
                    MissionSetup = true;
                }
            }

            if (item == Mission1)
            {
                if (Sam1 != null)
                {
                    Sam1.Delete();
                }
                if (Sam2 != null)
                {
                    Sam2.Delete();
                }
                if (Sam3 != null)
                {
                    Sam3.Delete();
                }
                if (Sam1blip != null)
                {
                    Sam1blip.Remove();
                }
                if (Sam2blip != null)
                {
                    Sam2blip.Remove();
                }
                if (Sam3blip != null)
                {
                    Sam3blip.Remove();
                }
                //Spawn 1
                unchecked
                {
                    Sam1Loc = new Vector3(1417.52f, 3018.44f, 41);
                    Sam2Loc = new Vector3(1256.96f, 3118.28f, 42);
                    Sam3Loc = new Vector3(1072f, 3065.77f, 42);
                    // Same flow as the other item. Only the model hash differs, and the spawn
                    // points are shared.
                    Sam1 = World.CreateVehicle((VehicleHash)0x89BA59F5, Sam1Loc);
                    Sam2 = World.CreateVehicle((VehicleHash)0x89BA59F5, Sam2Loc);
                    Sam3 = World.CreateVehicle((VehicleHash)0x89BA59F5, Sam3Loc);

                    Sam1.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)0xC54E878A);
                    Sam1.GetPedOnSeat(VehicleSeat.Driver).Task.FightAgainst(Game.Player.Character);
                    Sam2.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)0xC54E878A);
                    Sam2.GetPedOnSeat(VehicleSeat.Driver).Task.FightAgainst(Game.Player.Character);
                    Sam3.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)0xC54E878A);
                    Sam3.GetPedOnSeat(VehicleSeat.Driver).Task.FightAgainst(Game.Player.Character);
                    System.Random rnd = new Random();
                    Sam1.SetMod(VehicleMod.Livery, rnd.Next(1, 9), true);
                    Sam2.SetMod(VehicleMod.Livery, rnd.Next(1, 9), true);
                    Sam3.SetMod(VehicleMod.Livery, rnd.Next(1, 9), true);
                    Sam1.SetMod(VehicleMod.Roof, 0, true);
                    Sam2.SetMod(VehicleMod.Roof, 0, true);
                    Sam3.SetMod(VehicleMod.Roof, 0, true);
                    Sam1blip = World.CreateBlip(Sam1.Position);
                    Sam1blip.Sprite = BlipSprite.Dinghy4;
                    Sam1blip.Color = BlipColor.Red;
                    Sam1blip.Name = "Vehicle A";

                    Sam2blip = World.CreateBlip(Sam2.Position);
                    Sam2blip.Sprite = BlipSprite.Dinghy4;
                    Sam2blip.Color = BlipColor.Red;
                    Sam2blip.Name = "Vehicle B";

                    Sam3blip = World.CreateBlip(Sam3.Position);
                    Sam3blip.Sprite = BlipSprite.Dinghy4;
                    Sam3blip.Color = BlipColor.Red;
                    Sam3blip.Name = "Vehicle C";
                    missionnum = 2;
                    MissionSetup = true;
                }
            }
        };
    }

    /// <summary>
    /// Adds two convoy missions that use missionnum 1. Three vehicles of one model spawn in a
    /// column, their drivers are sent toward PointB, and rear-left passengers are told to shoot at
    /// the player from the vehicle. OnTick then keeps them circling PointA, PointB and PointC and
    /// pays out once all three are dead.
    /// </summary>
    public void SetupElimination()
    {
        UIMenu menu = modMenuPool2.AddSubMenu(MovingAA, "Moving Convoy");

        UIMenuItem Mission1 = new UIMenuItem("Mission 1 (HalfTrack)");
        menu.AddItem(Mission1);


        UIMenuItem Mission2 = new UIMenuItem("Mission 2 (Technical Custom)");
        menu.AddItem(Mission2);

        menu.OnItemSelect += (sender, item, index) =>
        {
            if (item == Mission2)
            {
                //Delete Previous
                if (Sam1 != null)
                {
                    Sam1.Delete();
                }
                if (Sam2 != null)
                {
                    Sam2.Delete();
                }
                if (Sam3 != null)
                {
                    Sam3.Delete();
                }
                if (Sam1blip != null)
                {
                    Sam1blip.Remove();
                }
                if (Sam2blip != null)
                {
                    Sam2blip.Remove();
                }
                if (Sam3blip != null)
                {
                    Sam3blip.Remove();
                }
                //Spawn 1
                Sam1Loc = new Vector3(1541.6f, 860.917f, 78);
                Sam2Loc = new Vector3(1539.24f, 853f, 78);
                Sam3Loc = new Vector3(1522.11f, 820f, 78);
                // The start points are close together, with Sam2 about 8 units and Sam3 about 45
                // units from Sam1, so the vehicles leave as a column.
                Sam1 = World.CreateVehicle((VehicleHash)0x50D4D19F, Sam1Loc);
                Sam2 = World.CreateVehicle((VehicleHash)0x50D4D19F, Sam2Loc);
                Sam3 = World.CreateVehicle((VehicleHash)0x50D4D19F, Sam3Loc);

                //Setup Sam1
                //Driver
                Sam1.CreatePedOnSeat(VehicleSeat.Driver, unchecked((PedHash)0xC54E878A));
                // The opening leg targets PointB and passes 160 as the last argument. The legs
                // OnTick re-issues pass 140 there, so only this first leg differs.
                Sam1.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam1, PointB, 20, 160);
                //Driver
                Sam2.CreatePedOnSeat(VehicleSeat.Driver, unchecked((PedHash)0xC54E878A));
                Sam2.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam2, PointB, 20, 160);
                //Driver
                Sam3.CreatePedOnSeat(VehicleSeat.Driver, unchecked((PedHash)0xC54E878A));
                Sam3.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam3, PointB, 20, 160);
                // Roof mod 0 is applied before the passenger is seated. That passenger takes the
                // rear-left seat and gets a vehicle-shooting task against the player character.
                Sam1.SetMod(VehicleMod.Roof, 0, true);
                Sam1.CreatePedOnSeat(VehicleSeat.LeftRear, unchecked((PedHash)0xE7714013));
                Sam1.GetPedOnSeat(VehicleSeat.LeftRear).Task.VehicleShootAtPed(Game.Player.Character);
                Sam2.SetMod(VehicleMod.Roof, 0, true);
                Sam2.CreatePedOnSeat(VehicleSeat.LeftRear, unchecked((PedHash)0xE7714013));
                Sam2.GetPedOnSeat(VehicleSeat.LeftRear).Task.VehicleShootAtPed(Game.Player.Character);
                Sam3.SetMod(VehicleMod.Roof, 0, true);
                Sam3.CreatePedOnSeat(VehicleSeat.LeftRear, unchecked((PedHash)0xE7714013));
                Sam3.GetPedOnSeat(VehicleSeat.LeftRear).Task.VehicleShootAtPed(Game.Player.Character);

                // Next(1, 30) gives livery indexes from 1 to 29, drawn separately for each
                // vehicle.
                System.Random rnd = new Random();
                Sam1.SetMod(VehicleMod.Livery, rnd.Next(1, 30), true);
                Sam2.SetMod(VehicleMod.Livery, rnd.Next(1, 30), true);
                Sam3.SetMod(VehicleMod.Livery, rnd.Next(1, 30), true);
                Sam1blip = World.CreateBlip(Sam1.Position);
                Sam1blip.Sprite = BlipSprite.Technical;
                Sam1blip.Color = BlipColor.Red;
                Sam1blip.Name = "Vehicle A";

                Sam2blip = World.CreateBlip(Sam2.Position);
                Sam2blip.Sprite = BlipSprite.Technical;
                Sam2blip.Color = BlipColor.Red;
                Sam2blip.Name = "Vehicle B";

                Sam3blip = World.CreateBlip(Sam3.Position);
                Sam3blip.Sprite = BlipSprite.Technical;
                Sam3blip.Color = BlipColor.Red;
                Sam3blip.Name = "Vehicle C";

                // missionnum 1 selects the convoy routing and the destruction checks in OnTick.
                missionnum = 1;
                MissionSetup = true;
            }

            // Mirrors Mission 2 with a different model, and wraps the whole spawn block in
            // unchecked instead of marking each cast.
            if (item == Mission1)
            {
                //Delete Previous
                if (Sam1 != null)
                {
                    Sam1.Delete();
                }
                if (Sam2 != null)
                {
                    Sam2.Delete();
                }
                if (Sam3 != null)
                {
                    Sam3.Delete();
                }
                if (Sam1blip != null)
                {
                    Sam1blip.Remove();
                }
                if (Sam2blip != null)
                {
                    Sam2blip.Remove();
                }
                if (Sam3blip != null)
                {
                    Sam3blip.Remove();
                }
                //Spawn 1
                unchecked
                {
                    Sam1Loc = new Vector3(1541.6f, 860.917f, 78);
                    Sam2Loc = new Vector3(1539.24f, 853f, 78);
                    Sam3Loc = new Vector3(1522.11f, 820f, 78);
                    Sam1 = World.CreateVehicle((VehicleHash)0xFE141DA6, Sam1Loc);
                    Sam2 = World.CreateVehicle((VehicleHash)0xFE141DA6, Sam2Loc);
                    Sam3 = World.CreateVehicle((VehicleHash)0xFE141DA6, Sam3Loc);

                    //Driver
                    Sam1.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)0xC54E878A);
                    Sam1.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam1, PointB, 20, 160);
                    //Driver
                    Sam2.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)0xC54E878A);
                    Sam2.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam2, PointB, 20, 160);
                    //Driver
                    Sam3.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)0xC54E878A);
                    Sam3.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam3, PointB, 20, 160);

                    Sam1.SetMod(VehicleMod.Roof, 0, true);
                    Sam1.CreatePedOnSeat(VehicleSeat.LeftRear, (PedHash)0xE7714013);
                    Sam1.GetPedOnSeat(VehicleSeat.LeftRear).Task.VehicleShootAtPed(Game.Player.Character);
                    Sam2.SetMod(VehicleMod.Roof, 0, true);
                    Sam2.CreatePedOnSeat(VehicleSeat.LeftRear, (PedHash)0xE7714013);
                    Sam2.GetPedOnSeat(VehicleSeat.LeftRear).Task.VehicleShootAtPed(Game.Player.Character);
                    Sam3.SetMod(VehicleMod.Roof, 0, true);
                    Sam3.CreatePedOnSeat(VehicleSeat.LeftRear, (PedHash)0xE7714013);
                    Sam3.GetPedOnSeat(VehicleSeat.LeftRear).Task.VehicleShootAtPed(Game.Player.Character);

                    System.Random rnd = new Random();
                    Sam1.SetMod(VehicleMod.Livery, rnd.Next(1, 30), true);
                    Sam2.SetMod(VehicleMod.Livery, rnd.Next(1, 30), true);
                    Sam3.SetMod(VehicleMod.Livery, rnd.Next(1, 30), true);
                    Sam1blip = World.CreateBlip(Sam1.Position);
                    Sam1blip.Sprite = BlipSprite.Technical;
                    Sam1blip.Color = BlipColor.Red;
                    Sam1blip.Name = "Vehicle A";

                    Sam2blip = World.CreateBlip(Sam2.Position);
                    Sam2blip.Sprite = BlipSprite.Technical;
                    Sam2blip.Color = BlipColor.Red;
                    Sam2blip.Name = "Vehicle B";

                    Sam3blip = World.CreateBlip(Sam3.Position);
                    Sam3blip.Sprite = BlipSprite.Technical;
                    Sam3blip.Color = BlipColor.Red;
                    Sam3blip.Name = "Vehicle C";

                    missionnum = 1;
                    MissionSetup = true;
                }
            }
        };
    }

    /// <summary>
    /// Builds a picker of five aircraft and a Source Vehicle item. Selecting that item replaces any
    /// previously sourced Plane with the chosen model at a fixed position, heading 90, and adds a
    /// red blip. OnTick keeps the blip on the vehicle and removes both once the vehicle dies.
    /// </summary>
    public void SetupSourcingCivilian()
    {
        UIMenu menu = modMenuPool.AddSubMenu(SourceCivilian, "Aircraft");

        // The list item takes its entries as List<dynamic>. Each element converts back to
        // VehicleHash when the handler reads it.
        List<dynamic> listofvehicles2 = new List<dynamic>();
        listofvehicles2.Add(unchecked((VehicleHash)0xD9927FE3));
        listofvehicles2.Add(unchecked((VehicleHash)0x97E55D11));
        listofvehicles2.Add(unchecked((VehicleHash)0xE8983F9F));
        listofvehicles2.Add(unchecked((VehicleHash)0xC3F25753));
        listofvehicles2.Add((VehicleHash)0x4FF77E37);


        // Starts at index 0. list.Index follows the player's choice in the list and indexes
        // listofvehicles2 directly, so the two must stay in the same order.
        UIMenuListItem list = new UIMenuListItem("Vehicle: ", listofvehicles2, 0);
        menu.AddItem(list);

        UIMenuItem getvehicle2 = new UIMenuItem("Source Vehicle");
        menu.AddItem(getvehicle2);

        menu.OnItemSelect += (sender, item, index) =>
        {
            if (item == getvehicle2)
            {
                // Deleting first keeps a single sourced vehicle in the world. It also discards a
                // vehicle sourced from the military menu, because both menus share Plane.
                if (Plane != null)
                {
                    Plane.Delete();
                }
                if (PlaneBlip != null)
                {
                    PlaneBlip.Remove();
                }
                VehicleHash hash = listofvehicles2[list.Index];

                Vector3 position = new Vector3(1558.32f, 3205.76f, 41);

                // 90 is the heading. The blip is created at the spawn position, and OnTick moves
                // it onto the vehicle afterwards.
                Plane = World.CreateVehicle(hash, position, 90);
                Plane.PlaceOnGround();

                PlaneBlip = World.CreateBlip(position);
                PlaneBlip.Color = BlipColor.Red;
                PlaneBlip.Sprite = BlipSprite.Jet;
                PlaneBlip.Name = "Retreive Air Vehicle";
                UI.Notify("Ron : ok the vehicle has been located at Trevor Phillip's Airfield ");
            }
        };
    }

    /// <summary>
    /// Same flow as the civilian picker, with seventeen models and a different spawn position. Both
    /// menus write the same Plane and PlaneBlip fields.
    /// </summary>
    public void SetupSourcingMilitary()
    {
        UIMenu menu = modMenuPool.AddSubMenu(SourceMilitary, "Aircraft");

        List<dynamic> listofvehicles2 = new List<dynamic>();
        listofvehicles2.Add(unchecked((VehicleHash)0xFE0A508C));
        listofvehicles2.Add(unchecked((VehicleHash)0xAD6065C0));
        listofvehicles2.Add((VehicleHash)0x5D56F01B);
        listofvehicles2.Add((VehicleHash)0x2C75F0DD);
        listofvehicles2.Add(unchecked((VehicleHash)0x9A9EB7DE));
        listofvehicles2.Add((VehicleHash)0x3E2E4F8A);
        listofvehicles2.Add(unchecked((VehicleHash)0x89BA59F5));
        listofvehicles2.Add(unchecked((VehicleHash)0xC5DD6967));
        listofvehicles2.Add(unchecked((VehicleHash)0xFD707EDE));
        listofvehicles2.Add(unchecked((VehicleHash)0xD35698EF));
        listofvehicles2.Add((VehicleHash)0x3DC92356);
        listofvehicles2.Add((VehicleHash)0x1AAD0DED);
        listofvehicles2.Add((VehicleHash)0x46699F47);
        listofvehicles2.Add(unchecked((VehicleHash)0xB39B0AE6));
        listofvehicles2.Add(unchecked((VehicleHash)0xA09E15FD));
        listofvehicles2.Add(unchecked((VehicleHash)0xFB133A17));
        listofvehicles2.Add((VehicleHash)0x39D6E83F);


        UIMenuListItem list2 = new UIMenuListItem("Vehicle: ", listofvehicles2, 0);
        menu.AddItem(list2);

        UIMenuItem getvehicle2 = new UIMenuItem("Source Vehicle");
        menu.AddItem(getvehicle2);

        menu.OnItemSelect += (sender, item, index) =>
        {
            if (item == getvehicle2)
            {
                if (Plane != null)
                {
                    Plane.Delete();
                }
                if (PlaneBlip != null)
                {
                    PlaneBlip.Remove();
                }
                VehicleHash hash = listofvehicles2[list2.Index];

                Vector3 position = new Vector3(-2049.89f, 2882.5f, 33);

                Plane = World.CreateVehicle(hash, position, 90);
                Plane.PlaceOnGround();

                PlaneBlip = World.CreateBlip(position);
                PlaneBlip.Color = BlipColor.Red;
                PlaneBlip.Sprite = BlipSprite.Jet;
                PlaneBlip.Name = "Retreive Air Vehicle";
                UI.Notify("Ron : ok the vehicle has been located at Fort Zancudo ");
            }
        };
    }

    /// <summary>
    /// Sells the gun locker once for 1,000,000. The handler reads the stored flag, charges a player
    /// holding at least that much, sets GunlockerBought to 1 and saves it. OnTick draws the locker
    /// marker from the in-memory flag.
    /// </summary>
    public void SetupCustomisation()
    {
        UIMenu menu = modMenuPool.AddSubMenu(Extra, "Extra Additions");

        UIMenuItem GunLocker = new UIMenuItem("Gun Locker : $1,000,000");
        menu.AddItem(GunLocker);

        menu.OnItemSelect += (sender, item, index) =>
        {
            if (item == GunLocker)
            {
                // Reads the saved flag fresh, with the field as the default, so a flag saved by an
                // earlier purchase blocks buying again.
                int bougth = Config.GetValue("EXTRA", "GUNLOCKERBOUGHT", GunlockerBought);
                if (bougth == 0)
                {
                    // Uses >=, so holding exactly 1000000 is enough and leaves 0 after the
                    // purchase.
                    if (Game.Player.Money >= 1000000)
                    {
                        Game.Player.Money = Game.Player.Money - 1000000;
                        GunlockerBought = 1;
                        Config.SetValue("EXTRA", "GUNLOCKERBOUGHT", GunlockerBought);
                        Config.Save();
                    }
                    else
                    {
                        UI.Notify("Ron: You Dont Have Enought Money For a gun locker");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry boss you have allready bought this upgrade");
                }
            }
        };
    }

    /// <summary>
    /// Shows text through three native calls. The text format is set to STRING, then the text is
    /// passed, then the display call runs with the arguments 0, 0, 1 and -1. OnTick calls this on
    /// every tick that the player stands within 2 units of a marker, so the prompt is re-shown each
    /// tick in range.
    /// </summary>
    private void DisplayHelpTextThisFrame(string text)
    {
        Function.Call(Hash._SET_TEXT_COMPONENT_FORMAT, "STRING");
        Function.Call((Hash)0x6C188BE134E074AA, text);
        Function.Call((Hash)0x238FFE5C7B0498A6, 0, 0, 1, -1);
    }

    /// <summary>
    /// Runs every tick and does all the polling. It drives both menu pools, draws markers and
    /// prompts, runs the active mission's checks when MissionSetup is set, tidies up the sourced
    /// vehicle and advances the payout timer. Mission endings call Script.Wait inside the tick,
    /// which pauses this script, menus included, for about a second while the screen is faded.
    /// </summary>
    private void OnTick(object sender, EventArgs e)
    {
        if (modMenuPool != null) modMenuPool.ProcessMenus();
        if (modMenuPool2 != null) modMenuPool2.ProcessMenus();
        // Both markers are drawn again on every tick, as 1 by 1 by 1 red cylinders.
        World.DrawMarker(MarkerType.VerticalCylinder, Marker, Vector3.Zero, Vector3.Zero, new Vector3(1f, 1f, 1f), Color.Red);
        World.DrawMarker(MarkerType.VerticalCylinder, Marker2, Vector3.Zero, Vector3.Zero, new Vector3(1f, 1f, 1f), Color.Red);
        //Mission Setup Bellow
        if (MissionSetup)
        {
            // Cargo mission. The order of checks matters here, because escort cleanup depends on
            // Notify having been cleared by the driver check below on an earlier tick.
            if (missionnum == 3)
            {
                if (Notify == false)
                {
                    // The escorts are deleted only after the wanted level has been raised, which
                    // clears Notify, and then brought back to 0.
                    if (Game.Player.WantedLevel == 0)
                    {
                        if (Sam2 != null)
                        {
                            Sam2.Delete();
                        }
                        if (Sam3 != null)
                        {
                            Sam3.Delete();
                        }
                    }
                }
                if (Sam1 != null)
                {
                    // On the first tick the player occupies the driver's seat while Notify is
                    // still true, the wanted level is set to 4 and Notify is cleared. This happens
                    // once per mission.
                    if (Sam1.GetPedOnSeat(VehicleSeat.Driver).IsPlayer == true)
                    {
                        if (Notify == true)
                        {
                            Game.Player.WantedLevel = 4; //Send The cops
                            Notify = false;
                            UI.Notify("Ron: Boss Lose the cops before delivering the plane");
                        }
                    }
                }
                // Within 100 units of the player the aircraft loses its invincibility, so it can
                // only be destroyed once the player is close.
                float distance = World.GetDistance(Game.Player.Character.Position, Sam1.Position);
                if (distance < 100) //Player has to come to vehicle
                {
                    Sam1.IsInvincible = false;
                }
                // Failure path. It fades out, deletes every spawned vehicle and blip including the
                // drop blip, fades back in and clears the mission state. stocksvalue is saved
                // unchanged.
                if ((Sam1.IsAlive == false))
                {
                    Game.FadeScreenOut(500);
                    Script.Wait(500);
                    if (Sam1 != null)
                    {
                        Sam1.Delete();
                    }
                    if (Sam2 != null)
                    {
                        Sam2.Delete();
                    }
                    if (Sam3 != null)
                    {
                        Sam3.Delete();
                    }
                    if (Sam1blip != null)
                    {
                        Sam1blip.Remove();
                    }
                    if (Sam2blip != null)
                    {
                        Sam2blip.Remove();
                    }
                    if (Sam3blip != null)
                    {
                        Sam3blip.Remove();
                    }
                    if (DropPoint != null)
                    {
                        DropPoint.Remove();
                    }
                    Script.Wait(500);
                    Game.FadeScreenIn(500);

                    UI.Notify("Ron: Boss we needed that vehicle");
                    //Reset everything
                    MissionSetup = false;
                    missionnum = 0;
                    Config.SetValue("Setup", "StocksValue", stocksvalue);
                    Config.Save();
                }
                if (Sam1.IsAlive == true) //This is here so that the rest of the tasks can still happen after we find the vehicle
                {
                    float distancepoint = World.GetDistance(Sam1.Position, new Vector3(1678.99f, 3238.1f, 40)); //Location of drop
                    // Delivery needs Sam1 within 60 units of the drop point and a wanted level of
                    // 0. While police are still involved, a notice is posted on every tick the
                    // aircraft stays in range.
                    if (distancepoint < 60)
                    {
                        if (Game.Player.WantedLevel < 1)
                        {
                            Game.FadeScreenOut(500);
                            Script.Wait(500);
                            if (Sam1 != null)
                            {
                                Sam1.Delete();
                            }
                            if (Sam2 != null)
                            {
                                Sam2.Delete();
                            }
                            if (Sam3 != null)
                            {
                                Sam3.Delete();
                            }
                            if (Sam1blip != null)
                            {
                                Sam1blip.Remove();
                            }
                            if (Sam2blip != null)
                            {
                                Sam2blip.Remove();
                            }
                            if (Sam3blip != null)
                            {
                                Sam3blip.Remove();
                            }
                            if (DropPoint != null)
                            {
                                DropPoint.Remove();
                            }
                            Script.Wait(500);
                            Game.FadeScreenIn(500);
                            // The success notices run before the reward below is added, so Stock
                            // Value shows the amount from before this mission.
                            UI.Notify("Ron: ok good shipment delivered");
                            UI.Notify("Ron: Stocks just Increased");
                            UI.Notify("Max Stocks: " + maxstocks);
                            UI.Notify("Annual Gain: $" + increaseGain);
                            UI.Notify("Stock Value: $" + stocksvalue);
                            //Reset everything
                            MissionSetup = false;
                            missionnum = 0;
                            Game.Player.Character.Position = new Vector3(1678.99f, 3238.1f, 40);
                            //FUNCTION BELLOW
                            stocksvalue = stocksvalue + 100000 + ((100000 * profitMargin) / 100);
                            // Saves the value computed just above, which adds 100000 plus
                            // profitMargin percent of 100000. Margin 5 at level 3 adds 105000, and
                            // margin 45 at level 21 adds 145000.
                            Config.SetValue("Setup", "StocksValue", stocksvalue);
                            Config.Save();
                        }
                        else
                        {
                            UI.Notify("Ron: Lose the cops before delivering the plane");
                        }
                    }
                }
            }

            // Air assault. Each living vehicle's blip follows it, and a dead vehicle's blip is
            // removed. Once all three are dead, the mission pays the same reward formula as the
            // cargo mission.
            if (missionnum == 2)
            {
                if (Sam1.IsAlive == false)
                {
                    if (Sam1blip != null)
                    {
                        Sam1blip.Remove();
                    }
                }
                else
                {
                    Sam1blip.Position = Sam1.Position;
                }
                if (Sam2.IsAlive == false)
                {
                    if (Sam2blip != null)
                    {
                        Sam2blip.Remove();
                    }
                }
                else
                {
                    Sam2blip.Position = Sam2.Position;
                }
                if (Sam3.IsAlive == false)
                {
                    if (Sam3blip != null)
                    {
                        Sam3blip.Remove();
                    }
                }
                else
                {
                    Sam3blip.Position = Sam3.Position;
                }
                // All three have to be dead on the same tick. At level 2, where profitMargin is 2,
                // the reward adds 102000.
                if ((Sam1.IsAlive == false) && (Sam2.IsAlive == false) && (Sam3.IsAlive == false))
                {
                    Game.FadeScreenOut(500);
                    Script.Wait(500);
                    if (Sam1 != null)
                    {
                        Sam1.Delete();
                    }
                    if (Sam2 != null)
                    {
                        Sam2.Delete();
                    }
                    if (Sam3 != null)
                    {
                        Sam3.Delete();
                    }
                    if (Sam1blip != null)
                    {
                        Sam1blip.Remove();
                    }
                    if (Sam2blip != null)
                    {
                        Sam2blip.Remove();
                    }
                    if (Sam3blip != null)
                    {
                        Sam3blip.Remove();
                    }
                    Script.Wait(500);
                    Game.FadeScreenIn(500);

                    UI.Notify("Ron : ok good enemy vehicle Destroyed ");
                    UI.Notify("Ron : Stocks just Increased");
                    UI.Notify("Max Stocks: " + maxstocks);
                    UI.Notify("Annual Gain: $" + increaseGain);
                    UI.Notify("Stock Value: $" + stocksvalue);
                    //Reset everything
                    MissionSetup = false;
                    missionnum = 0;
                    //FUNCTION BELLOW
                    stocksvalue = stocksvalue + 100000 + ((100000 * profitMargin) / 100);
                    Config.SetValue("Setup", "StocksValue", stocksvalue);
                    Config.Save();
                }
            }

            // Convoy routing. For each living vehicle, being within 20 units of a point re-tasks
            // the driver toward the next point, which gives the loop A to B to C to A. The checks
            // run in A, B, C order, and the task is issued again on every tick the vehicle stays
            // inside a radius.
            if (missionnum == 1)
            {
                if (Sam1 != null)
                {
                    if (Sam1.IsAlive == true)
                    {
                        //Location 1 to 2
                        float distance = World.GetDistance(Sam1.Position, PointA); //Location 1
                        if (distance < 20)
                        {
                            Sam1.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam1, PointB, 20, 140);
                        }
                        //Location 2 to 3
                        float distance2 = World.GetDistance(Sam1.Position, PointB); //Location 2
                        if (distance2 < 20)
                        {
                            Sam1.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam1, PointC, 20, 140);
                        }
                        //Location 3 to 1
                        float distance3 = World.GetDistance(Sam1.Position, PointC); //Location 3
                        if (distance3 < 20)
                        {
                            Sam1.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam1, PointA, 20, 140);
                        }
                    }
                }
                if (Sam2 != null)
                {
                    if (Sam2.IsAlive == true)
                    {
                        //Location 1 to 2
                        float distance = World.GetDistance(Sam2.Position, PointA); //Location 1
                        if (distance < 20)
                        {
                            Sam2.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam2, PointB, 20, 140);
                        }
                        //Location 2 to 3
                        float distance2 = World.GetDistance(Sam2.Position, PointB); //Location 2
                        if (distance2 < 20)
                        {
                            Sam2.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam2, PointC, 20, 140);
                        }
                        //Location 3 to 1
                        float distance3 = World.GetDistance(Sam2.Position, PointC); //Location 3
                        if (distance3 < 20)
                        {
                            Sam2.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam2, PointA, 20, 140);
                        }
                    }
                }
                if (Sam3 != null)
                {
                    if (Sam3.IsAlive == true)
                    {
                        //Location 1 to 2
                        float distance = World.GetDistance(Sam3.Position, PointA); //Location 1
                        if (distance < 20)
                        {
                            Sam3.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam3, PointB, 20, 140);
                        }
                        //Location 2 to 3
                        float distance2 = World.GetDistance(Sam3.Position, PointB); //Location 2
                        if (distance2 < 20)
                        {
                            Sam3.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam3, PointC, 20, 140);
                        }
                        //Location 3 to 1
                        float distance3 = World.GetDistance(Sam3.Position, PointC); //Location 3
                        if (distance3 < 20)
                        {
                            Sam3.GetPedOnSeat(VehicleSeat.Driver).Task.DriveTo(Sam3, PointA, 20, 140);
                        }
                    }
                }
                // Blip tracking and the payout below mirror the air assault branch and use the
                // same reward formula.
                if (Sam1.IsAlive == false)
                {
                    if (Sam1blip != null)
                    {
                        Sam1blip.Remove();
                    }
                }
                else
                {
                    Sam1blip.Position = Sam1.Position;
                }
                if (Sam2.IsAlive == false)
                {
                    if (Sam2blip != null)
                    {
                        Sam2blip.Remove();
                    }
                }
                else
                {
                    Sam2blip.Position = Sam2.Position;
                }
                if (Sam3.IsAlive == false)
                {
                    if (Sam3blip != null)
                    {
                        Sam3blip.Remove();
                    }
                }
                else
                {
                    Sam3blip.Position = Sam3.Position;
                }
                if ((Sam1.IsAlive == false) && (Sam2.IsAlive == false) && (Sam3.IsAlive == false))
                {
                    Game.FadeScreenOut(500);
                    Script.Wait(500);
                    if (Sam1 != null)
                    {
                        Sam1.Delete();
                    }
                    if (Sam2 != null)
                    {
                        Sam2.Delete();
                    }
                    if (Sam3 != null)
                    {
                        Sam3.Delete();
                    }
                    if (Sam1blip != null)
                    {
                        Sam1blip.Remove();
                    }
                    if (Sam2blip != null)
                    {
                        Sam2blip.Remove();
                    }
                    if (Sam3blip != null)
                    {
                        Sam3blip.Remove();
                    }
                    Script.Wait(500);
                    Game.FadeScreenIn(500);

                    UI.Notify("Ron : ok good enemy vehicle Destroyed ");
                    UI.Notify("Ron : Stocks just Increased");
                    UI.Notify("Max Stocks: " + maxstocks);
                    UI.Notify("Annual Gain: $" + increaseGain);
                    UI.Notify("Stock Value: $" + stocksvalue);
                    //Reset everything
                    MissionSetup = false;
                    missionnum = 0;
                    //FUNCTION BELLOW
                    stocksvalue = stocksvalue + 100000 + ((100000 * profitMargin) / 100);
                    Config.SetValue("Setup", "StocksValue", stocksvalue);
                    Config.Save();
                }
            }
        }

        //Upgrader Below

        if (GunlockerBought == 1) //If bought then give access to the gunlocker
        {
            World.DrawMarker(MarkerType.VerticalCylinder, Gunlockerpos, Vector3.Zero, Vector3.Zero, new Vector3(1f, 1f, 1f), Color.Red);
        }

        // The prompt range of 2 units matches the check in OnKeyDown, so the prompt appears
        // exactly where E opens the menu.
        float d = World.GetDistance(Game.Player.Character.Position, Marker);
        if (d < 2f)
        {
            DisplayHelpTextThisFrame("Press E to Open the Business Menu");
        }

        float c = World.GetDistance(Game.Player.Character.Position, Marker2);
        if (c < 2f)
        {
            DisplayHelpTextThisFrame("Press E to Source a plane or heli");
        }
        // This cleanup runs whether or not a mission is active. A sourced vehicle that is no
        // longer alive is deleted along with its blip.
        if (Plane != null)
        {
            if (Plane.IsAlive == false)
            {
                Plane.Delete(); //Remove Vehicle
                if (PlaneBlip != null)
                {
                    PlaneBlip.Remove();
                }
            }
            if (PlaneBlip != null)
            {
                PlaneBlip.Position = Plane.Position;
            }
        }
        // Timed payout. stockstimer counts ticks and is compared with the WaitTime read from the
        // config on every tick, so editing the file changes the period. With WaitTime 600, for
        // example, the payout happens when the counter reaches 600.
        if (stockstimer == Config.GetValue("Setup", "WaitTime", waittime))
        {
            // There is one branch per level, and each adds the amount LoadIniFile assigns to
            // increaseGain for that level, for example 550000 at level 4 and 5400000 at level 21.
            // At level 0 no branch matches and nothing is added, but the timer still resets below.
            if (purchaselvl == 1)
            {
                stocksvalue += 100000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 2)
            {
                stocksvalue += 250000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 3)
            {
                stocksvalue += 450000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 4)
            {
                stocksvalue += 550000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 5)
            {
                stocksvalue += 750000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 6)
            {
                stocksvalue += 950000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 7)
            {
                stocksvalue += 1000000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 8)
            {
                stocksvalue += 1250000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 9)
            {
                stocksvalue += 1475000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 10)
            {
                stocksvalue += 1850000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 11)
            {
                stocksvalue += 2000000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 12)
            {
                stocksvalue += 2450000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 13)
            {
                stocksvalue += 2650000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 14)
            {
                stocksvalue += 2950000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 15)
            {
                stocksvalue += 3350000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 16)
            {
                stocksvalue += 3750000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 17)
            {
                stocksvalue += 3990000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 18)
            {
                stocksvalue += 4250000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 19)
            {
                stocksvalue += 4550000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 20)
            {
                stocksvalue += 4900000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            if (purchaselvl == 21)
            {
                stocksvalue += 5400000;
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();

                UI.Notify("Ron: Stocks just Increased");
                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            // waittime is refilled from the config so that the countdown shown when DisplayWait is
            // 1 starts over, and the tick counter returns to 0 for the next period.
            waittime = Config.GetValue("Setup", "WaitTime", waittime);
            Config.Save();
            stockstimer = 0;
        }
        else
        {
            // DisplayWait is re-read from the config each tick. When it is 1, a notice with the
            // remaining waittime is posted on every tick. Both branches advance the two counters
            // the same way.
            DisplayWait = Config.GetValue("Setup", "DisplayWait", DisplayWait);
            if (DisplayWait == 1)
            {
                UI.Notify("Time Until Next Pay: " + waittime);
                stockstimer++;
                waittime--;
            }
            else
            {
                stockstimer++;
                waittime--;
            }
        }
    }

    /// <summary>
    /// E opens or closes a menu when the player is within 2 units of its marker. The config is
    /// reloaded first, so that fields such as purchaselvl, stocksvalue and profitMargin match the
    /// saved file. Pressing E again in range closes the menu.
    /// </summary>
    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.E) // KeyDown Event
        {

            float d = World.GetDistance(Game.Player.Character.Position, Marker);
            if (d < 2f)
            {
                LoadIniFile(@"scripts//Smuggler's Run Business//Main.ini");
                mainMenu.Visible = !mainMenu.Visible;
            }
        }
        // Separate check for Marker2. The markers are about 50 units apart, so at most one branch
        // acts on a single press.
        if (e.KeyCode == Keys.E) // KeyDown Event
        {

            float d = World.GetDistance(Game.Player.Character.Position, Marker2);
            if (d < 2f)
            {
                LoadIniFile(@"scripts//Smuggler's Run Business//Main.ini");
                mainMenu2.Visible = !mainMenu2.Visible;
            }
        }
    }

    /// <summary>
    /// Stock trading menu. Buying adds units to stockscount and 70 percent of the price to
    /// stocksvalue: one unit costs 250000 and adds 175000, and ten units cost 2500000 and add
    /// 1750000. Selling pays out stocksvalue and zeroes both counters, and every change is saved to
    /// Config at once.
    /// </summary>
    private void SetupProduct()
    {
        UIMenu menu = modMenuPool.AddSubMenu(ProductStock, "Buy/Sell Product"); //Items

        UIMenuItem Buy2 = new UIMenuItem("Buy X10: -$" + 2500000);
        menu.AddItem(Buy2);

        UIMenuItem Buy = new UIMenuItem("Buy X1: -$" + 250000);
        menu.AddItem(Buy);

        UIMenuItem Sell = new UIMenuItem("Sell - All Stocks");
        menu.AddItem(Sell);

        UIMenuItem Show = new UIMenuItem("Show Product Value/Count");
        menu.AddItem(Show);


        menu.OnItemSelect += (sender, item, index) =>
        {

            if (item == Show)
            {
                UI.Notify("Ron:  Here is where we are at");
                UI.Notify("Level: " + purchaselvl + "/20");

                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }

            if (item == Buy2) //Buy 10 Product
            {
                // Capacity is checked for all ten units. At level 1, with a maximum of 20 and 15
                // held, 25 is over 20 and the pack is refused, while single units can still fill
                // up to 20.
                if ((stockscount + 10) <= maxstocks)
                {
                    // Needs strictly more than the price, so holding exactly 2500000 is not
                    // enough.
                    if (Game.Player.Money > 2500000)
                    {
                        Game.Player.Money = Game.Player.Money - 2500000;
                        stocksvalue += 1750000; //Increase the value of what we got
                        stockscount += 10;
                        Config.SetValue("Setup", "stockslevel", stockscount);
                        Config.SetValue("Setup", "StocksValue", stocksvalue);
                        Config.Save();
                        UI.Notify("Ron: ok i can deal with that, one new container of product");
                        UI.Notify("Stocks Avalable: " + stockscount);
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss, were full, we canot store any more stocks, please sell stocks or upgrade ");
                }
            }

            if (item == Buy) //Buy 1 Product
            {

                // Single buys stop only when stockscount equals maxstocks exactly. Together with
                // the pack check above, buying through this menu can't push the count past the
                // limit.
                if (stockscount != maxstocks)
                {
                    if (Game.Player.Money > 250000)
                    {
                        Game.Player.Money = Game.Player.Money - 250000;
                        stocksvalue += 175000; //Increase the value of what we got
                        stockscount++;
                        Config.SetValue("Setup", "stockslevel", stockscount);
                        Config.SetValue("Setup", "StocksValue", stocksvalue);
                        Config.Save();
                        UI.Notify("Ron: ok i can deal with that, one new container of product");
                        UI.Notify("Stocks Avalable: " + stockscount);
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss, were full, we canot store any more stocks, please sell stocks or upgrade ");
                }
            }

            if (item == Sell) //Sell Everything
            {
                UI.Notify("Ron: ok i can deal with that, selling all product avalable");
                // Pays the whole stock value, converted to int. After three single buys costing
                // 750000 in total, for example, the sale pays 525000.
                Game.Player.Money = Game.Player.Money + (int)stocksvalue;
                stocksvalue = 0;
                stockscount = 0;
                Config.SetValue("Setup", "stockslevel", stockscount);
                Config.SetValue("Setup", "StocksValue", stocksvalue);
                Config.Save();
            }
        };
    }

    /// <summary>
    /// Builds the upgrade ladder and the buy and sell menu. Buying from level 0 sets level 1. Each
    /// upgrade then requires exactly its own level and more money than its price, and it moves to
    /// the next level with that level's maxstocks and increaseGain, up to level 21. profitMargin
    /// isn't set in these handlers; it follows the new level the next time LoadIniFile runs.
    /// </summary>
    private void Setupbuisness()
    {
        UIMenu menu = modMenuPool.AddSubMenu(PurchaseOptions, "Expand Business "); //Items

        // The price appears both in the item label and in its handler below, so changing a price
        // means editing both places.
        UIMenuItem Upgrade1 = new UIMenuItem("Upgrade 1 : $350,000");
        menu.AddItem(Upgrade1);

        UIMenuItem Upgrade2 = new UIMenuItem("Upgrade 2 : $950,000");
        menu.AddItem(Upgrade2);

        UIMenuItem Upgrade3 = new UIMenuItem("Upgrade 3 : $1,450,000");
        menu.AddItem(Upgrade3);

        UIMenuItem Upgrade4 = new UIMenuItem("Upgrade 4 : $3,250,000");
        menu.AddItem(Upgrade4);

        UIMenuItem Upgrade5 = new UIMenuItem("Upgrade 5 : $7,750,000");
        menu.AddItem(Upgrade5);

        UIMenuItem Upgrade6 = new UIMenuItem("Upgrade 6 : $9,000,000");
        menu.AddItem(Upgrade6);

        UIMenuItem Upgrade7 = new UIMenuItem("Upgrade 7 : $14,450,000");
        menu.AddItem(Upgrade7);

        UIMenuItem Upgrade8 = new UIMenuItem("Upgrade 8 : $18,750,000");
        menu.AddItem(Upgrade8);

        UIMenuItem Upgrade9 = new UIMenuItem("Upgrade 9 : $22,950,000");
        menu.AddItem(Upgrade9);

        UIMenuItem Upgrade10 = new UIMenuItem("Upgrade 10 : $23,000,000");
        menu.AddItem(Upgrade10);

        UIMenuItem Upgrade11 = new UIMenuItem("Upgrade 11 : $24,000,000");
        menu.AddItem(Upgrade11);

        UIMenuItem Upgrade12 = new UIMenuItem("Upgrade 12 : $28,750,000");
        menu.AddItem(Upgrade12);

        UIMenuItem Upgrade13 = new UIMenuItem("Upgrade 13 : $33,870,000");
        menu.AddItem(Upgrade13);

        UIMenuItem Upgrade14 = new UIMenuItem("Upgrade 14 : $36,950,000");
        menu.AddItem(Upgrade14);

        UIMenuItem Upgrade15 = new UIMenuItem("Upgrade 15 : $40,750,000");
        menu.AddItem(Upgrade15);

        UIMenuItem Upgrade16 = new UIMenuItem("Upgrade 16 : $44,000,000");
        menu.AddItem(Upgrade16);

        UIMenuItem Upgrade17 = new UIMenuItem("Upgrade 17 : $50,450,000");
        menu.AddItem(Upgrade17);

        UIMenuItem Upgrade18 = new UIMenuItem("Upgrade 18 : $58,750,000");
        menu.AddItem(Upgrade18);

        UIMenuItem Upgrade19 = new UIMenuItem("Upgrade 19 : $64,950,000");
        menu.AddItem(Upgrade19);

        UIMenuItem Upgrade20 = new UIMenuItem("Upgrade 20 : $73,000,000");
        menu.AddItem(Upgrade20);

        UIMenu menu2 = modMenuPool.AddSubMenu(PurchaseOptions, "Buy/Sell Smuggler's Run Business"); //Items

        UIMenuItem Buy = new UIMenuItem("Buy");
        menu2.AddItem(Buy);
        UIMenuItem Sell = new UIMenuItem("Sell");
        menu2.AddItem(Sell);

        // Show is added to the upgrade menu rather than to menu2, so the upgrade handler below
        // answers it.
        UIMenuItem Show = new UIMenuItem("Show Payouts");
        menu.AddItem(Show);

        //Upgrade////////////

        menu.OnItemSelect += (sender, item, index) =>
        {

            if (item == Show)
            {
                UI.Notify("Ron: Here is where we are at");
                UI.Notify("Next Level: " + purchaselvl + "/20");

                UI.Notify("Max Stocks: " + maxstocks);
                UI.Notify("Annual Gain: $" + increaseGain);
                UI.Notify("Stock Value: $" + stocksvalue);
            }
            // Usable only at level 1. Starting at level 1 with 400000, it leaves 50000 and sets
            // level 2 with a maximum of 40 and a gain of 250000. At any other level, including
            // levels already past it, the prerequisite notice is shown.
            if (item == Upgrade1) //1
            {
                if (purchaselvl == 1)
                {
                    if (Game.Player.Money > 350000)
                    {
                        Game.Player.Money = Game.Player.Money - 350000;
                        bought = true;
                        purchaselvl = 2;
                        maxstocks = 40;
                        increaseGain = 250000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            // Same pattern, one step up. Level 2 becomes level 3 with a maximum of 60 and a gain
            // of 450000, and the upgrade needs more than 950000.
            if (item == Upgrade2) //2
            {
                if (purchaselvl == 2)
                {
                    if (Game.Player.Money > 950000)
                    {
                        Game.Player.Money = Game.Player.Money - 950000;
                        bought = true;
                        purchaselvl = 3;
                        maxstocks = 60;
                        increaseGain = 450000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade3) //3
            {
                if (purchaselvl == 3)
                {
                    if (Game.Player.Money > 1450000)
                    {
                        Game.Player.Money = Game.Player.Money - 1450000;
                        bought = true;
                        purchaselvl = 4;
                        maxstocks = 80;
                        increaseGain = 550000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade4) //4
            {
                if (purchaselvl == 4)
                {
                    if (Game.Player.Money > 3250000)
                    {
                        Game.Player.Money = Game.Player.Money - 3250000;
                        bought = true;
                        purchaselvl = 5;
                        maxstocks = 100;
                        increaseGain = 750000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade5) //5
            {
                if (purchaselvl == 5)
                {
                    if (Game.Player.Money > 7750000)
                    {
                        Game.Player.Money = Game.Player.Money - 7750000;
                        bought = true;
                        purchaselvl = 6;
                        maxstocks = 120;
                        increaseGain = 950000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade6) //6
            {
                if (purchaselvl == 6)
                {
                    if (Game.Player.Money > 9000000)
                    {
                        Game.Player.Money = Game.Player.Money - 9000000;
                        bought = true;
                        purchaselvl = 7;
                        maxstocks = 140;
                        increaseGain = 1000000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade7) //7
            {
                if (purchaselvl == 7)
                {
                    if (Game.Player.Money > 14450000)
                    {
                        Game.Player.Money = Game.Player.Money - 14450000;
                        bought = true;
                        purchaselvl = 8;
                        maxstocks = 160;
                        increaseGain = 1250000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade8) //8
            {
                if (purchaselvl == 8)
                {
                    if (Game.Player.Money > 18750000)
                    {
                        Game.Player.Money = Game.Player.Money - 18750000;
                        bought = true;
                        purchaselvl = 9;
                        maxstocks = 180;
                        increaseGain = 1475000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade9) //9
            {
                if (purchaselvl == 9)
                {
                    if (Game.Player.Money > 22950000)
                    {
                        Game.Player.Money = Game.Player.Money - 22950000;
                        bought = true;
                        purchaselvl = 10;
                        maxstocks = 200;
                        increaseGain = 1850000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron : Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade10) //10
            {
                if (purchaselvl == 10)
                {
                    if (Game.Player.Money > 23000000)
                    {
                        Game.Player.Money = Game.Player.Money - 23000000;
                        bought = true;
                        purchaselvl = 11;
                        maxstocks = 220;
                        increaseGain = 2000000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade11) //11
            {
                if (purchaselvl == 11)
                {
                    if (Game.Player.Money > 24000000)
                    {
                        Game.Player.Money = Game.Player.Money - 24000000;
                        bought = true;
                        purchaselvl = 12;
                        maxstocks = 240;
                        increaseGain = 2450000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade12) //12
            {
                if (purchaselvl == 12)
                {
                    if (Game.Player.Money > 28750000)
                    {
                        Game.Player.Money = Game.Player.Money - 28750000;
                        bought = true;
                        purchaselvl = 13;
                        maxstocks = 260;
                        increaseGain = 2650000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade13) //13
            {
                if (purchaselvl == 13)
                {
                    if (Game.Player.Money > 33870000)
                    {
                        Game.Player.Money = Game.Player.Money - 33870000;
                        bought = true;
                        purchaselvl = 14;
                        maxstocks = 280;
                        increaseGain = 2950000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade14) //14
            {
                if (purchaselvl == 14)
                {
                    if (Game.Player.Money > 36950000)
                    {
                        Game.Player.Money = Game.Player.Money - 36950000;
                        bought = true;
                        purchaselvl = 15;
                        maxstocks = 300;
                        increaseGain = 3350000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade15) //15
            {
                if (purchaselvl == 15)
                {
                    if (Game.Player.Money > 40750000)
                    {
                        Game.Player.Money = Game.Player.Money - 40750000;
                        bought = true;
                        purchaselvl = 16;
                        maxstocks = 320;
                        increaseGain = 3750000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade16) //16
            {
                if (purchaselvl == 16)
                {
                    if (Game.Player.Money > 44000000)
                    {
                        Game.Player.Money = Game.Player.Money - 44000000;
                        bought = true;
                        purchaselvl = 17;
                        maxstocks = 340;
                        increaseGain = 3990000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade17) //17
            {
                if (purchaselvl == 17)
                {
                    if (Game.Player.Money > 50450000)
                    {
                        Game.Player.Money = Game.Player.Money - 50450000;
                        bought = true;
                        purchaselvl = 18;
                        maxstocks = 360;
                        increaseGain = 4250000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade18) //18
            {
                if (purchaselvl == 18)
                {
                    if (Game.Player.Money > 58750000)
                    {
                        Game.Player.Money = Game.Player.Money - 58750000;
                        bought = true;
                        purchaselvl = 19;
                        maxstocks = 380;
                        increaseGain = 4550000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            if (item == Upgrade19) //19
            {
                if (purchaselvl == 19)
                {
                    if (Game.Player.Money > 64950000)
                    {
                        Game.Player.Money = Game.Player.Money - 64950000;
                        bought = true;
                        purchaselvl = 20;
                        maxstocks = 400;
                        increaseGain = 4900000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought a new upgrade, the Proit and Max stocks have increased");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }

            // The final step, to level 21, which is the highest level LoadIniFile and OnTick
            // handle.
            if (item == Upgrade20) //20
            {
                if (purchaselvl == 20)
                {
                    if (Game.Player.Money > 73000000)
                    {
                        Game.Player.Money = Game.Player.Money - 73000000;
                        bought = true;
                        purchaselvl = 21;
                        maxstocks = 420;
                        increaseGain = 5400000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, you bought the last upgrade congrats");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                    else
                    {
                        UI.Notify("Ron: Sorry Boss you dont have enough money to purchase this upgrade");
                    }
                }
                else
                {
                    UI.Notify("Ron: Sorry Boss you will have to purchase the previous upgrade before puchasing this one");
                }
            }
        };

        //Puchase/Sell////////////
        menu2.OnItemSelect += (sender, item, index) =>
        {
            // Buy works only from level 0. Any other level answers "already own" to Buy.
            if (purchaselvl == 0)
            {
                if (item == Buy)
                {
                    // Needs strictly more than 1000000, and sets level 1 with a maximum of 20 and
                    // a gain of 100000. bought becomes true here and is also derived from the
                    // level on each LoadIniFile.
                    if (Game.Player.Money > 1000000)
                    {
                        Game.Player.Money = Game.Player.Money - 1000000;
                        bought = true;
                        purchaselvl = 1;
                        maxstocks = 20;
                        increaseGain = 100000;
                        Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                        Config.Save();
                        UI.Notify("Ron: I just heard, your my new boss, well wecome aboard, we will hopefully do great things together");
                        UI.Notify("Max Stocks: " + maxstocks);
                        UI.Notify("Annual Gain: $" + increaseGain);
                    }
                }
            }
            else if (item == Buy)
            {
                UI.Notify("Ron: Get out of here!, you already own this business");
            }
            // Selling the business zeroes the level, stock count and stock value and saves them.
            // Unlike the stock Sell item, it pays no money for stocksvalue. With level 0 saved,
            // the next LoadIniFile sets bought to false.
            if (item == Sell)
            {
                // The guard here is bought rather than purchaselvl. LoadIniFile keeps the two in
                // step on each reload.
                if (bought == false)
                {
                    UI.Notify("Ron: Get out of here!, you dont own any of these buisnesses ");
                }
                else
                {
                    bought = false;
                    purchaselvl = 0;
                    stocksvalue = 0;
                    stockscount = 0;
                    Config.SetValue("Setup", "BuisnessLevel", purchaselvl);
                    Config.SetValue("Setup", "stockslevel", stockscount);
                    Config.SetValue("Setup", "StocksValue", stocksvalue);
                    Config.Save();
                    UI.Notify("Ron: I just heard, you wanted to sell the buisness, i'm verry sorry, if i have upset you in any way");
                }
            }
        };
    }
}
