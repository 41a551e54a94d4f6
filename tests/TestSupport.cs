/*
 * Helpers shared by the test classes. They pump the WPF dispatcher while waiting for asynchronous
 * callbacks, pick a free TCP port, create a unique temporary folder, and run a console program
 * under Mono and collect its output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Threading;

namespace ConfigurationSoft.Tests
{
    /// <summary>
    /// Runs the current thread's dispatcher, the way a WPF UI thread would, until a condition
    /// holds or the time is up.
    /// </summary>
    static class TestSupport
    {
        public static bool Pump(Func<bool> done, int milliseconds = 15000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                // Each pass pushes a frame that a Background-priority operation ends, so queued
                // work of higher priority runs first.
                DispatcherFrame frame = new DispatcherFrame();
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                    new DispatcherOperationCallback(f => { ((DispatcherFrame)f).Continue = false; return null; }), frame);
                Dispatcher.PushFrame(frame);
                Thread.Sleep(5);
            }
            // The condition is checked once more, so a callback that lands during the last sleep
            // still counts.
            return done();
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose a free port; the listener is stopped so the caller can
            // bind that port itself.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static string TempFolder()
        {
            // The "N" format gives 32 hex digits without dashes, so every call gets a new folder.
            string folder = Path.Combine(Path.GetTempPath(), "cstest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Runs a console program under Mono with closed input; returns its output.</summary>
        public static string RunMono(string exe, string workingDirectory)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\"")
            {
                WorkingDirectory = workingDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            // Mono's registry is kept in the working directory rather than a shared location.
            info.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(workingDirectory, "registry");
            using (Process p = Process.Start(info))
            {
                // Closing input means the program sees end of input if it reads any.
                p.StandardInput.Close();
                // Output is read to the end before waiting, so a full pipe cannot stall the child;
                // a child still running after 60 seconds is killed.
                string output = p.StandardOutput.ReadToEnd();
                if (!p.WaitForExit(60000)) { p.Kill(); }
                return output;
            }
        }
    }
}
