using System;
using System.Configuration;
using System.IO;

namespace Talrotro.OfficeTools.SFM.Util
{
    /// <summary>
    /// SFM service and file transfer settings. The places (router, download and upload URLs and the
    /// terminal's data folder) come from the host's appSettings, keyed "SFM.&lt;property&gt;", and
    /// default to this machine.
    /// </summary>
    public class SFMConfiguration
    {
        public SFMConfiguration()
        {
            BasRouter = Setting("BasRouter", "localhost");
            ServiceName = "sfmsvc";
            MajorVersion = 1;
            MinorVersion = 0;
            TimeOut = 30000;
            DownloadURL = Setting("DownloadURL", "http://localhost/sfm/download");
            DownloadURLBase = Setting("DownloadURLBase", "http://localhost/sfm/download/");
            UploadURL = Setting("UploadURL", "http://localhost/sfm/upload");
            WintrvDataPath = Setting("WintrvDataPath", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Talrotro", "wintrv", "data"));
            ExcelExtension = new[] { "xls", "xlsx", "xlsm", "xlsb", "xlt", "xltx", "xltm", "csv" };
            PowerPointExtension = new[] { "ppt", "pptx", "pptm", "pps", "ppsx", "pot", "potx", "potm" };
            WordExtension = new[] { "doc", "docx", "docm", "dot", "dotx", "dotm", "rtf" };
        }

        public string BasRouter { get; private set; }
        public string ServiceName { get; private set; }
        public int MajorVersion { get; private set; }
        public int MinorVersion { get; private set; }
        /// <summary>Milliseconds a service request may take.</summary>
        public int TimeOut { get; private set; }
        public string DownloadURL { get; private set; }
        public string DownloadURLBase { get; private set; }
        public string UploadURL { get; private set; }
        public string WintrvDataPath { get; private set; }
        /// <summary>Extensions, lower case and without the dot, listed for each Office application.</summary>
        public string[] ExcelExtension { get; private set; }
        public string[] PowerPointExtension { get; private set; }
        public string[] WordExtension { get; private set; }

        private static string Setting(string name, string defaultValue)
        {
            return ConfigurationManager.AppSettings["SFM." + name] ?? defaultValue;
        }
    }
}
