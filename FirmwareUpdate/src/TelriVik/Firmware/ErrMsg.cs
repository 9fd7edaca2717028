/*
 * The texts of the restart page of the undo wizard. They are hidden like the StringTable's: each is its
 * slice of the table's blank block, the table's shortest count long.
 */
using System.Text;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    internal class ErrMsg
    {
        internal static string ERRID_APPENDTEXT_NAME_MIS { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string ERRMSG_READ_ERRINFO_MIS { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string ERR_READ_ERRINFO_MIS { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string ERR_TITLE_MIS { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string LSTMSG_READ_ERRINFO_MIS { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
    }
}
