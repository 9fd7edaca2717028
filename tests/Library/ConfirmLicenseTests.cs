using RenteLio.License.Confirm;
using Xunit;

namespace Tests.Library
{
    public class ConfirmLicenseTests
    {
        [Fact]
        public void NoLicenceStoredIsRefused()
        {
            LibraryHome.Start();
            bool licensed = true;

            LibraryHome.ClosingDialogs(delegate { licensed = new ConfirmLicense().IsLicense(); });

            Assert.False(licensed);
        }
    }
}
