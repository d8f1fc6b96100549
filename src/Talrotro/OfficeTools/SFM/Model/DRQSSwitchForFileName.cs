/*
 * One registry switch decides which value gets escaped. When it is on, file names pass through
 * unchanged and the app context is URI-escaped with Uri.EscapeDataString. When it is off, file
 * names are percent-encoded and the context passes through unchanged.
 */
using System;
using Talrotro.OfficeTools.SFM.Util;
using Talrotro.Util;

namespace Talrotro.OfficeTools.SFM.Model
{
    class DRQSSwitchForFileName
    {
        public static string EscapeFileName(string fileName)
        {
            return ApiRegistrySettings.IsEnabledForSFMUploadFileNameFix ? fileName : PercentEncoder.PercentEncode(fileName);
        }

        public static string EscapeAppContext(string appContext)
        {
            return ApiRegistrySettings.IsEnabledForSFMUploadFileNameFix ? Uri.EscapeDataString(appContext) : appContext;
        }
    }
}
