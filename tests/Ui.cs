using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LiveAudioRecorder.Tests
{
    /// <summary>
    /// Runs test code on one long-lived UI thread, as the program has, and answers its modal
    /// dialogs by their captions, in order.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static readonly Queue<Tuple<string, bool, Action<Form>>> answers = new Queue<Tuple<string, bool, Action<Form>>>();
        static Exception handlerError;

        /// <summary>The stand-in microphones: one second of a rising and of a falling ramp.</summary>
        public static readonly string[] Devices;

        static Ui()
        {
            string folder = NewFolder();
            Devices = new[] { WriteWav(Path.Combine(folder, "mic.wav"), 44100, 1, 44100, i => (short)(i % 44100 - 22050)),
                              WriteWav(Path.Combine(folder, "line.wav"), 44100, 1, 44100, i => (short)(22050 - i % 44100)) };
            Environment.SetEnvironmentVariable("WINMM_STUB_WAVE_IN", string.Join(":", Devices));
            // An exception in an event handler fails the test instead of opening Mono's dialog.
            Application.ThreadException += (s, e) => handlerError = handlerError ?? e.Exception;
            var thread = new Thread(() => { foreach (var action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action test)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    if (answers.Count == 0) return;
                    var next = answers.Peek();
                    // A message box may share its caption with the dialog that shows it.
                    var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Text == next.Item1
                        && (!next.Item2 || f.GetType().DeclaringType == typeof(MessageBox)));
                    if (form == null) return;
                    var answer = answers.Dequeue().Item3;
                    form.BeginInvoke((MethodInvoker)(() => answer(form)));
                };
                timer.Start();
                handlerError = null;
                try { test(); }
                catch (Exception e) { error = handlerError ?? e; }
                finally
                {
                    // A failed test leaves its windows open: close them, ending any recording.
                    answers.Clear();
                    foreach (var form in Application.OpenForms.Cast<Form>().Reverse().ToArray())
                    {
                        Answer("Cancel Recording?", "Yes");
                        try { form.Close(); } catch { }
                    }
                    timer.Dispose();
                    answers.Clear();
                    done.Set();
                }
            });
            Assert.True(done.Wait(TimeSpan.FromMinutes(2)), "the UI thread did not finish");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Answers the next dialog shown with this caption.</summary>
        public static void Answer(string caption, Action<Form> answer)
        {
            answers.Enqueue(Tuple.Create(caption, false, answer));
        }

        /// <summary>Answers the next message box with this caption by its button, handing on its text.</summary>
        public static void Answer(string caption, string button, Action<string> text = null)
        {
            answers.Enqueue(Tuple.Create<string, bool, Action<Form>>(caption, true, form =>
            {
                text?.Invoke(Get<string>(form, "msgbox_text"));
                Click(form, button);
            }));
        }

        public static void Click(Form form, string button)
        {
            form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
        }

        /// <summary>Pumps messages until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (handlerError != null) ExceptionDispatchInfo.Capture(handlerError).Throw();
                Assert.True(DateTime.Now < until, "timed out waiting");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Runs each task at once on the thread that starts it.</summary>
        class InlineScheduler : TaskScheduler
        {
            protected override void QueueTask(Task task) { TryExecuteTask(task); }
            protected override bool TryExecuteTaskInline(Task task, bool queued) { return TryExecuteTask(task); }
            protected override IEnumerable<Task> GetScheduledTasks() { return new Task[0]; }
        }

        /// <summary>
        /// Runs the action, and the tasks it starts, on this thread, so a dialog's background work
        /// shows each status at once, however fast the machine.
        /// </summary>
        public static void Inline(Action action)
        {
            new TaskFactory(new InlineScheduler()).StartNew(action).Wait();
        }

        /// <summary>Presses the dialog's Cancel and answers Yes as soon as its status reads this text.</summary>
        public static void CancelAt(Form dialog, string text)
        {
            Answer("Cancel?", "Yes");
            var status = Get<Label>(dialog, "labelStatus");
            status.TextChanged += (s, e) =>
            {
                if (status.Text == text)
                    Call(dialog, "buttonCancel_Click");
            };
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Call(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        public static string WriteWav(string path, int rate, int channels, int frames, Func<int, short> sample)
        {
            using (var writer = new NAudio.Wave.WaveFileWriter(path, new NAudio.Wave.WaveFormat(rate, channels)))
                writer.WriteSamples(Enumerable.Range(0, frames * channels).Select(i => sample(i)).ToArray(), 0, frames * channels);
            return path;
        }

        /// <summary>A session in a new folder with a 44.1 kHz stereo track of each length.</summary>
        public static SessionInfo NewSession(string name, params double[] seconds)
        {
            var session = new SessionInfo { Name = name, Date = new DateTime(2024, 5, 1), Path = Path.Combine(NewFolder(), name) };
            foreach (double length in seconds)
                WriteWav(session.StartNewRecordingSegment().Filename, 44100, 2, (int)(length * 44100), i => (short)(8000 * Math.Sin(i * 0.03)));
            return session;
        }

        /// <summary>Answers the next new-session dialog with this name and parent folder, handing it on.</summary>
        public static void AnswerNewSession(string name, string parent, string button = "OK", Action<Form> answered = null)
        {
            Answer("New Recording Session", dialog =>
            {
                Get<TextBox>(dialog, "textName").Text = name;
                Get<TextBox>(dialog, "textFolder").Text = parent;
                Click(dialog, button);
                answered?.Invoke(dialog);
            });
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lar-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
