/*
 * The block that the table's slices are read from is not in the repository.
 * Its stand-in is a blank block of one repeated filler code unit ('_' under Encoding.Unicode), as long as
 * the furthest slice needs (24404 bytes, GetText and StringAt slices included), so every hidden text comes
 * out as a run of '_'. EncodedBytes is the name StringTable.cs reads the same block under. The accessors
 * below are those the callers use that the table lacks, in the table's own shape: TextAt takes its offset
 * and byte count from its name, the others the table's shortest count, 2 bytes.
 */
using System;
using System.Text;

namespace FirmwareUpdate
{
    internal sealed partial class StringTable
    {
        /// <summary>
        /// Runs once, before the first use of any static member of StringTable, so TextEncoding and
        /// Blob are set before any accessor below reads them. If it threw, each later access to the
        /// class would throw TypeInitializationException instead.
        /// </summary>
        static StringTable()
        {
            // Every accessor casts TextEncoding back to Encoding, so it must hold an Encoding.
            // Encoding.Unicode is UTF-16 little-endian, with two bytes per code unit. That is why
            // every offset and byte count below is even: an odd value would start or end a slice
            // in the middle of a character.
            TextEncoding = Encoding.Unicode;
            // 12202 underscores (24404 / 2) encode to exactly 24404 bytes, because each '_'
            // becomes the pair 0x5F, 0x00 and GetBytes writes no byte-order mark. The block is
            // built with the same Encoding.Unicode that TextEncoding holds, so decoding any slice
            // gives back underscores, count / 2 of them per slice.
            Blob = Encoding.Unicode.GetBytes(new String('_', 24404 / 2));
        }

