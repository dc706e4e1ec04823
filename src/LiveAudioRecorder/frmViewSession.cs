/*
 * Shows one recorded session and lets the user act on its tracks. The caller sets Session before
 * the form opens, and Load fills the header labels and the track list from it. Each list row
 * stores its recording's Id in its Tag. The selection, rename and export handlers use that Id to
 * find the matching SessionRecording in Session.Recordings. Burning splits the chosen tracks into
 * batches of at most 80 minutes and opens one modal burn dialog per disc. MP3 conversion passes
 * the choices to a non-modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using LiveAudioRecorder.Properties;
using System.Diagnostics;

namespace LiveAudioRecorder
{
    public partial class frmViewSession : Form
    {
        public frmViewSession()
        {
            InitializeComponent();
        }

        #region Property(s)
        /// <summary>
        /// Must be assigned before the form loads, because the Load handler reads it without a null
        /// check.
        /// </summary>
        SessionInfo _Session;
        public SessionInfo Session
        {
            get
            {
                return _Session;
            }
            set
            {
                _Session = value;
            }
        }
        #endregion

        /// <summary>
        /// Resolves each selected row by comparing its Tag (the Id set in ReloadTracks) with
        /// Session.Recordings. Rows with no match are skipped, and an empty selection gives an
        /// empty list.
        /// </summary>
        List<SessionRecording> GetSelectedTracks()
        {
            List<SessionRecording> selected = new List<SessionRecording>();
            if (listTracks.SelectedItems != null && listTracks.SelectedItems.Count > 0)
            {
                foreach (ListViewItem li in listTracks.SelectedItems)
                {
                    var res = Session.Recordings.Where(r => r.Id.Equals(li.Tag.ToString())).FirstOrDefault();
                    if (res != null) selected.Add(res);
                }
            }
            return selected;
        }

        private void buttonCd_Click(object sender, EventArgs e)
        {
            // In trial mode the button does nothing and shows no message.
            if (Utility.IsTrial()) return; 

            bool selectedTracksOnly = false;
            List<SessionRecording> recordingsToBurn = new List<SessionRecording>();
            if (listTracks.SelectedItems != null && listTracks.SelectedItems.Count > 0)
                selectedTracksOnly = MessageBox.Show(this, "You have selected one or more tracks in the list above.  Do you want to only burn those selected tracks?  Click Yes to burn selected tracks only, or click No to burn all tracks.", "Burn Selected Tracks Only?", MessageBoxButtons.YesNo) == DialogResult.Yes;

            if(!selectedTracksOnly)
                recordingsToBurn.AddRange(Session.Recordings);
            else
                recordingsToBurn.AddRange(GetSelectedTracks());

            // Track lengths are summed in milliseconds, so the total becomes a TimeSpan here.
            TimeSpan runTime = TimeSpan.FromMilliseconds(recordingsToBurn.Select(t => t.GetTrackLength()).Sum());
            // Rounds the disc count up per 80 minutes: 80 min gives 1, 80.5 min gives 2, and an
            // empty set gives 0. The count only decides whether to ask; the loop below does the
            // actual split.
            var numberOfCDs = (int)Math.Ceiling(runTime.TotalMinutes / 80);

            if (numberOfCDs > 1 && MessageBox.Show(this, "The tracks you have selected to burn will require multiple discs.  Do you wish to continue?", "Multiple Discs", MessageBoxButtons.YesNo) == DialogResult.No)
                return;

            int i = 0;
            int discNumber = 1;
            // Each pass fills one disc in list order, adding tracks while the running total stays
            // at or under 80 minutes.
            while (i <= recordingsToBurn.Count - 1)
            {
                frmBurn burnDialog = new frmBurn();
                burnDialog.Session = Session;
                List<SessionRecording> tracksToBurn = new List<SessionRecording>();
                TimeSpan discRunTime = TimeSpan.Zero;
                while (i <= recordingsToBurn.Count - 1 && discRunTime.TotalMinutes + TimeSpan.FromMilliseconds(recordingsToBurn[i].GetTrackLength()).TotalMinutes <= 80)
                {
                    tracksToBurn.Add(recordingsToBurn[i]);
                    discRunTime += TimeSpan.FromMilliseconds(recordingsToBurn[i].GetTrackLength());
                    i += 1;
                }
                // A single track longer than 80 minutes never fits the inner loop, so it goes onto
                // a disc by itself. Without this step, i would never advance and the loop would
                // not end.
                if (tracksToBurn.Count == 0)
                {
                    tracksToBurn.Add(recordingsToBurn[i]);
                    i += 1;
                }
                burnDialog.Recordings.AddRange(tracksToBurn);
                burnDialog.Text = "Burning Disc " + discNumber;
                // Runs as a modal dialog, so the next disc's batch is built only after this dialog
                // closes.
                burnDialog.ShowDialog();
                discNumber += 1;
            }
        }

        private void buttonMp3_Click(object sender, EventArgs e)
        {
            if (Utility.IsTrial()) return;

            bool selectedTracksOnly = false;
            bool saveAsSingleMp3 = true;

            if (listTracks.SelectedItems != null && listTracks.SelectedItems.Count > 0)
                selectedTracksOnly = MessageBox.Show(this, "You have selected one or more tracks in the list above.  Do you want to only convert those selected tracks to MP3?  Click Yes to convert the selected tracks only, or click No to convert all the tracks.", "Convert Selected Tracks Only to MP3?", MessageBoxButtons.YesNo) == DialogResult.Yes;

            // Asked every time, even when only one track will be converted.
            saveAsSingleMp3 = MessageBox.Show(this, "Do you want to combine all the tracks into a single MP3 file?  Click Yes to convert all the tracks into an MP3 file, or click No to produce a single MP3 file for each track to be converted.", "Produce Single MP3 File?", MessageBoxButtons.YesNo) == DialogResult.Yes;

            frmMp3 mp3 = new frmMp3();
            // The list is filled only when the user chose selected tracks; otherwise frmMp3 gets
            // an empty Recordings list plus the whole Session.
            if (selectedTracksOnly) mp3.Recordings.AddRange(GetSelectedTracks());
            mp3.Merge = saveAsSingleMp3;
            mp3.Session = Session;
            // Opens non-modally, unlike the burn dialogs.
            mp3.Show();
        }

        private void frmViewSession_Load(object sender, EventArgs e)
        {
            this.labelSessionName.Text = Session.Name;
            this.labelSessionDate.Text = Session.Date.ToString("MMM d, yyyy");
            this.labelSessionPath.Text = Session.Path;

            ReloadTracks();
        }

        /// <summary>
        /// Rebuilds every row from Session.Recordings. Each WAV file is opened to read its duration
        /// and closed again by the using block.
        /// </summary>
        void ReloadTracks()
        {
            this.listTracks.Items.Clear();
            foreach (SessionRecording r in Session.Recordings)
            {
                string sDuration = string.Empty;
                using (NAudio.Wave.WaveFileReader reader = new NAudio.Wave.WaveFileReader(r.Filename))
                {
                    // For example, 125 s gives "2 min, 5 sec", and 45 s gives "45 sec".
                    if (reader.TotalTime.TotalMinutes >= 1)
                        sDuration = ((int)reader.TotalTime.TotalMinutes).ToString() + " min, " + reader.TotalTime.Seconds + " sec";
                    else
                        sDuration = ((int)reader.TotalTime.TotalSeconds).ToString() + " sec";
                }

                ListViewItem liTrack = new ListViewItem(r.Sequence.ToString());
                liTrack.SubItems.Add(sDuration);
                liTrack.SubItems.Add(r.Name);
                liTrack.SubItems.Add(r.Filename);
                // The Id stored here is the key that GetSelectedTracks and RenameTrack use to look
                // the recording up.
                liTrack.Tag = r.Id;
                this.listTracks.Items.Add(liTrack);
            }
        }

        private void listTracks_DoubleClick(object sender, EventArgs e)
        {
            RenameTrack();
        }

        private void listTracks_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void renameTrackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RenameTrack();
        }

        private void RenameTrack()
        {
            // Acts only when exactly one row is selected; otherwise it returns without prompting.
            if (listTracks.SelectedItems.Count == 1)
            {
                SessionRecording r = Session.Recordings.Where(record => record.Id.Equals(listTracks.SelectedItems[0].Tag.ToString())).FirstOrDefault();
                frmInput input = new frmInput() { Text = "Change Track Name", Instructions = "Please enter a new Track Name:", Value = r.Name };
                if (input.ShowDialog() == DialogResult.OK)
                {
                    r.Name = input.Value;
                    // Saves the session before reloading so the list shows the stored name.
                    this.Session.Save();
                    ReloadTracks();
                }
            }
        }

        private void buttonShowRecordings_Click(object sender, EventArgs e)
        {
            // Prefers the Recordings subfolder and falls back to the session folder. If neither
            // exists, nothing opens.
            string recordingdirpath = System.IO.Path.Combine(Session.Path, "Recordings");
            if (Directory.Exists(recordingdirpath))
                Process.Start("explorer.exe", recordingdirpath);
            else if (Directory.Exists(Session.Path))
                Process.Start("explorer.exe", Session.Path);
        }
    }
}
