/*
 * Tells the downloader where the new ROM file comes from and where it is saved.
 * MakeUnCompdFilename takes the file name from the download URL, replaces a fixed text with the
 * firmware ROM extension, and joins it to the folder. It stores that path in
 * PrinterCondition.NewROMFileFullPath and returns it. GetDownloadURL reads the URL and size from
 * ActionInfoFirmware.
 */
using System;
using TelriVik.Firmware;
using RenteLio;

namespace FirmwareUpdate
{

    internal class RomDownloadData : AbDownloadFileData
    {

        public RomDownloadData()
        {
            //none implementation

        }


        public override string MakeUnCompdFilename(string DLfolder, string downloadurl)
        {
            string erom = null;

            string witharomfn = System.IO.Path.GetFileName(downloadurl);

            // Replace changes every occurrence of the text in the file name, not only a trailing
            // extension.
            erom = witharomfn.Replace(StringTable.StringAt15166Length6(), ComConst.AbComConst.FIRMWARE_ROM_FILE_NAME_EXTENSION);

            ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath = DLfolder + StringTable.DecodeText089() + erom;

            return ActionInfoFirmware.Instance.PrinterCondition.NewROMFileFullPath;

        }


        public override bool GetDownloadURL(out string URL, out long Filesize)
        {
            bool ret = false;
            URL = ActionInfoFirmware.Instance.New_romUrl;
            // Convert.ToUInt32 throws OverflowException for a negative size or one above uint
            // range; the out values are set even when the URL check below fails.
            Filesize = Convert.ToUInt32(ActionInfoFirmware.Instance.New_romSize);

            if ((URL != null) && (URL != ""))
            {
                ret = true;
            }
            return ret;
        }

    }
}
