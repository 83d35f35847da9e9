/*
 * A borderless black window that fills the projection screen with a zoomed picture. Over the
 * picture, the verse label fills the area and the footer label is docked to the bottom. Callers
 * set VerseText, FooterText and SetBackgroundZoom, then call ShowOnProjectionScreen. Hyde only
 * hides the window, so it can be shown again.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WorshipTime
{
    /// <summary>
    /// A full-screen window on the projection screen showing a picture with the verse text and
    /// footer over it.
    /// </summary>
    internal class SongScreen : Form
    {
        private PictureBox picture = new PictureBox();
        private Label verse = new Label();
        private Label footer = new Label();

        internal SongScreen(Form1 parent)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackColor = Color.Black;
            picture.Dock = DockStyle.Fill;
            picture.SizeMode = PictureBoxSizeMode.Zoom;
            verse.Dock = DockStyle.Fill;
            footer.Dock = DockStyle.Bottom;
            foreach (Label l in new[] { verse, footer })
            {
                l.BackColor = Color.Transparent;
                l.ForeColor = Color.White;
                l.TextAlign = ContentAlignment.MiddleCenter;
                l.AutoSize = false;
            }
            verse.Font = new Font(FontFamily.GenericSansSerif, 36, FontStyle.Bold);
            footer.Font = new Font(FontFamily.GenericSansSerif, 16, FontStyle.Bold);
            footer.Height = 40;
            // The labels are children of the picture box rather than the form, so their
            // transparent backgrounds show the picture behind the text.
            picture.Controls.Add(verse);
            picture.Controls.Add(footer);
            Controls.Add(picture);
        }

        internal string VerseText { get => verse.Text; set => verse.Text = value; }
        internal string FooterText { get => footer.Text; set => footer.Text = value; }

        /// <summary>The picture shown zoomed to fit, or null for none.</summary>
        internal string SetBackgroundZoom
        {
            set
            {
                // The old image is disposed before it is replaced, which releases the file that
                // Image.FromFile keeps open.
                picture.Image?.Dispose();
                picture.Image = null;
                if (!string.IsNullOrEmpty(value))
                {
                    // A file that is missing or cannot be read as an image is logged, and the
                    // screen is left with no picture; null or empty also leaves no picture.
                    try { picture.Image = Image.FromFile(value); }
                    catch (System.Exception ex) { SimpleLogger.SimpleLog.Error(ex.Message); }
                }
            }
        }

        internal void ShowOnProjectionScreen()
        {
            Screen screen = Helper.ProjectionScreen;
            if (screen == null) return;
            Bounds = screen.Bounds;
            Show();
            BringToFront();
        }

        internal void Hyde()
        {
            Hide();
        }
    }
}
