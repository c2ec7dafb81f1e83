using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The program keeps its settings as Engine\... files in the current folder, which is one per process;
// one thread runs all tests, so that the windows a test leaves belong to the thread of the next.
[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]

namespace Bot.Tests
{
    /// <summary>
    /// Runs each test in a fresh working folder of its own, as the program runs in one.
    /// </summary>
    public abstract class WorkFolder : IDisposable
    {
        private readonly string oldFolder = Environment.CurrentDirectory;
        protected readonly string Folder;

        protected WorkFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), "BotTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "Engine"));
            Environment.CurrentDirectory = Folder;
        }

        public virtual void Dispose()
        {
            // A closed dialog keeps its form and window; left open, it takes part in the dialogs of
            // later tests.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToArray())
                form.Dispose();
            Environment.CurrentDirectory = oldFolder;
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }

        /// <summary>
        /// One history line: YYYYMMDD,HHMMSS,OPEN,HIGH,LOW,CLOSE,VOLUME with '.' decimals.
        /// </summary>
        protected static string Line(DateTime time, double open, double high, double low, double close, int volume)
        {
            return time.ToString("yyyyMMdd,HHmmss", CultureInfo.InvariantCulture) + "," +
                string.Join(",", new[] { open, high, low, close }.Select(v => v.ToString("0.00", CultureInfo.InvariantCulture))) +
                "," + volume;
        }

        /// <summary>
        /// Writes a history file into the working folder and returns its full path.
        /// </summary>
        protected string WriteHistory(string name, IEnumerable<string> lines)
        {
            string path = Path.Combine(Folder, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Pumps the UI message queue (Invoke from worker threads lands there) until the condition holds.
        /// </summary>
        protected static bool Pump(Func<bool> until, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!until())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                    return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }
    }
}
