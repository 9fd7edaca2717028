/*
 * Gives the old firmware ROM's download URL and size from the shared ActionInfoFirmware state, and
 * builds the local path for the unpacked ROM, storing it in the shared printer condition, where
 * the end page's undo record later reads its file name.
 */
using System;
using RenteLio.ComConst;

namespace TelriVik.Firmware
{
    /// <summary>
    /// ダウンロード旧バージョンファームROM情報クラス
    /// </summary>
    internal class FileDataOldROM : AbDownloadFileData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileDataOldROM()
        {
        }

        public override bool GetDownloadURL(out string URL, out long Filesize)
        {
            bool bRetc = false;

            URL = ActionInfoFirmware.Instance.Old_romUrl;
            // Converted before the URL check, so a size outside the unsigned 32-bit range throws
            // here instead of returning false.
            Filesize = System.Convert.ToUInt32(ActionInfoFirmware.Instance.Old_romSize);

            if ((URL != null) && (URL != ""))
            {
                bRetc = true;
            }

            return bRetc;
        }

        public override string MakeUnCompdFilename(string DLfolder, string downloadurl)
        {
            string strFilePath = null;

            // Every "fwr" in the name is replaced, not only the extension.
            strFilePath = System.IO.Path.GetFileName(downloadurl);

            // 設定ファイルに記述されているファイル名の拡張子を「マーク.ROM」に変更する
            strFilePath = strFilePath.Replace("fwr", AbComConst.FIRMWARE_ROM_FILE_NAME_EXTENSION);

            // ファームROMファイル格納パスを設定
            ActionInfoFirmware.Instance.PrinterCondition.OldROMFileFullPath = DLfolder + "\\" + strFilePath;

            return ActionInfoFirmware.Instance.PrinterCondition.OldROMFileFullPath;
        }
    }
}
