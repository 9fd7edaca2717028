/*
 * Stand-in for the program's hidden-string table: the byte block that
 * holds the texts is not in the repository, so EncodedBytes is a blank block of the filler code
 * unit '_' (0x5F 0x00 under Encoding.Unicode), as long as the furthest slice needs. Each method
 * returns its slice of that block, at the offset its name gives (and the length where the name gives
 * it, else 2 bytes, the shortest slice FirmwareUpdate.StringTable uses), so every text comes out
 * as a run of the filler.
 */
using System.Text;

namespace Wizard
{
    /// <summary>
    /// Hands out fixed slices of one shared UTF-16 byte block as strings. Each static method
    /// decodes its own hard-coded offset and length, and there is no instance state, so the class
    /// is only reached through those static calls.
    /// </summary>
    internal sealed class StringDecoder
    {
        /// <summary>
        /// Held as object and cast back to Encoding in every method. Encoding.Unicode is
        /// little-endian UTF-16, so each character comes from two bytes, low byte first, and a
        /// slice of n bytes yields n / 2 characters.
        /// </summary>
        private static readonly object TextEncoding = Encoding.Unicode;

        /// <summary>
        /// Static initializers run in textual order, but BlankBlock reads no other field, so the
        /// order of the two fields does not matter. The length 5780 is the end of the furthest
        /// slice: DecodeStringAt5778 reads bytes 5778 and 5779. A new method whose offset plus
        /// length goes past 5780 makes GetString throw ArgumentOutOfRangeException on its first
        /// call.
        /// </summary>
        private static readonly object EncodedBytes = BlankBlock(5780);

        /// <summary>
        /// Builds a block of the given length in which every even index holds 0x5F and every odd
        /// index keeps the array's default of 0.
        /// </summary>
        private static byte[] BlankBlock(int length)
        {
            // A new byte array starts zero-filled, so only the even positions need writing. A
            // negative length throws OverflowException here, and 0 gives an empty block.
            byte[] block = new byte[length];
            // Steps by two so that only the low byte of each UTF-16 code unit is set. For 5780
            // bytes the loop writes 2890 bytes. An odd length would leave a final 0x5F with no
            // partner byte.
            for (int i = 0; i < length; i += 2)
            {
                // The odd partner byte stays 0. That makes each aligned pair 0x5F 0x00, the
                // little-endian form of code unit 0x005F.
                block[i] = 0x5F;
            }
            // The block is built once, during static initialization, and every decode method reads
            // this one array.
            return block;
        }

