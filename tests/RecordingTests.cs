/*
 * Exercises the live recorder and the review window together on the shared UI thread. This covers
 * recording from one of two generated device files, pausing, starting new tracks, renaming,
 * mastering into the review, closing, and opening folders. Helpers read private fields by
 * reflection, so tests wait on the recorded length rather than on what is drawn on screen. Each
 * recorded WAV is checked sample by sample against the device's ramp, which shows that the right
 * device was captured and that no samples were lost or doubled.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NAudio.Gui;
using NAudio.Wave;
using Xunit;

namespace LiveAudioRecorder.Tests
{
    /// <summary>
    /// The recorder and review windows as the program joins them, recording from the winmm
    /// stand-in, which plays Ui.Devices: a rising ramp on mic.wav and a falling one on line.wav.
    /// </summary>
    public class RecordingTests
    {
        /// <summary>
        /// The new-session answer must be queued before the constructor runs, because the
        /// constructor raises that dialog; every session here is named Show.
        /// </summary>
        static frmRecordLive OpenRecorder(string parent)
        {
            Ui.AnswerNewSession("Show", parent);
            var recorder = new frmRecordLive();
            recorder.Show();
            return recorder;
        }

        /// <summary>Records until the current track's file has grown by this many seconds.</summary>
        static void Record(frmRecordLive recorder, double seconds)
        {
            long start = Ui.Get<WaveFileWriter>(recorder, "wavWriter").Length;
            // 176400 is one second of 44.1 kHz 16-bit stereo: 44100 frames times 2 channels times
            // 2 bytes, so waiting for 0.3 seconds means waiting for 52920 more bytes.
            Ui.WaitFor(() => Ui.Get<WaveFileWriter>(recorder, "wavWriter").Length >= start + seconds * 176400);
        }

        static string[] Rows(Control form, int column)
        {
            // Column 1 holds a track's length or state, such as 1 sec, Recording or Paused, and
            // column 2 holds its name.
            return Ui.Get<ListView>(form, "listTracks").Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }

        /// <summary>
        /// The file is 44.1 kHz 16-bit stereo with both channels alike, and its samples follow the
        /// device's ramp one by one, rising (step 1) or falling (step -1).
        /// </summary>
        static void AssertRamp(string file, int step)
        {
            using (var reader = new WaveFileReader(file))
            {
                Assert.Equal(new WaveFormat(44100, 2), reader.WaveFormat);
                // Length counts the bytes of the data chunk, so the whole recording is read at
                // once.
                var bytes = new byte[reader.Length];
                reader.Read(bytes, 0, bytes.Length);
                // More than 4000 bytes means at least a thousand frames are compared.
                Assert.True(bytes.Length > 4000);
                // Each 4-byte frame is compared with the one before it, so the loop starts at the
                // second frame.
                for (int i = 4; i < bytes.Length; i += 4)
                {
                    short left = BitConverter.ToInt16(bytes, i), right = BitConverter.ToInt16(bytes, i + 2);
                    int previous = BitConverter.ToInt16(bytes, i - 4);
                    Assert.Equal(left, right);
                    // The ramp wraps every 44100 samples: rising from 22049 to -22050 gives a
                    // difference of -44099, and -44099 - 1 = -44100 is still a multiple of 44100.
                    // A lost or repeated sample leaves a remainder instead.
                    Assert.True((left - previous - step) % 44100 == 0, "sample " + i / 4 + " breaks the ramp");
                }
            }
        }

        [Fact]
        public void TheChosenDeviceIsRecordedAndLocked()
        {
            string parent = Ui.NewFolder();
            SessionInfo session = null;
            Ui.Run(() =>
            {
                var recorder = OpenRecorder(parent);
                var devices = Ui.Get<ComboBox>(recorder, "ddlDevices");
                // Index 1 is line.wav, the falling ramp, hence the step of -1 below.
                devices.SelectedIndex = 1;
                Ui.Call(recorder, "buttonRecord_Click");
                // The device list is disabled as soon as recording starts.
                Assert.False(devices.Enabled);
                Record(recorder, 0.3);
                Ui.Answer("Cancel Recording?", "Yes");
                recorder.Close();
                session = recorder.Session;
            });
            AssertRamp(session.Recordings.Single().Filename, -1);
        }

        [Fact]
        public void StartRecordingWritesTrackOneAndMovesTheMeters()
        {
            string parent = Ui.NewFolder();
            SessionInfo session = null;
            Ui.Run(() =>
            {
                var recorder = OpenRecorder(parent);
                Ui.Call(recorder, "buttonRecord_Click");
                session = recorder.Session;
                // The session file is written when recording starts, before any audio arrives.
                Assert.True(File.Exists(Path.Combine(session.Path, "session.json")));
                Assert.Equal(new[] { "Recording" }, Rows(recorder, 1));
                Record(recorder, 0.5);
                Assert.True(Ui.Get<VolumeMeter>(recorder, "volumeMeterL").Amplitude > 0);
                Assert.True(Ui.Get<VolumeMeter>(recorder, "volumeMeterR").Amplitude > 0);
                // A non-empty private samples list in the painter shows that the waveform received
                // audio.
                Assert.NotEmpty(Ui.Get<System.Collections.Generic.List<float>>(Ui.Get<WaveformPainter>(recorder, "wavePainter"), "samples"));
                Ui.Answer("Cancel Recording?", "Yes");
                recorder.Close();
            });
            // Tracks are written into the Recordings subfolder of the session folder.
            Assert.Equal(Path.Combine(session.Path, "Recordings"), Path.GetDirectoryName(session.Recordings.Single().Filename));
            AssertRamp(session.Recordings.Single().Filename, 1);
        }

        [Fact]
        public void PauseWritesNothingAndResumeGoesOnInTheSameTrack()
        {
            Ui.Run(() =>
            {
                var recorder = OpenRecorder(Ui.NewFolder());
                Ui.Call(recorder, "buttonRecord_Click");
                Record(recorder, 0.2);
                Ui.Call(recorder, "buttonPause_Click");
                long paused = Ui.Get<WaveFileWriter>(recorder, "wavWriter").Length;
                var until = DateTime.Now.AddSeconds(0.5);
                // Pumping messages for half a second gives any audio that still arrived a chance
                // to be written, which the length check would catch.
                Ui.WaitFor(() => DateTime.Now > until);
                Assert.Equal(paused, Ui.Get<WaveFileWriter>(recorder, "wavWriter").Length);
                Assert.Equal(new[] { "Paused" }, Rows(recorder, 1));
                // While paused, the meters and the waveform are drawn in gray.
                Assert.Equal(Color.Gray, Ui.Get<VolumeMeter>(recorder, "volumeMeterL").ForeColor);
                Assert.Equal(Color.Gray, Ui.Get<WaveformPainter>(recorder, "wavePainter").ForeColor);
                Ui.Call(recorder, "buttonPause_Click");
                Record(recorder, 0.2);
                Assert.Equal(new[] { "Recording" }, Rows(recorder, 1));
                // Resuming appends to the same file rather than starting a second track.
                Assert.Single(recorder.Session.Recordings);
                Ui.Answer("Cancel Recording?", "Yes");
                recorder.Close();
            });
        }

        [Fact]
        public void NewTrackWhilePausedStaysPaused()
        {
            Ui.Run(() =>
            {
                var recorder = OpenRecorder(Ui.NewFolder());
                Ui.Call(recorder, "buttonRecord_Click");
                Record(recorder, 0.2);
                Ui.Call(recorder, "buttonPause_Click");
                Ui.Call(recorder, "buttonNewTrack_Click");
                var until = DateTime.Now.AddSeconds(0.5);
                Ui.WaitFor(() => DateTime.Now > until);
                // The new track's writer stays empty while paused.
                Assert.Equal(0, Ui.Get<WaveFileWriter>(recorder, "wavWriter").Length);
                // Track one recorded only 0.2 seconds, which shows as 0 sec.
                Assert.Equal(new[] { "0 sec", "Paused" }, Rows(recorder, 1));
                Ui.Answer("Cancel Recording?", "Yes");
                recorder.Close();
            });
        }

        [Fact]
        public void NewTrackClosesTheFileAndRenamingIsSaved()
        {
            Ui.Run(() =>
            {
                var recorder = OpenRecorder(Ui.NewFolder());
                Ui.Call(recorder, "buttonRecord_Click");
                // After 1.1 seconds, the closed track shows as 1 sec.
                Record(recorder, 1.1);
                Ui.Call(recorder, "buttonNewTrack_Click");
                Record(recorder, 0.1);
                Assert.Equal(new[] { "1 sec", "Recording" }, Rows(recorder, 1));

                Ui.Get<ListView>(recorder, "listTracks").Items[0].Selected = true;
                Ui.Answer("Change Track Name", form => { ((frmInput)form).Value = "Intro"; Ui.Click(form, "OK"); });
                // Double-clicking the selected row opens the rename box, which the queued answer
                // fills through frmInput's Value.
                Ui.Call(recorder, "listTracks_DoubleClick");
                Assert.Equal(new[] { "Intro", "Track 2" }, Rows(recorder, 2));
                // Renaming saves the session file at once, while recording is still going on.
                Assert.Contains("\"Name\":\"Intro\"", File.ReadAllText(Path.Combine(recorder.Session.Path, "session.json")));
                Ui.Answer("Cancel Recording?", "Yes");
                recorder.Close();
            });
        }

        [Fact]
        public void FinishShowsTheReviewAndClosingItKeepsTheSession()
        {
            string parent = Ui.NewFolder();
            SessionInfo session = null;
            Ui.Run(() =>
            {
                var recorder = OpenRecorder(parent);
                Ui.Call(recorder, "buttonRecord_Click");
                Record(recorder, 0.3);
                Ui.Answer("Stop/Master Recording Now?", "Yes");
                // Mastering hides the recorder rather than closing it, and opens the review window
                // on the same session.
                Ui.Call(recorder, "buttonMaster_Click");
                Assert.False(recorder.Visible);
                var review = Application.OpenForms.OfType<frmViewSession>().Single();
                session = review.Session;
                Assert.Equal("Show", Ui.Get<Label>(review, "labelSessionName").Text);
                Assert.Equal(session.Path, Ui.Get<Label>(review, "labelSessionPath").Text);
                Assert.Equal(new[] { "0 sec" }, Rows(review, 1));

                Ui.Get<ListView>(review, "listTracks").Items[0].Selected = true;
                Ui.Answer("Change Track Name", form => { ((frmInput)form).Value = "Finale"; Ui.Click(form, "OK"); });
                Ui.Call(review, "renameTrackToolStripMenuItem_Click");
                Assert.Equal(new[] { "Finale" }, Rows(review, 2));
                review.Close();
                // Closing the review also disposes the hidden recorder.
                Assert.True(recorder.IsDisposed);
            });
            // The recording and the renamed track survive after the windows close.
            Assert.True(File.Exists(session.Recordings.Single().Filename));
            Assert.Contains("\"Name\":\"Finale\"", File.ReadAllText(Path.Combine(session.Path, "session.json")));
        }

        [Fact]
        public void ClosingWhileRecordingAsksAndAnIdleSessionIsDeleted()
        {
            Ui.Run(() =>
            {
                var recorder = OpenRecorder(Ui.NewFolder());
                Ui.Call(recorder, "buttonRecord_Click");
                Ui.Answer("Cancel Recording?", "No");
                // Answering No keeps the window open and the recording going.
                recorder.Close();
                Assert.False(recorder.IsDisposed);
                Record(recorder, 0.1);
                Ui.Answer("Cancel Recording?", "Yes");
                recorder.Close();
                Assert.True(recorder.IsDisposed);
                // Cancelling a session that has recorded audio keeps its file.
                Assert.True(File.Exists(recorder.Session.Recordings.Single().Filename));

                var idle = OpenRecorder(Ui.NewFolder());
                // Even with its session file saved, a session with no recording has its folder
                // removed on close.
                idle.Session.Save();
                idle.Close();
                Assert.False(Directory.Exists(idle.Session.Path));
            });
        }

        [Fact]
        public void ReviewListsLengthsAndOpensTheRecordingsOrSessionFolder()
        {
            var session = Ui.NewSession("Review", 125, 45);
            // The third track is written at 100 Hz mono: 3630 * 100 frames is 3630 seconds, which
            // shows as 60 min, 30 sec.
            Ui.WriteWav(session.StartNewRecordingSegment().Filename, 100, 1, 3630 * 100, i => 0);
            string folder = Ui.NewFolder();

            // A stand-in Explorer for this test alone, which notes the folder it is given.
            string opened = Path.Combine(folder, "opened.txt");
            File.WriteAllText(Path.Combine(folder, "explorer.exe"), "#!/bin/sh\necho \"$*\" > '" + opened + "'\n");
            // The script needs execute permission before it can be run from PATH.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(folder, "explorer.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting this folder first, with the Unix separator, makes this explorer.exe the one
            // found.
            Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
            try
            {
                Ui.Run(() =>
                {
                    var review = new frmViewSession { Session = session };
                    review.Show();
                    Assert.Equal(new[] { "2 min, 5 sec", "45 sec", "60 min, 30 sec" }, Rows(review, 1));
                    Ui.Call(review, "buttonShowRecordings_Click");
                    Ui.WaitFor(() => File.Exists(opened));
                    Ui.WaitFor(() => File.ReadAllText(opened).Trim() == Path.Combine(session.Path, "Recordings"));
                    File.Delete(opened);
                    // With the Recordings folder gone, the button falls back to opening the
                    // session folder.
                    Directory.Delete(Path.Combine(session.Path, "Recordings"), true);
                    Ui.Call(review, "buttonShowRecordings_Click");
                    Ui.WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).Trim() == session.Path);
                    review.Close();
                });
            }
            finally
            {
                // PATH is restored even when the test fails, so later tests see the original
                // value.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Theory]
        [InlineData("buttonMp3_Click")]
        [InlineData("buttonCd_Click")]
        public void ConvertAndBurnOpenNothingInTrialMode(string handler)
        {
            Ui.Run(() =>
            {
                // In trial mode, neither handler may open a second window.
                var review = new frmViewSession { Session = Ui.NewSession("Trial", 1) };
                review.Show();
                Ui.Call(review, handler);
                // DoEvents lets any form shown through a posted message appear before the check.
                Application.DoEvents();
                Assert.Equal(new Form[] { review }, Application.OpenForms.Cast<Form>());
                review.Close();
            });
        }
    }
}
