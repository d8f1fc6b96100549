/*
 * Static helpers that call Word macros by name through Application.Run and pass only the arguments
 * each macro takes. Calls that return a value cast it to string. Check turns a numeric macro
 * result into a VbeException when it is nonzero.
 */
using System;
using Application = Microsoft.Office.Interop.Word.Application;

namespace Talrotro.OfficeTools.SFM.Model {



    public static class WordUtilVba {
        /// <summary>
        /// Derives from COMException, so existing catch (COMException) blocks also catch it. The
        /// macro's code is kept as the HRESULT.
        /// </summary>
        public class VbeException : System.Runtime.InteropServices.COMException {
            public VbeException(int errorCode)
                : base("VBE error", errorCode) { }
        }

        private static readonly System.Reflection.Missing na = System.Reflection.Missing.Value;

        public static string FullName(Application app) {
            return (string)app.Run("BBFullName", new object[] { });
        }

        public static string Path(Application app) {
            return (string)app.Run("BBPath", new object[] { });
        }

        public static void OpenPresentation(Application app, string path) {
            app.Run("BBOpenPresentation", path);
        }

        public static void SetCustomProperty(Application app, string propertyName, string propertyValue) {
            app.Run("SetCustomProperty", propertyName, propertyValue);
        }
        public static void DeleteCustomProperty(Application app, string propertyName) {
            app.Run("DeleteCustomProperty", propertyName);
        }
        public static string GetCustomPropertyValue(Application app, string propertyName) {
            return (string)app.Run("GetCustomPropertyValue", propertyName);
        }


        /// <summary>
        /// Zero means success, and any other value is thrown with that code. Convert.ToInt32 turns
        /// a null result into 0, so null counts as success.
        /// </summary>
        private static void Check(object result) {
            int resultCode = Convert.ToInt32(result);
            if (resultCode != 0)
                throw new VbeException(resultCode);
        }
    }
}
