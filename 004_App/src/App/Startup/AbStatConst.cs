namespace App.Startup
{
    /// <summary>
    /// ランチャーの定数クラス
    /// </summary>
    abstract class AbStatConst
    {
        /// <summary>クラス名と関数名の区切り</summary>
        public static string SUB = ".";

        /// <summary>ログ：関数開始</summary>
        public static string START = "START";

        /// <summary>ログ：関数終了</summary>
        public static string END = "END";

        /// <summary>Webサービス初期化エラー</summary>
        public static string WEB_SRV_INITIALIZE_FAILED_ERR = "Web service initialization failed.";

        /// <summary>起動モードが無いエラー {0}:起動モード</summary>
        public static string MODE_SELECT_ERR = "No start mode matches \"{0}\".";
    }
}
