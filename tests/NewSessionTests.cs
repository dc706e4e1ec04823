/*
 * Covers the new-session dialog that the recorder window raises when it is created, answering it
 * through Ui's caption queue. The recorder test checks what the window shows once Shown fires. The
 * dialog test walks through two refused inputs before an accepted one. The cancel test checks that
 * the program ends without touching existing folders.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace LiveAudioRecorder.Tests
{
    public class NewSessionTests
    {
        [Fact]
        public void OkOpensTheRecorderOnTheNewSession()
        {
            string parent = Ui.NewFolder();
            Ui.Run(() =>
            {
                Form dialog = null;
                // The answered callback keeps the dialog so the test can check afterwards that it
                // was disposed.
                Ui.AnswerNewSession("Gig: Live", parent, answered: d => dialog = d);
                var recorder = new frmRecordLive();
                recorder.Shown += (s, e) =>
                {
                    Assert.Equal("Gig: Live", Ui.Get<Label>(recorder, "labelSessionName").Text);
                    // The colon in the session name is turned into an underscore for the folder
                    // name.
                    Assert.Equal(Path.Combine(parent, "Gig_ Live"), Ui.Get<Label>(recorder, "labelSessionPath").Text);
                    Assert.Equal(DateTime.Today.ToString("MMM d, yyyy"), Ui.Get<Label>(recorder, "labelSessionDate").Text);
                    var devices = Ui.Get<ComboBox>(recorder, "ddlDevices");
                    // Device names follow the order of Ui.Devices, and the first one is
                    // preselected.
                    Assert.Equal(new[] { "mic.wav", "line.wav" }, devices.Items.Cast<object>().Select(devices.GetItemText));
                    Assert.Equal("mic.wav", devices.Text);
                    recorder.Close();
                };
                // Application.Run returns once the Shown handler closes the recorder.
                Application.Run(recorder);
                // Left to Mono's finalizer, the dialog could end the program at exit.
                Assert.True(dialog.IsDisposed);
            });
        }

        [Fact]
        public void AnEmptyNameOrAnExistingFolderIsRefused()
        {
            string parent = Ui.NewFolder();
            Directory.CreateDirectory(Path.Combine(parent, "Taken"));
            SessionInfo session = null;
            Ui.Run(() =>
            {
                var dialog = new frmRecordingInfo();
                // The answers are consumed in order: a blank name brings up the Session Name box,
                // an existing folder brings up the Session Folder Exists box, and only the third
                // try closes the dialog with OK.
                Ui.AnswerNewSession(" ", parent);
                Ui.Answer("Session Name", "OK");
                Ui.AnswerNewSession("Taken", parent);
                Ui.Answer("Session Folder Exists", "OK");
                Ui.AnswerNewSession("Fresh", parent);
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                session = dialog.Session;
            });
            Assert.Equal(Path.Combine(parent, "Fresh"), session.Path);
            // Accepting the dialog creates no folder for Fresh; only the folder made before the
            // test is present.
            Assert.Equal(new[] { "Taken" }, Directory.GetDirectories(parent).Select(Path.GetFileName));
        }

        [Fact]
        public void CancelClosesTheProgramAndTouchesNoFolder()
        {
            string parent = Ui.NewFolder();
            string existing = Directory.CreateDirectory(Path.Combine(parent, "Old")).FullName;
            Ui.Run(() =>
            {
                Ui.AnswerNewSession("Old", parent, "Cancel");
                // Cancelling the dialog makes Application.Run return without the recorder window
                // staying open.
                Application.Run(new frmRecordLive());
            });
            // Paths are compared in full, so GetDirectories must list nothing but the folder
            // created above.
            Assert.Equal(new[] { existing }, Directory.GetDirectories(parent));
        }
    }
}
