/*
 * A fixed-size form holding one text box, preset and read through WordlistName; its OK and Cancel
 * buttons end it with the matching dialog result, and Enter and Escape press them.
 */
using System.Windows.Forms;

namespace ZentaLix
{
    /// <summary>
    /// Asks for a new name for a word list.
    /// </summary>
    public class NewNameDialog : Form
    {
        public NewNameDialog()
        {
            InitializeComponent();
        }

        public string WordlistName
        {
            get { return _txtName.Text; }
            set { _txtName.Text = value; }
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._lblName = new System.Windows.Forms.Label();
            this._txtName = new System.Windows.Forms.TextBox();
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblName
            // 
            this._lblName.AutoSize = true;
            this._lblName.Location = new System.Drawing.Point(12, 15);
            this._lblName.Name = "_lblName";
            this._lblName.Text = "Wordlist &name:";
            // 
            // _txtName
            // 
            this._txtName.Location = new System.Drawing.Point(110, 12);
            this._txtName.Name = "_txtName";
            this._txtName.Size = new System.Drawing.Size(180, 20);
            this._txtName.TabIndex = 0;
            // 
            // _btnOk
            // 
            this._btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOk.Location = new System.Drawing.Point(134, 45);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 23);
            this._btnOk.TabIndex = 1;
            this._btnOk.Text = "OK";
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(215, 45);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "Cancel";
            // 
            // NewNameDialog
            // 
            this.AcceptButton = this._btnOk;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(304, 80);
            this.Controls.Add(this._lblName);
            this.Controls.Add(this._txtName);
            this.Controls.Add(this._btnOk);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewNameDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rename Wordlist";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Label _lblName;
        private TextBox _txtName;
        private Button _btnOk;
        private Button _btnCancel;
    }
}
