/*
 * Resolves resource file names by hashing the name the base manager would use and returning the
 * hash's decimal text.
 */
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Wizard {
    internal class HashedResourceManager : ResourceManager {
        protected override string GetResourceFileName(CultureInfo culture) {
            return HashFileName(base.GetResourceFileName(culture));
        }

        internal static string HashFileName(string fileName) {
            uint hash = 0u;
            foreach (char c in fileName) {
                hash ^= c;
                // XOR each character in, then rotate right one bit; for "a" (97): 97 becomes 48 |
                // 2147483648 = 2147483696.
                hash = (hash >> 1) | ((hash & 1u) << 31);
            }
            return hash.ToString();
        }

        public HashedResourceManager(string baseName, Assembly assembly) : base(baseName, assembly) {
        }
    }
}
