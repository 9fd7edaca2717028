using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using RenteLio.ComConst;
using RenteLio.Initialize;
using SolmeBex;
using TelriVik.Firmware;
using Tests.Framework;

namespace Tests.Firmware
{
    /// <summary>
    /// Starts the firmware-update program as FirmwareUpdate.Program does, on a fresh config store and simulated
    /// printer (stubs/native) whose install folder is a new temporary folder, with the stand-in web service
    /// (bin/EllerenServer.exe) serving a catalogue of two firmware versions of the printer's model.
    /// </summary>
    internal sealed class FirmwareHome : IDisposable
    {
        public readonly string Home;
        public readonly string InstallDir;
        public readonly string Catalogue;
        private readonly Process server;

        /// <param name="printer">the simulated printer's state (printer.txt), null for none</param>
        /// <param name="newRomInArchive">the ROM's name inside the newer firmware's archive</param>
        /// <param name="newRomSize">the newer ROM's size the catalogue gives, null for its file's length</param>
        public FirmwareHome(string printer, string newRomInArchive, string newRomSize = null)
        {
            Home = Path.Combine(Path.GetTempPath(), "fw_" + Path.GetRandomFileName());
            InstallDir = Path.Combine(Home, "install_dir");
            Catalogue = Path.Combine(Home, "catalogue");
            Directory.CreateDirectory(InstallDir);
            Directory.CreateDirectory(Catalogue);
            File.WriteAllText(Path.Combine(Home, "store.txt"),
                "1\tSOFTWARE\\Galtenex\\FirmwareUpdate\tInstallDir\t" + InstallDir + "\n"
                + "1\tSOFTWARE\\Galtenex\\FirmwareUpdate\tINSTALLMODE\t0\n");
            if (printer != null)
            {
                File.WriteAllText(Path.Combine(Home, "printer.txt"), printer);
                File.WriteAllText(Path.Combine(Home, "printer.prm"), "PARAM=printer\n");
            }
            Archive("m1_100.fwr", "m1_100.lpb", "firmware=1.00\n");
            Archive("m1_110.fwr", newRomInArchive, "firmware=1.10\n");
            Archive("m1_100.fwp", "m1_100.prm", "PARAM=100\n");
            Archive("m1_110.fwp", "m1_110.prm", "PARAM=110\n");
            File.WriteAllText(Path.Combine(Catalogue, "catalogue.xml"), "<catalogue>"
                + Firmware("1.00", "m1_100", null) + Firmware("1.10", "m1_110", newRomSize) + "</catalogue>");
            Environment.SetEnvironmentVariable("RENTELIO_HOME", Home);

            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string exe = Path.Combine(Path.GetDirectoryName(typeof(FirmwareHome).Assembly.Location), "EllerenServer.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + Catalogue + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            server = Process.Start(start);
            server.StandardOutput.ReadLine();
            Type settings = typeof(WzdMainForm).Assembly.GetType("TelriVik.Firmware.Properties.Settings");
            ApplicationSettingsBase values = (ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null, null);
            values["AppWebcFirmware_elleren_elleren"] = "http://127.0.0.1:" + port + "/elleren.asmx";

            Init();
            File.WriteAllText(PathOf(FileResourceCtrl.FILE_NAME_LICENSE), "{\\rtf1 Licence terms.\\par}");
            // the pictures the restart and confirmation pages show, under the names the program builds
            foreach (string key in new string[] {
                FileResourceCtrl.FILE_NAME_IMG_RESTART1 + "RestartInfo", FileResourceCtrl.FILE_NAME_IMG_RESTART2 + "ConfirmInfo",
                FileResourceCtrl.FILE_NAME_IMG_CONFIRMUPDATE + "RestartInfo", FileResourceCtrl.FILE_NAME_IMG_CONFIRMUPDATE + "ConfirmParms",
                FileResourceCtrl.FILE_NAME_IMG_SWITCH + LF_STRING.POWER_SWITCH_OFF + "RestartInfo" })
            {
                new System.Drawing.Bitmap(1, 1).Save(PathOf(key), System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        /// <summary>The program's start: its initialization object and the firmware-update information.</summary>
        public void Init()
        {
            InitData.Instance.ParamProxyInstance = new RenteLio.XmlParam.EllerenProxy.XmlParamProxy();
            AppInitializeFirmware init = new AppInitializeFirmware();
            init.setModuleName();
            InitData.Instance.LogOutInstance = init;
            InitData.Instance.RegWeb = AbComConst.REG_KEY_DEF_FWUP;
            if (!init.ArgNativeInitilize(AbComConst.NT_LOG_ST_FIRM, new string[0]))
            {
                throw new InvalidOperationException("initialization failed");
            }
            ActionInfoFirmware.Instance.Init(null);
            if (!init.InitilizeClientApp())
            {
                throw new InvalidOperationException("initialization failed");
            }
        }

        /// <summary>The state the simulated printer holds now.</summary>
        public string Printer
        {
            get { return File.ReadAllText(Path.Combine(Home, "printer.txt")); }
        }

        /// <summary>
        /// The file FileResourceCtrl gives for a resource key: the environment folder, the separator, the key
        /// and the extension (hidden strings, runs of '_' under the table's stand-in).
        /// </summary>
        internal static string PathOf(string key)
        {
            Type table = typeof(WzdMainForm).Assembly.GetType("FirmwareUpdate.StringTable");
            string separator = (string)table.GetMethod("DecodeSegment062", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            string[] extensions = (string[])typeof(FileResourceCtrl).GetField("extensions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(FileResourceCtrl.Instance);
            return FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdEnv) + separator + key + extensions[2];
        }

        private void Archive(string name, string entry, string text)
        {
            using (ZipArchive zip = new ZipArchive(File.Create(Path.Combine(Catalogue, name)), ZipArchiveMode.Create))
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(entry).Open()))
            {
                writer.Write(text);
            }
        }

        private static string Firmware(string version, string name, string romSize)
        {
            return "<firmware " + (romSize == null ? "" : "romSize=\"" + romSize + "\" ") + "version=\"" + version + "\" versionTitle=\"FW " + version + "\" rom=\"" + name + ".fwr\" prm=\"" + name
                + ".fwp\" paramBackupTime=\"1\" paramTransmitTime=\"1\" firmwareTransmitTime=\"1\" firmwareUpdateTime=\"1\" CorreStep=\"2\""
                + " DownReqVersion=\"1.00\" latestVersion=\"1\" infoUrl=\"about:blank\" />";
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
            Directory.Delete(Home, true);
        }
    }

    /// <summary>
    /// The program's wizard window with its controller and manager in reach of the tests.
    /// </summary>
    internal class FirmwareWizard : WzdMainForm
    {
        public FirmwareWizard(int mode) : base(mode)
        {
            Interrupts.RouteTo(this);
            Dialogs.Watch();
            this.Show();
        }

        public AbWzdMainFormCtrl Ctrl { get { return this.wzdMainFormCtrl; } }

        public AbWzdCtrlManager Manager { get { return this.wzdCtrlManager; } }

        public AbWzdCtrl Now { get { return this.wzdMainFormCtrl.propNowWzdCtrl; } }

        /// <summary>The window's Next button.</summary>
        public Control NextButton { get { return this.Controls[2]; } }

        /// <summary>The page shown in the window.</summary>
        public Control ShownPage { get { return this.Controls[0].Controls.Count == 0 ? null : this.Controls[0].Controls[0]; } }

        /// <summary>Moves to a page as Next would, for tries that begin behind the licence gate.</summary>
        public void Open(int pageNo)
        {
            if (this.wzdMainFormCtrl.movePanelPage(pageNo, true))
            {
                this.showPanelPage();
            }
        }

        /// <summary>
        /// Goes on from the page shown as a user would: agrees where a page asks for it, presses Next, and
        /// waits while a background page works, until the end page (20). Gives the pages passed.
        /// </summary>
        public string RunToEnd()
        {
            StringBuilder pages = new StringBuilder();
            for (int step = 0; step < 30 && this.Now.wzdPnlPageNo != 20; step++)
            {
                int from = this.Now.wzdPnlPageNo;
                pages.Append(from).Append(' ');
                if (!this.Now.isBackground)
                {
                    if (!this.Now.isNextButton)
                    {
                        this.Now.GenerateEvent(1, null, null);
                    }
                    this.doNextEvent();
                }
                Dialogs.PumpUntil(() => this.Now.wzdPnlPageNo != from, 60);
            }
            return pages.Append(this.Now.wzdPnlPageNo).ToString();
        }

        /// <summary>Runs the window's events until the page of that type is shown.</summary>
        public bool WaitFor<T>()
        {
            return Dialogs.PumpUntil(() => this.ShownPage is T, 60);
        }
    }
}
