using System;
using System.IO;
using System.Text;
using System.Security.Principal;
using System.Threading;

using RenteLio.ComConst;
using RenteLio.Initialize;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;

namespace RenteLio.RegFile
{
    /// <summary>
    /// RegFile Access
    /// </summary>
    public class RegFileAccess
    {
        /// <summary>
        /// Holds the module name prefixed to every error raised by this class.
        /// </summary>
        private string csNoMan;
        private string csNoPrc;

        /// <summary>
        /// The constructor caches the module name once; every exception object built below prefixes
        /// its message with it.
        /// </summary>
        public RegFileAccess()
        {
            this.csNoMan = XmlParam.v.hm();
        }

        /// <summary>
        /// Administrator verification
        /// </summary>
        /// <returns>true =Administrator false =Users</returns>

        public bool IsAdmin()
        {
            // Starts false, so if the principal check throws, the caller gets false and takes
            // the file path.
            bool bRes = false;

            // One exception object per call carries the method's name, so its log and error dialog
            // both name this method.
            EllerenException EBx = new EllerenException(this.csNoMan + XmlParam.v.hl());

            try
            {
                // The cast throws InvalidCastException when the thread principal is not a
                // WindowsPrincipal; that lands in the general catch, shows a dialog and leaves the
                // result false.
                WindowsPrincipal oCleaPrinAgent = (WindowsPrincipal)Thread.CurrentPrincipal;

                if (oCleaPrinAgent.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    bRes = true;
                }
                else
                {
                    bRes = false;
                }
            }
            catch (EllerenException DeEx)
            {
                DeEx.NtOutwithMode();
            }
            catch (Exception Ex)
            {
                EBx.SetParameter(Ex.Message);
                EBx.NtErrOutWithDialog();
            }
            finally
            {
                // Runs even after an error, so every call writes its end log line.
                EBx.NtLogOut(1, XmlParam.v.hd());
            }
            return (bRes);

        }

        /// <summary>
        /// One character string reading of the specified entry.
        /// </summary>
        /// <param name="iCheck">Administrator authority verification
        /// mode. 1=Only check the OS.Others=Check</param>
        /// <param name="iKeyID">File existence flag,1=Check the file
        /// existence.0=Do not check the file existence.</param>
        /// <param name="wsKey">Storage section character string</param>
        /// <param name="wsEntry">ENTRY character string</param>
        /// <param name="wsInputEntry">Structure where acquired
        /// ENTRY column string</param>
        /// <returns>Function result</returns>
        public int GetSzEntry(int iCheck, int iKeyID,
                              string wsKey, string wsEntry, out string wsInputEntry)
        {
            int iRes = ComConst.AbComConst.NT_FAILED;
            string wsFileEntry;
            int iChk;
            EllerenException EBx =
                new EllerenException(this.csNoMan + XmlParam.v.hk());
            // Stays null unless a read succeeds, so callers must test the result before using it.
            wsInputEntry = null;

            // The registry call writes into this buffer, whose capacity is the maximum key size.
            StringBuilder sb =
                new StringBuilder(ComConst.AbComConst.REG_MAX_KEY_SIZE);
            try
            {
                // NtLogOut Start
                EBx.NtLogOut(1, XmlParam.v.hb());

                // Administrator authority verification mode
                iChk = iCheck;         // check only OS
                // Only the check-on mode asks the OS for the role; any other iCheck value is used
                // as the decided mode, so a caller can force the registry or the file path.
                if (iCheck == ComConst.AbComConst.RLP_ADMIN_CHECK_ON)
                {
                    // Check
                    if (this.IsAdmin() == true)
                    {
                        iChk = ComConst.AbComConst.RLP_ADMIN_CHECK_ADMIN;
                                     // confirm Administrator
                    }
                    else
                    {
                        iChk = ComConst.AbComConst.RLP_ADMIN_CHECK_USERS;
                                     // confirm Users
                    }
                }

                // Administrators use the registry; anyone else reads a one-line file whose name
                // comes from the key and entry.
                if (iChk == ComConst.AbComConst.RLP_ADMIN_CHECK_ADMIN)
                {
                    // Resistration editor line character string reading of the
                    // specified storage section.
                    iRes = NtComDllCtrl.GetSzEntry(iKeyID, wsKey,
                                                   wsEntry, sb);
                    if (iRes == ComConst.AbComConst.NT_SUCCESS)
                    {
                        wsInputEntry = sb.ToString();
                    }
                }
                else if (this.Read1Line(this.GetRegFileName(wsKey, wsEntry),
                                        out wsFileEntry) == true)
                {
                    // 1 line reading from the file
                    wsInputEntry = wsFileEntry;
                    // A file that exists but is empty still counts as success, with wsInputEntry
                    // left null.
                    iRes = ComConst.AbComConst.NT_SUCCESS;
                }
            }
            catch (EllerenException DeEx)
            {
                DeEx.NtOutwithMode();
            }
            catch (Exception Ex)
            {
                EBx.SetParameter(Ex.Message);
                EBx.NtErrOutWithDialog();
            }
            finally
            {
                // NtLogOut End
                EBx.NtLogOut(1, XmlParam.v.hd());
            }

            // Errors are reported inside and never rethrown; the caller sees only NT_FAILED.
            return (iRes);
        }

