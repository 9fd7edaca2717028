//****************************************
//  Project Const
//****************************************
using System;
using System.Collections;
using System.Text;
using System.IO;

//****************************************
//  Using Name Space
//****************************************
using RenteLio.ComConst;
using RenteLio.XmlParam;
using RenteLio.NtComDll;
using RenteLio.EllerenExcept;
using System.Globalization;

namespace RenteLio.Env.Locale
{
	/// <summary>
	/// ロケールID情報取得・管理クラス
	/// </summary>
	public class LocaleID
	{
        #region インスタンス

        /// <summary>
        /// The single shared instance holds the cached locale lists. Every caller sees the same
        /// lists, so they are loaded at most once unless GetProcID runs again.
        /// </summary>
        private static LocaleID _instance;

        /// <summary>
        /// インスタンス取得
        /// </summary>
        /// <returns>
        /// インスタンス
        /// </returns>
        public static LocaleID getInstance
        {
            get
            {
                // The instance is created on the first read only. Later reads return the same
                // object, so a value set through propRegKey stays in effect for all callers.
                if (LocaleID._instance == null)
                {
                    LocaleID._instance = new LocaleID();
                }
                return LocaleID._instance;
            }
        }

        #endregion

        /// <summary>
        /// 関数ネーム
        /// </summary>
        private string funcName;
        /// <summary>
        /// 現在のスレッドのロケールID(ex. ja-JP)
        /// </summary>
        private string locale;
        /// <summary>
        /// 現在のスレッドのロケールIDの先頭２文字(ex. ja)
        /// </summary>
        private string lang;
        /// <summary>
        /// Listファイルから取得したロケールID一覧
        /// </summary>
        private ArrayList localeIDList;
        /// <summary>
        /// プログラムマニフェストから取得したロケールID一覧
        /// </summary>
        private ArrayList localeIDProgramList;
        /// <summary>
        /// プロファイルから取得したロケールID一覧
        /// </summary>
        private ArrayList localeIDProfileList;
        /// <summary>
        /// ファームウェアから取得したロケールID一覧
        /// </summary>
        private ArrayList localeIDFirmWareList;
        /// <summary>
        /// 既定ロケールID
        /// </summary>
        private string defaultLocale;
        /// <summary>
        /// レジストリキー
        /// </summary>
        private string regkey;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private LocaleID()
        {
            // funcName is the prefix that each method joins with its own name parameter to label
            // its entry, exit and error messages.
            this.funcName = XmlParams.getInstance().strClassName;
            this.locale = "";
            this.lang = "";
            // defaultLocale is added to every list when the list file cannot be loaded. A failed
            // load therefore leaves each list with at least one entry.
            this.defaultLocale = XmlParams.getInstance().REG_KEY_DEF_PRG;
        }

        /// <summary>
        /// ロケールID情報取得
        /// </summary>
        private void GetProcID()
        {
            // The EllerenException built here labels this run's log and error output. GetProcID
            // never throws it itself.
            string subFuncName = this.funcName + XmlParams.getInstance().GETPROCID;
            EllerenException ellerenException = new EllerenException(subFuncName);

            try
            {
                //****************************************
                //  Initialize Section
                //****************************************
                ellerenException.NtLogOut(1, XmlParams.getInstance().sIN);

                // New lists are created on every call, so a repeated load replaces the earlier
                // contents instead of adding to them. They must exist before GetLocaleList runs,
                // because that method adds directly into these fields.
                this.localeIDList = new ArrayList();
                this.localeIDList.Clear();
                this.localeIDProgramList = new ArrayList();
                this.localeIDProgramList.Clear();
                this.localeIDProfileList = new ArrayList();
                this.localeIDProfileList.Clear();
                this.localeIDFirmWareList = new ArrayList();
                this.localeIDFirmWareList.Clear();

                //****************************************
                // ロケールIDの取得
                //****************************************
                GetLocaleID();

                //****************************************
                // ローカルIDの取得
                //****************************************
                if (!GetLocaleList())
                {
                    // GetLocaleList returns false after a registry failure, a missing file or a
                    // read error. Entries read before a read error stay in the lists and the
                    // default is added after them, so the default is not necessarily the first
                    // entry.
                    this.localeIDList.Add(this.defaultLocale);
                    this.localeIDProgramList.Add(this.defaultLocale);
                    this.localeIDProfileList.Add(this.defaultLocale);
                    this.localeIDFirmWareList.Add(this.defaultLocale);
                }
            }
            catch (EllerenException me)
            {
                // A thrown EllerenException is handed to its own NtOutwithMode. The message of any
                // other exception goes to NtErrOutWithDialog. The finally block writes the exit
                // marker on every path.
                me.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenException.SetParameter(ex.Message);
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut(1, XmlParams.getInstance().sOUT);
            }
        }

