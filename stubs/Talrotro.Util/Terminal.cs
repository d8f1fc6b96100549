// Stand-ins for the terminal's own calls (Talrotro.Util): help, terminal commands and the online
// check. A plain stand-in: the terminal is a host program, so each call is only traced, and the
// online check answers the state the host sets.
using System.Diagnostics;

namespace Talrotro.Util
{
    public static class BofaddinImports
    {
        public static void OFCUI_ShowHelp(string topic)
        {
            Trace.WriteLine("Terminal help requested: " + topic);
        }

        public static int SendTerminalCommandInterop(string command, int flags)
        {
            Trace.WriteLine("Terminal command sent: '" + command + "' " + flags);
            return 0;
        }
    }

    public static class Utilities
    {
        /// <summary>The terminal's state as the host sets it; logged on unless set.</summary>
        public static bool TerminalOffline { get; set; }

        public static bool IsTerminalOffline()
        {
            return TerminalOffline;
        }
    }
}
