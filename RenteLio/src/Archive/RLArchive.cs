/*
 * Packs a folder tree into a zip archive and unpacks one into a folder, using the java.io and
 * java.util.zip stream classes. The public static methods forward to ArchiveHelper, and the
 * two-argument UnCompress_rlarp calls the three-argument overload with a name it then ignores.
 * Both operations log a start message and an end message through an EllerenException and report
 * failures through it rather than throwing. They return true only when the whole loop finishes.
 * Streams are closed in finally, and each per-file stream is set to null after closing so that
 * finally does not close it a second time.
 */
using System;
using System.IO;
using java.io;
using java.util.zip;
using RenteLio.EllerenExcept;
using RenteLio.Properties;


namespace RenteLio.Archive
{
    public class RLArchive
    {
        public RLArchive()
        {
        }

        public static bool UnCompress_rlarp(string rlarpFile, string saveFolder)
        {
            return ArchiveHelper.UnCompressDefault(rlarpFile, saveFolder);
        }


        /// <summary>
        /// unCompressName receives the file-name part of the last non-directory entry written, or
        /// null if the archive has none; on failure it is left as it was.
        /// </summary>
        public static bool UnCompress_rlarp(string rlarpFile, string saveFolder, ref string unCompressName)
        {
            return ArchiveHelper.UnCompressWithName(rlarpFile, saveFolder, ref unCompressName);
        }


        public static bool Compress_rlarp(string rlarpFile, string compressFolder)
        {
            return ArchiveHelper.Compress(rlarpFile, compressFolder);
        }

        /// <summary>
        /// Each small wrapper here forwards to one System.IO, Uri or string call, taking object
        /// parameters and casting them back.
        /// </summary>
        internal class ArchiveHelper
        {
            public ArchiveHelper()
            {
            }


            internal static string GetFileName(string path)
            {
                return System.IO.Path.GetFileName(path);
            }


            internal static string GetDirectoryName(string path)
            {
                return System.IO.Path.GetDirectoryName(path);
            }


            internal static string CombinePath(string folder, string subPath)
            {
                return System.IO.Path.Combine(folder, subPath);
            }


            internal static object CreateDirectory(string path)
            {
                return System.IO.Directory.CreateDirectory(path);
            }


            internal static string CombineOutputPath(string folder, string fileName)
            {
                return System.IO.Path.Combine(folder, fileName);
            }


            internal static string GetUnCompressErrorMessage(object exception)
            {
                return ((System.Exception)exception).Message;
            }


            internal static string[] GetFiles(string folder, string pattern, System.IO.SearchOption option)
            {
                return System.IO.Directory.GetFiles(folder, pattern, option);
            }


            internal static string Concat(string first, string second)
            {
                return first + second;
            }


            internal static object MakeRelativeUri(object baseUri, object targetUri)
            {
                return ((System.Uri)baseUri).MakeRelativeUri((System.Uri)targetUri);
            }


            internal static string UriToString(object uri)
            {
                return uri.ToString();
            }


            internal static string ReplaceText(object text, string oldValue, string newValue)
            {
                return ((string)text).Replace(oldValue, newValue);
            }


            internal static string GetCompressErrorMessage(object exception)
            {
                return ((System.Exception)exception).Message;
            }


            /// <summary>
            /// Throws IOException unless the full path of path starts with the full path of folder
            /// plus a trailing separator, compared ignoring case; a null or empty folder means the
            /// current directory. For example, folder "out" under C:\w becomes C:\w\out\, so an
            /// entry "..\x.txt" that resolves to C:\w\x.txt is rejected. The added separator also
            /// rejects a sibling such as C:\w\out2\a.
            /// </summary>
            private static void EnsureInsideFolder(string folder, string path)
            {
                string basePath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder);
                if (!basePath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    basePath += System.IO.Path.DirectorySeparatorChar;
                string fullPath = System.IO.Path.GetFullPath(path);
                if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                    throw new System.IO.IOException("Archive entry lies outside the target folder: " + path);
            }


            internal static bool UnCompressDefault(string rlarpFile, string saveFolder)
            {
                string unCompressName = null;
                return RLArchive.UnCompress_rlarp(rlarpFile, saveFolder, ref unCompressName);
            }


