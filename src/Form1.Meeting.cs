/*
 * Part of the main form that runs the meeting: keyboard shortcuts on the song-part list, Bible
 * reference lookup, adding and removing meeting items, fades, font sizing, and routing each item
 * to the preview and projection renderers. Meeting items are Song objects held in g_songs under
 * the same string that songsCombo lists, so the two must stay in step, and g_song is the selected
 * one. The item type is chosen purely by the suffix of AugmentedTitle, such as "(PowerPoint)",
 * "(Bible)" or "(Slideshow)"; a title with none of the known suffixes is treated as a song. Most
 * changes to the meeting list end with SaveCurrentSongList, and ShowItemPreview and
 * ShowItemProjection dispatch to per-type renderers.
 */
using LiteDB;
using Microsoft.Web.WebView2.Core;
using Microsoft.Win32;
using NAudio.Wave;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Reflection.Emit;
using System.Security.Policy;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using static Microsoft.Office.Interop.PowerPoint.PpSlideShowState;
using static WorshipTime.Program;

using ppApplication       = Microsoft.Office.Interop.PowerPoint.Application;
using ppPresentation      = Microsoft.Office.Interop.PowerPoint.Presentation;
using ppSlideShowSettings = Microsoft.Office.Interop.PowerPoint.SlideShowSettings;

