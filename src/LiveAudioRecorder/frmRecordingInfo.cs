/*
 * Collects a session's name, date and parent folder. OK validates them and replaces Session, while
 * Cancel closes through its DialogResult and leaves the default. The trimmed name must not be
 * empty, and the joined folder must not yet exist.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace LiveAudioRecorder
{
    /// <summary>
    /// The new-session dialog. OK builds Session, whose folder is the parent folder joined with
    /// the safe form of the session's name; the folder itself is created when the session is
    /// first saved.
    /// </summary>
    public class frmRecordingInfo : Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textName;
        private System.Windows.Forms.DateTimePicker dateSession;
        private System.Windows.Forms.TextBox textFolder;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        public frmRecordingInfo()
        {
            InitializeComponent();
            this.dateSession.Value = DateTime.Today;
            this.textFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        /// <summary>
        /// Never null: after Cancel it is an empty session that nothing creates on disk.
        /// </summary>
        public SessionInfo Session { get; private set; } = new SessionInfo();

        /// <summary>
        /// OK has no DialogResult of its own, so each failed check returns and leaves the dialog
        /// open.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Trimming first makes a name of only spaces count as empty; Session keeps the trimmed
            // name.
            string name = textName.Text.Trim();
            if (name.Length == 0)
            {
                MessageBox.Show(this, "Please enter a name for the session.", "Session Name", MessageBoxButtons.OK);
                return;
            }

            // E.g. "Live: Set 1" gives the folder "Live_ Set 1", while Session.Name keeps the
            // colon.
            string path = Path.Combine(textFolder.Text, Utility.MakeFilenameSafe(name));
            // Refusing an existing folder keeps Save from overwriting another session's
            // session.json there.
            if (Directory.Exists(path))
            {
                MessageBox.Show(this, "The folder " + path + " already exists.  Please choose another session name or folder.", "Session Folder Exists", MessageBoxButtons.OK);
                return;
            }

            // .Date drops the picker's time of day.
            Session = new SessionInfo() { Name = name, Date = dateSession.Value.Date, Path = path };
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textName = new System.Windows.Forms.TextBox();
            this.dateSession = new System.Windows.Forms.DateTimePicker();
            this.textFolder = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Session Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.Text = "Session Date:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.Text = "Save In Folder:";
            // 
            // textName
            // 
            this.textName.Location = new System.Drawing.Point(110, 12);
            this.textName.Name = "textName";
            this.textName.Size = new System.Drawing.Size(362, 20);
            this.textName.TabIndex = 0;
            // 
            // dateSession
            // 
            this.dateSession.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateSession.Location = new System.Drawing.Point(110, 40);
            this.dateSession.Name = "dateSession";
            this.dateSession.Size = new System.Drawing.Size(120, 20);
            this.dateSession.TabIndex = 1;
            // 
            // textFolder
            // 
            this.textFolder.Location = new System.Drawing.Point(110, 68);
            this.textFolder.Name = "textFolder";
            this.textFolder.Size = new System.Drawing.Size(362, 20);
            this.textFolder.TabIndex = 2;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(316, 102);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 25);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(397, 102);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";

            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(484, 139);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textName);
            this.Controls.Add(this.dateSession);
            this.Controls.Add(this.textFolder);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRecordingInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New Recording Session";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
