/*
 * The texts of the update confirmation page. They are hidden like the StringTable's: each is its
 * slice of the table's blank block, the table's shortest count long.
 */
using System.Text;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    internal class UiStringResFW
    {
        internal static string LtStrlnitMsgTitle { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string UiStr_NTHD_COM_005_MessageErrInfoFile { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string UiStr_NTHD_WRC_C05_6_003_ExceptionPageErr { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string UiStr_NTHD_WRC_C05_6_004_ExceptionPageErrStr { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string UiStr_NTHD_WRC_C05_6_005_ExceptionPageErrStrFormat { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string UiStr_NTHD_WRC_C05_C_001_condition { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
    }
}
