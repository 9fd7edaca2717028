namespace TelriVik.Firmware {
    /// <summary>
    /// ルールファイルが使用するファームURLは、通信の前にダウンロードします。
    /// これらのファイルデータにアクセスするインターフェースです。
    /// </summary>
    public abstract class AbDownloadFileData {
        
        /// <summary>
        /// <para>対象のファームのURLとサイズを取得</para>
        /// <para>URLは、ファイル全体のパスをお返しください</para>
        /// <para>サイズは、byte単位にてお返しください</para>
        /// <para>戻り値には、処理の成功、または失敗の可否を返してください。</para>
        /// <para>falseの場合には、DLプログラムは強制終了します。</para>
        /// </summary>
        /// <param name="URL">対象ファームのURL（ファイル名まで）</param>
        /// <param name="Filesize">対象となるファームのファイルサイズ（単位はbyte）</param>
        /// <returns>処理の成功、または失敗の可否(abort != false)</returns>
        public abstract bool GetDownloadURL(out string URL, out long Filesize);
        
        /// <summary>
        /// ダウンロードしたファイルの解凍フォルダの名前を作成
        /// </summary>
        /// <param name="DLfolder">ローカル上のダウンロード格納トップフォルダ</param>
        /// <param name="downloadurl">対象のダウンロードURL</param>
        /// <returns>ローカルに解凍ファイルを生成する為の、フォルダ名</returns>
        public abstract string MakeUnCompdFilename(string DLfolder, string downloadurl);
    }
}