        /// <summary>
        /// ロケールID情報取得
        /// </summary>
        private void GetLocaleID()
        {
            string subFuncName = this.funcName + XmlParams.getInstance().GETLOCALEID;
            EllerenException ellerenException = new EllerenException(subFuncName);

            try
            {
                //****************************************
                //  Initialize Section
                //****************************************
                ellerenException.NtLogOut(1, XmlParams.getInstance().sIN);
               
            // InstalledUICulture is the culture installed with the operating system, not the
            // calling thread's CurrentUICulture. Changing the thread culture does not change the
            // result.
            CultureInfo currentName = CultureInfo.InstalledUICulture;
            // For an installed culture of ja-JP, locale becomes "ja-JP" and lang becomes "ja".
            // ConvertRocaleID tries these two values in that order.
            this.locale = currentName.Name;
            this.lang = currentName.TwoLetterISOLanguageName;
        }
            catch (EllerenException me)
            {
                me.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenException.SetParameter(ex.Message);
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut(1, XmlParams.getInstance().sOUT);
            }
        }

        /// <summary>
        /// ロケールID一覧取得
        /// </summary>
        /// <returns>
        /// true:成功、false:失敗
        /// </returns>
        private bool GetLocaleList()
        {
            //****************************************
            //  Variable Definition
            //****************************************
            bool ret = false;
            string errMsg = null;
            string exedir = null;
            string folderName = null;
            string locFileName = null;

            // Split needs string arrays. seps1 divides a line into tag and value, and seps2
            // divides the value into individual locale IDs.
            string[] seps1 = { XmlParams.getInstance().LOC_SEP };
            string[] seps2 = { XmlParams.getInstance().LOC_LOCALE_SEP };
            string dataBuf = null;

            string subFuncName = this.funcName + XmlParams.getInstance().GETLOCALELIST;
            EllerenException ellerenException = new EllerenException(subFuncName);
            try
            {
                //****************************************
                //  Initialize Section
                //****************************************
                ellerenException.NtLogOut(1, XmlParams.getInstance().sIN);

                // インストールフォルダの取得
                if (regkey == null)
                {
                    // A value set through propRegKey before the load is used as it is. Without
                    // one, the default key is built and stored, so later loads reuse it.
                    regkey = AbComConst.REG_KEY_ROOT + AbComConst.REG_KEY_DEF_WEB;
                }

                // REG_MAX_KEY_SIZE is the initial capacity of the buffer that GetSzEntry fills
                // with the install folder string.
                StringBuilder regValue = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);

                // Any result other than NT_SUCCESS becomes a thrown EllerenException, which skips
                // the file read. The outer catch reports it and the method returns false.
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE,
                                            regkey,
                                            AbComConst.REG_KEY_INSTALLDIR,
                                            regValue) != AbComConst.NT_SUCCESS)
                {
                    // レジストリからのデータの取得に失敗しました。
                    ellerenException.SetParameter(EllerenException.OUT_MODE_ERROUT, XmlParams.getInstance().MSG_VARGET + regkey + XmlParams.getInstance().NEW_LINE);
                    throw ellerenException;
                }

                exedir = regValue.ToString();
                // ファルダ名Value + ファルダ名Locale
                folderName = exedir + XmlParams.getInstance().LOC_DIRECTORY;
                // ファルダ名Value + ファルダ名Locale\ロケールListファイル名
                locFileName = folderName + XmlParams.getInstance().LOC_FILE_NAME;
                StreamReader sr = null;

