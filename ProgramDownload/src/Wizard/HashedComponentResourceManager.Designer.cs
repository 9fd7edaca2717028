using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

namespace Wizard {
    internal class HashedComponentResourceManager : ComponentResourceManager {
        protected override string GetResourceFileName(CultureInfo culture) {
            return HashedResourceManager.HashFileName(base.GetResourceFileName(culture));
        }

        public HashedComponentResourceManager(Type t) : base(t) {
        }
    }
}
