/*
 * Turns fixed slices of one shared byte block into text. Every method below does the same single
 * step: it casts the shared TextEncoding member to Encoding and the shared EncodedBytes member to
 * byte[], then calls Encoding.GetString with a fixed start offset and byte count, so each text is
 * defined only by its pair of numbers. Nothing is cached, so each call decodes again and returns a
 * new string typed as object, which callers must cast. Many slices lie end to end or share bytes,
 * so the block's layout and these numbers must change together. Both shared members must be set
 * before any method here is called.
 */
using System.Text;

namespace FirmwareUpdate
{
    internal sealed partial class StringTable
    {
        /// <summary>
        /// GetText1 decodes the 22 bytes at offsets 2528 through 2549. Its start is exactly where
        /// GetText177's slice (2498 plus 30) ends, so the two texts lie back to back in the block,
        /// and inserting bytes ahead of 2528 would shift both. The casts run on every call. A
        /// TextEncoding that is not an Encoding, or an EncodedBytes that is not a byte array,
        /// throws InvalidCastException here rather than when those members are set.
        /// </summary>
        internal static object GetText1()
        {
            // GetString takes the array, a start index and a byte count. It throws
            // ArgumentNullException when the array is null and ArgumentOutOfRangeException when
            // index plus count passes the array's end, so this call needs a block of at least 2550
            // bytes. A null TextEncoding passes the cast and then fails with
            // NullReferenceException on the call.
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2528, 22);
        }

