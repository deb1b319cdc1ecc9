// Stand-in for the script hook's native calls. The host plays the game's part for the natives the
// scripts call: the help text and the hangar interior's sets, tints and refresh.
using ScriptHookVDotNet;

namespace GTA.Native
{
    public enum Hash : ulong
    {
        _SET_TEXT_COMPONENT_FORMAT = 0x8509B634FBE7DA11,
        _ADD_TEXT_COMPONENT_STRING = 0x6C188BE134E074AA,
        _DISPLAY_HELP_TEXT_FROM_STRING_LABEL = 0x238FFE5C7B0498A6,
        REFRESH_INTERIOR = 0x41F37C3427C75AE0,
    }

    public class InputArgument
    {
        internal readonly object Value;

        private InputArgument(object value)
        {
            Value = value;
        }

        public static implicit operator InputArgument(int value)
        {
            return new InputArgument(value);
        }

        public static implicit operator InputArgument(string value)
        {
            return new InputArgument(value);
        }

        public override string ToString()
        {
            return Value == null ? "" : Value.ToString();
        }
    }

    public static class Function
    {
        private static string text;

        public static void Call(Hash hash, params InputArgument[] arguments)
        {
            switch (hash)
            {
                case Hash._SET_TEXT_COMPONENT_FORMAT:
                    text = null;
                    break;
                case Hash._ADD_TEXT_COMPONENT_STRING:
                    text = arguments[0].ToString();
                    break;
                case Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL:
                    Host.ShowHelp(text);
                    break;
                case (Hash)0x55E86AF2712B36A1:
                    Interior(arguments, "enable " + arguments[1]);
                    break;
                case (Hash)0x420BD37289EEE162:
                    Interior(arguments, "disable " + arguments[1]);
                    break;
                case (Hash)0x31D23FC8CCD18DC3:
                    Interior(arguments, "tint " + arguments[1] + " " + arguments[2]);
                    break;
                case Hash.REFRESH_INTERIOR:
                    Interior(arguments, "refresh");
                    break;
            }
        }

        // A set with no name is nothing the game can act on.
        private static void Interior(InputArgument[] arguments, string call)
        {
            if (arguments.Length > 1 && arguments[1].ToString() == "") return;
            Host.Print("interior " + arguments[0] + ": " + call);
        }
    }
}
