using System;
using System.Collections.Generic;
using System.IO;
using ServiceStack.Text;

namespace LiveAudioRecorder
{
    /// <summary>
    /// One recording session: its folder holds session.json and the track files under Recordings.
    /// </summary>
    public class SessionInfo
    {
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public string Path { get; set; }
        public List<SessionRecording> Recordings { get; set; } = new List<SessionRecording>();

        /// <summary>
        /// Writes the session as JSON into its folder, creating the folder.
        /// </summary>
        public void Save()
        {
            Directory.CreateDirectory(Path);
            File.WriteAllText(System.IO.Path.Combine(Path, "session.json"), JsonSerializer.SerializeToString(this));
        }

        /// <summary>
        /// Adds the next track, whose file lies in the session's Recordings folder.
        /// </summary>
        public SessionRecording StartNewRecordingSegment()
        {
            string folder = System.IO.Path.Combine(Path, "Recordings");
            Directory.CreateDirectory(folder);
            int sequence = Recordings.Count + 1;
            var recording = new SessionRecording
            {
                Id = Guid.NewGuid().ToString(),
                Sequence = sequence,
                Name = "Track " + sequence,
                Date = DateTime.Now,
                Filename = System.IO.Path.Combine(folder, "track" + sequence.ToString("00") + ".wav")
            };
            Recordings.Add(recording);
            return recording;
        }
    }
}
