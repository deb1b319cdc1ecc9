/*
 * Lets the player restyle a hangar interior from an in-game menu and keeps every choice in
 * HangerDesign.ini. The constructor reads the saved set names and colour indices into fields, then
 * builds a menu pool whose Design and Colors submenus each get select handlers. Each handler
 * either swaps one interior set for another or recolours one, through native calls on the fixed
 * interior id, then refreshes the interior and writes the new value straight back to the ini.
 * Every tick draws the menus and a red marker, and pressing E near that marker toggles the main
 * menu. LoadInterior rereads the file and reapplies the whole saved design in one pass.
 */
using System;
using GTA;
using GTA.Math;
using GTA.Native;
using System.Windows.Forms;
using NativeUI;
using System.Drawing;
using System.Collections.Generic;

namespace Smuggler_s_Run_Business
{
    /// <summary>
    /// A Script subclass, so the script host creates it and raises its Tick and KeyDown events; all
    /// state lives in the fields below and is shared by the menu handlers, the key handler and
    /// LoadInterior.
    /// </summary>
    public class CustomizeHanger : Script
    {
        /// <summary>
        /// Interior id passed to every native call in this class, so every set and colour change
        /// targets this one interior.
        /// </summary>
        private const int interior = 260353;
        /// <summary>
        /// The three native hashes are called through Function.Call, always with the interior id
        /// and a set name, plus a colour index for the colour native.
        /// </summary>
        private const Hash EnableInteriorProp = (Hash)0x55E86AF2712B36A1;
        private const Hash DisableInteriorProp = (Hash)0x420BD37289EEE162;
        private const Hash SetInteriorPropColor = (Hash)0x31D23FC8CCD18DC3;

        /// <summary>
        /// Settings loaded from the ini; read once per LoadIniFile and written by every menu
        /// handler through SetValue followed by Save. If loading throws, it keeps its previous
        /// value, which is null on the first load.
        /// </summary>
        private ScriptSettings Config;
        /// <summary>
        /// Holds the main menu and every submenu; OnTick calls ProcessMenus on it each tick.
        /// </summary>
        private MenuPool modMenuPool;
        private UIMenu DesignMenu;
        private UIMenu mainMenu;
        /// <summary>
        /// Parent of the six colour submenus that ChangeColor adds.
        /// </summary>
        public UIMenu ColorMenu;

        /// <summary>
        /// Each set-name field holds the set currently enabled for its category; a design handler
        /// disables the set named here before replacing it, and the same string is what gets saved.
        /// Until a value is loaded or chosen these fields are null.
        /// </summary>
        private string HangarLighting;
        private string HangarNeutralLighting = "DSIABLED";
        /// <summary>
        /// Not read from the ini and changed by no handler; only LoadInterior passes it to the
        /// enable native, as it stands.
        /// </summary>
        private string HangarFloor;
        private string HangarFloorDecal;
        private string HangarBedroom;
        private string HangarOffice;
        /// <summary>
        /// Blinds and wall-tint names are read from the ini, but no menu item changes them;
        /// LoadInterior is their only user.
        /// </summary>
        private string HangarBedroomBlinds;
        private string HangarLightingWallTint;
        /// <summary>
        /// Colour indices, 0 by default; the menus only produce 0 to MaxColors - 1, but a value
        /// loaded from the ini is passed on unchecked.
        /// </summary>
        private int HangarFloorDecalColor = 0;
        private int HangarShellColor = 0;
        private int HangarBedroomColor = 0;
        private int HangarCraneColor = 0;
        private int HangarWorkshopColor = 0;
        private int HangarLightingTintPropsColor = 0;
        /// <summary>
        /// Read once, when ChangeColor builds the colour lists: 8 gives choices 0 through 7.
        /// Changing it later does not rebuild existing lists.
        /// </summary>
        public int MaxColors = 8;

