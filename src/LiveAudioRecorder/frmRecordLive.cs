/*
 * Runs a live capture session. On load, a modal dialog supplies the session and the device list is
 * filled. Record opens WaveIn on the chosen device, and each captured buffer goes two ways: into
 * the current segment's WAV file, and through a buffered metering chain that drives the level
 * meters and the waveform. Pause only gates file writes, New Track swaps the writer, and Finish
 * ends capture and opens a viewer form whose closing closes this one. The DataAvailable handler
 * shares paused, wavWriter and the providers with the button handlers, so the writer must be open
 * whenever paused is false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NAudio.Wave;
using NAudio.CoreAudioApi;
using NAudio.Gui;
using NAudio.Wave.SampleProviders;

namespace LiveAudioRecorder
{
    public partial class frmRecordLive : Form
    {
        /// <summary>
        /// Null until the first Record click; FormClosing reads null as an untouched session whose
        /// folder may be deleted.
        /// </summary>
        private SessionRecording CurrentRecording = null;

        /// <summary>
        /// Current recording session.
        /// </summary>
        public SessionInfo Session { get; set; } = null;

        private IWaveIn wavStream;
        private WaveFileWriter wavWriter;
        /// <summary>
        /// Gates only the file write in DataAvailable; capture, metering and the waveform keep
        /// running while it is true.
        /// </summary>
        private bool paused = false;
        /// <summary>
        /// True from Record until EndRecording; FormClosing asks for confirmation while it is set.
        /// </summary>
        private bool recording = false;
        private BufferedWaveProvider bufferedWaveProvider;
        private MeteringSampleProvider meteringSampleProvider;
        private SampleChannel sampleChannel;
        private IWaveProvider wavProvider;
        /// <summary>
        /// Set when the session-info dialog is cancelled; Shown then closes the form and
        /// FormClosing skips the folder delete.
        /// </summary>
        private bool closeImmediately = false;

        public frmRecordLive()
        {
            InitializeComponent();
        }

        private void buttonRecord_Click(object sender, EventArgs e)
        {
            recording = true;
            Session.Save();
            this.buttonRecord.Enabled = false;
            this.buttonPause.Enabled = true;
            this.buttonMaster.Enabled = true;
            this.buttonNewTrack.Enabled = true;
            this.ddlDevices.Enabled = false;

            CurrentRecording = Session.StartNewRecordingSegment();

            // The device chosen in the list is the one recorded.
            wavStream = new WaveIn() { DeviceNumber = ((ListItem<int, string>)ddlDevices.SelectedItem).Value };
            // Keeps the device's default channel count but forces 44100 Hz, matching the output
            // file's rate; mono input is then widened to stereo for writing.
            wavStream.WaveFormat = new WaveFormat(44100, wavStream.WaveFormat.Channels);
            if (wavStream.WaveFormat.Channels == 1)
                wavProvider = new MonoToStereoProvider16(new WaveInProvider(wavStream));
            else
                wavProvider = new WaveInProvider(wavStream);
            
            
            // The file is always 44100 Hz, 16-bit stereo, whatever the device's channel count.
            wavWriter = new WaveFileWriter(CurrentRecording.Filename, new WaveFormat(44100, 2));
            
            // Subscribed before bufferedWaveProvider exists; that is harmless only because the
            // chain is built before StartRecording, so the first callback finds it.
            wavStream.DataAvailable += (s2, e2) =>
            {
                bufferedWaveProvider.AddSamples(e2.Buffer, 0, e2.BytesRecorded);

                // The float array is sized by byte count, which the stereo metering chain fills
                // exactly from 16-bit mono input (two bytes in, two floats out). This read exists to
                // pull samples through the chain so that the PreVolumeMeter and StreamVolume events
                // fire.
                float[] samples = new float[e2.BytesRecorded];
                if (meteringSampleProvider != null)
                    meteringSampleProvider.Read(samples, 0, e2.BytesRecorded);

                // Mono 16-bit input is widened to stereo, so the byte count doubles: 4410 bytes
                // captured yield 8820 bytes to write.
                int mult = wavStream.WaveFormat.Channels == 1 ? 2 : 1;
                byte[] buffer = new byte[e2.BytesRecorded * mult];

                int read = wavProvider.Read(buffer, 0, e2.BytesRecorded * mult);

                // The bytes are still read while paused and then dropped, so the provider's buffer
                // is drained and resuming writes only new audio.
                if (!paused)
                    wavWriter.Write(buffer, 0, read);
            };

            bufferedWaveProvider = new BufferedWaveProvider(wavStream.WaveFormat);
            // If the meters fall behind, excess samples are dropped rather than raising an error.
            bufferedWaveProvider.DiscardOnBufferOverflow = true;
            // Forced to stereo so that both meters have a channel to show.
            sampleChannel = new SampleChannel(bufferedWaveProvider, true);
            sampleChannel.Volume = 1;
            sampleChannel.PreVolumeMeter += (s2, e2) =>
            {
                // Averages the per-channel peaks, e.g. 0.4 and 0.8 give 0.6 for the waveform
                // column.
                float peak = e2.MaxSampleValues.Sum() / e2.MaxSampleValues.Length;
                this.wavePainter.AddMax(peak);
            };

            meteringSampleProvider = new MeteringSampleProvider(sampleChannel);
            meteringSampleProvider.StreamVolume += (s2, e2) =>
            {
                // Index 1 exists even for mono devices because sampleChannel was created in
                // forced-stereo mode.
                this.volumeMeterL.Amplitude = e2.MaxSampleValues[0];
                this.volumeMeterR.Amplitude = e2.MaxSampleValues[1];
                
                Console.WriteLine("AMPLITUDE: " + e2.MaxSampleValues[0]);
            };

           

            // Started last, so every event handler and provider is in place before audio arrives.
            wavStream.StartRecording();

            // Refreshes the list so the new segment shows as "Recording".
            this.ReloadTracks();
            
        }

        private void buttonPause_Click(object sender, EventArgs e)
        {
            // Toggles between paused and running; the gray meter colour is the only visual cue
            // besides the button text.
            paused = !paused;
            if (paused)
            {
                this.volumeMeterL.ForeColor = Color.Gray;
                this.volumeMeterR.ForeColor = Color.Gray;
                wavePainter.ForeColor = Color.Gray;
                this.buttonPause.Text = "Resume";
            }
            else
            {
                this.volumeMeterL.ForeColor = Color.LimeGreen;
                this.volumeMeterR.ForeColor = Color.LimeGreen;
                wavePainter.ForeColor = Color.LimeGreen;
                this.buttonPause.Text = "Pause";
            }
            
            // Refreshes so the current segment's row shows "Paused" or "Recording".
            ReloadTracks();
        }

        private void buttonMaster_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Are you sure you want to stop the current recording and Master it?  You will be unable to continue recording after you do this!", "Stop/Master Recording Now?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The recording is ended before the viewer opens, so the viewer sees closed,
                // complete files.
                EndRecording();
                var viewSession = new frmViewSession() { Session = Session };
                viewSession.FormClosed += viewSession_FormClosed;

                // The form is hidden, not closed. The viewer's FormClosed closes it later, when
                // recording is false and CurrentRecording is set, so the session folder is kept.
                this.Hide();
                viewSession.Show();
            }
         }

        private void EndRecording()
        {
            // Setting paused first stops a late DataAvailable callback from writing to the closed
            // writer.
            paused = true;
            wavWriter.Close();
            wavWriter.Dispose();
            recording = false;
            // Errors from stopping or disposing the device are swallowed so that Session.Save
            // still runs.
            try
            { wavStream.StopRecording(); }
            catch { }
            try
            { wavStream.Dispose(); }
            catch { }
            Session.Save();
        }

        private void viewSession_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Close();
        }

        private void frmRecordLive_Load(object sender, EventArgs e)
        {
            var recordingInfo = new frmRecordingInfo();
            var result = recordingInfo.ShowDialog();
            // The session is taken even when the dialog was cancelled; a cancelled dialog is
            // handled later through closeImmediately.
            Session = recordingInfo.Session;
            recordingInfo.Dispose();

            labelSessionName.Text = Session.Name;
            labelSessionPath.Text = Session.Path;
            // Shows the date as an abbreviated month name, the day without padding and a
            // four-digit year.
            labelSessionDate.Text = Session.Date.ToString("MMM d, yyyy");
            ReloadTracks();
            
            var deviceCount = NAudio.Wave.WaveIn.DeviceCount;
            // Each item carries the WaveIn device index as Value and the product name as Name;
            // buttonRecord_Click reads Value from SelectedItem.
            ddlDevices.ValueMember = "Value";
            ddlDevices.DisplayMember = "Name";

            string defaultLabel = string.Empty;
            for (int i = 0; i < deviceCount; i++)
            {
                var devInfo = NAudio.Wave.WaveIn.GetCapabilities(i);

                ddlDevices.Items.Add(new ListItem<int, string>(i, devInfo.ProductName));

                if (string.IsNullOrEmpty(defaultLabel))
                    defaultLabel = devInfo.ProductName;
            }

            // Setting Text on a drop-down list picks the item with that text, here the first
            // device. With no devices, the text stays empty and no item is selected.
            ddlDevices.Text = defaultLabel;

            // Closing is deferred to Shown instead of being done during Load.
            if (result == DialogResult.Cancel )
            {
                closeImmediately = true;
            }
        }

        private void buttonNewTrack_Click(object sender, EventArgs e)
        {
            // Capture keeps running while the writer is swapped. The pause keeps the handler off
            // the closed writer, and samples arriving in between are lost; then the pause state
            // the user chose holds again, in the new track.
            bool wasPaused = paused;
            paused = true;
            wavWriter.Close();
            wavWriter.Dispose();
            
            CurrentRecording = Session.StartNewRecordingSegment();
            // The new segment uses the same fixed 44100 Hz stereo format as the first one.
            wavWriter = new WaveFileWriter(CurrentRecording.Filename, new WaveFormat(44100, 2));

            paused = wasPaused;

            ReloadTracks();
        }

        private void ReloadTracks()
        {
            this.listTracks.Items.Clear();

            foreach (var record in Session.Recordings)
            {
                var item = new ListViewItem(record.Sequence.ToString());

                string len = string.Empty;
                // The open segment shows its state, because its file is still being written. Older
                // segments report their length read from the file header, truncated to whole
                // seconds, e.g. 12.9 s shows as "12 sec".
                if (record.Id.Equals(CurrentRecording.Id))
                {
                    if (paused)
                    {
                        len = "Paused";
                        item.BackColor = Color.LightGray;
                    } 
                    else
                    {
                        len = "Recording";
                        item.BackColor = Color.LimeGreen;
                    }
                }
                else
                {
                    using (var tmpreader = new WaveFileReader(record.Filename))
                    {
                        var t = tmpreader.TotalTime;
                        len = ((int)t.TotalSeconds).ToString() + " sec";
                    }
                    
                }

                item.SubItems.Add(len);
                item.SubItems.Add(record.Name);
                item.SubItems.Add(record.Filename);

                // RenameTrack finds the recording again by comparing this Tag's string with each
                // recording's Id.
                item.Tag = record.Id;

                this.listTracks.Items.Add(item);
            }
        }

        private void frmRecordLive_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While recording, the close is cancelled unless the user confirms. On confirmation,
            // EndRecording closes the files and the form closes with no folder delete.
            if (recording)
            {
                // recording..  stop it!
                e.Cancel = true;

                if (MessageBox.Show(this, "You are currently recording.  Do you want to cancel recording?", "Cancel Recording?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    EndRecording();
                    e.Cancel = false;
                }
            } else
            {
                // idle..  cancel session.  delete folder and files
                e.Cancel = false;
                // A cancelled session-info dialog sets this flag, and then the folder is left
                // alone. A session with a recording (such as a finished one) is kept. Otherwise an
                // idle close deletes the session folder, and any delete failure is ignored.
                if (! this.closeImmediately && CurrentRecording == null)
                {
                    try
                    {
                        Directory.Delete(Session.Path, true);
                    }
                    catch
                    {
                    }
                }
                
            }
        }

        private void listTracks_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            Console.WriteLine("Before Edit");
        }

        private void changeTrackNameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RenameTrack();
           
        }

        private void frmRecordLive_Shown(object sender, EventArgs e)
        {
            if (this.closeImmediately)
                this.Close();
        }

        private void listTracks_DoubleClick(object sender, EventArgs e)
        {
            RenameTrack();
        }

        private void RenameTrack()
        {
            // Renames only when exactly one row is selected. The new name is saved to the session
            // at once, and the list is rebuilt to show it.
            if (this.listTracks.SelectedItems.Count == 1)
            {
                var item = Session.Recordings.Where(r => r.Id.Equals(this.listTracks.SelectedItems[0].Tag.ToString())).FirstOrDefault();
                var frmName = new frmInput()
                {
                    Text = "Change Track Name",
                    Instructions = "Please enter a new Track Name:",
                    Value = item.Name
                };

                if (frmName.ShowDialog() == DialogResult.OK)
                {
                    item.Name = frmName.Value;
                    Session.Save();

                    ReloadTracks();

                }
            }
        }

        private void volumeMeterR_Click(object sender, EventArgs e)
        {

        }
    }
}
