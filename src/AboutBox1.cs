/*
 * Shows a fixed-size dialog with the program version and one editable text box for each name in
 * SettingNames, each filled from the current user setting of that name. Save converts every box
 * back to its setting's type and writes them together, closing the dialog only when that works.
 * Close and Escape close the dialog without saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WorshipTime
{
    /// <summary>
    /// "Settings and info": the version, and the user settings that have no other screen.
    /// </summary>
    internal class AboutBox1 : Form
    {
        /// <summary>
        /// Set in the constructor and cleared by the FormClosed handler, so it is true exactly
        /// while a dialog exists; it is static, so it is shared by every instance.
        /// </summary>
        internal static bool alreadyShowing = false;

        /// <summary>The settings edited here; the others are set where they are used.</summary>
        internal static readonly string[] SettingNames =
        {
            "DefaultSlideBackground", "RetainMeetingHours", "PptPopout", "PerformanceControls", "PerformanceBackground",
            "ChordsheetFontSize", "InitialScrollChordsheet", "InitialScrollBible", "BibleServiceAddress",
        };

        /// <summary>
        /// Holds a label and a text box per setting in two columns; SaveSettings finds each box
        /// again by its Name.
        /// </summary>
        private TableLayoutPanel table = new TableLayoutPanel();

        internal AboutBox1(string version)
        {
            alreadyShowing = true;
            Text = "Settings and info";
            // Height grows by 28 pixels per setting: for nine names, 120 + 28 × 9 = 372, which
            // leaves room for the title above the table and the buttons below it.
            ClientSize = new Size(480, 120 + 28 * SettingNames.Length);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;

            var title = new Label { Text = "WorshipTime " + version, Font = new Font(Font.FontFamily, 14, FontStyle.Bold), Bounds = new Rectangle(12, 10, 456, 30) };
            table.SetBounds(12, 46, 456, 28 * SettingNames.Length);
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 45));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 55));
            foreach (string name in SettingNames)
            {
                table.Controls.Add(new Label { Text = name, AutoSize = true, Anchor = AnchorStyles.Left });
                // The box's Name is the setting name and is the key SaveSettings looks it up by;
                // the labels get no Name, so only boxes match.
                table.Controls.Add(new TextBox { Name = name, Text = Properties.Settings.Default[name].ToString(), Dock = DockStyle.Fill });
            }
            var save = new Button { Text = "Save", Bounds = new Rectangle(292, ClientSize.Height - 40, 85, 28) };
            save.Click += (s, e) => { if (SaveSettings()) Close(); };
            var close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(383, ClientSize.Height - 40, 85, 28) };
            close.Click += (s, e) => Close();
            CancelButton = close;
            Controls.AddRange(new Control[] { title, table, save, close });
            FormClosed += (s, e) => alreadyShowing = false;
        }

        /// <summary>Stores each value in its setting's type; a value that does not fit is reported and nothing is saved.</summary>
        internal bool SaveSettings()
        {
            var settings = Properties.Settings.Default;
            var values = new object[SettingNames.Length];
            // Every box is converted before anything is assigned, so one bad value leaves all
            // settings unchanged. Example: a bool setting holding "yes" makes Convert.ChangeType
            // throw FormatException; the message is shown, false is returned and the dialog stays
            // open.
            try
            {
                for (int i = 0; i < SettingNames.Length; i++)
                    values[i] = Convert.ChangeType(table.Controls[SettingNames[i]].Text, settings[SettingNames[i]].GetType());
            }
            catch (FormatException ex)
            {
                MessageBox.Show(ex.Message, "Settings");
                return false;
            }
            for (int i = 0; i < SettingNames.Length; i++)
                settings[SettingNames[i]] = values[i];
            settings.Save();
            return true;
        }
    }
}
