/*
 * The texts of the version dialog. They are hidden like the StringTable's: each is its
 * slice of the table's blank block, the table's shortest count long.
 */
using System.Text;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    internal class LocalStrings
    {
        internal static string VERSIONDLG_CACHE_VERSION { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string VERSIONDLG_HEADER_FILENAME { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string VERSIONDLG_HEADER_VER { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string VERSIONDLG_TITLE { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string VERSIONDLG_TITLE2 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
    }
}
