/*
 * Plays video clips through the winmm MCI string interface. Open places a clip from the Video
 * folder beside the assembly as a child window of a form, under its file name as alias. Play and
 * Stop refer only to that alias, so Open must come first. Play stops the clip it started last,
 * then either loops the new one or asks MCI to notify the form when it ends.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Evritra.Library
{
    /// <summary>
    /// Plays the demo clips of the Video folder beside the program through winmm; each clip is
    /// opened under its file name as alias.
    /// </summary>
    public class MciLib
    {
        public const int WM_MCINOTIFY = 0x3B9;
        public const int MCI_NOTIFY_SUCCESSFUL = 1;

        //true: 單一影片重複播放; false: 播完通知視窗換下一個
        public bool IsOneFile = false;

        /// <summary>
        /// Alias of the clip last passed to Play, null before the first call, so that the next Play
        /// can stop it first.
        /// </summary>
        string strPlaying = null;

        [DllImport("winmm.dll")]
        static extern int mciSendString(string strCommand, StringBuilder strReturn, int nReturnLength, IntPtr hwndCallback);

        public void Open(string strFile, Form owner)
        {
            string strPath = Path.Combine(Path.Combine(Path.GetDirectoryName(typeof(MciLib).Assembly.Location), "Video"), strFile);
            // Quoting keeps spaces in the path intact; the alias is the bare file name that Play
            // and Stop pass back.
            mciSendString("open \"" + strPath + "\" type mpegvideo alias " + strFile + " parent " + owner.Handle + " style child", null, 0, IntPtr.Zero);
        }

        public void Play(string strFile, Form owner)
        {
            if (strPlaying != null)
                Stop(strPlaying);
            strPlaying = strFile;

            // The repeat branch gives no callback window, so only the notify branch makes MCI send
            // WM_MCINOTIFY to the owner when the clip finishes.
            if (IsOneFile)
                mciSendString("play " + strFile + " from 0 repeat", null, 0, IntPtr.Zero);
            else
                mciSendString("play " + strFile + " from 0 notify", null, 0, owner.Handle);
        }

        public void Stop(string strFile)
        {
            mciSendString("stop " + strFile, null, 0, IntPtr.Zero);
        }
    }
}
