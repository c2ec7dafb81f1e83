/*
 * Keeps a process-wide system log as one lazily created instance that holds every line in memory
 * and mirrors it to Engine\SysLog.glxt. Creating the instance reads any existing file into the
 * array, but logging starts switched off, so SetMessage drops messages until SetIsWorked(true) is
 * called. Each accepted message is appended to the array, appended as one line to the file and
 * announced through NewMessageEvent. File errors are swallowed, and changes to the array and the
 * file run under locker, which callers can also take through GetLocker while reading GetLog.
 */
using System;
using System.IO;
using System.Threading;

namespace Bot
{
    public class SysLog
    {
        /// <summary>
        /// Read and written without taking the lock.
        /// </summary>
        public bool IsWork = false; 
        private string[] LogArray;
        private  JournalMessageController Messanger;
        /// <summary>
        /// Guards LogArray and the file; Load can call LoadNewMessageInArray while holding it
        /// because C# locks are re-entrant on the same thread.
        /// </summary>
        public object locker = new object();
        private static SysLog Log;
        private static readonly object CreateLocker = new object();

        public SysLog()
        {
            Messanger = new JournalMessageController("SysLog");
            Load();
            IsWork = false;
        }
        /// <summary>
        /// Appends by copying into a new array one longer, so each message costs time in proportion
        /// to the log size; an array already returned by GetLog is left unchanged.
        /// </summary>
        private void LoadNewMessageInArray(string message)
        {
            lock (locker)
            {
                try
                {
                    if (LogArray == null)
                    {
                        LogArray = new string[1];
                        LogArray[0] = message;
                    }
                    else
                    {
                        string[] newDat = new string[LogArray.Length + 1];
                        for (int i = 0; i < LogArray.Length; i++)
                        {
                            newDat[i] = LogArray[i];
                        }
                        newDat[newDat.Length - 1] = message;
                        LogArray = newDat;
                    }
                }
                catch (Exception er)
                {
                    SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + "Лог ввод нового послания" + er.ToString());
                }
            }
        }
        private void Load()
        {
            lock (locker)
            {
                // The path is relative, so it resolves against the process working directory; a
                // missing file leaves LogArray null.
                if (!File.Exists(@"Engine\SysLog" + ".glxt"))
                    return;

                try
                {
                    StreamReader addWriter = new StreamReader(@"Engine\SysLog" + ".glxt");
                    while (!addWriter.EndOfStream)
                    {
                        LoadNewMessageInArray(addWriter.ReadLine());
                    }
                    addWriter.Close();
                }
                catch (Exception er)
                {
                    return;
                }
            }
        }
        private void SaveAll()
        {
        }
        private void SaveLast()
        {
            lock (locker)
            {
                try
                {
                    // Only the newest line is appended, so the file grows in step with the array.
                    StreamWriter addWriter = new StreamWriter(@"Engine\SysLog" + ".glxt", true);
                    addWriter.WriteLine(LogArray[LogArray.Length - 1]);
                    addWriter.Close();
                }
                catch (Exception er)
                {
                    return;
                }
            }
        }
        private void EraseLog()
        {
            lock (locker)
            {
                try
                {
                    // Nothing is cleared when the file is absent, the in-memory lines included.
                    if (File.Exists(@"Engine\SysLog" + ".glxt"))
                    {
                        StreamWriter addWriter = new StreamWriter(@"Engine\SysLog" + ".glxt", false);
                        addWriter.Close();
                        LogArray = null;
                    }
                }
                catch (Exception er)
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Double-checked creation: the outer test skips the lock once the instance exists, and the
        /// inner test keeps two threads from both creating it.
        /// </summary>
        private static void CheckLog()
        {
            if (Log == null)
            {
                lock (CreateLocker)
                {
                    if (Log == null)
                    {
                        Log = new SysLog();
                    }
                }
            }
        }
        public static bool IsWorked()
        {
            CheckLog();
            return Log.IsWork;
        }
        public static void SetIsWorked(bool _IsWork)
        {
            CheckLog();
            Log.IsWork = _IsWork;
        }
        public static void SetMessage(string message)
        {
            // A null message is replaced by a timestamped failure note, which is itself dropped
            // while IsWork is false.
            if (message == null)
            {
                SetMessage(DateTime.Now.ToString() + " *Fail* Попытка загрузить в системный лог сообщение типа NULL");
                return;
            }
            CheckLog();
            if(Log.IsWork)
            {
                Log.LoadNewMessageInArray(message);
                Log.SaveLast();
                if (NewMessageEvent != null)
                {
                    NewMessageEvent();
                }
            }
        }
        public static string[] GetLog()
        {
            CheckLog();
            // Returns the live array, or null when nothing has been logged.
            return Log.LogArray;
        }
        public static void ShowDialog()
        {
            CheckLog();
            SysLogUI LD = new SysLogUI();
            LD.ShowDialog();
        }
        public static object GetLocker()
        {
            CheckLog();
            return Log.locker;
        }
        public static void Erase()
        {
            AcceptUI GLD = new AcceptUI();
            try
            {
                GLD.ShowDialog();
                // The log is erased only when the dialog leaves a non-empty flag.
                if (GLD.flag != "")
                {
                    CheckLog();
                    Log.EraseLog();
                }
            }
            finally
            {
                if (GLD != null)
                    GLD.Dispose();
            }
        }
        public static JournalMessageController GetMessanger()
        {
            CheckLog();
            return Log.Messanger;
        }

        public static event Action NewMessageEvent;
    }
}
