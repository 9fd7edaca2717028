using System;
using System.Text;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using RenteLio.ComConst;

namespace TelriVik.Firmware
{
    /// <summary>
    ///    <para>
    ///        Device file resource management class
    ///    </para>
    ///    <para>
    ///        Provides the following functions.
    ///        <ol>
    ///          <li> Device file resource management
    ///        </ol>
    ///    </para>
    /// </summary>
    public partial class FileResourceCtrl
    {
        #region Member variable definition

        //---------------------------
        // Member constant declaration
        //---------------------------

        /// <summary>
        /// Firmware resource file parts (hint file)
        /// </summary>
        public static string FILE_NAME_LICENSE
                    = "MLicns.x";
        /// <summary>
        /// Image resource file part (front panel switch display)
        /// </summary>
        public static string FILE_NAME_IMG_SWITCH
                    = "MUiSwit";
        ///<summary>
        /// Image resource file part 1 (restart requested screen)
        ///</summary>
        public static string FILE_NAME_IMG_RESTART1
                    = "MRestat1.x";
        /// <summary>
        /// Image resource file part 2 (restart screen)
        /// </summary>
        public static string FILE_NAME_IMG_RESTART2
                    = "MRestat2.x";
        ///<summary>
        /// Image resource file part (firmware update confirmation message)
        ///</summary>
        public static string FILE_NAME_IMG_CONFIRMUPDATE
                    = "MRedyUd2";
        ///<summary>
        /// Error information resource file part 1 (restart request screen)
        ///</summary>
        public static string FILE_NAME_ERRORINFO_RESTART1
                    =  "MErrIn1.txt";
        /// <summary>
        /// Error information resource file part (firmware update confirmation message)
        /// </summary>
        public static string FILE_NAME_ERRORINFO_CONFIRMUPDATE 
                    =  "MErrIn4.txt";
        /// <summary>
        /// Error information resource file part 2 (restart screen)
        /// </summary>
        public static string FILE_NAME_ERRORINFO_RESTART2
                    =  "MErrIn2.txt";

        //---------------------------
        // Member variable declaration
        //---------------------------

        /// <summary>
        /// Firmware class name
        /// </summary>
        private string sClassName;
	   
      
        // Singleton
        private static FileResourceCtrl singleton = null;

        /// <summary>
        /// Indexed directly by the FolderID value. The initializer order in Init must stay
        /// identical to the enum values 0..9, or each ID resolves to the wrong folder. Stays null
        /// until Init succeeds, so GetFolderNamePath and the resource lookups fail before that.
        /// </summary>
        private string[] apFolder;
        /// <summary>
        /// Indexed by the FileSuffixKind value. The order in Init (Default, Primary, Secondary,
        /// Tertiary, Quaternary) must match the enum values 0..4.
        /// </summary>
        private string[] apResFile;
 
        /// <summary>
        /// Enumeration definition of local folder type
        /// </summary>
        public enum FolderID
        {
            /// <summary>
            /// Installation folder
            /// </summary>
            fdInstall = 0,
            /// <summary>
            /// Web browser environment folder
            /// </summary>
            fdEnv = 1,
            /// <summary>
            /// Localization resource folder
            /// </summary>
            fdLocalize = 2,
            /// <summary>
            /// Firmware download folder
            /// </summary>
            fdDownload = 3,
            /// <summary>
            /// Image resource folder
            /// </summary>
            fdImage = 4,
            /// <summary>
            /// Module folder
            /// </summary>
            fdBin = 5,
            /// <summary>
            /// Save data folder
            /// </summary>
            fdSave = 6,
            /// <summary>
            /// Error information resource folder
            /// </summary>
            fdErrorInfo = 7,
            /// <summary>
            /// Temporary memory folder
            /// </summary>
            fdTmp = 8,
            /// <summary>
            /// Return data folder
            /// </summary>
            fdUndo = 9,
        }

        /// <summary>
        /// Enumeration definition of resource file suffix type
        /// </summary>
        private enum FileSuffixKind
        {
            /// <summary>
            /// These values are used as array indices into apResFile. Adding or reordering a member
            /// requires the same change to the array built in Init.
            /// </summary>
            Default = 0,
            Primary = 1,
            Secondary = 2,
            Tertiary = 3,
            Quaternary = 4,
        }

