/*
 * Saves an XmlParamProxy to a temporary file through XmlParamIO and loads it into a fresh object,
 * then loads from a path that has no file. Loading fills the object passed by reference and
 * reports the number of elements read through the count argument.
 */
using System.IO;
using RenteLio.ComConst;
using RenteLio.XmlParam;
using RenteLio.XmlParam.EllerenProxy;
using Xunit;

namespace Tests.Library
{
    public class XmlParamIOTests
    {
        [Fact]
        public void SavedProxyParametersLoadBackIntoANewParameterObject()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            XmlParamIO io = new XmlParamIO("");
            try
            {
                XmlParamProxy saved = new XmlParamProxy();
                saved.propFilePath = path;
                saved.propUse = true;
                saved.propAddress = "proxy.example";
                saved.propPortNumber = 8080;
                saved.propUser = "someone";
                // This save passes false as the last argument. XmlParamProxyTests passes true and
                // checks that the file no longer holds the address as plain text.
                Assert.Equal(AbComConst.RET_XMLPM_SUCCESS, io.SaveXmlParam(saved, false));

                XmlParamProxy loaded = new XmlParamProxy();
                loaded.propFilePath = path;
                // LoadXmlParam takes its object by ref as AbXmlParam, and C# needs a variable of
                // exactly that type. The proxy therefore goes through this alias, and the loaded
                // fields land in loaded.
                AbXmlParam param = loaded;
                int count = 0;
                Assert.Equal(AbComConst.RET_XMLPM_SUCCESS, io.LoadXmlParam(ref param, ref count, false));

                Assert.Equal(saved.propElementDataCount, count);
                Assert.True(loaded.propUse);
                Assert.Equal("proxy.example", loaded.propAddress);
                Assert.Equal(8080, loaded.propPortNumber);
                Assert.Equal("someone", loaded.propUser);
                // propAccount was never set on saved, so it reloads as its default, false.
                Assert.False(loaded.propAccount);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void LoadingAMissingFileReportsNoFileAndKeepsTheDefaults()
        {
            XmlParamProxy param = new XmlParamProxy();
            param.propFilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            AbXmlParam abParam = param;
            // -1 is a marker value: a missing file must leave count untouched.
            int count = -1;

            Assert.Equal(AbComConst.RET_XMLPM_NOTFILE, new XmlParamIO("").LoadXmlParam(ref abParam, ref count, false));
            Assert.Equal(-1, count);
            Assert.False(param.propUse);
        }
    }
}