        /// <summary>
        /// One character string write of specified entry.
        /// </summary>
        /// <param name="iCheck">Administrator authority verification
        /// mode. 1=Only check the OS.Others=Check</param>
        /// <param name="iKeyID">File existence flag,1=Check the file
        /// existence.0=Do not check the file existence.</param>
        /// <param name="wsKey">Storage section character string</param>
        /// <param name="wsEntry">ENTRY character string</param>
        /// <param name="wsOutputEntry">Writing ENTRY column
        /// character string which want to write</param>
        /// <returns>Function result</returns>
        public int SetSzEntry(int iCheck, int iKeyID,
                              string wsKey, string wsEntry, string wsOutputEntry)
        {
            int iRes = ComConst.AbComConst.NT_FAILED;
            int iChk;
            EllerenException EBx =
                new EllerenException(this.csNoMan + XmlParam.v.hj());

            try
            {
                // NtLogOut Start
                EBx.NtLogOut(1, XmlParam.v.hb());

                // Administrator authority verification mode
                iChk = iCheck;         // check only OS
                if (iCheck == ComConst.AbComConst.RLP_ADMIN_CHECK_ON)
                {
                    // Check
                    if (this.IsAdmin() == true)
                    {
                        iChk = ComConst.AbComConst.RLP_ADMIN_CHECK_ADMIN;
                                     // confirm Administrator
                    }
                    else
                    {
                        iChk = ComConst.AbComConst.RLP_ADMIN_CHECK_USERS;
                                     // confirm Users
                    }
                }

                // The file path writes the value as a single line, replacing any earlier content.
                if (iChk == ComConst.AbComConst.RLP_ADMIN_CHECK_ADMIN)
                {
                    // Resistration editor line character string write of the
                    // specified storage section.
                    iRes = NtComDllCtrl.SetSzEntry(iKeyID, wsKey,
                                                   wsEntry, wsOutputEntry);
                }
                else if (this.Write1Line(this.GetRegFileName(wsKey, wsEntry),
                                         wsOutputEntry) == true)
                {
                    // 1 line write from the file
                    iRes = ComConst.AbComConst.NT_SUCCESS;
                }
            }
            catch (EllerenException DeEx)
            {
                DeEx.NtOutwithMode();
            }
            catch (Exception Ex)
            {
                EBx.SetParameter(Ex.Message);
                EBx.NtErrOutWithDialog();
            }
            finally
            {
                // NtLogOut End
                EBx.NtLogOut(1, XmlParam.v.hd());
            }

            return (iRes);
        }

