/*
 * Stand-in for the library's hidden strings. The byte block these accessors slice is not in the
 * repository, so EncodedBytes is a blank block of one filler code unit ('_' under
 * Encoding.Unicode), as long as its longest slice, and every accessor returns its slice of it.
 * Nothing is decoded; a job whose result rests on one of these strings runs with the filler.
 */
using System.Text;

namespace RenteLio.ActionInfo
{
    /// <summary>
    /// Every accessor slices the same block from offset 0 with the same encoding and differs only
    /// in the byte count it passes. Both fields are typed object, so each call casts them, and
    /// assigning anything other than a byte array or an Encoding makes every accessor throw
    /// InvalidCastException.
    /// </summary>
    internal sealed class s
    {
        /// <summary>文字列ブロック（空白の代替ブロック）</summary>
        internal static object EncodedBytes = new byte[] { 0x5F, 0x00, 0x5F, 0x00 };

        /// <summary>文字列ブロックのエンコーディング</summary>
        internal static object TextEncoding = Encoding.Unicode;

        /// <summary>
        /// Encoding.Unicode is UTF-16 little-endian, so two bytes give exactly one char; a new
        /// string is built on every call and nothing is cached.
        /// </summary>
        internal static string hy()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string hz()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string ia()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        /// <summary>
        /// The only accessor that reads 4 bytes, giving two chars, so it needs the whole block.
        /// GetString throws ArgumentOutOfRangeException when offset plus count exceeds the array
        /// length, so a block shorter than 4 bytes breaks this method first.
        /// </summary>
        internal static string ic()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 4);
        }

        internal static string iq()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string ir()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string it()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string iu()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string iz()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        /// <summary>
        /// Reads the same two bytes at offset 0 as the other two-byte accessors, so its result
        /// equals theirs and equals the first char of ic's result.
        /// </summary>
        internal static string kx()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string lq()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string lr()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        /// <summary>
        /// If EncodedBytes is set to null, the cast still succeeds and GetString then throws
        /// ArgumentNullException.
        /// </summary>
        internal static string lt()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string lu()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string lv()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string lw()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string lx()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string ly()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        /// <summary>
        /// Byte counts must stay even: an odd count leaves half a UTF-16 unit, which the decoder
        /// replaces with a fallback character instead of throwing.
        /// </summary>
        internal static string mf()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mg()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mh()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mi()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        /// <summary>
        /// The result length is the byte count divided by two, so 2 bytes give a string of length
        /// 1.
        /// </summary>
        internal static string mj()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mk()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string ml()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mm()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mn()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        /// <summary>
        /// Because every slice starts at offset 0, changing the first two bytes of the block
        /// changes the result of this accessor and every other one at once.
        /// </summary>
        internal static string mo()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mp()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mq()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mr()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string ms()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mt()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        /// <summary>
        /// A block of fewer than 2 bytes makes this accessor and every other two-byte accessor
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        internal static string mu()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mv()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mw()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mx()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        /// <summary>
        /// The block and encoding are read through the static fields on each call, so a
        /// reassignment of EncodedBytes or TextEncoding at run time is seen by the next call of
        /// this accessor and every other one.
        /// </summary>
        internal static string my()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }
    }
}
