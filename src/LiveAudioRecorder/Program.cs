using System;
using System.Windows.Forms;

namespace LiveAudioRecorder
{
    static class Program
    {
        /// <summary>
        /// The recorder window opens the new-session dialog as it loads.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmRecordLive());
        }
    }
}
