/*
 * Drives the MP3 conversion window on the shared UI thread against sessions of generated sine-wave
 * tracks, then inspects the output files. It checks per-track MP3s beside each WAV, with their ID3
 * tags, and a merged session MP3 whose frame count is read with NAudio. Each test queues its
 * dialog answers before showing the window, then waits for the window to dispose itself, which
 * marks the end of the conversion. A missing merged file shows that merging was skipped or
 * stopped.
 */
using System;
using System.IO;
using System.Linq;
using NAudio.Wave;
using Xunit;

namespace LiveAudioRecorder.Tests
{
    /// <summary>
    /// frmMp3 opened as the review window's Convert button opens it, behind its trial check.
    /// </summary>
    public class Mp3Tests
    {
        /// <summary>
        /// Queues the completion answer before Show so the timer can click it whenever it appears;
        /// the merge test passes no recordings and still expects every track to be converted.
        /// </summary>
        static frmMp3 Convert(SessionInfo session, bool merge, params SessionRecording[] recordings)
        {
            var mp3 = new frmMp3();
            mp3.Recordings.AddRange(recordings);
            mp3.Merge = merge;
            mp3.Session = session;
            Ui.Answer("Conversion Complete!", "OK");
            mp3.Show();
            Ui.WaitFor(() => mp3.IsDisposed, 60);
            return mp3;
        }

        /// <summary>The MP3 frames after the ID3v2 tag; Xing says whether the first is a Xing/Info frame.</summary>
        static int Frames(string file, out bool xing)
        {
            using (var input = File.OpenRead(file))
            {
                Id3v2Tag.ReadTag(input);
                // Repeat only serves as a lazy, practically endless source; TakeWhile stops at the
                // first null, which LoadFromStream returns at the end of the stream.
                var frames = Enumerable.Repeat(0, int.MaxValue).Select(_ => Mp3Frame.LoadFromStream(input)).TakeWhile(f => f != null).ToList();
                // frames[0] throws on a file with no frames.
                xing = XingHeader.LoadXingHeader(frames[0]) != null;
                return frames.Count;
            }
        }

        [Fact]
        public void EachTrackGetsATaggedMp3BesideItsWav()
        {
            var session = Ui.NewSession("Night.wav Set", 1, 1.5);
            var second = session.Recordings[1];
            // The source path is read before the assignment, so the file is moved and Filename is
            // updated to the upper-case .WAV name in one step; the MP3 must still land beside it.
            File.Move(second.Filename, second.Filename = Path.ChangeExtension(second.Filename, ".WAV"));
            Ui.Run(() =>
            {
                // Merge stays at its default here, and no recordings are selected.
                var mp3 = new frmMp3 { Session = session };
                // Answered before the conversion starts, so that it cannot come after the end.
                Ui.Answer("Cancel?", "No");
                // Pressing Cancel before Show and answering No leaves the conversion to run to its
                // end.
                Ui.Call(mp3, "buttonCancel_Click");
                Ui.Answer("Conversion Complete!", "OK");
                mp3.Show();
                Ui.WaitFor(() => mp3.IsDisposed, 60);
            });
            for (int i = 0; i < 2; i++)
            {
                var rec = session.Recordings[i];
                Assert.True(File.Exists(rec.Filename));
                var tag = TagLib.File.Create(Path.ChangeExtension(rec.Filename, ".mp3")).Tag;
                // Year comes from the session date, track number and count from the track's
                // position among the two tracks, and album from the session name.
                Assert.Equal(new object[] { (uint)rec.Date.Year, (uint)(i + 1), 2u, rec.Name, "Night.wav Set" },
                    new object[] { tag.Year, tag.Track, tag.TrackCount, tag.Title, tag.Album });
            }
            Assert.False(File.Exists(Path.Combine(session.Path, "Recordings", "Night.wav Set.mp3")));
        }

        [Fact]
        public void MergingJoinsTheTracksFramesWithoutTheirXingFrames()
        {
            var session = Ui.NewSession("Gig: Two", 1, 2);
            Ui.Run(() => Convert(session, true));
            // The colon in the session name becomes an underscore in the file name.
            string merged = Path.Combine(session.Path, "Recordings", "Gig_ Two.mp3");
            bool xing;
            // A track whose first frame is a Xing/Info header adds one frame fewer, because the
            // merged file keeps none of those frames.
            int expected = session.Recordings.Sum(r => Frames(Path.ChangeExtension(r.Filename, ".mp3"), out xing) - (xing ? 1 : 0));
            Assert.Equal(expected, Frames(merged, out xing));
            Assert.False(xing);
            var tag = TagLib.File.Create(merged).Tag;
            Assert.Equal(new object[] { 2024u, "Gig: Two", "Gig: Two" }, new object[] { tag.Year, tag.Title, tag.Album });
        }

        [Fact]
        public void OnlyTheSelectedTracksAreConvertedAndMerged()
        {
            var session = Ui.NewSession("Pick", 1, 1, 1);
            Ui.Run(() => Convert(session, true, session.Recordings[1]));
            Assert.Equal(new[] { false, true, false }, session.Recordings.Select(r => File.Exists(Path.ChangeExtension(r.Filename, ".mp3"))));
            bool xing;
            // The single selected track is expected to start with a Xing/Info frame, so the merged
            // file should have exactly one frame fewer.
            Assert.Equal(Frames(Path.ChangeExtension(session.Recordings[1].Filename, ".mp3"), out xing) - 1,
                Frames(Path.Combine(session.Path, "Recordings", "Pick.mp3"), out xing));
        }

        [Fact]
        public void ATrackThatCannotBeConvertedIsShownAndCloses()
        {
            var session = Ui.NewSession("Lost", 1, 1);
            // Removing the second track's WAV makes its conversion fail partway through the
            // session.
            File.Delete(session.Recordings[1].Filename);
            string message = null;
            Ui.Run(() =>
            {
                var mp3 = new frmMp3 { Session = session, Merge = true };
                Ui.Answer("Convert to MP3", "OK", text => message = text);
                mp3.Show();
                Ui.WaitFor(() => mp3.IsDisposed);
            });
            // The error box must name the missing file, and no merged file may be written.
            Assert.Contains(session.Recordings[1].Filename, message);
            Assert.False(File.Exists(Path.Combine(session.Path, "Recordings", "Lost.mp3")));
        }

        [Fact]
        public void CancelDuringTheLastTrackShowsNoCompletionAndCloses()
        {
            var session = Ui.NewSession("Stop", 1, 1, 1);
            string message = null;
            Ui.Run(() =>
            {
                var mp3 = new frmMp3 { Session = session, Merge = true };
                Ui.CancelAt(mp3, "Converting Track 3 of 3");
                // The callback only records text if the completion box appears, so message stays
                // null otherwise.
                Ui.Answer("Conversion Complete!", "OK", text => message = text);
                // The conversion runs on this thread, so the cancel lands while the last track is
                // converted, however fast the machine.
                Ui.Inline(mp3.Show);
                Ui.WaitFor(() => mp3.IsDisposed);
            });
            Assert.Null(message);
            // The track being converted when Cancel lands is still finished, but the merge that
            // would follow is not.
            Assert.All(session.Recordings, r => Assert.True(File.Exists(Path.ChangeExtension(r.Filename, ".mp3"))));
            Assert.False(File.Exists(Path.Combine(session.Path, "Recordings", "Stop.mp3")));
        }
    }
}
