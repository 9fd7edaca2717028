using System;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using RenteLio.ComConst;
using RenteLio.Initialize;
using SolmeBex;
using Tests.Framework;
using Xunit;

namespace Tests.Profile
{
    /// <summary>
    /// Starts the profile-download wizard as App.ResourceHashing.Program.Main does, on a fresh config
    /// store (stubs/native) whose install folder is a new temporary folder.
    /// </summary>
    internal static class ProfileWizard
    {
        /// <summary>The install folder of the last Start.</summary>
        public static string InstallDir;

        /// <summary>The profile folder under it (AbComConst's name), where the download page unpacks.</summary>
        public static string ProfileDir { get { return InstallDir + AbComConst.DOWNLOAD_FOLDER_PROFILE.Replace('\\', '/'); } }

        public static void Start()
        {
            string home = Path.Combine(Path.GetTempPath(), "prf_" + Path.GetRandomFileName());
            InstallDir = Path.Combine(home, "install_dir");
            Directory.CreateDirectory(InstallDir);
            File.WriteAllText(Path.Combine(home, "store.txt"), "1\tSOFTWARE\\Galtenex\\Web\tInstallDir\t" + InstallDir + "\n");
            Environment.SetEnvironmentVariable("RENTELIO_HOME", home);

            InitData.Instance.ParamProxyInstance = new RenteLio.XmlParam.EllerenProxy.XmlParamProxy();
            TelriVik.Profile.AppInitializeProfile appInit = new TelriVik.Profile.AppInitializeProfile();
            appInit.setModuleName();
            InitData.Instance.LogOutInstance = appInit;
            if (!appInit.ArgNativeInitilize(AbComConst.NT_LOG_ST_PRFL, new string[] { "WEB=Web" }) || !appInit.InitilizeClientApp())
            {
                throw new InvalidOperationException("initialization failed");
            }
        }

        /// <summary>Shows a new wizard window (page 0) and routes the controllers' interrupts to it.</summary>
        public static TestProfileWizard Show()
        {
            TestProfileWizard wizard = new TestProfileWizard();
            Interrupts.RouteTo(wizard);
            Dialogs.Watch();
            wizard.Show();
            return wizard;
        }

        /// <summary>Writes a .rlarp archive (a zip) into folder, holding the given files with their names as content.</summary>
        public static void AddArchive(string folder, string name, params string[] files)
        {
            using (ZipArchive archive = ZipFile.Open(Path.Combine(folder, name), ZipArchiveMode.Create))
            {
                foreach (string file in files)
                {
                    using (StreamWriter writer = new StreamWriter(archive.CreateEntry(file).Open()))
                    {
                        writer.Write(file);
                    }
                }
            }
        }
    }

    /// <summary>
    /// The profile wizard's window, with the shown page in reach of the tests.
    /// </summary>
    internal class TestProfileWizard : TelriVik.Profile.WzdMainForm
    {
        public AbWzdCtrl ShownCtrl { get { return this.wzdMainFormCtrl.propNowWzdCtrl; } }

        public Control ShownPage { get { return this.Controls[0].Controls.Count == 0 ? null : this.Controls[0].Controls[0]; } }

        /// <summary>Moves to a page as Next would, for tries that begin behind the licence gate.</summary>
        public void Open(int pageNo)
        {
            if (this.wzdMainFormCtrl.movePanelPage(pageNo, true))
            {
                this.showPanelPage();
            }
        }

        /// <summary>Runs the window's events until the shown page is of type T.</summary>
        public T WaitFor<T>() where T : Control
        {
            Assert.True(Dialogs.PumpUntil(() => this.ShownPage is T, 60), typeof(T).Name + " not reached");
            return (T)this.ShownPage;
        }
    }
}