        /// <summary>
        /// One value reading of the specified entry.
        /// </summary>
        /// <param name="iCheck">Administrator authority verification
        /// mode. 1=Only check the OS.Others=Check</param>
        /// <param name="iKeyID">File existence flag,1=Check the file
        /// existence.0=Do not check the file existence.</param>
        /// <param name="wsKey">Storage section character string</param>
        /// <param name="wsEntry">ENTRY character string</param>
        /// <param name="dwInputEntry">Structure where acquired
        /// ENTRY column one value</param>
        /// <returns>Function result</returns>
        public int GetDWordEntry(int iCheck, int iKeyID,
                                 string wsKey, string wsEntry, out uint dwInputEntry)
        {
            int iRes = ComConst.AbComConst.NT_FAILED;
            string wsFileEntry;
            int iChk;
            EllerenException EBx =
                new EllerenException(this.csNoMan + XmlParam.v.hi());
            // Stays 0 on failure, so a stored 0 and a failed read can only be told apart by the
            // result.
            dwInputEntry = 0;

            try
            {
                // NtLogOut Start
                EBx.NtLogOut(1, XmlParam.v.hb());

                // Administrator authority verification mode
                iChk = iCheck;         // check only OS
                if (iCheck == ComConst.AbComConst.RLP_ADMIN_CHECK_ON)
                {
                    // Check
                    if (this.IsAdmin() == true)
                    {
                        iChk = ComConst.AbComConst.RLP_ADMIN_CHECK_ADMIN;
                                     // confirm Administrator
                    }
                    else
                    {
                        iChk = ComConst.AbComConst.RLP_ADMIN_CHECK_USERS;
                                     // confirm Users
                    }
                }

                // Same routing as the string read: registry for administrators, file otherwise.
                if (iChk == ComConst.AbComConst.RLP_ADMIN_CHECK_ADMIN)
                {
                    // Resistration editor one value reading of the
                    // specified storage section.
                    iRes = NtComDllCtrl.GetDWordEntry(iKeyID, wsKey,
                                                      wsEntry, ref dwInputEntry);
                }
                else if (this.Read1Line(this.GetRegFileName(wsKey, wsEntry),
                                        out wsFileEntry) == true)
                {
                    // 1 line reading from the file
                    dwInputEntry = uint.Parse(wsFileEntry);
                    // uint.Parse runs before success is set, so a missing, empty, negative or
                    // non-numeric line throws, shows the error dialog and returns NT_FAILED.
                    iRes = ComConst.AbComConst.NT_SUCCESS;
                }
            }
            catch (EllerenException DeEx)
            {
                DeEx.NtOutwithMode();
            }
            catch (Exception Ex)
            {
                EBx.SetParameter(Ex.Message);
                EBx.NtErrOutWithDialog();
            }
            finally
            {
                // NtLogOut End
                EBx.NtLogOut(1, XmlParam.v.hd());
            }

            return (iRes);
        }

        /// <summary>
        /// One value write of specified entry.
        /// </summary>
        /// <param name="iCheck">Administrator authority verification
        /// mode. 1=Only check the OS.Others=Check</param>
        /// <param name="iKeyID">File existence flag,1=Check the file
        /// existence.0=Do not check the file existence.</param>
        /// <param name="wsKey">Storage section character string</param>
        /// <param name="wsEntry">ENTRY character string</param>
        /// <param name="dwOutputEntry">Writing ENTRY column one
        /// value which want to write</param>
        /// <returns>Function result</returns>
        public int SetDWordEntry(int iCheck, int iKeyID,
                                 string wsKey, string wsEntry, uint dwOutputEntry)
        {
            int iRes = ComConst.AbComConst.NT_FAILED;
            int iChk;
            EllerenException EBx =
                new EllerenException(this.csNoMan + XmlParam.v.hg());

            try
            {
                // NtLogOut Start
                EBx.NtLogOut(1, XmlParam.v.hb());

                // Administrator authority verification mode
                iChk = iCheck;         // check only OS
                if (iCheck == ComConst.AbComConst.RLP_ADMIN_CHECK_ON)
                {
                    // Check
                    if (this.IsAdmin() == true)
                    {
                        iChk = ComConst.AbComConst.RLP_ADMIN_CHECK_ADMIN;
                                     // confirm Administrator
                    }
                    else
                    {
                        iChk = ComConst.AbComConst.RLP_ADMIN_CHECK_USERS;
                                     // confirm Users
                    }
                }

                if (iChk == ComConst.AbComConst.RLP_ADMIN_CHECK_ADMIN)
                {
                    // Resistration editor one value write of the specified
                    // storage section
                    iRes = NtComDllCtrl.SetDWordEntry(iKeyID, wsKey,
                                                      wsEntry, dwOutputEntry);
                }
                else if (this.Write1Line(this.GetRegFileName(wsKey, wsEntry),
                                         dwOutputEntry.ToString()) == true)
                {
                    // 1 line write from the file
                    iRes = ComConst.AbComConst.NT_SUCCESS;
                }
            }
            catch (EllerenException DeEx)
            {
                DeEx.NtOutwithMode();
            }
            catch (Exception Ex)
            {
                EBx.SetParameter(Ex.Message);
                EBx.NtErrOutWithDialog();
            }
            finally
            {
                // NtLogOut End
                EBx.NtLogOut(1, XmlParam.v.hd());
            }

            return (iRes);
        }

