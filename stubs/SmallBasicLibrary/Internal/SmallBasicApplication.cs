// Stand-in for the Small Basic runtime library: starts the window's thread.
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        /// <summary>
        /// Starts the window's message loop on a thread of its own, so that the window paints and
        /// takes keys while the program runs and sleeps on its own thread.
        /// </summary>
        public static void BeginProgram()
        {
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                var window = new Window();
                _ = window.Handle;
                GraphicsWindow.Window = window;
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
        }
    }
}
