/*
 * A small always-on-top window that drives an AudioRecorder through Record, Stop and Save buttons.
 * A half-second timer refreshes the status line while recording. After every action, UpdateStatus
 * sets both the status text and which buttons are enabled from the recorder's state. The static
 * formCreated flag is set on construction and cleared on close, and closing also stops the
 * recording and the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WorshipTime
{
    /// <summary>
    /// Records the meeting's sound and saves it to a WAV file.
    /// </summary>
    internal class RecorderForm : Form
    {
        /// <summary>
        /// Static, so it tells whether any recorder window is currently open, not just this one.
        /// </summary>
        internal static bool formCreated = false;

        internal AudioRecorder recorder = new AudioRecorder();
        internal Button recordButton = new Button();
        internal Button stopButton = new Button();
        internal Button saveButton = new Button();
        internal Label status = new Label();
        /// <summary>
        /// Started by Record and stopped by Stop, Save or closing, so while recording the shown
        /// length advances in half-second steps.
        /// </summary>
        private Timer clock = new Timer { Interval = 500 };

        internal RecorderForm()
        {
            formCreated = true;
            Text = "Recorder";
            ClientSize = new Size(330, 90);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;

            recordButton.SetBounds(10, 10, 100, 32);
            recordButton.Text = "Record";
            recordButton.Click += (s, e) => { recorder.Start(); clock.Start(); UpdateStatus(); };
            stopButton.SetBounds(115, 10, 100, 32);
            stopButton.Text = "Stop";
            stopButton.Click += (s, e) => { recorder.Stop(); clock.Stop(); UpdateStatus(); };
            saveButton.SetBounds(220, 10, 100, 32);
            saveButton.Text = "Save...";
            saveButton.Click += saveButton_Click;
            status.SetBounds(10, 52, 310, 28);
            clock.Tick += (s, e) => UpdateStatus();
            Controls.AddRange(new Control[] { recordButton, stopButton, saveButton, status });
            FormClosed += (s, e) => { recorder.Stop(); clock.Stop(); formCreated = false; };
            UpdateStatus();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (!recorder.HasRecording)
            {
                MessageBox.Show("Nothing has been recorded yet.");
                return;
            }
            // The suggested name is "Meeting " followed by today's date in year-month-day form.
            // DefaultExt adds .wav when the user types no extension.
            using (var dialog = new SaveFileDialog { Filter = "WAV files|*.wav", DefaultExt = "wav", FileName = "Meeting " + DateTime.Now.ToString("yyyy-MM-dd") })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    recorder.Save(dialog.FileName);
                    clock.Stop();
                    UpdateStatus();
                }
            }
        }

        private void UpdateStatus()
        {
            // The format shows the hours, minutes and seconds parts of Length; for example, 90
            // seconds shows as 00:01:30.
            string length = recorder.Length.ToString(@"hh\:mm\:ss");
            if (recorder.IsRecording) status.Text = "Recording " + length;
            else if (!recorder.HasRecording) status.Text = "Press Record to start";
            else status.Text = (AudioRecorder.IsSaved ? "Saved " : "Not saved ") + length;
            recordButton.Enabled = !recorder.IsRecording;
            stopButton.Enabled = recorder.IsRecording;
            saveButton.Enabled = recorder.HasRecording;
        }
    }
}
