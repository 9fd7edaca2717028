/*
 * Stand-in for the program's hidden-string table. The byte block that holds
 * the texts is not in the repository, so EncodedBytes is a blank block of one repeated filler code unit
 * ('_', bytes 0x5F 0x00 under Encoding.Unicode), as long as the furthest slice needs. The names give no
 * offset or length, so each method returns the slice at offset 0 of the shortest length the tables use,
 * 2 bytes, and every hidden text comes out as the filler.
 */
using System.Text;

namespace App.ResourceHashing
{
    /// <summary>
    /// Every method decodes the same two-byte slice at offset 0 with the same encoding, so all of
    /// them return equal one-character strings, and callers cannot tell them apart by value.
    /// </summary>
    internal sealed class StringTable
    {
        /// <summary>
        /// The field is typed object, so every method casts it back to Encoding. Encoding.Unicode
        /// is UTF-16 little-endian, so two bytes make one code unit.
        /// </summary>
        private static readonly object TextEncoding = Encoding.Unicode;

        /// <summary>
        /// Every method reads bytes 0 and 1, so the array must keep at least two elements, or
        /// GetString throws ArgumentOutOfRangeException. readonly fixes only the reference, so
        /// writing an element here would change what every method returns.
        /// </summary>
        private static readonly object EncodedBytes = new byte[] { 0x5F, 0x00 };

        /// <summary>
        /// GetString(bytes, 0, 2) decodes exactly one UTF-16 code unit, so the string has Length 1.
        /// The result is typed object, so callers must cast it to string before using string
        /// members.
        /// </summary>
        internal static object DecodeString002() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString003() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString004() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString005() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString006() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString007() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString008() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString009() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString010() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString011() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString012() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString013() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString014() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString015() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString016() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString017() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString018() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString019() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString020() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString021() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString022() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        /// <summary>
        /// The numbers in these names skip values (022 to 025, 025 to 029, 041 to 062). The gaps
        /// change nothing, since each method still reads the same offset and length.
        /// </summary>
        internal static object DecodeString025() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString029() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString030() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString031() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString032() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString033() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString034() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString035() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString036() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString037() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString038() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString039() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString040() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString041() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        /// <summary>
        /// The cast of EncodedBytes to byte[] runs on every call. If the field ever held another
        /// type, each method would throw InvalidCastException rather than return text.
        /// </summary>
        internal static object DecodeString062() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString063() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString064() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString065() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString066() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString067() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString068() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString069() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString070() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString071() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString072() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString073() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString074() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString075() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString076() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString077() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString078() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString079() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString080() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString081() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString082() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString083() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString084() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString085() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString086() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString087() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString088() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString089() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString090() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString091() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString092() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString093() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString094() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString095() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString096() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString097() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString098() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString099() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString100() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString101() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString102() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString103() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString104() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString105() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString106() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        internal static object DecodeString107() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
        /// <summary>
        /// Despite its different name, this method reads the same slice as the numbered methods, so
        /// its result equals theirs.
        /// </summary>
        internal static object DecodeGenerateEventName() { return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2); }
    }
}
