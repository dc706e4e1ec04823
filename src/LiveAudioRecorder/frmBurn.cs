/*
 * Burns the recordings in Recordings to one disc on a pool thread. It opens the disc master,
 * stages each WAV file's data as an audio track in whole blocks, then records the disc and closes
 * the master. Status and progress return to the UI thread through BeginInvoke. The cancel flag is
 * set on the UI thread and read by the worker. An ImapiException from the disc master ends the
 * burn with its text shown.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Imapi.Net.Interop;
using Imapi.Net.Interop.Exceptions;
using NAudio.Wave;

namespace LiveAudioRecorder
{
    /// <summary>
    /// Burns one disc: stages each recording as a Red Book audio track, then records the disc.
    /// </summary>
    public class frmBurn : Form
    {
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// Set only after a Yes in buttonCancel_Click; the worker checks it before each track and
        /// before recording.
        /// </summary>
        private bool cancel = false;

        public frmBurn()
        {
            InitializeComponent();
            // Callers fill this list before showing the dialog; the worker reads it once Load
            // starts the task.
            this.Recordings = new List<SessionRecording>();
        }

        public SessionInfo Session { get; set; }
        public List<SessionRecording> Recordings { get; set; }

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
            this.labelStatus.Text = "Staging Track 1 of 1...";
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

            this.ClientSize = new System.Drawing.Size(742, 110);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmBurn";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Burn to CD";
            this.Load += new System.EventHandler(this.frmBurn_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmBurn_Load(object sender, EventArgs e)
        {
            // Burning off the UI thread keeps the dialog and Cancel button responsive.
            Task.Factory.StartNew(
                () =>
                {
                    var discMaster = new MSDiscMasterObj();
                    // Stays the success text unless an ImapiException replaces it; the final
                    // message box shows it either way.
                    string message = "Burn Complete!";
                    try
                    {
                        discMaster.Open();
                        int blockSize = discMaster.GetAudioBlockSize();
                        // Starts at 1 so status and progress name the track being staged, e.g.
                        // track 2 of 3 fills two thirds of the bar.
                        int count = 1;
                        foreach (SessionRecording rec in Recordings)
                        {
                            // Checked between tracks and once more before recording; a cancelled
                            // disc is never recorded.
                            if (cancel)
                                break;

                            UpdateStatus("Staging Track " + count + " of " + Recordings.Count);
                            UpdateProgress(count, Recordings.Count);
                            count++;

                            using (var reader = new WaveFileReader(rec.Filename))
                            {
                                // The last block is padded with zeros to a whole block.
                                discMaster.CreateAudioTrack((int)((reader.Length + blockSize - 1) / blockSize));
                                byte[] block = new byte[blockSize];
                                int read;
                                while ((read = ReadBlock(reader, block)) > 0)
                                {
                                    // Example with 2352-byte blocks and a 5000-byte file: 3 blocks
                                    // are declared, two full reads then 296 bytes, and the other
                                    // 2056 bytes are zeroed so nothing from the previous block is
                                    // sent.
                                    Array.Clear(block, read, blockSize - read);
                                    discMaster.AddAudioTrackBlocks(block, blockSize);
                                }
                                // The disc master checks the finished track here; a refusal
                                // arrives as an ImapiException and ends the whole burn.
                                discMaster.CloseAudioTrack();
                            }
                        }

                        if (cancel)
                        {
                            // Closing the master drops the staged tracks, and the dialog closes
                            // with no message box.
                            discMaster.Close();
                            this.BeginInvoke((MethodInvoker)Close);
                            return;
                        }

                        UpdateStatus("Recording Disc...");
                        // Not simulated, and the disc is ejected afterwards.
                        discMaster.RecordDisc(false, true);
                        discMaster.Close();
                        UpdateStatus(message);
                    }
                    catch (ImapiException ex)
                    {
                        message = ex.Message;
                    }

                    this.BeginInvoke(
                        (MethodInvoker)delegate
                        {
                            // Queued after every status update, so the box follows the last
                            // status; Close then ends the caller's ShowDialog.
                            MessageBox.Show(this, message, this.Text, MessageBoxButtons.OK);
                            Close();
                        }
                    );
                }
            );
        }

        /// <summary>
        /// Fills the block as far as the file allows and returns the bytes read.
        /// </summary>
        private static int ReadBlock(WaveFileReader reader, byte[] block)
        {
            int total = 0, read;
            // Read may return fewer bytes than asked, so it loops until the block is full or Read
            // returns 0 at the end of the data.
            while (total < block.Length && (read = reader.Read(block, total, block.Length - total)) > 0)
                total += read;
            // Only the last block comes back short, and 0 means no data is left.
            return total;
        }

        private void UpdateStatus(string status)
        {
            // The work runs on a pool thread; control updates must be marshalled to the UI thread.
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
                // Maximum goes first because a Value outside 0..Maximum throws.
                progressBar.Maximum = max;
                progressBar.Value = progress;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // A track already being staged is finished before the worker sees the flag.
            if (MessageBox.Show(this, "Are you sure you want to Cancel?", "Cancel?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                cancel = true;
        }
    }
}
