/*
 * Keeps the settings for a candle-pattern study, stores them in a per-prefix text file under
 * Engine, and reads a candle history file into MyStrateg.Book on a background thread. It then cuts
 * pattern windows out of that book, runs backtests through CandelStrategos, and draws the current
 * pattern on charts. MyStrateg.Book and MyStrateg.Pat.pattern are the shared state. Most study
 * entry points refuse to run until the book holds at least 50 candles, and the user backtest also
 * needs a chosen pattern. Events tell the UI when the book, the path, the cursor or a backtest has
 * changed, often from worker threads.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Threading;
using System.Globalization;

namespace Bot
{
    /// <summary>
    /// The constructor fills in defaults and builds the UI, then Load overwrites any fields found
    /// in the settings file.
    /// </summary>
    public class CandleTracker
    {
        /// <summary>
        /// Written as the first line of the settings file, and read again by LoadBook; an empty or
        /// null value makes LoadBook do nothing.
        /// </summary>
        public string pathToHistory;
        /// <summary>
        /// Passed unchanged to MyStrateg.BeckTest on every backtest.
        /// </summary>
        public int timeOut;
        /// <summary>
        /// Tolerance passed to SetPattern; BackTesterHome may change it during a run but always
        /// puts the starting value back.
        /// </summary>
        public double expand;
        public string tipeWatch;
        /// <summary>
        /// Number of candles in a pattern; SetNewPatternInStrateg ignores arrays shorter than this.
        /// </summary>
        public int lenght;
        /// <summary>
        /// Prefixes the settings file name and is handed to CandelStrategos, so several trackers
        /// can keep separate settings.
        /// </summary>
        public string prefics;

        /// <summary>
        /// When true, BackTesterHome retunes expand until the deal count falls between minIntro and
        /// maxIntro, or until it gives up.
        /// </summary>
        private bool IsMinMaxIntroOn;
        public int minIntro;
        public int maxIntro;

        private CandleUI UI;

        /// <summary>
        /// The four fields below are the targets set by SetSettings and are checked by the
        /// AutoMinerBackTesterHome stop rule.
        /// </summary>
        private string side;
        private double MO; 
        private double Profit;
        private int Deal;


        public CandelStrategos MyStrateg;
        #region event
        /// <summary>
        /// Raised by LoadBook after a new Book is in place, on the loader thread rather than the UI
        /// thread.
        /// </summary>
        public event Action NeadToRelaodCandleEvent;
        public event Action NeadToReloadPathEvent;
        public event Action BackTestIsOverEvent;
        /// <summary>
        /// Carries the book index of the last candle in the newly chosen window.
        /// </summary>
        public event Action<int> NewCursorPozitionEvent;
        #endregion
        /// <summary>
        /// Gives "Отключен" when tuning is off, otherwise the minimum first, so min 2000 and max
        /// 3000 give "2000_3000"; SetMaxMinFromString reads the same form.
        /// </summary>
        public string GetMaxMinString()
        {
            string res = string.Empty;
            if (IsMinMaxIntroOn == false)
            {
                res = "Отключен";
            }
            else
                res = minIntro + "_" + maxIntro;

            return res;
        }
        /// <summary>
        /// Turns on tuning for any text other than "Отключен"; text that does not split into two
        /// integers throws before Save runs, so the file is not rewritten.
        /// </summary>
        public void SetMaxMinFromString(string str)
        {
            if (str == "Отключен")
            {
                IsMinMaxIntroOn = false;
            }
            else
            {
                string[] str_min_max = str.Split('_');
                minIntro = Convert.ToInt32(str_min_max[0]);
                maxIntro = Convert.ToInt32(str_min_max[1]);
                IsMinMaxIntroOn = true;
            }
            Save();
        }
        public void ShowUi()
        {
            // ShowDialog blocks the caller until the user closes the form.
            UI.ShowDialog();
            // Mono уничтожает дескриптор закрытого диалога, после чего Invoke его обработчиков
            // (трекер слота Viewer работает и дальше) падает, поэтому дескриптор создаётся заново
            IntPtr handle = UI.Handle;
        }

        /// <summary>
        /// Only ofd.FileName, the first selected file, is used even though several files may be
        /// picked; a cancelled dialog leaves it empty and nothing changes.
        /// </summary>
        public void SetPathToHistory()
        {
           
            try
            {
                OpenFileDialog ofd = new OpenFileDialog();
                ofd.Filter = "файл с историческими данными(*.txt)|*.txt";
                ofd.CheckFileExists = true;
                ofd.Multiselect = true;
                ofd.ShowDialog();


                if (ofd.FileName != "")
                {
                    if (Static.IsSaveDralalixApdater(ofd.FileName))
                    {
                        // The path is saved before the load starts, and the path event fires right
                        // away, while LoadBook is still in its one-second wait, so handlers see
                        // the old Book.
                        pathToHistory = ofd.FileName;
                        this.Save();
                        LoadBookThreadSaveMethod();
                        if (this.NeadToReloadPathEvent != null)
                        {
                            NeadToReloadPathEvent();
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// True only while the AutoMinerBackTesterHome loop is running.
        /// </summary>
        public bool AutoMinerWork = false;
        /// <summary>
        /// Set from outside to end the auto loop; it is checked once per pass, so the pass in
        /// progress finishes first.
        /// </summary>
        public bool IsStoped = false;

        public CandleTracker(string _prefics)
        {
            this.MyStrateg = new CandelStrategos(_prefics);
            this.prefics = _prefics;
            
            this.timeOut = 1;
            this.expand = 0.0005;
            this.lenght = 4;

            this.IsMinMaxIntroOn = false;
            this.maxIntro = 3000;
            this.minIntro = 2000;

            this.tipeWatch = "shadow+body";
            this.UI = new CandleUI(this);
            this.Load();           
        }


        /// <summary>
        /// Reads eight lines in the order Save writes them: path, timeOut, expand, lenght, flag,
        /// maxIntro, minIntro, tipeWatch; note max comes before min.
        /// </summary>
        public void Load()
        {          
            if (File.Exists("Engine\\" + prefics + "PatternCandleSettings.wsxt"))
            {
                try
                {                    
                    using (StreamReader sr = new StreamReader("Engine\\" + prefics + "PatternCandleSettings.wsxt"))
                    {
                        this.pathToHistory = sr.ReadLine();
                        // Convert.ToInt16 limits timeOut and lenght to 32767; a bad line throws,
                        // and fields read before it keep their loaded values while the rest keep
                        // their defaults.
                        this.timeOut = Convert.ToInt16(sr.ReadLine());
                        // expand is parsed with the current thread culture, matching the culture
                        // Save used for ToString.
                        this.expand = Convert.ToDouble(sr.ReadLine());
                        this.lenght = Convert.ToInt16(sr.ReadLine());
                        this.IsMinMaxIntroOn = Convert.ToBoolean(sr.ReadLine());
                        this.maxIntro = Convert.ToInt32(sr.ReadLine());
                        this.minIntro = Convert.ToInt32(sr.ReadLine());
                        this.tipeWatch = sr.ReadLine();
                        // A stored path leads straight to a background history load.
                        LoadBookThreadSaveMethod();
                        sr.Close();
                    }
                }
                catch (Exception ex)
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Паттернов загрузка Ошибка");
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Rewrites the whole file; if the Engine folder is missing, StreamWriter throws and the
        /// error is only logged.
        /// </summary>
        public void Save()
        {
            try
            {               
                using (StreamWriter sw = new StreamWriter("Engine\\" + prefics + "PatternCandleSettings.wsxt"))
                {
                    sw.WriteLine(pathToHistory);
                    sw.WriteLine(timeOut.ToString());
                    sw.WriteLine(expand.ToString());
                    sw.WriteLine(lenght.ToString());
                    sw.WriteLine(IsMinMaxIntroOn.ToString());
                    sw.WriteLine(maxIntro.ToString());
                    sw.WriteLine(minIntro.ToString());
                    sw.WriteLine(tipeWatch);
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов сохранение Ошибка");
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
            }
        }

        /// <summary>
        /// Removes this prefix's settings file; errors are only logged.
        /// </summary>
        public void Delete()
        {
            try
            {
                if (File.Exists("Engine\\" + prefics + "PatternCandleSettings.wsxt"))
                {
                    File.Delete("Engine\\" + prefics + "PatternCandleSettings.wsxt");                  
                }
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Needs at least 50 book candles. With no pattern yet, it builds one from the first 50
        /// candles, ending at index 49. Otherwise it grows a prefix of the book one candle at a
        /// time, starting just after the old pattern's last candle. It stops at the first window
        /// whose new pattern ends on a different candle time. Example: the old pattern ends at
        /// index 120, so the first try is indices 0..121, ending at 121.
        /// </summary>
        public void SetNextPatternInStrateg()
        {
            Indikators[] newData = MyStrateg.Book;
            if (newData == null || newData.Length < 50)
            {
                return;
            }

            if (MyStrateg.Pat.pattern == null)
            {
                Indikators[] newData2 = new Indikators[50];
                for (int i = 0; i < newData2.Length; i++)
                {
                    newData2[i] = newData[i];
                }
                SetNewPatternInStrateg(newData2);
            }
            else
            {
                Indikators[] old = MyStrateg.Pat.pattern;
                Indikators[] newcan = null;
                // numberInArray equals the candle's position in Book because LoadBook builds each
                // Indikators with its array index.
                for (int ii = old[old.Length - 1].numberInArray + 1; ii < newData.Length; ii++)
                {
                    Indikators[] newData2 = new Indikators[ii + 1];
                    for (int i = 0; i < newData2.Length; i++)
                    {
                        newData2[i] = newData[i];
                    }

                    SetNewPatternInStrateg(newData2);
                    newcan = MyStrateg.Pat.pattern;
                    // If no later window gives a different end time, the loop runs to the end of
                    // the book, leaves the last attempt in place and raises no event.
                    if (old[old.Length - 1].CandleSimple.time != newcan[newcan.Length - 1].CandleSimple.time)
                    {
                        if (this.NewCursorPozitionEvent != null)
                        {
                            NewCursorPozitionEvent(ii);
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs GoToNextAndReserch on a background thread with ru-RU culture, so number formatting
        /// there does not depend on the UI thread.
        /// </summary>
        public void StartNewCicleForNext()
        {
            Thread thred = new Thread(new ThreadStart(GoToNextAndReserch));
            thred.CurrentCulture = new CultureInfo("ru-RU", false);
            thred.IsBackground = true;
            thred.Start();
        }

        /// <summary>
        /// Moves to the next pattern, then backtests it on the same thread; it returns silently if
        /// no pattern could be formed.
        /// </summary>
        private void GoToNextAndReserch()
        {
            SetNextPatternInStrateg();
            if (MyStrateg.Pat.pattern == null)
            {
                return;
            }
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
            }
            else
                BackTesterHome();
        }
        /// <summary>
        /// Stores the targets that AutoMinerBackTesterHome compares against the strategy results.
        /// </summary>
        public void SetSettings(string _side, double _MO, double _profit, int _deal)
        {
            side = _side;
            MO = _MO;
            Profit = _profit;
            Deal = _deal;
        }
        /// <summary>
        /// Returns false when the book is short, or when called from the AutoMode thread itself, so
        /// the auto search cannot start itself again.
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
                    Thread thred = new Thread(new ThreadStart(AutoMinerBackTesterHome));
                    thred.CurrentCulture = new CultureInfo("ru-RU", false);
                    // The name AutoMode stops BackTesterHome from raising BackTestIsOverEvent on
                    // every pass; the miner raises it once at the end.
                    thred.Name = "AutoMode";
                    thred.IsBackground = true;
                    thred.Start();
                    return true;
                }
                return false;
            }
           
        }

        /// <summary>
        /// Each pass advances to the next window and backtests it. The loop ends when IsStoped is
        /// set, when the pattern's last candle time does not move (the end of the book), or when
        /// Deal is reached and the metrics meet the side rule. Example: Long with Deal 100, Profit
        /// 0 and MO 0.5 stops at the first pattern with at least 100 deals, profit above 0 and
        /// _Math above 0.5. Any side other than "Long" or "Short" never meets the metric rule.
        /// </summary>
        public void AutoMinerBackTesterHome()
        {
            AutoMinerWork = true;          
            IsStoped = false;
            while (IsStoped != true)
            {
                Indikators[] before = MyStrateg.Pat.pattern;
                GoToNextAndReserch();
                Indikators[] after = MyStrateg.Pat.pattern;
                if (before != null && after != null && before[before.Length - 1].CandleSimple.time == after[after.Length - 1].CandleSimple.time)
                {
                    break;
                }
                if (MyStrateg._Deal >= Deal)
                {
                    if (side == "Long" && MyStrateg.profit > Profit && MyStrateg._Math > MO)
                    {
                        break;
                    }
                    if (side == "Short" && MyStrateg.profit < Profit && MyStrateg._Math < MO)
                    {
                        break;
                    }
                }
            }
            AutoMinerWork = false;
            if (this.BackTestIsOverEvent != null)
            {
                BackTestIsOverEvent();
            }
        }

        #region Статистическое Обучение

        /// <summary>
        /// Starts LoadBook on a background thread with ru-RU culture.
        /// </summary>
        private void LoadBookThreadSaveMethod()
        {
            Thread th = new Thread(new ThreadStart(LoadBook));
            th.CurrentCulture = new CultureInfo("ru-RU", false);
            th.IsBackground = true;
            th.Start();
        }
        /// <summary>
        /// Reads the file twice: the first pass counts the lines accepted by
        /// Static.IsCandleDralalix to size the array, and the second parses them. Both passes must
        /// see the same lines. Book is replaced only after the whole parse, so readers get either
        /// the old array or the complete new one. Errors appear in a message box raised from this
        /// worker thread.
        /// </summary>
        public void LoadBook()
        {
            try
            {
                System.Threading.Thread.Sleep(1000);
                if (this.pathToHistory == null || this.pathToHistory == "")
                {
                    return;
                }

                Indikators[] newBook = null;
                int lenngt = 0;
                using (StreamReader sr = new StreamReader(this.pathToHistory))
                {
                    while (!sr.EndOfStream)
                    {
                        if (Static.IsCandleDralalix(sr.ReadLine()))
                        {
                            lenngt++;
                        }
                    }                  
                    sr.Close();
                }

                int i = 0;
                Candle cannld = new Candle();
             
                newBook = new Indikators[lenngt];

                using (StreamReader sr = new StreamReader(this.pathToHistory))
                {
                    while (!sr.EndOfStream)
                    {
                        string line = sr.ReadLine();
                        if (!Static.IsCandleDralalix(line))
                        {
                            continue;
                        }
                        cannld = new Candle();
                        cannld.SetCandleFromString(line);

                        // The second argument is the array index, which later becomes
                        // numberInArray.
                        newBook[i] = new Indikators(cannld, i);
                        i++;
                    }
                    sr.Close();
                }

                this.MyStrateg.Book = newBook;


                if (NeadToRelaodCandleEvent != null)
                    NeadToRelaodCandleEvent();


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        #endregion
        #region Формирование самого паттерна

        /// <summary>
        /// Builds a pattern of lenght candles that ends at the last element of newData; with lenght
        /// 4 and 50 candles, it ends at index 49.
        /// </summary>
        public void SetNewPatternInStrateg(Indikators[] newData)
        {
            if (newData == null || newData.Length < lenght)
            {
                return;
            }

            MyStrateg.SetPattern(newData, newData.Length - 1, lenght, expand, tipeWatch);
        }


        /// <summary>
        /// Backtests on the caller's thread; it needs both a pattern and a book of at least 50
        /// candles.
        /// </summary>
        public void StartNewCicleForAutomatic()
        {
            if (MyStrateg.Pat.pattern == null || MyStrateg.Pat.GetInCandle() == null)
            {
                return;
            }
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
            }
            else
                BackTesterHome();
        }
        #endregion
        #region Тестирование

        /// <summary>
        /// Checks for a selected pattern before the book, then backtests on an unnamed background
        /// thread, so BackTestIsOverEvent is raised when it finishes.
        /// </summary>
        public bool StartNewCicleForUser()
        {
            if (MyStrateg.Pat.GetInCandle() == null)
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
                Thread thred = new Thread(new ThreadStart(BackTesterHome));
                thred.CurrentCulture = new CultureInfo("ru-RU", false);
                thred.IsBackground = true;
                thred.Start();
                return true;
            }        
        }

        /// <summary>
        /// Sets control properties directly, so it has to be called on the thread that owns the
        /// controls.
        /// </summary>
        public void PaintThis(TextBox boxPeport, Chart chartPattern, Label StatusLaber)
        {
            StatusLaber.Text = "CandleViewer";      
            ReloadMyChart(chartPattern);
            boxPeport.Text = MyStrateg.shortReport;
        }

        /// <summary>
        /// Rebuilds the series unless the chart has exactly one series named Candle, then clears
        /// its points. It plots the pattern at X positions 0..n-1 on the hidden secondary axis,
        /// with Y values passed as low, high, open, close.
        /// </summary>
        public void ReloadMyChart(Chart chartPattern)
        {
            Candle[] paint = MyStrateg.Pat.GetInCandle();

            if (paint == null)
            {
                return;
            }

            if (chartPattern.Series.Count == 0 || chartPattern.Series.Count > 1 || chartPattern.Series[0].Name != "Candle")
            {
                chartPattern.Series.Clear();
                chartPattern.Series.Add("Candle");
                chartPattern.Series[0].ChartType = SeriesChartType.Candlestick;
                chartPattern.Series[0].Color = ColorKeeper.PatternCandleColor;
                chartPattern.Series[0].YAxisType = AxisType.Secondary;
                chartPattern.ChartAreas[0].AxisY2.Enabled = AxisEnabled.False;
            }

            if (chartPattern.Series.Count == 1 && chartPattern.Series[0].Name == "Candle")
            {
                chartPattern.Series[0].Points.Clear();
            }


            for (int i = 0; i < paint.Length; i++)
            {
                chartPattern.Series[0].Points.AddXY(i, paint[i].low, paint[i].high, paint[i].open, paint[i].close);
                // Only open above close counts as a down candle; equal open and close get the up
                // color.
                if (paint[i].open > paint[i].close)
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

            double min = double.MaxValue;
            double max = double.MinValue;

            for (int i = 0; i < paint.Length; i++)
            {
                if (paint[i].high > max)
                {
                    max = paint[i].high;
                }
                if (paint[i].low < min)
                {
                    min = paint[i].low;
                }
            }
            // Pads the range by 0.01% on each side: a low of 100 and a high of 110 give 99.99 and
            // 110.011.
            chartPattern.ChartAreas[0].AxisY2.Minimum = min * 0.9999;
            chartPattern.ChartAreas[0].AxisY2.Maximum = max * 1.0001;
        }

        /// <summary>
        /// Overlays the pattern on a chart whose first series holds the whole book, using
        /// numberInArray as X so the pattern lines up with its place in the history.
        /// </summary>
        public void ReloadPatternOnMainChart(Chart chartPattern)
        {
            if (MyStrateg == null || MyStrateg.Pat.pattern == null)
            {
                return;
            }

            Indikators[] paint = this.MyStrateg.Pat.pattern;

            // Skips drawing when the pattern ends beyond the points already on the chart, for
            // example when a new book has not been drawn yet.
            if (paint[paint.Length - 1].numberInArray >= chartPattern.Series[0].Points.Count)
            {
                return;
            }

            chartPattern.Series.Add("CandlePattern");
            chartPattern.Series.FindByName("CandlePattern").ChartType = SeriesChartType.Candlestick;
            chartPattern.Series.FindByName("CandlePattern").Color = ColorKeeper.PatternCandleColor;
            chartPattern.Series.FindByName("CandlePattern").YAxisType = AxisType.Secondary;

            for (int i = 0; i < paint.Length; i++)
            {
                chartPattern.Series.FindByName("CandlePattern").Points.AddXY(paint[i].numberInArray, paint[i].CandleSimple.low, paint[i].CandleSimple.high, paint[i].CandleSimple.open, paint[i].CandleSimple.close);
            }

        }

        /// <summary>
        /// Without tuning, runs a single backtest. With tuning, runs at most ten backtests; after
        /// each one, too few deals widen expand and too many narrow it, and the pattern is rebuilt
        /// at the same end index and length. It stops once deals fall within the range or expand
        /// reaches its limit. Example: expand 0.0005, 1500 deals and minIntro 2000 give 0.0006 and
        /// a retest.
        /// </summary>
        private void BackTesterHome()
        {
            if (this.IsMinMaxIntroOn)
            {
                int countOfChanging = 0;
                int maxMinComment = 0;
                double originalExpand = this.expand;

                while (true)
                {
                    this.MyStrateg.BeckTest(this.timeOut);
                    countOfChanging++;
                    // The counter goes up after each backtest, so the tenth result is kept and not
                    // acted on.
                    if (countOfChanging > 9)
                    {
                        break;
                    }
                    if ((maxMinComment == 0 || maxMinComment == 1) && this.MyStrateg._Deal < this.minIntro)
                    {
                        Candle[] paint = this.MyStrateg.Pat.GetInCandle();

                        if (this.expand < 0.001)
                        {
                            this.expand = this.expand + 0.0001;
                        }
                        else if (this.expand < 0.01)
                        {
                            this.expand = this.expand + 0.001;
                        }
                        else
                        {
                            break;
                        }

                        // The pattern is rebuilt from its own candle array rather than from Book,
                        // so the end index stays the last element of that array.
                        this.MyStrateg.SetPattern(MyStrateg.Pat.pattern, MyStrateg.Pat.pattern.Length - 1, this.MyStrateg.Pat._lenght, this.expand, tipeWatch);
                    }
                    else if ((maxMinComment == 0 || maxMinComment == 2) && this.MyStrateg._Deal > this.maxIntro)
                    {
                        if (this.expand > 0.001)
                        {
                            this.expand = this.expand - 0.001;
                        }
                        else if (this.expand > 0.0002)
                        {
                            this.expand = this.expand - 0.0001;
                        }
                        else if (this.expand > 0.00003)
                        {
                            this.expand = this.expand - 0.00003;
                        }
                        else
                        {
                            break;
                        }

                        this.MyStrateg.SetPattern(MyStrateg.Pat.pattern, MyStrateg.Pat.pattern.Length - 1, this.MyStrateg.Pat._lenght, this.expand, tipeWatch);
                    }
                    else
                    {
                        break;
                    }
                } 
                // The tuned value is not kept, but MyStrateg still holds the pattern built with
                // it.
                this.expand = originalExpand;
            }
            else
            {
                this.MyStrateg.BeckTest(this.timeOut);
            }

            if (Thread.CurrentThread.Name != "AutoMode")
            {
                if (this.BackTestIsOverEvent != null)
                {
                    BackTestIsOverEvent();
                }
            }
        }
        /// <summary>
        /// Returns deals, profit and _Math, in that order, from the last backtest.
        /// </summary>
        public double[] GetShortReportForSignalGenerator()
        {
            double[] report = new double[3];

            report[0] = this.MyStrateg._Deal;
            report[1] = this.MyStrateg.profit;
            report[2] = this.MyStrateg._Math;

            return report;
        }
        #endregion
    }
}
