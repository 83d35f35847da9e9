// Stand-in for the sound card (a device): NAudio's WaveInEvent needs winmm.dll, which is not here.
// While recording it delivers silent buffers in the requested format, as a quiet input would.
using System;
using System.Threading;

namespace NAudio.Wave
{
    public class WaveInEvent : IWaveIn
    {
        private Timer timer;
        private SynchronizationContext context;

        public WaveFormat WaveFormat { get; set; } = new WaveFormat(44100, 16, 1);
        public int BufferMilliseconds { get; set; } = 100;
        public event EventHandler<WaveInEventArgs> DataAvailable;
        public event EventHandler<StoppedEventArgs> RecordingStopped;

        public void StartRecording()
        {
            context = SynchronizationContext.Current;
            timer = new Timer(_ => Raise(DataAvailable, new WaveInEventArgs(new byte[WaveFormat.ConvertLatencyToByteSize(BufferMilliseconds)], WaveFormat.ConvertLatencyToByteSize(BufferMilliseconds))),
                null, BufferMilliseconds, BufferMilliseconds);
        }

        public void StopRecording()
        {
            timer?.Dispose();
            timer = null;
            Raise(RecordingStopped, new StoppedEventArgs());
        }

        private void Raise<T>(EventHandler<T> handler, T args)
        {
            if (handler == null) return;
            if (context != null) context.Post(_ => handler(this, args), null);
            else handler(this, args);
        }

        public void Dispose() => timer?.Dispose();
    }
}
