/*
 * Runs a hangar garage for the game. It puts a map blip and a door marker at Entry, sells the
 * hangar once, and builds an interior where up to twelve stored vehicles and four bought cars are
 * spawned from per-slot ini files. Every tick OnTick processes the three NativeUI menu pools,
 * draws markers and shows help prompts by distance. OnKeyDown handles E and Q for buying,
 * entering, leaving, taking a vehicle out and re-saving it. Storing goes through the Garage
 * Options menu, whose slot handlers check the display name and call SaveLocalcar; that writes the
 * slot file through SC, clears the interior with DestoryCars and rebuilds it with CreateCars. The
 * Vehicle1–Vehicle12 and Car1–Car4 fields are shared by all of these paths, and ownership and car
 * purchases persist in Main.ini through Config.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;
using System.Drawing;
using Point = System.Drawing.Point;


namespace Smuggler_s_Run_Business
{
    /// <summary>
    /// Derives from the script host's Script class, so OnTick is driven by the Interval set in the
    /// constructor, and Wait in OnKeyDown pauses this script only.
    /// </summary>
    public class Hanger : Script
    {


        /// <summary>
        /// Receives every slot-file call in this class (LoadIniFile, CheckCar, Save,
        /// SaveWithoutDelete, SaveName, Load, VehicleName). Each use first passes the ini path to
        /// LoadIniFile and then calls the member that works on it.
        /// </summary>
        public SaveCar SC;
        /// <summary>
        /// EnterMarkerA, B and C are assigned in Setup, but no code in this class reads them.
        /// </summary>
        public Vector3 EnterMarkerA;
        public Vector3 EnterMarkerB;
        public Vector3 EnterMarkerC;
        /// <summary>
        /// Q within 2 units of this point teleports the player to EntryMarker; OnTick shows the
        /// matching prompt in the same range.
        /// </summary>
        public Vector3 ExitMarker;
        /// <summary>
        /// Slot n pairs the field VehicleN with its spawn point VehicleNLoc and the file SlotN.ini
        /// under the current hangar folder. Slot1 is the only large slot.
        /// </summary>
        public Vehicle Vehicle1; 
        public Vector3 Vehicle1Loc = new Vector3(-1266.4f, -3014.55f, -48.00f);  
        public Vehicle Vehicle2; 
        public Vector3 Vehicle2Loc = new Vector3(-1279.21f, -3031.65f, -48.00f); 
        public Vehicle Vehicle3; 
        public Vector3 Vehicle3Loc = new Vector3(-1254.5f, -3034.5f, -48.00f); 
        public Vehicle Vehicle4;
        public Vector3 Vehicle4Loc = new Vector3(-1276.6f, -3003.17f, -48.00f); 
        public Vehicle Vehicle5; 
        public Vector3 Vehicle5Loc = new Vector3(-1255.51f, -3003.06f, -48.00f); 
        public Vehicle Vehicle6; 
        public Vector3 Vehicle6Loc = new Vector3(-1266.44f, -2990.81f, -48.00f);
        public Vehicle Vehicle7; 
        public Vector3 Vehicle7Loc = new Vector3(-1278.36f, -2989.93f, -48.00f);
        public Vehicle Vehicle8;
        public Vector3 Vehicle8Loc = new Vector3(-1254.87f, -2986.58f, -48.00f); 
        public Vehicle Vehicle9; 
        public Vector3 Vehicle9Loc = new Vector3(-1266.90f, -2978.2f, -48.00f);  
        public Vehicle Vehicle10; 
        public Vector3 Vehicle10Loc = new Vector3(-1256.58f, -2973.80f, -48.00f);  
        public Vehicle Vehicle11;
        public Vector3 Vehicle11Loc = new Vector3(-1276.78f, -2972.16f, -48.00f); 
        public Vehicle Vehicle12;
        /// <summary>
        /// Slot 12 is listed under Small Slots in SetupGarage, although its spawn point comes after
        /// slot 11 here.
        /// </summary>
        public Vector3 Vehicle12Loc = new Vector3(-1266.9f, -3043.39f, -48.00f);
        



        /// <summary>
        /// E within 2 units toggles mainMenu, and Q at ExitMarker2 teleports the player here.
        /// </summary>
        public Vector3 MenuMarker = new Vector3(0.0f, 0.0f, 0.0f);


        /// <summary>
        /// Target of the Q teleport from ExitMarker.
        /// </summary>
        public Vector3 EntryMarker = new Vector3 (-139.402f, -627.819f, 167.00f);
        public Vector3 ExitMarker2 = new Vector3 (-71.949f, -831.736f, 222.001f);

        /// <summary>
        /// Owns mainMenu and, through AddSubMenu, the Garage Options, slot size, Remove Vehicle and
        /// Buy a S.R car menus. Because of that, the menus nested under the other two pools' roots
        /// are also processed through this pool.
        /// </summary>
        private MenuPool modMenuPool;
        private UIMenu GarageMenu;
        private UIMenu mainMenu;
        /// <summary>
        /// Marker inside the hangar. OnTick draws it on every tick at any distance, and E within 2
        /// units toggles the remove menu.
        /// </summary>
        public Vector3 RemoveMarker = new Vector3(-1243.91f, -2995.03f, -44.00f); 
        /// <summary>
        /// The vehicle last driven out of the hangar by LoadCarinToRealWorld. It is deleted when
        /// the player next enters on foot or stores a different vehicle, so only one taken-out
        /// vehicle is kept at a time.
        /// </summary>
        public Vehicle SaveVehicle;
        
        /// <summary>
        /// Second pool, whose root mainMenu2 leads to the slot-removal menu built in RemoveCar.
        /// </summary>
        private MenuPool modMenuPool2;
        private UIMenu RemoveMenu;
       
        private UIMenu mainMenu2;
        /// <summary>
        /// Name of the hangar folder the spawned slot vehicles came from. CreateCars and
        /// SaveLocalcar set it, and DeleteCarinSlot and SaveCurrentVehicleInSlot build their file
        /// paths from it.
        /// </summary>
        public string GarageNum;
        /// <summary>
        /// Base folder for hangar slot files. For example, with GarageNum "Hanger1" and slot
        /// "Slot4", the path is path + "Hanger1" + "//" + "Slot4.ini".
        /// </summary>
        private string path = "scripts//Smuggler's Run Business//Hanger//";
        /// <summary>
        /// Base folder for the four extra cars. They are always read from and written to its
        /// Garage1 subfolder, whatever GarageNum is.
        /// </summary>
        private string path2 = "scripts//Smuggler's Run Business//Garage//";
        /// <summary>
        /// Created in the constructor and removed in Dispose, so the blip does not outlive the
        /// script.
        /// </summary>
        public Blip HangerBlip;

        /// <summary>
        /// Outside door of the hangar. It is used for the purchase/enter prompt and key within 2
        /// units, the vehicle-storage prompt and menu within 40 units, and the marker within 100
        /// units.
        /// </summary>
        public Vector3 Entry = new Vector3(-1146.24f, -3409.77f, 13.00f);
        /// <summary>
        /// Inside arrival point, where entering and SaveLocalcar put the player. E within 2 units
        /// leaves to Entry.
        /// </summary>
        public Vector3 Exit = new Vector3(-1266.63f, -2961.43f, -49.50f);

        

        /// <summary>
        /// Loaded from Main.ini by LoadIniFile and written back by the hangar and car purchases.
        /// </summary>
        private ScriptSettings Config;
        /// <summary>
        /// 0 means the hangar is not owned and E at the door sells it. 1 or more means owned. A
        /// negative value gets neither prompt nor action.
        /// </summary>
        public int purchaselvl = 0;
        public int maxstocks = 0;
        public float stocksvalue;
        public float profitMargin;
        public int stockscount;
        public int stockstimer;
        public int DisplayWait;
        public float increaseGain;
        public int GunlockerBought = 0;
        public int VehicleBayBought = 0;
        public string[] vehicleNames;
        public CustomizeHanger CH;
        public int waittime = 3200;

        /// <summary>
        /// Spawn points for Car1–Car4, placed in a row 3 units apart on x (-1241.94, -1238.94,
        /// -1235.94, -1232.94).
        /// </summary>
        public Vector3 Car1Loc = new Vector3(-1241.94f, -2982.58f, -48.00f);
        public Vector3 Car2Loc = new Vector3(-1238.94f, -2982.58f, -48.00f);
        public Vector3 Car3Loc = new Vector3(-1235.94f, -2982.58f, -48.00f);
        public Vector3 Car4Loc = new Vector3(-1232.94f, -2982.58f, -48.00f);

        /// <summary>
        /// Extra cars spawned by CreateCars only when both their bought flag is 1 and their Garage1
        /// ini file gives a name other than "null".
        /// </summary>
        public Vehicle Car1;
        public Vehicle Car2;
        public Vehicle Car3;
        public Vehicle Car4;

        private MenuPool CarMenuPool;
        private UIMenu CarMenu;
        /// <summary>
        /// Marker inside the hangar. E within 2 units toggles CarMenu, the root of the car shop.
        /// </summary>
        public Vector3 CarMarker = new Vector3(-1245.72f, -2982.82f, -49.50f);
        /// <summary>
        /// Parent of the purchase list created in BuyACar.
        /// </summary>
        public UIMenu BuyCar;



        /// <summary>
        /// Each flag is 0 until the matching car is bought, then 1. It is read from and written to
        /// the EXTRACARS section of Main.ini.
        /// </summary>
        public int CycloneBought = 0;
        public int RapidGTBought = 0;
        public int RetinueBought = 0;
        public int VisioneBought = 0;

        /// <summary>
        /// Setup must run before the handlers are attached so the menu pools exist before the first
        /// OnTick. LoadIniFile then overwrites the default zero ownership values with the saved
        /// ones.
        /// </summary>
        public Hanger()
        {

            CH = new CustomizeHanger();
            SC = new SaveCar();
            Setup();
            
            Tick += OnTick;
            KeyDown += OnKeyDown;
            // An interval of 1 makes OnTick run as often as the host allows, which the per-frame
            // help text and marker drawing rely on.
            Interval = 1;
            // Loads purchaselvl and the four car flags. A missing key keeps the field's current
            // value as its default.
            LoadIniFile("scripts//Smuggler's Run Business//Main.ini"); 
            
            // The blip is placed at Entry, so its position is fixed at construction time.
            HangerBlip = World.CreateBlip(Entry);
            HangerBlip.Sprite = (BlipSprite)569;
            HangerBlip.Color = BlipColor.Red;
            HangerBlip.Name = "Smuggler's Run Business";
            HangerBlip.IsShortRange = true;
        }

        /// <summary>
        /// Reads the hangar level and the four car flags, passing each field's current value as the
        /// default. For example, if VisioneBought is absent from the file, it keeps whatever it
        /// held before. Any exception is reported with a red notification instead of being thrown.
        /// </summary>
        private void LoadIniFile(string iniName)
        {
            try
            {
                Config = ScriptSettings.Load(iniName);
              
                // The key is spelled "BuisnessLevel", and the write after a purchase uses the same
                // spelling, so reads and writes match.
                purchaselvl = Config.GetValue<int>("Setup", "BuisnessLevel", purchaselvl);
                CycloneBought = Config.GetValue<int>("EXTRACARS", "CycloneBought", CycloneBought);
                RapidGTBought = Config.GetValue<int>("EXTRACARS", "RapidGTBought", RapidGTBought);
                RetinueBought = Config.GetValue<int>("EXTRACARS", "RetinueBought", RetinueBought);
                VisioneBought = Config.GetValue<int>("EXTRACARS", "VisioneBought", VisioneBought);

            }

            catch (Exception)
            {
                UI.Notify("~r~Error~w~: Config.ini Failed To Load.");
            }
        }


        /// <summary>
        /// Builds all menus in a fixed order. Each root and its first submenu must exist before
        /// SetupGarage, RemoveCar and BuyACar, which hang further menus off GarageMenu, RemoveMenu
        /// and BuyCar.
        /// </summary>
        public void Setup()
        {
            EnterMarkerA = new Vector3(-141.682f, -620.700f, 168.000f);
            EnterMarkerB = new Vector3(-142.028f, -617.470f, 168.820f);
            EnterMarkerC = new Vector3(-139.682f, -617.782f, 168.820f);
            ExitMarker = new Vector3(-198.649f, -580.765f, 136.000f);
            modMenuPool = new MenuPool();
            CarMenuPool = new MenuPool();
            mainMenu = new UIMenu("Smuggler's Run", "Select an Option");
            modMenuPool.Add(mainMenu);
            // GarageMenu is the parent that SetupGarage fills with the Large, Medium and Small
            // slot menus.
            GarageMenu = modMenuPool.AddSubMenu(mainMenu, "Garage Options");

            modMenuPool2 = new MenuPool();
            mainMenu2 = new UIMenu("Remove a Vehicle", "Select an Option");
            modMenuPool2.Add(mainMenu2);
            CarMenu = new UIMenu("Buy A SR Car", "Select an Option");
            CarMenuPool.Add(CarMenu);
            // BuyCar belongs to CarMenuPool, but BuyACar adds its child through modMenuPool.
            BuyCar = CarMenuPool.AddSubMenu(CarMenu, "Buy a Car");
            // RemoveMenu belongs to modMenuPool2; RemoveCar adds its child through modMenuPool.
            RemoveMenu = modMenuPool2.AddSubMenu(mainMenu2, "Remove A Vehicle");
            SetupGarage();

            RemoveCar();
            BuyACar();

           
        }


       

        /// <summary>
        /// Adds the car shop under BuyCar with one item per car. Each purchase checks that the car
        /// was not already bought and that the player can pay. It then deducts the price, sets the
        /// flag to 1 and saves it to Main.ini. The car itself appears the next time CreateCars
        /// runs, and only if its Garage1 ini file names a vehicle.
        /// </summary>
        public void BuyACar()
        {
            // Registered in modMenuPool, so modMenuPool's ProcessMenus handles this menu once it
            // is opened from BuyCar.
            UIMenu BuyCarmenu = modMenuPool.AddSubMenu(BuyCar, "Buy a S.R car");

            var Cyclone = new UIMenuItem("Cyclone : $1,890,000");
            BuyCarmenu.AddItem(Cyclone);

            var RapidGT = new UIMenuItem("RapidGT Classic : $885,000 ");
            BuyCarmenu.AddItem(RapidGT);


            var Retinue = new UIMenuItem("Retinue : $615,000");
            BuyCarmenu.AddItem(Retinue);

            var Visione = new UIMenuItem("Visione : $2,250,000");
            BuyCarmenu.AddItem(Visione);

            // Items are matched by reference, so the labels can change freely. Selecting an owned
            // car, or one the player cannot afford, does nothing and shows no message.
            BuyCarmenu.OnItemSelect += (sender, item, index) =>
            {
                if (item == Cyclone)
                {
                    // A flag already at 1 blocks a second purchase, so the price is never taken
                    // twice for the same car.
                    if (CycloneBought == 0)
                    {

                        // The test is "not less than", so exact funds are enough. With $1,890,000
                        // the purchase goes through and leaves $0, while $1,889,999 is refused.
                        if (!(Game.Player.Money < 1890000))
                        {
                            // Reloads Main.ini before writing so Config matches the file. This
                            // also re-reads all four flags and the hangar level into their fields
                            // before CycloneBought is set to 1 below.
                            LoadIniFile("scripts//Smuggler's Run Business//Main.ini");


                            // Money is deducted before the flag and file are updated, so if
                            // Config.Save failed the money would already be gone.
                            Game.Player.Money -= 1890000;

                            CycloneBought = 1;
                            Config.SetValue<int>("EXTRACARS", "CycloneBought", CycloneBought);
                            // Saving writes the whole Config, including the other flags just
                            // re-read by LoadIniFile.
                            Config.Save();
                            UI.Notify("Ron : Your new Cyclone will be delivered next time you enter the Hanger");
                        }
                    }
                }

                if (item == RapidGT)
                {
                    if (RapidGTBought == 0)
                    {
                        // Same rule as the Cyclone branch: exactly $885,000 passes and leaves $0.
                        if (!(Game.Player.Money < 885000))
                        {
                            LoadIniFile("scripts//Smuggler's Run Business//Main.ini");


                            Game.Player.Money -= 885000;
                            RapidGTBought = 1;
                            Config.SetValue<int>("EXTRACARS", "RapidGTBought", RapidGTBought);
                            Config.Save();
                            UI.Notify("Ron : Your new Rapid GT Classic will be delivered next time you enter the Hanger");
                        }

                    }

                }


                if (item == Retinue)
                {
                    if (RetinueBought == 0)
                    {

                        // Exactly $615,000 passes; anything less is refused silently.
                        if (!(Game.Player.Money < 615000))
                        {
                            LoadIniFile("scripts//Smuggler's Run Business//Main.ini");


                            Game.Player.Money -= 615000;
                            RetinueBought = 1;
                            
                            Config.SetValue<int>("EXTRACARS", "RetinueBought", RetinueBought);
                            Config.Save();
                            UI.Notify("Ron : Your new Retinue will be delivered next time you enter the Hanger");
                        }
                    }

                }

                if(item == Visione)
                {
                    if (VisioneBought == 0)
                    {
                        // Exactly $2,250,000 passes; anything less is refused silently.
                        if(!(Game.Player.Money < 2250000))
                        {
                            LoadIniFile("scripts//Smuggler's Run Business//Main.ini");


                            Game.Player.Money -= 2250000;
                            VisioneBought = 1;

                            Config.SetValue<int>("EXTRACARS", "VisioneBought", VisioneBought);
                            Config.Save();
                            UI.Notify("Ron : Your new Visione will be delivered next time you enter the Hanger");
                        }
                    }
                }

            };
        }




        /// <summary>
        /// Clears one hangar slot. It points SC at the slot file under the current GarageNum, shows
        /// that path as a notification, calls SaveName on it and deletes the spawned vehicle. For
        /// example, Slot "Slot7" with GarageNum "Hanger1" uses …Hanger//Hanger1//Slot7.ini.
        /// </summary>
        public void DeleteCarinSlot(string Slot, Vehicle V)
        {
            SC.LoadIniFile(path + GarageNum + "//" + Slot + ".ini");
            UI.Notify(path + GarageNum + "//" + Slot + ".ini");
            SC.SaveName();
            // Only the world vehicle is deleted; the VehicleN field passed in still holds its
            // reference afterwards.
            V.Delete();
        }



        /// <summary>
        /// Adds the Remove Vehicle list with twelve items, one per hangar slot. Selecting Slot n
        /// clears slot n through DeleteCarinSlot, but only when VehicleN is currently set.
        /// </summary>
        public void RemoveCar()
        {
            // Like the car shop, this submenu is registered in modMenuPool even though its parent
            // RemoveMenu is in modMenuPool2.
            UIMenu RemoveMe1 = modMenuPool.AddSubMenu(RemoveMenu, "Remove Vehicle");


            var Slot1A = new UIMenuItem("Slot 1");
            RemoveMe1.AddItem(Slot1A);

            var Slot2A = new UIMenuItem("Slot 2");
            RemoveMe1.AddItem(Slot2A);

            var Slot3A = new UIMenuItem("Slot 3");
            RemoveMe1.AddItem(Slot3A);

            var Slot4A = new UIMenuItem("Slot 4");
            RemoveMe1.AddItem(Slot4A);

            var Slot5A = new UIMenuItem("Slot 5");
            RemoveMe1.AddItem(Slot5A);

            var Slot6A = new UIMenuItem("Slot 6");
            RemoveMe1.AddItem(Slot6A);

            var Slot7A = new UIMenuItem("Slot 7");
            RemoveMe1.AddItem(Slot7A);

            var Slot8A = new UIMenuItem("Slot 8");
            RemoveMe1.AddItem(Slot8A);

            var Slot9A = new UIMenuItem("Slot 9");
            RemoveMe1.AddItem(Slot9A);

            var Slot10A = new UIMenuItem("Slot 10");
            RemoveMe1.AddItem(Slot10A);

            var Slot11A = new UIMenuItem("Slot 11");
            RemoveMe1.AddItem(Slot11A);

            var Slot12A = new UIMenuItem("Slot 12");
            RemoveMe1.AddItem(Slot12A);


        


            // Slots whose field is null are skipped without any message, so choosing an empty slot
            // does nothing.
            RemoveMe1.OnItemSelect += (sender, item, index) =>
            {

                if (item == Slot1A)
                {
                    if (Vehicle1 != null)
                    {
                        DeleteCarinSlot("Slot1", Vehicle1);
                        
                    }

                }

                if (item == Slot2A)
                {
                    if (Vehicle2 != null)
                    {
                        DeleteCarinSlot("Slot2", Vehicle2);
                    }

                }

                if (item == Slot3A)
                {
                    if (Vehicle3 != null)
                    {
                        DeleteCarinSlot("Slot3", Vehicle3);
                    }

                }

                if (item == Slot4A)
                {
                    if (Vehicle4 != null)
                    {
                        DeleteCarinSlot("Slot4", Vehicle4);
                    }

                }

                if (item == Slot5A)
                {
                    if (Vehicle5 != null)
                    {
                        DeleteCarinSlot("Slot5", Vehicle5);
                    }

                }

                if (item == Slot6A)
                {
                    if (Vehicle6 != null)
                    {
                        DeleteCarinSlot("Slot6", Vehicle6);
                    }

                }

                if (item == Slot7A)
                {
                    if (Vehicle7 != null)
                    {
                        DeleteCarinSlot("Slot7", Vehicle7);
                    }

                }

                if (item == Slot8A)
                {
                    if (Vehicle8 != null)
                    {
                        DeleteCarinSlot("Slot8", Vehicle8);
                    }

                }

                if (item == Slot9A)
                {
                    if (Vehicle9 != null)
                    {
                        DeleteCarinSlot("Slot9", Vehicle9);
                    }

                }

                if (item == Slot10A)
                {
                    if (Vehicle10 != null)
                    {
                        DeleteCarinSlot("Slot10", Vehicle10);
                    }

                }

                if (item == Slot11A)
                {
                    if (Vehicle11 != null)
                    {
                        DeleteCarinSlot("Slot11", Vehicle11);
                    }

                }

                if (item == Slot12A)
                {
                    if(Vehicle12 != null)
                    {
                        DeleteCarinSlot("Slot12", Vehicle12);
                    }

                }





            };
        }




        //-------------------------------------Hangar Garage Start---------------------------------------------------

        public void SaveLocalcar(string G, Vehicle V, string Slot)
        {
            if (Game.Player.Character.CurrentVehicle != null)
            {
                // These three display names are refused, whatever slot was chosen, and the player
                // gets a help prompt instead.
                if((Game.Player.Character.CurrentVehicle.DisplayName != "RHINO") && (Game.Player.Character.CurrentVehicle.DisplayName != "KHANJALI") && (Game.Player.Character.CurrentVehicle.DisplayName != "CHERNOBOG"))
                {
                    // A vehicle previously taken out is deleted before saving, so it is not left
                    // in the world beside the newly stored one. If it is the one being stored,
                    // Save deletes it after writing it.
                    if (SaveVehicle != null && SaveVehicle != Game.Player.Character.CurrentVehicle)
                    {
                        SaveVehicle.Delete();

                    }
                    // GarageNum is set here as well as in CreateCars, so a later Q save or removal
                    // uses the folder of the slot just written.
                    GarageNum = G;
                    SC.LoadIniFile(path + G + "//" + Slot + ".ini");
                    // The slot file is written before the interior is cleared and rebuilt, so
                    // CreateCars reads the vehicle just stored.
                    SC.Save();
                    // Removing every spawned vehicle first keeps CreateCars from spawning a second
                    // copy beside the ones already standing.
                    DestoryCars();
                    // Moving the player to the inside arrival point takes them out of the
                    // vehicle's position outside; the rebuilt interior then shows the stored
                    // vehicle in its slot.
                    Game.Player.Character.Position = Exit;
                    CreateCars(G);

                }else
                {
                    // This help text lasts one frame, because DisplayHelpTextThisFrame is not
                    // repeated by OnTick.
                    DisplayHelpTextThisFrame("You cannot save this vehicle");
                }

                



            }
            else
            {
                // Reached only when SaveLocalcar is called on foot; the slot menu handlers already
                // skip that case without a message.
                DisplayHelpTextThisFrame("Bring a vehicle to save");
            }

        }



       

        /// <summary>
        /// Builds the three slot-size menus under GarageMenu. Each size has its own whitelist of
        /// vehicle display names: Large takes Slot1; Medium takes 2, 3, 6, 9 and 11; Small takes 4,
        /// 5, 7, 8, 10 and 12. A match stores the current vehicle in that slot of "Hanger1".
        /// </summary>
        private void SetupGarage()
        {
            UIMenu La = modMenuPool.AddSubMenu(GarageMenu, "Large Slots"); 
            
              var Slot1 = new UIMenuItem("Slot1");
              La.AddItem(Slot1);

            UIMenu Me = modMenuPool.AddSubMenu(GarageMenu, "Medium Slots");
            var Slot2 = new UIMenuItem("Slot2");
            Me.AddItem(Slot2);

            var Slot3 = new UIMenuItem("Slot3");
            Me.AddItem(Slot3);

            var Slot6 = new UIMenuItem("Slot6");
            Me.AddItem(Slot6);

            var Slot9 = new UIMenuItem("Slot9");
            Me.AddItem(Slot9);

            var Slot11 = new UIMenuItem("Slot11");
            Me.AddItem(Slot11);

            UIMenu Sm = modMenuPool.AddSubMenu(GarageMenu, "Small Slots");
            var Slot4 = new UIMenuItem("Slot4");
            Sm.AddItem(Slot4);

            var Slot5 = new UIMenuItem("Slot5");
            Sm.AddItem(Slot5);

            var Slot7 = new UIMenuItem("Slot7");
            Sm.AddItem(Slot7);

            var Slot8 = new UIMenuItem("Slot8");
            Sm.AddItem(Slot8);

            var Slot10 = new UIMenuItem("Slot10");
            Sm.AddItem(Slot10);

            var Slot12 = new UIMenuItem("Slot12");
            Sm.AddItem(Slot12);




            // Only Slot1 is large. Storing a VOLATOL here also affects slots 2 and 3, because
            // CreateCars removes their vehicles when slot 1 holds that model.
            La.OnItemSelect += (sender, item, index) =>
            {
              
                   if (item == Slot1)
                    {

                        // On foot, selecting a slot does nothing and shows no message.
                        if (Game.Player.Character.CurrentVehicle != null)
                        {
                            string Vcheck = Game.Player.Character.CurrentVehicle.DisplayName;
                            // Display names are compared exactly, including case. Any name not
                            // listed gets the refusal notification.
                            if (Vcheck == "BOMBUSHKA" || Vcheck == "MIJET" || Vcheck == "TITAN" || Vcheck == "VOLATOL")
                            {
                                // The hangar folder is always "Hanger1" from this menu, whatever
                                // GarageNum currently is.
                                SaveLocalcar("Hanger1", Vehicle1, "Slot1");

                            }
                            else
                            {
                                UI.Notify("Ron: you cannot store this vehicle in this slot or you cannot store this vehicle in this hanger");
                            }
                        }
                     
                    }

            };

            // The five medium slots share one identical whitelist. Adding a model means editing
            // all five conditions.
            Me.OnItemSelect += (sender, item, index) =>
            {


               

                    if (item == Slot2)
                    {
                        if (Game.Player.Character.CurrentVehicle != null)
                        {
                            string Vcheck = Game.Player.Character.CurrentVehicle.DisplayName;
                            // Storing always overwrites the slot file. Whether the slot already
                            // held a vehicle is not checked.
                            if (Vcheck == "AKULA" || Vcheck == "ANNIHLATOR" || Vcheck == "CARGOBOB" || Vcheck == "HUNTER" || Vcheck == "HYDRA" || Vcheck == "LUXOR" || Vcheck == "MOGUL" || Vcheck == "NIMBUS" || Vcheck == "SWIFT" || Vcheck == "SWIFT2" || Vcheck == "TULA" || Vcheck == "VALKYRIE" || Vcheck == "LUXOR2")
                            {
                                SaveLocalcar("Hanger1", Vehicle2, "Slot2");

                            }
                            else
                            {
                                UI.Notify("Ron: you cannot store this vehicle in this slot or you cannot store this vehicle in this hanger");
                            }
                        }
                    }


                    if (item == Slot3)
                    {
                        if (Game.Player.Character.CurrentVehicle != null)
                        {
                            string Vcheck = Game.Player.Character.CurrentVehicle.DisplayName;
                            if (Vcheck == "AKULA" || Vcheck == "ANNIHLATOR" || Vcheck == "CARGOBOB" || Vcheck == "HUNTER" || Vcheck == "HYDRA" || Vcheck == "LUXOR" || Vcheck == "MOGUL" || Vcheck == "NIMBUS" || Vcheck == "SWIFT" || Vcheck == "SWIFT2" || Vcheck == "TULA" || Vcheck == "VALKYRIE" || Vcheck == "LUXOR2")
                            {
                                SaveLocalcar("Hanger1", Vehicle3, "Slot3");

                            }
                            else
                            {
                                UI.Notify("Ron: you cannot store this vehicle in this slot or you cannot store this vehicle in this hanger");
                            }
                        }

                    }

                    if (item == Slot6)
                    {
                        if (Game.Player.Character.CurrentVehicle != null)
                        {
                            string Vcheck = Game.Player.Character.CurrentVehicle.DisplayName;
                            if (Vcheck == "AKULA" || Vcheck == "ANNIHLATOR" || Vcheck == "CARGOBOB" || Vcheck == "HUNTER" || Vcheck == "HYDRA" || Vcheck == "LUXOR" || Vcheck == "MOGUL" || Vcheck == "NIMBUS" || Vcheck == "SWIFT" || Vcheck == "SWIFT2" || Vcheck == "TULA" || Vcheck == "VALKYRIE" || Vcheck == "LUXOR2")
                            {
                                SaveLocalcar("Hanger1", Vehicle6, "Slot6");

                            }
                            else
                            {
                                UI.Notify("Ron: you cannot store this vehicle in this slot or you cannot store this vehicle in this hanger");
                            }
                        }

                    }


                    if (item == Slot9)
                    {
                        if (Game.Player.Character.CurrentVehicle != null)
                        {
                            string Vcheck = Game.Player.Character.CurrentVehicle.DisplayName;
                            if (Vcheck == "AKULA" || Vcheck == "ANNIHLATOR" || Vcheck == "CARGOBOB" || Vcheck == "HUNTER" || Vcheck == "HYDRA" || Vcheck == "LUXOR" || Vcheck == "MOGUL" || Vcheck == "NIMBUS" || Vcheck == "SWIFT" || Vcheck == "SWIFT2" || Vcheck == "TULA" || Vcheck == "VALKYRIE" || Vcheck == "LUXOR2")
                            {
                                SaveLocalcar("Hanger1", Vehicle9, "Slot9");

                            }
                            else
                            {
                                UI.Notify("Ron: you cannot store this vehicle in this slot or you cannot store this vehicle in this hanger");
                            }
                        }

                    }


                    if (item == Slot11)
                    {
                        if (Game.Player.Character.CurrentVehicle != null)
                        {
                            string Vcheck = Game.Player.Character.CurrentVehicle.DisplayName;
                            if (Vcheck == "AKULA" || Vcheck == "ANNIHLATOR" || Vcheck == "CARGOBOB" || Vcheck == "HUNTER" || Vcheck == "HYDRA" || Vcheck == "LUXOR" || Vcheck == "MOGUL" || Vcheck == "NIMBUS" || Vcheck == "SWIFT" || Vcheck == "SWIFT2" || Vcheck == "TULA" || Vcheck == "VALKYRIE" || Vcheck == "LUXOR2")
                            {
                                SaveLocalcar("Hanger1", Vehicle11, "Slot11");

                            }
                            else
                            {
                                UI.Notify("Ron: you cannot store this vehicle in this slot or you cannot store this vehicle in this hanger");
                            }
                        }

                    }

            };


            // The six small slots share one identical whitelist. Adding a model means editing all
            // six conditions.
            Sm.OnItemSelect += (sender, item, index) =>
            {



            


                    if (item == Slot4)

                    {
                        if (Game.Player.Character.CurrentVehicle != null)
                        {
                            string Vcheck = Game.Player.Character.CurrentVehicle.DisplayName;
                            // The same whitelist is repeated in each small-slot branch, so a name
                            // must be added to every copy to be accepted in all small slots.
                            if (Vcheck == "ALPHAZ1" || Vcheck == "BESRA" || Vcheck == "BUZZARD" || Vcheck == "BUZZARD2" || Vcheck == "CUBAN800" || Vcheck == "DODO" || Vcheck == "DUSTER" || Vcheck == "FROGGER" || Vcheck == "HAVOK" || Vcheck == "HOWARD" || Vcheck == "STARLING" || Vcheck == "MALLARD" || Vcheck == "MAMMATUS" || Vcheck == "MAVERICK" || Vcheck == "NOKOTA" || Vcheck == "LAZER" || Vcheck == "ROGUE" || Vcheck == "PYRO" || Vcheck == "SEABREEZE" || Vcheck == "SEASPARROW" || Vcheck == "MICROLIGHT" || Vcheck == "MOLOTOK" || Vcheck == "MOLOTOK" || Vcheck == "VELUM" || Vcheck == "VESTRA")
                            {
                                SaveLocalcar("Hanger1", Vehicle4, "Slot4");

                            }
                            else
                            {
                                UI.Notify("Ron: you cannot store this vehicle in this slot or you cannot store this vehicle in this hanger");
                            }

                        }
                    }

                    if (item == Slot5)
                    {
                        if (Game.Player.Character.CurrentVehicle != null)
                        {
                            string Vcheck = Game.Player.Character.CurrentVehicle.DisplayName;
                            if (Vcheck == "ALPHAZ1" || Vcheck == "BESRA" || Vcheck == "BUZZARD" || Vcheck == "BUZZARD2" || Vcheck == "CUBAN800" || Vcheck == "DODO" || Vcheck == "DUSTER" || Vcheck == "FROGGER" || Vcheck == "HAVOK" || Vcheck == "HOWARD" || Vcheck == "STARLING" || Vcheck == "MALLARD" || Vcheck == "MAMMATUS" || Vcheck == "MAVERICK" || Vcheck == "NOKOTA" || Vcheck == "LAZER" || Vcheck == "ROGUE" || Vcheck == "PYRO" || Vcheck == "SEABREEZE" || Vcheck == "SEASPARROW" || Vcheck == "MICROLIGHT" || Vcheck == "MOLOTOK" || Vcheck == "MOLOTOK" || Vcheck == "VELUM" || Vcheck == "VESTRA")
                            {
                                SaveLocalcar("Hanger1", Vehicle5, "Slot5");

                            }
                            else
                            {
                                UI.Notify("Ron: you cannot store this vehicle in this slot or you cannot store this vehicle in this hanger");
                            }

                        }
                    }


                    if (item == Slot7)
                    {
                        if (Game.Player.Character.CurrentVehicle != null)
                        {
                            string Vcheck = Game.Player.Character.CurrentVehicle.DisplayName;
                            if (Vcheck == "ALPHAZ1" || Vcheck == "BESRA" || Vcheck == "BUZZARD" || Vcheck == "BUZZARD2" || Vcheck == "CUBAN800" || Vcheck == "DODO" || Vcheck == "DUSTER" || Vcheck == "FROGGER" || Vcheck == "HAVOK" || Vcheck == "HOWARD" || Vcheck == "STARLING" || Vcheck == "MALLARD" || Vcheck == "MAMMATUS" || Vcheck == "MAVERICK" || Vcheck == "NOKOTA" || Vcheck == "LAZER" || Vcheck == "ROGUE" || Vcheck == "PYRO" || Vcheck == "SEABREEZE" || Vcheck == "SEASPARROW" || Vcheck == "MICROLIGHT" || Vcheck == "MOLOTOK" || Vcheck == "MOLOTOK" || Vcheck == "VELUM" || Vcheck == "VESTRA")
                            {
                                SaveLocalcar("Hanger1", Vehicle7, "Slot7");

                            }
                            else
                            {
                                UI.Notify("Ron: you cannot store this vehicle in this slot or you cannot store this vehicle in this hanger");
                            }

                        }
                    }

                    if (item == Slot8)
                    {
                        if (Game.Player.Character.CurrentVehicle != null)
                        {
                            string Vcheck = Game.Player.Character.CurrentVehicle.DisplayName;
                            if (Vcheck == "ALPHAZ1" || Vcheck == "BESRA" || Vcheck == "BUZZARD" || Vcheck == "BUZZARD2" || Vcheck == "CUBAN800" || Vcheck == "DODO" || Vcheck == "DUSTER" || Vcheck == "FROGGER" || Vcheck == "HAVOK" || Vcheck == "HOWARD" || Vcheck == "STARLING" || Vcheck == "MALLARD" || Vcheck == "MAMMATUS" || Vcheck == "MAVERICK" || Vcheck == "NOKOTA" || Vcheck == "LAZER" || Vcheck == "ROGUE" || Vcheck == "PYRO" || Vcheck == "SEABREEZE" || Vcheck == "SEASPARROW" || Vcheck == "MICROLIGHT" || Vcheck == "MOLOTOK" || Vcheck == "MOLOTOK" || Vcheck == "VELUM" || Vcheck == "VESTRA")
                            {
                                SaveLocalcar("Hanger1", Vehicle8, "Slot8");

                            }
                            else
                            {
                                UI.Notify("Ron: you cannot store this vehicle in this slot or you cannot store this vehicle in this hanger");
                            }

                        }

                    }


                    if (item == Slot10)
                    {
                        if (Game.Player.Character.CurrentVehicle != null)
                        {
                            string Vcheck = Game.Player.Character.CurrentVehicle.DisplayName;
                            if (Vcheck == "ALPHAZ1" || Vcheck == "BESRA" || Vcheck == "BUZZARD" || Vcheck == "BUZZARD2" || Vcheck == "CUBAN800" || Vcheck == "DODO" || Vcheck == "DUSTER" || Vcheck == "FROGGER" || Vcheck == "HAVOK" || Vcheck == "HOWARD" || Vcheck == "STARLING" || Vcheck == "MALLARD" || Vcheck == "MAMMATUS" || Vcheck == "MAVERICK" || Vcheck == "NOKOTA" || Vcheck == "LAZER" || Vcheck == "ROGUE" || Vcheck == "PYRO" || Vcheck == "SEABREEZE" || Vcheck == "SEASPARROW" || Vcheck == "MICROLIGHT" || Vcheck == "MOLOTOK" || Vcheck == "MOLOTOK" || Vcheck == "VELUM" || Vcheck == "VESTRA")
                            {
                                SaveLocalcar("Hanger1", Vehicle10, "Slot10");

                            }
                            else
                            {
                                UI.Notify("Ron: you cannot store this vehicle in this slot or you cannot store this vehicle in this hanger");
                            }

                        }

                    }


                    if (item == Slot12)
                    {
                        if (Game.Player.Character.CurrentVehicle != null)
                        {
                            string Vcheck = Game.Player.Character.CurrentVehicle.DisplayName;
                            if (Vcheck == "ALPHAZ1" || Vcheck == "BESRA" || Vcheck == "BUZZARD" || Vcheck == "BUZZARD2" || Vcheck == "CUBAN800" || Vcheck == "DODO" || Vcheck == "DUSTER" || Vcheck == "FROGGER" || Vcheck == "HAVOK" || Vcheck == "HOWARD" || Vcheck == "STARLING" || Vcheck == "MALLARD" || Vcheck == "MAMMATUS" || Vcheck == "MAVERICK" || Vcheck == "NOKOTA" || Vcheck == "LAZER" || Vcheck == "ROGUE" || Vcheck == "PYRO" || Vcheck == "SEABREEZE" || Vcheck == "SEASPARROW" || Vcheck == "MICROLIGHT" || Vcheck == "MOLOTOK" || Vcheck == "MOLOTOK" || Vcheck == "VELUM" || Vcheck == "VESTRA")
                            {
                                SaveLocalcar("Hanger1", Vehicle12, "Slot12");

                            }
                            else
                            {
                                UI.Notify("Ron: you cannot store this vehicle in this slot or you cannot store this vehicle in this hanger");
                            }

                        }
                    }

            };

        }

        private void LoadVehicels()
        {
        }

        /// <summary>
        /// Called by the script host when the script is torn down. It removes the blip and deletes
        /// every spawned vehicle so none stay in the world after unloading.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (HangerBlip != null) HangerBlip.Remove();
                if (Vehicle1 != null)
                {
                    Vehicle1.Delete();
                }
                if (Vehicle2 != null)
                
                {
                    Vehicle2.Delete();
                }
                if (Vehicle3 != null)
                {
                    Vehicle3.Delete();
                }
                if (Vehicle4 != null)
                {
                    Vehicle4.Delete();
                }
                if (Vehicle5 != null)
                {
                    Vehicle5.Delete();
                }if (Vehicle5 != null)
                {
                    Vehicle5.Delete();
                }
                if (Vehicle6 != null)
                {
                    Vehicle6.Delete();
                }
                if (Vehicle7 != null)
                {
                    Vehicle7.Delete();
                }
                if (Vehicle8 != null)
                {
                    Vehicle8.Delete();
                }
                if (Vehicle9 != null)
                {
                    Vehicle9.Delete();
                }
                if (Vehicle10 != null)
                {
                    Vehicle10.Delete();
                }
                if (Vehicle11 != null)
                {
                    Vehicle11.Delete();
                }
                if (Vehicle12 != null)
                {
                    Vehicle12.Delete();
                }


                if (Car1 != null)
                {
                    Car1.Delete();
                }

                if (Car2 != null)
                {
                    Car2.Delete();
                }

                if (Car3 != null)
                {
                    Car3.Delete();
                }

                if(Car4 != null)
                {
                    Car4.Delete();
                }

            }
        }



        /// <summary>
        /// Shows a one-frame help box from a literal string by building a "STRING" text component
        /// and displaying it. Callers must repeat the call on every tick to keep the prompt
        /// visible, which is why OnTick issues prompts on each pass.
        /// </summary>
        private void DisplayHelpTextThisFrame(string text)
        {
            Function.Call(Hash._SET_TEXT_COMPONENT_FORMAT, "STRING");
            Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, text);
            Function.Call(Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL, 0, 0, 1, -1);
        }



        /// <summary>
        /// Re-saves one of the four extra cars to its named file in the Garage1 folder under path2.
        /// For example, "RapidGT" gives …Garage//Garage1//RapidGT.ini.
        /// </summary>
        public void SaveCarInSlot(string Slot)
        {
            SC.LoadIniFile(path2 + "Garage1//"+ Slot +".ini");
            SC.SaveWithoutDelete();
            UI.Notify("Ron: Vehicle Saved!");
        }

        /// <summary>
        /// Re-saves a hangar slot vehicle to SlotN.ini under the folder in GarageNum, which
        /// CreateCars set when it spawned that vehicle.
        /// </summary>
        public void SaveCurrentVehicleInSlot(string Slot)
        {
           
            SC.LoadIniFile(path + GarageNum +"//"+ Slot + ".ini");
            SC.SaveWithoutDelete();
            UI.Notify("Ron: Vehicle Saved!");

        }

        

        /// <summary>
        /// Runs every tick. It processes the three menu pools, draws markers by distance, and shows
        /// prompts. Several prompt checks can match in the same tick; each one calls
        /// DisplayHelpTextThisFrame in turn, so for example standing at Entry in a vehicle reaches
        /// both the enter prompt and the save prompt.
        /// </summary>
        private void OnTick(object sender, EventArgs e)
        {

            // ProcessMenus must run every tick for any of the menus to be drawn and to react to
            // input.
            if (modMenuPool != null)
            {
                modMenuPool.ProcessMenus();
            }
            if (modMenuPool2 != null)
            {
                modMenuPool2.ProcessMenus();
            }


            if (CarMenuPool != null)
            {
                CarMenuPool.ProcessMenus();
            }




            // Markers are drawn only within 100 units to limit drawing to when the player is near.
            // The Exit check also covers CarMarker.
            if (World.GetDistance(Game.Player.Character.Position, Exit) < 100)
            {
                World.DrawMarker(MarkerType.VerticalCylinder, Exit, Vector3.Zero, Vector3.Zero, new Vector3(3.0f, 3.0f, 1f), Color.Red);
                World.DrawMarker(MarkerType.VerticalCylinder, CarMarker, Vector3.Zero, Vector3.Zero, new Vector3(1.0f, 1.0f, 1f), Color.Red);

            }

            if (World.GetDistance(Game.Player.Character.Position, Entry) < 100)
            {
                World.DrawMarker(MarkerType.VerticalCylinder, Entry, Vector3.Zero, Vector3.Zero, new Vector3(3.0f, 3.0f, 1f), Color.Red);
                
            }






            if (World.GetDistance(Game.Player.Character.Position, ExitMarker) < 2.0)
            {
                DisplayHelpTextThisFrame("Press Q to exit the garage");

            }

            if (World.GetDistance(Game.Player.Character.Position, RemoveMarker) < 2.0)
            {
                DisplayHelpTextThisFrame("Press E to Remove a vehicle");

            }







            if (World.GetDistance(Game.Player.Character.Position, Entry) < 2.0)
            {

                // These two tests cover levels 0 and 1 or more. For example, after buying,
                // purchaselvl becomes 1 and the prompt switches to "Enter".
                if (purchaselvl == 0)
                {
                    DisplayHelpTextThisFrame("Press E to  purchase Hanger : $3,750,000");

                }if (!(purchaselvl < 1))
                {
                    DisplayHelpTextThisFrame("Press E to Enter Hanger");
                }




            }

            // Within 40 units while in a vehicle, this prompt matches the E toggle of mainMenu in
            // OnKeyDown.
            if (World.GetDistance(Game.Player.Character.Position, Entry) < 40)
            {
                if (Game.Player.Character.CurrentVehicle != null)
                {
                    DisplayHelpTextThisFrame("Press E to Save this vehicle into the Hanger");

                }
                    


            }

            if (World.GetDistance(Game.Player.Character.Position, Exit) < 2.0)
            {
                DisplayHelpTextThisFrame("Press E to Exit Hanger");

            }
            // Drawn on every tick regardless of where the player is.
            World.DrawMarker(MarkerType.VerticalCylinder, RemoveMarker, Vector3.Zero, Vector3.Zero, new Vector3(1.0f, 1.0f, 1f), Color.Red);


            // While the player sits in any spawned slot vehicle or extra car, this prompt shows
            // the E take-out and Q save actions handled in OnKeyDown.
            if (Game.Player.Character.CurrentVehicle != null)
            {

                Vehicle V = Game.Player.Character.CurrentVehicle;


                if (Vehicle1 != null)
                {
                    if (V == Vehicle1)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");

                    }
                }
                if (Vehicle2 != null)
                {
                    if (V == Vehicle2)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");

                    }
                }
                if (Vehicle3 != null)
                {
                    if (V == Vehicle3)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");

                    }
                }
                if (Vehicle4 != null)
                {
                    if (V == Vehicle4)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");

                    }
                }
                if (Vehicle5 != null)
                {
                    if (V == Vehicle5)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");

                    }
                }
                if (Vehicle6 != null)
                {
                    if (V == Vehicle6)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");

                    }
                }
                if (Vehicle7 != null)
                {
                    if (V == Vehicle7)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");

                    }
                }
                if (Vehicle8 != null)
                {
                    if (V == Vehicle8)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");

                    }
                }
                if (Vehicle9 != null)
                {
                    if (V == Vehicle9)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");

                    }
                }
                if (Vehicle10 != null)
                {
                    if (V == Vehicle10)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");

                    }
                }
                if (Vehicle11 != null)
                {
                    if (V == Vehicle11)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");

                    }
                }
                if (Vehicle12 != null)
                {
                    if (V == Vehicle12)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");

                    }
                }

                if (Car1 != null)
                {
                    
                    if (V == Car1)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");
                    }
                }

                if (Car2 != null)
                {
                    if (V == Car2)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");
                    }
                }

                if (Car3 != null)
                {
                    if (V == Car3)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");
                    }
                }

                if (Car4 != null)
                {
                    if (V == Car4)
                    {
                        DisplayHelpTextThisFrame("Press E to use this vehicle or press Q to Save");
                    }
                }




            }


        }

        /// <summary>
        /// Takes the player's current vehicle out of the hangar. It moves the vehicle to a fixed
        /// outdoor point, seats the player as driver and deletes the other spawned vehicles with
        /// DestoryCars. Callers null the matching slot field first, so DestoryCars does not delete
        /// the vehicle being taken out.
        /// </summary>
        public void LoadCarinToRealWorld(Vehicle V)

        {
            


                // The vehicle comes from the player's current vehicle, not from the argument, so
                // it works even though callers pass the field after setting it to null.
                Vehicle C1 = Game.Player.Character.CurrentVehicle;
                C1.Position = new Vector3(-979.49f, -3340.52f, 14.0f);
                Game.Player.Character.SetIntoVehicle(C1, VehicleSeat.Driver);
                // Runs after the move, so every other interior vehicle is deleted and only C1
                // remains.
                DestoryCars();
                // CreateCars spawns vehicles undriveable; this makes the taken-out one driveable
                // again.
                C1.IsDriveable = true;

                
                // Stored so a later entry on foot, or storing a different vehicle, deletes it.
                SaveVehicle = C1;
                SaveVehicle.IsDriveable = true;
                // CreateCars makes slot vehicles invincible; this clears it and Repair restores
                // full condition for outdoor use.
                SaveVehicle.IsInvincible = false;
                SaveVehicle.Repair();

            
        }

        /// <summary>
        /// Handles E and Q by distance checks. The blocks are independent ifs, so one key press can
        /// trigger several of them. For example, E at Entry in an owned hangar while in a vehicle
        /// runs both the door block and the 40-unit menu toggle below.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {



            // Entry is checked first; the Exit block below is an else-if, so it only runs when the
            // player is not at Entry.
            if (World.GetDistance(Game.Player.Character.Position, Entry) < 2.0)
            {




                if (e.KeyCode == Keys.E)
                {

                    // Level 0 at the door means a purchase. With $4,000,000 the player pays
                    // $3,750,000, keeps $250,000, and purchaselvl is saved as 1. Entering needs a
                    // second press, since this branch and the enter branch are exclusive.
                    if(purchaselvl == 0)
                    {
                        // Exactly $3,750,000 passes the "not less than" test. Short funds do
                        // nothing and show no message.
                        if (!(Game.Player.Money < 3750000))
                        {

                            Game.Player.Money -= 3750000;
                            purchaselvl = 1;
                            // Unlike the car purchases, Main.ini is not reloaded first; the level
                            // is written into the Config loaded earlier.
                            Config.SetValue<int>("Setup", "BuisnessLevel", purchaselvl);
                            Config.Save();
                            

                        }

                    }else if (!(purchaselvl < 1)) { 

                        // On foot, E enters the hangar. In a vehicle, E at the door opens the
                        // storage menu instead, through the 40-unit block below.
                        if (Game.Player.Character.CurrentVehicle == null)
                        {

                            // Clears any old vehicles before CreateCars respawns the slots for
                            // "Hanger1", so none are duplicated.
                            DestoryCars();
                            CH.LoadInterior();
                            CreateCars("Hanger1");

                            // The fade wraps only the teleport; LoadInterior and CreateCars run
                            // before the screen goes dark.
                            Game.FadeScreenOut(300);

                            Game.Player.Character.Position = Exit;

                            Game.FadeScreenIn(900);

                            // Deletes the vehicle last taken out, so only one taken-out vehicle
                            // exists per visit.
                            if (SaveVehicle != null)
                            {
                                SaveVehicle.Delete();
                            }


                        }
                        else
                        {
                            if (Game.Player.Character.CurrentVehicle != null)
                            {
                                // Toggled once, by the 40-unit block below.

                            }
                            else
                            {
                                mainMenu.Visible = false;
                            }



                        }
                        

                        // Runs for both on-foot and in-vehicle presses while the hangar is owned.
                        // It clears the invincibility CreateCars just gave the slot vehicles;
                        // Car1–Car4 are not included.
                        if (Vehicle1 != null)
                        {
                            Vehicle1.IsInvincible = false;
                        }

                        if (Vehicle2 != null)
                        {
                            Vehicle2.IsInvincible = false;
                        }
                        if (Vehicle3 != null)
                        {
                            Vehicle3.IsInvincible = false;
                        }
                        if (Vehicle4 != null)
                        {
                            Vehicle4.IsInvincible = false;
                        }
                        if (Vehicle5 != null)
                        {
                            Vehicle5.IsInvincible = false;
                        }
                        if (Vehicle6 != null)
                        {
                            Vehicle6.IsInvincible = false;
                        }
                        if (Vehicle7 != null)
                        {
                            Vehicle7.IsInvincible = false;
                        }
                        if (Vehicle8 != null)
                        {
                            Vehicle8.IsInvincible = false;
                        }
                        if (Vehicle9 != null)
                        {
                            Vehicle9.IsInvincible = false;
                        }
                        if (Vehicle10 != null)
                        {
                            Vehicle10.IsInvincible = false;
                        }
                        if (Vehicle11 != null)
                        {
                            Vehicle11.IsInvincible = false;
                        }
                        if (Vehicle12 != null)
                        {
                            Vehicle12.IsInvincible = false;
                        }

                    }
                }
            }

            else if (World.GetDistance(Game.Player.Character.Position, Exit) < 2.0)
            {
                // Leaving deletes every spawned vehicle before the teleport, so the interior is
                // empty until the next entry rebuilds it.
                if (e.KeyCode == Keys.E)
                {

                    Game.FadeScreenOut(300);
                    DestoryCars();
                    Game.Player.Character.Position = Entry;
                    // Hiding mainMenu stops the storage menu opened near Entry from staying open
                    // after arrival there.
                    mainMenu.Visible = false;


                    Game.FadeScreenIn(300);
                    
                    mainMenu.Visible = false;
                    

                }
            }



            // Toggles the storage menu for a player in a vehicle within 40 units of the door. This
            // is the only way the Garage Options slots are reached with a vehicle to store.
            if (e.KeyCode == Keys.E)
            {
                if (World.GetDistance(Game.Player.Character.Position, Entry) < 40)
                {

                    if (Game.Player.Character.CurrentVehicle != null)
                    {
                        mainMenu.Visible = !mainMenu.Visible;

                    }

                }
            }


            if (e.KeyCode == Keys.E)
            {
                if (World.GetDistance(Game.Player.Character.Position, MenuMarker) < 2.0)
                {
                    mainMenu.Visible = !mainMenu.Visible;
                }

            }

            // Opens the remove menu. Its root is in modMenuPool2, while the slot list below it is
            // processed through modMenuPool.
            if (e.KeyCode == Keys.E)
            {
                if (World.GetDistance(Game.Player.Character.Position, RemoveMarker) < 2.0)
                {
                    mainMenu2.Visible = !mainMenu2.Visible;
                }

            }


            if (e.KeyCode == Keys.E)
            {
                if (World.GetDistance(Game.Player.Character.Position, CarMarker) < 2.0)
                {
                    CarMenu.Visible = !CarMenu.Visible;
                    
                }


            }







            // Taking a vehicle out works for any spawned slot vehicle or extra car the player is
            // sitting in, anywhere in the world.
            if (e.KeyCode == Keys.E)
            {

                if (Game.Player.Character.CurrentVehicle != null)
                {

                    Vehicle V = Game.Player.Character.CurrentVehicle;
             

                    if (Vehicle1 != null)
                    {
                        if (V == Vehicle1)
                        {

                            // The field is cleared before LoadCarinToRealWorld so its DestoryCars
                            // call skips this vehicle and deletes only the others.
                            Vehicle1 = null;
                            LoadCarinToRealWorld(Vehicle1);

                            // Shown once on this press; it disappears the next frame unless OnTick
                            // repeats it.
                            DisplayHelpTextThisFrame("Press E to use this vehicle");

                        }
                    }
                    if (Vehicle2 != null)
                    {
                        if (V == Vehicle2)
                        {

                            
                            Vehicle2 = null;
                            LoadCarinToRealWorld(Vehicle2);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");


                        }
                    }
                    if (Vehicle3 != null)
                    {
                        if (V == Vehicle3)
                        {

                            Vehicle3 = null;
                            LoadCarinToRealWorld(Vehicle3);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");


                        }
                    }
                    if (Vehicle4 != null)
                    {
                        if (V == Vehicle4)
                        {

                            Vehicle4 = null;
                            LoadCarinToRealWorld(Vehicle4);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");


                        }
                    }
                    if (Vehicle5 != null)
                    {
                        if (V == Vehicle5)
                        {

                            Vehicle5 = null;
                            LoadCarinToRealWorld(Vehicle5);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");


                        }
                    }
                    if (Vehicle6 != null)
                    {
                        if (V == Vehicle6)
                        {

                            Vehicle6 = null;
                            LoadCarinToRealWorld(Vehicle6);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");


                        }
                    }
                    if (Vehicle7 != null)
                    {
                        if (V == Vehicle7)
                        {

                            Vehicle7 = null;
                            LoadCarinToRealWorld(Vehicle7);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");
                            
                        }
                    }
                    if (Vehicle8 != null)
                    {
                        if (V == Vehicle8)
                        {

                            Vehicle8 = null;
                            LoadCarinToRealWorld(Vehicle8);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");


                        }
                    }
                    if (Vehicle9 != null)
                    {
                        if (V == Vehicle9)
                        {

                            Vehicle9 = null;
                            LoadCarinToRealWorld(Vehicle9);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");


                        }
                    }
                    if (Vehicle10 != null)
                    {
                        if (V == Vehicle10)
                        {

                            Vehicle10 = null;
                            LoadCarinToRealWorld(Vehicle10);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");


                        }
                    }
                    if (Vehicle11 != null)
                    {
                        if (V == Vehicle11)
                        {

                            Vehicle11 = null;
                            LoadCarinToRealWorld(Vehicle11);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");


                        }
                    }
                    if (Vehicle12 != null)
                    {
                        if (V == Vehicle12)
                        {

                            Vehicle12 = null;
                            LoadCarinToRealWorld(Vehicle12);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");


                        }
                    }





                    // Same pattern for the extra cars: clearing Car1 keeps DestoryCars from
                    // deleting the car being driven out.
                    if (Car1 != null)
                    {
                        if(V == Car1)
                        {

                            Car1 = null;
                            LoadCarinToRealWorld(Car1);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");

                        }
                    }


                    if (Car2 != null)
                    {
                        if (V == Car2)
                        {


                            Car2 = null;
                            LoadCarinToRealWorld(Car2);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");

                        }
                    }


                    if (Car3 != null)
                    {
                        if (V == Car3)
                        {


                            Car3 = null;
                            LoadCarinToRealWorld(Car3);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");

                        }
                    }


                    if (Car4 != null)
                    {
                        if (V == Car4)
                        {


                            Car4 = null;
                            LoadCarinToRealWorld(Car4);
                            DisplayHelpTextThisFrame("Press E to use this vehicle");

                        }
                    }
                }
            }


            // Q while sitting in a spawned vehicle re-saves it to its own file. Slot vehicles go
            // to SlotN.ini under GarageNum; extra cars go to their named files in Garage1.
            if (e.KeyCode == Keys.Q)
            {

                if (Game.Player.Character.CurrentVehicle != null)
                {


                    Vehicle V = Game.Player.Character.CurrentVehicle;
                    if (Vehicle1 != null)
                    {
                        if (V == Vehicle1)
                        {

                           
                           // The vehicle stays where it is; only its slot file is rewritten.
                           SaveCurrentVehicleInSlot("Slot1");

                        

                        }
                    }
                    if (Vehicle2 != null)
                    {
                        if (V == Vehicle2)
                        {

                            SaveCurrentVehicleInSlot("Slot2");


                        }
                    }
                    if (Vehicle3 != null)
                    {
                        if (V == Vehicle3)
                        {

                            
                            SaveCurrentVehicleInSlot("Slot3");

                        }
                    }
                    if (Vehicle4 != null)
                    {
                        if (V == Vehicle4)
                        {


                            SaveCurrentVehicleInSlot("Slot4");
                            

                        }
                    }
                    if (Vehicle5 != null)
                    {
                        if (V == Vehicle5)
                        {

                            SaveCurrentVehicleInSlot("Slot5");


                        }
                    }
                    if (Vehicle6 != null)
                    {
                        if (V == Vehicle6)
                        {

                            
                            SaveCurrentVehicleInSlot("Slot6");

                        }
                    }
                    if (Vehicle7 != null)
                    {
                        if (V == Vehicle7)
                        {

                            SaveCurrentVehicleInSlot("Slot7");

                        }
                    }
                    if (Vehicle8 != null)
                    {
                        if (V == Vehicle8)
                        {

                            SaveCurrentVehicleInSlot("Slot8");

                        }
                    }
                    if (Vehicle9 != null)
                    {
                        if (V == Vehicle9)
                        {

                            SaveCurrentVehicleInSlot("Slot9");

                        }
                    }
                    if (Vehicle10 != null)
                    {
                        if (V == Vehicle10)
                        {

                         
                            SaveCurrentVehicleInSlot("Slot10");

                        }
                    }
                    if (Vehicle11 != null)
                    {
                        if (V == Vehicle11)
                        {

                            
                            SaveCurrentVehicleInSlot("Slot11");

                        }
                    }
                    if (Vehicle12 != null)
                    {
                        if (V == Vehicle12)
                        {


                            SaveCurrentVehicleInSlot("Slot12");


                        }
                    }



                    if (Car1 != null)
                    {
                        if(V == Car1)
                        {

                            // Car1 to Car4 map to the file names Cyclone, RapidGT, Retinue and
                            // Visione, the same files CreateCars reads them from.
                            SaveCarInSlot("Cyclone");
                        }
                    }

                    if(Car2 != null)
                    {
                        if(V == Car2)
                        {
                            SaveCarInSlot("RapidGT");
                        }
                    }

                    if(Car3 != null)
                    {
                        if(V == Car3)
                        {
                            SaveCarInSlot("Retinue");
                        }
                    }

                    if(Car4 != null)
                    {
                        if(V == Car4)
                        {
                            SaveCarInSlot("Visione");
                        }

                    }



                }

                }




            if (e.KeyCode == Keys.Q)
            {
                if (World.GetDistance(Game.Player.Character.Position, ExitMarker) < 2.0)
                {
                    // Wait pauses this script for 300 ms before the vehicles are removed and the
                    // player is moved.
                    Wait(300);
                    // Clears the interior vehicles before leaving through this marker, as the E
                    // exit does.
                    DestoryCars();
                    Game.Player.Character.Position = EntryMarker;
                }
            }


            if (e.KeyCode == Keys.Q)
            {
                if (World.GetDistance(Game.Player.Character.Position, ExitMarker2) < 2.0)
                {
                    Wait(300);
                    DestoryCars();
                    // Moves the player to MenuMarker.
                    Game.Player.Character.Position = MenuMarker;




                }
            }





        }

        /// <summary>
        /// Deletes every spawned slot vehicle and extra car that is set. The fields keep their
        /// references afterwards; CreateCars replaces only those whose slot file holds a vehicle.
        /// </summary>
        public void DestoryCars()

        {

            if (Vehicle1 != null)
            {
                Vehicle1.Delete();
            }
            if (Vehicle2 != null)

            {
                Vehicle2.Delete();
            }
            if (Vehicle3 != null)
            {
                Vehicle3.Delete();
            }
            if (Vehicle4 != null)
            {
                Vehicle4.Delete();
            }
            if (Vehicle5 != null)
            {
                Vehicle5.Delete();
            }
            if (Vehicle5 != null)
            {
                Vehicle5.Delete();
            }
            if (Vehicle6 != null)
            {
                Vehicle6.Delete();
            }
            if (Vehicle7 != null)
            {
                Vehicle7.Delete();
            }
            if (Vehicle8 != null)
            {
                Vehicle8.Delete();
            }
            if (Vehicle9 != null)
            {
                Vehicle9.Delete();
            }
            if (Vehicle10 != null)
            {
                Vehicle10.Delete();
            }
            if (Vehicle11 != null)
            {
                Vehicle11.Delete();
            }
            if (Vehicle12 != null)
            {
                Vehicle12.Delete();
            }


            if (Car1 != null)
            {
                Car1.Delete();
            }

            if (Car2 != null)
            {
                Car2.Delete();
            }

            if (Car3 != null)
            {
                Car3.Delete();
            }

            if (Car4 != null)
            {
                Car4.Delete();
            }

        }




        /// <summary>
        /// Rebuilds the interior from files. It first calls CheckCar on all twelve slot files of
        /// the given hangar folder and on the four Garage1 car files. It then spawns each one whose
        /// result is not the literal "null", each at its fixed point with a fixed heading and
        /// undriveable. Finally it makes slot vehicles invincible and records the folder in
        /// GarageNum.
        /// </summary>
        public void CreateCars(string Garage)
        {

            SC.LoadIniFile(path + Garage + "//Slot1.ini");
            // A slot is empty when CheckCar returns the text "null", not a null reference; every
            // spawn test below compares against that string.
            string Car1N = SC.CheckCar(path + Garage + "//Slot1.ini");

            SC.LoadIniFile(path + Garage + "//Slot2.ini");
            string Car2N = SC.CheckCar(path + Garage + "//Slot2.ini");

            SC.LoadIniFile(path + Garage + "//Slot3.ini");
            string Car3N = SC.CheckCar(path + Garage + "//Slot3.ini");

            SC.LoadIniFile(path + Garage + "//Slot4.ini");
            string Car4N = SC.CheckCar(path + Garage + "//Slot4.ini");

            SC.LoadIniFile(path + Garage + "//Slot5.ini");
            string Car5N = SC.CheckCar(path + Garage + "//Slot5.ini");

            SC.LoadIniFile(path + Garage + "//Slot6.ini");
            string Car6N = SC.CheckCar(path + Garage + "//Slot6.ini");

            SC.LoadIniFile(path + Garage + "//Slot7.ini");
            string Car7N = SC.CheckCar(path + Garage + "//Slot7.ini");

            SC.LoadIniFile(path + Garage + "//Slot8.ini");
            string Car8N = SC.CheckCar(path + Garage + "//Slot8.ini");

            SC.LoadIniFile(path + Garage + "//Slot9.ini");
            string Car9N = SC.CheckCar(path + Garage + "//Slot9.ini");

            SC.LoadIniFile(path + Garage + "//Slot10.ini");
            string Car10N = SC.CheckCar(path + Garage + "//Slot10.ini");

            SC.LoadIniFile(path + Garage + "//Slot11.ini");
            string Car11N = SC.CheckCar(path + Garage + "//Slot11.ini");

            SC.LoadIniFile(path + Garage + "//Slot12.ini");
            string Car12N = SC.CheckCar(path + Garage + "//Slot12.ini");



            // The extra cars always come from Garage1 under path2, independent of the Garage
            // argument.
            SC.LoadIniFile(path2 + "Garage1//Cyclone.ini");
            string Car13N = SC.CheckCar(path2 + "Garage1//Cyclone.ini");

            SC.LoadIniFile(path2 + "Garage1//RapidGT.ini");
            string Car14N = SC.CheckCar(path2 + "Garage1//RapidGT.ini");

            SC.LoadIniFile(path2 + "Garage1//Retinue.ini");
            string Car15N = SC.CheckCar(path2 + "Garage1//Retinue.ini");

            SC.LoadIniFile(path2 + "Garage1//Visione.ini");
            string Car16N = SC.CheckCar(path2 + "Garage1//Visione.ini");



            // Slots 2 and 3 are spawned before slot 1 so that a VOLATOL in slot 1 can delete them
            // afterwards.
            if (Car2N != "null")
            {
                // LoadIniFile is called again for this slot before VehicleName is read, because
                // the last file passed to LoadIniFile in the first pass was Visione.ini.
                SC.LoadIniFile(path + Garage + "//Slot2.ini");
                var Model = SC.VehicleName;
                // Headings are fixed per slot (0, 45, -45 or 180 degrees) so each vehicle faces
                // its bay.
                Vehicle2 = World.CreateVehicle(Model, Vehicle2Loc, -45.00f);
                SC.Load(Vehicle2);
                // Undriveable until taken out; LoadCarinToRealWorld sets IsDriveable back to true.
                Vehicle2.IsDriveable = false;
            }

            if (Car3N != "null")
            {
                SC.LoadIniFile(path + Garage + "//Slot3.ini");
                var Model = SC.VehicleName;
                Vehicle3 = World.CreateVehicle(Model, Vehicle3Loc, 45.00f);
                SC.Load(Vehicle3);
                Vehicle3.IsDriveable = false;
            }


            if (Car1N != "null")
            {
                SC.LoadIniFile(path + Garage + "//Slot1.ini");
                string Model = SC.VehicleName;
                // When slot 1 holds this model, slots 2 and 3 are emptied in the world, though
                // their files stay unchanged. The fields still reference the deleted vehicles.
                if (Model == "VOLATOL")
                {
                    if (Vehicle2 != null) Vehicle2.Delete();
                    if (Vehicle3 != null) Vehicle3.Delete();


                }
                Vehicle1 = World.CreateVehicle(Model, Vehicle1Loc, 0.00f);
                SC.Load(Vehicle1);
                Vehicle1.IsDriveable = false;
            }





            if (Car4N != "null")
            {
                SC.LoadIniFile(path + Garage + "//Slot4.ini");
                var Model = SC.VehicleName;
                Vehicle4 = World.CreateVehicle(Model, Vehicle4Loc, -45.00f);
                SC.Load(Vehicle4);
                Vehicle4.IsDriveable = false;
            }


            if (Car5N != "null")
            {
                SC.LoadIniFile(path + Garage + "//Slot5.ini");
                var Model = SC.VehicleName;
                Vehicle5 = World.CreateVehicle(Model, Vehicle5Loc, 45.00f);
                SC.Load(Vehicle5);
                Vehicle5.IsDriveable = false;
            }


            if (Car6N != "null")
            {
                SC.LoadIniFile(path + Garage + "//Slot6.ini");
                var Model = SC.VehicleName;
                Vehicle6 = World.CreateVehicle(Model, Vehicle6Loc, 0.00f);
                SC.Load(Vehicle6);
                Vehicle6.IsDriveable = false;
            }


            if (Car7N != "null")
            {
                SC.LoadIniFile(path + Garage + "//Slot7.ini");
                var Model = SC.VehicleName;
                Vehicle7 = World.CreateVehicle(Model, Vehicle7Loc, -45.00f);
                SC.Load(Vehicle7);
                Vehicle7.IsDriveable = false;
            }


            if (Car8N != "null")
            {
                SC.LoadIniFile(path + Garage + "//Slot8.ini");
                var Model = SC.VehicleName;
                Vehicle8 = World.CreateVehicle(Model, Vehicle8Loc, 45.00f);
                SC.Load(Vehicle8);
                Vehicle8.IsDriveable = false;
            }


            if (Car9N != "null")
            {
                SC.LoadIniFile(path + Garage + "//Slot9.ini");
                var Model = SC.VehicleName;
                Vehicle9 = World.CreateVehicle(Model, Vehicle9Loc, 0.00f);
                SC.Load(Vehicle9);
                Vehicle9.IsDriveable = false;
            }


            if (Car10N != "null")
            {
                SC.LoadIniFile(path + Garage + "//Slot10.ini");
                var Model = SC.VehicleName;
                Vehicle10 = World.CreateVehicle(Model, Vehicle10Loc, 45.00f);
                SC.Load(Vehicle10);
                Vehicle10.IsDriveable = false;
            }


            if (Car11N != "null")
            {
                SC.LoadIniFile(path + Garage + "//Slot11.ini");
                var Model = SC.VehicleName;
                Vehicle11 = World.CreateVehicle(Model, Vehicle11Loc, -45.00f);
                SC.Load(Vehicle11);
                Vehicle11.IsDriveable = false;
            }


            if (Car12N != "null")
            {
                SC.LoadIniFile(path + Garage + "//Slot12.ini");
                var Model = SC.VehicleName;
                Vehicle12 = World.CreateVehicle(Model, Vehicle12Loc, 0.00f);
                SC.Load(Vehicle12);
                Vehicle12.IsDriveable = false;
            }



            if (Car13N != "null")
            {
                // A car needs both a non-"null" file and its bought flag at 1. For example, a
                // Cyclone.ini naming a vehicle is ignored while CycloneBought is 0.
                if (CycloneBought == 1)
                {
                    SC.LoadIniFile(path2 + "Garage1//Cyclone.ini");
                    var Model = SC.VehicleName;
                    // All four extra cars face 180 degrees in their row along CarMarker's side.
                    Car1 = World.CreateVehicle(Model, Car1Loc, 180.00f);
                    SC.Load(Car1);
                    Car1.IsDriveable = false;
                }
            }

            if (Car14N != "null")
            {
                if (RapidGTBought == 1)
                {
                    SC.LoadIniFile(path2 + "Garage1//RapidGT.ini");
                    var Model = SC.VehicleName;
                    Car2 = World.CreateVehicle(Model, Car2Loc, 180.00f);
                    SC.Load(Car2);
                    Car2.IsDriveable = false;
                }
            }

            if (Car15N != "null")
            {
                if (RetinueBought == 1)
                {
                    SC.LoadIniFile(path2 + "Garage1//Retinue.ini");
                    var Model = SC.VehicleName;
                    Car3 = World.CreateVehicle(Model, Car3Loc, 180.00f);
                    SC.Load(Car3);
                    Car3.IsDriveable = false;
                }
            }

            if (Car16N != "null")
            {
                if (VisioneBought == 1)
                {
                    SC.LoadIniFile(path2 + "Garage1//Visione.ini");
                    var Model = SC.VehicleName;
                    Car4 = World.CreateVehicle(Model, Car4Loc, 180.00f);
                    SC.Load(Car4);
                    Car4.IsDriveable = false;
                }
            }






            // Only slot vehicles are made invincible; the extra cars keep default damage. Entering
            // the hangar on foot clears this again right after spawning.
            if (Vehicle1 != null)
            {
                Vehicle1.IsInvincible = true;
            }

            if (Vehicle2 != null)
            {
                Vehicle2.IsInvincible = true;
            }
            if (Vehicle3 != null)
            {
                Vehicle3.IsInvincible = true;
            }
            if (Vehicle4 != null)
            {
                Vehicle4.IsInvincible = true;
            }
            if (Vehicle5 != null)
            {
                Vehicle5.IsInvincible = true;
            }
            if (Vehicle6 != null)
            {
                Vehicle6.IsInvincible = true;
            }
            if (Vehicle7 != null)
            {
                Vehicle7.IsInvincible = true;
            }
            if (Vehicle8 != null)
            {
                Vehicle8.IsInvincible = true;
            }
            if (Vehicle9 != null)
            {
                Vehicle9.IsInvincible = true;
            }
            if (Vehicle10 != null)
            {
                Vehicle10.IsInvincible = true;
            }
            if (Vehicle11 != null)
            {
                Vehicle11.IsInvincible = true;
            }
            if (Vehicle12 != null)
            {
                Vehicle12.IsInvincible = true;
            }


            // Set last, so Q saves and removals afterwards target the folder these vehicles were
            // loaded from.
            GarageNum = Garage;
        }

       

    }
}
