/*
 * Stand-in for the library's hidden strings. The byte block these accessors slice is not in the
 * repository, so EncodedBytes is a blank block of one filler code unit ('_' under
 * Encoding.Unicode) and every accessor returns its slice of it. Nothing is decoded; a job whose
 * result rests on one of these strings runs with the filler.
 */
using System.Text;

namespace RenteLio.XmlParam
{
    /// <summary>
    /// Every accessor decodes the same slice of EncodedBytes, offset 0 and count 2, with
    /// TextEncoding, so all of them return equal strings.
    /// </summary>
    internal sealed class v
    {
        /// <summary>文字列ブロック（空白の代替ブロック）</summary>
        internal static object EncodedBytes = new byte[] { 0x5F, 0x00 };

        /// <summary>文字列ブロックのエンコーディング</summary>
        internal static object TextEncoding = Encoding.Unicode;

        /// <summary>
        /// A new string is built on each call and nothing is cached, so a change to EncodedBytes or
        /// TextEncoding shows in the next call.
        /// </summary>
        internal static string gp()
        {
            // The casts need the object-typed fields to hold a byte array and an Encoding; any
            // other value makes the call throw InvalidCastException, and a block shorter than two
            // bytes makes GetString throw ArgumentOutOfRangeException.
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        /// <summary>
        /// Reads the same slice as gp with the same encoding, so gq() equals gp() for the current
        /// block.
        /// </summary>
        internal static string gq()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string gr()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string gs()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string gt()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string gu()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string gv()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string gw()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string gx()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string gy()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        /// <summary>
        /// Under Encoding.Unicode two bytes form one UTF-16 code unit, so the result has Length 1.
        /// </summary>
        internal static string gz()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string ha()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hb()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hc()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hd()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        /// <summary>
        /// Encoding.Unicode is little-endian UTF-16, so byte 0 is the low byte and byte 1 the high
        /// byte of the decoded code unit.
        /// </summary>
        internal static string he()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hf()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hg()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hi()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hj()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hk()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hl()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hm()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hn()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string ho()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hp()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hq()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hr()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hs()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        /// <summary>
        /// No accessor reads past the second byte, so bytes added beyond the first two in
        /// EncodedBytes change no result.
        /// </summary>
        internal static string hu()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hv()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hw()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hx()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hy()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hz()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        /// <summary>
        /// Uses the same offset, count and encoding as the other accessors, so its result equals
        /// theirs.
        /// </summary>
        internal static string Σ()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }
    }
}
