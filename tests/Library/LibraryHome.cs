using System;
using System.IO;
using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.NtComDll;

namespace Tests.Library
{
    /// <summary>
    /// A program's initialization object, as the programs derive it from the library's.
    /// </summary>
    internal class TestApp : AbAppInitialize
    {
        public override void setModuleName()
        {
            m_NtLogModName = "LibraryTests";
        }
    }

    /// <summary>
    /// A fresh RENTELIO_HOME for the native stand-ins (stubs/native), whose config store names it as
    /// the install folder, and the library started on it as a program starts it.
    /// </summary>
    internal static class LibraryHome
    {
        public static string Dir;

        public static TestApp Start()
        {
            Dir = Path.Combine(Path.GetTempPath(), "lib_" + Path.GetRandomFileName());
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("RENTELIO_HOME", Dir);
            NtComDllCtrl.SetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegWeb, AbComConst.REG_KEY_INSTALLDIR, Dir);
            return Init();
        }

        /// <summary>Starts the library again on the same folder, as the next run of a program would.</summary>
        public static TestApp Init()
        {
            InitData.Instance.ParamProxyInstance = new RenteLio.XmlParam.EllerenProxy.XmlParamProxy();
            TestApp app = new TestApp();
            app.setModuleName();
            InitData.Instance.LogOutInstance = app;
            if (!app.ArgNativeInitilize(AbComConst.NT_LOG_ST_NTCM, new string[0]) || !app.InitilizeClientApp())
            {
                throw new InvalidOperationException("initialization failed");
            }
            return app;
        }

        public static string Log
        {
            get { return File.ReadAllText(Path.Combine(Dir, "NtWebClient.log")); }
        }

        /// <summary>
        /// Runs the action while the tests' dialog watcher closes the message boxes it shows, as a user
        /// pressing OK would; returns how many were closed.
        /// </summary>
        public static int ClosingDialogs(Action action)
        {
            Tests.Framework.Dialogs.Watch();
            action();
            return Tests.Framework.Dialogs.Closed;
        }
    }
}
