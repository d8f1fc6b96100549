// Stand-in for the maker's running-object-table helper (Talrotro.Util): it hands back the Office
// application that the host registered under a moniker.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Talrotro.Util
{
    public static class RunningTableUtil
    {
        private const int MK_E_UNAVAILABLE = unchecked((int)0x800401E3);
        private static readonly Dictionary<string, object> _running = new Dictionary<string, object>();

        /// <summary>Called by the host for each Office application it runs.</summary>
        public static void Register(string moniker, object application)
        {
            lock (_running)
            {
                _running[moniker] = application;
            }
        }

        public static object GetObject(string cookie)
        {
            lock (_running)
            {
                object application;
                if (cookie != null && _running.TryGetValue(cookie, out application))
                {
                    return application;
                }
            }
            throw new COMException("No application is running under " + cookie, MK_E_UNAVAILABLE);
        }

        public static void RentExcelInstance(string moniker, Action<Microsoft.Office.Interop.Excel.Application> action)
        {
            action((Microsoft.Office.Interop.Excel.Application)GetObject(moniker));
        }
    }
}