        /// <summary>
        /// Every offset and every count in this table is even, and the shortest count is 2. A new
        /// slice with an odd offset or length would break a pattern that every existing slice
        /// follows.
        /// </summary>
        internal static object GetText2()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 16276, 32);
        }

        /// <summary>
        /// GetText3 (4432, 32 bytes) ends at 4464, where GetText132's 30 bytes begin. Those end at
        /// 4494, where GetText252's 18 bytes begin, so bytes 4432 to 4511 hold three texts in a
        /// row.
        /// </summary>
        internal static object GetText3()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4432, 32);
        }

        internal static object GetText4()
        {
            // GetText4 reads 32 bytes from 17804 and ends at 17836, exactly where GetText164
            // begins. It sits in an unbroken run of slices. GetText74 (17738, 38 bytes) ends at
            // 17776, GetText95 (8) ends at 17784, GetText29 (20) ends at 17804, this one ends at
            // 17836, GetText164 (18) ends at 17854 and GetText152 (12) ends at 17866. Resizing any
            // text in that run means moving every offset after it.
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17804, 32);
        }

        internal static object GetText5()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18566, 32);
        }

        internal static object GetText6()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19232, 28);
        }

        /// <summary>
        /// GetText7 (19468, 20 bytes) ends at 19488, the start of GetText158's 12-byte slice.
        /// </summary>
        internal static object GetText7()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19468, 20);
        }

        internal static object GetText8()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19974, 28);
        }

        /// <summary>
        /// GetText9 starts at the same offset as GetText4 but takes only 24 of its 32 bytes. Both
        /// texts therefore come from bytes 17804 to 17827, and changing those bytes in the block
        /// changes both results.
        /// </summary>
        internal static object GetText9()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17804, 24);
        }

        internal static object GetText10()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 21156, 24);
        }

        /// <summary>
        /// GetText11 (21674, 20 bytes) ends at 21694, where GetText191's 12 bytes start.
        /// </summary>
        internal static object GetText11()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 21674, 20);
        }

        internal static object GetText12()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 22286, 24);
        }

        internal static object GetText13()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11150, 28);
        }

        internal static object GetText14()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11840, 28);
        }

        /// <summary>
        /// GetText15 (12586, 26 bytes) ends at 12612, the start of GetText215's 40-byte slice.
        /// </summary>
        internal static object GetText15()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 12586, 26);
        }

        internal static object GetText16()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 222, 22);
        }

        internal static object GetText17()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 490, 14);
        }

        internal static object GetText18()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 942, 14);
        }

        internal static object GetText19()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2070, 24);
        }

        /// <summary>
        /// GetText20 (1514, 12 bytes) ends at 1526, where GetText48's 76-byte slice begins.
        /// </summary>
        internal static object GetText20()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1514, 12);
        }

        internal static object GetText21()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1306, 12);
        }

        internal static object GetText22()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3998, 20);
        }

        internal static object GetText23()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18468, 26);
        }

        internal static object GetText24()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 6364, 36);
        }

        internal static object GetText25()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3856, 20);
        }

        /// <summary>
        /// GetText26 covers 5434 to 5465. Its last 8 bytes, 5458 to 5465, are also the whole of
        /// GetText202's slice. GetText237 (5420, 14 bytes) ends where this slice starts, and
        /// GetText250 (5466, 18 bytes) starts where it ends.
        /// </summary>
        internal static object GetText26()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5434, 32);
        }

        /// <summary>
        /// GetText27 spans 78 bytes, 4542 through 4619. That range contains all of GetText34's 14
        /// bytes at 4576 through 4589, so the two texts share those bytes.
        /// </summary>
        internal static object GetText27()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4542, 78);
        }

        internal static object GetText28()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2378, 18);
        }

        internal static object GetText29()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17784, 20);
        }

        internal static object GetText30()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17310, 26);
        }

        internal static object GetText31()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 16710, 28);
        }

        internal static object GetText32()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 6882, 20);
        }

        /// <summary>
        /// GetText33's two bytes at 206 and 207 are the last two of GetText163's slice (194 plus 14
        /// ends at 208). Each call decodes its own range, so GetText33 yields whatever the encoding
        /// makes of those two bytes on their own.
        /// </summary>
        internal static object GetText33()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 206, 2);
        }

        internal static object GetText34()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4576, 14);
        }

        internal static object GetText35()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 16124, 12);
        }

        internal static object GetText36()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 15762, 38);
        }

        internal static object GetText37()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 14916, 24);
        }

        internal static object GetText38()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 14406, 42);
        }

        /// <summary>
        /// GetText39 (13436, 34 bytes) ends at 13470, the start of GetText84's 34-byte slice.
        /// </summary>
        internal static object GetText39()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 13436, 34);
        }

        internal static object GetText40()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 12718, 32);
        }

        internal static object GetText41()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 23918, 32);
        }

        internal static object GetText42()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11072, 42);
        }

        internal static object GetText43()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 22244, 42);
        }

        /// <summary>
        /// GetText44 (9254, 34 bytes) ends at 9288, where GetText80's 20 bytes begin.
        /// </summary>
        internal static object GetText44()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 9254, 34);
        }

        /// <summary>
        /// GetText45 (8288, 40) ends at 8328, where GetText127 (44) starts. That one ends at 8372,
        /// where GetText244 (12) starts, giving one unbroken run from 8288 to 8384.
        /// </summary>
        internal static object GetText45()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 8288, 40);
        }

        /// <summary>
        /// GetText46 (7436, 40) ends at 7476, where GetText209 (16) begins. GetText75 (30) follows
        /// at 7492, and GetText213 (40) follows at 7522, ending at 7562. Changing the length of any
        /// of these moves the rest.
        /// </summary>
        internal static object GetText46()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 7436, 40);
        }

        /// <summary>
        /// GetText47 (3180, 72 bytes) ends at 3252, where GetText253's 26-byte slice begins.
        /// </summary>
        internal static object GetText47()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3180, 72);
        }

        internal static object GetText48()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1526, 76);
        }

        /// <summary>
        /// GetText49 (6344, 20) ends at 6364, the start of GetText24 (36). That slice ends at 6400,
        /// the start of GetText83 (20), so bytes 6344 to 6419 hold three texts back to back.
        /// </summary>
        internal static object GetText49()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 6344, 20);
        }

        internal static object GetText50()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19596, 14);
        }

        /// <summary>
        /// GetText51 (4986, 8) ends at 4994, where GetText90 (46) starts. GetText90 ends at 5040,
        /// where GetText168 (28) starts and runs to 5068.
        /// </summary>
        internal static object GetText51()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4986, 8);
        }

        internal static object GetText52()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4708, 12);
        }

        internal static object GetText53()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19424, 12);
        }

        /// <summary>
        /// GetText54 and GetText55 share the start 19260. GetText55's 26 bytes are the first 26 of
        /// GetText54's 36. GetText6 (19232, 28 bytes) ends exactly where both begin, and GetText54
        /// ends at 19296, where GetText113's 4 bytes start.
        /// </summary>
        internal static object GetText54()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19260, 36);
        }

        internal static object GetText55()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19260, 26);
        }

        internal static object GetText56()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 24094, 48);
        }

        /// <summary>
        /// GetText57 (23184, 70) ends at 23254, where GetText192 (72) starts. GetText192 ends at
        /// 23326, where GetText81 (42) starts and runs to 23368.
        /// </summary>
        internal static object GetText57()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 23184, 70);
        }

        /// <summary>
        /// GetText58 (2134, 32 bytes) ends at 2166, where GetText246's 22-byte slice begins.
        /// </summary>
        internal static object GetText58()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2134, 32);
        }

        internal static object GetText59()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 10114, 56);
        }

        internal static object GetText60()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 8980, 44);
        }

        internal static object GetText61()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 7314, 34);
        }

        internal static object GetText62()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 14492, 60);
        }

        /// <summary>
        /// GetText63's 112 bytes, 13184 through 13295, form the longest slice in the table.
        /// </summary>
        internal static object GetText63()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 13184, 112);
        }

        internal static object GetText64()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 10652, 68);
        }

        internal static object GetText65()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11606, 36);
        }

        internal static object GetText66()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19878, 48);
        }

        internal static object GetText67()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19168, 40);
        }

        internal static object GetText68()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 13678, 44);
        }

        internal static object GetText69()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 740, 42);
        }

        /// <summary>
        /// GetText70 (17504, 38) ends at 17542, where GetText89 (42) begins. GetText151 (12)
        /// follows at 17584, and GetText206 (8) follows at 17596, ending at 17604.
        /// </summary>
        internal static object GetText70()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17504, 38);
        }

        internal static object GetText71()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11970, 42);
        }

        internal static object GetText72()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5308, 38);
        }

        /// <summary>
        /// GetText73 (4278, 38 bytes) ends at 4316, the start of GetText169's 62-byte slice.
        /// </summary>
        internal static object GetText73()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4278, 38);
        }

        internal static object GetText74()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17738, 38);
        }

        internal static object GetText75()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 7492, 30);
        }

        internal static object GetText76()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 12818, 42);
        }

        internal static object GetText77()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11740, 32);
        }

        internal static object GetText78()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 10894, 22);
        }

        internal static object GetText79()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 10544, 52);
        }

        internal static object GetText80()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 9288, 20);
        }

        internal static object GetText81()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 23326, 42);
        }

        internal static object GetText82()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 7634, 8);
        }

        internal static object GetText83()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 6400, 20);
        }

        internal static object GetText84()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 13470, 34);
        }

        internal static object GetText85()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 14320, 36);
        }

        internal static object GetText86()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 15918, 40);
        }

        internal static object GetText87()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 14984, 30);
        }

        internal static object GetText88()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 16594, 32);
        }

        internal static object GetText89()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17542, 42);
        }

        internal static object GetText90()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4994, 46);
        }

        /// <summary>
        /// GetText91 and GetText264 both start at 852. GetText91 takes 30 bytes and GetText264
        /// takes 56, so the first 30 bytes of GetText264's range, 852 to 881, feed both texts.
        /// </summary>
        internal static object GetText91()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 852, 30);
        }

        internal static object GetText92()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18174, 4);
        }

        /// <summary>
        /// GetText93's two bytes at 272 and 273 are the first two of GetText208's 42-byte slice,
        /// which starts at the same offset.
        /// </summary>
        internal static object GetText93()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 272, 2);
        }

        internal static object GetText94()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 8644, 4);
        }

        internal static object GetText95()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17776, 8);
        }

        /// <summary>
        /// GetText96 (5922, 34 bytes) ends at 5956, where GetText207's 32 bytes begin.
        /// </summary>
        internal static object GetText96()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5922, 34);
        }

        internal static object GetText97()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1474, 26);
        }

        internal static object GetText98()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 22434, 14);
        }

        internal static object GetText99()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3406, 6);
        }

        /// <summary>
        /// GetText100 (7584, 50 bytes) ends at 7634, the start of GetText82's 8-byte slice.
        /// </summary>
        internal static object GetText100()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 7584, 50);
        }

        internal static object GetText101()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 9626, 84);
        }

        internal static object GetText102()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 13036, 92);
        }

        /// <summary>
        /// GetText103 reads 1378 through 1385. Those are the last 8 bytes of GetText161's slice
        /// (1352 plus 34 ends at 1386).
        /// </summary>
        internal static object GetText103()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1378, 8);
        }

        /// <summary>
        /// GetText104 begins at 10720, exactly where GetText64's 68 bytes from 10652 end.
        /// </summary>
        internal static object GetText104()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 10720, 18);
        }

        /// <summary>
        /// GetText105 (10200, 22 bytes) ends at 10222, where GetText257's 58 bytes start.
        /// </summary>
        internal static object GetText105()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 10200, 22);
        }

        /// <summary>
        /// GetText106 ends at 24404 (24376 plus 28), later than any other slice. For every method
        /// here to succeed, the block must therefore hold at least 24404 bytes. A shorter block
        /// makes only the methods whose slices pass its end throw.
        /// </summary>
        internal static object GetText106()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 24376, 28);
        }

        internal static object GetText107()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 23724, 16);
        }

        internal static object GetText108()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 23450, 16);
        }

        internal static object GetText109()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 22906, 14);
        }

        /// <summary>
        /// GetText110 (22638, 54 bytes) ends at 22692, where GetText159's 12 bytes begin.
        /// </summary>
        internal static object GetText110()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 22638, 54);
        }

        /// <summary>
        /// GetText111's 4 bytes at 3764 through 3767 lie inside GetText133's slice, which runs from
        /// 3756 to 3769.
        /// </summary>
        internal static object GetText111()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3764, 4);
        }

        internal static object GetText112()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 21062, 94);
        }

        internal static object GetText113()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19296, 4);
        }

        internal static object GetText114()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 10838, 42);
        }

        internal static object GetText115()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18348, 38);
        }

        internal static object GetText116()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17386, 42);
        }

        internal static object GetText117()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 16446, 56);
        }

        internal static object GetText118()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 6432, 52);
        }

        /// <summary>
        /// GetText119 (14088, 40 bytes) ends at 14128, the start of GetText227's 30-byte slice.
        /// </summary>
        internal static object GetText119()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 14088, 40);
        }

        internal static object GetText120()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 614, 10);
        }

        internal static object GetText121()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 9982, 6);
        }

        internal static object GetText122()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3744, 12);
        }

        internal static object GetText123()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5792, 16);
        }

        internal static object GetText124()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 21180, 14);
        }

        internal static object GetText125()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 8162, 38);
        }

        /// <summary>
        /// GetText126 (588, 26 bytes) ends at 614, where GetText120's 10 bytes begin.
        /// </summary>
        internal static object GetText126()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 588, 26);
        }

        internal static object GetText127()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 8328, 44);
        }

        internal static object GetText128()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18834, 36);
        }

        /// <summary>
        /// GetText129 (23566, 50 bytes) ends at 23616, where GetText166's 6 bytes begin.
        /// </summary>
        internal static object GetText129()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 23566, 50);
        }

        internal static object GetText130()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 22322, 48);
        }

        internal static object GetText131()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 13998, 42);
        }

        internal static object GetText132()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4464, 30);
        }

        /// <summary>
        /// GetText133 starts at 3756, right where GetText122's 12 bytes from 3744 end. It also
        /// fully contains GetText111's slice.
        /// </summary>
        internal static object GetText133()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3756, 14);
        }

        internal static object GetText134()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18524, 42);
        }

        internal static object GetText135()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 14752, 50);
        }

        /// <summary>
        /// GetText136 (12770, 48 bytes) ends at 12818, where GetText76's 42 bytes start.
        /// </summary>
        internal static object GetText136()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 12770, 48);
        }

        /// <summary>
        /// GetText137 (11566, 40) ends at 11606, the start of GetText65 (36). That ends at 11642,
        /// the start of GetText216 (58). That ends at 11700, where GetText154 (12) begins, ending
        /// at 11712.
        /// </summary>
        internal static object GetText137()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11566, 40);
        }

        internal static object GetText138()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 10754, 14);
        }

        internal static object GetText139()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 10378, 96);
        }

        /// <summary>
        /// GetText140 (8056, 96) ends at 8152, where GetText245 (10) starts. GetText125 (38)
        /// follows at 8162, and GetText174 (42) follows at 8200, ending at 8242.
        /// </summary>
        internal static object GetText140()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 8056, 96);
        }

        internal static object GetText141()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5668, 48);
        }

        internal static object GetText142()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1190, 12);
        }

        internal static object GetText143()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 16186, 12);
        }

        /// <summary>
        /// GetText144 (21932, 38 bytes) ends at 21970, where GetText263's 18 bytes start.
        /// </summary>
        internal static object GetText144()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 21932, 38);
        }

        /// <summary>
        /// GetText145 opens a run of five slices. It covers 20990 to 21027, then GetText268 takes
        /// 34 bytes to 21062, GetText112 takes 94 to 21156, GetText10 takes 24 to 21180, and
        /// GetText124 takes 14 to 21194.
        /// </summary>
        internal static object GetText145()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 20990, 38);
        }

        internal static object GetText146()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 20130, 34);
        }

        internal static object GetText147()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 9450, 12);
        }

        internal static object GetText148()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 16808, 12);
        }

        internal static object GetText149()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 22310, 12);
        }

        internal static object GetText150()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 13580, 14);
        }

        internal static object GetText151()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17584, 12);
        }

        internal static object GetText152()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17854, 12);
        }

        internal static object GetText153()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18194, 12);
        }

        internal static object GetText154()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11700, 12);
        }

        internal static object GetText155()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18822, 12);
        }

        /// <summary>
        /// GetText156 (19156, 12 bytes) ends at 19168, the start of GetText67's 40-byte slice.
        /// </summary>
        internal static object GetText156()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19156, 12);
        }

        internal static object GetText157()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19348, 12);
        }

        internal static object GetText158()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19488, 12);
        }

        internal static object GetText159()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 22692, 12);
        }

        internal static object GetText160()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 16386, 12);
        }

        /// <summary>
        /// GetText161 starts at 1352, where GetText236 (1318, 34 bytes) ends. GetText236 in turn
        /// starts where GetText21 (1306, 12) ends, so 1306 to 1385 holds three texts in a row.
        /// </summary>
        internal static object GetText161()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1352, 34);
        }

        internal static object GetText162()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 432, 14);
        }

        internal static object GetText163()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 194, 14);
        }

        internal static object GetText164()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17836, 18);
        }

        internal static object GetText165()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17372, 14);
        }

        internal static object GetText166()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 23616, 6);
        }

        internal static object GetText167()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 23518, 18);
        }

        internal static object GetText168()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5040, 28);
        }

        internal static object GetText169()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4316, 62);
        }

        internal static object GetText170()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 20344, 20);
        }

        internal static object GetText171()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 6844, 38);
        }

        internal static object GetText172()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1822, 32);
        }

        /// <summary>
        /// GetText173 takes the first two bytes, 6432 and 6433, of GetText118's 52-byte slice.
        /// GetText118 ends at 6484, where GetText214 begins.
        /// </summary>
        internal static object GetText173()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 6432, 2);
        }

        internal static object GetText174()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 8200, 42);
        }

        internal static object GetText175()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 7206, 54);
        }

        internal static object GetText176()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17068, 28);
        }

        internal static object GetText177()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2498, 30);
        }

        internal static object GetText178()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 14888, 14);
        }

        internal static object GetText179()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 14610, 28);
        }

        /// <summary>
        /// GetText180 (11468, 18 bytes) and GetText184 (11466, 20 bytes) both end at 11486.
        /// GetText180's range is GetText184's minus its first two bytes, and the two are decoded
        /// separately.
        /// </summary>
        internal static object GetText180()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11468, 18);
        }

        /// <summary>
        /// GetText181 (3116, 18) and GetText186 (3114, 20) both end at 3134, the same two-byte
        /// offset pattern as GetText180 and GetText184.
        /// </summary>
        internal static object GetText181()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3116, 18);
        }

        /// <summary>
        /// GetText182 (4060, 28) and GetText185 (4058, 30) both end at 4088. The shorter range
        /// again drops the first two bytes of the longer one.
        /// </summary>
        internal static object GetText182()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4060, 28);
        }

        internal static object GetText183()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5600, 38);
        }

        internal static object GetText184()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11466, 20);
        }

        internal static object GetText185()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4058, 30);
        }

        internal static object GetText186()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3114, 20);
        }

        /// <summary>
        /// GetText187 starts at 11178, where GetText13's 28 bytes from 11150 end.
        /// </summary>
        internal static object GetText187()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11178, 52);
        }

        internal static object GetText188()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 16256, 6);
        }

        /// <summary>
        /// GetText189 (16070, 54 bytes) ends at 16124, where GetText35's 12 bytes begin.
        /// </summary>
        internal static object GetText189()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 16070, 54);
        }

        /// <summary>
        /// GetText190's two bytes at 1188 and 1189 end at 1190, the start of GetText142's 12-byte
        /// slice.
        /// </summary>
        internal static object GetText190()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1188, 2);
        }

        internal static object GetText191()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 21694, 12);
        }

        internal static object GetText192()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 23254, 72);
        }

        /// <summary>
        /// GetText193 (15674, 8) ends at 15682, where GetText269 (46) starts. GetText258 (34)
        /// follows at 15728, GetText36 (38) at 15762, and GetText222 (34) at 15800, so 15674 to
        /// 15833 is one unbroken run of five texts.
        /// </summary>
        internal static object GetText193()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 15674, 8);
        }

        internal static object GetText194()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 15470, 18);
        }

        internal static object GetText195()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 20578, 36);
        }

        internal static object GetText196()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19836, 12);
        }

        /// <summary>
        /// GetText197 and GetText212 both start at 2368, taking 8 and 10 bytes. GetText212 ends at
        /// 2378, the start of GetText28's 18-byte slice.
        /// </summary>
        internal static object GetText197()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2368, 8);
        }

        /// <summary>
        /// GetText198 (13668, 10) ends at 13678, where GetText68 (44) starts. That ends at 13722,
        /// where GetText256 (48) starts.
        /// </summary>
        internal static object GetText198()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 13668, 10);
        }

        internal static object GetText199()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 19360, 20);
        }

        internal static object GetText200()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 13028, 8);
        }

        internal static object GetText201()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18784, 10);
        }

        internal static object GetText202()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5458, 8);
        }

        /// <summary>
        /// GetText203 (5592, 8 bytes) ends at 5600, where GetText183's 38 bytes begin.
        /// </summary>
        internal static object GetText203()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5592, 8);
        }

        internal static object GetText204()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11904, 8);
        }

        internal static object GetText205()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11732, 8);
        }

        internal static object GetText206()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17596, 8);
        }

        internal static object GetText207()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5956, 32);
        }

        internal static object GetText208()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 272, 42);
        }

        internal static object GetText209()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 7476, 16);
        }

        internal static object GetText210()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1684, 46);
        }

        internal static object GetText211()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4872, 34);
        }

        internal static object GetText212()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2368, 10);
        }

        internal static object GetText213()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 7522, 40);
        }

        internal static object GetText214()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 6484, 62);
        }

        internal static object GetText215()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 12612, 40);
        }

        internal static object GetText216()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11642, 58);
        }

        internal static object GetText217()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4130, 52);
        }

        internal static object GetText218()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 9090, 66);
        }

        internal static object GetText219()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 7760, 42);
        }

        internal static object GetText220()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 12352, 50);
        }

        internal static object GetText221()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 16626, 36);
        }

        internal static object GetText222()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 15800, 34);
        }

        internal static object GetText223()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 15066, 34);
        }

        internal static object GetText224()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 14286, 34);
        }

        /// <summary>
        /// GetText225 (18742, 42 bytes) ends at 18784, the start of GetText201's 10-byte slice.
        /// </summary>
        internal static object GetText225()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18742, 42);
        }

        internal static object GetText226()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 20860, 82);
        }

        internal static object GetText227()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 14128, 30);
        }

        internal static object GetText228()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 22790, 36);
        }

        /// <summary>
        /// GetText229 reads bytes 36 and 37, the lowest offset in the table. No other slice here
        /// touches those two bytes.
        /// </summary>
        internal static object GetText229()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 36, 2);
        }

        /// <summary>
        /// GetText230 (13016, 12) ends at 13028, where GetText200 (8) starts. That ends at 13036,
        /// where GetText102's 92 bytes start, running to 13128.
        /// </summary>
        internal static object GetText230()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 13016, 12);
        }

        internal static object GetText231()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18456, 12);
        }

        /// <summary>
        /// GetText232 (23712, 12 bytes) ends at 23724, where GetText107's 16 bytes begin.
        /// </summary>
        internal static object GetText232()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 23712, 12);
        }

        internal static object GetText233()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 108, 12);
        }

        internal static object GetText234()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 24254, 12);
        }

        /// <summary>
        /// GetText235 (23906, 12 bytes) ends at 23918, the start of GetText41's 32-byte slice.
        /// </summary>
        internal static object GetText235()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 23906, 12);
        }

        internal static object GetText236()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 1318, 34);
        }

        internal static object GetText237()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5420, 14);
        }

        /// <summary>
        /// GetText238's 4 bytes from 24250 end at 24254, where GetText234's 12 bytes start.
        /// </summary>
        internal static object GetText238()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 24250, 4);
        }

        internal static object GetText239()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4852, 20);
        }

        /// <summary>
        /// GetText240's 4 bytes start at 9710, exactly where GetText101's 84 bytes from 9626 end.
        /// </summary>
        internal static object GetText240()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 9710, 4);
        }

        internal static object GetText241()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 9462, 20);
        }

        internal static object GetText242()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3572, 4);
        }

        internal static object GetText243()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 8830, 18);
        }

        internal static object GetText244()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 8372, 12);
        }

        internal static object GetText245()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 8152, 10);
        }

        internal static object GetText246()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 2166, 22);
        }

        /// <summary>
        /// GetText247 (7296, 18 bytes) ends at 7314, where GetText61's 34 bytes begin.
        /// </summary>
        internal static object GetText247()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 7296, 18);
        }

        /// <summary>
        /// GetText248 (6812, 32) ends at 6844, where GetText171 (38) starts. That ends at 6882,
        /// where GetText32 (20) begins, ending at 6902.
        /// </summary>
        internal static object GetText248()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 6812, 32);
        }

        internal static object GetText249()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 6010, 18);
        }

        internal static object GetText250()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 5466, 18);
        }

        /// <summary>
        /// GetText251 (14270, 16) ends at 14286, where GetText224 (34) starts. That ends at 14320,
        /// where GetText85 (36) starts, ending at 14356.
        /// </summary>
        internal static object GetText251()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 14270, 16);
        }

        internal static object GetText252()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 4494, 18);
        }

        internal static object GetText253()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 3252, 26);
        }

        /// <summary>
        /// GetText254 (11788, 52 bytes) ends at 11840, the start of GetText14's 28-byte slice.
        /// </summary>
        internal static object GetText254()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 11788, 52);
        }

        internal static object GetText255()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 12684, 34);
        }

        internal static object GetText256()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 13722, 48);
        }

        internal static object GetText257()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 10222, 58);
        }

        internal static object GetText258()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 15728, 34);
        }

        internal static object GetText259()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 8496, 34);
        }

        internal static object GetText260()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 17182, 52);
        }

        internal static object GetText261()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 18678, 30);
        }

        internal static object GetText262()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 9842, 12);
        }

        internal static object GetText263()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 21970, 18);
        }

        internal static object GetText264()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 852, 56);
        }

        /// <summary>
        /// GetText265 (24040, 54 bytes) ends at 24094, where GetText56's 48 bytes begin.
        /// </summary>
        internal static object GetText265()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 24040, 54);
        }

        internal static object GetText266()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 14198, 42);
        }

        internal static object GetText267()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 21850, 34);
        }

        internal static object GetText268()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 21028, 34);
        }

        /// <summary>
        /// GetText269 is the second slice in the run that GetText193 opens. It starts at 15682 and
        /// ends at 15728, where GetText258 begins, so changing its count shifts the three slices
        /// after it.
        /// </summary>
        internal static object GetText269()
        {
            return ((Encoding)TextEncoding).GetString((byte[])EncodedBytes, 15682, 46);
        }
    }
}
