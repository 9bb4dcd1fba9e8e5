// Stand-in for ZipStorer: creates a zip file and adds files to it, with only the members SupportInfo calls.
// The work is handed on to System.IO.Compression.ZipArchive, which cannot store comments of the entries;
// the comment of the archive is appended to its end record.
using System.Text;

namespace System.IO.Compression
{
    public class ZipStorer : IDisposable
    {
        public enum Compression
        {
            Deflate
        }

        readonly FileStream file;
        readonly ZipArchive archive;
        readonly string comment;

        ZipStorer(string filename, string comment)
        {
            file = new FileStream(filename, FileMode.Create);
            archive = new ZipArchive(file, ZipArchiveMode.Create, true);
            this.comment = comment;
        }

        public static ZipStorer Create(string filename, string comment)
        {
            return new ZipStorer(filename, comment);
        }

        public void AddFile(Compression method, string pathname, string filenameInZip, string comment)
        {
            using (Stream source = File.OpenRead(pathname))
            using (Stream entry = archive.CreateEntry(filenameInZip, CompressionLevel.Optimal).Open())
            {
                source.CopyTo(entry);
            }
        }

        public void Dispose()
        {
            archive.Dispose();
            // The end record closes with the length of the archive comment (0); the comment follows it.
            byte[] text = Encoding.UTF8.GetBytes(comment ?? "");
            file.Seek(-2, SeekOrigin.End);
            file.Write(new[] { (byte)text.Length, (byte)(text.Length >> 8) }, 0, 2);
            file.Write(text, 0, text.Length);
            file.Dispose();
        }
    }
}
