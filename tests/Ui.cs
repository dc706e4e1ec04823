using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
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
        static readonly Queue<KeyValuePair<string, Action<Form>>> answers = new Queue<KeyValuePair<string, Action<Form>>>();

        /// <summary>The stand-in microphones: one second of a rising and of a falling ramp.</summary>
        public static readonly string[] Devices;

        static Ui()
        {
            string folder = NewFolder();
            Devices = new[] { WriteWav(Path.Combine(folder, "mic.wav"), 44100, 1, i => (short)(i % 44100 - 22050)),
                              WriteWav(Path.Combine(folder, "line.wav"), 44100, 1, i => (short)(22050 - i % 44100)) };
            Environment.SetEnvironmentVariable("WINMM_STUB_WAVE_IN", string.Join(":", Devices));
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
                    var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == answers.Peek().Key);
                    if (form == null) return;
                    var answer = answers.Dequeue().Value;
                    form.BeginInvoke((MethodInvoker)(() => answer(form)));
                };
                timer.Start();
                try { test(); }
                catch (Exception e) { error = e; }
                finally
                {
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
            answers.Enqueue(new KeyValuePair<string, Action<Form>>(caption, answer));
        }

        /// <summary>Answers the next message box with this caption by its button.</summary>
        public static void Answer(string caption, string button)
        {
            Answer(caption, form => Click(form, button));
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
                Assert.True(DateTime.Now < until, "timed out waiting");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Call(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        public static string WriteWav(string path, int frames, int channels, Func<int, short> sample)
        {
            using (var writer = new NAudio.Wave.WaveFileWriter(path, new NAudio.Wave.WaveFormat(44100, channels)))
                for (int i = 0; i < frames * channels; i++)
                    writer.WriteSample(sample(i) / 32768f);
            return path;
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "lar-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
