/*
 * Decodes fixed pieces of text from one shared byte array, Blob, using one shared encoder,
 * TextEncoding. Every accessor casts TextEncoding to Encoding and Blob to byte[], then calls
 * Encoding.GetString with a constant start offset and byte count, and each method name repeats
 * those two numbers. Nothing is cached, so every call decodes again and hands back a new string
 * typed as object. Byte ranges may sit back to back or overlap, so one stretch of Blob can feed
 * several accessors. Both statics must hold a usable value before the first call, or every
 * accessor fails.
 */
namespace FirmwareUpdate
{
    using System.Text;

    internal sealed partial class StringTable
    {
        /// <summary>
        /// Reads bytes 10874 through 10887. The count is in bytes, not characters, so the length of
        /// the returned string depends on how TextEncoding maps bytes to characters.
        /// </summary>
        internal static object StringAt10874Length14()
        {
            // If TextEncoding holds something other than an Encoding, or Blob something other than
            // a byte[], the cast throws InvalidCastException before any bytes are read.
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 10874, 14);
        }

        /// <summary>
        /// Offset 188 is exactly where StringAt132Length56 stops (132 + 56 = 188), so these two
        /// accessors read neighbouring ranges with no shared byte.
        /// </summary>
        internal static object StringAt188Length20()
        {
            // A null Blob makes GetString throw ArgumentNullException, and a null TextEncoding
            // fails with NullReferenceException at the call itself.
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 188, 20);
        }

        /// <summary>
        /// At 98 bytes this is the longest count in the file; the range runs from 21372 to 21469.
        /// </summary>
        internal static object StringAt21372Length98()
        {
            // GetString never returns part of a range: if Blob were shorter than 21470 bytes
            // (21372 + 98), it throws ArgumentOutOfRangeException.
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 21372, 98);
        }

        internal static object StringAt9184Length20()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 9184, 20);
        }

        internal static object StringAt8706Length58()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 8706, 58);
        }

        /// <summary>
        /// Ends at 17354 (17334 + 20), the first byte of StringAt17354Length36, so the two ranges
        /// touch without overlapping.
        /// </summary>
        internal static object StringAt17334Length20()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 17334, 20);
        }

        /// <summary>
        /// Starts where StringAt16746Length50 ends (16746 + 50 = 16796), and that one starts where
        /// StringAt16726Length20 ends, giving a run from 16726 to 16819.
        /// </summary>
        internal static object StringAt16796Length24()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 16796, 24);
        }

        internal static object StringAt16294Length16()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 16294, 16);
        }

        /// <summary>
        /// Ends at 16004, the start of StringAt16004Length18, which in turn ends at 16022 where
        /// StringAt16022Length16 begins; the three cover 15966 to 16037 in sequence.
        /// </summary>
        internal static object StringAt15966Length38()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 15966, 38);
        }

        /// <summary>
        /// 4844 + 30 = 4874, the offset of StringAt4874Length72, so this range is immediately
        /// followed by that one.
        /// </summary>
        internal static object StringAt4844Length30()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 4844, 30);
        }

        internal static object StringAt14458Length28()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 14458, 28);
        }

        /// <summary>
        /// Ends at 17636 (17622 + 14), where StringAt17636Length34 starts.
        /// </summary>
        internal static object StringAt17622Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 17622, 14);
        }

        /// <summary>
        /// Sits between StringAt21306Length20 (ending at 21326) and StringAt21346Length14 (starting
        /// at 21346), so the three read 21306 to 21359 in one unbroken run.
        /// </summary>
        internal static object StringAt21326Length20()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 21326, 20);
        }

        /// <summary>
        /// Ends at 21596, where StringAt21596Length42 begins.
        /// </summary>
        internal static object StringAt21576Length20()
        {
            // Like every accessor, the result comes back as object; a caller must cast it to
            // string to use string members, and it is always a string when the call returns
            // normally.
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 21576, 20);
        }

        /// <summary>
        /// Starts at 6048, one past the last byte of StringAt6016Length32 (6016 + 32 = 6048).
        /// </summary>
        internal static object StringAt6048Length28()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 6048, 28);
        }

        internal static object StringAt8290Length30()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 8290, 30);
        }

        internal static object StringAt2302Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2302, 34);
        }

        /// <summary>
        /// Begins where StringAt3654Length32 ends and ends at 3720, where StringAt3720Length12
        /// starts; that one ends at 3732, where StringAt3732Length40 starts.
        /// </summary>
        internal static object StringAt3686Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3686, 34);
        }

        /// <summary>
        /// Follows StringAt2910Length66 (2910 + 66 = 2976) and is followed by StringAt3010Length32
        /// (2976 + 34 = 3010).
        /// </summary>
        internal static object StringAt2976Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2976, 34);
        }

        /// <summary>
        /// Starts at 4738, which is 4658 + 80, the end of StringAt4658Length80.
        /// </summary>
        internal static object StringAt4738Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 4738, 14);
        }

        /// <summary>
        /// Starts where StringAt5298Length14 ends (5298 + 14 = 5312).
        /// </summary>
        internal static object StringAt5312Length30()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5312, 30);
        }

        internal static object StringAt5608Length30()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5608, 30);
        }

        /// <summary>
        /// Part of a chain: StringAt4994Length24 ends at 5018, StringAt5018Length46 ends at 5064,
        /// and this one covers 5064 to 5093.
        /// </summary>
        internal static object StringAt5064Length30()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5064, 30);
        }

        internal static object StringAt4290Length30()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 4290, 30);
        }

        internal static object StringAt7248Length22()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 7248, 22);
        }

        internal static object StringAt6832Length30()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 6832, 30);
        }

        /// <summary>
        /// Begins at 6232, exactly where the 46-byte read at 6186 ends; the 38-byte read at 6186
        /// stops at 6224, eight bytes earlier.
        /// </summary>
        internal static object StringAt6232Length36()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 6232, 36);
        }

        /// <summary>
        /// 10518 + 48 = 10566, so StringAt10518Length48 ends where this range begins.
        /// </summary>
        internal static object StringAt10566Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 10566, 48);
        }

        /// <summary>
        /// Chain of three: StringAt9542Length44 ends at 9586, this one ends at 9634, and
        /// StringAt9634Length50 ends at 9684, where StringAt9684Length96 begins.
        /// </summary>
        internal static object StringAt9586Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 9586, 48);
        }

        internal static object StringAt11090Length30()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 11090, 30);
        }

        internal static object StringAt11500Length12()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 11500, 12);
        }

        /// <summary>
        /// Starts at 3100, the end of StringAt3054Length46 (3054 + 46).
        /// </summary>
        internal static object StringAt3100Length72()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3100, 72);
        }

        /// <summary>
        /// Ends at 1628, where StringAt1628Length40 starts; that one ends at 1668, the start of
        /// StringAt1668Length20.
        /// </summary>
        internal static object StringAt1580Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1580, 48);
        }

        internal static object StringAt19872Length28()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 19872, 28);
        }

        internal static object StringAt19232Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 19232, 40);
        }

        internal static object StringAt18356Length38()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 18356, 38);
        }

        internal static object StringAt17742Length42()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 17742, 42);
        }

        internal static object StringAt16906Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 16906, 40);
        }

        internal static object StringAt16098Length44()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 16098, 44);
        }

        internal static object StringAt15026Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 15026, 48);
        }

        internal static object StringAt14048Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 14048, 48);
        }

        internal static object StringAt13112Length62()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13112, 62);
        }

        internal static object StringAt12256Length42()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 12256, 42);
        }

        /// <summary>
        /// This range, 1176 to 1187, lies inside the 24-byte range of StringAt1170Length24 (1170 to
        /// 1193), starting six bytes into it.
        /// </summary>
        internal static object StringAt1176Length12()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1176, 12);
        }

        /// <summary>
        /// Reads the first 8 bytes of the same region that StringAt1846Length74 reads in full; both
        /// start at 1846.
        /// </summary>
        internal static object StringAt1846Length8()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1846, 8);
        }

        internal static object StringAt9896Length8()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 9896, 8);
        }

        internal static object StringAt13858Length24()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13858, 24);
        }

        internal static object StringAt13228Length24()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13228, 24);
        }

        internal static object StringAt12666Length22()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 12666, 22);
        }

        /// <summary>
        /// Ends at 2080, the start of StringAt2080Length42.
        /// </summary>
        internal static object StringAt2034Length46()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2034, 46);
        }

        internal static object StringAt12560Length46()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 12560, 46);
        }

        /// <summary>
        /// Ends at 16746, the start of StringAt16746Length50.
        /// </summary>
        internal static object StringAt16726Length20()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 16726, 20);
        }

        /// <summary>
        /// First of a chain: this ends at 3918, StringAt3918Length26 ends at 3944, and
        /// StringAt3944Length46 ends at 3990.
        /// </summary>
        internal static object StringAt3870Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3870, 48);
        }

        /// <summary>
        /// Ends at 2868 where StringAt2868Length42 begins, which ends at 2910 where
        /// StringAt2910Length66 begins.
        /// </summary>
        internal static object StringAt2820Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2820, 48);
        }

        /// <summary>
        /// Starts at 1920, the end of StringAt1846Length74 (1846 + 74 = 1920).
        /// </summary>
        internal static object StringAt1920Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1920, 48);
        }

        internal static object StringAt912Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 912, 48);
        }

        /// <summary>
        /// 12114 + 48 = 12162, the offset of StringAt12162Length22.
        /// </summary>
        internal static object StringAt12114Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 12114, 48);
        }

        internal static object StringAt20608Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 20608, 48);
        }

        internal static object StringAt19626Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 19626, 48);
        }

        internal static object StringAt18524Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 18524, 48);
        }

        internal static object StringAt20138Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 20138, 48);
        }

        internal static object StringAt16746Length50()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 16746, 50);
        }

        internal static object StringAt5966Length50()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5966, 50);
        }

        internal static object StringAt14562Length50()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 14562, 50);
        }

        internal static object StringAt13582Length50()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13582, 50);
        }

        internal static object StringAt12478Length50()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 12478, 50);
        }

        internal static object StringAt11538Length50()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 11538, 50);
        }

        internal static object StringAt10518Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 10518, 48);
        }

        internal static object StringAt9542Length44()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 9542, 44);
        }

        internal static object StringAt8414Length44()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 8414, 44);
        }

        internal static object StringAt19490Length44()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 19490, 44);
        }

        internal static object StringAt6768Length50()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 6768, 50);
        }

        /// <summary>
        /// Begins where StringAt7538Length34 ends (7538 + 34 = 7572).
        /// </summary>
        internal static object StringAt7572Length46()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 7572, 46);
        }

        internal static object StringAt5018Length46()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5018, 46);
        }

        internal static object StringAt3944Length46()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3944, 46);
        }

        internal static object StringAt3054Length46()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3054, 46);
        }

        /// <summary>
        /// Middle of a run: StringAt17872Length44 ends at 17916, this ends at 17930, and
        /// StringAt17930Length14 ends at 17944, where StringAt17944Length38 begins.
        /// </summary>
        internal static object StringAt17916Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 17916, 14);
        }

        internal static object StringAt8826Length22()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 8826, 22);
        }

        /// <summary>
        /// Starts where StringAt8180Length38 ends (8218) and ends at 8240, the start of
        /// StringAt8240Length28.
        /// </summary>
        internal static object StringAt8218Length22()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 8218, 22);
        }

        internal static object StringAt7980Length28()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 7980, 28);
        }

        /// <summary>
        /// Ends at 10786, where StringAt10786Length32 starts; that one ends at 10818, where
        /// StringAt10818Length56 starts.
        /// </summary>
        internal static object StringAt10762Length24()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 10762, 24);
        }

        internal static object StringAt10152Length24()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 10152, 24);
        }

        /// <summary>
        /// Follows StringAt13006Length28 (ending at 13034) and ends at 13072, where
        /// StringAt13072Length40 starts.
        /// </summary>
        internal static object StringAt13034Length38()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13034, 38);
        }

        internal static object StringAt12162Length22()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 12162, 22);
        }

        internal static object StringAt11670Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 11670, 48);
        }

        /// <summary>
        /// Starts at 14334, the end of StringAt14322Length12.
        /// </summary>
        internal static object StringAt14334Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 14334, 34);
        }

        internal static object StringAt13548Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13548, 34);
        }

        internal static object StringAt12736Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 12736, 34);
        }

        internal static object StringAt14948Length36()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 14948, 36);
        }

        /// <summary>
        /// One of the shortest counts here, 6 bytes, ending at 15172 where StringAt15172Length52
        /// begins.
        /// </summary>
        internal static object StringAt15166Length6()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 15166, 6);
        }

        internal static object StringAt15612Length12()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 15612, 12);
        }

        internal static object StringAt16004Length18()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 16004, 18);
        }

        internal static object StringAt16214Length36()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 16214, 36);
        }

        internal static object StringAt11758Length22()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 11758, 22);
        }

        internal static object StringAt1106Length22()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1106, 22);
        }

        internal static object StringAt18176Length32()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 18176, 32);
        }

        internal static object StringAt18858Length32()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 18858, 32);
        }

        internal static object StringAt10786Length32()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 10786, 32);
        }

        internal static object StringAt20208Length32()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 20208, 32);
        }

        internal static object StringAt20794Length28()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 20794, 28);
        }

        internal static object StringAt21306Length20()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 21306, 20);
        }

        internal static object StringAt13006Length28()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13006, 28);
        }

        internal static object StringAt4994Length24()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 4994, 24);
        }

        /// <summary>
        /// Covers 1170 to 1193, which includes the whole of StringAt1176Length12, and ends where
        /// StringAt1194Length38 begins.
        /// </summary>
        internal static object StringAt1170Length24()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1170, 24);
        }

        internal static object StringAt1668Length20()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1668, 20);
        }

        internal static object StringAt2202Length24()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2202, 24);
        }

        internal static object StringAt15808Length28()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 15808, 28);
        }

        internal static object StringAt3266Length28()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3266, 28);
        }

        internal static object StringAt3918Length26()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3918, 26);
        }

        internal static object StringAt4384Length22()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 4384, 22);
        }

        internal static object StringAt17930Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 17930, 14);
        }

        internal static object StringAt5298Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5298, 14);
        }

        /// <summary>
        /// Starts at 2420, the end of StringAt2388Length32 (2388 + 32).
        /// </summary>
        internal static object StringAt2420Length54()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2420, 54);
        }

        internal static object StringAt9684Length96()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 9684, 96);
        }

        internal static object StringAt5832Length28()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5832, 28);
        }

        /// <summary>
        /// Bridges two neighbours: StringAt13494Length46 ends at 13540 and this range ends at
        /// 13548, where StringAt13548Length34 starts.
        /// </summary>
        internal static object StringAt13540Length8()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13540, 8);
        }

        /// <summary>
        /// A 4-byte read that begins where StringAt3218Length18 ends (3218 + 18 = 3236).
        /// </summary>
        internal static object StringAt3236Length4()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3236, 4);
        }

        internal static object StringAt8100Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 8100, 14);
        }

        /// <summary>
        /// Sits between StringAt13228Length24, which ends at 13252, and StringAt13308Length62,
        /// which starts at 13308 = 13252 + 56.
        /// </summary>
        internal static object StringAt13252Length56()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13252, 56);
        }

        internal static object StringAt14864Length42()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 14864, 42);
        }

        /// <summary>
        /// At 2 bytes this is the smallest count in the file; it ends at 84, where
        /// StringAt84Length40 begins.
        /// </summary>
        internal static object StringAt82Length2()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 82, 2);
        }

        internal static object StringAt20310Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 20310, 34);
        }

        internal static object StringAt17354Length36()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 17354, 36);
        }

        internal static object StringAt16524Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 16524, 34);
        }

        internal static object StringAt15774Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 15774, 34);
        }

        /// <summary>
        /// Starts where StringAt546Length32 ends (546 + 32 = 578).
        /// </summary>
        internal static object StringAt578Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 578, 34);
        }

        internal static object StringAt11428Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 11428, 34);
        }

        internal static object StringAt18818Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 18818, 40);
        }

        internal static object StringAt18038Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 18038, 40);
        }

        internal static object StringAt13816Length42()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13816, 42);
        }

        internal static object StringAt2658Length16()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2658, 16);
        }

        internal static object StringAt16022Length16()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 16022, 16);
        }

        internal static object StringAt7490Length16()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 7490, 16);
        }

        internal static object StringAt7076Length24()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 7076, 24);
        }

        internal static object StringAt1628Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1628, 40);
        }

        internal static object StringAt9450Length78()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 9450, 78);
        }

        /// <summary>
        /// Covers 438 to 505; StringAt438Length10 reads only the first 10 of these bytes, so both
        /// decode the same leading bytes.
        /// </summary>
        internal static object StringAt438Length68()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 438, 68);
        }

        internal static object StringAt3732Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3732, 40);
        }

        internal static object StringAt4432Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 4432, 14);
        }

        /// <summary>
        /// Head of the longest unbroken run in the file: 13388 + 76 = 13464, then 13494, 13540,
        /// 13548, 13582 and 13632, each the start of the next accessor, ending at 13682.
        /// </summary>
        internal static object StringAt13388Length76()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13388, 76);
        }

        internal static object StringAt8592Length80()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 8592, 80);
        }

        internal static object StringAt12350Length38()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 12350, 38);
        }

        internal static object StringAt11606Length64()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 11606, 64);
        }

        internal static object StringAt10280Length74()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 10280, 74);
        }

        internal static object StringAt20504Length28()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 20504, 28);
        }

        internal static object StringAt20710Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 20710, 14);
        }

        internal static object StringAt17436Length60()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 17436, 60);
        }

        internal static object StringAt11848Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 11848, 48);
        }

        internal static object StringAt19752Length36()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 19752, 36);
        }

        internal static object StringAt18934Length68()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 18934, 68);
        }

        internal static object StringAt7284Length78()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 7284, 78);
        }

        /// <summary>
        /// The only range starting at byte 0; it ends at 77, and bytes 78 to 81 are read by no
        /// accessor in this file before StringAt82Length2.
        /// </summary>
        internal static object StringAt0Length78()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 0, 78);
        }

        internal static object StringAt14096Length68()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 14096, 68);
        }

        internal static object StringAt2910Length66()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2910, 66);
        }

        internal static object StringAt10952Length70()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 10952, 70);
        }

        /// <summary>
        /// Covers 5496 to 5547; StringAt5496Length44 reads the first 44 of these same bytes.
        /// </summary>
        internal static object StringAt5496Length52()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5496, 52);
        }

        internal static object StringAt3720Length12()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3720, 12);
        }

        internal static object StringAt7888Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 7888, 40);
        }

        internal static object StringAt12904Length62()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 12904, 62);
        }

        internal static object StringAt3498Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3498, 40);
        }

        internal static object StringAt10354Length58()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 10354, 58);
        }

        internal static object StringAt1330Length66()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1330, 66);
        }

        internal static object StringAt11896Length42()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 11896, 42);
        }

        internal static object StringAt2522Length28()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2522, 28);
        }

        internal static object StringAt1796Length16()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1796, 16);
        }

        internal static object StringAt1436Length16()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1436, 16);
        }

        internal static object StringAt1076Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1076, 14);
        }

        internal static object StringAt800Length54()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 800, 54);
        }

        internal static object StringAt21346Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 21346, 14);
        }

        internal static object StringAt3046Length4()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3046, 4);
        }

        internal static object StringAt20874Length94()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 20874, 94);
        }

        /// <summary>
        /// A 4-byte read starting at 10412, right where StringAt10354Length58 ends.
        /// </summary>
        internal static object StringAt10412Length4()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 10412, 4);
        }

        internal static object StringAt2728Length42()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2728, 42);
        }

        internal static object StringAt17134Length38()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 17134, 38);
        }

        internal static object StringAt21596Length42()
        {
            // Reaches byte 21637, the highest byte any accessor here reads, so Blob needs at least
            // 21638 bytes for all of them to succeed.
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 21596, 42);
        }

        internal static object StringAt132Length56()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 132, 56);
        }

        internal static object StringAt14178Length52()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 14178, 52);
        }

        internal static object StringAt13072Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13072, 40);
        }

        /// <summary>
        /// Same start as StringAt438Length68 but only 10 bytes, so the decode stops at 447.
        /// </summary>
        internal static object StringAt438Length10()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 438, 10);
        }

        internal static object StringAt12886Length18()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 12886, 18);
        }

        internal static object StringAt3218Length18()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3218, 18);
        }

        internal static object StringAt18754Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 18754, 48);
        }

        internal static object StringAt13632Length50()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13632, 50);
        }

        internal static object StringAt13932Length12()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13932, 12);
        }

        internal static object StringAt14322Length12()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 14322, 12);
        }

        /// <summary>
        /// Overlaps StringAt6434Length12 by ten bytes: this one reads 6432 to 6443 and that one
        /// reads 6434 to 6445.
        /// </summary>
        internal static object StringAt6432Length12()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 6432, 12);
        }

        internal static object StringAt6434Length12()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 6434, 12);
        }

        internal static object StringAt6174Length12()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 6174, 12);
        }

        internal static object StringAt14536Length12()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 14536, 12);
        }

        internal static object StringAt9112Length38()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 9112, 38);
        }

        internal static object StringAt8180Length38()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 8180, 38);
        }

        internal static object StringAt7538Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 7538, 34);
        }

        internal static object StringAt4480Length84()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 4480, 84);
        }

        /// <summary>
        /// A shorter read of the same start as StringAt5496Length52, stopping at 5539 instead of
        /// 5547.
        /// </summary>
        internal static object StringAt5496Length44()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5496, 44);
        }

        internal static object StringAt13464Length30()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13464, 30);
        }

        internal static object StringAt8240Length28()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 8240, 28);
        }

        internal static object StringAt2584Length42()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2584, 42);
        }

        internal static object StringAt14548Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 14548, 14);
        }

        internal static object StringAt7826Length62()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 7826, 62);
        }

        internal static object StringAt18438Length44()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 18438, 44);
        }

        internal static object StringAt12446Length32()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 12446, 32);
        }

        internal static object StringAt16558Length24()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 16558, 24);
        }

        internal static object StringAt16054Length24()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 16054, 24);
        }

        internal static object StringAt15590Length22()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 15590, 22);
        }

        internal static object StringAt14020Length28()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 14020, 28);
        }

        internal static object StringAt13494Length46()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13494, 46);
        }

        internal static object StringAt6016Length32()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 6016, 32);
        }

        internal static object StringAt19612Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 19612, 14);
        }

        internal static object StringAt19222Length10()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 19222, 10);
        }

        internal static object StringAt21244Length44()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 21244, 44);
        }

        internal static object StringAt15836Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 15836, 40);
        }

        internal static object StringAt6562Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 6562, 40);
        }

        internal static object StringAt5792Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5792, 40);
        }

        internal static object StringAt546Length32()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 546, 32);
        }

        internal static object StringAt16946Length32()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 16946, 32);
        }

        internal static object StringAt3654Length32()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3654, 32);
        }

        internal static object StringAt3010Length32()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3010, 32);
        }

        internal static object StringAt2388Length32()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2388, 32);
        }

        internal static object StringAt18572Length32()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 18572, 32);
        }

        internal static object StringAt980Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 980, 34);
        }

        internal static object StringAt264Length16()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 264, 16);
        }

        internal static object StringAt8068Length32()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 8068, 32);
        }

        /// <summary>
        /// Shares its start with StringAt6186Length46 but stops 8 bytes sooner, at 6223.
        /// </summary>
        internal static object StringAt6186Length38()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 6186, 38);
        }

        /// <summary>
        /// Shares its start with StringAt5362Length46; this one ends at 5399, that one at 5407.
        /// </summary>
        internal static object StringAt5362Length38()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5362, 38);
        }

        internal static object StringAt6186Length46()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 6186, 46);
        }

        internal static object StringAt5362Length46()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5362, 46);
        }

        internal static object StringAt18208Length38()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 18208, 38);
        }

        internal static object StringAt17636Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 17636, 34);
        }

        internal static object StringAt16868Length38()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 16868, 38);
        }

        internal static object StringAt15172Length52()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 15172, 52);
        }

        internal static object StringAt7234Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 7234, 14);
        }

        /// <summary>
        /// Falls inside StringAt13072Length40 (13072 to 13111), starting 24 bytes into it and
        /// ending at 13103.
        /// </summary>
        internal static object StringAt13096Length8()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13096, 8);
        }

        internal static object StringAt280Length18()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 280, 18);
        }

        internal static object StringAt21180Length22()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 21180, 22);
        }

        internal static object StringAt2868Length42()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2868, 42);
        }

        internal static object StringAt4446Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 4446, 34);
        }

        internal static object StringAt3806Length34()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3806, 34);
        }

        internal static object StringAt3294Length44()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 3294, 44);
        }

        internal static object StringAt17410Length12()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 17410, 12);
        }

        internal static object StringAt18714Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 18714, 40);
        }

        internal static object StringAt17944Length38()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 17944, 38);
        }

        internal static object StringAt1270Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1270, 40);
        }

        internal static object StringAt84Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 84, 40);
        }

        internal static object StringAt20754Length40()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 20754, 40);
        }

        internal static object StringAt9360Length42()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 9360, 42);
        }

        internal static object StringAt2080Length42()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2080, 42);
        }

        internal static object StringAt1194Length38()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1194, 38);
        }

        internal static object StringAt2770Length38()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 2770, 38);
        }

        internal static object StringAt5676Length28()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5676, 28);
        }

        internal static object StringAt9994Length12()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 9994, 12);
        }

        internal static object StringAt5742Length12()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5742, 12);
        }

        internal static object StringAt11236Length86()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 11236, 86);
        }

        internal static object StringAt20386Length66()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 20386, 66);
        }

        internal static object StringAt4658Length80()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 4658, 80);
        }

        internal static object StringAt14278Length44()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 14278, 44);
        }

        internal static object StringAt13308Length62()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 13308, 62);
        }

        internal static object StringAt11968Length66()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 11968, 66);
        }

        internal static object StringAt10818Length56()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 10818, 56);
        }

        internal static object StringAt9634Length50()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 9634, 50);
        }

        internal static object StringAt19704Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 19704, 48);
        }

        internal static object StringAt15074Length42()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 15074, 42);
        }

        internal static object StringAt19900Length42()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 19900, 42);
        }

        internal static object StringAt20992Length48()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 20992, 48);
        }

        internal static object StringAt17872Length44()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 17872, 44);
        }

        internal static object StringAt338Length36()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 338, 36);
        }

        internal static object StringAt4874Length72()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 4874, 72);
        }

        internal static object StringAt6602Length74()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 6602, 74);
        }

        /// <summary>
        /// The full 74-byte region whose first 8 bytes StringAt1846Length8 also reads; it ends at
        /// 1920, where StringAt1920Length48 starts.
        /// </summary>
        internal static object StringAt1846Length74()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 1846, 74);
        }

        internal static object StringAt12432Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 12432, 14);
        }

        /// <summary>
        /// Reads 5180 to 5193; as with every accessor here, the same call repeated gives an equal
        /// string only while Blob and TextEncoding keep their current values.
        /// </summary>
        internal static object StringAt5180Length14()
        {
            return ((Encoding) TextEncoding).GetString((byte[]) Blob, 5180, 14);
        }
    }
}
