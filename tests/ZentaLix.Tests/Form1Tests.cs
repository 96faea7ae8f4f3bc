/*
 * xUnit tests that drive a shown Form1 as a user would, each test with its own form and its own
 * temporary folder, where dictionary zips are built and later read back with SharpZipLib. Private
 * controls and fields of Form1 are reached by reflection through Field. Toolbar clicks go through
 * ClickButton, which pumps the message loop after each click. Modal windows that a step opens are
 * answered by an Answers object, which is created before that step because the step does not
 * return until its windows close. Its queue must match the windows in number and order, or its
 * Dispose fails the test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace ZentaLix.Tests
{
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// A new folder name for every test instance, so tests share no files and Dispose can
        /// remove everything a test wrote.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "zentalix-" + Guid.NewGuid().ToString("N"));
        private readonly Form1 _form = new Form1();

        public Form1Tests()
        {
            // The form is shown and queued messages are handled before any test reads or sets its
            // controls.
            Directory.CreateDirectory(_dir);
            _form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            _form.Dispose();
            // Recursive delete also removes the .bak files that saves leave beside the dictionary.
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Reads a private instance field of Form1 by name; a misspelt name makes GetField return
        /// null and the call throw NullReferenceException, and a wrong T throws
        /// InvalidCastException.
        /// </summary>
        private T Field<T>(string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
        }

        /// <summary>
        /// Clicks an enabled toolbar button through the toolbar's ItemClicked event, as a mouse
        /// click does (Mono's PerformClick raises only the button's own Click).
        /// </summary>
        private void ClickButton(string name)
        {
            var button = Field<ToolStripButton>(name);
            // A disabled button is reported as a failure here instead of having its handler run,
            // which a real user could not do.
            Assert.True(button.Enabled, name + " is disabled");
            // OnItemClicked is protected, so it is invoked by reflection on the button's owning
            // ToolStrip, raising ItemClicked with this button as the clicked item.
            typeof(ToolStrip).GetMethod("OnItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(button.Owner, new object[] { new ToolStripItemClickedEventArgs(button) });
            Application.DoEvents();
        }

        private ListBox Entries
        {
            get { return Field<ListBox>("_listEntries"); }
        }

        private TextBox Words
        {
            get { return Field<TextBox>("_txtWords"); }
        }

        private string[] EntryNames
        {
            // The cast assumes every list item is a string entry name.
            get { return Entries.Items.Cast<string>().ToArray(); }
        }

        private string[] WordLines
        {
            // Blank lines, such as the empty one after a trailing line break, are dropped so
            // comparisons see words only.
            get { return Words.Lines.Where(l => l.Length > 0).ToArray(); }
        }

        /// <summary>
        /// Writes a zip with the given entries (name, text, name, text, ...), encrypted where a
        /// password is given.
        /// </summary>
        private string MakeZip(string password, params string[] entries)
        {
            // The name is fixed, so the backup tests can expect test.bak and its numbered forms in
            // the same folder.
            string fileName = Path.Combine(_dir, "test.dct");
            using (var zip = new ZipOutputStream(File.Create(fileName)))
            {
                // A null password writes the entries unencrypted.
                zip.Password = password;
                // Arguments come in name and text pairs; an odd count makes entries[i + 1] throw
                // IndexOutOfRangeException on the last name.
                for (int i = 0; i < entries.Length; i += 2)
                {
                    zip.PutNextEntry(new ZipEntry(entries[i]));
                    // Stored as UTF-8 without a byte order mark, and no line break is added after
                    // the text.
                    var data = Encoding.UTF8.GetBytes(entries[i + 1]);
                    zip.Write(data, 0, data.Length);
                }
            }
            return fileName;
        }

        /// <summary>
        /// Gives null for a missing entry and turns CRLF into LF, so expectations are written with
        /// \n only; reading an encrypted entry without the right password throws ZipException,
        /// which one test relies on.
        /// </summary>
        private static string ReadEntry(string fileName, string entryName, string password = null)
        {
            using (var zip = new ZipFile(fileName) { Password = password })
            {
                var entry = zip.GetEntry(entryName);
                if (entry == null)
                {
                    return null;
                }
                using (var sr = new StreamReader(zip.GetInputStream(entry)))
                {
                    return sr.ReadToEnd().Replace("\r\n", "\n");
                }
            }
        }

        /// <summary>
        /// The only answer types the path into the file dialog that the Open button shows, and
        /// accepts it.
        /// </summary>
        private void Open(string fileName)
        {
            using (new Answers(Answers.Enter(fileName)))
            {
                ClickButton("_btnOpen");
            }
        }

        private void Select(string entryName)
        {
            // Setting SelectedItem switches the editor to that entry, and DoEvents lets queued
            // work finish before Words is read.
            Entries.SelectedItem = entryName;
            Application.DoEvents();
        }

        [Fact]
        public void SavedDictionaryOpensWithExpandedWordsAndSameRules()
        {
            // The list entry is saved and reopened, so this covers writing the compact form and
            // expanding it again.
            string fileName = MakeZip(null, "rules", "IgnorePrefix: l'", "main.words", "word");
            Assert.True(_form.OpenDictionary(fileName));
            Select("main.words");
            Words.Text = "walk\r\nwalked\r\nwalking\r\ntalk";

            Assert.True(_form.SaveDictionary(fileName));
            Assert.True(_form.OpenDictionary(fileName));

            Assert.Equal(new[] { "rules", "main.words" }, EntryNames);
            // Opening selects the first entry, rules, whose text fills the editor.
            Assert.Equal("IgnorePrefix: l'", Words.Text);
            Select("main.words");
            // walked and walking come back as separate lines after being stored under walk, and
            // the list is sorted.
            Assert.Equal(new[] { "talk", "walk", "walked", "walking" }, WordLines);
        }

        [Fact]
        public void StartShowsMainWindowReady()
        {
            Assert.EndsWith("Dictionary Editor", _form.Text);
            // Adding or removing any toolbar item changes this count and fails the test.
            Assert.Equal(11, Field<ToolStrip>("toolStrip1").Items.Count);
            Assert.Empty(EntryNames);
            Assert.Equal("Ready", Field<ToolStripStatusLabel>("_lblFileName").Text);
            Assert.False(Field<ToolStripButton>("_btnSave").Enabled);
        }

        [Fact]
        public void NewAsksToSaveChangesThenCreatesDictionary()
        {
            // The edit marks the dictionary modified, so New first asks to save; No discards it,
            // then the file dialog receives the new path.
            Words.Text = "changed";
            string fileName = Path.Combine(_dir, "new.dct");
            using (var answers = new Answers(Answers.Click("No"), Answers.Enter(fileName)))
            {
                ClickButton("_btnNew");
                // The message text is matched exactly, CRLF included.
                Assert.Equal(new[] { "The dictionary has been modified.\r\nDo you want to save the changes?" }, answers.Messages);
            }

            // A new dictionary starts with two rules and a main.words list holding three sample
            // words.
            Assert.Equal(new[] { "rules", "main.words" }, EntryNames);
            Assert.Equal("IgnorePrefix: l'\r\nIgnoreSuffix: 's", Words.Text);
            Select("main.words");
            Assert.Equal(new[] { "word1", "word2", "word3" }, WordLines);
            Assert.True(Field<ToolStripButton>("_btnSave").Enabled);
            Assert.True(Field<ToolStripButton>("_btnAddWordlist").Enabled);
        }

        [Fact]
        public void OpenListsEntriesWithExpandedWords()
        {
            // notes.txt is neither rules nor a .words list, so it stays out of the entry list;
            // walk ed ing expands to walk, walked and walking.
            string fileName = MakeZip(null, "rules", "IgnorePrefix: x", "main.words", "walk ed ing\ntalk", "notes.txt", "other");
            Open(fileName);

            Assert.Equal(new[] { "rules", "main.words" }, EntryNames);
            Assert.Equal("IgnorePrefix: x", Words.Text);
            Select("main.words");
            Assert.Equal(new[] { "walk", "walked", "walking", "talk" }, WordLines);
            Assert.Equal(fileName, Field<ToolStripStatusLabel>("_lblFileName").Text);
        }

        [Fact]
        public void OpenEncryptedAsksPasswordForEachEntry()
        {
            string fileName = MakeZip("secret", "rules", "IgnorePrefix: x", "main.words", "walk ed");
            // The file dialog comes first, then one password prompt for each of the two encrypted
            // entries; the direct open after it answers two prompts with a wrong password and
            // dismisses an error box with OK.
            using (new Answers(Answers.Enter(fileName), Answers.Enter("secret"), Answers.Enter("secret"),
                Answers.Enter("wrong"), Answers.Enter("wrong"), Answers.Click("OK")))
            {
                ClickButton("_btnOpen");
                Assert.False(_form.OpenDictionary(fileName));
            }

            // The failed second open leaves the dictionary loaded by the first in place.
            Assert.Equal(new[] { "rules", "main.words" }, EntryNames);
            Select("main.words");
            Assert.Equal(new[] { "walk", "walked" }, WordLines);

            // Saving keeps the password that opened the file, not the one that failed.
            Assert.True(_form.SaveDictionary(fileName));
            // Without a password the saved entry cannot be read, so it was written encrypted.
            Assert.Throws<ZipException>(() => ReadEntry(fileName, "main.words"));
            // The list is stored compact again, walk ed, ending with a line break.
            Assert.Equal("walk ed\n", ReadEntry(fileName, "main.words", "secret"));
        }

        [Fact]
        public void SaveWritesCleanedListsKeepsBackupAndReopens()
        {
            string fileName = MakeZip(null, "rules", "IgnorePrefix: x", "main.words", "talk");
            Open(fileName);
            Select("main.words");
            // Mixed order plus e.g.; the saved entry drops e.g., folds the walk forms into walk ed
            // ing and sorts talk first.
            Words.Text = "walking\r\nwalk\r\nwalked\r\ne.g.\r\ntalk";

            ClickButton("_btnSave");

            Assert.Equal("talk\nwalk ed ing\n", ReadEntry(fileName, "main.words"));
            // The previous file is kept as test.bak, the dictionary name with its extension
            // replaced, so it still holds the old single word.
            Assert.Equal("talk", ReadEntry(Path.Combine(_dir, "test.bak"), "main.words"));
            Select("main.words");
            Assert.Equal(new[] { "talk", "walk", "walked", "walking" }, WordLines);
            // A successful save clears the modified flag.
            Assert.False(Field<bool>("_dirty"));
        }

        [Fact]
        public void AddWordlistTakesFirstFreeName()
        {
            Open(MakeZip(null, "rules", "IgnorePrefix: x"));
            // The rules edit is made before any list is added, so the last check shows it survives
            // the switches to new lists.
            Words.Text = "IgnorePrefix: y";
            ClickButton("_btnAddWordlist");
            ClickButton("_btnAddWordlist");
            ClickButton("_btnAddWordlist");

            // Three adds yield main.words, then list1.words and list2.words; each new list is
            // selected and filled with the same three sample words.
            Assert.Equal(new[] { "rules", "main.words", "list1.words", "list2.words" }, EntryNames);
            Assert.Equal("list2.words", Entries.SelectedItem);
            Assert.Equal(new[] { "word1", "word2", "word3" }, WordLines);
            Select("rules");
            Assert.Equal("IgnorePrefix: y", Words.Text);
        }

        [Fact]
        public void RemovedWordlistIsGoneAfterSave()
        {
            string fileName = MakeZip(null, "rules", "IgnorePrefix: x", "a.words", "a", "b.words", "b");
            Open(fileName);
            Select("b.words");
            // The first removal is declined with No and changes nothing; the second is confirmed
            // with Yes.
            using (new Answers(Answers.Click("No"), Answers.Click("Yes")))
            {
                ClickButton("_btnRemoveWordlist");
                Assert.Equal(new[] { "rules", "a.words", "b.words" }, EntryNames);
                ClickButton("_btnRemoveWordlist");
            }
            ClickButton("_btnSave");

            Assert.Equal(new[] { "rules", "a.words" }, EntryNames);
            // After saving, the removed list is gone from the file but still in the backup of the
            // previous file.
            Assert.Null(ReadEntry(fileName, "b.words"));
            Assert.Equal("b", ReadEntry(Path.Combine(_dir, "test.bak"), "b.words"));
        }

        [Fact]
        public void RenamedWordlistReplacesOldNameAfterSave()
        {
            string fileName = MakeZip(null, "rules", "IgnorePrefix: x", "a.words", "a", "b.words", "b");
            Open(fileName);
            Select("b.words");
            Words.Text = "b\r\nbee";
            // Renaming to a name another list already uses shows an error box, dismissed with OK;
            // the second rename, to c.words, succeeds and keeps the list selected.
            using (var answers = new Answers(Answers.Enter("a.words"), Answers.Click("OK"), Answers.Enter("c.words")))
            {
                ClickButton("_btnRenameWordlist");
                Assert.Equal(new[] { "This name is already in use, please try a different one." }, answers.Messages);
                ClickButton("_btnRenameWordlist");
            }
            Assert.Equal("c.words", Entries.SelectedItem);
            ClickButton("_btnSave");

            Assert.Equal(new[] { "rules", "a.words", "c.words" }, EntryNames);
            Assert.Null(ReadEntry(fileName, "b.words"));
            // The edited text, not the original b, is saved under the new name.
            Assert.Equal("b\nbee\n", ReadEntry(fileName, "c.words"));
        }

        [Fact]
        public void EditsAreKeptWhenSwitchingLists()
        {
            Open(MakeZip(null, "rules", "IgnorePrefix: x", "a.words", "a", "b.words", "b"));
            Select("a.words");
            // The trailing CRLF leaves an empty last line, which the word count in the status
            // label does not include.
            Words.Text = "one\r\ntwo\r\n";
            Assert.Equal("2 words", Field<ToolStripStatusLabel>("_lblLines").Text);
            Select("b.words");
            Assert.Equal(new[] { "b" }, WordLines);
            Select("a.words");

            // Switching away and back restores the exact edited text, trailing line break
            // included.
            Assert.Equal("one\r\ntwo\r\n", Words.Text);
            Assert.Equal("2 words", Field<ToolStripStatusLabel>("_lblLines").Text);
        }

        [Fact]
        public void SearchSelectsFirstLineStartingWithText()
        {
            Open(MakeZip(null, "rules", "IgnorePrefix: x", "main.words", "stalk\ntalk\ntalked"));
            Select("main.words");
            // Search ignores case and matches only at line starts: stalk contains tal but is
            // skipped, and talk comes before talked.
            Field<ToolStripTextBox>("_txtSearch").Text = "TAL";

            // IndexOf finds the line break before talk; adding one gives the start of that line,
            // where the three typed characters are selected.
            Assert.Equal(Words.Text.IndexOf("\ntalk") + 1, Words.SelectionStart);
            Assert.Equal("tal", Words.SelectedText);
        }

        [Fact]
        public void ClosingWithChangesAsksToSave()
        {
            string fileName = MakeZip(null, "rules", "IgnorePrefix: x");
            Open(fileName);
            Words.Text = "IgnorePrefix: y";
            // Making the file read-only forces the save chosen at the second close to fail.
            File.SetAttributes(fileName, FileAttributes.ReadOnly);
            // First close: Cancel keeps the form open. Second: Yes tries to save, the read-only
            // error box is dismissed with OK, and the form stays open. Third: No closes without
            // saving.
            using (var answers = new Answers(Answers.Click("Cancel"), Answers.Click("Yes"), Answers.Click("OK"), Answers.Click("No")))
            {
                _form.Close();
                Assert.True(_form.Visible);
                _form.Close();
                Assert.True(_form.Visible);
                // Messages[2] is the error box; the two before it are the first two save prompts.
                Assert.Equal("Cannot save dictionary, file is read-only.", answers.Messages[2]);
                _form.Close();
            }
            File.SetAttributes(fileName, FileAttributes.Normal);

            Assert.False(_form.Visible);
            // The discarded edit never reached the file, and the failed save left no backup.
            Assert.Equal("IgnorePrefix: x", ReadEntry(fileName, "rules"));
            Assert.False(File.Exists(Path.Combine(_dir, "test.bak")));
        }

        [Fact]
        public void SaveWordListCleansMergesAndSorts()
        {
            var stream = new MemoryStream();
            var sw = new StreamWriter(stream);
            // SaveWordList is private, so it is invoked by reflection with the writer and raw
            // editor text.
            typeof(Form1).GetMethod("SaveWordList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_form, new object[] { sw,
                "bad,word\r\nstar*\r\ne.g.\r\netc.\r\nrock`n\r\n  Paris \r\nparis\r\niPhone\r\nIPHONE\r\nBonn\r\n" +
                "walk\r\nwalked\r\nwalkabout\r\nwalkingstick\r\nWalkman\r\na\r\nab" });
            // The method writes through the writer's buffer, so it must be flushed before the
            // MemoryStream is read.
            sw.Flush();

            // By this expectation: lines with a comma or asterisk and e.g. are dropped while etc.
            // stays, the backtick becomes an apostrophe, Paris is trimmed and merged with paris,
            // iPhone and IPHONE become Iphone, walked and walkabout fold under walk as walk about
            // ed, Walkman and walkingstick stay separate, and the order ignores case.
            Assert.Equal(new[] { "a", "ab", "Bonn", "etc.", "Iphone", "paris", "rock'n", "walk about ed", "walkingstick", "Walkman" },
                Encoding.UTF8.GetString(stream.ToArray()).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        }

        [Fact]
        public void OpenRefusesFilesWithoutDictionaryEntries()
        {
            string notZip = Path.Combine(_dir, "plain.dct");
            File.WriteAllText(notZip, "not a zip");
            string noEntries = Path.Combine(_dir, "other.dct");
            using (var zip = ZipFile.Create(noEntries))
            {
                zip.BeginUpdate();
                // This zip holds one entry that is neither rules nor a word list.
                zip.Add(new StaticDiskDataSource(notZip), "notes.txt");
                zip.CommitUpdate();
            }
            // The upper-case entry name is still listed and shown by the last open.
            string encrypted = MakeZip("secret", "RULES", "IgnorePrefix: x");

            // Two error boxes for the files without dictionary entries; then, for the encrypted
            // file, a cancelled password prompt and its message box, a wrong password and its
            // message box, and last the right password.
            using (var answers = new Answers(Answers.Click("OK"), Answers.Click("OK"), Answers.Click("Cancel"), Answers.Click("OK"),
                Answers.Enter("wrong"), Answers.Click("OK"), Answers.Enter("secret")))
            {
                Assert.False(_form.OpenDictionary(notZip));
                Assert.False(_form.OpenDictionary(noEntries));
                Assert.False(_form.OpenDictionary(encrypted));
                Assert.False(_form.OpenDictionary(encrypted));
                // Nothing had been loaded before, so the failed opens leave the entry list empty.
                Assert.Empty(EntryNames);
                Assert.True(_form.OpenDictionary(encrypted));

                Assert.Equal("This file doesn't contain any entries.", answers.Messages[0]);
                Assert.Equal("This file doesn't contain any entries.", answers.Messages[1]);
                // Password prompts are not message boxes and add nothing to Messages, so
                // Messages[3] is the box after the wrong password.
                Assert.StartsWith("Cannot load dictionary from '" + encrypted + "'.", answers.Messages[3]);
            }
            Assert.Equal(new[] { "RULES" }, EntryNames);
            Assert.Equal("IgnorePrefix: x", Words.Text);
        }

        [Fact]
        public void SaveKeepsNumberedBackupsAndRefusesEmptyDictionary()
        {
            string fileName = MakeZip(null, "rules", "IgnorePrefix: x");
            Open(fileName);
            // Each save keeps a copy of the previous file: test.bak first, then test.bak1 and
            // test.bak2 as the earlier names are taken.
            ClickButton("_btnSave");
            ClickButton("_btnSave");
            ClickButton("_btnSave");
            Assert.True(File.Exists(Path.Combine(_dir, "test.bak")));
            Assert.True(File.Exists(Path.Combine(_dir, "test.bak1")));
            Assert.True(File.Exists(Path.Combine(_dir, "test.bak2")));

            using (var answers = new Answers(Answers.Click("Yes"), Answers.Click("OK")))
            {
                // Yes confirms removing rules, the only entry, which leaves nothing to save.
                ClickButton("_btnRemoveWordlist");
                Assert.False(_form.SaveDictionary(fileName));
                // Messages[0] is the removal confirmation and Messages[1] the refusal to save.
                Assert.Equal("Dictionary is empty.", answers.Messages[1]);
            }
            // The refused save stops before making another backup.
            Assert.False(File.Exists(Path.Combine(_dir, "test.bak3")));
        }
    }
}
