/*
 * A fixed dialog that shows one of the Tips strings, starting at a random index and moving to the
 * next with each Next tip click, wrapping after the last. Its checkbox writes the ShowStartupTips
 * setting and saves it on every toggle, so the choice is kept however the window is closed. The
 * constructor shows the window itself, so callers only need to create it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WorshipTime
{
    /// <summary>
    /// Shows the keyboard tips one at a time; it shows itself when it is created.
    /// </summary>
    internal class TipOfTheDay : Form
    {
        internal static readonly string[] Tips =
        {
            "Type in the \"Database songs\" box to find a song, then press Return to add it to the meeting.",
            "With the song parts list selected, the number keys 1 to 9 choose a part and Return sends it to the main screen.",
            "NumPad 0 and the decimal key step to the previous and next meeting item.",
            "The + and - keys of the number pad change the font size; * fades to blank.",
            "C creates a song, E edits the current one, F finds a song online and S jumps to the song search.",
            "V adds videos and pictures, Y adds a YouTube video.",
            "Delete removes the item from the meeting; Ctrl+D also deletes it from the song database.",
            "Type a Bible reference such as \"Gal 3:2-8\" in the Bible box and press Return to add the passage.",
            "Type a message and press Return to show it on the main screen; an empty message hides it again.",
        };

        /// <summary>
        /// Picks a start from 0 to Tips.Length - 1, so with nine tips any of them can appear first.
        /// </summary>
        private int tip = new Random().Next(Tips.Length);
        private Label tipLabel = new Label();
        private CheckBox showAtStartup = new CheckBox();
        private Button nextButton = new Button();
        private Button closeButton = new Button();

        internal TipOfTheDay()
        {
            Text = "Tip of the day";
            ClientSize = new Size(460, 180);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            TopMost = true;

            tipLabel.SetBounds(12, 12, 436, 110);
            tipLabel.Font = new Font(Font.FontFamily, 11);
            showAtStartup.SetBounds(12, 140, 200, 24);
            showAtStartup.Text = "Show tips at startup";
            showAtStartup.Checked = Properties.Settings.Default.ShowStartupTips;
            showAtStartup.CheckedChanged += (s, e) =>
            {
                Properties.Settings.Default.ShowStartupTips = showAtStartup.Checked;
                Properties.Settings.Default.Save();
            };
            nextButton.SetBounds(262, 138, 90, 28);
            nextButton.Text = "Next tip";
            nextButton.Click += (s, e) => ShowTip(tip + 1);
            closeButton.SetBounds(358, 138, 90, 28);
            closeButton.Text = "Close";
            closeButton.Click += (s, e) => Close();
            // Escape closes the window through the Close button.
            CancelButton = closeButton;
            Controls.AddRange(new Control[] { tipLabel, showAtStartup, nextButton, closeButton });

            ShowTip(tip);
            // Show is not modal, so the constructor returns at once and the window stays open
            // while the caller carries on.
            Show();
        }

        private void ShowTip(int n)
        {
            // The modulo wraps the index: with nine tips, Next on index 8 passes 9, which becomes
            // index 0.
            tip = n % Tips.Length;
            tipLabel.Text = Tips[tip];
        }
    }
}