        /// <summary>
        /// Returns the Blob array itself, typed as Object, so callers must cast it back to byte[].
        /// It is the same array on every call, so all accessors here read identical bytes, whether
        /// they go through EncodedBytes or Blob.
        /// </summary>
        internal static Object EncodedBytes
        {
            get { return Blob; }
        }
        /// <summary>
        /// Each DecodeSegment accessor reads offset 0 with count 2, one UTF-16 code unit. Every one
        /// of them therefore returns the same one-character string, the block's first character,
        /// and the digits in the name play no part in the slice. Nothing is cached, so each call
        /// decodes again.
        /// </summary>
        internal static string DecodeSegment002() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment003() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment004() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment006() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment015() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment021() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment023() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment025() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment031() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment032() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment033() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment034() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment038() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment039() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment040() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment041() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment042() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment043() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment044() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment046() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment047() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment048() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment049() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment050() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment051() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment052() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment053() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment054() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment055() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment056() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment057() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment058() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment059() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment060() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment061() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment062() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment063() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment064() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment065() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment066() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment067() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        /// <summary>
        /// The name numbers skip values, but the slice is the same as in every other DecodeSegment
        /// accessor, so changing the block's first two bytes changes all of their results at once.
        /// </summary>
        internal static string DecodeSegment086() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment092() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment105() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment170() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment171() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment172() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment206() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment207() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment208() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment209() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment210() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment211() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment212() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment214() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment217() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment219() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment220() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment221() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment222() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment224() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment227() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment230() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment231() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment232() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment233() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment234() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment235() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment236() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment237() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment238() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment239() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment240() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment252() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment253() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment254() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment255() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment256() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment257() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment258() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment259() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment260() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment261() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment262() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment263() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment264() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment265() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment266() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment267() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static string DecodeSegment268() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        /// <summary>
        /// The DecodeText accessors read Blob directly instead of going through EncodedBytes.
        /// Because EncodedBytes returns that same array, the result equals that of the
        /// DecodeSegment accessors: bytes 0 and 1, one character.
        /// </summary>
        internal static string DecodeText0372() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0382() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0392() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0402() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0412() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0422() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0432() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0442() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0452() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0462() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0472() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0482() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0492() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0502() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0512() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0522() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0532() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0542() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0552() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0562() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0572() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0582() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0592() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0602() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0612() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0622() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0632() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0642() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0652() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0662() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0672() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0682() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0692() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0702() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0712() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0722() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0732() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0742() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0752() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0762() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0772() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0782() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0792() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0802() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0812() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0822() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0832() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0842() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0852() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0862() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0872() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0882() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0892() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0902() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0912() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0922() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0932() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText0942() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        /// <summary>
        /// The numbering jumps here, but the slice does not change: this accessor also reads bytes
        /// 0 and 1 of Blob.
        /// </summary>
        internal static string DecodeText1022() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText1032() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText1042() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText1052() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText1062() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText1072() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText1102() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        internal static string DecodeText1112() { return ((Encoding)TextEncoding).GetString((byte[])Blob, 0, 2); }
        /// <summary>
        /// Each TextAt accessor takes its offset and byte count from its name. This one reads bytes
        /// 840 through 851, six UTF-16 code units, so it returns a six-character string. GetString
        /// throws ArgumentOutOfRangeException if offset plus count passes the end of the block.
        /// </summary>
        internal static string TextAt840Of12() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 840, 12); }
        /// <summary>
        /// 2188 + 48 = 2236, so this reads bytes 2188 to 2235 and returns 24 characters.
        /// </summary>
        internal static string TextAt2188Of48() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2188, 48); }
        /// <summary>
        /// Reads bytes 3462 to 3509 and returns 24 characters, the same length as the slice above.
        /// </summary>
        internal static string TextAt3462Of48() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3462, 48); }
        /// <summary>
        /// Reads bytes 3876 to 3973 and returns 49 characters. The next accessor starts at 3974,
        /// exactly where this slice ends, so the two slices are adjacent and do not overlap.
        /// </summary>
        internal static string TextAt3876Of98() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3876, 98); }
        /// <summary>
        /// Reads bytes 3974 to 3997 and returns 12 characters, starting directly after the previous
        /// slice.
        /// </summary>
        internal static string TextAt3974Of24() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3974, 24); }
        internal static string TextAt4544Of30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4544, 30); }
        internal static string TextAt5638Of30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5638, 30); }
        /// <summary>
        /// 58 bytes from 6092 decode to 29 characters, and the slice ends before byte 6150.
        /// </summary>
        internal static string TextAt6092Of58() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 6092, 58); }
        internal static string TextAt7028Of30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 7028, 30); }
        /// <summary>
        /// Reads bytes 8950 to 8979 and returns 15 characters. Every 30-byte count here, as in
        /// several of these accessors, yields 15 characters.
        /// </summary>
        internal static string TextAt8950Of30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 8950, 30); }
        internal static string TextAt11486Of20() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11486, 20); }
        internal static string TextAt11712Of20() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11712, 20); }
        /// <summary>
        /// 24 bytes from 12454 decode to 12 characters, ending before byte 12478.
        /// </summary>
        internal static string TextAt12454Of24() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 12454, 24); }
        /// <summary>
        /// Six bytes, the smallest count among the TextAt accessors, decode to three characters
        /// read from bytes 12678 to 12683.
        /// </summary>
        internal static string TextAt12678Of6() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 12678, 6); }
        internal static string TextAt13164Of20() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 13164, 20); }
        internal static string TextAt13422Of14() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 13422, 14); }
        internal static string TextAt14068Of20() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 14068, 20); }
        /// <summary>
        /// 38 bytes from 15834 give 19 characters, and the slice ends at byte 15871.
        /// </summary>
        internal static string TextAt15834Of38() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 15834, 38); }
        internal static string TextAt16036Of34() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 16036, 34); }
        internal static string TextAt16236Of20() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 16236, 20); }
        /// <summary>
        /// Returns the same three-character length as TextAt12678Of6, read from bytes 16914 to
        /// 16919.
        /// </summary>
        internal static string TextAt16914Of6() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 16914, 6); }
        internal static string TextAt17336Of36() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17336, 36); }
        internal static string TextAt17504Of30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17504, 30); }
        /// <summary>
        /// Reads bytes 17644 to 17675 and returns 16 characters.
        /// </summary>
        internal static string TextAt17644Of32() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17644, 32); }
        /// <summary>
        /// Reads bytes 17996 to 18043 and returns 24 characters, the same count as the two 48-byte
        /// slices near the start.
        /// </summary>
        internal static string TextAt17996Of48() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17996, 48); }
        internal static string TextAt18100Of30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18100, 30); }
        internal static string TextAt18598Of22() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18598, 22); }
        /// <summary>
        /// 28 bytes from 18794 give 14 characters, ending before byte 18822.
        /// </summary>
        internal static string TextAt18794Of28() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18794, 28); }
        internal static string TextAt19102Of20() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19102, 20); }
        internal static string TextAt19394Of30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19394, 30); }
        /// <summary>
        /// Reads bytes 19848 to 19877 and returns 15 characters.
        /// </summary>
        internal static string TextAt19848Of30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19848, 30); }
        internal static string TextAt20034Of28() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 20034, 28); }
        /// <summary>
        /// Reads bytes 20500 to 20529. The next slice begins 34 bytes later, at 20564, so none of
        /// the TextAt accessors here read the bytes in between.
        /// </summary>
        internal static string TextAt20500Of30() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 20500, 30); }
        /// <summary>
        /// 14 bytes from 20564 give 7 characters, ending before byte 20578.
        /// </summary>
        internal static string TextAt20564Of14() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 20564, 14); }
        /// <summary>
        /// Reads bytes 22006 to 22017 and returns 6 characters.
        /// </summary>
        internal static string TextAt22006Of12() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 22006, 12); }
        internal static string TextAt22048Of16() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 22048, 16); }
        /// <summary>
        /// This is the furthest slice among these accessors: bytes 23398 to 23417, which decode to
        /// 10 characters. It ends at 23418, inside the 24404-byte block, so the bounds check in
        /// GetString passes. A block shorter than 23418 bytes would make this call throw.
        /// </summary>
        internal static string TextAt23398Of20() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 23398, 20); }
    }
}
