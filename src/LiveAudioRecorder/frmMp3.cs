/*
 * Converts a session's WAV recordings to MP3 on a background task, tags each MP3, and can join
 * them into one file for the whole session. The caller sets Session, and optionally Recordings and
 * Merge, before showing the form, and the Load event starts the work. The worker touches the UI
 * only through BeginInvoke, using UpdateStatus and UpdateProgress. The Cancel button sets a flag
 * that the worker reads between tracks. Whether the run finishes, is cancelled or fails, the form
 * is closed on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using NAudio.Lame;
using NAudio.Wave;
using System.IO;
using ServiceStack.Text;

namespace LiveAudioRecorder
{
    public class frmMp3 : Form
    {
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonCancel;
        private SessionInfo session;
        private List<SessionRecording> recordings;
        private bool merge;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 29);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(718, 23);
            this.progressBar.TabIndex = 0;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(9, 13);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(128, 13);
            this.labelStatus.TabIndex = 1;
            this.labelStatus.Text = "Converting Track 1 of 1...";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(649, 62);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(81, 33);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 110);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmMp3";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Convert to MP3";
            this.Load += new System.EventHandler(this.frmMp3_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set only by buttonCancel_Click on the UI thread, and read by the worker task before each
        /// track and after the loop.
        /// </summary>
        private bool cancel = false;

        public frmMp3()
        {
            InitializeComponent();
            // Starting empty lets Load tell whether the caller picked tracks: if the list is still
            // empty, every recording in the session is converted.
            this.Recordings = new List<SessionRecording>();
        }

        public SessionInfo Session { get { return session; } set { session = value; } }
        public List<SessionRecording> Recordings { get { return recordings; } set { recordings = value; } }
        public bool Merge { get { return merge; } set { merge = value; } }

        private void frmMp3_Load(object sender, EventArgs e)
        {
            Task.Factory.StartNew(
                () =>
                {
                    int count = 1;
                    List<string> files = new List<string>();

                    // After this copy, Recordings.Count gives both the status total and the
                    // TrackCount tag.
                    if (Recordings.Count <= 0)
                        Recordings.AddRange(Session.Recordings);

                    foreach (SessionRecording rec in Recordings)
                    {
                        // Checked between tracks and once more after the last: a track already
                        // being converted runs to completion, and after a cancel the dialog
                        // closes and shows no completion message.
                        if (cancel)
                            break;

                        UpdateStatus("Converting Track " + count + " of " + Recordings.Count);
                        // Progress uses count before it is incremented, so with 3 tracks the bar
                        // reads 1/3, 2/3 and then 3/3 as each track starts, and it is full while
                        // the last track is still converting.
                        UpdateProgress(count, Recordings.Count);

                        count++;

                        // Only the extension changes, so the MP3 lies beside its WAV file.
                        string mp3File = Path.ChangeExtension(rec.Filename, ".mp3");

                        // An exception here ends the task and reaches the OnlyOnFaulted
                        // continuation, and the MP3 files already written stay on disk.
                        LameWrapper.WavToMp3(rec.Filename, mp3File, 4);

                        // Paths are kept in conversion order, and the merge joins the files in
                        // that order.
                        files.Add(mp3File);

                        try
                        {
                            // Tagging errors are swallowed, so an MP3 that TagLib cannot open
                            // still counts as converted and is still merged.
                            TagLib.File tfile = TagLib.File.Create(mp3File);

                            tfile.Tag.Year = (uint)rec.Date.Year;
                            // The track number comes from rec.Sequence rather than the loop
                            // position, so a chosen subset keeps its session numbers while
                            // TrackCount is the size of the subset.
                            tfile.Tag.Track = (uint)rec.Sequence;
                            tfile.Tag.TrackCount = (uint)Recordings.Count;
                            tfile.Tag.Title = rec.Name;
                            tfile.Tag.Album = Session.Name;
                            tfile.Save();
                        }
                        catch { }
                    }

                    if (cancel)
                    {
                        this.BeginInvoke((MethodInvoker)Close);
                        return;
                    }

                    if (Merge && !cancel)
                    {
                        UpdateStatus("Merging Tracks...");

                        // The merged file goes in the Recordings folder under the session path,
                        // named after the session made safe for a filename.
                        string mergedFile = Path.Combine(Session.Path, "Recordings", Utility.MakeFilenameSafe(Session.Name + ".mp3"));

                        LameWrapper.ConcatMp3Files(mergedFile, files.ToArray());

                        try
                        {
                            // The merged file gets only year, title and album tags, with no track
                            // numbers.
                            TagLib.File tfile = TagLib.File.Create(mergedFile);
                            tfile.Tag.Year = (uint)Session.Date.Year;
                            tfile.Tag.Title = Session.Name;
                            tfile.Tag.Album = Session.Name;
                            tfile.Save();
                        }
                        catch { }
                    }

                    UpdateStatus("Conversion Complete!");
                    this.BeginInvoke(
                        (MethodInvoker)delegate
                        {
                            MessageBox.Show(this, "Conversion Complete!", "Conversion Complete!", MessageBoxButtons.OK);
                            Close();
                        }
                    );
                }
            ).ContinueWith(
                // A track that cannot be converted, or a merge that fails, ends the run: the error
                // is shown and the dialog closes.
                t => this.BeginInvoke(
                    (MethodInvoker)delegate
                    {
                        // t.Exception is an AggregateException, so InnerException holds the error
                        // thrown inside the task body.
                        MessageBox.Show(this, t.Exception.InnerException.Message, this.Text, MessageBoxButtons.OK);
                        Close();
                    }
                ),
                TaskContinuationOptions.OnlyOnFaulted
            );
        }

        private void UpdateStatus(string status)
        {
            // When called from the worker, this re-posts itself to the UI thread without waiting,
            // so conversion goes on at once.
            if (this.InvokeRequired)
                this.BeginInvoke((MethodInvoker)delegate() { UpdateStatus(status); });
            else
                labelStatus.Text = status;
        }

        private void UpdateProgress(int progress, int max)
        {
            if (this.InvokeRequired)
                this.BeginInvoke((MethodInvoker)delegate() { UpdateProgress(progress, max); });
            else
            {
                // Maximum is set before Value so that the new Value lies within the range the bar
                // accepts.
                progressBar.Maximum = max;
                progressBar.Value = progress;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The worker keeps running while this question is open, and a Yes answer takes effect
            // only at its next check.
            if (MessageBox.Show(this, "Are you sure you want to Cancel?", "Cancel?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                cancel = true;
        }
    }
}
