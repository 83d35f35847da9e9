using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NAudio.Wave;
using Xunit;

namespace WorshipTime.Tests
{
    public class RecorderTests
    {
        [Fact]
        public void RecorderRecordsSavesAWavAndAnUnsavedRecordingHoldsTheClose()
        {
            Form1 form = Ui.StartProgram();
            Ui.Run(() => { Ui.Call(form, "recordButton_click", null, EventArgs.Empty); Ui.Call(form, "recordButton_click", null, EventArgs.Empty); });
            RecorderForm recorder = Ui.Run(() => Application.OpenForms.OfType<RecorderForm>().Single());

            // Nothing recorded yet: there is nothing to stop or save.
            Ui.Run(() =>
            {
                Assert.False(recorder.stopButton.Enabled || recorder.saveButton.Enabled);
                Assert.False(recorder.recorder.Stop());
                Assert.True(AudioRecorder.IsSaved);
            });

            Ui.Run(() => recorder.recordButton.PerformClick());
            System.Threading.Thread.Sleep(2000);
            Ui.Run(() => recorder.stopButton.PerformClick());
            Assert.False(AudioRecorder.IsSaved);
            string file = Path.Combine(MediaTests.Folder, "meeting.wav");
            Directory.CreateDirectory(MediaTests.Folder);
            Ui.Post(() => recorder.saveButton.PerformClick());
            MediaTests.Pick("Save", file);
            Ui.WaitFor(() => AudioRecorder.IsSaved, "the recording to be saved");
            using (var wav = new WaveFileReader(file))
                Assert.InRange(wav.TotalTime.TotalSeconds, 1.5, 3);

            // Recording again, closing the main window asks first: Yes keeps it open.
            Ui.Run(() => recorder.recordButton.PerformClick());
            System.Threading.Thread.Sleep(500);
            Func<bool> firstClose = Ui.Post(() => form.Close());
            Ui.Answer("Do you want to save the recording?", "Yes");
            // The next close may only come once the first has returned from its message box.
            Ui.WaitFor(() => firstClose() && form.Visible && !form.IsDisposed, "the first close to return and the window to stay open");
            Ui.Post(() => form.Close());
            Ui.Answer("Do you want to save the recording?", "No");
            Ui.WaitFor(() => form.IsDisposed, "the window to close");
            Ui.Run(() => recorder.Close());
            // The test run goes on, so the discarded recording is not left to hold other windows.
            typeof(AudioRecorder).GetProperty("IsSaved", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, true);
        }
    }
}
