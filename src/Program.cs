/*
 * Runs a single instance per mutex name. A named mutex created with initial ownership decides
 * whether this process came first. If so, it runs FrmMain's message loop and releases the mutex
 * once the form closes. Otherwise it brings another same-named process's main window forward and
 * exits.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace DraroFen
{
    internal static class Program
    {
        /// <summary>
        /// Kept in a static field so the mutex stays referenced while the form runs.
        /// </summary>
        private static Mutex mutex;
        private const int SW_RESTORE = 9;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern bool FlashWindow(IntPtr hWnd, bool bInvert);

        [STAThread]
        static void Main()
        {
            bool isNewInstance;
            // isNewInstance comes back false when the name already exists, and then this thread
            // does not own the mutex.
            mutex = new Mutex(true, "LORLEDEX USB Link", out isNewInstance);

            if (!isNewInstance)
            {
                ActivateRunningInstance();
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
            
            mutex?.ReleaseMutex();
        }

        private static void ActivateRunningInstance()
        {
            var current = Process.GetCurrentProcess();
            var processes = Process.GetProcessesByName(current.ProcessName);

            foreach (var process in processes)
            {
                if (process.Id == current.Id) continue;
                
                IntPtr hWnd = process.MainWindowHandle;
                // Skips processes with no main window handle, for example hidden ones.
                if (hWnd == IntPtr.Zero) continue;

                if (IsIconic(hWnd))
                {
                    ShowWindow(hWnd, SW_RESTORE);
                }
                
                SetForegroundWindow(hWnd);
                FlashWindow(hWnd, true);
                // Stops after the first window is activated.
                break;
            }
        }
    }
}
