using System.Runtime.InteropServices;
using System.Threading;

namespace QuavoVia.Core
{
    /// <summary>
    /// Named event that a second start of the app signals so the running one shows its window.
    /// </summary>
    public class Event
    {
        private readonly EventWaitHandle handle;

        public Event()
        {
            GuidAttribute appGuid = (GuidAttribute)typeof(Event).Assembly.GetCustomAttributes(typeof(GuidAttribute), true)[0];
            handle = new EventWaitHandle(false, EventResetMode.AutoReset, "QuavoVia-Show-" + appGuid.Value);
        }

        public void SignalEvent()
        {
            handle.Set();
        }

        /// <summary>
        /// Each signal runs the form's eventSignalled on its UI thread.
        /// </summary>
        public void SetObject(MainForm f)
        {
            ThreadPool.RegisterWaitForSingleObject(handle, (state, timedOut) => f.BeginInvoke(f.eventSignalled), null, Timeout.Infinite, false);
        }
    }
}
