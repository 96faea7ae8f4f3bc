/*
 * Edits a dictionary stored as a zip archive of named text entries: a "rules" entry kept as plain
 * text, plus ".words" entries holding word lists. Opening a file loads those entries into the
 * in-memory _entries map, expanding each stored line of a stem and its suffixes into one word per
 * line. The list box picks an entry and the multiline text box edits its text, while the list box
 * Tag names the entry currently shown. Every path that changes the selection or saves first writes
 * the text box back into _entries under that name. Saving renames any existing file to a backup,
 * then writes a fresh archive in which each word list has invalid lines dropped, case variants
 * merged, words sorted and shared prefixes folded into suffixes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using C1.C1Zip;
using System.IO;
using System.Linq.Expressions;
using ZentaLix.Properties;

namespace ZentaLix
{
    /// <summary>
    /// Main editor window; the only state outside the controls is the four fields below, and the
    /// dirty flag decides whether New, Open and closing ask to save first.
    /// </summary>
    public class Form1 : Form
    {
        /// <summary>
        /// Placeholder text given to each newly added word list and to the "main.words" entry of a
        /// new dictionary.
        /// </summary>
        private const string NEW_WORDLIST = "word1\r\nword2\r\nword3";

        /// <summary>
        /// Path chosen through New or Open; Save writes here, and the Save and Add buttons stay
        /// disabled while it is empty.
        /// </summary>
        private string _fileName     = String.Empty;
        /// <summary>
        /// Taken from the password dialog when a file loads, cleared by New, and assigned to the
        /// archive on every save.
        /// </summary>
        private string _password     = String.Empty;
        /// <summary>
        /// Maps entry names inside the archive ("rules" or names ending in ".words") to the text
        /// shown in the editor, with one word per line for word lists.
        /// </summary>
        private Dictionary<string, string> _entries = new Dictionary<string, string>();
        /// <summary>
        /// Set by any edit of the text box and by adding, removing or renaming lists; cleared only
        /// when a file opens or a save succeeds.
        /// </summary>
        private bool _dirty;

        public Form1()
        {
            InitializeComponent();
        }

        private void _listEntries_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loading the new entry into the text box fires TextChanged, which sets _dirty; the
            // saved value is restored at the end, so merely switching lists never counts as an
            // edit.
            bool dirty = _dirty;

            string lastEntry = _listEntries.Tag as string;
            if (lastEntry != null && _entries != null && _entries.ContainsKey(lastEntry))
            {
                _entries[lastEntry] = _txtWords.Text;
            }
            // Remember which entry is now on screen, so the next selection change or save knows
            // where the edited text belongs.
            _listEntries.Tag = _listEntries.Text;

            if (_entries != null && _entries.ContainsKey(_listEntries.Text))
            {
                _txtWords.Clear();
                _txtWords.Text = _entries[_listEntries.Text];
            }
            else
            {
                _txtWords.Clear();
            }
            _dirty = dirty;
        }

        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Edits to the shown list are stored back first, because Add and Rename rebuild the
            // list box, which would drop them.
            string lastEntry = _listEntries.Tag as string;
            if (lastEntry != null && _entries.ContainsKey(lastEntry))
            {
                _entries[lastEntry] = _txtWords.Text;
            }

            if (e.ClickedItem == _btnOpen)
            {
                OpenDictionary();
            }
            else if (e.ClickedItem == _btnSave)
            {
                // A successful save reloads the file, so the editor shows the normalized, sorted
                // lists that were written rather than the raw edits, and the dirty flag is
                // cleared.
                if (SaveDictionary(_fileName))
                {
                    OpenDictionary(_fileName);
                }
            }
            else if (e.ClickedItem == _btnNew)
            {
                NewDictionary();
            }
            else if (e.ClickedItem == _btnAddWordlist)
            {
                string name = NewListName();

                // The list box is rebuilt and its first item selected, then the selection moves to
                // the new list; because the Tag was reset, the placeholder text is not written
                // into any entry by those selection changes.
                _entries[name] = NEW_WORDLIST;
                UpdateWordLists();
                _listEntries.SelectedItem = name;
                _dirty = true;
            }
            else if (e.ClickedItem == _btnRemoveWordlist)
            {
                string wordList = _listEntries.Text;
                if (_entries.ContainsKey(wordList))
                {
                    string caption = "Remove Wordlist";
                    string msg = String.Format("Are you sure you want to remove the selected list '{0}'?", wordList);

                    if (MessageBox.Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        _entries.Remove(wordList);
                        UpdateWordLists();
                        _dirty = true;
                    }
                }
            }
            else if (e.ClickedItem == _btnRenameWordlist)
            {
                string wordList = _listEntries.Text;
                if (_entries.ContainsKey(wordList))
                {
                    // The entry's text is moved to the new key and the old key is removed, so the
                    // list keeps its content; a name already in use is refused instead of
                    // overwriting another list.
                    using (var dlg = new NewNameDialog())
                    {
                        dlg.WordlistName = wordList;
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            string newName = dlg.WordlistName;
                            if (newName != wordList)
                            {
                                if (_entries.ContainsKey(newName))
                                {
                                    MessageBox.Show("This name is already in use, please try a different one.");
                                }
                                else
                                {
                                    var text = _entries[wordList];
                                    _entries.Remove(wordList);
                                    _entries[newName] = text;
                                    UpdateWordLists();
                                    // Setting the list box Text selects the item with the matching
                                    // name, which fires SelectedIndexChanged and loads the renamed
                                    // entry.
                                    _listEntries.Text = newName;
                                    _dirty = true;
                                }
                            }
                        }
                    }
                }
            }
            else if (e.ClickedItem == _btnPassword)
            {
            }

            // Button states are recomputed after every click: Save and Add need a file name, while
            // Remove and Rename need a selected list.
            _btnSave.Enabled = _btnPassword.Enabled = !String.IsNullOrEmpty(_fileName);
            _btnAddWordlist.Enabled  = _btnSave.Enabled;
            _btnRemoveWordlist.Enabled = _btnRenameWordlist.Enabled = _listEntries.SelectedIndex > -1;
        }

        /// <summary>
        /// Returns "main.words" if that name is free; otherwise it tries list1.words, list2.words
        /// and so on. For example, with main.words and list1.words taken, the result is
        /// "list2.words".
        /// </summary>
        private string NewListName()
        {
            string name = "main.words";
            if (_entries.ContainsKey(name))
            {
                for (int i = 1; /*forever*/ ; i++)
                {
                    name = String.Format("list{0}.words", i);
                    if (!_entries.ContainsKey(name))
                    {
                        return name;
                    }
                }
            }
            return name;
        }

        private void _txtWords_TextChanged(object sender, EventArgs e)
        {
            _dirty = true;
            _lblLines.Text = String.Empty;
            // A word count is shown only for ".words" entries; for "rules" the status label is
            // left blank.
            if (!String.IsNullOrEmpty(_listEntries.Text) && _listEntries.Text.EndsWith(".words", StringComparison.InvariantCultureIgnoreCase))
            {
                int count = _txtWords.Lines.Length;
                // A trailing newline leaves an empty last line that is not a word. For example,
                // "a\r\nb\r\n" gives three Lines with the last one empty, so the label reads "2
                // words".
                if (count > 0 && _txtWords.Lines[count - 1].Length == 0)
                {
                    count--;
                }
                _lblLines.Text = String.Format("{0:#,##0} words", count);
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancelling the prompt, or choosing Yes when the save then fails, keeps the window
            // open.
            if (!OkToDiscardChanges())
            {
                e.Cancel = true;
            }

            base.OnClosing(e);
        }

        private void _txtSearch_TextChanged(object sender, EventArgs e)
        {
            string search = _txtSearch.Text;
            if (search.Length > 0)
            {
                // Prefixing both strings with "\n" limits matches to the start of a line, and the
                // found index lines up with the original text. For example, in "apple\r\nbanana"
                // the search "ban" matches "\nban" at 7 of the prefixed string, and "banana"
                // starts at index 7 of the text.
                int pos = ("\n" + _txtWords.Text).IndexOf("\n" + search, StringComparison.InvariantCultureIgnoreCase);
                if (pos > -1)
                {
                    _txtWords.Select(pos, search.Length);
                    _txtWords.ScrollToCaret();
                }
            }
        }

        private bool OkToDiscardChanges()
        {
            if (_dirty)
            {
                string msg = "The dictionary has been modified.\r\nDo you want to save the changes?";
                DialogResult rc = MessageBox.Show(msg, "Save Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (rc)
                {
                    case DialogResult.Yes:
                        // Yes counts as permission to continue only if the save succeeds; a save
                        // with no file name shows an error and returns false.
                        return SaveDictionary(_fileName);

                    case DialogResult.No:
                        return true;

                    case DialogResult.Cancel:
                        return false;
                }
            }
            return true;
        }

        public bool NewDictionary()
        {
            if (!OkToDiscardChanges())
            {
                return false;
            }

            using (var dlg = new SaveFileDialog())
            {
                // set up dialog
                dlg.Title = "New Dictionary";
                // The file name is chosen up front but nothing is written yet; the dictionary
                // exists only in memory until Save.
                dlg.FileName = "*.dct";
                dlg.DefaultExt = ".dct";

                // show dialog
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                // update file name
                _fileName = dlg.FileName;
                _lblFileName.Text = _fileName;
            }

            // create dictionary
            _entries.Clear();
            _password = String.Empty;
            // A new dictionary starts with a rules entry and one placeholder word list, and it is
            // marked dirty so that closing it prompts for a save.
            _entries["rules"] = "IgnorePrefix: l'\r\nIgnoreSuffix: 's";
            _entries["main.words"] = NEW_WORDLIST;
            UpdateWordLists();
            _dirty = true;
            return true;
        }

        public void OpenDictionary()
        {
            if (!OkToDiscardChanges())
            {
                return;
            }

            using (var dlg = new OpenFileDialog())
            {
                dlg.FileName = "*.dct";
                dlg.DefaultExt = ".dct";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    OpenDictionary(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// Loads into a local map first, so a failed or cancelled load leaves the current
        /// dictionary, file name and dirty state untouched.
        /// </summary>
        public bool OpenDictionary(string fileName)
        {
            Dictionary<string, string> entries = null;

            try
            {
                Cursor = Cursors.WaitCursor;
                entries = LoadDictionary(fileName);
            }
            catch (Exception x)
            {
                MessageBox.Show(String.Format("Cannot load dictionary from '{0}'.\r\n{1}", fileName, x.Message));
                return false;
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            if (entries == null)
            {
                // LoadDictionary returns null for a missing or non-zip file, a cancelled password
                // prompt, or an archive with no usable entries, so all of these show this message.
                MessageBox.Show("This file doesn't contain any entries.");
                return false;
            }

            _entries = entries;
            _fileName = fileName;
            _lblFileName.Text = String.Format("Loading {0}...", Path.GetFileName(fileName));
            // Forces the status strip to repaint before the list box is rebuilt on the UI thread;
            // otherwise the "Loading" text would not be shown.
            _statusStrip.Update();
            UpdateWordLists();
            _lblFileName.Text = fileName;
            // Cleared after UpdateWordLists, because clearing and refilling the text box there
            // sets _dirty through TextChanged.
            _dirty = false;
            return true;
        }

        private void UpdateWordLists()
        {
            _txtWords.Clear();
            // The Tag is nulled before the items are cleared, so the selection-change handler
            // fired by clearing has no entry to write the emptied text box into.
            _listEntries.Tag = null;
            _listEntries.Items.Clear();
            foreach (string key in _entries.Keys)
            {
                _listEntries.Items.Add(key);
            }
            if (_listEntries.Items.Count > 0)
            {
                _listEntries.SelectedIndex = 0;
            }
        }

        private Dictionary<string, string> LoadDictionary(string fileName)
        {
            // check that this is a dictionary file
            if (!File.Exists(fileName) || !C1ZipFile.IsZipFile(fileName))
            {
                return null;
            }
            C1ZipFile zip = new C1ZipFile(fileName);

            // check password
            string password = String.Empty;
            // Any encrypted entry triggers the password dialog, and the last password entered is
            // set on the archive before the entries are read; cancelling aborts the whole load.
            foreach (C1ZipEntry file in zip.Entries)
            {
                if (file.IsEncrypted)
                {
                    using (var dlg = new PasswordDialog())
                    {
                        if (dlg.ShowDialog(this) != DialogResult.OK)
                        {
                            return null;
                        }
                        password = zip.Password = dlg.Password;
                    }
                }
            }
            _btnPassword.Checked = !String.IsNullOrEmpty(password);

            // read entries
            int count = 0;
            Dictionary<string, string> entries = new Dictionary<string, string>();
            foreach (C1ZipEntry file in zip.Entries)
            {
                if (file.FileName.EndsWith(".words", StringComparison.InvariantCultureIgnoreCase))
                {
                    Stream stream = file.OpenReader();
                    StringBuilder sb = new StringBuilder();
                    using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                    {
                        string line = sr.ReadLine();
                        while (line != null)
                        {
                            // Each stored line is a stem followed by suffixes separated by spaces
                            // or tabs, and each suffix is expanded to stem plus suffix. For
                            // example, "run s ner" yields run, runs and runner on separate lines.
                            string[] parts = line.Split(new[] { '\t', ' ' });
                            sb.AppendLine(parts[0]);
                            count++;
                            for (int i = 1; i < parts.Length; i++)
                            {
                                sb.AppendLine(parts[0] + parts[i]);
                                count++;
                            }
                            line = sr.ReadLine();
                        }
                    }
                    entries[file.FileName] = sb.ToString();
                }
                // The rules entry is kept verbatim; archive entries that are neither ".words" nor
                // "rules" are not loaded and so are not written back by the next save.
                if (String.Compare(file.FileName, "rules", true) == 0)
                {
                    Stream stream = file.OpenReader();
                    using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
                    {
                        entries[file.FileName] = sr.ReadToEnd();
                    }
                }
            }
            Console.WriteLine("{0} words read", count);

            // The password is kept only when the file loads, so a failed open leaves the current
            // dictionary's password for its next save.
            if (entries.Count > 0)
            {
                _password = password;
            }

            // done
            return entries.Count > 0 ? entries : null;
        }

        public bool SaveDictionary(string fileName)
        {
            try
            {
                return SaveDictionaryInternal(fileName);
            }
            catch (Exception x)
            {
                ShowError(x.Message);
            }
            return false;
        }
        public bool SaveDictionaryInternal(string fileName)
        {
            // check
            if (_entries == null || _entries.Count == 0)
            {
                ShowError("Dictionary is empty.");
                return false;
            }
            if (String.IsNullOrEmpty(fileName))
            {
                ShowError("File name not specified.");
                return false;
            }
            if (File.Exists(fileName))
            {
                FileAttributes fa = File.GetAttributes(fileName);
                if ((fa & FileAttributes.ReadOnly) != 0)
                {
                    ShowError("Cannot save dictionary, file is read-only.");
                    return false;
                }
            }

            // update status
            _lblFileName.Text = String.Format("Saving {0}...", Path.GetFileName(fileName));
            _statusStrip.Update();

            // read user changes
            string lastEntry = _listEntries.Tag as string;
            if (lastEntry != null && _entries != null && _entries.ContainsKey(lastEntry))
            {
                _entries[lastEntry] = _txtWords.Text;
            }

            // backup old dictionary
            if (File.Exists(fileName))
            {
                // The existing file is renamed rather than copied, so the new archive is built
                // from scratch and only the entries currently in _entries are written.
                string backup = CreateBackupFileName(fileName);
                File.Move(fileName, backup);
            }

            // write dictionary
            C1ZipFile zip = new C1ZipFile(fileName);
            zip.Password = _password;
            foreach (string key in _entries.Keys)
            {
                using (Stream stream = zip.Entries.OpenWriter(key, true))
                {
                    StreamWriter sw = new StreamWriter(stream);
                    // Only the rules entry is written as typed; every other entry goes through
                    // SaveWordList, which rewrites it in the compressed stem-and-suffix form that
                    // LoadDictionary expands.
                    if (String.Compare(key, "rules", true) == 0)
                    {
                        sw.Write(_entries[key]);
                    }
                    else
                    {
                        SaveWordList(sw, _entries[key]);
                    }
                    sw.Flush();
                }
            }
            _dirty = false;
            return true;
        }

        void ShowError(string msg)
        {
            MessageBox.Show(msg, "ZentaLix", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Writes one word list in normalized form: it validates each line, keeps one spelling per
        /// lowercase key, sorts case-insensitively, then writes runs of words that extend the same
        /// stem on a single line.
        /// </summary>
        void SaveWordList(StreamWriter sw, string words)
        {
            // characters that create invalid entries
            var badChars = "* \t-,!$%^&*(){}[]:;<>?/\\".ToCharArray();

            // unique list of valid lowercase words
            Dictionary<string, string> dct = new Dictionary<string, string>();
            foreach (string w in words.Split(new[]{'\r', '\n'}))
            {
                string word = w.Trim();
                if (word.Length == 0)
                {
                    continue;
                }
                if (word.IndexOfAny(badChars) > -1)
                {
                    Console.WriteLine("discarding invalid entry '{0}'", word);
                    continue;
                }
                int pos = word.IndexOf('.');
                // A period is accepted only as the last character. For example, "etc." is kept and
                // "e.g" is discarded.
                if (pos > -1 && pos != word.Length - 1)
                {
                    Console.WriteLine("discarding invalid entry '{0}'", word);
                    continue;
                }
                word = word.Replace('`', '\'');

                // add word to dictionary
                var lower = word.ToLower();
                // Spellings that differ only in case are merged. A lowercase spelling always wins:
                // "Paris" then "paris" stores "paris", and "paris" then "Paris" keeps "paris". Two
                // different non-lowercase spellings become a capitalized form, so "NASA" then
                // "Nasa" stores "Nasa".
                if (!dct.ContainsKey(lower))
                {
                    dct[lower] = word;
                }
                else
                {
                    var cur = dct[lower];
                    if (cur != word && cur != lower)
                    {
                        if (word == lower)
                        {
                            dct[lower] = word;
                        }
                        else
                        {
                            word = char.ToUpper(word[0]) + lower.Substring(1);
                            dct[lower] = word;
                        }
                    }
                }
            }

            // sorted list of words
            List<string> list = new List<string>();
            foreach (string word in dct.Values)
            {
                list.Add(word);
            }
            list.Sort(StringComparer.InvariantCultureIgnoreCase);

            // save it
            for (int i = 0; i < list.Count; i++)
            {
                // save word
                var word = list[i];
                sw.Write(word);

                // save suffixes
                if (word.Length > 1)
                {
                    // Each following word that starts with the current word (ordinal comparison)
                    // and is one to five characters longer is written as a space and its extra
                    // characters. i advances with j, so the outer loop skips the words folded in
                    // this way. For example, [run, runner, runs, sun] writes "run ner s" and then
                    // "sun".
                    for (int j = i + 1; j < list.Count && j < i + 10; i++, j++)
                    {
                        var word2 = list[j];
                        var dif = word2.Length - word.Length;
                        if (dif > 0 && dif < 6 && word2.StartsWith(word, StringComparison.Ordinal))
                        {
                            sw.Write(' ');
                            sw.Write(word2.Substring(word.Length));
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                sw.WriteLine();
            }
            // Restores the file name in the status bar after the "Saving" text set by
            // SaveDictionaryInternal.
            _lblFileName.Text = _fileName;
        }

        private string CreateBackupFileName(string fileName)
        {
            // The backup is named by swapping the extension to ".bak", with a counter appended if
            // that name is taken. For example, words.dct becomes words.bak, then words.bak1,
            // words.bak2 and so on.
            string backup = Path.ChangeExtension(fileName, ".bak");
            if (File.Exists(backup))
            {
                int n = 1;
                for (; ; )
                {
                    string name = backup + n.ToString();
                    if (!File.Exists(name))
                    {
                        backup = name;
                        break;
                    }
                    n++;
                }
            }
            return backup;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this._btnNew = new System.Windows.Forms.ToolStripButton();
            this._btnOpen = new System.Windows.Forms.ToolStripButton();
            this._btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this._btnAddWordlist = new System.Windows.Forms.ToolStripButton();
            this._btnRemoveWordlist = new System.Windows.Forms.ToolStripButton();
            this._btnRenameWordlist = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this._txtSearch = new System.Windows.Forms.ToolStripTextBox();
            this._btnPassword = new System.Windows.Forms.ToolStripButton();
            this._statusStrip = new System.Windows.Forms.StatusStrip();
            this._lblFileName = new System.Windows.Forms.ToolStripStatusLabel();
            this._lblLines = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._listEntries = new System.Windows.Forms.ListBox();
            this._txtWords = new System.Windows.Forms.TextBox();
            this.toolStrip1.SuspendLayout();
            this._statusStrip.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._btnNew,
            this._btnOpen,
            this._btnSave,
            this.toolStripSeparator1,
            this._btnAddWordlist,
            this._btnRemoveWordlist,
            this._btnRenameWordlist,
            this.toolStripSeparator2,
            this.toolStripLabel1,
            this._txtSearch,
            this._btnPassword});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(609, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
            // 
            // _btnNew
            // 
            this._btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnNew.Image = ((System.Drawing.Image)(resources.GetObject("_btnNew.Image")));
            this._btnNew.ImageTransparentColor = System.Drawing.Color.Red;
            this._btnNew.Name = "_btnNew";
            this._btnNew.Size = new System.Drawing.Size(23, 22);
            this._btnNew.Text = "New Dictionary";
            // 
            // _btnOpen
            // 
            this._btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnOpen.Image = global::ZentaLix.Properties.Resources.Open;
            this._btnOpen.ImageTransparentColor = System.Drawing.Color.Red;
            this._btnOpen.Name = "_btnOpen";
            this._btnOpen.Size = new System.Drawing.Size(23, 22);
            this._btnOpen.Text = "Open Dictionary";
            // 
            // _btnSave
            // 
            this._btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnSave.Enabled = false;
            this._btnSave.Image = global::ZentaLix.Properties.Resources.Save;
            this._btnSave.ImageTransparentColor = System.Drawing.Color.Red;
            this._btnSave.Name = "_btnSave";
            this._btnSave.Size = new System.Drawing.Size(23, 22);
            this._btnSave.Text = "Save Dictionary";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // _btnAddWordlist
            // 
            this._btnAddWordlist.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnAddWordlist.Enabled = false;
            this._btnAddWordlist.Image = global::ZentaLix.Properties.Resources.NewReport;
            this._btnAddWordlist.ImageTransparentColor = System.Drawing.Color.Red;
            this._btnAddWordlist.Name = "_btnAddWordlist";
            this._btnAddWordlist.Size = new System.Drawing.Size(23, 22);
            this._btnAddWordlist.Text = "Add Wordlist";
            // 
            // _btnRemoveWordlist
            // 
            this._btnRemoveWordlist.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnRemoveWordlist.Enabled = false;
            this._btnRemoveWordlist.Image = global::ZentaLix.Properties.Resources.DeleteReport;
            this._btnRemoveWordlist.ImageTransparentColor = System.Drawing.Color.Red;
            this._btnRemoveWordlist.Name = "_btnRemoveWordlist";
            this._btnRemoveWordlist.Size = new System.Drawing.Size(23, 22);
            this._btnRemoveWordlist.Text = "Remove Wordlist";
            // 
            // _btnRenameWordlist
            // 
            this._btnRenameWordlist.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnRenameWordlist.Enabled = false;
            this._btnRenameWordlist.Image = global::ZentaLix.Properties.Resources.Rename;
            this._btnRenameWordlist.ImageTransparentColor = System.Drawing.Color.Red;
            this._btnRenameWordlist.Name = "_btnRenameWordlist";
            this._btnRenameWordlist.Size = new System.Drawing.Size(23, 22);
            this._btnRenameWordlist.Text = "Rename Wordlist";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Image = global::ZentaLix.Properties.Resources.Filter;
            this.toolStripLabel1.ImageTransparentColor = System.Drawing.Color.Red;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(93, 22);
            this.toolStripLabel1.Text = "&Search Word:";
            // 
            // _txtSearch
            // 
            this._txtSearch.Name = "_txtSearch";
            this._txtSearch.Size = new System.Drawing.Size(100, 25);
            this._txtSearch.TextChanged += new System.EventHandler(this._txtSearch_TextChanged);
            // 
            // _btnPassword
            // 
            this._btnPassword.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._btnPassword.Image = ((System.Drawing.Image)(resources.GetObject("_btnPassword.Image")));
            this._btnPassword.ImageTransparentColor = System.Drawing.Color.Red;
            this._btnPassword.Name = "_btnPassword";
            this._btnPassword.Size = new System.Drawing.Size(23, 22);
            this._btnPassword.Text = "Password";
            this._btnPassword.Visible = false;
            // 
            // _statusStrip
            // 
            this._statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._lblFileName,
            this._lblLines});
            this._statusStrip.Location = new System.Drawing.Point(0, 353);
            this._statusStrip.Name = "_statusStrip";
            this._statusStrip.Size = new System.Drawing.Size(609, 22);
            this._statusStrip.TabIndex = 1;
            // 
            // _lblFileName
            // 
            this._lblFileName.AutoToolTip = true;
            this._lblFileName.Name = "_lblFileName";
            this._lblFileName.Size = new System.Drawing.Size(594, 17);
            this._lblFileName.Spring = true;
            this._lblFileName.Text = "Ready";
            this._lblFileName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblLines
            // 
            this._lblLines.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this._lblLines.Name = "_lblLines";
            this._lblLines.Size = new System.Drawing.Size(0, 17);
            this._lblLines.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this._listEntries);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this._txtWords);
            this.splitContainer1.Size = new System.Drawing.Size(609, 328);
            this.splitContainer1.SplitterDistance = 161;
            this.splitContainer1.TabIndex = 2;
            // 
            // _listEntries
            // 
            this._listEntries.Dock = System.Windows.Forms.DockStyle.Fill;
            this._listEntries.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._listEntries.FormattingEnabled = true;
            this._listEntries.IntegralHeight = false;
            this._listEntries.ItemHeight = 15;
            this._listEntries.Location = new System.Drawing.Point(0, 0);
            this._listEntries.Name = "_listEntries";
            this._listEntries.Size = new System.Drawing.Size(161, 328);
            this._listEntries.TabIndex = 0;
            this._listEntries.SelectedIndexChanged += new System.EventHandler(this._listEntries_SelectedIndexChanged);
            // 
            // _txtWords
            // 
            this._txtWords.Dock = System.Windows.Forms.DockStyle.Fill;
            this._txtWords.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._txtWords.HideSelection = false;
            this._txtWords.Location = new System.Drawing.Point(0, 0);
            this._txtWords.MaxLength = 2147483647;
            this._txtWords.Multiline = true;
            this._txtWords.Name = "_txtWords";
            this._txtWords.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._txtWords.Size = new System.Drawing.Size(444, 328);
            this._txtWords.TabIndex = 0;
            this._txtWords.TextChanged += new System.EventHandler(this._txtWords_TextChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(609, 375);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this._statusStrip);
            this.Controls.Add(this.toolStrip1);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "C1SpellChecker Dictionary Editor";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this._statusStrip.ResumeLayout(false);
            this._statusStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripButton _btnOpen;
        private ToolStripButton _btnSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton _btnAddWordlist;
        private ToolStripButton _btnRemoveWordlist;
        private System.Windows.Forms.StatusStrip _statusStrip;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Its Tag holds the name of the entry whose text is currently in _txtWords, or null right
        /// after the list is rebuilt.
        /// </summary>
        private ListBox _listEntries;
        private TextBox _txtWords;
        private ToolStripStatusLabel _lblFileName;
        private ToolStripStatusLabel _lblLines;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripTextBox _txtSearch;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton _btnNew;
        private ToolStripButton _btnPassword;
        private ToolStripButton _btnRenameWordlist;
    }
}
