using System.Linq;

namespace LiveAudioRecorder
{
    public static class Utility
    {
        /// <summary>
        /// Replaces each character that Windows does not allow in a file name with an underscore.
        /// </summary>
        public static string MakeFilenameSafe(string name)
        {
            return new string(name.Select(c => c < 32 || "\\/:*?\"<>|".IndexOf(c) >= 0 ? '_' : c).ToArray());
        }

        /// <summary>
        /// This program has no licence or registration, so every copy is a trial copy.
        /// </summary>
        public static bool IsTrial()
        {
            return true;
        }
    }
}
