/*
 * Stand-in for the java.util.zip classes of the Java-compatibility runtime that RLArchive was
 * built against (no package registry serves that runtime). Only the members RLArchive calls are
 * here; they hand on to System.IO.Compression.ZipArchive over the java.io stand-in's file stream.
 */
using System;
using System.IO;
using System.IO.Compression;
using java.io;

namespace java.util.zip
{
    /// <summary>
    /// One entry of a zip archive, named with '/' separators; a name ending in '/' is a folder.
    /// </summary>
    public class ZipEntry
    {
        private string name;
        private int method = ZipOutputStream.DEFLATED;

        public ZipEntry(string name)
        {
            this.name = name;
        }

        public string getName()
        {
            return name;
        }

        public bool isDirectory()
        {
            return name.EndsWith("/");
        }

        public void setMethod(int method)
        {
            this.method = method;
        }

        internal int getMethod()
        {
            return method;
        }
    }

    /// <summary>
    /// Reads the entries of a zip file one after the other.
    /// </summary>
    public class ZipInputStream
    {
        private ZipArchive archive;
        private int index;
        private Stream current;

        public ZipInputStream(FileInputStream input)
        {
            archive = new ZipArchive(input.stream, ZipArchiveMode.Read, true);
        }

        /// <summary>
        /// Moves to the next entry; returns null after the last one.
        /// </summary>
        public ZipEntry getNextEntry()
        {
            closeCurrent();
            if (index >= archive.Entries.Count)
            {
                return null;
            }
            ZipArchiveEntry entry = archive.Entries[index++];
            current = entry.Open();
            return new ZipEntry(entry.FullName);
        }

        /// <summary>
        /// Reads from the current entry; returns -1 at the end of the entry.
        /// </summary>
        public int read(sbyte[] b, int off, int len)
        {
            int count = current == null ? 0 : current.Read((byte[])(Array)b, off, len);
            return count > 0 ? count : -1;
        }

        public void close()
        {
            closeCurrent();
            archive.Dispose();
        }

        private void closeCurrent()
        {
            if (current != null)
            {
                current.Close();
                current = null;
            }
        }
    }

    /// <summary>
    /// Writes entries into a new zip file one after the other.
    /// </summary>
    public class ZipOutputStream
    {
        public const int STORED = 0;
        public const int DEFLATED = 8;

        private ZipArchive archive;
        private Stream current;

        public ZipOutputStream(FileOutputStream output)
        {
            archive = new ZipArchive(output.stream, ZipArchiveMode.Create, true);
        }

        public void putNextEntry(ZipEntry entry)
        {
            closeEntry();
            CompressionLevel level = entry.getMethod() == DEFLATED ? CompressionLevel.Optimal : CompressionLevel.NoCompression;
            current = archive.CreateEntry(entry.getName(), level).Open();
        }

        public void write(sbyte[] b, int off, int len)
        {
            current.Write((byte[])(Array)b, off, len);
        }

        public void closeEntry()
        {
            if (current != null)
            {
                current.Close();
                current = null;
            }
        }

        /// <summary>
        /// Closes the last entry and writes the archive's central directory.
        /// </summary>
        public void close()
        {
            closeEntry();
            archive.Dispose();
        }
    }
}
