/*
 * Describes the old PRM download. GetDownloadURL reads the URL and size from the shared
 * ActionInfoFirmware singleton. MakeUnCompdFilename turns the URL's file name into a .prm path and
 * writes that path back into shared PrinterCondition state. Both methods act only when
 * IsPRMFileGet and IsOldPRMFileWebGet are both true. Otherwise they return false or null and leave
 * shared state unchanged.
 */
using System;
using RenteLio.Localize;
using System.IO;
using RenteLio.EllerenExcept;

namespace TelriVik.Firmware
{
    /// <summary>旧PRMファイル情報クラス</summary>
    public class FileDataOldPRM : AbDownloadFileData
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FileDataOldPRM()
            :base()
        {

        }

		/// <summary>
		/// 相手側URL,ファイルの長さの取得
		/// </summary>
		/// <param name="URL">相手側URL</param>
		/// <param name="Filesize">サーバ側のファイルサイズ</param>
		/// <returns>true:対象あり、false:対象無し</returns>
        public override bool GetDownloadURL(out string URL, out long Filesize)
        {
            bool bRet = false;

            // The out values are set before any early return, so a false result always comes with
            // null and 0.
            URL = null;
            Filesize = 0;
				
			// Both step conditions must hold; if either is false the method reports no target.
			if(StepConditionConfirm.IsPRMFileGet() && StepConditionConfirm.IsOldPRMFileWebGet())
			{
				// A URL equal to either marker constant means there is no usable download. The URL
				// is cleared in the singleton, so later readers see null, and false is returned.
				if((ActionInfoFirmware.Instance.Old_prmUrl == ProductData.OLD_PRMDOWNLOADURL_SIMU_NG)
					|| (ActionInfoFirmware.Instance.Old_prmUrl == ProductData.OLD_PRMDOWNLOADURL_NAGATIVE_NG) )
				{
					ActionInfoFirmware.Instance.Old_prmUrl = null;
					return bRet;
				}
					
				URL = ActionInfoFirmware.Instance.Old_prmUrl;
				// Conversion to unsigned 32-bit throws if the stored size cannot be represented,
				// and nothing here catches it.
				Filesize = System.Convert.ToUInt32(ActionInfoFirmware.Instance.Old_prmSize);
				bRet = true;
			}

            return bRet;
        }


		/// <summary>
		/// 解凍先のフォルダとファイル名を作成
		/// </summary>
		/// <param name="DLfolder">保存フォルダ</param>
		/// <param name="downloadurl">サーバ側のURL</param>
		/// <returns>保存フルパス</returns>
        public override string MakeUnCompdFilename(string DLfolder, string downloadurl)
        {
            string filename = null;
			
			if (StepConditionConfirm.IsPRMFileGet() && StepConditionConfirm.IsOldPRMFileWebGet())
			{
				//URLでzipファイルの最後尾からファイル名(zip)を取得しReplaceメソッドで拡張子をprmに変更した文字列をファイル名に格納
				filename = Path.GetFileName(downloadurl);
				// Replace swaps every occurrence of the zip extension constant in the name, not
				// only the trailing one.
				filename = filename.Replace(ProductData.DOWNLOAD_FILE_NAME_EXTENSION_ZIP,
											RenteLio.ComConst.AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION);


				// The full path is stored in shared printer state so that later steps can find the
				// unpacked file. The same value is returned.
				ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = DLfolder
																                + ProductData.BACKSLASH
                                                                                + filename;
								
				return ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath;
			}

			// When the conditions fail, the stored path is left as it was.
			return null;
        }

    }
}
