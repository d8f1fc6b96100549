// Stand-in for the metering service (ApiV3DataAdaptor.Metering): a plain stand-in that only traces
// each usage event.
using System.Diagnostics;

namespace ApiV3DataAdaptor.Metering
{
    public static class ToolMetering
    {
        public static void SendOpenTail() { Trace.WriteLine("Metering: open"); }
        public static void SendSaveTail() { Trace.WriteLine("Metering: save"); }
        public static void SendCancelTail() { Trace.WriteLine("Metering: cancel"); }
        public static void SendSendTail() { Trace.WriteLine("Metering: send"); }
    }
}
