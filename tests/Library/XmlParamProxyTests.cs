/*
 * Saves proxy settings with the encoding flag set, to the file that Init places in the library's
 * install folder. It then loads them into a second proxy through the shared XmlParamIO.
 */
using System.IO;
using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.XmlParam;
using RenteLio.XmlParam.EllerenProxy;
using Xunit;

namespace Tests.Library
{
    public class XmlParamProxyTests
    {
        [Fact]
        public void SettingsSavedEncodedInTheInstallFolderLoadBackIntoTheNextProxy()
        {
            LibraryHome.Start();
            XmlParamIO io = InitData.Instance.XmlParmIOInstance;

            XmlParamProxy saved = new XmlParamProxy();
            // Init with the registry key name sets propFilePath, and the assertion below checks it
            // against LibraryHome.Dir.
            Assert.True(saved.Init(InitData.Instance.RegWeb));
            saved.propUse = true;
            saved.propAddress = "proxy.example";
            saved.propPortNumber = 8080;
            saved.propPassword = "";
            Assert.Equal(AbComConst.RET_XMLPM_SUCCESS, io.SaveXmlParam(saved, true));
            // Backslashes become slashes so that the path compares equal with Path.Combine's
            // result.
            Assert.Equal(Path.Combine(LibraryHome.Dir, AbComConst.PARAM_PROXY_FILE), saved.propFilePath.Replace('\\', '/'));
            // Because the flag is true, the address must not appear anywhere in the file's text.
            Assert.DoesNotContain("proxy.example", File.ReadAllText(saved.propFilePath));

            XmlParamProxy loaded = new XmlParamProxy();
            Assert.True(loaded.Init(InitData.Instance.RegWeb));
            AbXmlParam param = loaded;
            int count = 0;
            Assert.Equal(AbComConst.RET_XMLPM_SUCCESS, io.LoadXmlParam(ref param, ref count, true));
            Assert.True(loaded.propUse);
            Assert.Equal("proxy.example", loaded.propAddress);
            Assert.Equal(8080, loaded.propPortNumber);
            Assert.Equal("", loaded.propPassword);
        }
    }
}
