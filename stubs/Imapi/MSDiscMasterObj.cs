// Stand-in for Windows' IMAPI (v1) disc master and its CD recorder, which are COM services that
// are not here: only the IDiscMaster and IRedbookDiscMaster members that frmBurn calls. Instead of
// burning, RecordDisc writes the staged audio tracks as the next numbered disc image (.bin with a
// .cue sheet) in the folder named by the IMAPI_STUB_DISC_FOLDER environment variable.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Imapi.Net.Interop.Exceptions;

namespace Imapi.Net.Interop
{
    public class MSDiscMasterObj
    {
        private const int AudioBlockSize = 2352;
        // A Red Book track must last at least 4 seconds of 75 blocks each.
        private const int MinimumTrackBlocks = 300;

        private bool opened;
        private MemoryStream track;
        private readonly List<byte[]> stagedTracks = new List<byte[]>();

        public void Open()
        {
            opened = true;
        }

        public void Close()
        {
            CheckOpened();
            opened = false;
            track = null;
            stagedTracks.Clear();
        }

        public int GetAudioBlockSize()
        {
            CheckOpened();
            return AudioBlockSize;
        }

        public void CreateAudioTrack(int blocks)
        {
            CheckOpened();
            track = new MemoryStream(blocks * AudioBlockSize);
        }

        public void AddAudioTrackBlocks(byte[] data, int count)
        {
            CheckOpened();
            track.Write(data, 0, count);
        }

        public void CloseAudioTrack()
        {
            CheckOpened();
            byte[] audio = track.ToArray();
            track = null;
            if (audio.Length / AudioBlockSize < MinimumTrackBlocks)
                throw new AudioTrackTooShortException();
            stagedTracks.Add(audio);
        }

        public void RecordDisc(bool simulate, bool ejectAfterBurn)
        {
            CheckOpened();
            string folder = Environment.GetEnvironmentVariable("IMAPI_STUB_DISC_FOLDER");
            if (string.IsNullOrEmpty(folder))
                throw new DeviceUnavailableException("No disc folder is set in IMAPI_STUB_DISC_FOLDER.");
            if (!simulate)
            {
                Directory.CreateDirectory(folder);
                int number = 1;
                while (File.Exists(Path.Combine(folder, "disc" + number + ".bin")))
                    number++;
                string bin = "disc" + number + ".bin";
                var cue = new StringBuilder("FILE \"" + bin + "\" BINARY\r\n");
                long blocks = 0;
                using (var image = File.Create(Path.Combine(folder, bin)))
                {
                    for (int i = 0; i < stagedTracks.Count; i++)
                    {
                        cue.AppendFormat("  TRACK {0:00} AUDIO\r\n    INDEX 01 {1:00}:{2:00}:{3:00}\r\n", i + 1, blocks / 75 / 60, blocks / 75 % 60, blocks % 75);
                        image.Write(stagedTracks[i], 0, stagedTracks[i].Length);
                        blocks += stagedTracks[i].Length / AudioBlockSize;
                    }
                }
                File.WriteAllText(Path.Combine(folder, "disc" + number + ".cue"), cue.ToString());
            }
            stagedTracks.Clear();
        }

        private void CheckOpened()
        {
            if (!opened)
                throw new DiscMasterNotOpenedException();
        }
    }
}
