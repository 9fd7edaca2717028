/*
 * Resource managers that look up their resource file under a decimal hash of the usual file name
 * instead of the name itself; both types share ComputeHash.
 */
using System;
using System.Reflection;
using System.Resources;
using System.ComponentModel;
using System.Security.Cryptography;

namespace App.ResourceHashing {
    class HashedResourceManager : ResourceManager {
        protected override string GetResourceFileName(System.Globalization.CultureInfo culture) {
            return ComputeHash(base.GetResourceFileName(culture));
        }

        /// <summary>
        /// Each UTF-16 char is XORed into a 32-bit value, which is then rotated right one bit. For
        /// "A" (65), the result is 32 | 2^31 = 2147483680. Empty input gives "0".
        /// </summary>
        internal static string ComputeHash(string input) {
            char[] chars = input.ToCharArray();
            uint result = 0;
            for (int i = 0; i < chars.Length; i++) {
                result = result ^ chars[i];
                result = (result >> 1) | ((result & 1) << 31);
            }
            return result.ToString();
        }

        public HashedResourceManager(string baseName, Assembly assemblyResource) : base(baseName, assemblyResource) { }
    }

    class HashedComponentResourceManager : ComponentResourceManager {
        /// <summary>
        /// The same name hashing as HashedResourceManager, for the component-based manager.
        /// </summary>
        protected override string GetResourceFileName(System.Globalization.CultureInfo culture) {
            return HashedResourceManager.ComputeHash(base.GetResourceFileName(culture));
        }
        public HashedComponentResourceManager(Type type) : base(type) {}
    }
}
