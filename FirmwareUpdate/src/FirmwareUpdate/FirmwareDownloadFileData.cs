/*
 * Supplies the download step with the old ROM's URL and size from the shared ActionInfoFirmware
 * singleton. It also builds the local path of the downloaded ROM file and stores that path back on
 * the singleton's PrinterCondition, so later steps read the same string this method returns.
 */
namespace FirmwareUpdate {
    using System;
    using TelriVik.Firmware;
    using TelriVik;
    using RenteLio;
    
    
    internal class FirmwareDownloadFileData : TelriVik.Firmware.AbDownloadFileData {
        
        public FirmwareDownloadFileData() {
        }
        
        public override bool GetDownloadURL(out string URL, out long Filesize) {
            bool result = false;
            URL = global::TelriVik.Firmware.ActionInfoFirmware.Instance.Old_romUrl;
            // The size is converted to an unsigned 32-bit value before being widened to long, so a
            // value outside 0 to 4294967295 throws here, before the URL is ever checked.
            Filesize = System.Convert.ToUInt32(global::TelriVik.Firmware.ActionInfoFirmware.Instance.Old_romSize);
            if (((URL != null) 
                        && (URL != ""))) {
                result = true;
            }
            return result;
        }
        
        public override string MakeUnCompdFilename(string DLfolder, string downloadurl) {
            string fileName = null;
            fileName = System.IO.Path.GetFileName(downloadurl);
            // Replace swaps every occurrence of the table string, not just a trailing one, and a
            // null downloadurl reaches this line as a null fileName and throws.
            fileName = fileName.Replace(StringTable.StringAt15166Length6(), global::RenteLio.ComConst.AbComConst.FIRMWARE_ROM_FILE_NAME_EXTENSION);
            global::TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.OldROMFileFullPath = ((DLfolder + StringTable.DecodeText089()) 
                        + fileName);
            return global::TelriVik.Firmware.ActionInfoFirmware.Instance.PrinterCondition.OldROMFileFullPath;
        }
    }
}