        /// <summary>
        /// Confirm existence of specified entry.
        /// </summary>
        /// <param name="iCheck">Administrator authority verification
        /// mode. 1=Only check the OS.Others=Check</param>
        /// <param name="iKeyID">File existence flag,1=Check the file
        /// existence.0=Do not check the file existence.</param>
        /// <param name="wsKey">Storage section character string</param>
        /// <param name="wsEntry">ENTRY character string</param>
        /// <returns>Function result</returns>
        public bool IsExistEntry(int iCheck, int iKeyID,
                                 string wsKey, string wsEntry)
        {
            // Starts false, so if the check throws, the entry is reported as missing.
            bool bRes = false;
            int iChk;
            EllerenException EBx =
                new EllerenException(this.csNoMan + XmlParam.v.hg());

            try
            {
                // NtLogOut Start
                EBx.NtLogOut(1, XmlParam.v.hb());

                // Administrator authority verification mode
                iChk = iCheck;         // check only OS
                if (iCheck == ComConst.AbComConst.RLP_ADMIN_CHECK_ON)
                {
                    // Check
                    if (this.IsAdmin() == true)
                    {
                        iChk = ComConst.AbComConst.RLP_ADMIN_CHECK_ADMIN;
                                     // confirm Administrator
                    }
                    else
                    {
                        iChk = ComConst.AbComConst.RLP_ADMIN_CHECK_USERS;
                                     // confirm Users
                    }
                }

                // The file path only tests whether the file exists, not whether it holds a line.
                if (iChk == ComConst.AbComConst.RLP_ADMIN_CHECK_ADMIN)
                {
                    // Confirm existence of specified entry of registration
                            // editor
                    bRes = NtComDllCtrl.IsExistEntry(iKeyID, wsKey, wsEntry);
                }
                else
                {
                    // Confirm file existence
                    bRes = File.Exists(this.GetRegFileName(wsKey, wsEntry));
                }
            }
            catch (EllerenException DeEx)
            {
                DeEx.NtOutwithMode();
            }
            catch (Exception Ex)
            {
                EBx.SetParameter(Ex.Message);
                EBx.NtErrOutWithDialog();
            }
            finally
            {
                // NtLogOut End
                EBx.NtLogOut(1, XmlParam.v.hd());
            }

            return (bRes);
        }

        /// <summary>
        /// Entry deletion.
        /// </summary>
        /// <param name="iCheck">Administrator authority verification
        /// mode. 1=Only check the OS.Others=Check</param>
        /// <param name="iKeyID">File existence flag,1=Check the file
        /// existence.0=Do not check the file existence.</param>
        /// <param name="wsKey">Storage section character string</param>
        /// <param name="wsEntry">ENTRY character string</param>
        /// <returns>Function result</returns>
        public int DelEntry(int iCheck, int iKeyID,
                            string wsKey, string wsEntry)
        {
            int iRes = ComConst.AbComConst.NT_FAILED;
            int iChk;
            EllerenException EBx =
                new EllerenException(this.csNoMan + XmlParam.v.hf());

            try
            {
                // NtLogOut Start
                EBx.NtLogOut(1, XmlParam.v.hb());

                // Administrator authority verification mode
                iChk = iCheck;         // check only OS
                if (iCheck == ComConst.AbComConst.RLP_ADMIN_CHECK_ON)
                {
                    // Check
                    if (this.IsAdmin() == true)
                    {
                        iChk = ComConst.AbComConst.RLP_ADMIN_CHECK_ADMIN;
                                     // confirm Administrator
                    }
                    else
                    {
                        iChk = ComConst.AbComConst.RLP_ADMIN_CHECK_USERS;
                                     // confirm Users
                    }
                }

                if (iChk == ComConst.AbComConst.RLP_ADMIN_CHECK_ADMIN)
                {
                    // Deletion of the specified entry of registration editor
                    iRes = NtComDllCtrl.DelEntry(iKeyID, wsKey, wsEntry);
                }
                else
                {
                    // Deletion of the file
                    File.Delete(this.GetRegFileName(wsKey, wsEntry));
                    // File.Delete does not throw when the file is already gone, so deleting a
                    // missing entry still succeeds.
                    iRes = ComConst.AbComConst.NT_SUCCESS;
                }
            }
            catch (EllerenException DeEx)
            {
                DeEx.NtOutwithMode();
            }
            catch (Exception Ex)
            {
                EBx.SetParameter(Ex.Message);
                EBx.NtErrOutWithDialog();
            }
            finally
            {
                // NtLogOut End
                EBx.NtLogOut(1, XmlParam.v.hd());
            }

            return (iRes);
        }