        /// <summary>
        /// World position where the marker is drawn and where the E key opens the menu.
        /// </summary>
        public Vector3 Marker = new Vector3(-1243.65f, -2988.09f, -42.30f);
        public CustomizeHanger()
        {
            Tick += OnTick;
            KeyDown += OnKeyDown;
            // An interval of 1 makes OnTick run about as often as the host allows, which the
            // marker drawing and menu processing need.
            Interval = 1;
            // Loaded before Setup so the fields and Config are filled before any menu handler can
            // run.
            LoadIniFile(@"scripts//Smuggler's Run Business//HangerDesign.ini");
            Setup();
        }

        /// <summary>
        /// Each GetValue passes the field's current value as the default, so a key missing from the
        /// file leaves the field as it was: null or 0 on the first load, the in-memory value on a
        /// reload through LoadInterior.
        /// </summary>
        private void LoadIniFile(string iniName)
        {
            try {
                // Config is only replaced if Load returns; the reads below then run in order, and
                // an exception in any of them skips the rest.
                Config = ScriptSettings.Load(iniName);
                HangarLighting = Config.GetValue<string>("Setup", "HangarLighting", HangarLighting);
                HangarFloor = Config.GetValue<string>("Setup", "HangarFloor", HangarFloor);
                HangarFloorDecal = Config.GetValue<string>("Setup", "HangarFloorDecal", HangarFloorDecal);
                HangarBedroom = Config.GetValue<string>("Setup", "HangarBedroom", HangarBedroom);
                HangarOffice = Config.GetValue<string>("Setup", "HangarOffice", HangarOffice);
                HangarBedroomBlinds = Config.GetValue<string>("Setup", "HangarBedroomBlinds", HangarBedroomBlinds);
                HangarLightingWallTint = Config.GetValue<string>("Setup", "HangarLightingWallTint", HangarLightingWallTint);
                HangarFloorDecalColor = Config.GetValue<int>("Setup", "HangarFloorDecalColor", HangarFloorDecalColor);
                HangarShellColor = Config.GetValue<int>("Setup", "HangarShellColor", HangarShellColor);
                HangarBedroomColor = Config.GetValue<int>("Setup", "HangarBedroomColor", HangarBedroomColor);
                HangarCraneColor = Config.GetValue<int>("Setup", "HangarCraneColor", HangarCraneColor);
                HangarWorkshopColor = Config.GetValue<int>("Setup", "HangarWorkshopColor", HangarWorkshopColor);
                HangarLightingTintPropsColor = Config.GetValue<int>("Setup", "HangarLightingTintPropsColor", HangarLightingTintPropsColor);
            } catch (Exception) {
                // Any failure lands here; the fields keep whatever values they held, and the
                // message names Config.ini whatever file was passed in.
                UI.Notify("~r~Error~w~: Config.ini Failed To Load.");
            }
        }

        /// <summary>
        /// Builds the pool and main menu first, then the Design and Colors submenus, because
        /// SetupCustomizations and ChangeColor attach their submenus to DesignMenu and ColorMenu
        /// and would fail if those were still null.
        /// </summary>
        public void Setup()
        {          
            modMenuPool = new MenuPool();
            mainMenu = new UIMenu("Customize Interior", "Select an Option");
            modMenuPool.Add(mainMenu);
            DesignMenu = modMenuPool.AddSubMenu(mainMenu, "Design");
            ColorMenu = modMenuPool.AddSubMenu(mainMenu, "Colors");
          
            SetupCustomizations();
            ChangeColor();
        }

