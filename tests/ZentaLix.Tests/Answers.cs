using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZentaLix.Tests
{
    /// <summary>
    /// Answers the modal windows that a job opens, one answer a window, in order, as a user would.
    /// A window left without an answer is cancelled and fails the test.
    /// </summary>
    internal sealed class Answers : IDisposable
    {
        private readonly Queue<Action<Form>> _answers;
        private readonly HashSet<Form> _seen = new HashSet<Form>();
        private readonly Timer _timer = new Timer { Interval = 50 };
        private int _unanswered;

        public readonly List<string> Messages = new List<string>();

        public Answers(params Action<Form>[] answers)
        {
            _answers = new Queue<Action<Form>>(answers);
            _timer.Tick += delegate { AnswerOpenWindows(); };
            _timer.Start();
        }

        /// <summary>
        /// Clicks the button with this text, in a message box or a dialog.
        /// </summary>
        public static Action<Form> Click(string text)
        {
            return f => AllControls(f).OfType<Button>().Single(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        /// <summary>
        /// Types into the window's focused text box (the file name of a file dialog) and accepts.
        /// </summary>
        public static Action<Form> Enter(string text)
        {
            return f =>
            {
                f.ActiveControl.Text = text;
                ((Button)f.AcceptButton).PerformClick();
            };
        }

        private void AnswerOpenWindows()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f.Modal && f.Visible && _seen.Add(f))
                {
                    var text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    if (text != null)
                    {
                        Messages.Add((string)text.GetValue(f));
                    }
                    if (_answers.Count > 0)
                    {
                        _answers.Dequeue()(f);
                    }
                    else
                    {
                        _unanswered++;
                        f.DialogResult = DialogResult.Cancel;
                    }
                }
            }
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (var child in AllControls(c))
                {
                    yield return child;
                }
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
            Assert.Equal(0, _unanswered);
            Assert.Empty(_answers);
        }
    }
}