            internal static bool UnCompressWithName(string rlarpFile, string saveFolder, ref string unCompressName)
            {
                bool result = false;
                java.io.FileInputStream fileInput = null;
                ZipInputStream zipInput = null;
                java.io.FileOutputStream fileOutput = null;
                string fileName = null;

                EllerenException ellerenException = new EllerenException(g.mg());
                try
                {
                    ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lj());
                    fileInput = new java.io.FileInputStream(rlarpFile);
                    zipInput = new ZipInputStream(fileInput);
                    ZipEntry entry;
                    // getNextEntry returns null after the last entry. Directory entries are
                    // skipped because each file's folders are created from its own path.
                    while ((entry = zipInput.getNextEntry()) != null)
                    {
                        if (!entry.isDirectory())
                        {
                            fileName = GetFileName(entry.getName());

                            // Keeps the entry's subfolder: entry "doc/a.txt" with saveFolder
                            // "C:\o" gives folder C:\o\doc and output C:\o\doc\a.txt.
                            string entryFolder = CombinePath(saveFolder, GetDirectoryName(entry.getName()));
                            string outputPath = CombineOutputPath(entryFolder, fileName);
                            // The check runs before that entry's folder or file is created, and a
                            // rejection goes to the general catch, which ends the whole extraction
                            // with false.
                            EnsureInsideFolder(saveFolder, outputPath);

                            CreateDirectory(entryFolder);

                            fileOutput = new java.io.FileOutputStream(outputPath);

                            sbyte[] buffer = new sbyte[8192];
                            int readLength;

                            // Stops at the end of the current entry, where read returns -1, so
                            // each file receives only its own entry's bytes.
                            while ((readLength = zipInput.read(buffer, 0, buffer.Length)) > 0)
                            {
                                fileOutput.write(buffer, 0, readLength);
                            }

                            fileOutput.close();
                            fileOutput = null;
                        }
                    }
                    unCompressName = fileName;
                    result = true;
                }
                catch (EllerenException ellerenError)
                {
                    ellerenError.NtOutwithMode();
                }
                catch (Exception error)
                {
                    ellerenException.SetParameter(GetUnCompressErrorMessage((object)error));
                    ellerenException.NtErrOutWithDialog();
                }
                finally
                {
                    // Closes in reverse order of opening; the end log line is written whether or
                    // not the run succeeded.
                    if (fileOutput != null)
                        fileOutput.close();
                    if (zipInput != null)
                        zipInput.close();
                    if (fileInput != null)
                        fileInput.close();
                    ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lk());
                }

                return result;
            }


            internal static bool Compress(string rlarpFile, string compressFolder)
            {
                bool result = false;
                string baseFolder = null;

                java.io.FileOutputStream fileOutput = null;
                ZipOutputStream zipOutput = null;
                java.io.FileInputStream fileInput = null;

                EllerenException ellerenException = new EllerenException(g.mc());
                try
                {
                    ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lj());
                    // Collects matching files from every subfolder using the pattern from g.md();
                    // an empty result still writes an archive with no entries and returns true.
                    string[] files = GetFiles(compressFolder, g.md(), SearchOption.AllDirectories);

                    fileOutput = new java.io.FileOutputStream(rlarpFile);
                    zipOutput = new ZipOutputStream(fileOutput);

                    // Each entry name is computed relative to this string, which the loop turns
                    // into a URI.
                    baseFolder = Concat(compressFolder, g.me());

                    foreach (string file in files)
                    {
                        Uri baseUri = new Uri(baseFolder);
                        Uri fileUri = new Uri(file);
                        string entryName = UriToString(MakeRelativeUri((object)baseUri, (object)fileUri));

                        // Every occurrence of the g.me() text in the name is replaced with the
                        // g.mf() text before the entry is created.
                        entryName = ReplaceText((object)entryName, g.me(), g.mf());

                        ZipEntry entry = new ZipEntry(entryName);
                        // Deflate compression; with this method ZipOutputStream computes each
                        // entry's size and CRC itself, so none are set here.
                        entry.setMethod(ZipOutputStream.DEFLATED);

                        zipOutput.putNextEntry(entry);
                        fileInput = new java.io.FileInputStream(file);

                        sbyte[] buffer = new sbyte[8192];
                        int readLength;

                        while ((readLength = fileInput.read(buffer, 0, buffer.Length)) > 0)
                        {
                            zipOutput.write(buffer, 0, readLength);
                        }

                        // Closing the file and then the entry completes this entry before the next
                        // putNextEntry.
                        fileInput.close();
                        fileInput = null;
                        zipOutput.closeEntry();
                    }
                    // If an error happens partway through, false is returned, and whatever was
                    // already written to rlarpFile stays on disk once finally closes the streams.
                    result = true;
                }
                catch (EllerenException ellerenError)
                {
                    ellerenError.NtOutwithMode();
                }
                catch (Exception error)
                {
                    ellerenException.SetParameter(GetCompressErrorMessage((object)error));
                    ellerenException.NtErrOutWithDialog();
                }
                finally
                {
                    if (fileInput != null)
                        fileInput.close();
                    if (zipOutput != null)
                        zipOutput.close();
                    if (fileOutput != null)
                        fileOutput.close();
                    ellerenException.NtLogOut((int)ComConst.AbComConst.ERORLOGID.I_DEFAULTLOG, g.lk());
                }

                return result;
            }
        }
    }
}
