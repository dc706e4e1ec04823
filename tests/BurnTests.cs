using System;
using System.IO;
using System.Linq;
using Imapi.Net.Interop.Exceptions;
using NAudio.Wave;
using Xunit;

namespace LiveAudioRecorder.Tests
{
    /// <summary>
    /// frmBurn opened as the review window's Burn button opens it, behind its trial check, with
    /// the IMAPI stand-in writing disc images into a folder of the test's.
    /// </summary>
    public class BurnTests
    {
        /// <summary>
        /// Burns the session's tracks and returns the message the dialog showed; with cancel,
        /// Cancel is pressed and answered Yes while the last track is staged.
        /// </summary>
        static string Burn(SessionInfo session, string discs, bool cancel = false)
        {
            Environment.SetEnvironmentVariable("IMAPI_STUB_DISC_FOLDER", discs);
            string message = null;
            Ui.Run(() =>
            {
                frmBurn burnDialog = new frmBurn();
                burnDialog.Session = session;
                burnDialog.Recordings.AddRange(session.Recordings);
                burnDialog.Text = "Burning Disc 1";
                int count = session.Recordings.Count;
                if (cancel)
                    Ui.CancelAt(burnDialog, "Staging Track " + count + " of " + count);
                Ui.Answer("Burning Disc 1", "OK", text => message = text);
                // With cancel, the burn runs on this thread, which its status shows on at once, so
                // the cancel lands while the last track is staged, however fast the machine.
                if (cancel)
                    Ui.Inline(() => burnDialog.ShowDialog());
                else
                    burnDialog.ShowDialog();
            });
            return message;
        }

        [Fact]
        public void BurnsEveryTrackInOrderPaddedToWholeBlocks()
        {
            var session = Ui.NewSession("Disc", 4.5, 5);
            string discs = Ui.NewFolder();
            Assert.Equal("Burn Complete!", Burn(session, discs));

            var expected = new MemoryStream();
            foreach (var rec in session.Recordings)
            {
                using (var reader = new WaveFileReader(rec.Filename))
                    reader.CopyTo(expected);
                expected.SetLength((expected.Length + 2351) / 2352 * 2352);
                expected.Position = expected.Length;
            }
            Assert.Equal(expected.ToArray(), File.ReadAllBytes(Path.Combine(discs, "disc1.bin")));
            Assert.Equal("FILE \"disc1.bin\" BINARY\r\n  TRACK 01 AUDIO\r\n    INDEX 01 00:00:00\r\n  TRACK 02 AUDIO\r\n    INDEX 01 00:04:38\r\n",
                File.ReadAllText(Path.Combine(discs, "disc1.cue")));
        }

        [Fact]
        public void ATrackShorterThanFourSecondsIsRefused()
        {
            string discs = Ui.NewFolder();
            Assert.Equal(new AudioTrackTooShortException().Message, Burn(Ui.NewSession("Short", 5, 3.9), discs));
            Assert.Empty(Directory.GetFiles(discs));
        }

        [Fact]
        public void CancelDuringTheLastTrackRecordsNoDisc()
        {
            string discs = Ui.NewFolder();
            Assert.Null(Burn(Ui.NewSession("Cancelled", 5, 5), discs, cancel: true));
            Assert.Empty(Directory.GetFiles(discs));
        }
    }
}
