/*
 * Makes resource lookups read a file whose name is a decimal hash of the normal resource file
 * name.
 */
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
namespace FirmwareUpdate
{
	class HashedResourceManager : ResourceManager
	{
		protected override string GetResourceFileName(CultureInfo culture)
		{
			return ComputeFileNameHash(base.GetResourceFileName(culture));
		}
		internal static string ComputeFileNameHash(string str)
		{
			char[] array = str.ToCharArray();
			uint num = 0;
			for (int i = 0; i < array.Length; i++)
			{
				// Each char is XORed into a 32-bit value, which then rotates right one bit: "ab"
				// gives 0x61, rotated 0x80000030, XOR 0x62 gives 0x80000052, rotated 0x40000029,
				// so "1073741865"; an empty name gives "0".
				num ^= array[i];
				num = (num >> 1 | (num & 1) << 31);
			}
			return num.ToString();
		}

		public HashedResourceManager(string baseName, System.Reflection.Assembly assembly)
			: base(baseName, assembly)
		{
		}
	}
}
