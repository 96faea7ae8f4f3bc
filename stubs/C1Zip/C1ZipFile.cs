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
        /// The password that encrypted entries are read with and new entries are encrypted with.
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
            return new ZipFile(_fileName) { Password = Password };
        }

        internal void Write(string entryName, IStaticDataSource data, bool compress)
        {
            using (var zip = File.Exists(_fileName) ? new ZipFile(_fileName) : ZipFile.Create(_fileName))
            {
                zip.Password = Password;
                zip.BeginUpdate();
                zip.Add(data, entryName, compress ? CompressionMethod.Deflated : CompressionMethod.Stored);
                zip.CommitUpdate();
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

        private class EntryWriter : MemoryStream, IStaticDataSource
        {
            private readonly C1ZipFile _owner;
            private readonly string _entryName;
            private readonly bool _compress;

            public EntryWriter(C1ZipFile owner, string entryName, bool compress)
            {
                _owner = owner;
                _entryName = entryName;
                _compress = compress;
            }

            public Stream GetSource()
            {
                return new MemoryStream(ToArray());
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    _owner.Write(_entryName, this, _compress);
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
