/*
 * Holds one shared instance that, after Init reads an install folder from the local-machine
 * registry, keeps ten folder paths built from that folder and five file extensions. Callers either
 * fetch a folder by FolderID or pass a reference name to GetResFileNamePath. ResolveFileName maps
 * that name by prefix to a folder and extension. BuildFilePath then probes up to three candidate
 * files and returns the first that exists. Init must succeed before either lookup, because both
 * index the arrays it fills. Failures are logged or shown through the exception object and reach
 * callers only as false or null, never as thrown exceptions.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace TelriVik.Firmware
{
    //--------------------------------------
    //画面共通リソース情報管理クラス（FW用）
    //--------------------------------------
    public class FileResourceCtrl
    {
        /// <summary>
        /// Name prefixes that ResolveFileName matches against, each read once from the string table
        /// when the class is first used; condition classes append a code to them to build full
        /// reference names.
        /// </summary>
        public static string FILE_NAME_LICENSE = (string)FirmwareUpdate.StringTable.GetText178();
        public static string FILE_NAME_IMG_SWITCH = (string)FirmwareUpdate.StringTable.GetText179();
        public static string FILE_NAME_IMG_RESTART1 = (string)FirmwareUpdate.StringTable.GetText180();
        public static string FILE_NAME_IMG_RESTART2 = (string)FirmwareUpdate.StringTable.GetText181();
        public static string FILE_NAME_IMG_CONFIRMUPDATE = (string)FirmwareUpdate.StringTable.GetText182();
        public static string FILE_NAME_IMG_INITIALIZE = (string)FirmwareUpdate.StringTable.GetText183();
        public static string FILE_NAME_ERRORINFO_RESTART1 = (string)FirmwareUpdate.StringTable.GetText184();
        public static string FILE_NAME_ERRORINFO_CONFIRMUPDATE = (string)FirmwareUpdate.StringTable.GetText185();
        public static string FILE_NAME_ERRORINFO_RESTART2 = (string)FirmwareUpdate.StringTable.GetText186();
        /// <summary>
        /// Prefix for the context text of every exception object this class creates, read once in
        /// the private constructor.
        /// </summary>
        private string localString;
        /// <summary>
        /// Filled by Init; index i holds the folder for FolderID value i, with index 0 the install
        /// root itself and the rest the root plus a suffix appended with nothing inserted between.
        /// </summary>
        private string[] folderPaths;
        /// <summary>
        /// Filled by Init; index i holds the extension for FileExtension value i.
        /// </summary>
        private string[] extensions;

        /// <summary>
        /// Created on the first read of Instance and then shared for the rest of the process; the
        /// getter takes no lock.
        /// </summary>
        private static FileResourceCtrl instance = null;

        /// <summary>
        /// The numeric values 0 to 9 index folderPaths directly, so adding or reordering members
        /// means changing the array built in Init to match.
        /// </summary>
        public enum FolderID
        {
            fdInstall,
            fdEnv,
            fdLocalize,
            fdDownload,
            fdImage,
            fdBin,
            fdSave,
            fdErrorInfo,
            fdTmp,
            fdUndo
        }

        /// <summary>
        /// The numeric values 0 to 4 index extensions directly, so the array in Init must follow
        /// this order.
        /// </summary>
        private enum FileExtension
        {
            exTxt,
            exXml,
            exRtf,
            exPng,
            exhtm
        }

        private FileResourceCtrl()
        {
            this.localString = (string)FirmwareUpdate.StringTable.GetText207();
        }

        public static FileResourceCtrl Instance
        {
            get
            {
                if (instance == null)
                    instance = new FileResourceCtrl();
                return instance;
            }
        }

        /// <summary>
        /// Returns true only when the registry read succeeds and both arrays are built; a null key
        /// falls back to the default key, and on failure the error is reported and the method
        /// returns false.
        /// </summary>
        public bool Init(string regKeyName)
        {
            bool iIsSuccess = false;

            RenteLio.EllerenExcept.EllerenException excErr = new RenteLio.EllerenExcept.EllerenException(this.localString + (string)FirmwareUpdate.StringTable.GetText191());
            try
            {
                //処理開始ログ
                excErr.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment006());

                if (regKeyName == null)
                    regKeyName = RenteLio.ComConst.AbComConst.REG_KEY_ROOT + RenteLio.ComConst.AbComConst.REG_KEY_DEF_FWUP;

                //インストールフォルダをレジストリから取得
                StringBuilder strFolder = new StringBuilder(RenteLio.ComConst.AbComConst.REG_MAX_KEY_SIZE);
                // The install folder is read into a buffer sized REG_MAX_KEY_SIZE; any status
                // other than NT_SUCCESS sets error-output mode and throws, so the first catch
                // below reports it and the arrays are left unassigned.
                if (RenteLio.NtComDll.NtComDllCtrl.GetSzEntry(RenteLio.ComConst.AbComConst.REG_LOCAL_MACHINE, regKeyName, RenteLio.ComConst.AbComConst.REG_KEY_INSTALLDIR, strFolder) != RenteLio.ComConst.AbComConst.NT_SUCCESS)
                {
                    excErr.SetParameter(RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, (string)FirmwareUpdate.StringTable.GetText192() + regKeyName + (string)FirmwareUpdate.StringTable.GetText190());

                    throw excErr;
                }
                //傘下フォルダ名
                folderPaths = new string[10]
                    {
                        strFolder.ToString(),
                        strFolder.ToString() + (string)FirmwareUpdate.StringTable.GetText193(),
                        strFolder.ToString() + (string)FirmwareUpdate.StringTable.GetText194(),
                        strFolder.ToString() + (string)FirmwareUpdate.StringTable.GetText195(),
                        strFolder.ToString() + (string)FirmwareUpdate.StringTable.GetText196(),
                        strFolder.ToString() + (string)FirmwareUpdate.StringTable.GetText197(),
                        strFolder.ToString() + (string)FirmwareUpdate.StringTable.GetText198(),
                        strFolder.ToString() + (string)FirmwareUpdate.StringTable.GetText199(),
                        strFolder.ToString() + (string)FirmwareUpdate.StringTable.GetText200(),
                        strFolder.ToString() + (string)FirmwareUpdate.StringTable.GetText201()
                    };
                // Extensions are stored as read, and BuildFilePath appends them directly after the
                // name.
                extensions = new string[5]
                    {
                        (string)FirmwareUpdate.StringTable.GetText202(),
                        (string)FirmwareUpdate.StringTable.GetText203(),
                        (string)FirmwareUpdate.StringTable.GetText204(),
                        (string)FirmwareUpdate.StringTable.GetText205(),
                        (string)FirmwareUpdate.StringTable.GetText206()
                    };

                iIsSuccess = true;
            }
            catch (RenteLio.EllerenExcept.EllerenException e)
            {
                // Exceptions thrown inside the try carry their own output mode, so they are
                // reported as configured rather than through the dialog path below.
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                // Any other exception is wrapped with its message and shown in an error dialog.
                excErr.SetParameter(e.Message);
                excErr.NtErrOutWithDialog();
            }
            finally
            {
                // Runs on success and failure alike, so every start log entry gets a matching end
                // entry.
                excErr.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment015());
            }

            return iIsSuccess;
        }

        public string GetFolderNamePath(FolderID folderid)
        {
            // No range or null check: calling before a successful Init, or with a value outside
            // the enum, makes the array access throw.
            return this.folderPaths[(int)folderid];
        }

        public string GetResFileNamePath(string filenameKey)
        {
            // Returns a full path, or null if the name matches no known prefix or no candidate
            // file exists.
            return ResolveFileName(filenameKey);
        }

        /// <summary>
        /// バイナリ参照名称からローカルのファイルパスを返す
        /// </summary>
        private string ResolveFileName(string binReferName)
        {
            string retStr = null;

            // String.Compare with a length compares only that many leading characters, so each
            // branch is a prefix test. For example, FILE_NAME_ERRORINFO_RESTART1 followed by a
            // condition code takes the error-info branch and keeps its full text for
            // BuildFilePath. The first matching branch wins, so branch order matters when prefixes
            // overlap.
            if (String.Compare(binReferName, 0, FILE_NAME_LICENSE, 0, FILE_NAME_LICENSE.Length) == 0)
            {
                retStr = BuildFilePath(FolderID.fdEnv, FileExtension.exRtf, binReferName);
            }
            else if (String.Compare(binReferName, 0, FILE_NAME_IMG_RESTART1, 0, FILE_NAME_IMG_RESTART1.Length) == 0)
            {
                retStr = BuildFilePath(FolderID.fdImage, FileExtension.exPng, binReferName);
            }
            else if (String.Compare(binReferName, 0, FILE_NAME_IMG_RESTART2, 0, FILE_NAME_IMG_RESTART2.Length) == 0)
            {
                retStr = BuildFilePath(FolderID.fdImage, FileExtension.exPng, binReferName);
            }
            else if (String.Compare(binReferName, 0, FILE_NAME_IMG_CONFIRMUPDATE, 0, FILE_NAME_IMG_CONFIRMUPDATE.Length) == 0)
            {
                retStr = BuildFilePath(FolderID.fdImage, FileExtension.exPng, binReferName);
            }
            else if (String.Compare(binReferName, 0, FILE_NAME_ERRORINFO_RESTART1, 0, FILE_NAME_ERRORINFO_RESTART1.Length) == 0)
            {
                retStr = BuildFilePath(FolderID.fdErrorInfo, FileExtension.exhtm, binReferName);
            }
            else if (String.Compare(binReferName, 0, FILE_NAME_ERRORINFO_CONFIRMUPDATE, 0, FILE_NAME_ERRORINFO_CONFIRMUPDATE.Length) == 0)
            {
                retStr = BuildFilePath(FolderID.fdErrorInfo, FileExtension.exhtm, binReferName);
            }
            else if (String.Compare(binReferName, 0, FILE_NAME_ERRORINFO_RESTART2, 0, FILE_NAME_ERRORINFO_RESTART2.Length) == 0)
            {
                retStr = BuildFilePath(FolderID.fdErrorInfo, FileExtension.exhtm, binReferName);
            }
            else if (String.Compare(binReferName, 0, FILE_NAME_IMG_SWITCH, 0, FILE_NAME_IMG_SWITCH.Length) == 0)
            {
                retStr = BuildFilePath(FolderID.fdImage, FileExtension.exPng, binReferName);
            }
            else if (String.Compare(binReferName, 0, FILE_NAME_IMG_INITIALIZE, 0, FILE_NAME_IMG_INITIALIZE.Length) == 0)
            {
                retStr = BuildFilePath(FolderID.fdImage, FileExtension.exPng, binReferName);
            }

            return retStr;
        }

        /// <summary>
        /// Tries up to three files in the chosen folder and returns the first that exists, or null
        /// after reporting the last path tried.
        /// </summary>
        private string BuildFilePath(FolderID folderid, FileExtension extension, string binReferName)
        {
            string absoluteFilePath = null; //戻しパス用
            string retStr = null;
            string folderPath = this.folderPaths[(int)folderid];
            string extensionStr = this.extensions[(int)extension];
            // The locale comes from the firmware action-info instance and is read again on every
            // call.
            string fwLocalString = TelriVik.Firmware.ActionInfoFirmware.Instance.LocaleID;

            RenteLio.EllerenExcept.EllerenException excErr = new RenteLio.EllerenExcept.EllerenException(this.localString + (string)FirmwareUpdate.StringTable.GetText187());

            try
            {
                //処理開始ログ
                excErr.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment006());

                // With name N, locale L and extension E, the three attempts are
                // folder+segment+N+segment+L+E, then folder+segment+N+E, then
                // folder+segment+N+suffix+E.
                absoluteFilePath = folderPath + (string)FirmwareUpdate.StringTable.DecodeSegment062() + binReferName + (string)FirmwareUpdate.StringTable.DecodeSegment063() + fwLocalString + extensionStr;

                // File.Exists also returns false for a path it cannot check, such as one it lacks
                // permission for, so such files fall through to the next candidate.
                if (!System.IO.File.Exists(absoluteFilePath))
                {
                    //ロケール付のファイルが無い場合はロケールなしのパス
                    absoluteFilePath = folderPath + (string)FirmwareUpdate.StringTable.DecodeSegment062() + binReferName + extensionStr;

                    if (!System.IO.File.Exists(absoluteFilePath))
                    {
                        // The last attempt inserts a fixed string-table suffix between the name
                        // and the extension.
                        absoluteFilePath = folderPath + (string)FirmwareUpdate.StringTable.DecodeSegment062() + binReferName + (string)FirmwareUpdate.StringTable.GetText188() + extensionStr;

                        if (!System.IO.File.Exists(absoluteFilePath))
                        {
                            //対象ファイルは無かった
                            excErr.SetParameter(RenteLio.EllerenExcept.EllerenException.OUT_MODE_ERROUT, (string)FirmwareUpdate.StringTable.GetText189() + absoluteFilePath + (string)FirmwareUpdate.StringTable.GetText190());
                            // The message names only this third path; the first two candidates are
                            // not reported.
                            throw excErr;
                        }
                    }
                }
                retStr = absoluteFilePath;

            }
            catch (RenteLio.EllerenExcept.EllerenException e)
            {
                e.NtOutwithMode();
            }
            catch (Exception e)
            {
                excErr.SetParameter(e.Message);
                excErr.NtErrOutWithDialog();
            }
            finally
            {
                excErr.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment015());
            }

            // Null whenever the search failed or any exception was caught, so callers must check
            // for it.
            return retStr;
        }
    }
}
