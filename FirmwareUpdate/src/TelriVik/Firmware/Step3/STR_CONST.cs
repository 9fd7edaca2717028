/*
 * The texts of the yes/no picture dialog. They are hidden like the StringTable's: each is its
 * slice of the table's blank block, the table's shortest count long.
 */
using System.Text;
using FirmwareUpdate;

namespace TelriVik.Firmware.Step3
{
    internal class STR_CONST
    {
        internal static string STR_FIRMUPDATE { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string STR_FRMDLGPICYN_EXEC { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string STR_SOFTWAREDOWNLOADCANCEL { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
    }
}
