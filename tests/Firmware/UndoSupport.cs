using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RenteLio.ComConst;
using TelriVik.Firmware;
using Tests.Framework;

namespace Tests.Firmware
{
    /// <summary>
    /// The undo jobs' steps: the update that leaves the undo information behind, the undo wizard run on to
    /// its end page, and the program's start (FirmwareUpdate.Program.Main) with a hand on the windows it shows.
    /// </summary>
    internal static class Undo
    {
        public const string Printer = "model=M1\nfirmware=1.00\nserial=SN0001\nkind=1\nparameters=printer.prm\n";

        /// <summary>The undo file the update writes for the printer.</summary>
        public static string FileOf(FirmwareHome home)
        {
            return home.InstallDir + AbComConst.UNDO_FOLDER.Replace('\\', '/') + "/M1_SN0001." + AbComConst.FIRMWARE_UNDO_FILE_NAME_EXTENSION;
        }

        /// <summary>Updates the printer from 1.00 to 1.10 with the update wizard, behind its licence page.</summary>
        public static void Update()
        {
            using (FirmwareWizard wizard = new FirmwareWizard(0))
            {
                wizard.Open(5);
                wizard.RunToEnd();
            }
        }

        /// <summary>
        /// Goes on from the page shown as a user would (agrees where a page asks for it, presses Next, waits
        /// while a background page works) until the undo wizard's end page (21). Gives the pages passed.
        /// </summary>
        public static string RunToEnd(FirmwareWizard wizard)
        {
            StringBuilder pages = new StringBuilder();
            for (int step = 0; step < 30 && wizard.Now.wzdPnlPageNo != 21; step++)
            {
                int from = wizard.Now.wzdPnlPageNo;
                pages.Append(from).Append(' ');
                if (!wizard.Now.isBackground)
                {
                    if (!wizard.Now.isNextButton)
                    {
                        wizard.Now.GenerateEvent(1, null, null);
                    }
                    wizard.doNextEvent();
                }
                Dialogs.PumpUntil(() => wizard.Now.wzdPnlPageNo != from, 60);
            }
            return pages.Append(wizard.Now.wzdPnlPageNo).ToString();
        }

        /// <summary>
        /// Runs the program's Main with no arguments on a thread of its own and hands each window it shows to
        /// answer, once; the answer must end it (close it, or choose on it). Gives the windows' names in order.
        /// The libraries Main finalizes at its end are initialized again for the test's next steps.
        /// </summary>
        public static string Start(FirmwareHome home, Action<Form> answer)
        {
            // the installed files whose versions the entrance dialog logs (VersionDialog)
            string bin = FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdBin);
            Directory.CreateDirectory(bin);
            foreach (string file in new string[] { "bootcntrl.exe", "cntrl.exe", "CommServlet.dll", "Control.exe", "msvcp100.dll",
                "msvcr100.dll", "pap07f.dll", "pap09f.dll", "Printer.exe", "StatusManager.exe", "ExeCut.exe" })
            {
                File.WriteAllText(Path.Combine(bin, file), "");
            }
            // Mono posts the background pages' completions to the thread that first took a window-event
            // context: it must be the test's, which goes on, not the program's, which ends here.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Interrupts.RouteTo(null);
            TextWriter console = Console.Out;
            StringBuilder shown = new StringBuilder();
            Thread program = new Thread(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                Form answered = null;
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    Form form = Application.OpenForms.Count == 0 ? null : Application.OpenForms[Application.OpenForms.Count - 1];
                    if (form != null && form != answered && form.Visible)
                    {
                        answered = form;
                        shown.Append(form.GetType().Name).Append(' ');
                        try
                        {
                            answer(form);
                        }
                        catch (Exception)
                        {
                            form.Close();
                        }
                    }
                };
                timer.Start();
                typeof(WzdMainForm).Assembly.GetType("FirmwareUpdate.Program")
                    .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { new string[0] });
                timer.Stop();
            });
            program.IsBackground = true;
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            bool ended = program.Join(120000);
            // Main writes the console into its log file (ConsoleSetting), which the next start opens again
            TextWriter log = Console.Out;
            Console.SetOut(console);
            log.Dispose();
            home.Init();
            return ended ? shown.ToString().Trim() : "no end";
        }

        /// <summary>The first control of that type on the form.</summary>
        public static T Find<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                T found = control as T ?? Find<T>(control);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
