namespace TelriVik.Firmware
{
    /// <summary>
    /// 製品固有の定数
    /// </summary>
    public class ProductData
    {
        /// <summary>プログラムのフォント</summary>
        public const string PROGRAM_FONT = "ＭＳ ゴシック";
        /// <summary>バージョン情報画面の名前</summary>
        public const string DLLNAME_VERSION = "VersionDialog";
        /// <summary>フォルダの区切り</summary>
        public const string BACKSLASH = "\\";
        /// <summary>ダウンロードファイルの拡張子</summary>
        public const string DOWNLOAD_FILE_NAME_EXTENSION_ZIP = "zip";
        /// <summary>旧PRMのダウンロードURL（シミュレーションNG）</summary>
        public const string OLD_PRMDOWNLOADURL_SIMU_NG = "SIMU_NG";
        /// <summary>旧PRMのダウンロードURL（ネガティブNG）</summary>
        public const string OLD_PRMDOWNLOADURL_NAGATIVE_NG = "NAGATIVE_NG";
    }
}
