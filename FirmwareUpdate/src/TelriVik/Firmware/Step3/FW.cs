/*
 * The texts of the silent-mode notice. They are hidden like the StringTable's: each is its
 * slice of the table's blank block, the table's shortest count long.
 */
using System.Text;
using FirmwareUpdate;

namespace TelriVik.Firmware.Step3
{
    internal class FW
    {
        internal static string addrSilentForm_Str000000 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string addrSilentForm_Str000001 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string addrSilentForm_Str000002 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string addrSilentForm_Str500000 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string addrSilentForm_Str500001 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string addrSilentForm_Str500002 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string addrSilentForm_Str500003 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
    }
}
