/*
 * Builds a song editor window by hand, laying four labelled single-line boxes and a multiline
 * parts box down the form with a running y offset. When a song is given, the boxes are filled from
 * it. Save parses the parts text into a new Song, drops parts with no lines and refuses a song
 * with no title or no parts. When editing, it carries over the old song's Id and ChordsData, then
 * passes the result to the parent's StoreSong with the old AugmentedTitle. The static flag is true
 * while an editor is open and is cleared on close.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace WorshipTime
{
    /// <summary>
    /// Creates a song or edits one: title, author, copyright, background and the parts. Each part
    /// starts with its name in square brackets on a line of its own, followed by its lines, in
    /// the order sung.
    /// </summary>
    internal class SongEditForm : Form
    {
        internal static bool m_songEditFormShowing = false;

        private Form1 m_parent;
        private Song m_song;
        internal TextBox titleBox = new TextBox();
        internal TextBox authorBox = new TextBox();
        internal TextBox copyrightBox = new TextBox();
        internal TextBox backgroundBox = new TextBox();
        internal TextBox partsBox = new TextBox();
        internal Button saveButton = new Button();

        internal SongEditForm(Form1 parent) : this(parent, null) { }

        internal SongEditForm(Form1 parent, Song song)
        {
            m_parent = parent;
            m_song = song;
            m_songEditFormShowing = true;
            Text = song == null ? "Create song" : "Edit song";
            ClientSize = new Size(560, 640);
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;

            int y = 10;
            foreach (var field in new[] { Tuple.Create("Title", titleBox), Tuple.Create("Author", authorBox),
                                          Tuple.Create("Copyright", copyrightBox), Tuple.Create("Background (colour name or picture/video file)", backgroundBox) })
            {
                Controls.Add(new Label { Text = field.Item1, Bounds = new Rectangle(10, y, 440, 18) });
                // The background box is 100 pixels narrower than the others, leaving room for the
                // Browse button beside it.
                field.Item2.SetBounds(10, y + 18, field.Item2 == backgroundBox ? 440 : 540, 24);
                field.Item2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                Controls.Add(field.Item2);
                y += 48;
            }
            // After four rows y is 10 + 4 × 48 = 202, so the button sits at y 171, level with the
            // background box at y 172.
            var browse = new Button { Text = "Browse...", Bounds = new Rectangle(455, y - 31, 95, 26), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            browse.Click += browse_Click;
            Controls.Add(browse);
            Controls.Add(new Label { Text = "Parts: [Part name] on its own line, then the part's lines", Bounds = new Rectangle(10, y, 540, 18) });
            partsBox.Multiline = true;
            partsBox.AcceptsReturn = true;
            partsBox.ScrollBars = ScrollBars.Vertical;
            // The parts box fills the height down to 66 pixels above the bottom edge: with y 202
            // and a height of 640, it is 372 tall, ending at 592, above the button row at 602.
            partsBox.SetBounds(10, y + 18, 540, ClientSize.Height - y - 66);
            partsBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(partsBox);
            saveButton.Text = "Save";
            saveButton.SetBounds(374, ClientSize.Height - 38, 85, 28);
            saveButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            saveButton.Click += (s, e) => { if (Save()) Close(); };
            var cancel = new Button { Text = "Cancel", Bounds = new Rectangle(465, ClientSize.Height - 38, 85, 28), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            cancel.Click += (s, e) => Close();
            CancelButton = cancel;
            Controls.AddRange(new Control[] { saveButton, cancel });
            FormClosed += (s, e) => m_songEditFormShowing = false;

            if (song != null)
            {
                titleBox.Text = song.Title;
                authorBox.Text = song.Author;
                copyrightBox.Text = song.Copyright;
                backgroundBox.Text = song.Background;
                // Writes each part as its bracketed name followed by its lines, with a blank line
                // between parts, which is the layout Save reads back.
                partsBox.Text = string.Join("\r\n\r\n", song.ItemKeys.Select(k => "[" + k + "]\r\n" + string.Join("\r\n", song.Items[k])));
            }
        }

        private void browse_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "Pictures and videos|*.jpg;*.jpeg;*.png;*.gif;*.bmp;*.webp;*.mp4;*.webm" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    backgroundBox.Text = dialog.FileName;
        }

        /// <summary>Stores the song; answers false, saying why, when it has no title or no parts.</summary>
        internal bool Save()
        {
            Song song = new Song();
            song.Title = titleBox.Text.Trim();
            song.AugmentedTitle = song.Title;
            song.Author = authorBox.Text.Trim();
            song.Copyright = copyrightBox.Text.Trim();
            song.Background = backgroundBox.Text.Trim();
            List<string> part = null;
            // Splits on either CRLF or LF and trims each line, so indentation and trailing spaces
            // never reach the stored lines.
            foreach (string line in partsBox.Text.Replace("\r\n", "\n").Split('\n').Select(l => l.Trim()))
            {
                // Requiring more than two characters keeps "[]" from counting as a heading, so it
                // is stored as an ordinary line.
                if (line.StartsWith("[") && line.EndsWith("]") && line.Length > 2)
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    // A repeated heading sends its lines into the earlier part of that name, so
                    // each name appears only once in ItemKeys.
                    if (song.Items.ContainsKey(name)) { part = song.Items[name]; continue; }
                    song.ItemKeys.Add(name);
                    song.Items.Add(name, part = new List<string>());
                }
                else if (line.Length > 0)
                {
                    // Lines before any heading go into a part named "Verse 1", and a later "[Verse
                    // 1]" heading adds to that same part.
                    if (part == null)
                    {
                        song.ItemKeys.Add("Verse 1");
                        song.Items.Add("Verse 1", part = new List<string>());
                    }
                    part.Add(line);
                }
            }
            // ToList copies the keys first, since removing from Items while enumerating its Keys
            // would throw.
            foreach (string empty in song.Items.Keys.Where(k => song.Items[k].Count == 0).ToList())
            {
                song.ItemKeys.RemoveAll(k => k == empty);
                song.Items.Remove(empty);
            }
            if (song.Title.Length == 0)
            {
                MessageBox.Show(this, "Please give the song a title.");
                return false;
            }
            if (song.ItemKeys.Count == 0)
            {
                MessageBox.Show(this, "Please give the song at least one part with its lines.");
                return false;
            }
            // Without these two lines, the new Song would lack the edited song's identity and
            // chord data, which the form has no boxes for.
            if (m_song != null)
            {
                song.Id = m_song.Id;
                song.ChordsData = m_song.ChordsData;
            }
            m_parent.StoreSong(song, false, m_song?.AugmentedTitle);
            return true;
        }
    }
}