        #endregion
        #region Basic behavior

        /// <remarks>
        /// Constructor
        /// </remarks>
        private FileResourceCtrl()
        {
            // Retrieve class name
            sClassName = FileResourceCtrl.CLASS_NAME;
        }

       
        #region registry information reference

        /// <remarks>
        /// Singleton instantiation
        /// </remarks>
        /// <value>Created instance</value>
        public static FileResourceCtrl Instance
        {
            // Lazy creation with no locking. If two threads reach the null check at the same time,
            // each can create its own instance, and each instance needs its own Init call.
            get
            {
                if (singleton == null)
                {
                    singleton = new FileResourceCtrl();
                }
                return singleton;
            }
        }

        /// <remarks>
        /// Firmware environment initialization process Acquisition and setting of device file resource management information
        /// </remarks>
        /// <param name="regKeyName">Registry key name</param>
        /// <returns>True if read is successful, false otherwise</returns>
        public bool Init(string regKeyName)
        {
            // EllerenException initialization
            EllerenException eEllerenException
              = new EllerenException(sClassName + FileResourceCtrl.METHOD_NAME_INIT);

            // Default return value setting
            bool bRet = false;

            // Any failure leaves apFolder and apResFile unchanged. After a first-time failure they
            // remain null and the method returns false.
            try
            {
                // EllerenException Log output to NT event log (Information)
                eEllerenException.NtLogOut(1,
                    FileResourceCtrl.METHOD_ENTRY_LOG);

                // Read from registry
                // If the registry key name is not specified
                if (regKeyName == null)
                {
                    // A null key name selects the default firmware-update key. An empty string is
                    // not replaced and is passed on as it is.
                    regKeyName = AbComConst.REG_KEY_ROOT + AbComConst.REG_KEY_DEF_FWUP;
                }

                // Resource information acquisition
                StringBuilder rsBuilder = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
                // The install folder is read from HKEY_LOCAL_MACHINE. Every other folder is formed
                // by appending a fixed name to this value, so the separators come from the
                // DIR_NAME_* constants, not from here.
                if (NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE,
                                          regKeyName,
                                          AbComConst.REG_KEY_INSTALLDIR,
                                          rsBuilder)
                    != AbComConst.NT_SUCCESS)
                {
                    // EllerenException set parameters
                    eEllerenException.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                              FileResourceCtrl.ERRMSG_REG_READ_ERR
                                              + regKeyName
                                              + FileResourceCtrl.ERRMSG_DETAIL_SUFFIX);

                    // EllerenException Exception throw
                    throw eEllerenException;
                }

                // Array creation > Folder name storage setting
                apFolder = new string[] { rsBuilder.ToString(),                              // Installation folder
                                          rsBuilder.ToString() + FileResourceCtrl.DIR_NAME_ENV,          // Web browser environment folder
                                          rsBuilder.ToString() + FileResourceCtrl.DIR_NAME_LOCLZ,        // Localization resource folder
                                          rsBuilder.ToString() + FileResourceCtrl.DIR_NAME_LOCAL,       // Firmware download folder
                                          rsBuilder.ToString() + FileResourceCtrl.DIR_NAME_IMG,         // Image resource folder
                                          rsBuilder.ToString() + FileResourceCtrl.DIR_NAME_BIN,         // Module
                                          rsBuilder.ToString() + FileResourceCtrl.DIR_NAME_SAVE,        // Save data folder
                                          rsBuilder.ToString() + FileResourceCtrl.DIR_NAME_ERR,         // Error information resource folder
                                          rsBuilder.ToString() + FileResourceCtrl.DIR_NAME_TMP,         // Temporary memory folder
                                          rsBuilder.ToString() + FileResourceCtrl.DIR_NAME_UNDO         // Undo data folder
                                        };

