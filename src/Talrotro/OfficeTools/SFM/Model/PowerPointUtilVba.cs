/*
 * Thin wrappers that run named VBA macros in a PowerPoint instance through Application.Run. Each
 * passes its arguments as an object array and casts any result to string. The macros must be
 * available to that instance for these calls to work.
 */
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Office.Interop.PowerPoint;
using System;

namespace Talrotro.OfficeTools.SFM.Model
{
    public static class PowerPointUtilVba
    {
        private static readonly object na = Missing.Value;

        /// <summary>
        /// Carries a nonzero macro result as the exception's HResult.
        /// </summary>
        public class VbeException : COMException
        {
            public VbeException(int errorCode) : base("VBE error", errorCode)
            {
            }
        }

        public static string FullName(Application app)
        {
            return (string)app.Run("BBFullName", new object[0]);
        }

        public static string Path(Application app)
        {
            return (string)app.Run("BBPath", new object[0]);
        }

        public static void OpenPresentation(Application app, string path)
        {
            app.Run("BBOpenPresentation", new object[] { path });
        }

        public static void SetCustomProperty(Application app, string propertyName, string propertyValue)
        {
            app.Run("SetCustomProperty", new object[] { propertyName, propertyValue });
        }

        public static void DeleteCustomProperty(Application app, string propertyName)
        {
            app.Run("DeleteCustomProperty", new object[] { propertyName });
        }

        public static string GetCustomPropertyValue(Application app, string propertyName)
        {
            return (string)app.Run("GetCustomPropertyValue", new object[] { propertyName });
        }

        /// <summary>
        /// Treats a macro result as an error code: 0 passes, and any other value, say 5, throws
        /// VbeException with HResult 5. A null result converts to 0 and passes.
        /// </summary>
        private static void Check(object result)
        {
            int err = System.Convert.ToInt32(result);
            if (0 != err)
                throw new VbeException(err);
        }
    }
}
