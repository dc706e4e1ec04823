using System;
using NAudio.Wave;

namespace LiveAudioRecorder
{
    /// <summary>
    /// One track of a session and its WAV file.
    /// </summary>
    public class SessionRecording
    {
        public string Id { get; set; }
        public int Sequence { get; set; }
        public string Name { get; set; }
        public string Filename { get; set; }
        public DateTime Date { get; set; }

        /// <summary>
        /// The length of the track's WAV file in milliseconds.
        /// </summary>
        public double GetTrackLength()
        {
            using (var reader = new WaveFileReader(Filename))
                return reader.TotalTime.TotalMilliseconds;
        }
    }
}
