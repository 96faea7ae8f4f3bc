// Stand-in for the C1.C1Zip zip library, which is not available here. It offers only the members
// that ZentaLix calls and hands the zip work, passwords included, to SharpZipLib.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace C1.C1Zip
{
    /// <summary>
    /// A zip file on disk. The file is opened for each operation, so nothing is held open.
    /// </summary>
    public class C1ZipFile
    {
        private readonly string _fileName;

        /// <summary>
        /// Opens the zip file, or starts a new empty one where there is no file. A new file is
        /// written when its first entry is.
        /// </summary>
        public C1ZipFile(string fileName)
        {
            _fileName = fileName;
            Entries = new C1ZipEntryCollection(this);
        }

        /// <summary>
        /// The password that encrypted entries are read with.
        /// </summary>
        public string Password { get; set; }

        public C1ZipEntryCollection Entries { get; private set; }

        public static bool IsZipFile(string fileName)
        {
            try
            {
                using (new ZipFile(fileName))
                {
                    return true;
                }
            }
            catch (ZipException)
            {
                return false;
            }
        }

        internal ZipFile Open()
        {
            var zip = new ZipFile(_fileName);
            if (!string.IsNullOrEmpty(Password))
            {
                zip.Password = Password;
            }
            return zip;
        }

        internal void Write(string entryName, byte[] data, bool compress)
        {
            using (var zip = File.Exists(_fileName) ? new ZipFile(_fileName) : ZipFile.Create(_fileName))
            {
                zip.BeginUpdate();
                zip.Add(new DataSource(data), entryName, compress ? CompressionMethod.Deflated : CompressionMethod.Stored);
                zip.CommitUpdate();
            }
        }

        private class DataSource : IStaticDataSource
        {
            private readonly byte[] _data;

            public DataSource(byte[] data)
            {
                _data = data;
            }

            public Stream GetSource()
            {
                return new MemoryStream(_data);
            }
        }
    }

    public class C1ZipEntryCollection : IEnumerable<C1ZipEntry>
    {
        private readonly C1ZipFile _owner;

        internal C1ZipEntryCollection(C1ZipFile owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Returns a stream whose content becomes the named entry, replacing one of the same name,
        /// when the stream is closed.
        /// </summary>
        public Stream OpenWriter(string entryName, bool compress)
        {
            return new EntryWriter(_owner, entryName, compress);
        }

        public IEnumerator<C1ZipEntry> GetEnumerator()
        {
            var entries = new List<C1ZipEntry>();
            using (var zip = _owner.Open())
            {
                foreach (ZipEntry entry in zip)
                {
                    if (entry.IsFile)
                    {
                        entries.Add(new C1ZipEntry(_owner, entry.Name, entry.IsCrypted));
                    }
                }
            }
            return entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private class EntryWriter : MemoryStream
        {
            private readonly C1ZipFile _owner;
            private readonly string _entryName;
            private readonly bool _compress;
            private bool _written;

            public EntryWriter(C1ZipFile owner, string entryName, bool compress)
            {
                _owner = owner;
                _entryName = entryName;
                _compress = compress;
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing && !_written)
                {
                    _written = true;
                    _owner.Write(_entryName, ToArray(), _compress);
                }
                base.Dispose(disposing);
            }
        }
    }

    public class C1ZipEntry
    {
        private readonly C1ZipFile _owner;

        internal C1ZipEntry(C1ZipFile owner, string fileName, bool isEncrypted)
        {
            _owner = owner;
            FileName = fileName;
            IsEncrypted = isEncrypted;
        }

        public string FileName { get; private set; }

        public bool IsEncrypted { get; private set; }

        /// <summary>
        /// Returns the entry's content, decrypted with the zip file's password.
        /// </summary>
        public Stream OpenReader()
        {
            using (var zip = _owner.Open())
            using (var input = zip.GetInputStream(zip.GetEntry(FileName)))
            {
                var data = new MemoryStream();
                input.CopyTo(data);
                data.Position = 0;
                return data;
            }
        }
    }
}
