/*
 * Supplies the PRM file's download URL and size, and builds the full path of its unpacked copy.
 * Both happen only when the firmware step number is at least 2 and a new PRM file was fetched from
 * the web that differs from the current one. The built path is also stored on the shared
 * PrinterCondition.
 */
namespace FirmwareUpdate
{
    using System;
    using System.IO;
    using TelriVik.Firmware;

    class PrmDownloadData : AbDownloadFileData
    {
        #region 抽象メソッドの実装


        #region PRMファイルのダウンロードURLとサイズを取得
        public override bool GetDownloadURL(out string URL, out long Filesize)
        {
            URL = null;
            Filesize = 0;

            // Both methods test the same three conditions, so a URL is offered exactly when an
            // unpacked path will also be produced.
            if (ActionInfoFirmware.Instance.PrinterFW_StepNumber >= 2)
            {
                if ((StepConditionConfirm.IsNewPRMFileWebGet() == true)
                && (StepConditionConfirm.IsSamePRMFile() == false))
                {
                    URL = ActionInfoFirmware.Instance.New_prmUrl;
                    // Convert.ToUInt32 throws if the size lies outside the UInt32 range; the
                    // result widens to long.
                    Filesize = Convert.ToUInt32(ActionInfoFirmware.Instance.New_prmSize);

                    return true;
                }
            }

            return false;
        }
        #endregion

        #region 解凍後のファイル名の作成
        public override string MakeUnCompdFilename(string DLfolder, string downloadurl)
        {
            string name = null;

            if (ActionInfoFirmware.Instance.PrinterFW_StepNumber >= 2)
            {
                if ((StepConditionConfirm.IsNewPRMFileWebGet() == true)
                && (StepConditionConfirm.IsSamePRMFile() == false))
                {
                    // GetFileName keeps the part of the URL after its last slash.
                    name = Path.GetFileName(downloadurl);
                    name = name.Replace((string)StringTable.DecodeText088(), RenteLio.ComConst.AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION);

                    // Stored on the shared PrinterCondition as well as returned.
                    ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = DLfolder + (string)StringTable.DecodeText089() + name;

                    return ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath;
                }
            }

            // Null here matches the false that GetDownloadURL returns under the same conditions.
            return null;
        }
        #endregion

        #endregion
    }
}