        /// <summary>
        /// Builds six colour submenus, each with a Color list and a Change Color item. Moving
        /// through the list alone changes nothing; only selecting Change Color reads the list
        /// position and applies it.
        /// </summary>
        private void ChangeColor()
        {
            // The list item takes a List<dynamic>; each entry equals its own position, so a list
            // Index can be used directly as the colour value.
            var list = new List<dynamic>();
            for (int i = 0; i < MaxColors; i++)
            {
                list.Add(i);
            }

            UIMenu ColorChange = modMenuPool.AddSubMenu(ColorMenu, "Floor Decal Color");
            // Every list starts at position 0, not at the saved colour, so the shown value can
            // differ from what the interior uses until a colour is applied.
            var FloorDecalList = new UIMenuListItem("Color", list, 0);
            ColorChange.AddItem(FloorDecalList);
            var colFloorDecal = new UIMenuItem("Change Color");
            ColorChange.AddItem(colFloorDecal);

            UIMenu ColorChange2 = modMenuPool.AddSubMenu(ColorMenu, "Shell Color");
            var ShellList = new UIMenuListItem("Color", list, 0);
            ColorChange2.AddItem(ShellList);
            var colShellTint = new UIMenuItem("Change Color");
            ColorChange2.AddItem(colShellTint);

            UIMenu ColorChange3 = modMenuPool.AddSubMenu(ColorMenu, "Bedroom Color");
            var BedroomList = new UIMenuListItem("Color", list, 0);
            ColorChange3.AddItem(BedroomList);
            var colBedroomTint = new UIMenuItem("Change Color");
            ColorChange3.AddItem(colBedroomTint);

            UIMenu ColorChange4 = modMenuPool.AddSubMenu(ColorMenu, "Crane Color");
            var CraneList = new UIMenuListItem("Color", list, 0);
            ColorChange4.AddItem(CraneList);
            var colCraneTint = new UIMenuItem("Change Color");
            ColorChange4.AddItem(colCraneTint);

            UIMenu ColorChange5 = modMenuPool.AddSubMenu(ColorMenu, "Workshop Color");
            var WorkShopList = new UIMenuListItem("Color", list, 0);
            ColorChange5.AddItem(WorkShopList);
            var colWorkshopTint = new UIMenuItem("Change Color");
            ColorChange5.AddItem(colWorkshopTint);

            UIMenu ColorChange6 = modMenuPool.AddSubMenu(ColorMenu, "Light Tint Color");
            var LightTintList = new UIMenuListItem("Color", list, 0);
            ColorChange6.AddItem(LightTintList);
            var colLightTintTint = new UIMenuItem("Change Color");
            ColorChange6.AddItem(colLightTintTint);

            // Every colour handler follows this shape: match the Change Color item by reference,
            // copy the list Index into the field, colour a set, refresh and save. For example,
            // choosing 5 and then Change Color sets HangarLightingTintPropsColor to 5, colours
            // set_lighting_tint_props with 5 and writes 5 to the ini.
            ColorChange6.OnItemSelect += (sender, item, index) =>
            {
                if (item == colLightTintTint)
                {
                    HangarLightingTintPropsColor = LightTintList.Index;
                    Function.Call(SetInteriorPropColor, interior, "set_lighting_tint_props", HangarLightingTintPropsColor);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarLightingTintPropsColor", HangarLightingTintPropsColor);
                    // Save writes the file on every change, so the choice survives even if the
                    // game closes right after.
                    Config.Save();
                }
            };

            // Same shape for the workshop colour, applied to set_modarea.
            ColorChange5.OnItemSelect += (sender, item, index) =>
            {
                if (item == colWorkshopTint)
                {
                    HangarWorkshopColor = WorkShopList.Index;
                    Function.Call(SetInteriorPropColor, interior, "set_modarea", HangarWorkshopColor);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarWorkshopColor", HangarWorkshopColor);
                    Config.Save();
                }
            };

            // Same shape for the crane colour, applied to set_crane_tint.
            ColorChange4.OnItemSelect += (sender, item, index) =>
            {
                if(item == colCraneTint)
                 {
                    HangarCraneColor = CraneList.Index;
                    Function.Call(SetInteriorPropColor, interior, "set_crane_tint", HangarCraneColor);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarCraneColor", HangarCraneColor);
                    Config.Save();
                } 
            };

            // Same shape for the bedroom colour, applied to set_bedroom_tint.
            ColorChange3.OnItemSelect += (sender, item, index) =>
            {
                if (item == colBedroomTint)
                 {
                    HangarBedroomColor = BedroomList.Index;
                    Function.Call(SetInteriorPropColor, interior, "set_bedroom_tint", HangarBedroomColor);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarBedroomColor", HangarBedroomColor);
                    Config.Save();
                } 
            };

            ColorChange2.OnItemSelect += (sender, item, index) =>
            {
                if (item == colShellTint)
                 {
                    HangarShellColor = ShellList.Index;
                    // The shell colour is also applied to whatever floor set HangarFloor names at
                    // this moment; a floor chosen later gets this colour only when the shell
                    // colour is applied again.
                    Function.Call(SetInteriorPropColor, interior, HangarFloor, HangarShellColor);
                    Function.Call(SetInteriorPropColor, interior, "set_tint_shell", HangarShellColor);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarShellColor", HangarShellColor);
                    Config.Save();
                } 
            };

            ColorChange.OnItemSelect += (sender, item, index) =>
             {
                 if (item == colFloorDecal)
                 {
                     HangarFloorDecalColor = FloorDecalList.Index;
                     // The decal colour goes to the decal set current at selection time; picking a
                     // new decal in the Design menu does not reapply this colour until the next
                     // LoadInterior or colour change.
                     Function.Call(SetInteriorPropColor, interior, HangarFloorDecal, HangarFloorDecalColor);
                     Function.Call(Hash.REFRESH_INTERIOR, interior);                  
                     Config.SetValue("Setup", "HangarFloorDecalColor", HangarFloorDecalColor);
                     Config.Save();
                }
             };
        }

