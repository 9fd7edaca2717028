/*
 * Looks up component resources under a file name that is the hash of the usual resource file name,
 * using HashedResourceManager's hash for the same culture.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
namespace FirmwareUpdate
{
	class HashedComponentResourceManager : System.ComponentModel.ComponentResourceManager
	{
		protected override string GetResourceFileName(CultureInfo culture)
		{
			return HashedResourceManager.ComputeFileNameHash(base.GetResourceFileName(culture));
		}
		public HashedComponentResourceManager(Type type)
			: base(type)
		{
		}
	}
}
