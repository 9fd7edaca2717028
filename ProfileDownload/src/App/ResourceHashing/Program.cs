/*
 * Entry point of the profile download program. It takes a named mutex so only one instance runs,
 * sets up the log file, and runs the app initializer with the command-line arguments, then runs
 * WzdMainForm on the UI thread. Failures before logging is ready are raised as plain Exceptions
 * and shown in a MessageBox. A failure of InitilizeClientApp is thrown as an EllerenException,
 * which handles its own output. The finally block finalizes the initializer if one was created,
 * and releases the mutex only if this process acquired it.
 */
using System;
using System.Windows.Forms;
using System.Threading;

using RenteLio.ConsoleLog;
using RenteLio.Initialize;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using RenteLio.Localize;

using TelriVik.Profile;

namespace App.ResourceHashing
{
    static class Program
    {
        /// <summary>
        /// Kept in a static field so the mutex object stays referenced for the whole run of Main,
        /// including the time the wizard is open.
        /// </summary>
        private static Mutex ProcessMutex;

        /// <summary>
        /// Windows Forms requires a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            AbAppInitialize cl_initializeApp = null;
            string errMsg = null;
            // Set true only after WaitOne succeeds, so finally never calls ReleaseMutex on a mutex
            // this process does not own, which would throw.
            bool bMutex = false;

            //定義部
            ConsoleSetting cl_consolLog;

            //エラー検出
            EllerenException cl_Elleren = new EllerenException((string)StringTable.DecodeString062());


            try
            {
                //リソースをチェックする。
                ProcessMutex = new Mutex(false, AbComConst.MUTEX_NAME);

                // A timeout of 0 returns at once; false means another process already holds a
                // mutex with this name.
                if (ProcessMutex.WaitOne(0, false) == false)
                {
                    //二重起動チェック
                    throw new Exception(PropLocalize.propMessage.getString((string)StringTable.DecodeString063()));
                }

                bMutex=true;

                //ログ初期化
                cl_consolLog = new ConsoleSetting();

                // If the log file cannot be set up, a plain Exception is thrown and reported by
                // MessageBox, because EllerenException logging is not ready yet.
                if (cl_consolLog.SetLogFile(AbComConst.NT_LOG_ST_PRFL) == false)
                {
                    errMsg = String.Format(
                        PropLocalize.propMessage.getString((string)StringTable.DecodeString064()),
                        StringTable.DecodeString065());
                    throw new Exception(errMsg);
                }

                cl_initializeApp = new AppInitializeProfile();
                cl_initializeApp.setModuleName();

                InitData.Instance.LogOutInstance = cl_initializeApp;

                if (cl_initializeApp.ArgNativeInitilize(AbComConst.NT_LOG_ST_PRFL, args) == false)
                {
                    //初期化が失敗
                    errMsg = String.Format(
                        PropLocalize.propMessage.getString((string)StringTable.DecodeString064()),
                        "(Argument Initialize)");
                    throw new Exception(errMsg);
                }

                cl_Elleren.NtLogOut(1, (string)StringTable.DecodeString066());

                // From here on logging works, so failure is raised as a EllerenException in
                // error-dialog mode instead of a plain Exception.
                if (cl_initializeApp.InitilizeClientApp() == false)
                {
                    errMsg = String.Format(PropLocalize.propMessage.getString((string)StringTable.DecodeString064()), StringTable.DecodeString067());
                    cl_Elleren.SetParameter(EllerenException.OUT_MODE_ERRDIALG, errMsg);
                    throw cl_Elleren;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Blocks until the main form closes; the finally block runs after that.
                Application.Run(new WzdMainForm() );

            }
            catch (EllerenException exElleren)
            {
                //エラーが発生した場合、ログアウトしてアプリケーションを終了する。
                exElleren.NtOutwithMode();
            }
            // In case any unknown error happens 
            catch (Exception ex)
            { 
                //エラー表示
                MessageBox.Show(
                    ex.Message,
                    (string)StringTable.DecodeString068(),
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Exclamation);
            }
            finally
            {
                // Still null if the failure came before the initializer was built, such as a
                // second instance or a failed log setup.
                if (cl_initializeApp != null)
                {
                    //ready for finalize + logouts
                    cl_initializeApp.FinalizeClientApp();
                }
                if (bMutex)
                {
                    //ResourceのUnlock
                    ProcessMutex.ReleaseMutex();
                }
            }
        }//methed end

    }// end Of Class
}
