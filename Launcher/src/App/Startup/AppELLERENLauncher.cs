/*
 * Starts the application in two steps. initializeApp parses the batch argument into two strings,
 * prepares the property resources and records the license state in AppConfig. processStart then
 * uses that state to run the license flow if needed. It then launches either an in-process
 * RipExecuteApp, when isTestRun reports true, or an external executable under the work folder. The
 * fields mRegData and mRegLRP carry values from initializeApp into processStart, so initializeApp
 * must run first. Most methods log entry and exit and report failures through an EllerenException
 * instead of throwing, returning false. A ResourceManager subclass replaces each resource file
 * name with a numeric hash of it.
 */
using RenteLio.Archive;
using RenteLio.Code;
using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.License.Confirm;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.Properties.Resource;
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace App.Startup
{
    partial class AppStarter : TelriVik.Launcher.AbAppExecute
    {

        /// <summary>
        /// Prefix for every EllerenException context string built in this class; set by both
        /// constructors.
        /// </summary>
        private string mAppName;
        /// <summary>
        /// Filled by initializeApp from getRegistryData's regPrn and appended to the work folder to
        /// form the executable path; null when no piece carried the marker.
        /// </summary>
        private string mRegData = null;
        /// <summary>
        /// Filled from getRegistryData's regCut; it leads the argument string built in
        /// processStart.
        /// </summary>
        private string mRegLRP = null;
        /// <summary>
        /// When false, initializeApp records the app as licensed without asking ConfirmLicense.
        /// </summary>
        private bool mLicenseCheck = true;


        public AppStarter()
        {
            mAppName = StringDecoder.DecodeText260Len18();
            mLicenseCheck = true;
        }

        public AppStarter(bool pr_licenseCheck)
        {
            mAppName = StringDecoder.DecodeText260Len18();
            mLicenseCheck = true;
            // Passing false skips the license query in initializeApp.
            mLicenseCheck = pr_licenseCheck;
        }



        /// <summary>
        /// The steps run in a fixed order: parse ArgBat, run three property setups, then set the
        /// license flag. The first failing setup throws into the catch below, so later steps are
        /// skipped and false is returned.
        /// </summary>
        public override bool initializeApp()
        {
            bool lp_ret = false;
            PropResourceIO propCopyCat = new PropResourceIO();
            EllerenException mdogException = new EllerenException(mAppName + StringDecoder.DecodeText3392Len30());
            try
            {
                string lp_dat, lp_lrp;
                mdogException.NtLogOut(1, StringDecoder.DecodeText1010Len18());

                // The bool result is not checked; if parsing fails inside, the out values may
                // still be null.
                getRegistryData(InitData.Instance.ArgBat, out lp_dat, out lp_lrp);
                mRegData = lp_dat;
                mRegLRP = lp_lrp;
                if (propCopyCat.SetupPropCopyCat() == false)
                {
                    mdogException.SetParameter(EllerenException.OUT_MODE_ERROUT, StringDecoder.DecodeText3504Len114());
                    throw mdogException;
                }
                if (propCopyCat.SetupPropRipPrn(InitData.Instance.RegRLP) == false)
                {
                    mdogException.SetParameter(EllerenException.OUT_MODE_ERROUT, StringDecoder.DecodeText1756Len114());
                    throw mdogException;
                }
                if (propCopyCat.SetupPropRipCut(InitData.Instance.RegRLP) == false)
                {
                    mdogException.SetParameter(EllerenException.OUT_MODE_ERROUT, StringDecoder.DecodeText2758Len114());
                    throw mdogException;
                }
                ConfirmLicense lp_license = new ConfirmLicense();
                // ConfirmLicense is constructed on both branches but only queried here.
                if (mLicenseCheck == true)
                {
                    AppConfig.GetInstance().SetLicensed(lp_license.IsLicense());
                }
                else
                {
                    AppConfig.GetInstance().SetLicensed(true);
                }
                lp_ret = true;
            }
            catch (EllerenException mEx)
            {
                // Reports the message with the output mode chosen by the SetParameter call before
                // the throw.
                mEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // Any other exception is wrapped with its message and shown as an error dialog;
                // lp_ret stays false.
                mdogException.SetParameter(ex.Message);
                mdogException.NtErrOutWithDialog();
            }
            finally
            {
                // Runs on every path, so each entry log has a matching exit log.
                mdogException.NtLogOut(1, StringDecoder.DecodeText3018Len16());
            }
            return lp_ret;
        }


        /// <summary>
        /// The license flag set by initializeApp decides whether LicenseApp runs first. After a
        /// successful license run, the same three property setups are repeated, so any property
        /// state that depends on the license is rebuilt.
        /// </summary>
        public override bool processStart()
        {
            string lp_exepath, lp_args, lp_workdir;
            string lp_argkey = null;
            int lp_result = 0;
            RipExecuteApp lp_wnp = null;
            TelriVik.Launcher.AbAppExecute lp_app;
            PropResourceIO propCopyCat;

            EllerenException mdogException = new EllerenException(mAppName + StringDecoder.DecodeText1476Len28());

            try
            {
                mdogException.NtLogOut(1, StringDecoder.DecodeText1010Len18());

                if (AppConfig.GetInstance().IsLicensed() == false)
                {
                    lp_app = new LicenseApp();
                    if (lp_app.processStart() == false)
                    {
                        mdogException.SetParameter(EllerenException.OUT_MODE_ERROUT, StringDecoder.DecodeText1884Len32());
                        throw mdogException;
                    }
                    propCopyCat = new PropResourceIO();
                    if (propCopyCat.SetupPropCopyCat() == false)
                    {
                        mdogException.SetParameter(EllerenException.OUT_MODE_ERROUT, StringDecoder.DecodeText3504Len114());
                        throw mdogException;
                    }
                    if (propCopyCat.SetupPropRipPrn(InitData.Instance.RegRLP) == false)
                    {
                        mdogException.SetParameter(EllerenException.OUT_MODE_ERROUT, StringDecoder.DecodeText1218Len114());
                        throw mdogException;
                    }
                    if (propCopyCat.SetupPropRipCut(InitData.Instance.RegRLP) == false)
                    {
                        mdogException.SetParameter(EllerenException.OUT_MODE_ERROUT, StringDecoder.DecodeText3248Len114());
                        throw mdogException;
                    }
                }
                // In this branch lp_result is forced to 1 only after both initializeApp and
                // processStart of RipExecuteApp succeed.
                if (isTestRun() == true)
                {
                    lp_wnp = new RipExecuteApp();
                    if (lp_wnp.initializeApp() == false)
                    {
                        mdogException.SetParameter(EllerenException.OUT_MODE_ERROUT, StringDecoder.DecodeText582Len52());
                        throw mdogException;
                    }
                    if (lp_wnp.processStart() == false)
                    {
                        mdogException.SetParameter(EllerenException.OUT_MODE_ERROUT, StringDecoder.DecodeText582Len52());
                        throw mdogException;
                    }
                    lp_result = 1;
                }
                else
                {
                    initProc();
                    // The executable path is the work folder plus a fixed segment plus mRegData,
                    // and the working directory is the same folder without mRegData.
                    lp_exepath = AppConfig.GetInstance().GetWorkFolder() + StringDecoder.DecodeText3154Len10() + mRegData;
                    lp_workdir = AppConfig.GetInstance().GetWorkFolder() + StringDecoder.DecodeText3154Len10();
                    getRlArgKey(ref lp_argkey);
                    // The arguments are mRegLRP, then the same separator getRegistryData splits
                    // on, then the formatted RLP argument, then the key from getRlArgKey.
                    lp_args = mRegLRP + StringDecoder.DecodeText96Len2()
                            + string.Format(AppConfig.RlpArgFormat, InitData.Instance.ArgRegRLP) + lp_argkey;
                    // The launch counts as success only when execute returns 1.
                    lp_result = execute(lp_exepath, lp_args, lp_workdir, false, true);
                }
            }

            catch (EllerenException mEx)
            {
                mEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mdogException.SetParameter(ex.Message);
                mdogException.NtErrOutWithDialog();
            }
            finally
            {
                // processFinish runs whenever a RipExecuteApp was created, even if its
                // initialization failed.
                if (lp_wnp != null)
                {
                    lp_wnp.processFinish();
                }
                mdogException.NtLogOut(1, StringDecoder.DecodeText3018Len16());
            }
            // Only a result of 1 counts as success. The test-package path sets lp_result to 1
            // once its run has started.
            if (lp_result != 1)
            {
                return false;
            }
            else
                return true;

        }

        /// <summary>
        /// Splits RegRipFile on an outer separator, then splits each piece once on an inner
        /// separator. A piece whose first part equals a marker supplies regPrn; the last such piece
        /// wins. All other pieces are rejoined in order into regCut. Example with pieces "p1",
        /// marker+inner+"v" and "p2": regPrn is "v" and regCut is "p1", separator, "p2".
        /// </summary>
        private bool getRegistryData(string RegRipFile, out string regPrn, out string regCut)
        {
            EllerenException mdogException;
            bool lp_ret = false;
            int lp_count = 0;
            string[] seprstrs = { StringDecoder.DecodeText96Len2() };
            string[] seprstrs2 = { StringDecoder.DecodeText302Len2() };
            string outnike = null;
            string outakom = null;
            mdogException = new EllerenException(mAppName + StringDecoder.DecodeText3362Len30());
            try
            {
                mdogException.NtLogOut(1, StringDecoder.DecodeText1010Len18());
                // A null RegRipFile throws here, is caught below, and leaves both outputs null.
                string[] datas = RegRipFile.Split(seprstrs, StringSplitOptions.None);
                // Sized for every piece, but only the first lp_count slots are filled and joined.
                string[] lp_rls = new string[datas.Length];
                for (int i = 0; i < datas.Length; i++)
                {
                    // The limit of 2 keeps any further inner separators inside lp_dats[1]. A
                    // marker piece without an inner separator has no lp_dats[1], and reading it
                    // throws into the generic catch.
                    string[] lp_dats = datas[i].Split(seprstrs2, 2, StringSplitOptions.None);
                    if (lp_dats[0] == StringDecoder.DecodeText138Len4())
                    {
                        outnike = lp_dats[1];
                        continue;
                    }
                    lp_rls[lp_count] = datas[i];
                    lp_count++;
                }
                // If every piece was a marker piece, regCut stays null.
                if (lp_count > 0)
                {
                    outakom = String.Join(StringDecoder.DecodeText96Len2(), lp_rls, 0, lp_count);
                }
                lp_ret = true;
            }
            catch (EllerenException mEx)
            {
                mEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mdogException.SetParameter(ex.Message);
                mdogException.NtErrOutWithDialog();
            }
            finally
            {
                // Assigned in finally so both out parameters are set on every path, including
                // after an exception.
                regPrn = outnike;
                regCut = outakom;
                mdogException.NtLogOut(1, StringDecoder.DecodeText3018Len16());
            }
            return lp_ret;
        }

        /// <summary>
        /// Extracts the archive into a fresh temp folder and searches all subfolders for the file
        /// name built below. For each match it writes the match's directory to the registry, then
        /// reads back cut info. A match is accepted when the returned name equals propCancelKey; it
        /// is then recorded as the test package and the loop stops. It returns false when no match
        /// qualifies.
        /// </summary>
        private bool checkTestRun(string pr_argBat)
        {
            bool lp_ret = false;

            String lp_mesg2, lp_cutdll, lp_cutname, lp_dllpath1;

            int lp_rlarg_e = 0;
            int lp_rlarg_f = 0;
            int lp_size = AbComConst.RES_MAX_SIZE;
            EllerenException mdogException = new EllerenException(mAppName + StringDecoder.DecodeText2664Len32());
            try
            {
                mdogException.NtLogOut(1, StringDecoder.DecodeText1010Len18());
                // GetTempPath ends with a directory separator, so plain concatenation yields a
                // folder inside the temp directory.
                lp_cutdll = System.IO.Path.GetTempPath() + AbComConst.UNZIP_TEMP_FOLDER;
                if (System.IO.Directory.Exists(lp_cutdll) == true)
                {
                    // A recursive delete clears files left from an earlier extraction before
                    // extracting again.
                    System.IO.Directory.Delete(lp_cutdll, true);
                }
                if (RLArchive.UnCompress_rlarp(pr_argBat, lp_cutdll) == false)
                {
                    lp_mesg2 = string.Format(StringDecoder.DecodeText2382Len54(), pr_argBat, lp_cutdll);
                    mdogException.SetParameter(EllerenException.OUT_MODE_ERROUT, lp_mesg2);
                    throw mdogException;
                }
                lp_cutname = AbComConst.ZENRAVIK_CUTDLL_NAME1 + AbComConst.ZENRAVIK_CUTDLL_NAME2
                           + AbComConst.ZENRAVIK_CUTDLL_NAME3 + AbComConst.ZENRAVIK_CUTDLL_NAME4;
                String[] lp_nastran = Directory.GetFiles(lp_cutdll, lp_cutname, System.IO.SearchOption.AllDirectories);
                if (lp_nastran.Length <= 0)
                {
                    mdogException.SetParameter(EllerenException.OUT_MODE_ERROUT, StringDecoder.DecodeText2696Len62());
                    throw mdogException;
                }
                for (int k = 0; k < lp_nastran.Length; k++)
                {
                    lp_dllpath1 = Path.GetDirectoryName(lp_nastran[k]);

                    // The value is overwritten on each iteration, so GetCutInfo reads the
                    // directory of the current match.
                    if (NtComDllCtrl.SetSzEntry(AbComConst.REG_LOCAL_MACHINE, AbComConst.REG_KEY_UPDATE_TMP,
                        AbComConst.REG_KEY_UPDATE_BINDIR, lp_dllpath1) != AbComConst.NT_SUCCESS)
                    {
                        mdogException.SetParameter(EllerenException.OUT_MODE_ERROUT, StringDecoder.DecodeText1402Len74());
                        throw mdogException;
                    }

                    // Reset on each iteration because CreateCodeNumber rewrites both values by
                    // reference.
                    lp_rlarg_e = AbComConst.NT_SEC_KEY_CODE_E;
                    lp_rlarg_f = AbComConst.NT_SEC_KEY_CODE_F;

                    CodeCtrl.CreateCodeNumber(AbComConst.NT_SEC_KEY_CREATE_CUT, ref lp_rlarg_e, ref lp_rlarg_f);
                    // Both buffers start with RES_MAX_SIZE capacity for the native call to fill.
                    StringBuilder name = new StringBuilder(lp_size);
                    StringBuilder value = new StringBuilder(lp_size);

                    if (NtComDllCtrl.GetCutInfo(lp_rlarg_e, lp_rlarg_f, AbComConst.REG_KEY_UPDATE_TMP, name, value)
                        != AbComConst.NT_SUCCESS)
                    {
                        mdogException.SetParameter(EllerenException.OUT_MODE_ERROUT, StringDecoder.DecodeText438Len34());
                        throw mdogException;
                    }

                    if (PropResource.propCopyCat.propCancelKey == name.ToString())
                    {
                        AppConfig.GetInstance().SetTestPackage(pr_argBat);
                        lp_ret = true;
                        break;
                    }
                }
            }
            catch (EllerenException mEx)
            {
                mEx.NtOutwithMode();
            }
            catch (Exception ex)
            {
                mdogException.SetParameter(ex.Message);
                mdogException.NtErrOutWithDialog();
            }
            finally
            {
                mdogException.NtLogOut(1, StringDecoder.DecodeText3018Len16());
            }
            return lp_ret;

        }

        /// <summary>
        /// The native call fills a 256-character buffer. Concat then turns the StringBuilder into a
        /// string after the prefix.
        /// </summary>
        private void getRlArgKey(ref string pr_argKey)
        {
            StringBuilder lp_key = new StringBuilder(256);
            NtComDllCtrl.GetRlArgKey(lp_key);
            pr_argKey = String.Concat(StringDecoder.DecodeRlArgPrefix(), lp_key);
        }


    }



    /// <summary>
    /// Resource lookups search for the hash string of the usual resource file name instead of the
    /// name itself.
    /// </summary>
    class HashedResourceManager : System.Resources.ResourceManager
    {
        protected override string GetResourceFileName(System.Globalization.CultureInfo culture)
        {
            return ComputeNameHash(base.GetResourceFileName(culture));
        }




        /// <summary>
        /// XORs each UTF-16 code unit into a 32-bit value, then rotates it right by one bit.
        /// Example "AB": 65 gives 0x41, which rotates to 0x80000020; XOR with 66 gives 0x80000062,
        /// which rotates to 0x40000031, returned as "1073741873". An empty string returns "0".
        /// </summary>
        internal static string ComputeNameHash(string _input)
        {
            char[] chars = _input.ToCharArray();
            uint hash = 0;

            for (int index = 0; index < chars.Length; index++)
            {
                hash ^= (uint)chars[index];
                hash = (hash >> 1) | ((hash & 1) << 31);
            }
            return hash.ToString();
        }


        /// <summary>
        /// Passes both arguments straight to ResourceManager; only the file name lookup differs.
        /// </summary>
        public HashedResourceManager(string baseName, Assembly assembly)
        : base(baseName, assembly)
        {
        }


    }

}
