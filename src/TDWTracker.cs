/*
 * Drives a pattern study over a loaded candle history: it keeps tracker settings in a per-prefix
 * text file, loads the history file into the strategy's Book on a background thread, and walks a
 * pattern window through that Book, back testing the strategy at each step. Loading settings
 * starts the history load, which raises NeadToRelaodCandleEvent once Book is replaced. Stepping
 * finds the next Book position where the strategy's pattern ends on a new candle time and reports
 * it through NewCursorPozitionEvent. An automatic mode repeats stepping and back testing on a
 * thread named AutoMode until a result meets the SetSettings thresholds, the Book is exhausted or
 * IsStoped is set, then raises BackTestIsOverEvent once. Chart methods draw the current pattern as
 * candlesticks.
 */
using System;
using System.Linq;

using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Threading;
using System.Globalization;

namespace Bot
{
    public class TDWTracker
    {
        /// <summary>
        /// Defaults watch only minutes with timeOut 1; Load then overwrites them if the settings
        /// file exists. The strategy is created before Load because Load starts the history load
        /// that fills MyStrateg.Book.
        /// </summary>
        public TDWTracker(string _prefics)
        {
            MyStrateg = new TDWStrateg(_prefics);
            prefics = _prefics;
            WatchDay = false;
            WatchHour = false;
            WatchMinute = true;
            timeOut = 1;
            UI = new TDWUI(this);
            Load();
        }

        /// <summary>
        /// Path of the history text file; null or empty makes LoadBook return without touching
        /// Book.
        /// </summary>
        public string pathToHistory;
        /// <summary>
        /// The three Watch flags are passed unchanged to MyStrateg.SetPattern on every pattern
        /// change and are persisted by Save.
        /// </summary>
        public bool WatchDay;
        public bool WatchHour;
        public bool WatchMinute;
        /// <summary>
        /// Passed to MyStrateg.BeckTest for each back test; stored as the second settings line.
        /// </summary>
        public int timeOut;
        /// <summary>
        /// Part of the settings file name and also handed to the strategy, so trackers with
        /// different prefixes keep separate settings.
        /// </summary>
        public string prefics;
        private TDWUI UI;
        /// <summary>
        /// Thresholds for the automatic mode, set by SetSettings; only the side values Long and
        /// Short select a stop rule.
        /// </summary>
        private string side;
        private double MO;
        private double Profit;
        private int Deal;

        public TDWStrateg MyStrateg;

        /// <summary>
        /// True while AutoMinerBackTesterHome runs; setting IsStoped to true ends its loop before
        /// the next step.
        /// </summary>
        public bool AutoMinerWork = false;
        public bool IsStoped = false;

        public void ShowUi()
        {
            UI.ShowDialog();
            // Mono уничтожает дескриптор закрытого диалога, после чего Invoke его обработчиков
            // (трекер слота Viewer работает и дальше) падает, поэтому дескриптор создаётся заново
            IntPtr handle = UI.Handle;
        }

        public void SetPathToHistory()
        {
            try
            {
                OpenFileDialog myOpenFileDg = new OpenFileDialog();
                myOpenFileDg.Filter = "файл с историческими данными(*.txt)|*.txt";
                myOpenFileDg.CheckFileExists = true;
                myOpenFileDg.Multiselect = true;
                myOpenFileDg.ShowDialog();
                // FileName is empty when the dialog is cancelled; with Multiselect on, only
                // FileName is used.
                if (myOpenFileDg.FileName != "" && Static.IsSaveDrasatroeApdater(myOpenFileDg.FileName))
                {
                    pathToHistory = myOpenFileDg.FileName;
                    // Settings are saved before the book load starts; that load runs on its own
                    // thread, so NeadToReloadPathEvent fires before Book is replaced.
                    Save();
                    LoadBookThreadSaveMethod();
                    if (NeadToReloadPathEvent != null)
                    {
                        NeadToReloadPathEvent();
                    }
                }
            }
            catch (Exception erore)
            {
                MessageBox.Show(erore.ToString());
            }
        }

