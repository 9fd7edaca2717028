/*
 * Decodes pieces of text out of one shared byte array. Each numbered DecodeText method casts the
 * static Blob to a byte array and the static TextEncoding to an Encoding, then decodes a fixed
 * range of that array, given as a start index and a byte count. No method calls another or keeps
 * state of its own. The two fields are the only shared state, and both must be assigned before the
 * first call. Nothing is cached, so each call decodes again and hands the text back typed as
 * Object, which callers must cast to string. Many ranges sit end to end in the array and a few
 * overlap or share a start, so one method's numbers are tied to its neighbours' positions.
 */
using System;
using System.Text;

namespace FirmwareUpdate {
	internal sealed partial class StringTable {
		/// <summary>
		/// Holds the source bytes for every DecodeText method. At call time it must be a Byte[], or
		/// the cast throws InvalidCastException; if it is null, GetString throws
		/// ArgumentNullException. The furthest range ends at byte 21665 (DecodeText244: 21654 + 12
		/// = 21666 bytes needed), so a shorter array makes at least that call throw
		/// ArgumentOutOfRangeException. This is a writable internal static field, so a later
		/// assignment changes what every following call decodes.
		/// </summary>
		internal static Object Blob;
		/// <summary>
		/// Supplies the decoder used by every method. It must hold an Encoding instance: a null
		/// value makes the method call throw NullReferenceException, and any other type makes the
		/// cast throw InvalidCastException. The same bytes give different text under different
		/// encodings. For example, DecodeText001's 40-byte range yields 20 characters under a
		/// two-byte encoding such as UTF-16 but 40 under a one-byte encoding, so this field and the
		/// offsets must agree.
		/// </summary>
		internal static Object TextEncoding;
		/// <summary>
		/// Decodes bytes 11120 through 11159. GetString takes a start index and a byte count, so
		/// the last byte read is 11120 + 40 - 1. Every method below follows the same pattern with
		/// only these two numbers changed, and ranges in later comments are given as first byte to
		/// last byte.
		/// </summary>
		internal static Object DecodeText001() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 11120, 40);
		}
		internal static Object DecodeText002() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 11512, 12);
		}
		/// <summary>
		/// Begins a run of three adjacent ranges: 4946 + 12 = 4958, where DecodeText226 starts, and
		/// 4958 + 8 = 4966, where DecodeText043 starts; the run ends at 4993.
		/// </summary>
		internal static Object DecodeText003() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4946, 12);
		}
		internal static Object DecodeText004() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 1710, 32);
		}
		internal static Object DecodeText005() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 8050, 18);
		}
		/// <summary>
		/// Sits inside a contiguous run: DecodeText150 covers 7618 to 7687, this method 7688 to
		/// 7703, then DecodeText180 starts at 7704, DecodeText072 at 7718 and DecodeText130 at
		/// 7786, ending at 7825.
		/// </summary>
		internal static Object DecodeText006() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7688, 16);
		}
		internal static Object DecodeText007() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 20724, 30);
		}
		internal static Object DecodeText008() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 6268, 38);
		}
		internal static Object DecodeText009() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7204, 30);
		}
		internal static Object DecodeText010() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7942, 38);
		}
		internal static Object DecodeText011() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 12298, 34);
		}
		internal static Object DecodeText012() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7100, 38);
		}
		internal static Object DecodeText013() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5638, 38);
		}
		internal static Object DecodeText014() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 11322, 34);
		}
		internal static Object DecodeText015() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 8672, 34);
		}
		internal static Object DecodeText016() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 8764, 44);
		}
		/// <summary>
		/// DecodeText017, DecodeText101 and DecodeText020 tile 9890 to 9979 with no gap: 9890 + 14
		/// = 9904, then 9904 + 26 = 9930, then 9930 + 50 = 9980.
		/// </summary>
		internal static Object DecodeText017() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 9890, 14);
		}
		internal static Object DecodeText018() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 9528, 14);
		}
		internal static Object DecodeText019() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 9150, 18);
		}
		internal static Object DecodeText020() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 9930, 50);
		}
		internal static Object DecodeText021() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 10648, 36);
		}
		internal static Object DecodeText022() {
			// Lies between DecodeText142, which ends where this begins (13682 + 38 = 13720), and
			// DecodeText241, which starts at 13780 = 13720 + 60 and ends at 13815.
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 13720, 60);
		}
		internal static Object DecodeText023() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 11206, 30);
		}
		internal static Object DecodeText024() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 634, 58);
		}
		internal static Object DecodeText025() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 21560, 16);
		}
		internal static Object DecodeText026() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 21092, 50);
		}
		internal static Object DecodeText027() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 20060, 8);
		}
		internal static Object DecodeText028() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19810, 62);
		}
		internal static Object DecodeText029() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4320, 64);
		}
		internal static Object DecodeText030() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17496, 60);
		}
		internal static Object DecodeText031() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 11756, 26);
		}
		internal static Object DecodeText032() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 16212, 40);
		}
		/// <summary>
		/// Reads the two bytes 500 and 501. DecodeText216 reads 496 to 497 and DecodeText035 reads
		/// 504 to 505, so these short entries sit four bytes apart, and DecodeText240 begins at
		/// 506, just after DecodeText035.
		/// </summary>
		internal static Object DecodeText033() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 500, 2);
		}
		/// <summary>
		/// Fills the four bytes 8046 to 8049, between DecodeText107 (8008 + 38 = 8046) and
		/// DecodeText005 (starting at 8050). A different length here would either overlap one
		/// neighbour or leave a gap.
		/// </summary>
		internal static Object DecodeText034() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 8046, 4);
		}
		internal static Object DecodeText035() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 504, 2);
		}
		/// <summary>
		/// The longest range here, 158 bytes from 15416 to 15573. It closes a run that begins with
		/// DecodeText166 at 15224: + 54 = 15278 (DecodeText171), + 60 = 15338 (DecodeText197), + 78
		/// = 15416 (this method), + 158 = 15574, where DecodeText084 begins.
		/// </summary>
		internal static Object DecodeText036() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 15416, 158);
		}
		internal static Object DecodeText037() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 1104, 26);
		}
		internal static Object DecodeText038() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 1812, 34);
		}
		internal static Object DecodeText039() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 8490, 30);
		}
		internal static Object DecodeText040() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4254, 36);
		}
		internal static Object DecodeText041() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 3538, 38);
		}
		internal static Object DecodeText042() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 10236, 44);
		}
		internal static Object DecodeText043() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4966, 28);
		}
		internal static Object DecodeText044() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 1014, 24);
		}
		internal static Object DecodeText045() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19098, 20);
		}
		internal static Object DecodeText046() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17600, 20);
		}
		internal static Object DecodeText047() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 14844, 20);
		}
		internal static Object DecodeText048() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17038, 20);
		}
		internal static Object DecodeText049() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17852, 20);
		}
		internal static Object DecodeText050() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 18156, 20);
		}
		internal static Object DecodeText051() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 20568, 20);
		}
		internal static Object DecodeText052() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 20822, 14);
		}
		internal static Object DecodeText053() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4654, 4);
		}
		internal static Object DecodeText054() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 14516, 20);
		}
		internal static Object DecodeText055() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 9838, 14);
		}
		/// <summary>
		/// Reads 4064 to 4067. This range straddles the last two bytes of DecodeText124 (4020 + 46
		/// = 4066) and the first two bytes of DecodeText230, which starts at 4066, so it shares
		/// bytes with both.
		/// </summary>
		internal static Object DecodeText056() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4064, 4);
		}
		internal static Object DecodeText057() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 3218, 16);
		}
		internal static Object DecodeText058() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5408, 24);
		}
		internal static Object DecodeText059() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7032, 12);
		}
		internal static Object DecodeText060() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17730, 12);
		}
		internal static Object DecodeText061() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17568, 20);
		}
		internal static Object DecodeText062() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 3624, 22);
		}
		/// <summary>
		/// Starts a run: 18296 + 18 = 18314 (DecodeText247), + 14 = 18328 (DecodeText209), ending
		/// at 18355.
		/// </summary>
		internal static Object DecodeText063() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 18296, 18);
		}
		internal static Object DecodeText064() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 2712, 16);
		}
		internal static Object DecodeText065() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 13944, 76);
		}
		internal static Object DecodeText066() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 20116, 22);
		}
		internal static Object DecodeText067() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 10038, 40);
		}
		internal static Object DecodeText068() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 10176, 40);
		}
		/// <summary>
		/// Reads 78 bytes, 9232 to 9309, directly between DecodeText102 (9204 + 28 = 9232) and
		/// DecodeText081, which starts at 9310 and ends at 9343.
		/// </summary>
		internal static Object DecodeText069() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 9232, 78);
		}
		internal static Object DecodeText070() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7928, 14);
		}
		internal static Object DecodeText071() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 2674, 24);
		}
		internal static Object DecodeText072() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7718, 68);
		}
		internal static Object DecodeText073() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 20272, 38);
		}
		internal static Object DecodeText074() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 2550, 34);
		}
		internal static Object DecodeText075() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 18714, 38);
		}
		/// <summary>
		/// Followed without a gap by DecodeText031 at 11756, DecodeText179 at 11782 and
		/// DecodeText146, which covers 11796 to 11847.
		/// </summary>
		internal static Object DecodeText076() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 11718, 38);
		}
		internal static Object DecodeText077() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 10914, 38);
		}
		internal static Object DecodeText078() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 14420, 38);
		}
		/// <summary>
		/// Starts a run: 12770 + 38 = 12808 (DecodeText143), + 38 = 12846 (DecodeText259), ending
		/// at 12885.
		/// </summary>
		internal static Object DecodeText079() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 12770, 38);
		}
		internal static Object DecodeText080() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 12034, 38);
		}
		internal static Object DecodeText081() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 9310, 34);
		}
		internal static Object DecodeText082() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 14230, 48);
		}
		internal static Object DecodeText083() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 14984, 42);
		}
		internal static Object DecodeText084() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 15574, 16);
		}
		internal static Object DecodeText085() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 16432, 46);
		}
		internal static Object DecodeText086() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 3042, 12);
		}
		internal static Object DecodeText087() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 3240, 12);
		}
		internal static Object DecodeText088() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17328, 6);
		}
		/// <summary>
		/// Starts at 4834, the same byte as DecodeText227, which reads 10 bytes. The bytes this
		/// method decodes are therefore exactly the first two of that method's ten.
		/// </summary>
		internal static Object DecodeText089() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4834, 2);
		}
		internal static Object DecodeText090() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 16310, 72);
		}
		internal static Object DecodeText091() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 14696, 76);
		}
		internal static Object DecodeText092() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17718, 12);
		}
		internal static Object DecodeText093() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17588, 12);
		}
		internal static Object DecodeText094() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 10888, 26);
		}
		internal static Object DecodeText095() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 21470, 36);
		}
		internal static Object DecodeText096() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 20690, 20);
		}
		internal static Object DecodeText097() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 20240, 32);
		}
		internal static Object DecodeText098() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19534, 78);
		}
		internal static Object DecodeText099() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 12332, 18);
		}
		/// <summary>
		/// Bridges DecodeText068, which ends where this starts (10176 + 40 = 10216), and
		/// DecodeText042, which starts at 10236 = 10216 + 20 and runs to 10279.
		/// </summary>
		internal static Object DecodeText100() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 10216, 20);
		}
		internal static Object DecodeText101() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 9904, 26);
		}
		internal static Object DecodeText102() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 9204, 28);
		}
		internal static Object DecodeText103() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 16078, 20);
		}
		/// <summary>
		/// Reads bytes 6 and 7. No range in this table starts lower than 6.
		/// </summary>
		internal static Object DecodeText104() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 6, 2);
		}
		/// <summary>
		/// Its range, 3394 to 3407, lies wholly inside DecodeText213's range of 3358 to 3409 (3358
		/// + 52 = 3410), so any change to those bytes alters both results.
		/// </summary>
		internal static Object DecodeText105() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 3394, 14);
		}
		internal static Object DecodeText106() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 8168, 12);
		}
		internal static Object DecodeText107() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 8008, 38);
		}
		/// <summary>
		/// Starts a run: 7172 + 24 = 7196 (DecodeText219), + 8 = 7204 (DecodeText009), ending at
		/// 7233.
		/// </summary>
		internal static Object DecodeText108() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7172, 24);
		}
		internal static Object DecodeText109() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 6712, 42);
		}
		internal static Object DecodeText110() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5908, 34);
		}
		internal static Object DecodeText111() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5266, 32);
		}
		internal static Object DecodeText112() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4622, 32);
		}
		internal static Object DecodeText113() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 12072, 42);
		}
		internal static Object DecodeText114() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19448, 42);
		}
		internal static Object DecodeText115() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 2168, 34);
		}
		internal static Object DecodeText116() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 1396, 40);
		}
		internal static Object DecodeText117() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 692, 40);
		}
		/// <summary>
		/// Followed by DecodeText027 at 20060 (20030 + 30) and DecodeText211 at 20068 (20060 + 8),
		/// which ends at 20097.
		/// </summary>
		internal static Object DecodeText118() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 20030, 30);
		}
		internal static Object DecodeText119() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 88, 2);
		}
		internal static Object DecodeText120() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 62, 2);
		}
		internal static Object DecodeText121() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7506, 32);
		}
		internal static Object DecodeText122() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19050, 48);
		}
		internal static Object DecodeText123() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 76, 2);
		}
		/// <summary>
		/// First of an unbroken run: 4020 + 46 = 4066 (DecodeText230), + 8 = 4074 (DecodeText157),
		/// + 58 = 4132 (DecodeText187), + 14 = 4146 (DecodeText258), + 4 = 4150 (DecodeText191),
		/// ending at 4203.
		/// </summary>
		internal static Object DecodeText124() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4020, 46);
		}
		internal static Object DecodeText125() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 3172, 46);
		}
		/// <summary>
		/// Ends at 2167, the byte before DecodeText115 starts (2122 + 46 = 2168). That range in
		/// turn ends at 2201.
		/// </summary>
		internal static Object DecodeText126() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 2122, 46);
		}
		internal static Object DecodeText127() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 1130, 40);
		}
		internal static Object DecodeText128() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 298, 40);
		}
		internal static Object DecodeText129() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 8358, 40);
		}
		internal static Object DecodeText130() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7786, 40);
		}
		internal static Object DecodeText131() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 21202, 42);
		}
		internal static Object DecodeText132() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 20344, 42);
		}
		internal static Object DecodeText133() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19334, 42);
		}
		internal static Object DecodeText134() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 10478, 40);
		}
		internal static Object DecodeText135() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 18482, 42);
		}
		internal static Object DecodeText136() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 11356, 40);
		}
		internal static Object DecodeText137() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17784, 48);
		}
		internal static Object DecodeText138() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 16820, 48);
		}
		internal static Object DecodeText139() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 6862, 40);
		}
		internal static Object DecodeText140() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 15876, 50);
		}
		internal static Object DecodeText141() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 14646, 50);
		}
		internal static Object DecodeText142() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 13682, 38);
		}
		internal static Object DecodeText143() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 12808, 38);
		}
		internal static Object DecodeText144() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5676, 20);
		}
		internal static Object DecodeText145() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4406, 18);
		}
		internal static Object DecodeText146() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 11796, 52);
		}
		/// <summary>
		/// Together with DecodeText233 and DecodeText055, fills 9780 to 9851: 9780 + 26 = 9806,
		/// 9806 + 32 = 9838, 9838 + 14 = 9852.
		/// </summary>
		internal static Object DecodeText147() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 9780, 26);
		}
		internal static Object DecodeText148() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 9072, 40);
		}
		internal static Object DecodeText149() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 2738, 32);
		}
		internal static Object DecodeText150() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7618, 70);
		}
		internal static Object DecodeText151() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 6104, 70);
		}
		internal static Object DecodeText152() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 11938, 30);
		}
		internal static Object DecodeText153() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 11462, 38);
		}
		internal static Object DecodeText154() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 1352, 10);
		}
		internal static Object DecodeText155() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 10684, 48);
		}
		internal static Object DecodeText156() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5432, 64);
		}
		internal static Object DecodeText157() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4074, 58);
		}
		internal static Object DecodeText158() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 6522, 40);
		}
		internal static Object DecodeText159() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 13882, 50);
		}
		internal static Object DecodeText160() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 12688, 36);
		}
		internal static Object DecodeText161() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 374, 64);
		}
		internal static Object DecodeText162() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 14164, 14);
		}
		internal static Object DecodeText163() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 6464, 58);
		}
		internal static Object DecodeText164() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 11022, 40);
		}
		internal static Object DecodeText165() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19132, 14);
		}
		internal static Object DecodeText166() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 15224, 54);
		}
		internal static Object DecodeText167() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 16252, 42);
		}
		internal static Object DecodeText168() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17172, 42);
		}
		internal static Object DecodeText169() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 882, 30);
		}
		internal static Object DecodeText170() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 16582, 58);
		}
		internal static Object DecodeText171() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 15278, 60);
		}
		internal static Object DecodeText172() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19376, 72);
		}
		internal static Object DecodeText173() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17982, 56);
		}
		/// <summary>
		/// Starts a run: 16978 + 60 = 17038, where DecodeText048 starts, and 17038 + 20 = 17058,
		/// where DecodeText264 starts; the run ends at 17091.
		/// </summary>
		internal static Object DecodeText174() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 16978, 60);
		}
		internal static Object DecodeText175() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 15736, 38);
		}
		internal static Object DecodeText176() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 14788, 38);
		}
		/// <summary>
		/// Starts a run: 8458 + 12 = 8470 (DecodeText261), + 20 = 8490 (DecodeText039), + 30 = 8520
		/// (DecodeText218), ending at 8591.
		/// </summary>
		internal static Object DecodeText177() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 8458, 12);
		}
		internal static Object DecodeText178() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 2226, 22);
		}
		internal static Object DecodeText179() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 11782, 14);
		}
		internal static Object DecodeText180() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7704, 14);
		}
		internal static Object DecodeText181() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7270, 14);
		}
		internal static Object DecodeText182() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7044, 14);
		}
		internal static Object DecodeText183() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 6754, 14);
		}
		internal static Object DecodeText184() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 6420, 14);
		}
		internal static Object DecodeText185() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 6076, 14);
		}
		/// <summary>
		/// Starts a run through DecodeText251 at 5874, DecodeText110 at 5908 and DecodeText222 at
		/// 5942, ending at 5953.
		/// </summary>
		internal static Object DecodeText186() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5860, 14);
		}
		internal static Object DecodeText187() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4132, 14);
		}
		internal static Object DecodeText188() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 3840, 22);
		}
		internal static Object DecodeText189() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 3252, 14);
		}
		internal static Object DecodeText190() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5594, 14);
		}
		internal static Object DecodeText191() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4150, 54);
		}
		/// <summary>
		/// Begins where DecodeText067 ends (10038 + 40 = 10078) and runs 74 bytes to 10151.
		/// </summary>
		internal static Object DecodeText192() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 10078, 74);
		}
		internal static Object DecodeText193() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 15642, 64);
		}
		/// <summary>
		/// Starts a run of three: 21040 + 52 = 21092 (DecodeText026), + 50 = 21142 (DecodeText250),
		/// ending at 21179.
		/// </summary>
		internal static Object DecodeText194() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 21040, 52);
		}
		internal static Object DecodeText195() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 12184, 72);
		}
		internal static Object DecodeText196() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 15116, 50);
		}
		internal static Object DecodeText197() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 15338, 78);
		}
		internal static Object DecodeText198() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 15722, 14);
		}
		internal static Object DecodeText199() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 16678, 48);
		}
		internal static Object DecodeText200() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19272, 42);
		}
		internal static Object DecodeText201() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 18394, 44);
		}
		internal static Object DecodeText202() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17670, 48);
		}
		internal static Object DecodeText203() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 18890, 44);
		}
		/// <summary>
		/// Reads 19002 to 19049. DecodeText122 starts at 19050 and DecodeText045 at 19098 (19050 +
		/// 48), continuing the run to 19117.
		/// </summary>
		internal static Object DecodeText204() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19002, 48);
		}
		/// <summary>
		/// First of three adjacent ranges: 1090 + 14 = 1104 (DecodeText037), 1104 + 26 = 1130
		/// (DecodeText127), ending at 1169.
		/// </summary>
		internal static Object DecodeText205() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 1090, 14);
		}
		internal static Object DecodeText206() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 854, 28);
		}
		internal static Object DecodeText207() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 208, 18);
		}
		/// <summary>
		/// DecodeText212 reads 19314 to 19333, and this method reads 19316 to 19333. Both end on
		/// the same byte, so this range is the other one minus its first two bytes.
		/// </summary>
		internal static Object DecodeText208() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19316, 18);
		}
		internal static Object DecodeText209() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 18328, 28);
		}
		internal static Object DecodeText210() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 20548, 20);
		}
		internal static Object DecodeText211() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 20068, 30);
		}
		/// <summary>
		/// Begins where DecodeText200 ends (19272 + 42 = 19314), and DecodeText133 begins at 19334,
		/// right after it. The run continues through DecodeText172 at 19376 and DecodeText114 at
		/// 19448, ending at 19489.
		/// </summary>
		internal static Object DecodeText212() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19314, 20);
		}
		internal static Object DecodeText213() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 3358, 52);
		}
		internal static Object DecodeText214() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 2516, 6);
		}
		internal static Object DecodeText215() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 2248, 54);
		}
		internal static Object DecodeText216() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 496, 2);
		}
		internal static Object DecodeText217() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 9026, 12);
		}
		internal static Object DecodeText218() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 8520, 72);
		}
		internal static Object DecodeText219() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7196, 8);
		}
		/// <summary>
		/// Ends a run that starts with DecodeText059 at 7032: 7032 + 12 = 7044 (DecodeText182), +
		/// 14 = 7058 (this method), ending at 7075.
		/// </summary>
		internal static Object DecodeText220() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 7058, 18);
		}
		internal static Object DecodeText221() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 6676, 36);
		}
		internal static Object DecodeText222() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5942, 12);
		}
		internal static Object DecodeText223() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5722, 8);
		}
		internal static Object DecodeText224() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5584, 10);
		}
		internal static Object DecodeText225() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5342, 20);
		}
		internal static Object DecodeText226() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4958, 8);
		}
		internal static Object DecodeText227() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4834, 10);
		}
		internal static Object DecodeText228() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4424, 8);
		}
		internal static Object DecodeText229() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4222, 8);
		}
		internal static Object DecodeText230() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4066, 8);
		}
		internal static Object DecodeText231() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 3862, 8);
		}
		internal static Object DecodeText232() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 3646, 8);
		}
		internal static Object DecodeText233() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 9806, 32);
		}
		internal static Object DecodeText234() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 2644, 14);
		}
		internal static Object DecodeText235() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 2336, 38);
		}
		internal static Object DecodeText236() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 1452, 38);
		}
		internal static Object DecodeText237() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 752, 34);
		}
		internal static Object DecodeText238() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 2808, 12);
		}
		internal static Object DecodeText239() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 12966, 40);
		}
		internal static Object DecodeText240() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 506, 40);
		}
		internal static Object DecodeText241() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 13780, 36);
		}
		/// <summary>
		/// Shares its start of 19002 with DecodeText204 but stops 8 bytes earlier (40 versus 48),
		/// so its bytes are the first 40 of that method's range.
		/// </summary>
		internal static Object DecodeText242() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19002, 40);
		}
		internal static Object DecodeText243() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 21360, 12);
		}
		/// <summary>
		/// Ends at byte 21665, further into Blob than any other range here. With an array between
		/// 21576 and 21665 bytes long, only this call fails; DecodeText025, ending at 21575, is the
		/// next furthest.
		/// </summary>
		internal static Object DecodeText244() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 21654, 12);
		}
		internal static Object DecodeText245() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5754, 38);
		}
		internal static Object DecodeText246() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5114, 46);
		}
		internal static Object DecodeText247() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 18314, 14);
		}
		internal static Object DecodeText248() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 18078, 36);
		}
		internal static Object DecodeText249() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 6818, 14);
		}
		internal static Object DecodeText250() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 21142, 38);
		}
		internal static Object DecodeText251() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5874, 34);
		}
		internal static Object DecodeText252() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 5194, 34);
		}
		internal static Object DecodeText253() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 8922, 50);
		}
		internal static Object DecodeText254() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 226, 38);
		}
		internal static Object DecodeText255() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 1038, 38);
		}
		internal static Object DecodeText256() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19208, 14);
		}
		internal static Object DecodeText257() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 6090, 14);
		}
		internal static Object DecodeText258() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 4146, 4);
		}
		internal static Object DecodeText259() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 12846, 40);
		}
		internal static Object DecodeText260() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 13174, 12);
		}
		internal static Object DecodeText261() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 8470, 20);
		}
		internal static Object DecodeText262() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 19146, 62);
		}
		/// <summary>
		/// Starts at 17600 like DecodeText046, which reads 20 bytes. This method reads 22, so it
		/// covers that whole range plus the next two bytes. Both begin where DecodeText093 ends
		/// (17588 + 12 = 17600).
		/// </summary>
		internal static Object DecodeText263() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17600, 22);
		}
		internal static Object DecodeText264() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 17058, 34);
		}
		internal static Object DecodeText265() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 1508, 6);
		}
		internal static Object DecodeText266() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 1310, 20);
		}
		internal static Object DecodeText267() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 960, 20);
		}
		/// <summary>
		/// Covers 614 to 633, directly before DecodeText024 (634 to 691) and DecodeText117 (692 to
		/// 731).
		/// </summary>
		internal static Object DecodeText268() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 614, 20);
		}
		/// <summary>
		/// Reads 78 to 83, immediately after DecodeText123's two bytes at 76 to 77. DecodeText120
		/// at 62 and DecodeText119 at 88 are the other two-byte entries near the start of Blob.
		/// </summary>
		internal static Object DecodeText269() {
			return ((Encoding)TextEncoding).GetString(((Byte[])Blob), 78, 6);
		}
	}
}
