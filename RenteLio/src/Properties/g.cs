/*
 * Stand-in for the library's hidden strings. The byte block these accessors slice is not in the
 * repository, so EncodedBytes is a blank block of one filler code unit ('_' under
 * Encoding.Unicode) and every accessor returns its slice of it. Nothing is decoded; a job whose
 * result rests on one of these strings runs with the filler.
 */
using System.Text;

namespace RenteLio.Properties
{
    /// <summary>
    /// Each accessor decodes the first two bytes of EncodedBytes with TextEncoding on every call,
    /// so all of them return the same text, and reassigning either static field changes what every
    /// accessor returns from then on.
    /// </summary>
    internal sealed class g
    {
        /// <summary>文字列ブロック（空白の代替ブロック）</summary>
        internal static object EncodedBytes = new byte[] { 0x5F, 0x00 };

        /// <summary>文字列ブロックのエンコーディング</summary>
        internal static object TextEncoding = Encoding.Unicode;

        /// <summary>
        /// The casts run at each call: if EncodedBytes no longer holds a byte array, or
        /// TextEncoding no longer holds an Encoding, this throws InvalidCastException, and a block
        /// shorter than two bytes makes GetString throw ArgumentOutOfRangeException.
        /// </summary>
        internal static string lj()
        {
            // The count 2 is a byte count, not a character count; under Encoding.Unicode, two
            // bytes make one character, so any bytes after index 1 are never read.
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string lk()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string lx()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mb()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mc()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string md()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string me()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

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

        internal static string mj()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mk()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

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

        internal static string my()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        internal static string mz()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }

        /// <summary>
        /// As in every accessor here, the offset 0 and count 2 are fixed, so the result depends
        /// only on the two static fields and never on the caller.
        /// </summary>
        internal static string sf()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 0, 2);
        }
    }
}
