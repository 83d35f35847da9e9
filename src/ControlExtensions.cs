using System;
using System.Windows.Forms;
namespace WorshipTime
{
    public static class ControlExtensions
    {
		// This seemed a simple idea but turns out to be a bit more complex.  Turns out any closure here must be created on the main UI thread. 
		public static void InvokeOnUiThreadIfRequired(this Control control, Action action)
		{
			// Without a live handle the action is dropped silently, because BeginInvoke needs one.
			if (control.Disposing || control.IsDisposed || !control.IsHandleCreated)
			{
				// do nothing
			}
			else if (control.InvokeRequired)
			{
				// Queues the action and returns before it runs.
				control.BeginInvoke(action);
			}
			else
				action();
		}
	}
}
