/*
 * Stand-in for the java.io classes of the Java-compatibility runtime that RLArchive was built
 * against (no package registry serves that runtime). Only the members RLArchive calls are here;
 * they hand on to System.IO.FileStream.
 */
using System;
using System.IO;

namespace java.io
{
    /// <summary>
    /// Reads a file as a stream of bytes.
    /// </summary>
    public class FileInputStream
    {
        internal Stream stream;

        public FileInputStream(string name)
        {
            stream = new FileStream(name, FileMode.Open, FileAccess.Read);
        }

        /// <summary>
        /// Reads up to len bytes into b at off; returns -1 at the end of the file.
        /// </summary>
        public int read(sbyte[] b, int off, int len)
        {
            int count = stream.Read((byte[])(Array)b, off, len);
            return count > 0 ? count : -1;
        }

        public void close()
        {
            stream.Close();
        }
    }

    /// <summary>
    /// Writes a file as a stream of bytes; an existing file is overwritten.
    /// </summary>
    public class FileOutputStream
    {
        internal Stream stream;

        public FileOutputStream(string name)
        {
            stream = new FileStream(name, FileMode.Create, FileAccess.Write);
        }

        public void write(sbyte[] b, int off, int len)
        {
            stream.Write((byte[])(Array)b, off, len);
        }

        public void close()
        {
            stream.Close();
        }
    }
}
