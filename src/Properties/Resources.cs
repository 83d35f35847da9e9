/*
 * Supplies the bitmaps and the icon that the program's buttons and windows draw. Every bitmap
 * member returns a newly made 32 by 32 bitmap with no drawn pixels, and the icon is built from one
 * such bitmap. Each read allocates a new object, so reading a property twice gives two distinct
 * images. Nothing here keeps or disposes the images it hands out.
 */
using System.Drawing;

namespace WorshipTime.Properties
{
    /// <summary>
    /// The program's button images and icon. The artwork is not part of the sources, so each one
    /// is a blank placeholder of the size the buttons show.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Every property goes through this one method, so all images share one size. A new Bitmap
        /// uses the 32bpp ARGB format and starts fully transparent.
        /// </summary>
        private static Bitmap Blank() => new Bitmap(32, 32);

        internal static Bitmap buttonTop => Blank();
        internal static Bitmap createSong => Blank();
        internal static Bitmap decFontSize32 => Blank();
        internal static Bitmap dustbin => Blank();
        internal static Bitmap editSong => Blank();
        internal static Bitmap findSong => Blank();
        internal static Bitmap Forward => Blank();
        internal static Bitmap guitar => Blank();
        internal static Bitmap Home => Blank();
        internal static Bitmap incFontSize32 => Blank();
        internal static Bitmap Mute => Blank();
        internal static Bitmap Pause => Blank();
        internal static Bitmap Play => Blank();
        internal static Bitmap PlayPause => Blank();
        internal static Bitmap powerpoint => Blank();
        internal static Bitmap Previous => Blank();
        internal static Bitmap projector => Blank();
        internal static Bitmap Record => Blank();
        internal static Bitmap Rewind => Blank();
        internal static Bitmap scrollDown => Blank();
        internal static Bitmap scrollDownButton => Blank();
        internal static Bitmap scrollUp => Blank();
        internal static Bitmap settings => Blank();
        internal static Bitmap Slideshow => Blank();
        internal static Bitmap SongSelect => Blank();
        internal static Bitmap Stop => Blank();
        internal static Bitmap video => Blank();
        internal static Bitmap vlc_mute => Blank();
        internal static Bitmap vlc_pause => Blank();
        internal static Bitmap vlc_play => Blank();
        internal static Bitmap vlc_volume => Blank();
        internal static Bitmap VolDec => Blank();
        internal static Bitmap VolInc => Blank();
        internal static Bitmap WorshipTeam => Blank();
        internal static Bitmap youtube => Blank();
        /// <summary>
        /// GetHicon creates a native icon handle from a fresh bitmap, and Icon.FromHandle wraps
        /// that handle in an Icon; the intermediate bitmap is not kept.
        /// </summary>
        internal static Icon WT_new_small => Icon.FromHandle(Blank().GetHicon());
    }
}