        public void Load()
        {
            if (File.Exists("Engine\\" + prefics + "TDWSettings.wsxt"))
            {
                try
                {
                    using (StreamReader read = new StreamReader("Engine\\" + prefics + "TDWSettings.wsxt"))
                    {
                        // Lines are read in the order Save writes them: path, timeOut, WatchDay,
                        // WatchHour, WatchMinute. A missing or bad line throws, keeps the fields
                        // read so far, skips the book load and is only logged.
                        pathToHistory = read.ReadLine();
                        timeOut = Convert.ToInt16(read.ReadLine());
                        WatchDay = Convert.ToBoolean(read.ReadLine());
                        WatchHour = Convert.ToBoolean(read.ReadLine());
                        WatchMinute = Convert.ToBoolean(read.ReadLine());

                        LoadBookThreadSaveMethod();


                        read.Close();
                    }
                }
                catch (Exception error)
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Паттернов загрузка Ошибка");
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + error.ToString());
                }
            }
        }

        public void Save()
        {
            try
            {
                using (StreamWriter writer = new StreamWriter("Engine\\" + prefics + "TDWSettings.wsxt"))
                {
                    // This line order must match the order Load reads.
                    writer.WriteLine(pathToHistory);
                    writer.WriteLine(timeOut.ToString());
                    writer.WriteLine(WatchDay);
                    writer.WriteLine(WatchHour);
                    writer.WriteLine(WatchMinute);
                    writer.Close();
                }
            }
            catch (Exception error)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов сохранение Ошибка");
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + error.ToString());
            }
        }

        public void Delete()
        {
            try
            {
                if (File.Exists("Engine\\" + prefics + "TDWSettings.wsxt"))
                {
                    File.Delete("Engine\\" + prefics + "TDWSettings.wsxt");
                }
            }
            catch (Exception error)
            {
                SysLog.SetMessage(error.ToString());
            }
        }

        /// <summary>
        /// All three events are raised on whichever thread does the work, often a background one,
        /// and their handlers run there.
        /// </summary>
        public event Action NeadToRelaodCandleEvent;
        public event Action NeadToReloadPathEvent;
        public event Action BackTestIsOverEvent;

        /// <summary>
        /// With no pattern yet, the first 50 Indikators become the pattern; with fewer than 50 in
        /// Book nothing changes.
        /// </summary>
        public void SetNextPatternInStrateg()
        {
            Indikators[] newIndicators = MyStrateg.Book;

            if (newIndicators == null || newIndicators.Length < 50)
                return;

            if (MyStrateg.Pat.pattern == null)
            {
                Indikators[] NewData = new Indikators[50];
                for (int i = 0; i < NewData.Length; i++) NewData[i] = newIndicators[i];
                SetNewPatternInStrateg(NewData);
            }
            else
            {
                Indikators[] oldPattern = MyStrateg.Pat.pattern;
                Indikators[] NewData;
                Indikators[] newPattern = null;

                // Starting just after the book index of the old pattern's last element, each pass
                // hands SetPattern the Book prefix ending at i. For example, if the old pattern
                // ends at numberInArray 120, the first try uses Book[0..121]. If no prefix changes
                // the last candle time, the loop reaches the end of Book and no event is raised.
                for (int i = oldPattern[oldPattern.Length -1].numberInArray + 1; i < newIndicators.Length; i++)
                {
                    NewData = new Indikators[i + 1];
                    for (int j = 0; j < NewData.Length; j++) NewData[j] = newIndicators[j];
                    SetNewPatternInStrateg(NewData);
                    newPattern = MyStrateg.Pat.pattern;

                    // The cursor event gets the book index i where the pattern's last candle time
                    // changed, and the search stops there.
                    if (oldPattern[oldPattern.Length - 1].CandleSimple.time != newPattern[newPattern.Length - 1].CandleSimple.time)
                    {
                        if (NewCursorPozitionEvent != null)
                        {
                            NewCursorPozitionEvent(i);
                        }
                        break;
                    }
                }
            }
        }

        public void StartNewCicleForNext()
        {
            // GoToNextAndReserch runs on a background thread with ru-RU culture, so the caller
            // returns at once.
            Thread myThread = new Thread(this.GoToNextAndReserch);
            myThread.CurrentCulture = new CultureInfo("ru-RU", false);
            myThread.IsBackground = true;
            myThread.Start();
        }

        /// <summary>
        /// Steps the pattern and back tests it on the calling thread; with no pattern after
        /// stepping it does nothing, and a Book under 50 entries only shows a message.
        /// </summary>
        private void GoToNextAndReserch()
        {
            SetNextPatternInStrateg();
            if (MyStrateg.Pat.pattern == null)           // мы не загрузили паттерн
                return;
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
            }
            else BackTesterHome();
        }

        /// <summary>
        /// Only stores the thresholds; AutoMinerBackTesterHome reads them on each pass.
        /// </summary>
        public void SetSettings(string _side, double _MO, double _profit, int _deal)
        {
            side = _side;
            MO = _MO;
            Profit = _profit;
            Deal = _deal;
        }

        /// <summary>
        /// Starts the automatic mode on a new thread named AutoMode. Returns false without starting
        /// when Book has fewer than 50 entries or when called from the AutoMode thread itself, so a
        /// run cannot start a second loop from inside itself.
        /// </summary>
        public bool StartNewCicleForomPatternParams()
        {
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return false;
            }
            else
            {
                if (Thread.CurrentThread.Name != "AutoMode")
                {
                    Thread myThread = new Thread(this.AutoMinerBackTesterHome);
                    myThread.CurrentCulture = new CultureInfo("ru-RU", false);
                    myThread.Name = "AutoMode";
                    myThread.IsBackground = true;
                    myThread.Start();
                    return true;
                }
                else return false;
            }
        }

        /// <summary>
        /// Each pass records the old pattern, steps and back tests. The loop ends when no pattern
        /// exists or the last candle time did not change, which means Book is exhausted; for Long
        /// it stops when both profit and _Math exceed the thresholds, for Short when both are below
        /// them. Any other side value stops only on exhaustion or IsStoped.
        /// </summary>
        public void AutoMinerBackTesterHome()
        {
            AutoMinerWork = true;
            IsStoped = false;

            while(!IsStoped)
            {
                Indikators[] lastPattern = MyStrateg.Pat.pattern;
                GoToNextAndReserch();
                Indikators[] nowPattern = MyStrateg.Pat.pattern;
                if (nowPattern == null || (lastPattern != null &&
                    lastPattern[lastPattern.Length - 1].CandleSimple.time == nowPattern[nowPattern.Length - 1].CandleSimple.time))
                {
                    break;
                }
                // Results with fewer deals than the threshold are skipped whatever their profit;
                // with Deal 10, a run of 7 deals never stops the loop.
                if (MyStrateg._Deal < Deal)
                {
                    continue;
                }
                if (side == "Long")
                {
                    if (MyStrateg.profit > Profit && MyStrateg._Math > MO)
                    {
                        break;
                    }
                }
                if (side == "Short")
                {
                    if (MyStrateg.profit < Profit && MyStrateg._Math < MO)
                    {
                        break;
                    }
                }
            }

            // The finish event is raised here, once, because BackTesterHome suppresses it on the
            // AutoMode thread.
            AutoMinerWork = false;
            if(BackTestIsOverEvent != null)
            {
                BackTestIsOverEvent();
            }
        }

        private void LoadBookThreadSaveMethod()
        {
            Thread myThread = new Thread(this.LoadBook);
            myThread.CurrentCulture = new CultureInfo("ru-RU", false);
            myThread.IsBackground = true;
            myThread.Start();
        }

        /// <summary>
        /// Reads the history file twice: the first pass counts the lines accepted by
        /// Static.IsCandleDrasatroe so the array can be sized exactly, the second parses those same
        /// lines into candles. Each entry is built with its position h in the new array.
        /// </summary>
        public void LoadBook()
        {
            try
            {
                Thread.Sleep(1000);
                if (pathToHistory == null || pathToHistory == "")
                    return;


                Indikators[] newBook = null;
                int feels = 0;

                using (StreamReader read = new StreamReader(pathToHistory))
                {
                    while (!read.EndOfStream)
                    {
                        if (Static.IsCandleDrasatroe(read.ReadLine()))
                        {
                            feels++;
                        }
                    }
                    read.Close();
                }            
                

                int h = 0;
                Candle candle = new Candle();
                newBook = new Indikators[feels];

                using (StreamReader read = new StreamReader(pathToHistory))
                {
                    while (! read.EndOfStream)
                    {
                        string line = read.ReadLine();
                        if (!Static.IsCandleDrasatroe(line))
                            continue;

                        candle = new Candle();
                        candle.SetCandleFromString(line);

                        newBook[h] = new Indikators(candle, h);
                        h++;
                    }
                    read.Close();
                }

                // Book is swapped in only after the whole file has been parsed, so a failure
                // partway leaves the previous Book and shows the error in a message box.
                MyStrateg.Book = newBook;
                if (NeadToRelaodCandleEvent != null)
                {
                    NeadToRelaodCandleEvent();
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.ToString());
            }
        }

        public void SetNewPatternInStrateg(Indikators[] newData)
        {
            if (newData == null )
                return;
            // The pattern end index is always the last element of newData, so callers choose the
            // end by how much of Book they pass.
            MyStrateg.SetPattern(newData, newData.Length - 1, WatchDay, WatchHour, WatchMinute);            
        }

        /// <summary>
        /// Runs the back test synchronously on the caller's thread and returns silently when there
        /// is no pattern.
        /// </summary>
        public void StartNewCicleForAutomatic()
        {
            if (MyStrateg.Pat.pattern == null || MyStrateg.Pat.pattern == null)
                return;
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
            }
            else BackTesterHome();
        }

        /// <summary>
        /// Shows a message and returns false when no pattern is chosen or Book has under 50
        /// entries; otherwise the back test runs on a background thread, and true means it was
        /// started, not finished.
        /// </summary>
        public bool StartNewCicleForUser()
        {
            if (MyStrateg.Pat.pattern == null)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, его надо выбрать");
                return false;
            }
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return false;
            }
            else
            {
                Thread myThread = new Thread(this.BackTesterHome);
                myThread.CurrentCulture = new CultureInfo("ru-RU", false);
                myThread.IsBackground = true;
                myThread.Start();
                return true;
            }
        }

        public void PaintThis(TextBox boxPeport, Chart chartPattern, Label StatusLaber)
        {
            StatusLaber.Text = "TDW";
            ReloadMyChart(chartPattern);
            boxPeport.Text = MyStrateg.shortReport;
        }

        public void ReloadMyChart(Chart chartPattern)
        {
            Indikators[] pattern = MyStrateg.Pat.pattern;

            if (pattern == null)
                return;

            // The area and series are rebuilt only when the chart does not already hold exactly
            // one series named TDW, so repeated calls just refill the points.
            if (chartPattern.ChartAreas.Count == 0 || chartPattern.ChartAreas[0].Name != "TDW")
            {
                chartPattern.ChartAreas.Clear();
                chartPattern.ChartAreas.Add("TDW");
                chartPattern.ChartAreas[0].BackColor = ColorKeeper.BackColor;
            }

            if(chartPattern.Series.Count == 0 || chartPattern.Series.Count > 1 || (chartPattern.Series.Count == 1 && chartPattern.Series[0].Name != "TDW"))
            {
                chartPattern.Series.Clear();
                chartPattern.Series.Add("TDW");
                chartPattern.Series[0].ChartType = SeriesChartType.Candlestick;
                chartPattern.Series[0].Color = ColorKeeper.PatternCandleColor;
                chartPattern.Series[0].YAxisType = AxisType.Secondary;
                chartPattern.ChartAreas[0].AxisY2.Enabled = AxisEnabled.False;
            }
            chartPattern.Series[0].Points.Clear();

            if (chartPattern.Series.Count == 1 && chartPattern.Series[0].Name == "Candle")
            {
                chartPattern.Series[0].Points.Clear();
            }

            // X is the position inside the pattern, not the book index. Candles with open above
            // close get the down color, all others, flat ones included, the up color.
            for (int i = 0; i < pattern.Length; i++)
            {
                chartPattern.Series[0].Points.AddXY(i, pattern[i].CandleSimple.low,
                pattern[i].CandleSimple.high, pattern[i].CandleSimple.open, pattern[i].CandleSimple.close);

                if (pattern[i].CandleSimple.open > pattern[i].CandleSimple.close)
                {
                    chartPattern.Series[0].Points[i].Color = ColorKeeper.DownCandleColor;
                    chartPattern.Series[0].Points[i].BorderWidth = 5;
                }
                else
                {
                    chartPattern.Series[0].Points[i].Color = ColorKeeper.UpCandleColor;
                    chartPattern.Series[0].Points[i].BorderWidth = 5;
                }
            }

            // The secondary axis is padded by 0.1 percent on each side of the pattern's range;
            // lows down to 100 and highs up to 110 give an axis from 99.9 to 110.11.
            double min = Double.MaxValue;
            double mah = Double.MinValue;

            for (int i = 0; i < pattern.Length; i++)
            {
                if (pattern[i].CandleSimple.high > mah) mah = pattern[i].CandleSimple.high;
                if (pattern[i].CandleSimple.low < min) min = pattern[i].CandleSimple.low;
            }
            chartPattern.ChartAreas[0].AxisY2.Minimum = min * 0.999;
            chartPattern.ChartAreas[0].AxisY2.Maximum = mah * 1.001;
            // The first point carries the strategy's TDW text as its label.
            chartPattern.Series[0].Points[0].Label = MyStrateg.Pat.GetStringTDW();
        }

        /// <summary>
        /// Overlays the pattern on a chart whose first series holds Book candles.
        /// </summary>
        public void ReloadPatternOnMainChart(Chart chartPattern)
        {
            if (MyStrateg == null || MyStrateg.Pat.pattern == null)
                return;
            // If the pattern's last book index lies beyond the points already on the chart,
            // nothing is drawn.
            Indikators[] pattern = MyStrateg.Pat.pattern;

            // костыль для добавления свечей в начатый график
            if (pattern[pattern.Length-1].numberInArray >= chartPattern.Series[0].Points.Count)
                return;

            // The overlay uses the secondary axis and the pattern color, and X is numberInArray so
            // each candle lines up with its Book candle.
            chartPattern.Series.Add("CandlePattern");
            chartPattern.Series.FindByName("CandlePattern").ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Candlestick;
            chartPattern.Series.FindByName("CandlePattern").Color = ColorKeeper.PatternCandleColor;
            chartPattern.Series.FindByName("CandlePattern").YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;


            for (int i = 0; i < pattern.Length; i++)
            {
                chartPattern.Series.FindByName("CandlePattern").Points.AddXY(pattern[i].numberInArray, pattern[i].CandleSimple.low,
                    pattern[i].CandleSimple.high, pattern[i].CandleSimple.open, pattern[i].CandleSimple.close);
            }
        }

        /// <summary>
        /// Runs the strategy's back test with timeOut and raises BackTestIsOverEvent unless on the
        /// AutoMode thread, where AutoMinerBackTesterHome raises it once at the end.
        /// </summary>
        private void BackTesterHome()
        {
            MyStrateg.BeckTest(timeOut);
            if (Thread.CurrentThread.Name != "AutoMode")
            {
                if (BackTestIsOverEvent != null)
                {
                    BackTestIsOverEvent();
                }

            }
        }

        public event Action<int> NewCursorPozitionEvent;

        /// <summary>
        /// Returns the deal count, profit and _Math of the last back test, in that order.
        /// </summary>
        public double[] GetShortReportForSignalGenerator()
        {
            double[] settings = new double[3];
            settings[0] = MyStrateg._Deal;
            settings[1] = MyStrateg.profit;
            settings[2] = MyStrateg._Math;
            return settings;
        }
    }
}
