/*
 * The block that these slices are read from is not in the repository.
 * Its stand-in is a blank block of one repeated filler code unit ('_' under Encoding.Unicode), as
 * long as the furthest slice needs (DecodeText3664Len2: 3664 + 2 = 3666 bytes), so every hidden
 * text comes out as a run of '_'. Each method takes its start offset and byte count from its name;
 * DecodeRlArgPrefix, whose name gives neither, reads the table's shortest count, 2 bytes.
 */
using System;
using System.Text;

namespace App.Startup
{
    /// <summary>
    /// Every method slices a fixed byte range from one shared buffer and decodes it again on each
    /// call; nothing is cached. Callers such as LicenseApp and RipExecuteApp keep results in static
    /// fields so that each text is decoded once.
    /// </summary>
    internal sealed class StringDecoder
    {
        /// <summary>
        /// This is held as Object, so each method casts it back to Encoding. Encoding.Unicode is
        /// little-endian UTF-16, two bytes per character, which is why every offset and length here
        /// is even. An odd value would split a code unit.
        /// </summary>
        internal static Object TextEncoding = Encoding.Unicode;

        /// <summary>
        /// 3666 / 2 = 1833 characters, which encode to 3666 bytes. That length bounds every slice,
        /// because GetString throws ArgumentOutOfRangeException when offset plus count passes the
        /// end of the array.
        /// </summary>
        internal static Object EncodedBytes = Encoding.Unicode.GetBytes(new String('_', 3666 / 2));

        /// <summary>
        /// The slices are not contiguous. Bytes 32 to 95 lie between this slice and the next, and
        /// similar gaps occur further down.
        /// </summary>
        internal static string DecodeText30Len2() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 30, 2); }
        internal static string DecodeText96Len2() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 96, 2); }
        internal static string DecodeText138Len4() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 138, 4); }
        /// <summary>
        /// Ends at byte 278, exactly where DecodeText278Len52 begins.
        /// </summary>
        internal static string DecodeText260Len18() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 260, 18); }
        internal static string DecodeText278Len52() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 278, 52); }
        /// <summary>
        /// Bytes 302 to 303 lie inside DecodeText278Len52's range of 278 to 329, so the same bytes
        /// feed both methods, and editing that region changes both results.
        /// </summary>
        internal static string DecodeText302Len2() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 302, 2); }
        internal static string DecodeText330Len88() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 330, 88); }
        internal static string DecodeText418Len2() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 418, 2); }
        internal static string DecodeText438Len34() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 438, 34); }
        internal static string DecodeText488Len34() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 488, 34); }
        internal static string DecodeText522Len30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 522, 30); }
        internal static string DecodeText582Len52() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 582, 52); }
        internal static string DecodeText694Len72() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 694, 72); }
        internal static string DecodeText766Len54() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 766, 54); }
        internal static string DecodeText834Len30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 834, 30); }
        internal static string DecodeText954Len30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 954, 30); }
        internal static string DecodeText1008Len2() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1008, 2); }
        internal static string DecodeText1010Len18() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1010, 18); }
        internal static string DecodeText1124Len42() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1124, 42); }
        internal static string DecodeText1184Len34() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1184, 34); }
        /// <summary>
        /// At 114 bytes this is the longest slice, 57 characters; the same length recurs at 1756,
        /// 2758, 3248 and 3504.
        /// </summary>
        internal static string DecodeText1218Len114() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1218, 114); }
        internal static string DecodeText1332Len44() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1332, 44); }
        internal static string DecodeText1402Len74() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1402, 74); }
        internal static string DecodeText1476Len28() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1476, 28); }
        /// <summary>
        /// RipExecuteApp stores this result, 34 / 2 = 17 characters, in a static field and uses it
        /// as its recursive file search pattern.
        /// </summary>
        internal static string DecodeText1504Len34() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1504, 34); }
        internal static string DecodeText1538Len36() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1538, 36); }
        internal static string DecodeText1618Len54() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1618, 54); }
        internal static string DecodeText1672Len48() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1672, 48); }
        internal static string DecodeText1756Len114() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1756, 114); }
        internal static string DecodeText1884Len32() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1884, 32); }
        /// <summary>
        /// RipExecuteApp passes these 10 characters (20 / 2) to an AppConfig call while it builds
        /// the updater's argument string.
        /// </summary>
        internal static string DecodeText2030Len20() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2030, 20); }
        internal static string DecodeText2050Len88() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2050, 88); }
        internal static string DecodeText2152Len52() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2152, 52); }
        /// <summary>
        /// LicenseApp decodes this once into its static exe name: bytes 2204 to 2239, which give 18
        /// characters.
        /// </summary>
        internal static string DecodeText2204Len36() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2204, 36); }
        internal static string DecodeText2240Len74() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2240, 74); }
        internal static string DecodeText2314Len42() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2314, 42); }
        internal static string DecodeText2382Len54() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2382, 54); }
        internal static string DecodeText2450Len48() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2450, 48); }
        internal static string DecodeText2498Len48() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2498, 48); }
        internal static string DecodeText2546Len54() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2546, 54); }
        internal static string DecodeText2624Len40() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2624, 40); }
        internal static string DecodeText2664Len32() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2664, 32); }
        internal static string DecodeText2696Len62() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2696, 62); }
        internal static string DecodeText2758Len114() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2758, 114); }
        internal static string DecodeText2872Len54() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2872, 54); }
        internal static string DecodeText2964Len54() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2964, 54); }
        internal static string DecodeText3018Len16() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3018, 16); }
        /// <summary>
        /// LicenseApp puts these 5 characters between the configured folder and the exe name when
        /// it builds the executable path.
        /// </summary>
        internal static string DecodeText3154Len10() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3154, 10); }
        internal static string DecodeText3248Len114() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3248, 114); }
        internal static string DecodeText3362Len30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3362, 30); }
        internal static string DecodeText3392Len30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3392, 30); }
        internal static string DecodeText3448Len56() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3448, 56); }
        internal static string DecodeText3504Len114() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3504, 114); }
        internal static string DecodeText3618Len30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3618, 30); }
        /// <summary>
        /// From here to the end the slices are back to back, each 2 bytes or one character, at
        /// 3648, 3650 and on up to 3664.
        /// </summary>
        internal static string DecodeText3648Len2() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3648, 2); }
        internal static string DecodeText3650Len2() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3650, 2); }
        internal static string DecodeText3652Len2() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3652, 2); }
        internal static string DecodeText3654Len2() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3654, 2); }
        /// <summary>
        /// ProgramDownloadApp uses this character as the method part of its log tag.
        /// </summary>
        internal static string DecodeText3656Len2() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3656, 2); }
        /// <summary>
        /// Program.Main joins this with DecodeText3660Len2 through AbStatConst.SUB to tag its
        /// EllerenException.
        /// </summary>
        internal static string DecodeText3658Len2() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3658, 2); }
        internal static string DecodeText3660Len2() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3660, 2); }
        /// <summary>
        /// ProgramDownloadApp's public constructor uses this as its class tag, and
        /// ProfileDownloadApp passes DecodeText3664Len2 instead.
        /// </summary>
        internal static string DecodeText3662Len2() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3662, 2); }
        /// <summary>
        /// 3664 + 2 = 3666, exactly the buffer length, so any slice past this offset would need a
        /// larger buffer.
        /// </summary>
        internal static string DecodeText3664Len2() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3664, 2); }
        /// <summary>
        /// Reads bytes 0 to 1, the buffer's first character. No other method touches these bytes.
        /// </summary>
        internal static string DecodeRlArgPrefix() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
    }
}
