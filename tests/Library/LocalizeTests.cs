using System.IO;
using Microsoft.Win32;
using RenteLio.Initialize;
using RenteLio.Localize;
using Xunit;

namespace Tests.Library
{
    public class LocalizeTests
    {
        [Fact]
        public void TheLiteralAndMessageFilesShippedWithTheLibraryAreRead()
        {
            // The localizers find their folder through a registry value under the tool's key; its
            // name (and the folder's last part) are hidden strings, so the filler '_'.
            string webKey = InitData.Instance.ArgRegWeb;
            InitData.Instance.RegWeb = "LocalizeTests" + Path.GetRandomFileName();
            string installDir = Path.GetDirectoryName(typeof(PropLocalize).Assembly.Location) + "/";
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InitData.Instance.RegWeb))
                {
                    key.SetValue("_", installDir);
                }

                LiteralLocalizer literal = new LiteralLocalizer();
                Assert.Equal("Error", literal.getString("CaptionError"));
                Assert.Equal("_", literal.getString("NoSuchKey"));
                Assert.StartsWith("The license has been cancelled.", new MsgLocalizer().getString("LICENSE:003"));

                // a file that repeats a key keeps its first value and reads on ('_' is the hidden separator)
                string more = Path.GetTempFileName();
                File.WriteAllText(more, "CaptionError_Again\nLaterKey_Later\n");
                Assert.True(literal.setLocalizeID(more));
                File.Delete(more);
                Assert.Equal("Error", literal.getString("CaptionError"));
                Assert.Equal("Later", literal.getString("LaterKey"));
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(InitData.Instance.RegWeb, false);
                InitData.Instance.RegWeb = webKey;
            }
        }
    }
}
