// Stand-in for LibVLCSharp.WinForms (not served for this framework): a Control that hands the
// LibVLC media player its window, XWindow on X11 and Hwnd on Windows, so video plays into it.
using System;
using System.Windows.Forms;
using LibVLCSharp.Shared;

namespace LibVLCSharp.WinForms
{
    public class VideoView : Control
    {
        private MediaPlayer mediaPlayer;

        public VideoView() { BackColor = System.Drawing.Color.Black; }

        public MediaPlayer MediaPlayer
        {
            get => mediaPlayer;
            set
            {
                if (mediaPlayer != null && mediaPlayer != value) Detach(mediaPlayer);
                mediaPlayer = value;
                if (mediaPlayer != null && IsHandleCreated) Attach();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (mediaPlayer != null) Attach();
        }

        private void Attach()
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                mediaPlayer.XWindow = (uint)Handle;
            else
                mediaPlayer.Hwnd = Handle;
        }

        private static void Detach(MediaPlayer player)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                player.XWindow = 0;
            else
                player.Hwnd = IntPtr.Zero;
        }
    }
}
