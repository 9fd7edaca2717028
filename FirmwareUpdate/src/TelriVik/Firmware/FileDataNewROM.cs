/*
 * Supplies the new ROM firmware's download URL and size from the shared ActionInfoFirmware
 * instance. It also builds the local full path of the unpacked file and stores that path in
 * PrinterCondition.NewROMFileFullPath.
 */
using System.IO;
using System;

using SolmeBex;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;

namespace TelriVik.Firmware
{
    /// <summary>
    /// 新ファームウエアデータ情報取得＆ダウンロードクラス
    /// </summary>
    class FileDataNewROM : AbDownloadFileData
    {
        /// <summary>
        /// 初期化
        /// </summary>
        public FileDataNewROM()
        { 
        }

        /// <summary>
        /// ダウンロードURL＆ファイル情報の取得
        /// </summary>
        /// <param name="URL">データダウンロードURL取得バッファ</param>
        /// <param name="Filesize">データサイズ取得バッファ</param>
        /// <returns>ダウンロードURLの取得状態</returns>
        /// <remarks>データタイプ＆データ種別よりURL＆DLデータを取得</remarks>
        public override bool GetDownloadURL(out string URL, out long Filesize)
        {
            bool ret = false;

            URL = ActionInfoFirmware.Instance.New_romUrl;
            // The size is converted through UInt32 before the URL is checked, so a size outside
            // the UInt32 range throws even when the URL is empty; Filesize is set in every case
            // that returns.
            Filesize = Convert.ToUInt32(ActionInfoFirmware.Instance.New_romSize);

            if (URL != null && URL != "")
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// 解凍済みファイル名の作成
        /// </summary>
        /// <param name="DLfolder">ダウンロードフォルダ</param>
        /// <param name="downloadurl">ダウンロードURL</param>
        /// <returns>解凍ファイルフルパス</returns>
        /// <remarks>ダウンロードURLよりファイル名を切り出し解凍ファイルフルパスを作成</remarks>
        public override string MakeUnCompdFilename(string DLfolder, string downloadurl)
        {
            string str = null;

            str = Path.GetFileName(downloadurl);
            // Every occurrence of fwr in the name is replaced, not only the extension, so abc.fwr
            // becomes abc. followed by the constant's text.
            str = str.Replace("fwr", AbComConst.FIRMWARE_ROM_FILE_NAME_EXTENSION);
            
            ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath = DLfolder + "\\" + str;
            return ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath;

        }
    }
}
