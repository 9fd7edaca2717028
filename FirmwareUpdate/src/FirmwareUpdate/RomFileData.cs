/*
 * Reads the new ROM's download URL and size from the shared firmware action state, then derives
 * the local file path for the download and stores that path back into the printer condition.
 */
using System;
using RenteLio.ComConst;
using TelriVik.Firmware;

namespace FirmwareUpdate
{
    /// <summary>
    /// ダウンロード用クラス
    /// </summary>
    internal class RomFileData : AbDownloadFileData
    {
        public override Boolean GetDownloadURL(out String URL , out Int64 Filesize)
        {
            Boolean result = false ;
            URL 		= ActionInfoFirmware.Instance.New_romUrl   ;
            Filesize 	= Convert.ToUInt32(ActionInfoFirmware.Instance.New_romSize);

            // A null or empty URL returns false, but both out values are still set.
            if(URL!=null && URL != "" )
            { 
                result = true;
            }

            return result;
        }

        public override String MakeUnCompdFilename(String DLfolder, String downloadurl)
        {
            String filename = null;
            filename = System.IO.Path.GetFileName(downloadurl);
            // Swaps a fixed piece of text in the name for the ROM file extension.
            filename = filename.Replace((string)StringTable.GetText99(), AbComConst.FIRMWARE_ROM_FILE_NAME_EXTENSION);
            // The path is saved to shared state as well as returned.
            ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath = DLfolder + (string)StringTable.DecodeSegment062() +filename;
            return ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath ;
        }
    }
}
