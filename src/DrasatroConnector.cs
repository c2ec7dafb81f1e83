/*
 * Watches a text file of candle lines and, when it changes, rereads it into an array of Indikators
 * and raises NewHistoryReadyEvent with that array. The constructor restores the file path from a
 * per-prefics settings file. Watch must then be called to attach a directory watcher and to
 * schedule a first load one second later. Loads run on background or watcher threads and take a
 * lock on the prefics string. A load is skipped when the newest candle time has not changed, and
 * any exception is retried on a new thread after 600 ms.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Bot
{
    public class DrasatroConnector
    {
        /// <summary>
        /// Full path of the watched candle file. Load fills it from the settings file, Save writes
        /// it back, and Watch sets it to an empty string when the file no longer exists.
        /// </summary>
        public string pathToFile;
        /// <summary>
        /// Prefix that names this connector's settings file under Engine; its string object is also
        /// the lock in LoadHistory.
        /// </summary>
        public string prefics;

        /// <summary>
        /// Created by the first Watch call that finds the file. It watches the whole directory, so
        /// Watcher_Callback has to filter events by path.
        /// </summary>
        private FileSystemWatcher Watcher;

        public void Watch()
        {
            if (pathToFile == null || pathToFile == "") return;

            if (File.Exists(pathToFile) == false)
            {
                pathToFile = "";

                MessageBox.Show("Файл с данными для робота перемещён или удалён.");

                return;
            }

            if (Watcher == null)
            {
                // Watches the file's directory, not the file itself, and reports only last-write
                // changes.
                Watcher = new FileSystemWatcher(Path.GetDirectoryName(pathToFile));

                Watcher.NotifyFilter = NotifyFilters.LastWrite;
                Watcher.EnableRaisingEvents = true;
                Watcher.Changed += new FileSystemEventHandler(Watcher_Callback);
            }
  
            // Every Watch call starts one load after a one-second delay, even when the watcher
            // already existed, so the current file content is published without waiting for a
            // change.
            Thread thread = new Thread(FirstWaitAdnLoad);
            // Culture-sensitive formatting or parsing on this thread follows ru-RU rules; retry
            // threads in LoadHistory set the same culture, but watcher callback threads do not.
            thread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Detaches the callback and drops the reference, so a later Watch builds a new watcher.
        /// </summary>
        public void Abort()
        {
            if (Watcher != null)
            {
                Watcher.Changed -= new FileSystemEventHandler(Watcher_Callback);
                Watcher = null;
            }
        }

        private MarketModel Market;

        /// <summary>
        /// Time of the first load after construction or ClearHistory; later loads do not update it.
        /// </summary>
        private DateTime LastDateIn = DateTime.MinValue;

        /// <summary>
        /// Time of the newest candle already published, used to drop reloads that bring no new
        /// candle.
        /// </summary>
        private DateTime LastStartCandletime = DateTime.MinValue;
        /// <summary>
        /// Resetting both fields makes the next load publish the file even if its newest candle has
        /// not changed.
        /// </summary>
        public void ClearHistory()
        {
            LastStartCandletime = DateTime.MinValue;
            LastDateIn = DateTime.MinValue;
        }

        public DrasatroConnector(string _prefics, MarketModel _Market)
        {
            prefics = _prefics;
            Market = _Market;

            // Only restores pathToFile; watching starts when Watch is called.
            Load();
        }

        private void Watcher_Callback(object sender, FileSystemEventArgs e)
        {
            // A change to pathToFile itself is loaded at once. A change to a file whose name plus
            // ".txt" equals pathToFile, e.g. "data" for "data.txt", waits 200 ms first. Events for
            // any other file in the directory are ignored.
            if (e.FullPath != pathToFile && e.FullPath + ".txt" != pathToFile) return;

            if (e.FullPath + ".txt" == pathToFile)
            {
                WainAndLoad();
                return;
            }

            LoadHistory();
        }

        private void FirstWaitAdnLoad()
        {
            Thread.Sleep(1000);
            LoadHistory();
        }

        private void WainAndLoad()
        {
            Thread.Sleep(200);
            LoadHistory();
        }

        private void LoadHistory()
        {
            // Retry threads are named by a counter that starts at "2". The thread named "10" stops
            // here, so one failing load is retried on at most eight extra threads, "2" to "9".
            if (Thread.CurrentThread.Name == "10") return;

            // Only the first call sets LastDateIn, so a later call is dropped only when it comes
            // less than 5 ms after that first call.
            if (LastDateIn == DateTime.MinValue)
            {
                LastDateIn = DateTime.Now;
            }
            else if ((DateTime.Now - LastDateIn).TotalSeconds < 0.005)
            {
                return;
            }

            // Loads of this connector wait here for each other, so watcher, delayed and retry
            // loads do not read the file at the same time.
            object _locker = prefics;

            lock (_locker)
            {
                try
                {
                    // The first pass only counts lines, to size the array.
                    int numberStringsFile = 0;

                    using (StreamReader reader = new StreamReader(pathToFile))
                    {
                        while (reader.EndOfStream == false)
                        {
                            string str = reader.ReadLine();
                            numberStringsFile++;
                        }
                        reader.Close();
                    }


                    // The last line of the file is left out. An empty file gives a size of -1,
                    // which throws and goes to the catch block.
                    Indikators[] curArray = new Indikators[numberStringsFile - 1];

                    using (StreamReader reader = new StreamReader(pathToFile))
                    {
                        // One Candle object is refilled for every line, and each Indikators is
                        // built from it together with its index.
                        Candle _newCandle = new Candle();

                        for (int i = 0; i < numberStringsFile - 1; i++)
                        {
                            string str = reader.ReadLine();

                            _newCandle.SetCandleFromString(str);
                            curArray[i] = new Indikators(_newCandle, i);
                        }
                        reader.Close();
                    }

                    // This check runs only after a first publish. While IsKliringTime returns 0, a
                    // file whose last complete candle matches the last published time is dropped.
                    // Otherwise the file is read again, this time including its last line.
                    if (LastStartCandletime != DateTime.MinValue)
                    {
                        if (Market.IsKliringTime() == 0)
                        {
                            if (LastStartCandletime == curArray[curArray.Length - 1].CandleSimple.time)
                            {
                                return;
                            }
                        }
                        else
                        {
                            Indikators[] curArrayNew = new Indikators[numberStringsFile];

                            using (StreamReader reader = new StreamReader(pathToFile))
                            {
                                Candle _newCandle = new Candle();

                                for (int i = 0; i < numberStringsFile; i++)
                                {
                                    string str = reader.ReadLine();

                                    _newCandle.SetCandleFromString(str);
                                    curArrayNew[i] = new Indikators(_newCandle, i);
                                }
                                reader.Close();
                            }

                            curArray = curArrayNew;
                        }
                    }

                    // Keeps only the newest 500 entries and renumbers them; e.g. with 600 entries,
                    // indices 599 down to 100 move to 499 down to 0.
                    if (curArray.Length > 500)
                    {
                        Indikators[] array = new Indikators[500];
                        {
                            for (int i = curArray.Length - 1, j = 499; j > -1; i--, j--)
                            {
                                array[j] = curArray[i];
                                array[j].numberInArray = j;
                            }
                            curArray = array;
                        }
                    }

                    // Publishes only when the newest candle time differs from the last published
                    // one, and then records that time.
                    if (LastStartCandletime == curArray[curArray.Length - 1].CandleSimple.time) return;
                    LastStartCandletime = curArray[curArray.Length - 1].CandleSimple.time;

                    // Subscribers run on the loading thread while the lock is still held.
                    if (NewHistoryReadyEvent != null)
                    {
                        NewHistoryReadyEvent(curArray);
                    }
                }
                catch (Exception reportFail)
                {
                    // Takes the retry number from the thread name, using 1 for an unnamed thread.
                    // It sleeps 600 ms while still holding the lock, then starts the next retry on
                    // a new background thread named one higher.
                    int bot = 1;

                    if (Thread.CurrentThread.Name != null)
                    {
                        bot = Convert.ToInt32(Thread.CurrentThread.Name);
                    }

                    SysLog.SetMessage(reportFail.ToString());

                    Thread.Sleep(600);

                    Thread upTread = new Thread(LoadHistory);

                    upTread.IsBackground = true;
                    upTread.Name = (bot + 1).ToString();

                    upTread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
                    upTread.Start();
                }
            }
        }

        public event Action<Indikators[]> NewHistoryReadyEvent;

        /// <summary>
        /// Reads the first line of Engine\{prefics}FileConnector.wsxt into pathToFile. A read error
        /// is logged and leaves pathToFile unchanged.
        /// </summary>
        private void Load()

        {
            if (File.Exists("Engine\\" + prefics + "FileConnector.wsxt") == true)
            {
                try
                {
                    using (StreamReader reader = new StreamReader("Engine\\" + prefics + "FileConnector.wsxt"))
                    {
                        pathToFile = reader.ReadLine();
                        reader.Close();
                    }
                }
                catch (Exception error)
                {
                    SysLog.SetMessage(DateTime.Now + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " ошибка загрузки коннектора Механизатора" + prefics);
                    SysLog.SetMessage(DateTime.Now + "*Fail*" + error.ToString());
                }
            }


        }

        /// <summary>
        /// Overwrites the settings file with pathToFile, so the next connector built with this
        /// prefics restores the path. Failures are only logged.
        /// </summary>
        public void Save()
        {
            try
            {
                using (StreamWriter writer = new StreamWriter("Engine\\" + prefics + "FileConnector.wsxt", false))
                {
                    writer.WriteLine(pathToFile);
                    writer.Close();
                }
            }
            catch (Exception error)
            {
                SysLog.SetMessage(DateTime.Now + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " ошибка сохранения коннектора Механизатора" + prefics);
                SysLog.SetMessage(DateTime.Now + "*Fail*" + error.ToString());
            }

        }

        /// <summary>
        /// Removes the settings file but leaves pathToFile and the watcher as they are.
        /// </summary>
        public void Delete()
        {
            if (File.Exists("Engine\\" + prefics + "FileConnector.wsxt") == true)
            {
                File.Delete("Engine\\" + prefics + "FileConnector.wsxt");
            }
        }

    }
}
