using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using RenteLio.ComConst;
using RenteLio.Initialize;
using SolmeBex;

namespace Tests.Framework
{
    /// <summary>
    /// Starts the program-download wizard as Wizard.Launcher does, on a fresh config store (stubs/native)
    /// whose install folder is a new temporary folder, and shows its main window.
    /// </summary>
    internal static class ProgramWizard
    {
        /// <summary>The install folder of the last Start (its name holds the hidden strings' filler '_').</summary>
        public static string InstallDir;

        /// <summary>The program's initialization object of the last Start.</summary>
        public static TelriVik.Program.AppInitializeProgram AppInit;

        public static void Start()
        {
            string home = Path.Combine(Path.GetTempPath(), "wzd_" + Path.GetRandomFileName());
            InstallDir = Path.Combine(home, "install_dir");
            Directory.CreateDirectory(InstallDir);
            File.WriteAllText(Path.Combine(home, "store.txt"), "1\tSOFTWARE\\Galtenex\\Web\tInstallDir\t" + InstallDir + "\n");
            Environment.SetEnvironmentVariable("RENTELIO_HOME", home);
            Init();
        }

        /// <summary>Initializes the program again on the same store, as a new start would.</summary>
        public static void Init()
        {
            InitData.Instance.ParamProxyInstance = new RenteLio.XmlParam.EllerenProxy.XmlParamProxy();
            AppInit = new TelriVik.Program.AppInitializeProgram();
            AppInit.setModuleName();
            InitData.Instance.LogOutInstance = AppInit;
            if (!AppInit.ArgNativeInitilize(AbComConst.NT_LOG_ST_PROG, new string[] { "WEB=Web" }) || !AppInit.InitilizeClientApp())
            {
                throw new InvalidOperationException("initialization failed");
            }
        }

        /// <summary>Shows a new wizard window (page 0) and routes the controllers' interrupts to it.</summary>
        public static TestWizard Show()
        {
            TestWizard wizard = new TestWizard();
            Interrupts.RouteTo(wizard);
            Dialogs.Watch();
            wizard.Show();
            return wizard;
        }
    }

    /// <summary>
    /// The program's wizard window with its controller and manager in reach of the tests.
    /// </summary>
    internal class TestWizard : TelriVik.Program.WzdMainForm
    {
        public AbWzdMainFormCtrl Ctrl { get { return this.wzdMainFormCtrl; } }

        public AbWzdCtrlManager Manager { get { return this.wzdCtrlManager; } }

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
    }

    /// <summary>
    /// InstanceMainForm keeps the first interrupt target it is given for the whole process; the tests
    /// give it this relay, which passes the controllers' calls to the wizard window under test.
    /// </summary>
    internal class Interrupts : IfWzdMainFormInterrupt
    {
        private static readonly Interrupts relay = new Interrupts();
        private static IfWzdMainFormInterrupt target;

        public static void RouteTo(IfWzdMainFormInterrupt wizard)
        {
            InstanceMainForm.WzdMainFormInterrupt = relay;
            target = wizard;
        }

        public void doNextEvent() { target.doNextEvent(); }

        public void doBackEvent() { target.doBackEvent(); }

        public void UpdateMainWindow() { target.UpdateMainWindow(); }
    }

    /// <summary>
    /// Closes the message boxes the code shows (as a user pressing OK would) and counts them.
    /// </summary>
    internal static class Dialogs
    {
        public static int Closed;

        /// <summary>When set, a dialog it answers (returns true for) is left to that answer instead of closed.</summary>
        public static Func<Form, bool> Answer;

        private static System.Windows.Forms.Timer timer;

        private static readonly System.Collections.Generic.List<Form> seen = new System.Collections.Generic.List<Form>();

        public static void Watch()
        {
            Closed = 0;
            seen.Clear();
            if (timer == null)
            {
                timer = new System.Windows.Forms.Timer();
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                    {
                        Form form = Application.OpenForms[i];
                        if (form.Modal)
                        {
                            // a dialog slow to close is met again by the next tick: counted once
                            if (!seen.Contains(form))
                            {
                                seen.Add(form);
                                Closed++;
                            }
                            if (Answer == null || !Answer(form))
                            {
                                form.Close();
                            }
                        }
                    }
                };
                timer.Start();
            }
        }

        /// <summary>Runs the window's events until done() holds or the time is up.</summary>
        public static bool PumpUntil(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }
    }
}
