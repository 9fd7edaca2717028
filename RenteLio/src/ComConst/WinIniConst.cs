namespace RenteLio.ComConst
{
    /// <summary>
    /// Win情報ファイルの定数クラス
    /// </summary>
    public class WinIniConst
    {
        /// <summary>Win情報ファイル {0}:製品フォルダ</summary>
        public static string MimWinIniAppPath = "{0}\\WinApp.ini";

        /// <summary>Win情報の退避ファイル {0}:製品フォルダ</summary>
        public static string MimPropPath = "{0}\\WinApp.prp";
    }
}
