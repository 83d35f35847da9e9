/*
 * Starts the program and checks the main window in two phases. First, straight after start, the
 * song, database and verse lists, the send button and the controls panel are shown, and the Bible
 * search list holds 66 entries. Then, once the controls panel hides, the title, the song creation
 * button and the worship team page show the restricted state.
 */
using System.Windows.Forms;
using Xunit;

namespace WorshipTime.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowStartsWithItsListsAndIsRestrictedOnceTheLicenceIsRefused()
        {
            Form1 form = Ui.StartProgram();
            Ui.Run(() =>
            {
                Assert.True(form.songsCombo.Visible && form.databaseSongsCombo.Visible && form.versesCombo.Visible);
                Assert.True(Ui.Field<Button>(form, "button_SendToMainScreen").Visible);
                Assert.True(Ui.Field<Panel>(form, "controlsPanel").Visible);
                Assert.Equal(66, Ui.Field<ComboBox>(form, "bibleSearchCombo").Items.Count);
            });
            // The licence check runs a few seconds after the start; the stand-in refuses it.
            Ui.WaitFor(() => !Ui.Field<Panel>(form, "controlsPanel").Visible, "the window to be restricted");
            Ui.Run(() =>
            {
                Assert.Contains("unlicensed", form.Text);
                Assert.False(Ui.Field<Button>(form, "createSongButton").Enabled);
                Assert.Equal("https://software-vendor.example/register.php", form.worshipTeam.webView21.Source.ToString());
            });
        }
    }
}
