/*
 * Loads a candle history and settings for one trend-pattern search, walks a pattern forward
 * through that history and runs back tests on the strategy object MyStrateg, reporting progress
 * through events. Settings live in a nine-line text file under Engine named by the prefix; the
 * constructor reads it, and Save writes it back. LoadBook fills MyStrateg.Book on a background
 * thread and marks fractals, SetNextPatternInStrateg moves the pattern to the next candle where
 * its last candle changes, and BackTesterHome runs BeckTest, optionally retuning expand until the
 * deal count falls between minIntro and maxIntro. Auto mode repeats advance-and-test on a thread
 * named "AutoMode" until the results meet the SetSettings targets or the history runs out. The
 * chart methods draw the current pattern's upper and lower trend lines.
 */
using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace Bot
{
    public class TrendTracker
    {
        /// <summary>
        /// History file picked in SetPathToHistory and stored as the first settings line; when null
        /// or empty, LoadBook returns without reading anything.
        /// </summary>
        public string pathToHistory;
        public int timeOut;
        /// <summary>
        /// Tolerance passed to SetPattern; BackTesterHome may step it while tuning, but it always
        /// puts the saved value back before it returns normally.
        /// </summary>
        public double expand;
        /// <summary>
        /// Passed to SetPattern as the pattern length, and SetNewPatternInStrateg ignores data
        /// shorter than this.
        /// </summary>
        public int FractalCount;
        /// <summary>
        /// "MinMax" or "Average" selects how ReloadMyChart places the second point of each line;
        /// any other value draws only the first point.
        /// </summary>
        public string TrendMethod;
        public string WatchMethod;
        public string prefics;

        /// <summary>
        /// When true, BackTesterHome retunes expand to bring the deal count into [minIntro,
        /// maxIntro]; its text form is built by GetMaxMinString.
        /// </summary>
        private Boolean IsMinMaxIntroOn;
        public int minIntro;
        public int maxIntro;

        TrendUI UI;
        /// <summary>
        /// Defaults are set before Load so that values from the settings file replace them; a
        /// missing or unreadable file leaves the defaults in place. The UI is created before Load,
        /// so it exists when loading starts the book thread.
        /// </summary>
        public TrendTracker(string _prefics)
        {
            MyStrateg = new TrendStrateg(_prefics);
            prefics = _prefics;
            /////
            expand = 0.0005;
            FractalCount = 4;
            IsMinMaxIntroOn = false;
            maxIntro = 3000;
            minIntro = 2000;
            timeOut = 1;
            TrendMethod = "MinMax";
            WatchMethod = "Fractal";
            /////

            UI = new TrendUI(this);

            Load();

        }

        public void ShowUi()
        {
            UI.ShowDialog();
            // Mono уничтожает дескриптор закрытого диалога, после чего Invoke его обработчиков
            // (трекер слота Viewer работает и дальше) падает, поэтому дескриптор создаётся заново
            IntPtr handle = UI.Handle;
        }

        /// <summary>
        /// Gives the sentinel "Отключен" when tuning is off, otherwise "min_max"; for example
        /// minIntro 2000 and maxIntro 3000 give "2000_3000". SetMaxMinFromString reads the same
        /// format.
        /// </summary>
        public string GetMaxMinString()
        {
            string R = string.Empty;
            if (!IsMinMaxIntroOn)
            {
                R = "Отключен";
            }
            else
            {
                R = minIntro + "_" + maxIntro;
            }

            return R;
        }
        /// <summary>
        /// Reverses GetMaxMinString: the sentinel only switches tuning off and leaves minIntro and
        /// maxIntro unchanged, while any other string is split on '_' and both parts parsed, so
        /// "1500_2500" sets min 1500 and max 2500. Input without '_' or with non-numeric parts
        /// throws out of this method before Save runs.
        /// </summary>
        public void SetMaxMinFromString(string str)
        {
            if (str == "Отключен")
            {
                IsMinMaxIntroOn = false;
            }
            else
            {
                minIntro = Convert.ToInt32(str.Split('_')[0]);
                maxIntro = Convert.ToInt32(str.Split('_')[1]);
                IsMinMaxIntroOn = true;
            }
            Save();
        }

        /// <summary>
        /// Only FileName is read, so when several files are selected only the first is used; a
        /// cancelled dialog leaves FileName empty and nothing changes. The path is kept only if
        /// Static.IsSaveDrasatroeApdater accepts it.
        /// </summary>
        public void SetPathToHistory()
        {
            try
            {
                OpenFileDialog MyDialog = new OpenFileDialog();

                MyDialog.CheckFileExists = true;
                MyDialog.Multiselect = true;
                MyDialog.ShowDialog();
                if (MyDialog.FileName != "")
                {
                    if (Static.IsSaveDrasatroeApdater(MyDialog.FileName))
                    {
                        pathToHistory = MyDialog.FileName;
                        Save();
                        // Loading runs on its own thread and sleeps first, so
                        // NeadToReloadPathEvent below fires before the new book is in MyStrateg.
                        LoadBookThreadSaveMethod();
                        if (NeadToReloadPathEvent != null)
                        {
                            NeadToReloadPathEvent();
                        }
                    }
                }
            }
            catch (Exception Exept)
            {
                MessageBox.Show(Exept.ToString());
            }
        }
        /// <summary>
        /// Reads lines in exactly the order Save writes them, including maxIntro before minIntro,
        /// so the two methods must change together. A parse error part-way leaves the earlier
        /// fields updated, the later ones at their old values, and the book not loaded, since the
        /// loader thread is started only after the last field.
        /// </summary>
        public void Load()
        {
            if (File.Exists("Engine\\" + prefics + "PatternSettings.wsxt"))
            {
                try
                {
                    using (StreamReader loader = new StreamReader("Engine\\" + prefics + "PatternSettings.wsxt"))
                    {
                        pathToHistory = loader.ReadLine();
                        expand = Convert.ToDouble(loader.ReadLine());
                        // Read as a 16-bit value, so a saved count above 32767 throws here.
                        FractalCount = Convert.ToInt16(loader.ReadLine());
                        IsMinMaxIntroOn = Convert.ToBoolean(loader.ReadLine());
                        maxIntro = Convert.ToInt32(loader.ReadLine());
                        minIntro = Convert.ToInt32(loader.ReadLine());
                        timeOut = Convert.ToInt32(loader.ReadLine());
                        TrendMethod = loader.ReadLine();
                        WatchMethod = loader.ReadLine();
                        LoadBookThreadSaveMethod();
                        loader.Close();
                    }
                }
                catch (Exception Exepti)
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Паттернов загрузка Ошибка");
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + Exepti.ToString());
                }
            }
        }
        /// <summary>
        /// The path is relative to the working directory; if the Engine folder is missing, the
        /// writer throws and the error is only logged.
        /// </summary>
        public void Save()
        {
            try
            {
                using (StreamWriter saver = new StreamWriter("Engine\\" + prefics + "PatternSettings.wsxt"))
                {
                    saver.WriteLine(pathToHistory);
                    saver.WriteLine(expand.ToString());
                    saver.WriteLine(FractalCount.ToString());
                    saver.WriteLine(IsMinMaxIntroOn.ToString());
                    saver.WriteLine(maxIntro.ToString());
                    saver.WriteLine(minIntro.ToString());
                    saver.WriteLine(timeOut.ToString());
                    saver.WriteLine(TrendMethod);
                    saver.WriteLine(WatchMethod);
                    saver.Close();
                }
            }
            catch (Exception Exepti)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов сохранение Ошибка");
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + Exepti.ToString());
            }
        }
        public void Delete()
        {
            try
            {
                if (File.Exists("Engine\\" + prefics + "PatternSettings.wsxt"))
                {
                    File.Delete("Engine\\" + prefics + "PatternSettings.wsxt");
                }
            }
            catch (Exception Exepti)
            {
                SysLog.SetMessage(Exepti.ToString());
            }
        }



        /// <summary>
        /// The worker runs with ru-RU as its culture, so any culture-dependent parsing inside
        /// LoadBook uses that culture rather than the caller's; as a background thread it does not
        /// keep the process alive.
        /// </summary>
        private void LoadBookThreadSaveMethod()
        {
            Thread HarderWorkers = new Thread(new ThreadStart(LoadBook));
            HarderWorkers.CurrentCulture = new CultureInfo("ru-RU", false);
            HarderWorkers.IsBackground = true;
            HarderWorkers.Start();
        }

        /// <summary>
        /// Reads the file twice: the first pass counts the lines Static.IsCandleDrasatroe accepts
        /// so that Book can be sized exactly, and the second parses those same lines. Each candle
        /// is wrapped with its position, which later serves as numberInArray. Book is swapped into
        /// MyStrateg only after both passes succeed, so an error leaves the previous book in place.
        /// </summary>
        public void LoadBook()
        {
            Thread.Sleep(1000);
            if ((pathToHistory == null) || (pathToHistory == "")) return;

            Indikators[] Book = null;

            try
            {
            int length = 0;
            using (StreamReader reader = new StreamReader(pathToHistory))
            {
                while (!reader.EndOfStream)
                {
                    if (Static.IsCandleDrasatroe(reader.ReadLine()))
                    {
                        length++;
                    }
                }
                reader.Close();
            }

            int count = 0;
            Candle candle = new Candle();
            Book = new Indikators[length];
            using (StreamReader reader = new StreamReader(pathToHistory))
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    if (Static.IsCandleDrasatroe(line))
                    {
                        candle = new Candle();
                        candle.SetCandleFromString(line);
                        Book[count] = new Indikators(candle, count);
                        count++;
                    }
                }
                reader.Close();
            }
            MyStrateg.Book = Book;
            FractailSeparator.SetFractailInThisArray(MyStrateg.Book);
            // Raised on this worker thread, so handlers that touch controls must marshal to the UI
            // thread.
            if (NeadToRelaodCandleEvent != null)
            {
                NeadToRelaodCandleEvent();
            }
            }
            catch (Exception Exepti)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + Exepti.ToString());
            }
        }

        /// <summary>
        /// Scans from the newest candle back to index 6 and builds the pattern ending at the first
        /// candle that has a fractal; for 50 candles it checks 49 down to 6. If none is found, the
        /// strategy keeps its previous pattern.
        /// </summary>
        public void SetNewPatternInStrateg(Indikators[] newData)
        {
            if (newData.Length < FractalCount) return;

            for (int i = newData.Length - 1; i > 5; i--)
            {
                if (newData[i].Fractal != null)
                {
                    MyStrateg.SetPattern(newData, i, FractalCount, expand, TrendMethod, WatchMethod);
                    return;
                }
            }
        }

        /// <summary>
        /// With no pattern yet, the first 50 candles seed one. Otherwise it grows a prefix of Book
        /// one candle at a time, starting just after the pattern's last candle, and rebuilds the
        /// pattern until that last candle's time changes.
        /// </summary>
        public void SetNextPatternInStrateg()
        {
            Indikators[] Book = MyStrateg.Book;
            if ((Book == null) || (Book.Length < 50)) return;

            if ((MyStrateg.Pat == null) || (MyStrateg.Pat.GetFractal() == null))
            {
                Indikators[] newData = new Indikators[50];
                for (int i = 0; i < newData.Length; i++)
                {
                    newData[i] = Book[i];
                }
                SetNewPatternInStrateg(newData);
            }
            else
            {
                Indikators[] canl = MyStrateg.Pat.candleForReload;

                // numberInArray is the Book index given in LoadBook, so adding 1 points at the
                // next unseen candle; for a last index of 120 the first trial prefix is
                // Book[0..121].
                int value = canl[canl.Length - 1].numberInArray + 1;
                while (value < Book.Length)
                {
                    // Length value + 1 makes the trial data end exactly at Book[value].
                    Indikators[] newData = new Indikators[value + 1];
                    for (int i = 0; i < newData.Length; i++)
                    {
                        newData[i] = Book[i];
                    }
                    SetNewPatternInStrateg(newData);
                    Indikators[] canl2 = MyStrateg.Pat.candleForReload;
                    // Compares with the pattern taken before the loop, not with the previous
                    // trial, so the loop stops at the first candle that produces a different
                    // pattern. If it reaches the end of Book with no change, no event is raised.
                    if (canl[canl.Length - 1].CandleSimple.time != canl2[canl2.Length - 1].CandleSimple.time)
                    {
                        if (NewCursorPozitionEvent != null)
                        {
                            // Passes the Book index of the candle at which the new pattern was
                            // found.
                            NewCursorPozitionEvent(value);
                        }
                        break;
                    }
                    value++;
                }
            }
        }

        public void StartNewCicleForNext()
        {
            Thread HarderWorkers = new Thread(new ThreadStart(GoToNextAndReserch));
            HarderWorkers.CurrentCulture = new CultureInfo("ru-RU", false);
            HarderWorkers.IsBackground = true;
            HarderWorkers.Start();
        }
        /// <summary>
        /// Advances the pattern, then back tests it; it returns silently when no pattern could be
        /// built and shows a message when fewer than 50 candles are loaded.
        /// </summary>
        void GoToNextAndReserch()
        {
            SetNextPatternInStrateg();
            if ((MyStrateg.Pat == null)||(MyStrateg.Pat.GetFractal() == null))
            {
                return;
            }
            if ((MyStrateg.Book == null)||(MyStrateg.Book.Length < 50))
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return;
            }
            BackTesterHome();
        }

        /// <summary>
        /// Targets for auto mode set by SetSettings: side is matched against "Long" or "Short", MO
        /// against MyStrateg._Math, Profit against profit, and Deal is the minimum deal count. With
        /// any other side the loop can end only through history end or IsStoped.
        /// </summary>
        string side = string.Empty;
        double MO = 0;
        double Profit = 0;
        int Deal = 0;
        public void SetSettings(string _side, double _MO, double _profit,int _deal)
        {
            side = _side;
            MO = _MO;
            Profit = _profit;
            Deal = _deal;
        }

        /// <summary>
        /// AutoMinerWork is true while the auto loop runs; IsStoped is read only at the top of each
        /// iteration, so a stop request takes effect after the current advance and test finish.
        /// </summary>
        public Boolean AutoMinerWork = false;
        public Boolean IsStoped = false;
        /// <summary>
        /// Returns true only when a new auto thread was started; calling from the "AutoMode" thread
        /// itself returns false. The thread name also makes BackTesterHome skip its end event, so
        /// an auto run raises BackTestIsOverEvent once.
        /// </summary>
        public Boolean StartNewCicleForomPatternParams()
        {
            if ((MyStrateg.Book == null) || (MyStrateg.Book.Length < 50))
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return false;
            }
            else
            {
                if (Thread.CurrentThread.Name != "AutoMode")
                {
                    Thread HarderWorkers = new Thread(new ThreadStart(AutoMinerBackTesterHome));
                    HarderWorkers.CurrentCulture = new CultureInfo("ru-RU", false);
                    HarderWorkers.Name = "AutoMode";
                    HarderWorkers.IsBackground = true;
                    HarderWorkers.Start();
                    return true;
                }
                else return false;
            }
        }
        /// <summary>
        /// Each pass advances and tests, then stops when the pattern did not move or when deals
        /// reach Deal and the side's targets are passed. Long needs profit above Profit and _Math
        /// above MO; Short needs both below. For example, with Deal 100, Long, Profit 0 and MO 0.5,
        /// a test with 120 deals, profit 3 and _Math 0.7 stops the loop.
        /// </summary>
        public void AutoMinerBackTesterHome()
        {
            AutoMinerWork = true;
            IsStoped = false;
            while ((IsStoped == false))
            {
                // Null when there is no pattern yet, so the first pass cannot be mistaken for the
                // end of history.
                Indikators[] before = (MyStrateg.Pat == null || MyStrateg.Pat.GetFractal() == null) ? null : MyStrateg.Pat.candleForReload;
                GoToNextAndReserch();
                if (before != null && MyStrateg.Pat != null && MyStrateg.Pat.GetFractal() != null &&
                    MyStrateg.Pat.candleForReload[MyStrateg.Pat.candleForReload.Length - 1].CandleSimple.time == before[before.Length - 1].CandleSimple.time)
                {
                    break;//история закончилась, паттерн не сдвинулся
                }

                if (MyStrateg._Deal >= Deal)
                {//условия
                    if (side == "Long")
                    {
                        if ((MyStrateg.profit > Profit) && (MyStrateg._Math > MO))
                        {
                            break;
                        }
                    }
                    if (side == "Short")
                    {
                        if ((MyStrateg.profit < Profit) && (MyStrateg._Math < MO))
                        {
                            break;
                        }
                    }
                }
            }
            AutoMinerWork = false;
            if (BackTestIsOverEvent != null)
            {
                BackTestIsOverEvent();
            }
        }

        /// <summary>
        /// Tests the current pattern synchronously on the caller's thread without advancing it, and
        /// returns silently when there is no pattern.
        /// </summary>
        public void StartNewCicleForAutomatic()
        {
            if ((MyStrateg.Pat == null) || (MyStrateg.Pat.GetFractal() == null))
            {
                return;
            }
            if ((MyStrateg.Book == null) || (MyStrateg.Book.Length < 50))
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return;
            }
            BackTesterHome();
        }

        /// <summary>
        /// Same checks as the automatic start, but it tells the user what is missing and runs the
        /// test on a background thread named "UserMode"; it returns true only when that thread was
        /// started.
        /// </summary>
        public Boolean StartNewCicleForUser()
        {
            if ((MyStrateg.Pat == null) || (MyStrateg.Pat.GetFractal() == null))
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, его надо выбрать");
                return false;
            }
            if ((MyStrateg.Book == null) || (MyStrateg.Book.Length < 50))
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return false;
            }
            Thread HarderWorkers = new Thread(new ThreadStart(BackTesterHome));
            HarderWorkers.CurrentCulture = new CultureInfo("ru-RU", false);
            HarderWorkers.Name = "UserMode";
            HarderWorkers.IsBackground = true;
            HarderWorkers.Start();
            return true;
        }

        /// <summary>
        /// Writes to controls, so it must be called on the thread that owns them.
        /// </summary>
        public void PaintThis(TextBox boxPeport, 
            System.Windows.Forms.DataVisualization.Charting.Chart chartPattern, Label StatusLaber)
        {
            StatusLaber.Text = "Trend";
            ReloadMyChart(chartPattern);
            boxPeport.Text = MyStrateg.shortReport;
        }
        /// <summary>
        /// Builds two line series only when the chart lacks exactly two line series, so repeated
        /// calls just replace points. Each line runs from the first fractal to the second (MinMax)
        /// or to the pattern's average price (Average), using highs for the upper line and lows for
        /// the lower one.
        /// </summary>
        public void ReloadMyChart(System.Windows.Forms.DataVisualization.Charting.Chart chartPattern)
        {
            if (MyStrateg.Pat == null) return;


            if ((chartPattern.Series.Count == 0) || (chartPattern.Series.Count != 2)
                || (chartPattern.Series[0].ChartType != SeriesChartType.Line) || (chartPattern.Series[1].ChartType != SeriesChartType.Line))
            {
                chartPattern.Series.Clear();

                chartPattern.Series.Add("UpTrend");
                chartPattern.Series.Add("DownTrend");

                chartPattern.Series[0].ChartType = SeriesChartType.Line;
                chartPattern.Series[0].Color = ColorKeeper.PatternCandleColor;
                chartPattern.Series[0].YAxisType = AxisType.Secondary;
                // The secondary axis that both series use is hidden, while its range is still set
                // below.
                chartPattern.ChartAreas[0].AxisY2.Enabled = AxisEnabled.False;
                chartPattern.Series[0].BorderWidth = 3;

                chartPattern.Series[1].ChartType = SeriesChartType.Line;
                chartPattern.Series[1].Color = ColorKeeper.PatternCandleColor;
                chartPattern.Series[1].YAxisType = AxisType.Secondary;
                chartPattern.Series[1].BorderWidth = 3;
            }

            chartPattern.Series[0].Points.Clear();
            chartPattern.Series[1].Points.Clear();

            Fractal[] Up = MyStrateg.Pat.UpFractal;
            Fractal[] Down = MyStrateg.Pat.DownFractal;

            // The check runs over Up.Length and also indexes Down, so Down must be at least as
            // long as Up. A null entry leaves the chart with its points cleared.
            for (int i = 0; i < Up.Length; i++)
            {
                if ((Up[i] == null) || (Down[i] == null))
                {
                    return;
                }
            }

            chartPattern.Series[0].Points.AddXY(Up[0].index, Up[0].Hiprise);
            if (TrendMethod == "MinMax")
            {
                chartPattern.Series[0].Points.AddXY(Up[1].index, Up[1].Hiprise);
            }
            else
            {
                if (TrendMethod == "Average")
                {
                    chartPattern.Series[0].Points.AddXY(Up[1].index, MyStrateg.Pat.priseUpAverage);
                }
            }

            chartPattern.Series[1].Points.AddXY(Down[0].index, Down[0].LowPrise);

            if (TrendMethod == "MinMax")
            {
                chartPattern.Series[1].Points.AddXY(Down[1].index, Down[1].LowPrise);
            }
            else
            {
                if (TrendMethod == "Average")
                {
                    chartPattern.Series[1].Points.AddXY(Down[1].index, MyStrateg.Pat.priseDownAverage);
                }
            }

            // maxVal starts at 0, so this range finding assumes positive prices.
            double minVal = double.MaxValue;
            double maxVal = 0;

            if (Up[0].Hiprise > maxVal)
            {
                maxVal = Up[0].Hiprise;
            }
            if (Down[0].LowPrise < minVal)
            {
                minVal = Down[0].LowPrise;
            }

            if (TrendMethod == "MinMax")
            {
                if (Up[1].Hiprise > maxVal)
                {
                    maxVal = Up[1].Hiprise;
                }
                if (Down[1].LowPrise < minVal)
                {
                    minVal = Down[1].LowPrise;
                }
            }
            else
            {
                if (TrendMethod == "Average")
                {
                    if (MyStrateg.Pat.priseUpAverage > maxVal)
                    {
                        maxVal = MyStrateg.Pat.priseUpAverage;
                    }
                    if (MyStrateg.Pat.priseDownAverage < minVal)
                    {
                        minVal = MyStrateg.Pat.priseDownAverage;
                    }
                }
            }
            // Pads the range by 0.01 percent each side; a low of 1.2000 and a high of 1.2100 give
            // an axis from 1.19988 to 1.21012.
            chartPattern.ChartAreas[0].AxisY2.Minimum = minVal * 0.9999;
            chartPattern.ChartAreas[0].AxisY2.Maximum = maxVal * 1.0001;
        
        }

        /// <summary>
        /// Adds the two named series on the first call and only clears them later. Each line is
        /// drawn from the first fractal back to x = 0 using the pattern's slope: value = price −
        /// step × index. For example, index 40, high 1.2050 and step 0.0001 give 1.2010 at x = 0;
        /// both values are rounded to five decimals.
        /// </summary>
        public void ReloadPatternOnMainChart(System.Windows.Forms.DataVisualization.Charting.Chart chartPattern)
        {
            if ((MyStrateg != null) && (MyStrateg.Pat != null))
            {

                if (chartPattern.Series.FindByName("UpTrendPattern") == null)
                {
                    chartPattern.Series.Add("UpTrendPattern");
                    chartPattern.Series.Add("DownTrendPattern");

                    chartPattern.Series.FindByName("UpTrendPattern").ChartType = SeriesChartType.Line;
                    chartPattern.Series.FindByName("UpTrendPattern").Color = ColorKeeper.PatternCandleColor;
                    chartPattern.Series.FindByName("UpTrendPattern").YAxisType = AxisType.Secondary;
                    chartPattern.Series.FindByName("UpTrendPattern").BorderWidth = 3;

                    chartPattern.Series.FindByName("DownTrendPattern").ChartType = SeriesChartType.Line;
                    chartPattern.Series.FindByName("DownTrendPattern").Color = ColorKeeper.PatternCandleColor;
                    chartPattern.Series.FindByName("DownTrendPattern").YAxisType = AxisType.Secondary;
                    chartPattern.Series.FindByName("DownTrendPattern").BorderWidth = 3;
                }
                else
                {
                    chartPattern.Series.FindByName("UpTrendPattern").Points.Clear();
                    chartPattern.Series.FindByName("DownTrendPattern").Points.Clear();
                }
                Fractal[] Up = MyStrateg.Pat.UpFractal;
                Fractal[] Down = MyStrateg.Pat.DownFractal;

                if ((Up == null) || (Down == null)) return;

                for (int i = 0; i < Up.Length; i++)
                {
                    if ((Up[i] == null) || (Down[i] == null))
                    {
                        return;
                    }
                }

                // Nothing is drawn when the second fractal's index is beyond the point count of
                // the chart's first series.
                if (Up[1].index > chartPattern.Series[0].Points.Count) return;

                chartPattern.Series.FindByName("UpTrendPattern").Points.AddXY(Up[0].index, Math.Round(Up[0].Hiprise,5));
                double val = Up[0].Hiprise - MyStrateg.Pat.StepCornerUpTrend * Up[0].index;
                chartPattern.Series.FindByName("UpTrendPattern").Points.AddXY(0,Math.Round(val,5));

                chartPattern.Series.FindByName("DownTrendPattern").Points.AddXY(Down[0].index, Math.Round(Down[0].LowPrise,5));
                double val2 = Down[0].LowPrise - MyStrateg.Pat.StepCornerDownTrend * Down[0].index;
                chartPattern.Series.FindByName("DownTrendPattern").Points.AddXY(0, Math.Round(val2, 5));
            }
        }

        /// <summary>
        /// With tuning off, it runs a single BeckTest. With tuning on, it runs at most ten tests;
        /// after each one it widens expand if deals are below minIntro or narrows it if they are
        /// above maxIntro, rebuilds the pattern on the same candles, and tests again. It stops once
        /// the deal count is in range or expand reaches its limits.
        /// </summary>
        void BackTesterHome()
        {
            if (!IsMinMaxIntroOn)
            {
                MyStrateg.BeckTest(timeOut);
            }
            else
            {
                int count = 0;
                int what = 0;
                double oldVal = expand;
                while (true)
                {
                    MyStrateg.BeckTest(timeOut);
                    count++;
                    // The break comes after the test, so the tenth result is the one left in
                    // MyStrateg.
                    if (count > 9) break;

                    if (((what == 0) || (what == 1)) && (MyStrateg._Deal < minIntro))
                    {
                        // Step size grows with the value: below 0.001 it is 0.0001, below 0.01 it
                        // is 0.001, below 0.1 it is 0.01; for example 0.0005 with 1500 deals
                        // against a minimum of 2000 becomes 0.0006. Tuning stops once expand
                        // reaches 0.1.
                        if (expand < 0.001)
                        {
                            expand += 0.0001;
                        }
                        else
                        {
                            if (expand < 0.01)
                            {
                                expand += 0.001;
                            }
                            else
                            {
                                if (expand < 0.1)
                                {
                                    expand += 0.01;
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        if (MyStrateg.Pat == null) return;
                        MyStrateg.SetPattern(MyStrateg.Pat.candleForReload,
                        MyStrateg.Pat.candleForReload.Length - 1, MyStrateg.Pat.lenght, expand, TrendMethod, WatchMethod);
                    }
                    else
                    {
                        if (((what == 0) || (what == 2)) && (MyStrateg._Deal > maxIntro))
                        {
                            // Narrowing mirrors widening, but below 0.0002 it steps by 0.00003 and
                            // stops at or under 0.00003, so expand never reaches zero or goes
                            // negative.
                            if (expand > 0.01)
                            {
                                expand -= 0.01;
                            }
                            else
                            {
                                if (expand > 0.001)
                                {
                                    expand -= 0.001;
                                }
                                else
                                {
                                    if (expand > 0.0002)
                                    {
                                        expand -= 0.0001;
                                    }
                                    else if (expand > 0.00003)
                                    {
                                        expand -= 0.00003;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                            if (MyStrateg.Pat == null) return;
                            MyStrateg.SetPattern(MyStrateg.Pat.candleForReload,
                            MyStrateg.Pat.candleForReload.Length - 1, MyStrateg.Pat.lenght, expand, TrendMethod, WatchMethod);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                // The field goes back to its saved value; the tuned expand survives only inside
                // the pattern held by MyStrateg.
                expand = oldVal;
            }

            // On the auto thread the loop raises its own end event once, so this one is skipped
            // there.
            if (Thread.CurrentThread.Name != "AutoMode")
            {
                if (BackTestIsOverEvent != null)
                {
                    BackTestIsOverEvent();
                }
            }
        }

        /// <summary>
        /// Order is fixed: deal count, profit, then _Math.
        /// </summary>
        public double[] GetShortReportForSignalGenerator()
        {
            double[] result = new double[3];
            result[0] = MyStrateg._Deal;
            result[1] = MyStrateg.profit;
            result[2] = MyStrateg._Math;
            return result;
        }

        /// <summary>
        /// NeadToRelaodCandleEvent comes from the LoadBook thread, and BackTestIsOverEvent and
        /// NewCursorPozitionEvent may also come from worker threads; NewCursorPozitionEvent carries
        /// a Book index.
        /// </summary>
        public event Action NeadToRelaodCandleEvent;
        public event Action NeadToReloadPathEvent;
        public event Action BackTestIsOverEvent;
        public event Action<int> NewCursorPozitionEvent;
        /// <summary>
        /// Holds Book and the current pattern Pat, which every worker thread started here reads and
        /// replaces.
        /// </summary>
        public TrendStrateg MyStrateg;


    }
}
