/*
 * Holds the launcher's startup state in one shared instance: the license flag, the tool, RIP and
 * program folders, and the test package. It also builds the "key, separator, value, space"
 * argument fragments used to start other programs. The folder values are filled in during
 * initialization and read later when a launch command line is built. Every fragment ends in a
 * single space, so callers build a command line by simple concatenation.
 */
using System;

using RenteLio.ActionInfo;
using RenteLio.Initialize;

namespace App.Startup
{
    /// <summary>
    /// ランチャーの起動情報を保持するクラス
    /// 起動する各プログラムへの引数は、ランチャー自身が受け取る引数と同じ「キー=値」の形で作る。
    /// </summary>
    class AppConfig
    {
        /////////////////////////////////////////////////////////////////
        //
        //  Public Member
        //
        /////////////////////////////////////////////////////////////////

        /// <summary>RIPのレジストリキー引数 {0}:キー</summary>
        public static string RlpArgFormat = ActionInfoConst.ARG_KEY_RLP + ActionInfoConst.ARG_SEPARATOR + "{0} ";

        /// <summary>ツールのレジストリキー引数 {0}:キー</summary>
        public static string ag = ActionInfoConst.ARG_KEY_WEB + ActionInfoConst.ARG_SEPARATOR + "{0} ";

        /// <summary>ランチャーのパス引数 {0}:パス</summary>
        public static string ak = "LAUNCHER" + ActionInfoConst.ARG_SEPARATOR + "\"{0}\" ";

        /// <summary>引数の終わり</summary>
        public static string am = String.Empty;

        /////////////////////////////////////////////////////////////////
        //
        //  Private Member
        //
        /////////////////////////////////////////////////////////////////

        private static AppConfig instance;

        /// <summary>
        /// Stays false until SetLicensed is called.
        /// </summary>
        private bool    licensed = false;
        /// <summary>
        /// Written by bq and read by br and bd. It is null until bq runs.
        /// </summary>
        private string  webFolder;
        /// <summary>
        /// SetUpWebRegistration stores null here when the RLP install folder cannot be read, so
        /// readers must allow for null.
        /// </summary>
        private string  workFolder;
        private string  programFolder;
        private string  testPackage;

        /// <summary>
        /// Private, so every caller shares the single object returned by GetInstance.
        /// </summary>
        private AppConfig()
        {
        }

        /////////////////////////////////////////////////////////////////
        //
        //  Public Method
        //
        /////////////////////////////////////////////////////////////////
        /// <summary>
        /// インスタンスを返却します
        /// </summary>
        public static AppConfig GetInstance()
        {
            // The instance is created on the first call and reused on every later call.
            if (instance == null)
            {
                instance = new AppConfig();
            }
            return instance;
        }

        /// <summary>ライセンス認証済みを設定</summary>
        public void SetLicensed(bool pr_licensed)
        {
            licensed = pr_licensed;
        }

        /// <summary>ライセンス認証済みか</summary>
        public bool IsLicensed()
        {
            return licensed;
        }

        /// <summary>ツールのインストールフォルダを設定</summary>
        public void bq(string pr_folder)
        {
            webFolder = pr_folder;
        }

        /// <summary>ツールのインストールフォルダ</summary>
        public string br()
        {
            return webFolder;
        }

        /// <summary>RIPのインストールフォルダを設定</summary>
        public void SetWorkFolder(string pr_folder)
        {
            workFolder = pr_folder;
        }

        /// <summary>RIPのインストールフォルダ</summary>
        public string GetWorkFolder()
        {
            return workFolder;
        }

        /// <summary>RIPのプログラムフォルダを設定</summary>
        public void SetProgramFolder(string pr_folder)
        {
            programFolder = pr_folder;
        }

        /// <summary>RIPのプログラムフォルダ</summary>
        public string bp()
        {
            return programFolder;
        }

        /// <summary>テストパッケージを設定</summary>
        public void SetTestPackage(string pr_package)
        {
            testPackage = pr_package;
        }

        /// <summary>テストパッケージ</summary>
        public string GetTestPackage()
        {
            return testPackage;
        }

        /// <summary>起動モード引数 {0}:起動モード</summary>
        public string bb(string pr_mode)
        {
            // For example, bb(mode) gives the mode key, the separator, the mode and a trailing
            // space. The next fragment can then follow directly.
            return ActionInfoConst.ARG_KEY_MODE + ActionInfoConst.ARG_SEPARATOR + pr_mode + " ";
        }

        /// <summary>ツールのインストールフォルダ引数のキー</summary>
        public string bc()
        {
            // Has no trailing space because bd supplies the value. bc() followed by bd() forms one
            // argument.
            return "FOLDER" + ActionInfoConst.ARG_SEPARATOR;
        }

        /// <summary>ツールのインストールフォルダ引数の値</summary>
        public string bd()
        {
            // The folder is quoted so a path with spaces stays one argument. A null folder gives
            // an empty pair of quotes.
            return "\"" + webFolder + "\" ";
        }

        /// <summary>ツールとRIPのレジストリキー引数</summary>
        public string be()
        {
            // Puts the tool key first and the RLP key second, the reverse of the order
            // AgLicensePageApp uses.
            return String.Format(ag, InitData.Instance.ArgRegWeb) + String.Format(RlpArgFormat, InitData.Instance.ArgRegRLP);
        }

        /// <summary>RIPのプログラムフォルダ引数</summary>
        public string bf(string pr_folder)
        {
            // The folder is quoted, the same way as in bd.
            return "SETTING" + ActionInfoConst.ARG_SEPARATOR + "\"" + pr_folder + "\" ";
        }

        /// <summary>追加の引数</summary>
        public string bg(string pr_value)
        {
            // The value is appended without quotes, unlike bd and bf.
            return pr_value + " ";
        }
    }
}