                // Array creation> Resource file suffix storage setting
                apResFile = new string[] { FileResourceCtrl.RES_FILE_SUFFIX_DEFAULT,
                                           FileResourceCtrl.RES_FILE_SUFFIX_PRIMARY,
                                           FileResourceCtrl.RES_FILE_SUFFIX_SECONDARY,
                                           FileResourceCtrl.RES_FILE_SUFFIX_TERTIARY,
                                           FileResourceCtrl.RES_FILE_SUFFIX_QUATERNARY
                                         };

                // Set the return value to true (successful completion)
                bRet = true;
            }
            catch (EllerenException e)
            {
                // EllerenException Log output to NT event log (Error)
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                // EllerenException Log output to NT event log (Error)
                eEllerenException.SetParameter(e.Message);
                // Unexpected errors also show a dialog to the user. Registry read failures take
                // the EllerenException branch above and are only logged.
                eEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                // Module end log output
                eEllerenException.NtLogOut(1,
                    FileResourceCtrl.METHOD_EXIT_LOG);
            }

            // Return
            return bRet;
        }

        /// <remarks>
        /// Obtain folder name and pathname
        /// </remarks>
        /// <param name="folderid">Folder ID</param>
        /// <value>Folder name with full path</value>
        public string GetFolderNamePath(FolderID folderid)
        {
            // Return
            return apFolder[(int)folderid];
        }

        /// <remarks>
        /// Obtain the resource file name with pathname
        /// </remarks>
        /// <param name="filenameKey">Resource file identification key</param>
        /// <value>Resource file name with full path</value>
        public string GetResFileNamePath(string filenameKey)
        {
            // Resource file search and return the full path
            return SearchResFileFullPath(filenameKey);
        }

        /// <remarks>
        /// Acquisition of resource file full path
        /// </remarks>
        /// <param name="filenameKey">Resource file identification key</param>
        /// <value>Resource file name with full path</value>
        private string SearchResFileFullPath(string filenameKey)
        {
            // Default return value setting
            string sResPath = null;

            // Extension match
            if (string.Compare(filenameKey, 0, FILE_NAME_LICENSE, 0, FILE_NAME_LICENSE.Length) == 0)
            {
                // Resource file name
                sResPath = GetResFilePath(FolderID.fdEnv, FileSuffixKind.Secondary, filenameKey);
            }
            else if (string.Compare(filenameKey, 0, FILE_NAME_IMG_RESTART1, 0, FILE_NAME_IMG_RESTART1.Length) == 0)
            {
                // Resource file name
                sResPath = GetResFilePath(FolderID.fdImage, FileSuffixKind.Tertiary, filenameKey);
            }
            else if (string.Compare(filenameKey, 0, FILE_NAME_IMG_RESTART2, 0, FILE_NAME_IMG_RESTART2.Length) == 0)
            {
                // Resource file name
                sResPath = GetResFilePath(FolderID.fdImage, FileSuffixKind.Tertiary, filenameKey);
            }
            else if (string.Compare(filenameKey, 0, FILE_NAME_IMG_CONFIRMUPDATE, 0, FILE_NAME_IMG_CONFIRMUPDATE.Length) == 0)
            {
                // Resource file name
                sResPath = GetResFilePath(FolderID.fdImage, FileSuffixKind.Tertiary, filenameKey);
            }
            else if (string.Compare(filenameKey, 0, FILE_NAME_ERRORINFO_RESTART1, 0, FILE_NAME_ERRORINFO_RESTART1.Length) == 0)
            {
                // Resource file name
                sResPath = GetResFilePath(FolderID.fdErrorInfo, FileSuffixKind.Quaternary, filenameKey);
            }
            else if (string.Compare(filenameKey, 0, FILE_NAME_ERRORINFO_CONFIRMUPDATE, 0, FILE_NAME_ERRORINFO_CONFIRMUPDATE.Length) == 0)
            {
                // Resource file name
                sResPath = GetResFilePath(FolderID.fdErrorInfo, FileSuffixKind.Quaternary, filenameKey);
            }
            else if (string.Compare(filenameKey, 0, FILE_NAME_ERRORINFO_RESTART2, 0, FILE_NAME_ERRORINFO_RESTART2.Length) == 0)
            {
                // Resource file name
                sResPath = GetResFilePath(FolderID.fdErrorInfo, FileSuffixKind.Quaternary, filenameKey);
            }
            else if (string.Compare(filenameKey, 0, FILE_NAME_IMG_SWITCH, 0, FILE_NAME_IMG_SWITCH.Length) == 0)
            {
                // Resource file name
                sResPath = GetResFilePath(FolderID.fdImage, FileSuffixKind.Tertiary, filenameKey);
            }

            // Return
            return sResPath;
        }

        /// <remarks>
        /// Resource file retrieval
        /// </remarks>
        /// <param name="folderid">Folder ID</param>
        /// <param name="fileid">Resource file suffix type</param>
        /// <param name="filename">File name</param>
        /// <value>Resource file name with full path</value>
        private string GetResFilePath(FolderID folderid, FileSuffixKind fileid, string filename)
        {
            // Default return value setting
            string sResPath = null;

            // Folder name
            string sFolder = apFolder[(int)folderid];
            // File suffix
            string sResFile = apResFile[(int)fileid];
            // Current module language folder ID
            string sLocaleID = ActionInfoFirmware.Instance.LocaleID;

            // EllerenException initialization
            EllerenException eEllerenException
              = new EllerenException(sClassName + FileResourceCtrl.METHOD_GET_RESFILE_PATH);

            // Both catch blocks log and then fall through with sResPath still null. Neither a
            // missing file nor an unexpected error reaches the caller as an exception.
            try
            {
                // EllerenException Log output to NT event log (Information)
                eEllerenException.NtLogOut(1,
                    FileResourceCtrl.METHOD_ENTRY_LOG);

                // Check if the resource file for the requested localization language exists
                string sPath = sFolder
                                  + FileResourceCtrl.DIR_SEPARATOR
                                  + filename
                                  + FileResourceCtrl.RES_FILE_ID_SEPARATOR
                                  + sLocaleID
                                  + sResFile;
                // Lookup order is fixed: first the file tagged with the current language ID, then
                // the plain name, then the name with the alternative separator. The first path
                // that exists wins, so a language-specific file always shadows the generic one. If
                // none exists, the last path tried, with the alternative separator, is the one
                // written to the error log.
                if (System.IO.File.Exists(sPath) == false)
                {
                    // Check if the resource file without language ID exists
                    sPath = sFolder
                              + FileResourceCtrl.DIR_SEPARATOR
                              + filename
                              + sResFile;

                    // Second attempt: the name with no language ID. It is used when no file exists
                    // for the current locale, or when the locale ID is empty or unmatched.
                    if (System.IO.File.Exists(sPath) == false)
                    {
                        // Check if the resource file with the alternative separator exists
                        sPath = sFolder
                                  + FileResourceCtrl.DIR_SEPARATOR
                                  + filename
                                  + FileResourceCtrl.RES_FILE_ALT_SEPARATOR
                                  + sResFile;
                        // Last fallback. If this path is also missing, the method logs the failure
                        // and returns null instead of throwing, so every caller must check for
                        // null.
                        if (System.IO.File.Exists(sPath) == false)
                        {
                            // EllerenException set parameters
                            eEllerenException.SetParameter(EllerenException.OUT_MODE_ERROUT,
                                                FileResourceCtrl.RES_FILE_NONE_ERR + sPath + FileResourceCtrl.ERRMSG_DETAIL_SUFFIX);

                            // EllerenException Exception throw
                            throw eEllerenException;
                        }
                    }
                }

                // Resource file path and return the full name
                sResPath = sPath;
            }
            catch (EllerenException e)
            {
                // EllerenException Log output to NT event log (Error)
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                // EllerenException Log output to NT event log (Error)
                eEllerenException.SetParameter(e.Message);
                // This branch is reached only by exceptions other than EllerenException, and it shows
                // a dialog as well as logging. A missing file goes through the EllerenException
                // branch, which only logs.
                eEllerenException.NtErrOutWithDialog();
            }
            finally
            {
                // Module end log output
                eEllerenException.NtLogOut(1,
                    FileResourceCtrl.METHOD_EXIT_LOG);
            }

            // Returns null when no candidate file exists or when any error occurred while building
            // or checking the paths.
            return sResPath;
        }
        #endregion

        #endregion
    }
}
