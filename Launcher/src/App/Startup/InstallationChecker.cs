/*
 * Checks at startup that the product's registry entries and component files exist, and keeps
 * license details in the shared static PropResource sets consistent. The public methods
 * SetUpWebRegistration, VerifyInstallation and EnsureLicenseState call private helpers. The
 * helpers query the local-machine registry through NtComDllCtrl and set up or save property sets
 * through PropResourceIO. Each method from SetUpWebRegistration on uses the same frame: it builds
 * an EllerenException from the class name plus a method text, logs entry and exit, and catches
 * errors, shows them to the user and returns false. EnsureLicenseState runs the four setup checks
 * before CheckAuthInfo or CopyAuthInfo reads or writes the PropResource sets.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;

using RenteLio.Code;
using RenteLio.NtComDll;
using RenteLio.Initialize;
using RenteLio.ComConst;
using RenteLio.EllerenExcept;
using RenteLio.Properties.Resource;

namespace App.Startup
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using RenteLio.Code;
    using RenteLio.ComConst;
    using RenteLio.Initialize;
    using RenteLio.EllerenExcept;
    using RenteLio.NtComDll;
    using RenteLio.Properties.Resource;
    
    internal partial class InstallationChecker : AbAppInitialize
    {
        /// <summary>
        /// Prefix for each method's exception context. Each method appends its own StringDecoder
        /// text to this when it builds its EllerenException.
        /// </summary>
        private string currentClassName = ((string) StringDecoder.DecodeText1124Len42());
        
        public InstallationChecker()
        {
        }
        
        /// <summary>
        /// Derives the log module name from the running assembly's first module file name.
        /// </summary>
        public override void setModuleName()
        {
            Module[] modules = Assembly.GetExecutingAssembly().GetModules();
            string name = modules[0].Name;
            // Keeps only the text before the first dot, so a module named "Launcher.exe" gives
            // "Launcher". A name with no dot is kept whole.
            this.m_NtLogModName = name.Split(new char[] { '.' })[0];
        }
        
        /// <summary>
        /// Reads the web install folder and the work folder from the local-machine registry and
        /// passes them to AppConfig. Returns true once both reads have been handled, and false if
        /// the web folder is missing or anything throws.
        /// </summary>
        public bool SetUpWebRegistration()
        {
            bool flag = false;
            string str = null;
            // This one exception object is thrown on failure and is also used for entry and exit
            // logging. It must exist before the try block so that the catch and finally blocks can
            // use it.
            EllerenException exc = new EllerenException(this.currentClassName + ((string) StringDecoder.DecodeText2450Len48()));
            
            try
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText1010Len18());
                str = InitData.Instance.RegWeb;
                // A configured key path wins. Only a null one falls back to the default root plus
                // web subkey.
                if (str == null)
                {
                    str = AbComConst.REG_KEY_ROOT + AbComConst.REG_KEY_DEF_WEB;
                }
                // The registry string value is written into this buffer, which is sized to the
                // largest key length the code allows.
                StringBuilder key = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                // A missing install directory for the web key is fatal. The throw is caught below,
                // which shows the message, skips the work-folder step and returns false.
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, str, AbComConst.REG_KEY_INSTALLDIR, key) != AbComConst.NT_SUCCESS)
                {
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, ((string) StringDecoder.DecodeText694Len72()) + str + ((string) StringDecoder.DecodeText418Len2()));
                    throw exc;
                }
                // The web install directory is handed to AppConfig's bq before the second key is
                // read.
                AppConfig.GetInstance().bq(key.ToString());
                str = InitData.Instance.RegRLP;
                if (str == null)
                {
                    str = AbComConst.REG_KEY_ROOT + AbComConst.REG_KEY_DEF_RLP;
                }
                key = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                // Unlike the web key, a missing install directory here is not an error. The work
                // folder is simply set to null and the method still returns true.
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, str, AbComConst.REG_KEY_INSTALLDIR, key) != AbComConst.NT_SUCCESS)
                {
                    AppConfig.GetInstance().SetWorkFolder(null);
                }
                else
                {
                    AppConfig.GetInstance().SetWorkFolder(key.ToString());
                }
                flag = true;
            }
            catch (EllerenException exception2)
            {
                // Shows the message in the output mode chosen by SetParameter before the throw.
                DialogResult result = exception2.NtOutwithMode();
            }
            catch (Exception exception3)
            {
                // Unexpected exceptions reuse the method's exception object, carrying only the
                // original message, and always show an error dialog.
                exc.SetParameter(exception3.Message);
                DialogResult result2 = exc.NtErrOutWithDialog();
            }
            finally
            {
                // Runs on every path, so each entry log line gets a matching exit line.
                exc.NtLogOut(1, (string) StringDecoder.DecodeText3018Len16());
            }
            return flag;
        }
        
        /// <summary>
        /// Runs the four installation checks and raises an error only when all four pass but u()
        /// returns false. If any check fails, the method still returns true, because each helper
        /// has already shown its own error and returns false instead of throwing.
        /// </summary>
        public bool VerifyInstallation()
        {
            bool flag = false;
            bool flag2 = false;
            bool flag3 = false;
            bool flag4 = false;
            bool flag5 = false;
            EllerenException exc = new EllerenException(this.currentClassName + ((string) StringDecoder.DecodeText2624Len40()));
            
            try
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText1010Len18());
                // All four results are stored before the condition is tested, so every helper runs
                // and performs its setup, even when an earlier one fails.
                flag2 = this.HasRipVersionEntry();
                flag3 = this.SetUpCopyCat();
                flag4 = this.SetUpRipCut();
                flag5 = this.SetUpRipPrn();
                // Because of short-circuit evaluation, u() is only called when all four flags are
                // true.
                if ((((flag2 && flag3) && flag4) && flag5) && !this.u())
                {
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, (string) StringDecoder.DecodeText2872Len54());
                    throw exc;
                }
                flag = true;
            }
            catch (EllerenException exception2)
            {
                DialogResult result = exception2.NtOutwithMode();
            }
            catch (Exception exception3)
            {
                exc.SetParameter(exception3.Message);
                DialogResult result2 = exc.NtErrOutWithDialog();
            }
            finally
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText3018Len16());
            }
            return flag;
        }
        
        /// <summary>
        /// True only when the RIP version value exists under the key named by RegRLP. This key path
        /// is used as given, with no default fallback as in SetUpWebRegistration.
        /// </summary>
        private bool HasRipVersionEntry()
        {
            bool flag = false;
            EllerenException exc = new EllerenException(this.currentClassName + ((string) StringDecoder.DecodeText1184Len34()));
            try
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText1010Len18());
                string systemRoot = InitData.Instance.RegRLP;
                if (NtComDllCtrl.IsExistEntry(AbComConst.REG_LOCAL_MACHINE, systemRoot, AbComConst.REG_KEY_RIP_VERSION))
                {
                    flag = true;
                }
            }
            catch (EllerenException exception2)
            {
                DialogResult result = exception2.NtOutwithMode();
            }
            catch (Exception exception3)
            {
                exc.SetParameter(exception3.Message);
                DialogResult result2 = exc.NtErrOutWithDialog();
            }
            finally
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText3018Len16());
            }
            return flag;
        }
        
        /// <summary>
        /// Reconciles license data between the CopyCat, RipCut and RipPrn property sets, based on
        /// which sources are present. Returns true unless deleting the setting entry fails or an
        /// exception escapes. A false result from CopyAuthInfo does not change the result, because
        /// that method shows its own error.
        /// </summary>
        public bool EnsureLicenseState()
        {
            bool flag = false;
            bool flag2 = false;
            bool flag3 = false;
            bool flag4 = false;
            bool flag5 = false;
            string errorMsg = null;
            EllerenException exc = new EllerenException(this.currentClassName + ((string) StringDecoder.DecodeText2314Len42()));
            
            try
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText1010Len18());
                // Each check runs unconditionally so that every property set is set up before the
                // branches below read them.
                if (this.HasEllerenSettingEntry())
                {
                    flag2 = true;
                }
                if (this.SetUpCopyCat())
                {
                    flag3 = true;
                }
                if (this.SetUpRipCut())
                {
                    flag4 = true;
                }
                if (this.SetUpRipPrn())
                {
                    flag5 = true;
                }
                // This branch runs when the setting entry is absent and all three setups succeed.
                // CheckAuthInfo then confirms that RipPrn still holds the default values, after
                // which CopyAuthInfo overwrites them from CopyCat.
                if ((((!flag2 && flag3) && flag4) && flag5) && this.CheckAuthInfo())
                {
                    this.CopyAuthInfo();
                }
                // This branch runs when the setting entry exists but CopyCat could not be set up.
                // The two conditions need opposite values of the setting-entry flag, so
                // CheckAuthInfo runs at most once per call, and only after the cheaper flags pass.
                if (((flag2 && !flag3) && flag4) && (flag5 && this.CheckAuthInfo()))
                {
                    PropResourceIO io = new PropResourceIO();
                    // CopyCat is saved first, and only then is the setting entry removed. On the
                    // next run, the entry is then absent and the first branch applies instead.
                    io.SavePropCopyCat();
                    // A failed delete is fatal and makes the method return false, even though the
                    // CopyCat save has already happened.
                    if (NtComDllCtrl.DelEntry(AbComConst.REG_LOCAL_MACHINE, AbComConst.REG_KEY_ROOT, AbComConst.REG_KEY_ELLEREN_SETTING) != AbComConst.NT_SUCCESS)
                    {
                        errorMsg = (string) StringDecoder.DecodeText2240Len74();
                        exc.SetParameter(EllerenException.OUT_MODE_ERROUT, errorMsg);
                        throw exc;
                    }
                }
                flag = true;
            }
            catch (EllerenException exception2)
            {
                DialogResult result = exception2.NtOutwithMode();
            }
            catch (Exception exception3)
            {
                exc.SetParameter(exception3.Message);
                DialogResult result2 = exc.NtErrOutWithDialog();
            }
            finally
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText3018Len16());
            }
            return flag;
        }
        
        /// <summary>
        /// True only when the setting value exists directly under the product's registry root.
        /// </summary>
        private bool HasEllerenSettingEntry()
        {
            bool flag = false;
            EllerenException exc = new EllerenException(this.currentClassName + ((string) StringDecoder.DecodeText1538Len36()));
            try
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText1010Len18());
                string webSystemRoot = AbComConst.REG_KEY_ROOT;
                if (NtComDllCtrl.IsExistEntry(AbComConst.REG_LOCAL_MACHINE, webSystemRoot, AbComConst.REG_KEY_ELLEREN_SETTING))
                {
                    flag = true;
                }
            }
            catch (EllerenException exception2)
            {
                DialogResult result = exception2.NtOutwithMode();
            }
            catch (Exception exception3)
            {
                exc.SetParameter(exception3.Message);
                DialogResult result2 = exc.NtErrOutWithDialog();
            }
            finally
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText3018Len16());
            }
            return flag;
        }
        
        /// <summary>
        /// Succeeds only when PropResourceIO's CheckWinInfo passes. Only then is the CopyCat set
        /// up. Otherwise the method returns false without showing any message.
        /// </summary>
        private bool SetUpCopyCat()
        {
            bool flag = false;
            EllerenException exc = new EllerenException(this.currentClassName + ((string) StringDecoder.DecodeText522Len30()));
            try
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText1010Len18());
                PropResourceIO resourceIO = new PropResourceIO();
                // A fresh PropResourceIO is created for each call. The set-up data lives in the
                // static PropResource sets, not in this instance.
                if (resourceIO.CheckWinInfo())
                {
                    resourceIO.SetupPropCopyCat();
                    flag = true;
                }
                else
                {
                    flag = false;
                }
                
            }
            catch (EllerenException exception2)
            {
                DialogResult result = exception2.NtOutwithMode();
            }
            catch (Exception exception3)
            {
                exc.SetParameter(exception3.Message);
                DialogResult result2 = exc.NtErrOutWithDialog();
            }
            finally
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText3018Len16());
            }
            return flag;
        }
        
        /// <summary>
        /// Locates the cut component's file under the RLP binary directory and sets up the RipCut
        /// property set only when that file exists.
        /// </summary>
        private bool SetUpRipCut()
        {
            bool flag = false;
            EllerenException exc = new EllerenException(this.currentClassName + ((string) StringDecoder.DecodeText3618Len30()));
            try
            {
                string str2;
                exc.NtLogOut(1, (string) StringDecoder.DecodeText1010Len18());
                PropResourceIO resourceIO = new PropResourceIO();
                // A missing RLP key, or a missing binary-directory value below, shows an error and
                // returns false. A missing file only returns false, without a message.
                if (!NtComDllCtrl.IsExistKey(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegRLP))
                {
                    str2 = ((string) StringDecoder.DecodeText2498Len48()) + InitData.Instance.RegRLP + ((string) StringDecoder.DecodeText30Len2());
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, str2);
                    throw exc;
                }
                StringBuilder key = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                // The error text combines a decoded text, the key path, a short decoded text, the
                // value name and a closing text.
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegRLP, AbComConst.REG_KEY_BINDIR, key) != AbComConst.NT_SUCCESS)
                {
                    string[] textArray1 = new string[5];
                    textArray1[0] = (string) StringDecoder.DecodeText1672Len48();
                    textArray1[1] = InitData.Instance.RegRLP;
                    textArray1[2] = (string) StringDecoder.DecodeText96Len2();
                    textArray1[3] = (string) AbComConst.REG_KEY_BINDIR;
                    textArray1[4] = (string) StringDecoder.DecodeText30Len2();
                    str2 = string.Concat(textArray1);
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, str2);
                    throw exc;
                }
                // The full path is the binary directory, followed by a short decoded text and the
                // four CUTDLL name parts in order.
                string[] strArray2 = new string[] { key.ToString(), (string) StringDecoder.DecodeText1008Len2(), (string) AbComConst.ZENRAVIK_CUTDLL_NAME1, (string) AbComConst.ZENRAVIK_CUTDLL_NAME2, (string) AbComConst.ZENRAVIK_CUTDLL_NAME3, (string) AbComConst.ZENRAVIK_CUTDLL_NAME4 };
                str2 = string.Concat(strArray2);
                // Only an existing file counts. The setup call gets the RLP key path, not the file
                // path.
                if (File.Exists(str2))
                {
                    resourceIO.SetupPropRipCut(InitData.Instance.RegRLP);
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            catch (EllerenException exception2)
            {
                DialogResult result = exception2.NtOutwithMode();
            }
            catch (Exception exception3)
            {
                exc.SetParameter(exception3.Message);
                DialogResult result2 = exc.NtErrOutWithDialog();
            }
            finally
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText3018Len16());
            }
            return flag;
        }
        
        /// <summary>
        /// Works the same way as SetUpRipCut, but checks the print component's file and sets up the
        /// RipPrn property set.
        /// </summary>
        private bool SetUpRipPrn()
        {
            bool flag = false;
            EllerenException exc = new EllerenException(this.currentClassName + ((string) StringDecoder.DecodeText954Len30()));
            try
            {
                string str2;
                exc.NtLogOut(1, (string) StringDecoder.DecodeText1010Len18());
                PropResourceIO resourceIO = new PropResourceIO();
                if (!NtComDllCtrl.IsExistKey(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegRLP))
                {
                    str2 = ((string) StringDecoder.DecodeText2498Len48()) + InitData.Instance.RegRLP + ((string) StringDecoder.DecodeText30Len2());
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, str2);
                    throw exc;
                }
                StringBuilder key = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, InitData.Instance.RegRLP, AbComConst.REG_KEY_BINDIR, key) != AbComConst.NT_SUCCESS)
                {
                    string[] textArray1 = new string[5];
                    textArray1[0] = (string) StringDecoder.DecodeText1672Len48();
                    textArray1[1] = InitData.Instance.RegRLP;
                    textArray1[2] = (string) StringDecoder.DecodeText96Len2();
                    textArray1[3] = (string) AbComConst.REG_KEY_BINDIR;
                    textArray1[4] = (string) StringDecoder.DecodeText30Len2();
                    str2 = string.Concat(textArray1);
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, str2);
                    throw exc;
                }
                // Only these four PRNDLL name parts differ from the cut version. The error
                // handling for the key and the directory is identical.
                string[] strArray2 = new string[] { key.ToString(), (string) StringDecoder.DecodeText1008Len2(), (string) AbComConst.ZENRAVIK_PRNDLL_NAME1, (string) AbComConst.ZENRAVIK_PRNDLL_NAME2, (string) AbComConst.ZENRAVIK_PRNDLL_NAME3, (string) AbComConst.ZENRAVIK_PRNDLL_NAME4 };
                str2 = string.Concat(strArray2);
                if (File.Exists(str2))
                {
                    resourceIO.SetupPropRipPrn(InitData.Instance.RegRLP);
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            catch (EllerenException exception2)
            {
                DialogResult result = exception2.NtOutwithMode();
            }
            catch (Exception exception3)
            {
                exc.SetParameter(exception3.Message);
                DialogResult result2 = exc.NtErrOutWithDialog();
            }
            finally
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText3018Len16());
            }
            return flag;
        }
        
        /// <summary>
        /// Copies the license fields from the CopyCat set into RipPrn, and only the cancel key into
        /// RipCut, then saves both under the RLP key. EnsureLicenseState calls it only after
        /// CheckAuthInfo has passed.
        /// </summary>
        private bool CopyAuthInfo()
        {
            bool flag = false;
            EllerenException exc = new EllerenException(this.currentClassName + ((string) StringDecoder.DecodeText488Len34()));
            try
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText1010Len18());
                PropResourceIO resourceIO = new PropResourceIO();
                // RipPrn receives the auth date, cancel key, locale, PC, product number, RIP
                // version and serial key from CopyCat.
                PropResource.propRipPrn.propAuthDate = PropResource.propCopyCat.propAuthDate;
                PropResource.propRipPrn.propCancelKey = PropResource.propCopyCat.propCancelKey;
                // The format version is not taken from CopyCat. Each set is stamped with its own
                // current format version.
                PropResource.propRipPrn.propFormatVersion = PropResource.propRipPrn.propMyFormatVersion;
                PropResource.propRipPrn.propLocaleID = PropResource.propCopyCat.propLocaleID;
                PropResource.propRipPrn.propPcID = PropResource.propCopyCat.propPcID;
                PropResource.propRipPrn.propProductNo = PropResource.propCopyCat.propProductNo;
                PropResource.propRipPrn.propRipVersion = PropResource.propCopyCat.propRipVersion;
                PropResource.propRipPrn.propSerialKey = PropResource.propCopyCat.propSerialKey;
                // RipCut takes only the cancel key from CopyCat, which matches the single RipCut
                // field that CheckAuthInfo tests.
                PropResource.propRipCut.propCancelKey = PropResource.propCopyCat.propCancelKey;
                PropResource.propRipCut.propFormatVersion = PropResource.propRipCut.propMyFormatVersion;
                // RipPrn is saved first. If that save fails, RipCut is never saved, while the
                // copied values stay in memory.
                if (resourceIO.SavePropRipPrn(InitData.Instance.RegRLP) == false)
                {
                    string errorMsg = (string) StringDecoder.DecodeText330Len88();
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, errorMsg);
                    throw exc;
                }
                // Reached only after the RipPrn save succeeded. A failure here leaves RipPrn saved
                // but RipCut not.
                if (resourceIO.SavePropRipCut(InitData.Instance.RegRLP) == false)
                {
                    string errorMsg = (string) StringDecoder.DecodeText2050Len88();
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, errorMsg);
                    throw exc;
                }
                flag = true;
            }
            catch (EllerenException exception2)
            {
                DialogResult result = exception2.NtOutwithMode();
            }
            catch (Exception exception3)
            {
                exc.SetParameter(exception3.Message);
                DialogResult result2 = exc.NtErrOutWithDialog();
            }
            finally
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText3018Len16());
            }
            return flag;
        }
        
        /// <summary>
        /// Passes only when every RipPrn license field equals the matching propResourceDef value
        /// and the RipCut cancel key is acceptable. The first mismatch throws with its own message,
        /// so later fields are not checked and the user sees one error.
        /// </summary>
        private bool CheckAuthInfo()
        {
            bool flag = false;
            EllerenException exc = new EllerenException(this.currentClassName + ((string) StringDecoder.DecodeText834Len30()));
            try
            {
                string errorMsg;
                exc.NtLogOut(1, (string) StringDecoder.DecodeText1010Len18());
                // All seven RipPrn fields must match propResourceDef exactly. For example, a
                // RipPrn serial key that differs from the default fails at the seventh check.
                if (!(PropResource.propRipPrn.propAuthDate == PropResource.propResourceDef.propAuthDate))
                {
                    errorMsg = (string) StringDecoder.DecodeText278Len52();
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, errorMsg);
                    throw exc;
                }
                if (!(PropResource.propRipPrn.propCancelKey == PropResource.propResourceDef.propCancelKey))
                {
                    errorMsg = (string) StringDecoder.DecodeText2964Len54();
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, errorMsg);
                    throw exc;
                }
                if (!(PropResource.propRipPrn.propLocaleID == PropResource.propResourceDef.propLocaleID))
                {
                    errorMsg = (string) StringDecoder.DecodeText2152Len52();
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, errorMsg);
                    throw exc;
                }
                if (!(PropResource.propRipPrn.propPcID == PropResource.propResourceDef.propPcID))
                {
                    errorMsg = (string) StringDecoder.DecodeText1332Len44();
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, errorMsg);
                    throw exc;
                }
                if (!(PropResource.propRipPrn.propProductNo == PropResource.propResourceDef.propProductNo))
                {
                    errorMsg = (string) StringDecoder.DecodeText766Len54();
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, errorMsg);
                    throw exc;
                }
                if (!(PropResource.propRipPrn.propRipVersion == PropResource.propResourceDef.propRipVersion))
                {
                    errorMsg = (string) StringDecoder.DecodeText3448Len56();
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, errorMsg);
                    throw exc;
                }
                if (!(PropResource.propRipPrn.propSerialKey == PropResource.propResourceDef.propSerialKey))
                {
                    errorMsg = (string) StringDecoder.DecodeText2546Len54();
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, errorMsg);
                    throw exc;
                }
                // RipCut is more lenient than RipPrn. Its cancel key may equal either the default
                // or the value already copied from CopyCat, so the check still passes after
                // CopyAuthInfo has run.
                if ((PropResource.propRipCut.propCancelKey != PropResource.propResourceDef.propCancelKey) && (PropResource.propRipCut.propCancelKey != PropResource.propCopyCat.propCancelKey))
                {
                    errorMsg = (string) StringDecoder.DecodeText1618Len54();
                    exc.SetParameter(EllerenException.OUT_MODE_ERROUT, errorMsg);
                    throw exc;
                }
                // Set only after all eight comparisons pass. Any failure shows a dialog, and the
                // caller simply skips its branch.
                flag = true;
            }
            catch (EllerenException exception2)
            {
                DialogResult result = exception2.NtOutwithMode();
            }
            catch (Exception exception3)
            {
                exc.SetParameter(exception3.Message);
                DialogResult result2 = exc.NtErrOutWithDialog();
            }
            finally
            {
                exc.NtLogOut(1, (string) StringDecoder.DecodeText3018Len16());
            }
            return flag;
        }
    }
}
