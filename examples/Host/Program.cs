// The host's part, for trying the plug-in: an Office application with an open document, the
// terminal's file-transfer peer and the smart client's window around the plug-in.
// Usage: Host [Open|Save|Send] [Excel|Word|PowerPoint] [Offline]
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Office.Interop;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Interop.Word;
using Talrotro.OfficeTools.DataModel.Basv;
using Talrotro.OfficeTools.SFM;
using Talrotro.OfficeTools.SFM.Util;
using Talrotro.OfficeTools.SFM.Views;
using Talrotro.Terminal.FileTransfer;
using Talrotro.Util;
using Talrotro.Util.ServiceAdapters;

public static class Program
{
    [STAThread]
    public static void Main(string[] args)
    {
        // Mode defaults to "Open". It becomes the URL path in the cookie and is compared with
        // "Send" below, so "Save" or any other value gets the dialog view.
        string mode = args.Length > 0 ? args[0] : "Open";
        // Parsing ignores case, so "word" selects Word. An unknown name throws before any setup is
        // done.
        OfficeApplicationType appType = (OfficeApplicationType)Enum.Parse(typeof(OfficeApplicationType), args.Length > 1 ? args[1] : "Excel", true);
        // Offline is set only when the third argument is exactly "Offline", with matching case,
        // unlike the application name.
        Utilities.TerminalOffline = args.Length > 2 && args[2] == "Offline";
        // Any type other than Excel or Word falls through to ".pptx".
        string extension = appType == OfficeApplicationType.Excel ? ".xlsx" : appType == OfficeApplicationType.Word ? ".docx" : ".pptx";

        // The terminal knows its user.
        using (IRegistryKey root = BaseRegistryKey.GetJaltetraRegistryRoot())
        using (IRegistryKey userInfo = root.OpenKey("User Info", true))
        {
            userInfo.SetValue("USERUUID", 1001);
        }
        // Seeds the root with a file of the document's extension, e.g. "Stored.xlsx" for Excel.
        SfmService.Current.AddFile(SfmService.ROOT, "Stored" + extension, new byte[] { 1, 2, 3 });

        // Office, with the document the user is working on.
        OfficeApplication office = appType == OfficeApplicationType.Excel ? new ExcelApplication()
            : appType == OfficeApplicationType.Word ? (OfficeApplication)new WordApplication() : new PowerPointApplication();
        string document = Path.Combine(Path.GetTempPath(), "SFMHost", "Report" + extension);
        // CreateDirectory does nothing if the folder already exists, and WriteAllBytes then
        // overwrites the previous run's document.
        Directory.CreateDirectory(Path.GetDirectoryName(document));
        File.WriteAllBytes(document, new byte[] { 4, 5, 6 });
        office.OpenDocument(document);
        // For Excel this is "Excel.Host". The same string is registered here and handed to the
        // plug-in in the cookie, so the two must match.
        string moniker = appType + ".Host";
        RunningTableUtil.Register(moniker, office);

        new FileTransferPeer(new SFMConfiguration().WintrvDataPath).Start();

        System.Windows.Application application = new System.Windows.Application();
        // The plug-in is created on the host's UI thread, whose context its calls are posted to.
        SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext());
        Window window = new Window { Title = "SFM - " + mode, Width = 800, Height = 500 };
        // Close goes through BeginInvoke, so the callback may be called from any thread. Closing
        // the window ends Run.
        SmartClientHostCookie cookie = new SmartClientHostCookie
        {
            InitializationParameters = new Dictionary<string, string>
            {
                { UserInterfaceHostMessages.ReservedKeyURLPath, mode },
                { UserInterfaceHostMessages.ReservedKeyOfficeApplicationName, "Microsoft " + appType }
            },
            OfficeApplicationMoniker = moniker,
            OfficeApplicationType = appType,
            Close = success => window.Dispatcher.BeginInvoke(new Action(window.Close)),
            OnewayMessage = message => Console.WriteLine(string.Join(", ", message))
        };
        window.Content = mode == "Send" ? FileManagerSendView.CreateRootElement(cookie) : FileManagerDialog.CreateRootElement(cookie);
        // Blocks until the window closes.
        application.Run(window);
    }
}
