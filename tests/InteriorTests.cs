/*
 * Checks the hangar design menu: choices toggle entity sets and tints on interior 260353, are
 * saved in HangerDesign.ini, and are applied again on each entry.
 */
using Xunit;

namespace SmugglersRunBusiness.Tests
{
    public class InteriorTests
    {
        /// <summary>
        /// Standing here and pressing E opens the design menu.
        /// </summary>
        private const string Marker = "at -1243.65 -2988.09 -42.3";

        [Fact]
        public void DesignSetsAndTintsAreAppliedAndSaved()
        {
            using (var s = new Session())
            {
                // Floor B disables set_floor_1, enables set_floor_2 and saves the set name as
                // HangarFloor.
                s.Play(Marker, "key E");
                var shown = s.Choose("Design", "Floor", "Floor B");
                Assert.Contains("interior 260353: disable set_floor_1", shown);
                Assert.Contains("interior 260353: enable set_floor_2", shown);
                Assert.Equal("set_floor_2", s.Read("HangerDesign.ini", "Setup", "HangarFloor"));
                s.Play("key Back", "key Back", "key Back", "key E");
                s.Choose("Colors", "Shell Color");
                // After two Left presses the chosen colour is 6. It tints both the current floor
                // set and the shell, and is saved as HangarShellColor.
                s.Play("key Left", "key Left");
                shown = s.Choose("Change Color");
                Assert.Contains("interior 260353: tint set_floor_2 6", shown);
                Assert.Contains("interior 260353: tint set_tint_shell 6", shown);
                Assert.Equal("6", s.Read("HangerDesign.ini", "Setup", "HangarShellColor"));
            }
        }

        [Fact]
        public void TheSavedDesignIsAppliedOnEntry()
        {
            // Design values saved before start-up are applied on entry, together with
            // set_lighting_tint_props.
            using (var s = new Session("Setup/BuisnessLevel=1", "HangerDesign.ini:Setup/HangarOffice=set_office_modern",
                "HangerDesign.ini:Setup/HangarCraneColor=5"))
            {
                var shown = s.Play("at -1146.24 -3409.77 13", "key E");
                Assert.Contains("interior 260353: enable set_office_modern", shown);
                Assert.Contains("interior 260353: tint set_crane_tint 5", shown);
                Assert.Contains("interior 260353: enable set_lighting_tint_props", shown);
                s.Play(Marker, "key E");
                s.Choose("Design", "Floor", "Floor B");
                // A floor picked inside survives leaving and entering again: set_floor_2 is
                // enabled and set_floor_1 is not.
                shown = s.Play("at -1266.63 -2961.43 -49.5", "key E", "key E");
                Assert.Contains("interior 260353: enable set_floor_2", shown);
                Assert.DoesNotContain("interior 260353: enable set_floor_1", shown);
            }
        }
    }
}
