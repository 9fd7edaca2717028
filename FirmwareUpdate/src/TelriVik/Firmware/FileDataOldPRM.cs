/*
 * Gives the old PRM file's download address and size, and its local unpacked path. It does so only
 * when both StepConditionConfirm checks pass. All values are read from
 * ActionInfoFirmware.Instance, and the path is also written back there.
 */
using RenteLio.ComConst;
using System;
using System.IO;

namespace TelriVik.Firmware
{
    /// <summary>
    /// 古PRMファイル用ダウンロードデータクラス
    /// </summary>
    public class FileDataOldPRM : AbDownloadFileData
    {
        #region <コンストラクタ>
        public FileDataOldPRM()
        {
        }
        #endregion

        #region Public メソッド
        /// <summary>
        /// 古PRMファイルURL設定
        /// </summary>
        /// <param name="URL">DownloadURL</param>
        /// <param name="Filesize">Filesize</param>
        /// <returns></returns>
        public override bool GetDownloadURL(out string URL, out long Filesize)
        {
            // The outputs start as null and 0, so every false return leaves them that way.
            bool Result = false;
            URL = null;
            Filesize = 0;

            //確認画面にて、古PRMファイルが取得対象にされているか?
            //かつ古PRMファイルの取得が可能か?
            if (StepConditionConfirm.IsPRMFileGet()
                && StepConditionConfirm.IsOldPRMFileWebGet())
            {
                // A stored URL equal to either constant counts as no file. It is cleared from the
                // shared state, so later calls also see null, and false is returned.
                if (ActionInfoFirmware.Instance.Old_prmUrl == ZenravikConstants.AbUgConsts.WRBA90009820
                    || ActionInfoFirmware.Instance.Old_prmUrl == ZenravikConstants.AbUgConsts.WRBA90019620)
                {
                    ActionInfoFirmware.Instance.Old_prmUrl = null;
                    return Result;
                }

                URL = ActionInfoFirmware.Instance.Old_prmUrl;
                Filesize = System.Convert.ToUInt32(ActionInfoFirmware.Instance.Old_prmSize);
                Result = true;
            }

            return Result;
        }

        /// <summary>
        /// 古PRM圧縮ファイル名作成
        /// </summary>
        /// <param name="DLfolder"></param>
        /// <param name="downloadurl"></param>
        /// <returns></returns>
        public override string MakeUnCompdFilename(string DLfolder, string downloadurl)
        {
            //確認画面にて、古PRMファイルが取得対象にされているか?
            //かつ古PRMファイルの取得が可能か?
            if (StepConditionConfirm.IsPRMFileGet()
                && StepConditionConfirm.IsOldPRMFileWebGet())
            {
                // Only the last URL segment is kept, and Replace swaps every occurrence of the
                // excluded extension text in it, not only a trailing one.
                String downloadfile = Path.GetFileName(downloadurl);

                // 拡張子は、prmで作成する
                downloadfile = downloadfile.Replace(ZenravikConstants.AbUgConsts.WRBA90019620exceptFileExtension,
                                                                   AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION);

                // The tag is joined to DLfolder with no separator, then a backslash and the name
                // are added.
                ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath = DLfolder + ZenravikConstants.AbUgConsts.PRM_UNCOMPRESS_FILE_NAME_TAG + ("\\" + downloadfile);
                return ActionInfoFirmware.Instance.PrinterCondition.OldPRMFileFullPath;
            }
            // Returned when either check fails; no shared state changes.
            return null;
        }
        #endregion
    }
}