        /// <summary>
        /// Specified file 1 line reading
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="dataLine">Structure pointer where got 1 line character
        /// string</param>
        /// <returns>Function result</returns>
        public bool Read1Line(string filePath, out string dataLine)
        {
            // False only when the file is missing or reading fails; an empty file returns true
            // with a null line.
            bool bRes = false;
            string sOneLine;
            byte[] utfBits;
            EllerenException EBx =
                new EllerenException(this.csNoMan + XmlParam.v.he());
            dataLine = null;

            try
            {
                // NtLogOut Start
                EBx.NtLogOut(1, XmlParam.v.hb());

                // Decision that argument is normal is performed.
                if (File.Exists(filePath) == true)
                {
                    // Read the first line of the file.
                    StreamReader oStream = new StreamReader(filePath,
                                                        Encoding.GetEncoding(XmlParam.v.hc()));
                    // Only the first line is kept; anything after it is ignored.
                    sOneLine = oStream.ReadLine();
                    // If ReadLine throws, this Close is skipped and the reader stays open until
                    // collected.
                    oStream.Close();

                    if (sOneLine != null)
                    {
                        // Round-tripping through UTF-8 yields the same text.
                        utfBits = Encoding.UTF8.GetBytes(sOneLine);
                        dataLine = Encoding.UTF8.GetString(utfBits);
                    }
                    else
                    {
                        dataLine = null;
                    }

                    bRes = true;
                }
            }
            catch (EllerenException DeEx)
            {
                DeEx.NtOutwithMode();
            }
            catch (Exception Ex)
            {
                EBx.SetParameter(Ex.Message);
                EBx.NtErrOutWithDialog();
            }
            finally
            {
                // NtLogOut End
                EBx.NtLogOut(1, XmlParam.v.hd());
            }

            return (bRes);
        }

        /// <summary>
        /// 1 line write to specified file.
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <param name="dataLine">Character string which want to write
        /// </param>
        /// <returns>Function result</returns>
        public bool Write1Line(string filePath, string dataLine)
        {
            bool bRes = false;
            byte[] shiftJisBits;
            string sShiftJisbyte;
            EllerenException EBx =
                new EllerenException(this.csNoMan + XmlParam.v.ha());

            try
            {
                // NtLogOut Start
                EBx.NtLogOut(1, XmlParam.v.hb());

                // A null value writes nothing, yet still returns true, and any existing file keeps
                // its old content.
                if (dataLine != null)
                {
                    // Encode to the file encoding
                    shiftJisBits = Encoding.GetEncoding(XmlParam.v.hc()).GetBytes(dataLine);
                    // Round-trips the text through the file encoding, so characters it cannot
                    // encode are replaced before writing.
                    sShiftJisbyte = Encoding.GetEncoding(XmlParam.v.hc()).GetString(shiftJisBits);

                    // Preparation of output file
                    StreamWriter oStream = new StreamWriter(filePath, false,
                                                         Encoding.GetEncoding(XmlParam.v.hc()));

                    oStream.WriteLine(sShiftJisbyte);
                    oStream.Close();
                }

                bRes = true;
            }
            catch (EllerenException DeEx)
            {
                DeEx.NtOutwithMode();
            }
            catch (Exception Ex)
            {
                EBx.SetParameter(Ex.Message);
                EBx.NtErrOutWithDialog();
            }
            finally
            {
                // NtLogOut End
                EBx.NtLogOut(1, XmlParam.v.hd());
            }

            return (bRes);
        }

        /// <summary>
        /// I target storage section and file name designated from
        /// key name ,entry name acquires.
        /// </summary>
        /// <param name="wsKey">key name ,section name</param>
        /// <param name="wsEntry">entry name</param>
        /// <returns>Storage file name</returns>
        public string GetRegFileName(string wsKey, string wsEntry)
        {
            string wsRegFileName = null;
            int iKeyL;
            int iProductsNameL;

            // Keys must equal the root key or start with it; a shorter key makes Substring throw.
            if (wsKey.Equals(ComConst.AbComConst.REG_KEY_ROOT))
            {
                // Root key
                wsRegFileName = string.Format(XmlParam.v.gy(),
                    InitData.Instance.GaltenexProductsPath, wsEntry);
            }
            else
            {
                // Length of character string of standard is calculated.
                iKeyL = ComConst.AbComConst.REG_KEY_ROOT.Length;

                // Character string length of REG file name when it removes key
                // name of standard is calculated
                iProductsNameL = wsKey.Length - ComConst.AbComConst.REG_KEY_ROOT.Length;

                // Starting with path name of Products, $Root is removed.
                wsRegFileName = string.Format(XmlParam.v.gz(),
                    InitData.Instance.GaltenexProductsPath, wsKey.Substring(iKeyL, iProductsNameL), wsEntry);
            }

            return (wsRegFileName);

        }

    }
}
