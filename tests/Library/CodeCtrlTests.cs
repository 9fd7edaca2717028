/*
 * Checks CodeCtrl's conversions on a fresh LibraryHome. Text is encoded to parameter form, turned
 * into network form, and decoded back to both plain text and parameter form. Empty text is
 * refused, and so is a value passed as its own second argument.
 */
using RenteLio.Code;
using RenteLio.ComConst;
using Xunit;

namespace Tests.Library
{
    public class CodeCtrlTests
    {
        [Fact]
        public void ParameterCodeTurnsIntoNetworkCodeAndDecodesBack()
        {
            LibraryHome.Start();
            string param = null, network = null, plain = null, paramAgain = null, plainAgain = null;

            Assert.True(CodeCtrl.CodeString(true, AbComConst.CODE_FLG3_PARAM, "pass 秘密", ref param));
            Assert.NotEqual("pass 秘密", param);
            Assert.True(CodeCtrl.EncryParam2NW(param, "", ref network));
            Assert.NotEqual(param, network);

            // One call gives both the plain text and the parameter form, and the parameter form
            // decodes again to the same text.
            Assert.True(CodeCtrl.DecryNW2Param(network, ref plain, ref paramAgain));
            Assert.Equal("pass 秘密", plain);
            Assert.True(CodeCtrl.CodeString(false, AbComConst.CODE_FLG3_PARAM, paramAgain, ref plainAgain));
            Assert.Equal("pass 秘密", plainAgain);
        }

        [Fact]
        public void EmptyTextOrTheInitialValueIsRefused()
        {
            LibraryHome.Start();
            string output = null, param = null;

            // Empty input returns false, leaves the output untouched at null and logs the reason.
            Assert.False(CodeCtrl.CodeString(true, AbComConst.CODE_FLG1_NW, "", ref output));
            Assert.Null(output);
            Assert.Contains("No string to convert.", LibraryHome.Log);

            CodeCtrl.CodeString(true, AbComConst.CODE_FLG3_PARAM, "initial", ref param);
            // The encoded value is passed as both the text and the second argument, and this is
            // refused with no output.
            Assert.False(CodeCtrl.EncryParam2NW(param, param, ref output));
            Assert.Null(output);
        }
    }
}
