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
        public ProfileDownloadApp() : base((string)StringDecoder.DecodeText3664Len2(), "ProfileDownload.exe")
        {
        }
    }
}