        /// <summary>
        /// Same offset and length as DecodeStringAt0, so both methods return equal strings.
        /// postProcessing in WizardPanelController appends this result to classNameString to name
        /// its logger.
        /// </summary>
        internal static string DecodePostProcessSuffix() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        /// <summary>
        /// Offset 0 and length 2 decode exactly one UTF-16 code unit, so the result is a
        /// one-character string.
        /// </summary>
        internal static string DecodeStringAt0() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        /// <summary>
        /// Every offset in this class is even, so each slice starts on a code-unit boundary. An odd
        /// offset would pair a 0x00 with the next 0x5F and decode to a different character.
        /// </summary>
        internal static string DecodeStringAt32() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 32, 2); }
        internal static string DecodeStringAt82() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 82, 2); }
        /// <summary>
        /// Each call runs GetString again and builds a new string. Callers such as
        /// WizardPanelController call these methods on every log line rather than caching the
        /// results.
        /// </summary>
        internal static string DecodeStringAt118() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 118, 2); }
        internal static string DecodeStringAt140() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 140, 2); }
        internal static string DecodeStringAt148() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 148, 2); }
        internal static string DecodeStringAt194() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 194, 2); }
        /// <summary>
        /// The length is 66 bytes here instead of the usual 2, giving 33 characters that span bytes
        /// 234 to 299. WorkerKeiyakuCheckDoWork passes this text to the error output when
        /// chkCancelKey fails.
        /// </summary>
        internal static string DecodeStringAt234Len66() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 234, 66); }
        /// <summary>
        /// Starts at the same offset as DecodeStringAt234Len66 but reads 76 bytes, or 38
        /// characters, ending at byte 309. The first 66 bytes are shared, so this result starts
        /// with the whole text returned by DecodeStringAt234Len66.
        /// </summary>
        internal static string DecodeStringAt234Len76() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 234, 76); }
        internal static string DecodeStringAt346() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 346, 2); }
        internal static string DecodeStringAt392() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 392, 2); }
        internal static string DecodeStringAt410() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 410, 2); }
        internal static string DecodeStringAt456() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 456, 2); }
        internal static string DecodeStringAt482() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 482, 2); }
        internal static string DecodeStringAt496() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 496, 2); }
        internal static string DecodeStringAt528() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 528, 2); }
        internal static string DecodeStringAt588() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 588, 2); }
        internal static string DecodeStringAt624() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 624, 2); }
        internal static string DecodeStringAt724() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 724, 2); }
        internal static string DecodeStringAt740() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 740, 2); }
        internal static string DecodeStringAt756() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 756, 2); }
        internal static string DecodeStringAt774() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 774, 2); }
        internal static string DecodeStringAt838() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 838, 2); }
        internal static string DecodeStringAt862() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 862, 2); }
        internal static string DecodeStringAt904() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 904, 2); }
        internal static string DecodeStringAt966() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 966, 2); }
        internal static string DecodeStringAt1006() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1006, 2); }
        internal static string DecodeStringAt1110() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1110, 2); }
        internal static string DecodeStringAt1162() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1162, 2); }
        internal static string DecodeStringAt1210() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1210, 2); }
        internal static string DecodeStringAt1254() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1254, 2); }
        internal static string DecodeStringAt1300() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1300, 2); }
        internal static string DecodeStringAt1350() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1350, 2); }
        internal static string DecodeStringAt1536() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1536, 2); }
        internal static string DecodeStringAt1612() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1612, 2); }
        internal static string DecodeStringAt1652() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1652, 2); }
        internal static string DecodeStringAt1688() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1688, 2); }
        internal static string DecodeStringAt1708() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1708, 2); }
        internal static string DecodeStringAt1820() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1820, 2); }
        internal static string DecodeStringAt1854() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1854, 2); }
        internal static string DecodeStringAt1884() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1884, 2); }
        internal static string DecodeStringAt1962() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1962, 2); }
        internal static string DecodeStringAt2022() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2022, 2); }
        internal static string DecodeStringAt2072() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2072, 2); }
        internal static string DecodeStringAt2106() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2106, 2); }
        internal static string DecodeStringAt2124() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2124, 2); }
        internal static string DecodeStringAt2230() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2230, 2); }
        internal static string DecodeStringAt2260() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2260, 2); }
        internal static string DecodeStringAt2294() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2294, 2); }
        internal static string DecodeStringAt2324() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2324, 2); }
        internal static string DecodeStringAt2492() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2492, 2); }
        internal static string DecodeStringAt2596() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2596, 2); }
        internal static string DecodeStringAt2620() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2620, 2); }
        internal static string DecodeStringAt2774() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2774, 2); }
        internal static string DecodeStringAt2828() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2828, 2); }
        internal static string DecodeStringAt2934() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2934, 2); }
        internal static string DecodeStringAt2944() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2944, 2); }
        internal static string DecodeStringAt3030() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3030, 2); }
        internal static string DecodeStringAt3088() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3088, 2); }
        internal static string DecodeStringAt3260() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3260, 2); }
        internal static string DecodeStringAt3294() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3294, 2); }
        internal static string DecodeStringAt3352() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3352, 2); }
        internal static string DecodeStringAt3386() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3386, 2); }
        internal static string DecodeStringAt3420() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3420, 2); }
        internal static string DecodeStringAt3438() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3438, 2); }
        internal static string DecodeStringAt3498() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3498, 2); }
        internal static string DecodeStringAt3540() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3540, 2); }
        internal static string DecodeStringAt3606() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3606, 2); }
        internal static string DecodeStringAt3686() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3686, 2); }
        internal static string DecodeStringAt3750() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3750, 2); }
        internal static string DecodeStringAt3848() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3848, 2); }
        internal static string DecodeStringAt3954() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3954, 2); }
        internal static string DecodeStringAt4012() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4012, 2); }
        internal static string DecodeStringAt4032() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4032, 2); }
        internal static string DecodeStringAt4068() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4068, 2); }
        internal static string DecodeStringAt4092() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4092, 2); }
        internal static string DecodeStringAt4170() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4170, 2); }
        /// <summary>
        /// DecodeStringAt4246 and DecodeStringAt4248 start only one code unit apart, so their
        /// 2-byte slices are next to each other and do not overlap.
        /// </summary>
        internal static string DecodeStringAt4246() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4246, 2); }
        internal static string DecodeStringAt4248() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4248, 2); }
        internal static string DecodeStringAt4282() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4282, 2); }
        internal static string DecodeStringAt4310() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4310, 2); }
        internal static string DecodeStringAt4340() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4340, 2); }
        internal static string DecodeStringAt4474() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4474, 2); }
        internal static string DecodeStringAt4522() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4522, 2); }
        internal static string DecodeStringAt4634() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4634, 2); }
        internal static string DecodeStringAt4650() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4650, 2); }
        internal static string DecodeStringAt4678() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4678, 2); }
        internal static string DecodeStringAt4730() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4730, 2); }
        internal static string DecodeStringAt4778() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4778, 2); }
        internal static string DecodeStringAt4800() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4800, 2); }
        internal static string DecodeStringAt4850() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4850, 2); }
        internal static string DecodeStringAt4934() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4934, 2); }
        internal static string DecodeStringAt4968() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4968, 2); }
        internal static string DecodeStringAt4998() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4998, 2); }
        internal static string DecodeStringAt5012() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5012, 2); }
        internal static string DecodeStringAt5048() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5048, 2); }
        internal static string DecodeStringAt5164() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5164, 2); }
        internal static string DecodeStringAt5244() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5244, 2); }
        internal static string DecodeStringAt5336() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5336, 2); }
        internal static string DecodeStringAt5376() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5376, 2); }
        internal static string DecodeStringAt5504() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5504, 2); }
        internal static string DecodeStringAt5592() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5592, 2); }
        internal static string DecodeStringAt5644() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5644, 2); }
        internal static string DecodeStringAt5670() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5670, 2); }
        internal static string DecodeStringAt5736() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5736, 2); }
        /// <summary>
        /// From here to the end, the offsets rise in steps of 2. Each method covers the next code
        /// unit, so together these methods read bytes 5752 to 5779 with no gap.
        /// </summary>
        internal static string DecodeStringAt5752() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5752, 2); }
        internal static string DecodeStringAt5754() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5754, 2); }
        internal static string DecodeStringAt5756() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5756, 2); }
        internal static string DecodeStringAt5758() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5758, 2); }
        internal static string DecodeStringAt5760() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5760, 2); }
        internal static string DecodeStringAt5762() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5762, 2); }
        internal static string DecodeStringAt5764() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5764, 2); }
        internal static string DecodeStringAt5766() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5766, 2); }
        internal static string DecodeStringAt5768() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5768, 2); }
        internal static string DecodeStringAt5770() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5770, 2); }
        internal static string DecodeStringAt5772() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5772, 2); }
        internal static string DecodeStringAt5774() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5774, 2); }
        internal static string DecodeStringAt5776() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5776, 2); }
        /// <summary>
        /// This is the last slice, ending at 5778 + 2 = 5780, which is exactly the length passed to
        /// BlankBlock. Raising this offset or the slice length without enlarging the block would
        /// throw.
        /// </summary>
        internal static string DecodeStringAt5778() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5778, 2); }
    }
}