        /// <summary>
        /// Builds five design submenus in which each item stands for one fixed set name; selecting
        /// an item swaps the set currently enabled for that category with the item's set and saves
        /// the new name.
        /// </summary>
        private void SetupCustomizations()
        {    
            UIMenu lighting = modMenuPool.AddSubMenu(DesignMenu, "Hanger Lighting");     
            var LightingA = new UIMenuItem("Lighting A");
            lighting.AddItem(LightingA);
            var LightingB = new UIMenuItem("Lighting B");
            lighting.AddItem(LightingB);
            var LightingC = new UIMenuItem("Lighting C");
            lighting.AddItem(LightingC);
            var LightingD = new UIMenuItem("Lighting D");
            lighting.AddItem(LightingD);

            UIMenu floors = modMenuPool.AddSubMenu(DesignMenu, "Floor");
            var FloorA = new UIMenuItem("Floor A");
            floors.AddItem(FloorA);
            var FloorB = new UIMenuItem("Floor B");
            floors.AddItem(FloorB);


            UIMenu floordecals = modMenuPool.AddSubMenu(DesignMenu, "Floor Decal");
            // The nine decal items map in order to set_floor_decal_1 through set_floor_decal_9 in
            // the handler further down.
            var DecalA = new UIMenuItem("Decal A");        
            floordecals.AddItem(DecalA);
            var DecalB = new UIMenuItem("Decal B");
            floordecals.AddItem(DecalB);
            var DecalC = new UIMenuItem("Decal C");
            floordecals.AddItem(DecalC);
            var DecalD = new UIMenuItem("Decal D");
            floordecals.AddItem(DecalD);
            var DecalE = new UIMenuItem("Decal E");
            floordecals.AddItem(DecalE);
            var DecalF = new UIMenuItem("Decal F");
            floordecals.AddItem(DecalF);
            var DecalG = new UIMenuItem("Decal G");
            floordecals.AddItem(DecalG);
            var DecalH = new UIMenuItem("Decal H");
            floordecals.AddItem(DecalH);
            var DecalI = new UIMenuItem("Decal I");
            floordecals.AddItem(DecalI);

            UIMenu office = modMenuPool.AddSubMenu(DesignMenu, "Office Style");
            var basicO = new UIMenuItem("Basic");
            office.AddItem(basicO);
            var TraditionalO = new UIMenuItem("Traditional");
            office.AddItem(TraditionalO);
            var ModernO = new UIMenuItem("Modern");
            office.AddItem(ModernO);

            UIMenu living = modMenuPool.AddSubMenu(DesignMenu, "Living Quarters Style");
            // The item labelled Clutter is the one the handler maps to set_bedroom_clutter.
            var basicL = new UIMenuItem("Clutter");
            living.AddItem(basicL);
            var TraditionalL = new UIMenuItem("Traditional");
            living.AddItem(TraditionalL);
            var ModernL = new UIMenuItem("Modern");
            living.AddItem(ModernL);

            // Every design handler follows this order: disable the set named in the field,
            // refresh, assign the new name, enable it, refresh, save, and refresh once more
            // through UpdateInterior. The disable must run before the field is reassigned, because
            // the field is the only record of which set is on. Picking the style already active
            // disables and re-enables the same set.
            living.OnItemSelect += (sender, item, index) =>
            {
                if (item == basicL)
                {
                    // Receives whatever the field holds, which is null if nothing was loaded or
                    // chosen for this category yet.
                    Function.Call(DisableInteriorProp, interior, HangarBedroom);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarBedroom = "set_bedroom_clutter";
                    Function.Call(EnableInteriorProp, interior, HangarBedroom);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    // The saved string is the set name itself, so the ini can be edited with any
                    // set name and LoadInterior will try to enable it.
                    Config.SetValue("Setup", "HangarBedroom", HangarBedroom);
                    Config.Save();
                    UpdateInterior();
                }
                if (item == TraditionalL)
                {
                    Function.Call(DisableInteriorProp, interior, HangarBedroom);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarBedroom = "set_bedroom_traditional";
                    Function.Call(EnableInteriorProp, interior, HangarBedroom);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarBedroom", HangarBedroom);
                    Config.Save();
                    UpdateInterior();
                }
                if (item == ModernL)
                {
                    Function.Call(DisableInteriorProp, interior, HangarBedroom);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarBedroom = "set_bedroom_modern";
                    Function.Call(EnableInteriorProp, interior, HangarBedroom);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarBedroom", HangarBedroom);
                    Config.Save();
                    UpdateInterior();
                }
            };

            // Same swap order for the office, choosing among set_office_basic,
            // set_office_traditional and set_office_modern.
            office.OnItemSelect += (sender, item, index) =>
            {
                if (item == basicO)
                {
                    Function.Call(DisableInteriorProp, interior, HangarOffice);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarOffice = "set_office_basic";
                    Function.Call(EnableInteriorProp, interior, HangarOffice);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarOffice", HangarOffice);
                    Config.Save();
                    UpdateInterior();
                }
                if (item == TraditionalO)
                {
                    Function.Call(DisableInteriorProp, interior, HangarOffice);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarOffice = "set_office_traditional";
                    Function.Call(EnableInteriorProp, interior, HangarOffice);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarOffice", HangarOffice);
                    Config.Save();
                    UpdateInterior();
                }
                if (item == ModernO)
                {
                    Function.Call(DisableInteriorProp, interior, HangarOffice);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarOffice = "set_office_modern";
                    Function.Call(EnableInteriorProp, interior, HangarOffice);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarOffice", HangarOffice);
                    Config.Save();
                    UpdateInterior();
                }
            };

            // Lighting A to D map to set_lighting_hangar_a to set_lighting_hangar_d; the neutral
            // lighting and wall tint sets are not touched here.
            lighting.OnItemSelect += (sender, item, index) =>
            {
                if (item == LightingA)
                {
                    Function.Call(DisableInteriorProp, interior, HangarLighting);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarLighting = "set_lighting_hangar_a";
                    Function.Call(EnableInteriorProp, interior, HangarLighting);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarLighting", HangarLighting);
                    Config.Save();
                    UpdateInterior();
                }
                if (item == LightingB)
                {
                    Function.Call(DisableInteriorProp, interior, HangarLighting);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarLighting = "set_lighting_hangar_b";
                    Function.Call(EnableInteriorProp, interior, HangarLighting);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarLighting", HangarLighting);
                    Config.Save();
                    UpdateInterior();
                }
                if (item == LightingC)
                {
                    Function.Call(DisableInteriorProp, interior, HangarLighting);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarLighting = "set_lighting_hangar_c";
                    Function.Call(EnableInteriorProp, interior, HangarLighting);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarLighting", HangarLighting);
                    Config.Save();
                    UpdateInterior();
                }
                if (item == LightingD)
                {
                    Function.Call(DisableInteriorProp, interior, HangarLighting);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarLighting = "set_lighting_hangar_d";
                    Function.Call(EnableInteriorProp, interior, HangarLighting);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarLighting", HangarLighting);
                    Config.Save();
                    UpdateInterior();
                }
            };

            // Floors A and B map to set_floor_1 and set_floor_2; the shell colour applied to the
            // old floor is not carried over to the new one by this handler.
            floors.OnItemSelect += (sender, item, index) =>
            {
                if(item == FloorA)
                {
                    Function.Call(DisableInteriorProp, interior, HangarFloor);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarFloor = "set_floor_1";
                    Function.Call(EnableInteriorProp, interior, HangarFloor);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarFloor", HangarFloor);
                    Config.Save();
                    UpdateInterior();
                }
                if (item == FloorB)
                {
                    Function.Call(DisableInteriorProp, interior, HangarFloor);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarFloor = "set_floor_2";
                    Function.Call(EnableInteriorProp, interior, HangarFloor);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarFloor", HangarFloor);
                    Config.Save();
                    UpdateInterior();
                }
            };

            // Same swap order for the nine decals; the stored decal colour is not applied to the
            // newly enabled decal here.
            floordecals.OnItemSelect += (sender, item, index) =>
            {
                if (item == DecalA)
                {
                    Function.Call(DisableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarFloorDecal = "set_floor_decal_1";
                    Function.Call(EnableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarFloorDecal", HangarFloorDecal);
                    Config.Save();
                    UpdateInterior();
                }
                if (item == DecalB)
                {
                    Function.Call(DisableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarFloorDecal = "set_floor_decal_2";
                    Function.Call(EnableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarFloorDecal", HangarFloorDecal);
                    Config.Save();
                    UpdateInterior();
                }
                if (item == DecalC)
                {
                    Function.Call(DisableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarFloorDecal = "set_floor_decal_3";
                    Function.Call(EnableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarFloorDecal", HangarFloorDecal);
                    Config.Save();
                    UpdateInterior();
                }  
                if (item == DecalD)
                {
                    Function.Call(DisableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarFloorDecal = "set_floor_decal_4";
                    Function.Call(EnableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarFloorDecal", HangarFloorDecal);
                    Config.Save();
                    UpdateInterior();
                }
                if (item == DecalE)
                {
                    Function.Call(DisableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarFloorDecal = "set_floor_decal_5";
                    Function.Call(EnableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarFloorDecal", HangarFloorDecal);
                    Config.Save();
                    UpdateInterior();
                }      
                if (item == DecalF)
                {
                    Function.Call(DisableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarFloorDecal = "set_floor_decal_6";
                    Function.Call(EnableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarFloorDecal", HangarFloorDecal);
                    Config.Save();
                    UpdateInterior();
                }
                if (item == DecalG)
                {
                    Function.Call(DisableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarFloorDecal = "set_floor_decal_7";
                    Function.Call(EnableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarFloorDecal", HangarFloorDecal);
                    Config.Save();
                    UpdateInterior();
                }
                if (item == DecalH)
                {
                    Function.Call(DisableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarFloorDecal = "set_floor_decal_8";
                    Function.Call(EnableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarFloorDecal", HangarFloorDecal);
                    Config.Save();
                    UpdateInterior();
                }
                if (item == DecalI)
                {
                    Function.Call(DisableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    HangarFloorDecal = "set_floor_decal_9";
                    Function.Call(EnableInteriorProp, interior, HangarFloorDecal);
                    Function.Call(Hash.REFRESH_INTERIOR, interior);
                    Config.SetValue("Setup", "HangarFloorDecal", HangarFloorDecal);
                    Config.Save();
                    UpdateInterior();
                }
            };
        }

        /// <summary>
        /// ProcessMenus draws whichever menu is visible and handles its input; without it, setting
        /// mainMenu.Visible would show nothing. The null check covers ticks before Setup has
        /// created the pool.
        /// </summary>
        private void OnTick(object sender, EventArgs e)
        {
            if (modMenuPool != null) { modMenuPool.ProcessMenus(); }
            // Drawn every tick wherever the player is, with zero direction and rotation, a 1 by 1
            // by 1 scale and red colour.
            World.DrawMarker(MarkerType.VerticalCylinder, Marker, Vector3.Zero, Vector3.Zero, new Vector3(1f, 1f, 1f), Color.Red);
        }

        // Update Interior Stuff
        public void UpdateInterior()
        {
            // Only refreshes; each design handler calls it after its own two refreshes, so one
            // design choice triggers three refresh calls.
            Function.Call(Hash.REFRESH_INTERIOR, interior);
        }
        /// <summary>
        /// Enables every saved set name and the five fixed tint sets, applies all six colours, then
        /// refreshes once. Nothing is disabled first, so any set enabled earlier stays on alongside
        /// these.
        /// </summary>
        public void LoadInterior()
        {
            // Hanger calls this on its own instance, so the saved design is read again here.
            LoadIniFile(@"scripts//Smuggler's Run Business//HangerDesign.ini");
            Function.Call(EnableInteriorProp, interior, HangarLighting); //Initial for Lighting
            Function.Call(EnableInteriorProp, interior, HangarFloor); // Initial for Floor
            Function.Call(EnableInteriorProp, interior, HangarFloorDecal); // Floor Decal
            // Bedroom and office sets come from the ini or the last menu choice, like the three
            // above.
            Function.Call(EnableInteriorProp, interior, HangarBedroom);
            Function.Call(EnableInteriorProp, interior, HangarOffice);
            // Blinds and wall tint can only come from the ini, since no menu item sets them.
            Function.Call(EnableInteriorProp, interior, HangarBedroomBlinds);
            Function.Call(EnableInteriorProp, interior, HangarLightingWallTint);
            // Uses the fixed string in HangarNeutralLighting, not an ini value.
            Function.Call(EnableInteriorProp, interior, HangarNeutralLighting);
            // These five tint sets are enabled by fixed name whatever the ini holds, so the colour
            // calls below always name a set that this method has enabled.
            Function.Call(EnableInteriorProp, interior, "set_tint_shell");
            Function.Call(EnableInteriorProp, interior, "set_bedroom_tint");
            Function.Call(EnableInteriorProp, interior, "set_crane_tint");
            Function.Call(EnableInteriorProp, interior, "set_modarea");
            Function.Call(EnableInteriorProp, interior, "set_lighting_tint_props");
            // Colours are applied only after all enables; the decal colour goes to the saved decal
            // set, the other five to fixed tint sets.
            Function.Call(SetInteriorPropColor, interior, HangarFloorDecal, HangarFloorDecalColor);
            Function.Call(SetInteriorPropColor, interior, "set_tint_shell", HangarShellColor);
            Function.Call(SetInteriorPropColor, interior, "set_bedroom_tint", HangarBedroomColor);
            Function.Call(SetInteriorPropColor, interior, "set_crane_tint", HangarCraneColor);
            Function.Call(SetInteriorPropColor, interior, "set_modarea", HangarWorkshopColor);
            Function.Call(SetInteriorPropColor, interior, "set_lighting_tint_props", HangarLightingTintPropsColor);
            // A single refresh covers every enable and colour call above.
            Function.Call(Hash.REFRESH_INTERIOR, interior);
        }

        /// <summary>
        /// Toggles the main menu when E is pressed within 2 units of the marker; pressing E again
        /// in range closes it, and walking away leaves it open.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.E)
            {
                // Strict comparison: at a distance of 1.9 the menu toggles, at exactly 2.0 it does
                // not.
                if (World.GetDistance(Game.Player.Character.Position, Marker) < 2f)
                {
                    mainMenu.Visible = !mainMenu.Visible;
                }
            }
        }
    }
}
