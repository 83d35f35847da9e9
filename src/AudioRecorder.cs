using System;
using System.IO;
using NAudio.Wave;

namespace WorshipTime
{
    /// <summary>
    /// Records the sound input to a WAV file in the temp folder until it is saved where the user
    /// chooses.
    /// </summary>
    internal class AudioRecorder
    {
        /// <summary>False while a recording exists that has not been saved.</summary>
        internal static bool IsSaved { get; private set; } = true;

        private WaveInEvent waveIn;
        private WaveFileWriter writer;
        private readonly string tempFile = Path.Combine(Path.GetTempPath(), "WorshipTime_recording.wav");

        internal bool IsRecording => waveIn != null;
        internal bool HasRecording { get; private set; }
        internal TimeSpan Length { get; private set; }

        internal void Start()
        {
            if (IsRecording) return;
            waveIn = new WaveInEvent { WaveFormat = new WaveFormat(44100, 16, 1) };
            writer = new WaveFileWriter(tempFile, waveIn.WaveFormat);
            waveIn.DataAvailable += (s, e) =>
            {
                if (writer == null) return;
                writer.Write(e.Buffer, 0, e.BytesRecorded);
                Length = writer.TotalTime;
            };
            HasRecording = true;
            IsSaved = false;
            waveIn.StartRecording();
        }

        /// <summary>Stops recording; answers false when nothing was being recorded.</summary>
        internal bool Stop()
        {
            if (!IsRecording) return false;
            waveIn.StopRecording();
            waveIn.Dispose();
            waveIn = null;
            writer.Dispose();
            writer = null;
            return true;
        }

        internal void Save(string path)
        {
            Stop();
            File.Copy(tempFile, path, true);
            IsSaved = true;
        }
    }
}
