/*
 * A fixed-size dialog that collects two text values and exposes them, trimmed, through item1 and
 * item2. The caller shows it with ShowDialog, checks the returned DialogResult and then reads both
 * properties. The OK and Cancel buttons carry their own DialogResult, so no click handlers are
 * needed.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WorshipTime
{
    /// <summary>
    /// Asks for a YouTube link (item1) and a title (item2).
    /// </summary>
    internal class InputBox2 : Form
    {
        private TextBox linkBox = new TextBox();
        private TextBox titleBox = new TextBox();

        /// <summary>
        /// Trimmed on every read, so a box holding only spaces reads as an empty string.
        /// </summary>
        internal string item1 => linkBox.Text.Trim();
        internal string item2 => titleBox.Text.Trim();

        internal InputBox2()
        {
            Text = "Add a YouTube video";
            ClientSize = new Size(420, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;

            var linkLabel = new Label { Text = "YouTube link (or leave empty and search by title):", Bounds = new Rectangle(12, 8, 396, 18) };
            linkBox.SetBounds(12, 28, 396, 24);
            var titleLabel = new Label { Text = "Title:", Bounds = new Rectangle(12, 58, 396, 18) };
            titleBox.SetBounds(12, 78, 396, 24);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(232, 112, 85, 28) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(323, 112, 85, 28) };
            // Return acts as OK and Escape acts as Cancel, closing the dialog with the matching
            // result.
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { linkLabel, linkBox, titleLabel, titleBox, ok, cancel });
        }
    }
}
