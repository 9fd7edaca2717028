namespace App.Startup
{
    /// <summary>
    /// ランチャーの定数クラス
    /// </summary>
    abstract class AbStatConst
    {
        /// <summary>クラス名と関数名の区切り</summary>
        public static string SUB = (string)StringDecoder.DecodeText3648Len2();

        /// <summary>ログ：関数開始</summary>
        public static string START = (string)StringDecoder.DecodeText1010Len18();

        /// <summary>ログ：関数終了</summary>
        public static string END = (string)StringDecoder.DecodeText3018Len16();

        /// <summary>Webサービス初期化エラー</summary>
        public static string WEB_SRV_INITIALIZE_FAILED_ERR = (string)StringDecoder.DecodeText3650Len2();

        /// <summary>起動モードが無いエラー {0}:起動モード</summary>
        public static string MODE_SELECT_ERR = (string)StringDecoder.DecodeText3652Len2();
    }
}
