/*
 * Checks the hangar through a Session: buying it at its door blip, entering and leaving the
 * interior, and storing, taking out, saving and removing vehicles. Stored vehicles live in
 * per-slot ini files under Hanger/Hanger1, and entering the hangar spawns them at fixed spots.
 * Leaving or quitting deletes them again. Bought extra cars are flagged in Main.ini and spawn on
 * the next entry. Outcomes are read from host lines, the world dump, the player's money and the
 * saved files.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace SmugglersRunBusiness.Tests
{
    public class HangarTests
    {
        /// <summary>
        /// Door is the hangar entrance. ExitSpot is where entering puts the player inside, and
        /// pressing E there leaves. Slot2 is the saved-vehicle file for medium slot 2.
        /// </summary>
        private const string Door = "at -1146.24 -3409.77 13";
        private const string ExitSpot = "at -1266.63 -2961.43 -49.5";
        private const string Slot2 = "Hanger/Hanger1/Slot2.ini";

        /// <summary>An owned hangar with a HYDRA stored in slot 2.</summary>
        private static Session Owned(string ini = "Setup/BuisnessLevel=1")
        {
            // Always writes level 1 and then the given value, so the default argument only repeats
            // it. The slot file is written after start-up yet still spawns on entry, so slot files
            // are read when the hangar is entered.
            var s = new Session("Setup/BuisnessLevel=1", ini);
            Directory.CreateDirectory(Session.Data + "Hanger/Hanger1");
            File.WriteAllText(Session.Data + Slot2, "[Vehicle]\nVehicleName=HYDRA\nPrimaryColor=1\nSecondaryColor=2\n");
            return s;
        }

        private static string Player(Session s)
        {
            // Returns the player's line from the world dump, which begins with the position.
            return s.Play("world").First(l => l.StartsWith("player"));
        }

        [Fact]
        public void BuyTheHangarAtItsBlip()
        {
            using (var s = new Session())
            {
                // The door blip exists from start-up even before the hangar is owned. At 3749999
                // the purchase is refused; exactly 3750000 buys it, leaves 0 and switches the
                // prompt to entering.
                Assert.Contains("blip 1 created: Smuggler's Run Business at (-1146.24, -3409.77, 13)", s.Host.Lines);
                Assert.Contains("help: Press E to  purchase Hanger : $3,750,000", s.Play("money 3749999", Door, "key E"));
                Assert.Equal("0", s.Read("Main.ini", "Setup", "BuisnessLevel"));
                Assert.Contains("help: Press E to Enter Hanger", s.Play("money 3750000", "key E"));
                Assert.Equal(0, GTA.Game.Player.Money);
                Assert.Equal("1", s.Read("Main.ini", "Setup", "BuisnessLevel"));
            }
        }

        [Fact]
        public void EnterAndLeaveTheHangar()
        {
            using (var s = Owned())
            {
                // Entering enables set_floor_1 when no design is saved, spawns the HYDRA from slot
                // 2 and moves the player to ExitSpot.
                var shown = s.Play(Door, "key E");
                Assert.Contains("interior 260353: enable set_floor_1", shown);
                Assert.Contains("vehicle 1 created: HYDRA at (-1279.21, -3031.65, -48)", shown);
                Assert.StartsWith("player at (-1266.63, -2961.43, -49.5)", Player(s));
                // Leaving deletes the spawned vehicle and puts the player back at the door.
                shown = s.Play(ExitSpot, "key E");
                Assert.Contains("vehicle 1 deleted: HYDRA", shown);
                Assert.StartsWith("player at (-1146.24, -3409.77, 13)", Player(s));
                // After entering again, Q at this spot moves the player to (-139.4, -627.82, 167)
                // and the newly spawned vehicle 2 is deleted. Q at the second spot moves the
                // player to (0, 0, 0).
                s.Play("key E", "at -198.649 -580.765 136", "key Q");
                Assert.StartsWith("player at (-139.4, -627.82, 167)", Player(s));
                Assert.Contains("vehicle 2 deleted: HYDRA", s.Host.Lines);
                s.Play("at -71.949 -831.736 222.001", "key Q");
                Assert.StartsWith("player at (0, 0, 0)", Player(s));
            }
        }

        [Fact]
        public void StoreTheVehicleYouDriveInItsSlot()
        {
            using (var s = new Session("Setup/BuisnessLevel=1"))
            {
                // The driven HYDRA, painted 3 and 4, is deleted and respawned in the slot, and its
                // name and colours are written to Slot2.ini.
                s.Play(Door, "drive hydra", "paint 3 4", "key E");
                var shown = s.Choose("Garage Options", "Medium Slots", "Slot2");
                Assert.Contains("vehicle 1 deleted: HYDRA", shown);
                Assert.Contains("vehicle 2 created: HYDRA at (-1279.21, -3031.65, -48)", shown);
                Assert.Equal("HYDRA", s.Read(Slot2, "Vehicle", "VehicleName"));
                Assert.Equal("3", s.Read(Slot2, "Vehicle", "PrimaryColor"));
                Assert.StartsWith("player at (-1266.63, -2961.43, -49.5)", Player(s));
            }
        }

        [Fact]
        public void VehiclesOfTheWrongSizeOrBannedAreRefused()
        {
            using (var s = new Session("Setup/BuisnessLevel=1"))
            {
                // A cuban800 is refused for a medium slot and a rhino for a small slot. Because
                // nothing was stored, no Hanger folder is ever created.
                s.Play("at -1146.24 -3400 13", "drive cuban800", "key E");
                Assert.Contains("notify: Ron: you cannot store this vehicle in this slot or you cannot store this vehicle in this hanger",
                    s.Choose("Garage Options", "Medium Slots", "Slot2"));
                s.Play("key Back", "drive rhino");
                Assert.Contains("notify: Ron: you cannot store this vehicle in this slot or you cannot store this vehicle in this hanger",
                    s.Choose("Small Slots", "Slot4"));
                Assert.False(Directory.Exists(Session.Data + "Hanger"));
            }
        }

        [Fact]
        public void TakeAStoredVehicleOut()
        {
            using (var s = Owned())
            {
                s.Play(Door, "key E");
                // Getting into a stored vehicle gives the take-out prompt. E moves the vehicle and
                // the player outside, keeping the stored colours 1 and 2.
                Assert.Contains("help: Press E to use this vehicle or press Q to Save", s.Play("enter 1"));
                s.Play("key E");
                var world = s.Play("world");
                Assert.Contains("vehicle 1: HYDRA at (-979.49, -3340.52, 14), alive True, invincible False, driveable True, colours 1 2", world);
                Assert.Contains("player at (-979.49, -3340.52, 14), money 0, wanted 0, in vehicle 1", world);
                s.Play(Door, "key E");
                Assert.Contains("vehicle 2 created: HYDRA at (-1279.21, -3031.65, -48)", s.Choose("Garage Options", "Medium Slots", "Slot2"));
            }
        }

        [Fact]
        public void QSavesTheParkedVehicleToItsFile()
        {
            // With CycloneBought=1, entering also spawns the Cyclone at its own spot as vehicle 2.
            using (var s = Owned("EXTRACARS/CycloneBought=1"))
            {
                var shown = s.Play(Door, "key E");
                Assert.Contains("vehicle 2 created: CYCLONE at (-1241.94, -2982.58, -48)", shown);
                s.Play("enter 1", "paint 5 7");
                // Q saves the repainted colours of the vehicle the player sits in. The HYDRA goes
                // to its slot file and the Cyclone to Garage/Garage1/Cyclone.ini.
                Assert.Contains("notify: Ron: Vehicle Saved!", s.Play("key Q"));
                Assert.Equal("5", s.Read(Slot2, "Vehicle", "PrimaryColor"));
                Assert.Equal("7", s.Read(Slot2, "Vehicle", "SecondaryColor"));
                Assert.Equal("HYDRA", s.Read(Slot2, "Vehicle", "VehicleName"));
                s.Play("enter 2", "paint 8 9", "key Q");
                Assert.Equal("8", s.Read("Garage/Garage1/Cyclone.ini", "Vehicle", "PrimaryColor"));
                // After leaving and entering again, both respawn with the saved colours and are
                // not driveable.
                s.Play("leave", ExitSpot, "key E", "key E");
                var world = s.Play("world");
                Assert.Contains("vehicle 3: HYDRA at (-1279.21, -3031.65, -48), alive True, invincible False, driveable False, colours 5 7", world);
                Assert.Contains("vehicle 4: CYCLONE at (-1241.94, -2982.58, -48), alive True, invincible False, driveable False, colours 8 9", world);
            }
        }

        [Fact]
        public void RemoveAVehicleFromItsSlot()
        {
            using (var s = Owned())
            {
                // This spot shows the removal prompt. Removing slot 2 deletes its vehicle and
                // writes "null" as the name.
                s.Play(Door, "key E", "at -1243.91 -2995.03 -44");
                Assert.Contains("help: Press E to Remove a vehicle", s.Host.Lines);
                s.Play("key E");
                var shown = s.Choose("Remove A Vehicle", "Remove Vehicle", "Slot 2");
                Assert.Contains("vehicle 1 deleted: HYDRA", shown);
                Assert.Equal("null", s.Read(Slot2, "Vehicle", "VehicleName"));
                // Choosing the empty Slot 3 prints nothing but menu lines. Afterwards the next
                // entry spawns no vehicle.
                Assert.DoesNotContain(s.Choose("Slot 3"), l => !l.StartsWith("menu: "));
                s.Play(ExitSpot, "key E");
                Assert.DoesNotContain(s.Play("key E"), l => l.StartsWith("vehicle"));
            }
        }

        [Fact]
        public void BuyAnExtraCarDeliveredOnTheNextEntry()
        {
            using (var s = new Session("Setup/BuisnessLevel=1"))
            {
                // At 1889999 the Cyclone purchase shows no notice at all. At 1890000 it is bought,
                // leaving 0, and EXTRACARS/CycloneBought is set.
                s.Play("money 1889999", "at -1245.72 -2982.82 -49.5", "key E");
                Assert.DoesNotContain(s.Choose("Buy a Car", "Buy a S.R car", "Cyclone"), l => l.StartsWith("notify"));
                s.Play("money 1890000");
                Assert.Contains("notify: Ron : Your new Cyclone will be delivered next time you enter the Hanger", s.Choose("Cyclone"));
                Assert.Equal(0, GTA.Game.Player.Money);
                Assert.Equal("1", s.Read("Main.ini", "EXTRACARS", "CycloneBought"));
                // Three Backs close the menus. The bought car then spawns on the next entry.
                Assert.Contains("vehicle 1 created: CYCLONE at (-1241.94, -2982.58, -48)", s.Play("key Back", "key Back", "key Back", Door, "key E"));
            }
        }

        [Fact]
        public void ShutdownRemovesTheBlipAndTheVehicles()
        {
            using (var s = Owned())
            {
                s.Play(Door, "key E");
                // Quitting removes the door blip and the vehicles spawned inside.
                s.Host.Quit();
                Assert.Contains("blip 1 removed: Smuggler's Run Business", s.Host.Lines);
                Assert.Contains("vehicle 1 deleted: HYDRA", s.Host.Lines);
            }
        }
    }
}
