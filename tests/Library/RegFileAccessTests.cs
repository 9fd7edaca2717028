/*
 * Round-trips a string value through RegFileAccess under the key InitData holds after
 * LibraryHome.Start. One instance writes it, and another reads it, deletes it and checks it is
 * gone.
 */
using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.RegFile;
using Xunit;

namespace Tests.Library
{
    public class RegFileAccessTests
    {
        [Fact]
        public void AnEntryWrittenIsReadBackByTheNextAccessAndDeleted()
        {
            LibraryHome.Start();
            int admin = AbComConst.RLP_ADMIN_CHECK_ADMIN, machine = AbComConst.REG_LOCAL_MACHINE;
            string key = InitData.Instance.RegWeb;

            // The value is non-ASCII, so the round trip also checks that the text is stored and
            // read back unchanged.
            Assert.Equal(AbComConst.NT_SUCCESS, new RegFileAccess().SetSzEntry(admin, machine, key, "Greeting", "こんにちは"));

            // A second instance does the reading, so the value must come from the store and not
            // from state kept by the writer.
            RegFileAccess next = new RegFileAccess();
            string value;
            Assert.Equal(AbComConst.NT_SUCCESS, next.GetSzEntry(admin, machine, key, "Greeting", out value));
            Assert.Equal("こんにちは", value);

            Assert.Equal(AbComConst.NT_SUCCESS, next.DelEntry(admin, machine, key, "Greeting"));
            Assert.False(next.IsExistEntry(admin, machine, key, "Greeting"));
            Assert.Equal(AbComConst.NT_FAILED, next.GetSzEntry(admin, machine, key, "Greeting", out value));
            Assert.Null(value);
        }
    }
}
