namespace App.Startup
{
    /// <summary>
    /// プロファイルダウンロードを起動します
    /// </summary>
    class ProfileDownloadApp : ProgramDownloadApp
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProfileDownloadApp() : base("AppProfileDL", "ProfileDownload.exe")
        {
        }
    }
}
