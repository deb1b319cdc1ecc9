using System;
using GTA;

namespace Smuggler_s_Run_Business
{
    /// <summary>
    /// Reads and writes one vehicle slot file at a time: the model name and the two colours. An
    /// empty slot holds the name "null".
    /// </summary>
    public class SaveCar
    {
        private ScriptSettings Config;
        public string VehicleName = "null";
        public int PrimaryColor = 0;
        public int SecondaryColor = 0;

        public void LoadIniFile(string iniName)
        {
            try
            {
                Config = ScriptSettings.Load(iniName);

                VehicleName = Config.GetValue<string>("Vehicle", "VehicleName", "null");
                PrimaryColor = Config.GetValue<int>("Vehicle", "PrimaryColor", 0);
                SecondaryColor = Config.GetValue<int>("Vehicle", "SecondaryColor", 0);
            }
            catch (Exception)
            {
                UI.Notify("~r~Error~w~: Config.ini Failed To Load.");
            }
        }

        /// <summary>
        /// The vehicle name stored in the file, or "null" when it holds none.
        /// </summary>
        public string CheckCar(string path)
        {
            try
            {
                return ScriptSettings.Load(path).GetValue<string>("Vehicle", "VehicleName", "null");
            }
            catch (Exception)
            {
                return "null";
            }
        }

        /// <summary>
        /// Writes the player's vehicle into the loaded file, then deletes it; SaveLocalcar spawns it
        /// again in its bay.
        /// </summary>
        public void Save()
        {
            SaveWithoutDelete();
            Game.Player.Character.CurrentVehicle.Delete();
        }

        public void SaveWithoutDelete()
        {
            Vehicle V = Game.Player.Character.CurrentVehicle;
            VehicleName = V.DisplayName;
            PrimaryColor = (int)V.PrimaryColor;
            SecondaryColor = (int)V.SecondaryColor;
            Config.SetValue("Vehicle", "VehicleName", VehicleName);
            Config.SetValue("Vehicle", "PrimaryColor", PrimaryColor);
            Config.SetValue("Vehicle", "SecondaryColor", SecondaryColor);
            Config.Save();
        }

        /// <summary>
        /// Empties the slot.
        /// </summary>
        public void SaveName()
        {
            VehicleName = "null";
            Config.SetValue("Vehicle", "VehicleName", VehicleName);
            Config.Save();
        }

        /// <summary>
        /// Paints a vehicle just made from this file with the stored colours.
        /// </summary>
        public void Load(Vehicle V)
        {
            V.PrimaryColor = (VehicleColor)PrimaryColor;
            V.SecondaryColor = (VehicleColor)SecondaryColor;
        }
    }
}
