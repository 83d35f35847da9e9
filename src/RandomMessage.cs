/*
 * A borderless, always-on-top black window with one centred white label, used as a message band.
 * ShowMessage sizes it to the bottom eighth of the projection screen and shows it; HideMessage
 * clears the text and hides it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WorshipTime
{
    /// <summary>
    /// A message band along the bottom of the projection screen, above whatever is shown there.
    /// </summary>
    internal class RandomMessage : Form
    {
        private Label message = new Label();

        internal RandomMessage()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            BackColor = Color.Black;
            message.Dock = DockStyle.Fill;
            message.ForeColor = Color.White;
            message.TextAlign = ContentAlignment.MiddleCenter;
            message.Font = new Font(FontFamily.GenericSansSerif, 28, FontStyle.Bold);
            Controls.Add(message);
        }

        internal string Message => message.Text;

        internal void ShowMessage(string text)
        {
            Screen screen = Helper.ProjectionScreen;
            // With no projection screen the method does nothing, so the text and visibility stay
            // as they were.
            if (screen == null) return;
            message.Text = text;
            Rectangle area = screen.Bounds;
            // On a 1920 by 1080 screen at the origin, the band is 1080 / 8 = 135 pixels high, and
            // its top is at 1080 - 135 = 945.
            Bounds = new Rectangle(area.Left, area.Bottom - area.Height / 8, area.Width, area.Height / 8);
            Show();
            BringToFront();
        }

        internal void HideMessage()
        {
            message.Text = "";
            Hide();
        }
    }
}
