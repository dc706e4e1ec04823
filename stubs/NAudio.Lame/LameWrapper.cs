// Stand-in for the NAudio.Lame package, which no registry here serves: only the two members that
// frmMp3 calls. Encoding hands on to the lame command-line encoder (Debian's lame package).
using System;
using System.Diagnostics;
using System.IO;
using NAudio.Wave;

namespace NAudio.Lame
{
    public static class LameWrapper
    {
        /// <summary>
        /// Encodes a WAV file as a VBR MP3; quality is LAME's VBR quality (0 best, 9 smallest).
        /// </summary>
        public static void WavToMp3(string wavFile, string mp3File, int quality)
        {
            var start = new ProcessStartInfo("lame", "--quiet --nohist -V " + quality + " \"" + wavFile + "\" \"" + mp3File + "\"")
            {
                UseShellExecute = false,
                RedirectStandardError = true
            };
            using (var lame = Process.Start(start))
            {
                string error = lame.StandardError.ReadToEnd();
                lame.WaitForExit();
                if (lame.ExitCode != 0)
                    throw new InvalidOperationException("lame failed on " + wavFile + ": " + error);
            }
        }

        /// <summary>
        /// Writes the MP3 frames of the files, in order, into one file. Each file's ID3v2 tag and
        /// Xing/Info first frame are left out, so the result's length is the sum of the files'.
        /// </summary>
        public static void ConcatMp3Files(string outFile, string[] mp3Files)
        {
            using (var output = File.Create(outFile))
            {
                foreach (string file in mp3Files)
                {
                    using (var input = File.OpenRead(file))
                    {
                        Id3v2Tag.ReadTag(input);
                        bool first = true;
                        Mp3Frame frame;
                        while ((frame = Mp3Frame.LoadFromStream(input)) != null)
                        {
                            if (!(first && XingHeader.LoadXingHeader(frame) != null))
                                output.Write(frame.RawData, 0, frame.RawData.Length);
                            first = false;
                        }
                    }
                }
            }
        }
    }
}