                try
                {
                    //****************************************
                    //  Processing Section
                    //****************************************
                    if (File.Exists(locFileName))
                    {
                        // The file is decoded as UTF-8 and read one line at a time until ReadLine
                        // returns null at the end of the file.
                        sr = new StreamReader(locFileName, Encoding.UTF8);
                        while ((dataBuf = sr.ReadLine()) != null)
                        {
                            // Only lines that start with LOC_COMMENT or are completely empty are
                            // skipped here. A line of whitespace is not empty and goes on to the
                            // split.
                            if ( dataBuf.StartsWith(XmlParams.getInstance().LOC_COMMENT) || dataBuf == "")
                            {
                                continue;
                            }

                            // 行の要素をタグとデータに分ける
                            string[] strArr = dataBuf.Split(seps1, 2, StringSplitOptions.RemoveEmptyEntries);
                            // With a limit of two, only the first separator splits the line, and
                            // everything after it stays in strArr[1]. A line with no separator, or
                            // with nothing after it, gives one part and is ignored.
                            if (strArr.Length < 2)
                            {
                                continue;
                            }

                            // Tags are compared with ==, which is exact and case-sensitive with no
                            // trimming. A tag that differs in case or surrounding whitespace
                            // matches none of the four branches, and its line is dropped without
                            // notice.
                            if (strArr[0] == XmlParams.getInstance().LOC_LOCALE)
                            {
                                // 複数指定を行う場合スペース区切りで文字列を取り出し一覧を作る
                                string[] locales = strArr[1].Split(seps2, StringSplitOptions.RemoveEmptyEntries);

                                for (int loop = 0; loop < locales.Length; loop++ )
                                {
                                    // IDs are added in file order and duplicates are kept.
                                    // Repeated lines with the same tag add to the same list. This
                                    // order matters because ConvertRocaleID falls back to the
                                    // first entry.
                                    localeIDList.Add(locales[loop]);
                                }
                            }
                            else if (strArr[0] == XmlParams.getInstance().LOC_PROGRAM)
                            {
                                string[] locales = strArr[1].Split(seps2, StringSplitOptions.RemoveEmptyEntries);

                                for (int loop = 0; loop < locales.Length; loop++)
                                {
                                    localeIDProgramList.Add(locales[loop]);
                                }
                            }
                            else if (strArr[0] == XmlParams.getInstance().LOC_PROFILE)
                            {
                                string[] locales = strArr[1].Split(seps2, StringSplitOptions.RemoveEmptyEntries);

                                for (int loop = 0; loop < locales.Length; loop++)
                                {
                                    localeIDProfileList.Add(locales[loop]);
                                }
                            }
                            else if (strArr[0] == XmlParams.getInstance().LOC_FIRMWARE)
                            {
                                string[] locales = strArr[1].Split(seps2, StringSplitOptions.RemoveEmptyEntries);

                                for (int loop = 0; loop < locales.Length; loop++)
                                {
                                    localeIDFirmWareList.Add(locales[loop]);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A missing list file counts as a failure. The thrown exception is caught
                        // by the inner catch below, so ret stays false and GetProcID falls back to
                        // the default locale.
                        errMsg = XmlParams.getInstance().LOC_MSG_NOFILE_ERR + locFileName + XmlParams.getInstance().NEW_LINE;
                        ellerenException.SetParameter(EllerenException.OUT_MODE_ERROUT, errMsg);
                        throw ellerenException;
                    }

                    // This line is reached only after the whole file was read. A file with no
                    // recognized tags still returns true and leaves the lists empty, and
                    // ConvertRocaleID then reports an error for them.
                    ret = true;
                }
                catch (EllerenException me)
                {
                    // The inner catches handle file errors and let the finally close the reader.
                    // They do not rethrow, so the outer catches only see failures raised before
                    // the inner try, such as the registry read.
                    me.NtOutwithMode();
                }
                catch (Exception ex)
                {
                    ellerenException.SetParameter(ex.Message);
                    ellerenException.NtErrOutWithDialog();
                }
                finally
                {
                    // sr stays null when the file is missing, so the reader is closed only if it
                    // was opened.
                    if (sr != null)
                    {
                        sr.Close();
                    }
                }
            }
            catch (EllerenException me)
            {
                me.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenException.SetParameter(ex.Message);
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut(1, XmlParams.getInstance().sOUT);
            }

            // ret is true only after a full read, and every failure path leaves it false.
            return ret;
        }

        /// <summary>
        /// ロケール一覧取得
        /// </summary>
        /// <param name="info">
        /// プログラム一覧
        /// </param>
        /// <returns>
        /// ロケールID一覧
        /// </returns>
        public ArrayList GetRocaleIDList(programList info)
        {
            // The lists load on the first call, when any of the four is null. After that the
            // cached lists are returned without rereading, so later edits to the list file or a
            // new propRegKey value are not picked up.
            if (this.localeIDList == null || this.localeIDProgramList == null || this.localeIDProfileList == null || this.localeIDFirmWareList == null)
            {
                GetProcID();
            }
            if (info == programList.License)
            {
                // The returned ArrayList is the cached field itself. A caller that modifies it
                // changes what every later caller receives.
                return this.localeIDList;
            }
            else if (info == programList.Program)
            {
                return this.localeIDProgramList;
            }
            else if (info == programList.Profile)
            {
                return this.localeIDProfileList;
            }
            else if (info == programList.firmware)
            {
                return this.localeIDFirmWareList;
            }

            // A value outside the four named enum members returns null.
            return null;
        }

        /// <summary>
        /// ロケールID取得
        /// </summary>
        /// <param name="info">
        /// プログラム一覧
        /// </param>
        /// <returns>
        /// ロケールID
        /// </returns>
        public string ConvertRocaleID(programList info)
        {
            //****************************************
            //  Variable Definition
            //****************************************
            ArrayList localeList;
            string retLocale = null;
            //****************************************
            //  Initialize Section
            //****************************************
            string subFuncName = this.funcName + XmlParams.getInstance().CONVROCALEID;
            EllerenException ellerenException = new EllerenException(subFuncName);

            try
            {
                //****************************************
                //  Initialize Section
                //****************************************
                ellerenException.NtLogOut(1, XmlParams.getInstance().sIN);

                // When the lists are not yet loaded, this call also fills locale and lang through
                // GetProcID, before the property reads below.
                localeList = GetRocaleIDList(info);

                // An empty list is reported as an error and the method returns null. This happens
                // when the file loads but has no line for this category. A null list from an
                // undefined enum value fails on Count, ends in the general catch and also returns
                // null.
                if (localeList.Count == 0)
                {
                    ellerenException.SetParameter(EllerenException.OUT_MODE_ERROUT, XmlParams.getInstance().LOCLIST_MSG_ERR);
                    throw ellerenException;
                }

                // The match order is the full locale, then the two-letter language, then the first
                // list entry. With the list ["en-US","ja"] and installed culture ja-JP, "ja-JP" is
                // absent and "ja" is present, so "ja" is returned. With fr-FR neither matches, so
                // "en-US" is returned. Contains uses string equality, so matching is
                // case-sensitive.
                if (localeList.Contains(propGetRocaleid))
                {
                    retLocale = propGetRocaleid; 
                }
                else if (localeList.Contains(propGetRocaleLangid))
                {
                    retLocale = propGetRocaleLangid;
                }
                else
                {
                    retLocale = (String)localeList[0];
                }

            }
            catch (EllerenException me)
            {
                me.NtOutwithMode();
            }
            catch (Exception ex)
            {
                ellerenException.SetParameter(ex.Message);
                ellerenException.NtErrOutWithDialog();
            }
            finally
            {
                ellerenException.NtLogOut(1, XmlParams.getInstance().sOUT);
            }

            // The result is null after any reported error, so callers must handle a null locale.
            return retLocale;
        }

        /// <summary>
        /// レジストリキー
        /// </summary>
        public string propRegKey
        {
            // The property is write-only, and the value is read only when GetLocaleList runs. It
            // must be set before the first list request to change which registry key supplies the
            // install folder. Setting null brings back the default key on the next load.
            set { this.regkey = value; }
        }

        /// <summary>
        /// ロケールID
        /// </summary>
        public string propGetRocaleid
        {
            get
            {
                // GetProcID runs only when locale is null. It rebuilds all four lists as well as
                // locale and lang.
                if (this.locale == null)
                {
                    GetProcID();
                }
                return this.locale;
            }
        }

        /// <summary>
        /// ロケールIDFront 2 Letter
        /// </summary>
        public string propGetRocaleLangid
        {
            get
            {
                // This follows the same lazy rule as propGetRocaleid, keyed on lang instead of
                // locale.
                if (this.lang == null)
                {
                    GetProcID();
                }
                return this.lang;
            }
        }

        /// <summary>
        /// ロケール一覧
        /// </summary>
        public enum programList
        {
            /// <summary>
            /// ライセンス
            /// </summary>
            License = 0,
            /// <summary>
            /// プログラムマニフェスト
            /// </summary>
            Program = 1,
            /// <summary>
            /// プロファイル
            /// </summary>
            Profile = 2,
            /// <summary>
            /// ファームウェア
            /// </summary>
            firmware = 3,
        }
	}



}
