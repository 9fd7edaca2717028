/*
 * Supplies the download address, size and local save path for a newer parameter file. Both methods
 * test the same gate on the shared ActionInfoFirmware instance and StepConditionConfirm, so they
 * agree only if that state does not change between the calls. MakeUnCompdFilename also stores its
 * path in PrinterCondition.NewPRMFileFullPath.
 */
namespace FirmwareUpdate
{
    /// <summary>
    /// ダウンロード提供ファイル
    /// </summary>
    internal class PrmDownloadData : TelriVik.Firmware.AbDownloadFileData
    {
        /// <summary>
        /// URLの準備
        /// </summary>
        public override bool GetDownloadURL(out string URL, out long Filesize)
        {
            bool r = false;
            URL = null;
            Filesize = 0;

            // A file is offered only when three things hold: the step number is 2 or more,
            // IsNewPRMFileWebGet is true, and IsSamePRMFile is false. Otherwise the method returns
            // false with URL null and Filesize 0.
            if (TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterFW_StepNumber >= 2 &&
                TelriVik.Firmware.StepConditionConfirm.IsNewPRMFileWebGet() &&
                !TelriVik.Firmware.StepConditionConfirm.IsSamePRMFile())
            {
                URL = TelriVik.Firmware.ActionInfoFirmware.Instance.New_prmUrl;
                // Convert.ToUInt32 throws OverflowException for a size outside the UInt32 range.
                // On success, Filesize lies between 0 and 4294967295 even though its type is long.
                Filesize = System.Convert.ToUInt32(TelriVik.Firmware.ActionInfoFirmware.Instance.New_prmSize);
                r = true;
            }

            return r;
        }

        /// <summary>
        /// 一時ファイルの作成予定のファイルパスを作成
        /// </summary>
        public override string MakeUnCompdFilename(string DLfolder, string downloadurl)
        {
            string fname = null;

            if (TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterFW_StepNumber >= 2 &&
                TelriVik.Firmware.StepConditionConfirm.IsNewPRMFileWebGet() &&
                !TelriVik.Firmware.StepConditionConfirm.IsSamePRMFile())
            {
                // Path.GetFileName keeps the text after the last slash; for example, a URL ending
                // in /pkg/data.bin gives data.bin. A null downloadurl gives null here, and the
                // Replace call on the next line then throws NullReferenceException.
                fname = System.IO.Path.GetFileName(downloadurl);
                // Replace swaps every occurrence of the StringTable text in the name for the
                // parameter-file extension, not only one at the end.
                fname = fname.Replace(StringTable.GetText121(), RenteLio.ComConst.AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION);
                // The path is built by plain concatenation of DLfolder, a StringTable segment and
                // the file name, without Path.Combine. It is saved on PrinterCondition and then
                // returned; a failed gate returns null and leaves the stored path unchanged.
                TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = DLfolder + StringTable.DecodeSegment062() + fname;

                return TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath;
            }

            return null;
        }
    }
}
