/*
 * The texts of the Step3 end page (WzdCtrlSTEP3EndUndo): literal keys and log texts. They are hidden like the
 * StringTable's: each is its slice of the table's blank block, the table's shortest
 * count long.
 */
using System.Text;
using FirmwareUpdate;

namespace TelriVik.Firmware.Step3
{
    /// <summary>
    /// The class has only static read-only properties and no fields, so it needs no instance. Every
    /// property runs the same expression on every read, and no result is kept between reads.
    /// </summary>
    internal class LocalizeStr
    {
        /// <summary>
        /// The text is decoded again on each access. StringTable.TextEncoding is cast to Encoding
        /// and StringTable.Blob is cast to a byte array. GetString then reads two bytes from offset
        /// 0.
        /// </summary>
        internal static string ERR_INCORRECT { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        /// <summary>
        /// Because the offset and count are fixed, this returns a string equal to the one
        /// ERR_INCORRECT returns, and so do the properties below.
        /// </summary>
        internal static string ERR_LOCATION_ERROR_ARGUMENT { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_BUTTON_FINISH { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_END { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_FWUP_END_ERROR_MSG2 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_FWUP_END_ERROR_PARAM { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_FWUP_END_IIDOWN { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_FWUP_END_MAINTENANCE { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_FWUP_END_MAINTENANCE_MSG2 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_FWUP_END_OK_MSG2 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_FWUP_END_OK_PRG { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_FWUP_END_SPECIAL_ROM { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_FWUP_END_SPECIAL_ROM_MSG2 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_UNDOINFO_GET_NG { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_UNDOINFO_GET_NG_MSG2 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_UNDO_END_ERROR { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_UNDO_END_ERROR_MSG2 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_DESCRIPTION09_UNDO_END_OK_PRG { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string NOVICE_TITLE09_END { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        /// <summary>
        /// The three SERIALNUMBER properties read the same slice as the NOVICE texts above.
        /// </summary>
        internal static string SERIALNUMBER0001 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string SERIALNUMBER0002 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
        internal static string SERIALNUMBER0003 { get { return ((Encoding)StringTable.TextEncoding).GetString((byte[])StringTable.Blob, 0, 2); } }
    }
}