namespace WorshipTime
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Keyboard dispatcher for the song-part list. Each matched key runs one action and
        /// returns, so at most one branch acts per key press. Several branches (Return, S, Ctrl+D,
        /// Delete, PowerPoint paging, arrows) leave Handled unset, so the list's own key handling
        /// still runs for those keys.
        /// </summary>
        private void versesCombo_KeyDown(object sender, KeyEventArgs lastKey)
        {
            // With no selected item, or an item with no parts, every shortcut here is ignored,
            // including S, V, Y, C, E and F, which do not depend on the item.
            if ( g_song != null && g_song.ItemKeys.Count() > 0 )
            {
                if ( lastKey.KeyData == Keys.Subtract )
                {
                    fontShrinkButton.PerformClick();
                    lastKey.Handled = true;
                    return;
                }
                if ( lastKey.KeyData == Keys.Add )
                {
                    fontGrowButton.PerformClick();
                    lastKey.Handled = true;
                    return;
                }
                if ( lastKey.KeyData == Keys.Multiply )
                {
                    button_FadeToBlank.PerformClick();
                    lastKey.Handled = true;
                    // Restarts the same focus timer that ShowItemPreview and ShowItemProjection
                    // start after rendering.
                    VersesComboFocusTimer.Start();
                    return;
                }
                if ( lastKey.KeyData == Keys.Return )
                {
                    if ( Helper.ProjectionScreen == null )
                        MessageBox.Show("Connect a projector or second screen");
                    else
                    {
                        // A blue send button is set by songsCombo_SelectedIndexChanged when a new
                        // item is picked, meaning it has not been sent yet; in that case the whole
                        // item goes out through SendSongToMainScreen, otherwise the already
                        // projected item only jumps to currentDisplayItem.
                        if(button_SendToMainScreen.BackColor == Color.Blue )
                        {
                            SendSongToMainScreen();
                        }
                        else
                        {
                            BibleProjectionScreen.GotoSlide(currentDisplayItem);
                        }
                    }
                    return;
                }
                if ( lastKey.KeyData == Keys.NumPad0 )
                {
                    // NumPad0 steps back through the meeting list and wraps: with 3 items, index 0
                    // goes to 2. Setting SelectedIndex fires songsCombo_SelectedIndexChanged,
                    // which loads the new item.
                    if ( songsCombo.SelectedIndex > 0 ) songsCombo.SelectedIndex--;
                    else                                songsCombo.SelectedIndex = songsCombo.Items.Count - 1;
                    lastKey.Handled = true;
                    return;
                }
                if ( lastKey.KeyData == Keys.Decimal )
                {
                    // Decimal steps forward and wraps: with 3 items, index 2 goes back to 0.
                    if ( songsCombo.SelectedIndex < songsCombo.Items.Count - 1 ) songsCombo.SelectedIndex++;
                    else                                                         songsCombo.SelectedIndex = 0;
                    lastKey.Handled = true;
                    return;
                }
                if ( lastKey.KeyData == Keys.S )
                {
                    // Clears the database search box and moves focus there, so the following
                    // letters type into the search instead of triggering shortcuts here.
                    databaseSongsCombo.Text = "";
                    databaseSongsCombo.Focus();
                    return;
                }
                if ( lastKey.KeyData == Keys.V )
                {
                    videoBrowseButton.PerformClick();
                    lastKey.Handled = true;
                    return;
                }
                if ( lastKey.KeyData == Keys.Y )
                {
                    youtubeBrowseButton.PerformClick();
                    lastKey.Handled = true;
                    return;
                }
                if ( lastKey.KeyData == Keys.C )
                {
                    createSongButton.PerformClick();
                    lastKey.Handled = true;
                    return;
                }
                if ( lastKey.KeyData == Keys.E )
                {
                    editSongButton.PerformClick();
                    lastKey.Handled = true;
                    return;
                }
                if ( lastKey.KeyData == Keys.F )
                {
                    findSongButton.PerformClick();
                    lastKey.Handled = true;
                    return;
                }
                if ( lastKey.Control && lastKey.KeyCode == Keys.D )
                {
                    // Ctrl+D asks to delete the selected item from the database, then removes it
                    // from the meeting whatever the answer to that prompt was.
                    var song = songsCombo.SelectedItem as string;
                    DeleteSongFromDatabase(song);
                    removeSongFromMeeting_click(null, null);
                    return;
                }
                if ( lastKey.KeyData == Keys.Delete )
                {
                    if ( g_song.AugmentedTitle.EndsWith("(Slideshow)") )
                    {
                        // For a slideshow the user chooses between removing the whole item and
                        // removing only the selected slide.
                        var result = MessageBox.Show("Delete entire slideshow?\r\n(Click 'No' to delete current slide only)","" ,MessageBoxButtons.YesNo ,MessageBoxIcon.Question);
                        if(result == DialogResult.Yes)
                        {
                            removeSongFromMeeting_click(null, null);
                        }
                        else
                        {
                            // The slide is removed from both ItemKeys and Items because the two
                            // are kept in parallel; g_song is the same object stored in g_songs,
                            // so the saved list reflects the change. Re-running
                            // songsCombo_SelectedIndexChanged rebinds the part list and resets the
                            // selection to the first part.
                            g_song.ItemKeys.Remove(versesCombo.SelectedItem.ToString());
                            g_song.Items.Remove(versesCombo.SelectedItem.ToString());
                            SaveCurrentSongList();
                            songsCombo_SelectedIndexChanged(null, null);
                        }
                    }
                    else
                    {
                        removeSongFromMeeting_click(null, null);
                    }
                    return;
                }
                // PowerPoint paging is tested before Bible scrolling, so while a presentation is
                // open PageDown and PageUp go to PowerPoint even if the Bible screen is also
                // showing.
                if ( objPres != null && lastKey.KeyData == Keys.Next )
                {
                    nextPptSlide_click(null, null);
                    return;
                }
                if ( objPres != null && lastKey.KeyData == Keys.Prior )
                {
                    previousPptSlide_click(null, null);
                    return;
                }
                // PageDown and PageUp scroll the Bible screen and are marked handled; the Up and
                // Down arrow branches below scroll too but leave Handled unset.
                if ( BibleProjectionScreen.OnProjectionScreen && lastKey.KeyData == Keys.Next )
                {
                    BibleProjectionScreen.ScrollDown();
                    lastKey.Handled = true;
                    return;
                }
                if ( BibleProjectionScreen.OnProjectionScreen && lastKey.KeyData == Keys.Prior )
                {
                    BibleProjectionScreen.ScrollUp();
                    lastKey.Handled = true;
                    return;
                }
                if ( BibleProjectionScreen.OnProjectionScreen && lastKey.KeyData == Keys.Down )
                {
                    BibleProjectionScreen.ScrollDown();
                    return;
                }
                if ( BibleProjectionScreen.OnProjectionScreen && lastKey.KeyData == Keys.Up )
                {
                    BibleProjectionScreen.ScrollUp();
                    return;
                }
                // Maps digit keys to a 1-based part number: top-row digits have key values 48–57
                // and numpad digits 96–105. For example the 3 key gives 51 - 48 = 3 and NumPad3
                // gives 99 - 96 = 3, both selecting the part at index 2. A 0 key gives 0 and
                // letters give negative values, so they fail the check below.
                int number = 0;
                if ( lastKey.KeyValue <= 57 ) number = lastKey.KeyValue - 48;
                else                          number = lastKey.KeyValue - 96;
                if ( number > 0 && g_song.ItemKeys.Count() >= number )
                {
                    // currentDisplayItem is set before the list selection so it already holds the
                    // new index when the selection-changed handler runs.
                    currentDisplayItem = number - 1;
                    versesCombo.SelectedIndex = number - 1;
                    lastKey.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Enter works in two steps: after a book was picked from the dropdown
        /// (g_bibleBookChanged), the first Enter appends a space and moves the caret to the end so
        /// chapter and verse can be typed; the next Enter performs the lookup. Arrow and page keys
        /// are marked handled so they do not change the combo's selection.
        /// </summary>
        private void bibleSearchCombo_KeyDown(object sender, KeyEventArgs lastKey)
        {
            if ( lastKey.KeyData == Keys.Return )
            {   
                try
                {
                    if ( g_bibleBookChanged )
                    {
                        g_bibleBookChanged = false;
                        // SelectedText is replaced with itself plus a space, so the picked book
                        // name stays and gains a trailing space.
                        bibleSearchCombo.SelectedText += " ";
                        SendKeys.Send("{END}");
                    }
                    else
                    {
                        // Normalises separators and case: "JOHN 3.16" becomes "John 3:16" after
                        // ';' and '.' are turned into ':' and the lower-cased text is title-cased.
                        string reference = bibleSearchCombo.Text.Trim().Replace(";", ":").Replace(".", ":");
                        reference = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(reference.ToLower());
                        Song song = BibleSearch.BibleLookupWeb(reference,bibleVersionCombo.Text);
                        // Only a result whose Author is "God" is added to the meeting; any other
                        // result is dropped. Both the dictionary and the combo are checked
                        // separately, so a reference already in the meeting is not duplicated.
                        if ( song.Author != null && song.Author.Equals("God"))
                        {
                            if ( !g_songs.ContainsKey(song.AugmentedTitle)) g_songs.Add(song.AugmentedTitle, song);
                            if ( !songsCombo.Items.Contains(song.AugmentedTitle)) songsCombo.Items.Add(song.AugmentedTitle);
                            SaveCurrentSongList();
                        }
                    }
                }
                catch ( Exception ex )
                {
                    // Lookup failures are logged instead of thrown, so a bad reference leaves the
                    // meeting unchanged.
                    SimpleLogger.SimpleLog.Error(ex.Message, true);
                }
            }
            else if ( lastKey.KeyData == Keys.Down ) lastKey.Handled = true;
            else if ( lastKey.KeyData == Keys.Up ) lastKey.Handled = true;
            else if ( lastKey.KeyData == Keys.Next ) lastKey.Handled = true;
            else if ( lastKey.KeyData == Keys.Prior ) lastKey.Handled = true;
        }
        private void BibleSearchCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tells bibleSearchCombo_KeyDown that the next Enter should finish the book name
            // rather than run a lookup.
            g_bibleBookChanged = true;
        }

        /// <summary>
        /// Font sizes are written with the invariant culture, so 1.5 is stored as "1.5" even where
        /// the decimal separator is a comma, and settings are saved before the recording prompt, so
        /// they persist even when closing is cancelled.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            WorshipTime.Properties.Settings.Default.PreviewScreenFontSize = m_previewfontSize.ToString(CultureInfo.InvariantCulture);
            WorshipTime.Properties.Settings.Default.ProjectionScreenFontSize = m_projectionfontSize.ToString(CultureInfo.InvariantCulture);   
            WorshipTime.Properties.Settings.Default.PreviewScreenBibleFontSize = m_fontSizeBiblePreview.ToString(CultureInfo.InvariantCulture);
            WorshipTime.Properties.Settings.Default.ProjectionScreenBibleFontSize = m_fontSizeBibleProjection.ToString(CultureInfo.InvariantCulture);
            WorshipTime.Properties.Settings.Default.Save();
            if ( !AudioRecorder.IsSaved )
            {
                DialogResult result =MessageBox.Show("Do you want to save the recording?", "",MessageBoxButtons.YesNo ,MessageBoxIcon.Question);
                if ( result == DialogResult.Yes )
                {
                    // Answering Yes cancels the close and brings the recorder window forward so
                    // the recording can be saved there; answering No lets closing continue.
                    e.Cancel = true;
                    recForm.BringToFront();
                    return;
                }
            }
            DestroyProjectionScreen();
            try
            {
                // Errors while closing the presentation are swallowed so they cannot block the
                // form from closing.
                if ( objPres != null ) 
                {
                    objPres.Close();
                    objPres = null;
                }
            }
            catch ( Exception ) { }
        }
        /// <summary>
        /// Adds each chosen PowerPoint file to the meeting as an item with a single part named
        /// "PowerPoint". The remembered folder comes from FileName, which is the first selected
        /// file.
        /// </summary>
        private void powerpointBrowseButton_click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Title = "Choose one or more PowerPoint file(s)";
            string path = WorshipTime.Properties.Settings.Default.PowerPointFilesPath;
            openFileDialog1.InitialDirectory = path;
            openFileDialog1.Filter = "PowerPoint Files | *.ppt; *.pptx; *.pps; *.ppsx; *.pptm";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.DereferenceLinks = true;
            openFileDialog1.Multiselect = true;
            if ( openFileDialog1.ShowDialog() == DialogResult.OK )
            {
                WorshipTime.Properties.Settings.Default.PowerPointFilesPath = Path.GetDirectoryName(openFileDialog1.FileName);
                foreach( var file in openFileDialog1.FileNames)
                {
                    Song song = new Song();
                    song.Author = "Unknown";
                    song.Title = Path.GetFileName(file);
                    // The "(PowerPoint)" suffix on AugmentedTitle is what ShowItemPreview and
                    // ShowItemProjection test to route this item to the PowerPoint renderers.
                    song.AugmentedTitle = song.Title + " (PowerPoint)";
                    song.Copyright = "";
                    song.Background = Helper.CopyFileToTemp(file);  // The filename of the ppt that will be shown
                    song.Items = new Dictionary<string, List<string>>();
                    song.Items.Add("PowerPoint", new List<string>());
                    song.ItemKeys = new List<string>();
                    song.ItemKeys.Add("PowerPoint");
                    // The meeting key is the bare file name, so a second file with the same name
                    // from another folder is skipped.
                    if ( !g_songs.ContainsKey(song.Title) ) g_songs.Add(song.Title, song);
                    if ( !songsCombo.Items.Contains(song.Title)) songsCombo.Items.Add(song.Title);
                }
                // Only the first file's path is passed, so all selected files are treated as
                // coming from that file's drive.
                Helper.MayRemoveUsbStick(openFileDialog1.FileNames[0]);
                SaveCurrentSongList();
            }
            versesCombo.Focus();
        }
        /// <summary>
        /// Removes the selected item from both g_songs and songsCombo and selects the item that
        /// moves into its place. For example, with 3 items and index 2 removed, 2 items remain, so
        /// index 1 is selected; removing index 0 selects the new index 0.
        /// </summary>
        private void removeSongFromMeeting_click(object sender, EventArgs e)
        {
            int selectedIndex = songsCombo.SelectedIndex;
            var song = songsCombo.SelectedItem as string;
            if ( song != null )
            {
                g_songs.Remove(song);
                songsCombo.Items.Remove(song);
                if ( g_songs.Count() > 0 )
                {
                    songsCombo.Enabled = true;
                    if ( songsCombo.Items.Count > selectedIndex ) songsCombo.SelectedIndex = selectedIndex;
                    else                                          songsCombo.SelectedIndex = selectedIndex - 1;
                }
                else
                {
                    // When the meeting becomes empty, the part list is unbound and disabled and
                    // g_song is cleared, so ShowItemPreview takes its empty branch and renders a
                    // black page.
                    versesCombo.DataSource = new BindingSource(null, null);
                    versesCombo.Enabled = false;
                    g_song = null;
                    ShowItemPreview();
                    // The projection is only cleared when a projection screen exists, because
                    // ShowItemProjection shows a message box otherwise.
                    if ( Helper.ProjectionScreen != null ) ShowItemProjection();
                }
                SaveCurrentSongList();
            }
            versesCombo.Focus();
        }
        private void DeleteSongFromDatabase(string songTitle)
        {
            // The confirmation is owned by a temporary TopMost form so it appears above other
            // windows, and it defaults to No (Button2).
            string sMessageBoxText = "Delete '" + songTitle + "' from the database?";
            var form = new Form()
            {
                TopMost = true
            };
            DialogResult rsltMessageBox = MessageBox.Show(form, sMessageBoxText, "Delete song?", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            form.Dispose();
            if ( rsltMessageBox == DialogResult.Yes )
            {
                using ( var db = new LiteDatabase(songDb) )
                {
                    var col = db.GetCollection<Song>("songs", BsonAutoId.ObjectId);
                    col.EnsureIndex(x => x.Title);
                    // Matches on AugmentedTitle and deletes only the first match; if nothing
                    // matches, nothing is deleted but the database list is still reloaded.
                    var songsfound = col.Find(x => x.AugmentedTitle.Equals(songTitle)).ToList();
                    if ( songsfound.Count() > 0 )
                    {
                        var song = songsfound[0];
                        col.Delete(song.Id);
                    }
                }
                // The list is re-read from the database and rebound, so the search combo no longer
                // shows the deleted title.
                g_SongsInDatabase = new List<string>(ListSongsInDatabase());
                databaseSongsCombo.DataSource = new BindingSource(g_SongsInDatabase, null);
            }
        }
        /// <summary>
        /// Looks up the selected database title by AugmentedTitle and adds the first match to the
        /// meeting under that title, skipping it if it is already present. g_song is set only when
        /// nothing was selected, so adding to a non-empty meeting does not change the current item.
        /// </summary>
        private void addSongToMeeting_click(object sender, EventArgs e)
        {
            var songTitle = databaseSongsCombo.SelectedItem as string;
            using ( var db = new LiteDatabase(songDb) )
            {
                var col = db.GetCollection<Song>("songs", BsonAutoId.ObjectId);
                col.EnsureIndex(x => x.Title);
                var songsfound = col.Find(x => x.AugmentedTitle.Equals(songTitle)).ToList();
                if ( songsfound.Count() > 0 )
                {
                    var song = songsfound[0]; // this returns the first song found id there are more than one in the database
                    if ( !g_songs.ContainsKey(songTitle) ) g_songs.Add(songTitle, song);
                    if ( !songsCombo.Items.Contains(songTitle) ) songsCombo.Items.Add(songTitle);
                    if ( g_song == null ) g_song = g_songs[songTitle];
                }
            }
            SaveCurrentSongList();
            versesCombo.Focus();
        }
        private void songsCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloading is suppressed while g_processingSong or m_refreshMeetingSongs is set. The
            // g_songs lookup throws if the combo text has no dictionary entry, which is why every
            // add and remove updates both.
            if ( !g_processingSong && !m_refreshMeetingSongs && songsCombo.SelectedItem != null )
            {
                string songTitle = songsCombo.SelectedItem as string;
                g_song = g_songs[songTitle];
                // Lays the part list out in columns based on the part count: up to 5 parts use one
                // column at 19/20 of the group width, 6–10 use two and more than 10 use three. For
                // a width of 400, integer arithmetic gives 380 for one column and 190 for two.
                if ( g_song.ItemKeys.Count > 5 )
                {
                    if ( g_song.ItemKeys.Count <= 10 )
                        versesCombo.ColumnWidth = gbSongParts.Width * 19 / 20 / 2;
                    else
                        versesCombo.ColumnWidth = gbSongParts.Width * 19 / 20 / 3;
                }
                else
                {
                    versesCombo.ColumnWidth = gbSongParts.Width * 19 / 20;
                }
                versesCombo.DataSource = new BindingSource(g_song.ItemKeys, null);
                versesCombo.Enabled = true;
                if ( versesCombo.Items.Count > 0 )
                {
                    currentDisplayItem = 0;
                    versesCombo.SelectedItem = 0;
                    // A blue send button marks a freshly loaded item that has not been projected;
                    // versesCombo_KeyDown reads this colour to decide whether Return sends the
                    // whole item.
                    button_SendToMainScreen.BackColor = Color.Blue;
                    button_SendToMainScreen.ForeColor = Color.White;
                }
            }
        }
        /// <summary>
        /// Redraws both preview and projection with the new background choice; without a projection
        /// screen the projection call shows its warning message.
        /// </summary>
        private void noBackgroundCheckBox_changed(object sender, EventArgs e)
        {
            var cbox = sender as CheckBox;
            bool state = cbox.Checked;
            noBackground = state;
            ShowItemPreview();
            ShowItemProjection();
        }
        /// <summary>
        /// One-shot use: the timer stops itself before projecting, so each Start produces a single
        /// projection.
        /// </summary>
        private void ShowProjectionScreenTimer_tick(object sender, EventArgs e)
        {
            ShowProjectionScreenTimer.Stop();
            ShowItemProjection();
        }
        /// <summary>
        /// Grows one of four font sizes by 0.1, chosen by whether Bible text is showing and whether
        /// the Bible screen is on the projection screen, then redraws that view. Nothing changes
        /// when BibleProjectionScreen is null. The setting is only updated in memory here;
        /// FormClosing saves it.
        /// </summary>
        private void fontGrowButton_click(object sender, EventArgs e)
        {
            if ( g_showingBible )
            {
                if ( BibleProjectionScreen != null )
                {
                    if ( BibleProjectionScreen.OnProjectionScreen )
                    {
                        m_fontSizeBibleProjection += 0.1;
                        WorshipTime.Properties.Settings.Default.ProjectionScreenBibleFontSize = m_fontSizeBibleProjection.ToString(CultureInfo.InvariantCulture);
                        ShowBibleReferenceProjection();
                    }
                    else
                    {
                        m_fontSizeBiblePreview += 0.1;
                        WorshipTime.Properties.Settings.Default.PreviewScreenBibleFontSize = m_fontSizeBiblePreview.ToString(CultureInfo.InvariantCulture);
                        ShowBibleReferencePreview();
                    }
                }
            }
            else
            {
                if ( BibleProjectionScreen != null )
                {
                    if ( BibleProjectionScreen.OnProjectionScreen )
                    {
                        m_projectionfontSize += 0.1;
                        WorshipTime.Properties.Settings.Default.ProjectionScreenFontSize = m_projectionfontSize.ToString(CultureInfo.InvariantCulture);
                        ShowItemProjection();
                    }
                    else
                    {
                        m_previewfontSize += 0.1;
                        WorshipTime.Properties.Settings.Default.PreviewScreenFontSize = m_previewfontSize.ToString(CultureInfo.InvariantCulture);
                        ShowItemPreview();
                    }
                }
            }
        }
        /// <summary>
        /// Mirror of fontGrowButton_click, lowering the same chosen size by 0.1 and redrawing the
        /// matching view.
        /// </summary>
        private void fontShrinkButton_click(object sender, EventArgs e)
        {
            if ( g_showingBible )
            {
                if ( BibleProjectionScreen != null )
                {
                    if ( BibleProjectionScreen.OnProjectionScreen )
                    {
                        m_fontSizeBibleProjection -= 0.1;
                        WorshipTime.Properties.Settings.Default.ProjectionScreenBibleFontSize = m_fontSizeBibleProjection.ToString(CultureInfo.InvariantCulture);
                        ShowBibleReferenceProjection();
                    }
                    else
                    {
                        m_fontSizeBiblePreview -= 0.1;
                        WorshipTime.Properties.Settings.Default.PreviewScreenBibleFontSize = m_fontSizeBiblePreview.ToString(CultureInfo.InvariantCulture);
                        ShowBibleReferencePreview();
                    }
                }
            }
            else
            {
                if ( BibleProjectionScreen != null )
                {
                    if ( BibleProjectionScreen.OnProjectionScreen )
                    {
                        m_projectionfontSize -= 0.1;
                        WorshipTime.Properties.Settings.Default.ProjectionScreenFontSize = m_projectionfontSize.ToString(CultureInfo.InvariantCulture);
                        ShowItemProjection();
                    }
                    else
                    {
                        m_previewfontSize -= 0.1;
                        WorshipTime.Properties.Settings.Default.PreviewScreenFontSize = m_previewfontSize.ToString(CultureInfo.InvariantCulture);
                        ShowItemPreview();
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds g_dyslexiaSongs in meeting order from plain songs only; items with a media,
        /// Bible, slideshow or picture suffix are skipped, and only songs with non-empty ChordsData
        /// are kept.
        /// </summary>
        private void updateDyslexiaSongs()
        {
            g_dyslexiaSongs.Clear();
            // Refresh the list of chords songs
            foreach ( var s in songsCombo.Items )
            {
                string song = s.ToString();
                if ( !song.EndsWith("(Video)") &&
                     !song.EndsWith("(YouTube)") &&
                     !song.EndsWith("(Bible)") &&
                     !song.EndsWith("(PowerPoint)") &&
                     !song.EndsWith("(Slideshow)") &&
                     !song.EndsWith("(Picture)"))
                {
                    Song dyslexiaSong = g_songs[song];
                    if ( dyslexiaSong.ChordsData != null )
                    {
                        if(dyslexiaSong.ChordsData.Length > 0 ) 
                            if(g_dyslexiaSongs.ContainsKey(song)) g_dyslexiaSongs[song] = dyslexiaSong; else g_dyslexiaSongs.Add(song,dyslexiaSong);
                    }
                }
            }
        }
        private void DyslexiaButton_click(object sender, EventArgs e)
        {
            // If either perform form already exists, the one matching the PerformanceControls
            // setting is brought forward instead of opening another.
            if ( PerformForm.formCreated || PerformForm2.formCreated )
            {
                if ( Properties.Settings.Default.PerformanceControls == "Top")
                    pf.BringToFront();
                else
                    pf2.BringToFront();
            }
            else
            {
                updateDyslexiaSongs();
                if ( g_dyslexiaSongs.Count > 0 )
                {
                    // A "Top" setting uses PerformForm; any other value uses PerformForm2, each
                    // given the freshly rebuilt chord song list.
                    if(WorshipTime.Properties.Settings.Default.PerformanceControls == "Top")
                        pf = new PerformForm(g_dyslexiaSongs);
                    else
                        pf2 = new PerformForm2(g_dyslexiaSongs);
                }
                else
                {
                    MessageBox.Show("No chords info available.\nTry adding songs with chords to the meeting.");
                }
            }
        }
        /// <summary>
        /// Toggles whether the words are faded off the background. Bible, slideshow and plain-song
        /// items fade through BibleProjectionScreen; YouTube toggles each YouTube screen whose Url
        /// matches the item's Background; video, PowerPoint and picture items reset the flag, so
        /// the button keeps reading "Fade words".
        /// </summary>
        private void FadeToBackground_click(object sender, EventArgs e)
        {
            if ( g_song == null ) return;
            fadedToBackground = !fadedToBackground;
            if ( g_song.AugmentedTitle.EndsWith("(Bible)") || g_song.AugmentedTitle.EndsWith("(Slideshow)"))
            {
                BibleProjectionScreen.FadeToBackground(fadedToBackground);
            }
            else if ( g_song.AugmentedTitle.EndsWith("(YouTube)") )
            {
                foreach ( var youTube in YouTubeScreens )
                {
                    if ( youTube.Url?.ToString() == g_song.Background )
                    {
                        youTube.ToggleFade(fadedToBackground);
                    }
                }
            }
            else if ( g_song.AugmentedTitle.EndsWith("(Video)")      ||
                      g_song.AugmentedTitle.EndsWith("(PowerPoint)") ||
                      g_song.AugmentedTitle.EndsWith("(Picture)") )
            {
                // NOT supported
                fadedToBackground = false;
            }
            else BibleProjectionScreen.FadeToBackground(fadedToBackground);

            // The button text and colour follow the final flag value, after any reset above.
            if ( fadedToBackground )
            {
                button_FadeToBackground.Text = "Unfade words";
                fadedToBackground = true;
                button_FadeToBackground.BackColor = Color.Yellow;
            }
            else
            {
                button_FadeToBackground.Text = "Fade words";
                fadedToBackground = false;
                button_FadeToBackground.BackColor = Color.AliceBlue;
            }
        }

        /// <summary>
        /// Toggles fading the projected item to blank, routed by item type. Exceptions are logged,
        /// and the buttons are still updated from the flag afterwards.
        /// </summary>
        private void FadeToBlank_click(object sender, EventArgs e)
        {
            if ( g_song == null ) return;
            fadedToBlank = !fadedToBlank;
            try
            {
                if ( g_song.AugmentedTitle.EndsWith("(Bible)") || g_song.AugmentedTitle.EndsWith("(Slideshow)") )
                {
                    // The Bible or slideshow screen's slideshow is stopped before blanking.
                    BibleProjectionScreen.StopSlideshow();
                    BibleProjectionScreen.FadeToBlack(fadedToBlank);
                }
                else if ( g_song.AugmentedTitle.EndsWith("(Video)") || g_song.AugmentedTitle.EndsWith("(Picture)") )
                {
                    // mediaDisplay.ToggleFade returning false resets the flag, so the button does
                    // not claim a fade that did not happen.
                    if ( mediaDisplay != null )
                        if ( !mediaDisplay.ToggleFade(fadedToBlank) )
                        {
                            fadedToBlank = false;
                        }
                }
                else if ( g_song.AugmentedTitle.EndsWith("(PowerPoint)") )
                {
                    // For PowerPoint the current slide-show state, not the toggled flag, decides
                    // the direction, and the flag is then set to match. Blanking also stops
                    // PptTimer.
                    if ( oSlideShowView.State == ppSlideShowBlackScreen )
                    {
                        oSlideShowView.State = ppSlideShowRunning;
                        fadedToBlank = false;
                    }
                    else
                    {
                        oSlideShowView.State = ppSlideShowBlackScreen;
                        PptTimer.Stop();
                        fadedToBlank = true;
                    }
                }
                else if ( g_song.AugmentedTitle.EndsWith("(YouTube)") )
                {
                    foreach ( var youTube in YouTubeScreens )
                    {
                        if ( youTube.Url?.ToString() == g_song.Background )
                        {
                            youTube.ToggleFade(fadedToBlank);
                        }
                    }
                }
                else BibleProjectionScreen.FadeToBlack(fadedToBlank);
            }
            catch ( Exception ex )
            {
                SimpleLogger.SimpleLog.Error(ex.Message, true);
            }
            if ( fadedToBlank )
            {
                button_FadeToBlank.Text = "Unfade item";
                // While blanked, fading the words is disabled.
                button_FadeToBackground.Enabled = false;
                fadedToBlank = true;
                button_FadeToBlank.BackColor = Color.Yellow;
            }
            else
            {
                // Un-blanking also resets the fade-words flag and button, without calling any
                // screen's background fade here.
                button_FadeToBlank.Text = "Fade to blank";
                button_FadeToBackground.Text = "Fade words";
                button_FadeToBackground.Enabled = true;
                fadedToBackground = false;
                fadedToBlank = false;
                button_FadeToBlank.BackColor = Color.AliceBlue;
                button_FadeToBackground.BackColor = Color.AliceBlue;
            }
        }
        /// <summary>
        /// Skipped while g_processingSong or movingSong is set. Choosing a part only updates
        /// currentDisplayItem and the preview; the projection changes when Return or the send
        /// button is used.
        /// </summary>
        private void versesCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ( !g_processingSong && !movingSong )
            {
                var box = sender as ListBox;
                int selection = box.SelectedIndex;
                currentDisplayItem = selection;
                ShowItemPreview();
            }
        }

        private void SplitContainer1_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Clears g_showingBible so the font buttons act on the song sizes. The message is centred
        /// vertically by giving the container a 95vh line height and the paragraph inline-block
        /// with middle alignment. It is inserted without encoding, so it is rendered as HTML.
        /// g_song must be non-null because its Background is passed on.
        /// </summary>
        private void ShowMessageOnPreviewScreen(string message)
        {
            g_showingBible = false;
            string html0 = "<!DOCTYPE html><html>\r\n" +
                           "<head>\r\n" +
                           "<style type = \"text/css\"> \r\n ";
            html0 += " body { background-color: black;  overflow: hidden; } \r\n";
            html0 += " .element { line-height: 95vh; height: 95vh; border: 0px solid green; text-align: center; font-weight: bold; color: white; text-shadow: -1px -1px 0 #000, 1px -1px 0 #000, -1px 1px 0 #000,\t1px 1px 0 #000; } \r\n";
            html0 += " .element p { line-height: 1.2; display: inline-block; vertical-align: middle; font-family: Arial, Helvetica, sans-serif; font-size: "+ m_previewfontSize.ToString(CultureInfo.InvariantCulture) + "em; margin-top: 0; margin-bottom: 0;} \r\n ";
            html0 += "</style>\r\n </head>\r\n <body>\r\n";
            html0 += "<div class=\"element\" >";
            html0 += "<p>" + message + "</p></div>";
            html0 += "\r\n";
            html0 += "</body></html>\r\n";
            
            previewBrowser.ShowOnPreviewScreen(html0, g_song.Background);
        }
        /// <summary>
        /// The container height is 90% of the preview browser height for the first part and 95%
        /// otherwise; for a height of 600 that is 540px or 570px. The text size uses
        /// m_previewfontSize, the same value as the preview, and an empty background is passed.
        /// </summary>
        private void ShowMessageOnProjectionScreen(string message)
        {
            g_showingBible = false;
            double size = currentDisplayItem == 0 ? previewBrowser.Height * 0.9 : previewBrowser.Height * 0.95;
            string fontSize = size.ToString(CultureInfo.InvariantCulture) + "px";
            string html0 = "<!DOCTYPE html><html>\r\n" +
                           "<head>\r\n" +
                           "<style type = \"text/css\"> \r\n ";
            html0 += " body { background-color: black; } \r\n";
            html0 += " .element { line-height: "+fontSize+"; height: "+ fontSize + "; border: 0px solid green; text-align: center; font-weight: bold; color: white; text-shadow: -2px -2px 0 #000, 2px -2px 0 #000, -2px 2px 0 #000, 2px 2px 0 #000; } \r\n";
            html0 += " .element p { line-height: 1.2; display: inline-block; vertical-align: middle; font-family: Arial, Helvetica, sans-serif; font-size: " + m_previewfontSize.ToString(CultureInfo.InvariantCulture) + "em; margin-top: 0; margin-bottom: 0;} \r\n ";
            html0 += "</style>\r\n </head>\r\n <body>\r\n";
            html0 += "<div class=\"element\" >";
            html0 += "<p>" + message + "</p></div>";
            html0 += "\r\n";
            html0 += "</body></html>\r\n";

            BibleProjectionScreen.ShowOnProjectionScreen(html0,"");
        }
        /// <summary>
        /// Shows a message and stops when no projection screen exists. Otherwise it hides every
        /// type-specific control panel and clears the projection first, then shows the panel and
        /// renderer for the selected item's type.
        /// </summary>
        private void ShowItemProjection()
        {
            if ( Helper.ProjectionScreen == null )
            {
                MessageBox.Show("Connect a projector or second screen");
                return;
            }
            mediaControls.Visible = false;
            songControls.Visible = false;
            slideshowControls.Visible = false;
            youTubeControls.Visible = false;
            powerPointControls.Visible = false;
            bibleControls.Visible = false;
            button_FadeToBackground.Visible = true;
            button_FadeToBlank.Visible = true;
            ShowMessageOnProjectionScreen("");
            if ( g_song != null && g_song.Items.Count() > 0 )
            {
                // Media belonging to other item types is hidden, so a running video or YouTube
                // screen does not stay visible under a new item.
                if ( !g_song.AugmentedTitle.EndsWith("(Video)") )
                {
                    if ( mediaDisplay != null ) mediaDisplay.Hyde();
                }
                if ( !g_song.AugmentedTitle.EndsWith("(YouTube)") )
                {
                    YouTubeScreensHide(false);
                }
                try
                {
                    // Any open presentation and its timer are closed before dispatch, including
                    // when the new item is also a PowerPoint. Close errors are ignored.
                    if ( objPres != null )
                    {
                        objPres.Close();
                        objPres = null;
                        PptTimer.Stop();
                        pptTransitionCounter.Text = "";
                    }
                }
                catch ( Exception ) { }
                SlideshowTimer.Stop();
                slideshowTransitionCounter.Text = "";
                // A running PowerPoint process has its main window closed here as well.
                if ( powerPoint != null ) if ( powerPoint.HasExited == false ) powerPoint.CloseMainWindow();
                // Media item types hide the fade-words button, matching FadeToBackground_click,
                // which does not support them; Bible and plain-song items keep it.
                if ( g_song.AugmentedTitle.EndsWith("(PowerPoint)") )
                {
                    button_FadeToBackground.Visible = false;
                    powerPointControls.Visible = true;
                    ShowPowerPointProjection();
                    BibleProjectionScreen.Hyde();
                }
                else if ( g_song.AugmentedTitle.EndsWith("(YouTube)") )
                {
                    button_FadeToBackground.Visible = false;
                    youTubeControls.Visible = true;
                    ShowYouTubeProjection();
                }
                else if ( g_song.AugmentedTitle.EndsWith("(Video)") )
                {
                    button_FadeToBackground.Visible = false;
                    mediaControls.Visible = true;
                    ShowVideoProjection();
                }
                else if ( g_song.AugmentedTitle.EndsWith("(Slideshow)") )
                {
                    button_FadeToBackground.Visible = false;
                    slideshowControls.Visible = true;
                    ShowSlideshowProjection2();
                }
                else if ( g_song.AugmentedTitle.EndsWith("(Picture)") )
                {
                    button_FadeToBackground.Visible = false;
                    ShowPictureProjection2();
                }
                else if ( g_song.AugmentedTitle.EndsWith("(Bible)") )
                {
                    bibleControls.Visible = true;
                    ShowBibleReferenceProjection();
                }
                else
                {
                    songControls.Visible = true;
                    ShowSongProjection2();
                }
                VersesComboFocusTimer.Start();
            }
            else
            {
                // With no item or no parts, any video or YouTube output is hidden and the
                // projection is left blank.
                if ( mediaDisplay != null ) mediaDisplay.Hyde();
                YouTubeScreensHide(false);
                ShowMessageOnProjectionScreen("");
            }
        }
        /// <summary>
        /// Preview counterpart of ShowItemProjection: hides leftovers from other types, sets the
        /// group caption and calls the preview renderer for the item's suffix. Media branches clear
        /// g_showingBible; the Bible and song branches leave it to their renderers.
        /// </summary>
        private void ShowItemPreview()
        {
            if ( g_song != null && g_song.Items.Count() > 0 )
            {
                if ( songFullPreview.webView21.Visible ) songFullPreview.webView21.Hide();
                if ( !g_song.AugmentedTitle.EndsWith("(Video)") ) mediaPreviewDisplay.Hyde();
                if ( !g_song.AugmentedTitle.EndsWith("(PowerPoint)") ) cbPptFullControls.Visible = false;
                if ( g_song.AugmentedTitle.EndsWith("(PowerPoint)") )
                {
                    g_showingBible = false;
                    gbSongParts.Text = "PowerPoint";
                    cbPptFullControls.Visible = true;
                    // The PptPopout setting only ever ticks the checkbox; it never unticks it. The
                    // checkbox is placed 10 pixels to the right of the send button, on the same
                    // row.
                    if(WorshipTime.Properties.Settings.Default.PptPopout) cbPptFullControls.Checked = true;
                    cbPptFullControls.Left = button_SendToMainScreen.Right + 10;
                    cbPptFullControls.Top = button_SendToMainScreen.Top;
                    ShowPowerPointPreview();
                }
                else if ( g_song.AugmentedTitle.EndsWith("(Bible)") )
                {
                    gbSongParts.Text = "Bible reference";
                    ShowBibleReferencePreview();
                }
                else if ( g_song.AugmentedTitle.EndsWith("(Video)") )
                {
                    g_showingBible = false;
                    gbSongParts.Text = "Videos";
                    ShowVideoPreview2();
                }
                else if ( g_song.AugmentedTitle.EndsWith("(Slideshow)") )
                {
                    g_showingBible = false;
                    gbSongParts.Text = "Slides";
                    ShowSlideshowPreview();
                }
                else if ( g_song.AugmentedTitle.EndsWith("(YouTube)") )
                {
                    g_showingBible = false;
                    gbSongParts.Text = "Videos";
                    ShowYouTubePreview();
                }
                else if ( g_song.AugmentedTitle.EndsWith("(Picture)") )
                {
                    g_showingBible = false;
                    gbSongParts.Text = "Photo";
                    ShowPicturePreview();
                }
                else
                {
                    gbSongParts.Text = "Song parts";
                    ShowSongPreview();
                }
                VersesComboFocusTimer.Start();
            }
            else
            {
                // With no item, the full song preview is reset and the preview pane gets a plain
                // black page with no background.
                songFullPreview.ShowSongInWorshipTeamBrowser(true);
                mediaPreviewDisplay.Hyde();
                string html0 = "<!DOCTYPE html><html>\r\n" +
                               "<head>\r\n" +
                               "<style type = \"text/css\"> \r\n ";
                html0 += " body { background-color: black; } \r\n";
                html0 += "</style>\r\n </head>\r\n <body>\r\n";
                html0 += "</body></html>\r\n";

                previewBrowser.ShowOnPreviewScreen(html0, "");
            }
        }
    }
}
