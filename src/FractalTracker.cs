/*
 * Keeps a FractalStrateg supplied with settings, candle history and a current pattern, and runs
 * backtests on it, mostly on background threads. Settings are written line by line to a file per
 * prefix and read back in the same order by Load, which then starts a thread that fills
 * MyStrateg.Book and marks fractals in it. Stepping grows a prefix of the book until the
 * strategy's pattern ends on a different candle. BackTesterHome runs BeckTest, optionally retuning
 * expand, and the auto loop repeats step-and-test on a thread named "AutoMode" until results meet
 * the SetSettings thresholds. Events tell the UI about reloaded candles, a new path, cursor moves
 * and finished backtests.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace Bot
{
    public class FractalTracker
    {
        #region Const
        /// <summary>
        /// Path of the candle history file, saved as the first settings line; null or empty makes
        /// LoadBook return without loading anything.
        /// </summary>
        public string pathToHistory;
        /// <summary>
        /// Время контроля ведения позициии
        /// </summary>
        public int timeOut;
        /// <summary>
        /// Пунктов для обновления лимитников
        /// </summary>
        public double expand;
        /// <summary>
        /// Minimum number of candles SetNewPatternInStrateg needs; shorter arrays are ignored
        /// without notice.
        /// </summary>
        public int WaveCount;
        public string prefics;
        /// <summary>
        /// When true, BackTesterHome retunes expand to bring the deal count into
        /// minIntro..maxIntro; GetMaxMinString and SetMaxMinFromString carry it as text.
        /// </summary>
        private bool IsMinMaxIntroOn;
        public int minIntro;
        public int maxIntro;
        /// <summary>
        /// Built once in the constructor with this tracker and reused by every ShowUi call.
        /// </summary>
        private FractalUI UI;
        #endregion

        #region Data
        public FractalStrateg MyStrateg;
        /// <summary>
        /// side, MO, Profit and Deal are set only through SetSettings and read only by the stop
        /// test in AutoMinerBackTesterHome.
        /// </summary>
        private string side;
        private double MO;
        private double Profit;
        private int Deal;
        #endregion

        #region Strig Method Data
        /// <summary>
        /// Returns the sentinel text when the range is off, otherwise "min_max", for example
        /// "2000_3000" for minIntro 2000 and maxIntro 3000; SetMaxMinFromString parses exactly this
        /// format.
        /// </summary>
        public string GetMaxMinString()
        {
            string data = string.Empty;
            if (!IsMinMaxIntroOn)
            {
                data = "Отключен";
            }
            else
            {
                data = data + minIntro + "_" + maxIntro;
            }
            return data;
        }
        /// <summary>
        /// Any input other than the sentinel must split at '_' into two integers; with no '_' the
        /// read of mass[1] throws after minIntro has already been assigned, and Save is then not
        /// reached.
        /// </summary>
        public void SetMaxMinFromString(string str)
        {
            if (str == "Отключен")
            {
                IsMinMaxIntroOn = false;
            }
            else
            {
                string[] mass = str.Split('_');
                minIntro = Convert.ToInt32(mass[0]);
                maxIntro = Convert.ToInt32(mass[1]);
                IsMinMaxIntroOn = true;
            }
            // Persists at once, so both branches reach the settings file.
            Save();
        }
        #endregion

        #region GUI
        public void ShowUi()
        {
            UI.ShowDialog();
            // Mono уничтожает дескриптор закрытого диалога, после чего Invoke его обработчиков
            // (трекер слота Viewer работает и дальше) падает, поэтому дескриптор создаётся заново
            IntPtr handle = UI.Handle;
        }
        #endregion

        #region This Method
        /// <summary>
        /// Multiselect is on, but only dialog.FileName, the first selected file, is used; on cancel
        /// FileName is empty and nothing changes.
        /// </summary>
        public void SetPathToHistory()
        {
            try
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.CheckFileExists = true;
                dialog.Multiselect = true;
                dialog.ShowDialog();
                string path = dialog.FileName;
                if (path != "")
                {
                    // The path is taken only when Static.IsSaveDrasatroeApdater accepts it.
                    if (Static.IsSaveDrasatroeApdater(dialog.FileName))
                    {
                        pathToHistory = dialog.FileName;
                        // Save runs before the load thread starts so that the file holds the new
                        // path. NeadToReloadPathEvent fires right away, before LoadBook has
                        // finished, because LoadBook first sleeps for one second.
                        Save();
                        LoadBookThreadSaveMethod();
                        if (NeadToReloadPathEvent != null)
                        {
                            NeadToReloadPathEvent();
                        }
                    }
                }
            }
            catch (Exception exept)
            {
                // Any exception in choosing, saving or starting the load is shown to the user
                // instead of propagating.
                MessageBox.Show(exept.ToString());
            }
        }
        #endregion

        #region API
        /// <summary>
        /// AutoMinerWork is true only while AutoMinerBackTesterHome runs. IsStoped is reset to
        /// false when that loop starts; setting it to true elsewhere ends the loop at its next
        /// check.
        /// </summary>
        public bool AutoMinerWork = false;
        public bool IsStoped = false;

        /// <summary>
        /// Defaults are assigned before Load, so a missing settings file keeps them all, and a file
        /// that fails partway keeps the values read before the failure. UI exists before Load runs,
        /// and Load may start the history thread.
        /// </summary>
        public FractalTracker(string _prefics)
        {
            MyStrateg = new FractalStrateg(_prefics);
            prefics = _prefics;
            expand = 0.0005;
            WaveCount = 4;
            IsMinMaxIntroOn = false;
            maxIntro = 3000;
            minIntro = 2000;
            timeOut = 1;
            UI = new FractalUI(this);
            Load();
        }
        #endregion

        #region Save Data
        public void Load()
        {
            // The settings file sits in the relative folder Engine and is named from the prefix;
            // for prefics "A" it is Engine\APatternSettings.wsxt.
            if (File.Exists("Engine\\" + prefics + "PatternSettings.wsxt"))
            {
                try
                {
                    using (StreamReader reader = new StreamReader("Engine\\" + prefics + "PatternSettings.wsxt"))
                    {
                        pathToHistory = reader.ReadLine();
                        expand = Convert.ToDouble(reader.ReadLine());
                        // WaveCount goes through Int16, so a saved value outside the short range
                        // throws and the fields after it keep their earlier values.
                        WaveCount = Convert.ToInt16(reader.ReadLine());
                        IsMinMaxIntroOn = Convert.ToBoolean(reader.ReadLine());
                        maxIntro = Convert.ToInt32(reader.ReadLine());
                        minIntro = Convert.ToInt32(reader.ReadLine());
                        timeOut = Convert.ToInt32(reader.ReadLine());
                        // History loading starts only after all seven lines have been parsed; a
                        // failure above skips it.
                        LoadBookThreadSaveMethod();
                        reader.Close();
                    }
                }
                catch (Exception exept)
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Паттернов загрузка Ошибка");
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + exept.ToString());
                }
            }
        }
        /// <summary>
        /// Overwrites the whole file. The line order must match Load: path, expand, WaveCount,
        /// flag, maxIntro, then minIntro (max comes before min), then timeOut.
        /// </summary>
        public void Save()
        {
            try
            {
                using (StreamWriter writer = new StreamWriter("Engine\\" + prefics + "PatternSettings.wsxt"))
                {
                    writer.WriteLine(pathToHistory);
                    writer.WriteLine(expand.ToString());
                    writer.WriteLine(WaveCount.ToString());
                    writer.WriteLine(IsMinMaxIntroOn.ToString());
                    writer.WriteLine(maxIntro.ToString());
                    writer.WriteLine(minIntro.ToString());
                    writer.WriteLine(timeOut.ToString());
                    writer.Close();
                }
            }
            catch (Exception exept)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов сохранение Ошибка");
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + exept.ToString());
            }
        }
        /// <summary>
        /// Removes only the settings file; the in-memory fields keep their values.
        /// </summary>
        public void Delete()
        {
            try
            {
                if (File.Exists("Engine\\" + prefics + "PatternSettings.wsxt"))
                {
                    File.Delete("Engine\\" + prefics + "PatternSettings.wsxt");
                }
            }
            catch (Exception exept)
            {
                SysLog.SetMessage(exept.ToString());
            }
        }
        #endregion
        
        #region Book
        private void LoadBookThreadSaveMethod()
        {
            // LoadBook runs on a background thread, so it does not keep the process alive. That
            // thread's current culture is ru-RU, and any culture-dependent parsing of candle lines
            // there uses it.
            Thread LoadBookThisThread = new Thread(new ThreadStart(LoadBook));
            LoadBookThisThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            LoadBookThisThread.IsBackground = true;
            LoadBookThisThread.Start();
        }
        public void LoadBook()
        {
            Thread.Sleep(1000);
            // A null or empty path makes LoadBook return without reading, and Book keeps its
            // previous value.
            if (pathToHistory == null || pathToHistory == "")
            {
                return;
            }
            try
            {
            // Two passes: the first counts the lines Static.IsCandleDrasatroe accepts, to size the
            // array exactly, and the second parses those same lines in order. For example, a file
            // of 10 lines with 8 accepted gives Book[0..7], and each Indikators gets its own array
            // position i.
            Indikators[] book = null;
            int length = 0;
            using (StreamReader reader = new StreamReader(pathToHistory))
            {
                while (reader.EndOfStream == false)
                {
                    if (Static.IsCandleDrasatroe(reader.ReadLine()))
                    {
                        length++;
                    }
                }
                reader.Close();
            }
            int i = 0;
            Candle item = new Candle();
            book = new Indikators[length];
            using (StreamReader reader = new StreamReader(pathToHistory))
            {
                while (reader.EndOfStream == false)
                {
                    string line = reader.ReadLine();
                    if (!Static.IsCandleDrasatroe(line))
                    {
                        continue;
                    }
                    item = new Candle();
                    item.SetCandleFromString(line);
                    // i is both the array slot and the index stored in the Indikators; the
                    // stepping and cursor code reads it back as numberInArray.
                    book[i] = new Indikators(item,i);
                    i++;
                }
                reader.Close();
            }
            // Book is replaced as a whole, then fractals are marked in place on that same array
            // before subscribers hear of it. The event is raised on this background thread, so
            // handlers that touch controls must marshal to the UI thread.
            MyStrateg.Book = book;
            FractailSeparator.SetFractailInThisArray(MyStrateg.Book);
            if (NeadToRelaodCandleEvent != null)
            {
                NeadToRelaodCandleEvent();
            }
            }
            catch (Exception exept)
            {
                // On failure only a log entry is written, and MyStrateg.Book stays as it was.
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + exept.ToString());
            }
        }
        #endregion

        #region Изучение

        #region Для Usera

        /// <summary>
        /// The last element, index Length - 1, is passed as the candle the pattern ends on,
        /// together with WaveCount and the current expand.
        /// </summary>
        public void SetNewPatternInStrateg(Indikators[] newData)
        {
            if (newData.Length < WaveCount)
            {
                return;
            }
            MyStrateg.SetPattern(newData, newData.Length - 1, WaveCount,expand);
        }
        /// <summary>
        /// Переставляем задачу для стратега на шаг вперед. 
        /// </summary>
        public void SetNextPatternInStrateg()
        {
            // Needs at least 50 candles. The first run builds the pattern from the first 50
            // candles. Later runs feed the strategy longer prefixes of the book, starting one past
            // the pattern's last candle, until the pattern's last candle time changes.
            Indikators[] _BookInStrateg = MyStrateg.Book;
            #region Проверки
            if (_BookInStrateg == null || _BookInStrateg.Length < 50)
            {
                return;
            }
            #endregion
            if (MyStrateg.Pat == null || MyStrateg.Pat.GetFractal() == null)
            {
                //ЭТо первый прогон значит значит
                Indikators[] arry = new Indikators[50];
                for (int i = 0; i < arry.Length; i++)
                {
                    arry[i] = _BookInStrateg[i];
                }
                SetNewPatternInStrateg(arry);
            }
            else
            {
                Indikators[] CandlesPatter = MyStrateg.Pat.candle;
                Indikators[] candlessAfter = null;
                // For example, if the pattern ends at numberInArray 120, the prefixes tried end at
                // 121, 122 and so on. The first one whose rebuilt pattern ends at a different time
                // raises NewCursorPozitionEvent with that index.
                int _numberInArray = CandlesPatter[CandlesPatter.Length - 1].numberInArray + 1;
                for (; _numberInArray < _BookInStrateg.Length; _numberInArray++)
                {
                        // Each step copies the whole prefix 0.._numberInArray, so the strategy
                        // sees history only up to the candidate candle. If no step moves the
                        // pattern, the last rebuild over the full book stays in place and no event
                        // is raised.
                        Indikators[] eval = new Indikators[_numberInArray + 1];
                        for (int z = 0; z < eval.Length; z++)
                        {
                            eval[z] = _BookInStrateg[z];
                        }
                        SetNewPatternInStrateg(eval);
                        candlessAfter = MyStrateg.Pat.candle;
                        if (CandlesPatter[CandlesPatter.Length - 1].CandleSimple.time != candlessAfter[candlessAfter.Length - 1].CandleSimple.time)
                        {
                            if (NewCursorPozitionEvent != null)
                            {
                                NewCursorPozitionEvent(_numberInArray);
                            }
                            break;
                        }
                }
            }
        }
        public void StartNewCicleForNext()
        {
            // This thread is unnamed, so BackTesterHome raises BackTestIsOverEvent itself when the
            // test ends.
            Thread BacktesterAutomatic = new Thread(new ThreadStart(GoToNextAndReserch));
            BacktesterAutomatic.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            BacktesterAutomatic.IsBackground = true;
            BacktesterAutomatic.Start();
        }
        /// <summary>
        /// Переставляет задачу в стратегу и запускает исследование с фиксацией события
        /// </summary>
        private void GoToNextAndReserch()
        {
            // Returns without testing if stepping left no fractal pattern; in that case no finish
            // event is raised from here.
            SetNextPatternInStrateg();
            if (MyStrateg.Pat == null || MyStrateg.Pat.GetFractal() == null)
            {
                return;
            }
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return;
            }
            BackTesterHome();
        }
        #endregion
        #region Для Алгоритма
        /// <summary>
        /// Конкретные настройки для робота
        /// </summary>
        public void SetSettings(string _side, double _MO, double _profit, int _deal)
        {
            side = _side;
            MO = _MO;
            Profit = _profit;
            Deal = _deal;
        }
        /// <summary>
        /// Самостоятельный поиск паттерна в зависимости от платформы начального сигнала Открывает свежий поток
        /// Останавливается по достижению достойного результата
        /// Выдает сигнал о прекращении работы.
        /// Рекомендуется используеть в ручноом режиме.
        /// </summary>
        public bool StartNewCicleForomPatternParams()
        {
            // The history check runs on the caller's thread, so its message box appears there.
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return false;
            }
            //если вызывается нужным потоком то с ним и работаем иначе создаем поток и запускаем
            if (Thread.CurrentThread.Name != "AutoMode")
            {
                // The name "AutoMode" matters. BackTesterHome checks it to suppress its own finish
                // event, so that the loop raises BackTestIsOverEvent only once at the end. A call
                // made from this thread returns false.
                Thread BacktesterAutomatic = new Thread(new ThreadStart(AutoMinerBackTesterHome));
                BacktesterAutomatic.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
                BacktesterAutomatic.Name = "AutoMode";
                BacktesterAutomatic.IsBackground = true;
                BacktesterAutomatic.Start();
                return true;
            }
            else { return false;}
        }
        /// <summary>
        /// Автоматический режим бектестинга. 
        /// </summary>
        public void AutoMinerBackTesterHome()
        {
            AutoMinerWork = true;
            IsStoped = false;
            while (!IsStoped )//Если не нажата кнопка стоп то вперед грести
            {
                #region Next
                // Keeps the current pattern's candles so that an unchanged last candle time after
                // the step can be detected. It is null on the first pass, so that pass never ends
                // at the next check.
                Indikators[] before = (MyStrateg.Pat == null || MyStrateg.Pat.GetFractal() == null) ? null : MyStrateg.Pat.candle;
                GoToNextAndReserch();
                if (before != null && MyStrateg.Pat != null && MyStrateg.Pat.candle[MyStrateg.Pat.candle.Length - 1].CandleSimple.time == before[before.Length - 1].CandleSimple.time)
                {
                    break;//история закончилась, паттерн не сдвинулся
                }
                if (MyStrateg._Deal < Deal)//если сделок слишком мало паттерна уходим
                {
                    continue;
                }
                // For Long, both results must be strictly above the thresholds: with Profit 100
                // and MO 0.5, a profit of 120 and a _Math of 0.6 stop the search. For Short, both
                // must be strictly below. Any other side value never stops here.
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
                #endregion
            }
            // Runs however the loop ended (stop request, history end or a match) and raises the
            // finish event on the AutoMode thread.
            AutoMinerWork = false;
            if (BackTestIsOverEvent != null)
            {
                BackTestIsOverEvent();
            }
            return;
        }
        /// <summary>
        /// Стартует автоматический навигатор по паттернам. 
        /// </summary>
        public void StartNewCicleForAutomatic()
        {
            #region Проверки
            // Runs BackTesterHome on the caller's thread. It also needs a nonzero pattern length,
            // and with no pattern it returns without any message.
            if (MyStrateg.Pat == null || MyStrateg.Pat._lenght == 0 || MyStrateg.Pat.GetFractal() == null)
            {
                return;
            }
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return;
            }
            #endregion
            BackTesterHome();
        }
        /// <summary>
        /// БэкТест для ручного использования. Открывает новый поток. Долг на том кто следить за состоянием потока и не дает нажимать кнопку Бектест кучу раз. 
        /// </summary>
        public bool StartNewCicleForUser()
        {
            if (MyStrateg.Pat == null || MyStrateg.Pat.GetFractal() == null)//это ошибка - значить не выбрали паттерн
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, его надо выбрать");
                return false;
            }
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)//это ошибк - значик истории 0 
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return false;
            }
            #region  Baketester 
            // This thread is unnamed, so BackTesterHome raises BackTestIsOverEvent when the test
            // finishes.
            Thread BacktesterAutomatic = new Thread(new ThreadStart(BackTesterHome));
            BacktesterAutomatic.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            BacktesterAutomatic.IsBackground = true;
            BacktesterAutomatic.Start();
            return true;
            #endregion  
        }
        #endregion
        #endregion

        #region GUI
        /// <summary>
        /// Sets control properties directly, so it has to be called on the thread that owns the
        /// controls.
        /// </summary>
        public void PaintThis(TextBox boxPeport, System.Windows.Forms.DataVisualization.Charting.Chart chartPattern,Label StatusLaber)
        {
            StatusLaber.Text = "Fractal";
            // Загружаем информацию из стратега.
            ReloadMyChart(chartPattern);
            boxPeport.Text = MyStrateg.shortReport;
        }
        public void ReloadMyChart(System.Windows.Forms.DataVisualization.Charting.Chart chartPattern)
        {
            #region *0*
            if (MyStrateg.Pat == null)
            {
                return;
            }
            // The series is rebuilt only when the chart does not already hold exactly one Point
            // series named "Fractal"; otherwise it is reused and only its points are cleared. The
            // hidden secondary Y axis still carries the scale set below.
            if (chartPattern.Series.Count == 0 || chartPattern.Series[0].ChartType != System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point || chartPattern.Series.Count > 1 || chartPattern.Series[0].Name != "Fractal")
            {
                chartPattern.Series.Clear();
                chartPattern.Series.Add("Fractal");
                chartPattern.Series[0].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
                chartPattern.Series[0].Color = ColorKeeper.PatternCandleColor;
                chartPattern.Series[0].YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
                chartPattern.ChartAreas[0].AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
                chartPattern.Series[0].BorderWidth = 15;
            }
            // Points are cleared before the pattern == null check, so a strategy with no pattern
            // leaves an empty chart.
            chartPattern.Series[0].Points.Clear();
            FractalPattern vopr = MyStrateg.Pat;
            if (vopr.pattern == null)
            {
                return;
            }
            #endregion
            #region *1* Рисуем Точки
            for (int i = 0; i < vopr.Sequence.Length; i++)
            {
                // Each point is the midpoint of the two values of Sequence[i]; for example, 1.2050
                // and 1.2000 plot at 1.2025. The X value is the position in the sequence.
                chartPattern.Series[0].Points.AddXY(i, vopr.Sequence[i][1] + (vopr.Sequence[i][0] - vopr.Sequence[i][1]) / 2);
                chartPattern.Series[0].Points[i].Color = ColorKeeper.PatternCandleColor;
            }
            // Min starts at double.MaxValue, so the first midpoint always replaces it; Max starts
            // at 0.
            double Min = double.MaxValue; //с минимальным значением сравниваем минимум
            double Max = 0;// с нулевым максимумом
            for (int i = 0; i < vopr.Sequence.Length; i++)
            {
                if (vopr.Sequence[i][1] + (vopr.Sequence[i][0] - vopr.Sequence[i][1]) / 2 < Min)
                {
                    Min = vopr.Sequence[i][1] + (vopr.Sequence[i][0] - vopr.Sequence[i][1]) / 2;
                }
                if (vopr.Sequence[i][1] + (vopr.Sequence[i][0] - vopr.Sequence[i][1]) / 2 > Max)
                {
                    Max = vopr.Sequence[i][1] + (vopr.Sequence[i][0] - vopr.Sequence[i][1]) / 2;
                }
            }
            // The axis is padded by 0.01% on each side: a Min of 1.2000 becomes 1.19988 and a Max
            // of 1.2050 becomes 1.2051205.
            chartPattern.ChartAreas[0].AxisY2.Minimum = Min * 0.9999;
            chartPattern.ChartAreas[0].AxisY2.Maximum = Max * 1.0001;
            #endregion
        }

        #region Окончательный паттерн на свечах
        /// <summary>
        /// Draws the pattern over a chart whose first series holds the candles, one point per book
        /// index. It returns when the last fractal's index lies beyond that series. Each call adds
        /// the series WavePattern and FractalPattern.
        /// </summary>
        public void ReloadPatternOnMainChart(System.Windows.Forms.DataVisualization.Charting.Chart chartPattern)
        {
            #region *0*
            if (this.MyStrateg != null && this.MyStrateg.Pat != null && this.MyStrateg.Pat.pattern != null)//В стратага есть доли паттерны
            {
                #region *1*
                Fractal[] Sequence = this.MyStrateg.Pat.pattern;
                if (Sequence[Sequence.Length - 1].index >= chartPattern.Series[0].Points.Count)//Модельная ошибка все верно
                {
                    return;
                }
                #endregion

                #region *2*Создаем серию значений для этого обьекта
                chartPattern.Series.Add("WavePattern");
                chartPattern.Series.FindByName("WavePattern").ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                chartPattern.Series.FindByName("WavePattern").Color = ColorKeeper.PatternCandleColor;
                chartPattern.Series.FindByName("WavePattern").YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
                chartPattern.Series.FindByName("WavePattern").BorderWidth = 3;
                chartPattern.Series.Add("FractalPattern");
                chartPattern.Series.FindByName("FractalPattern").ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
                chartPattern.Series.FindByName("FractalPattern").YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
                chartPattern.Series.FindByName("FractalPattern").BorderWidth = 3;
                #endregion

                // The line joins the fractals in order, at the low price where IsDown is set and
                // at the high price otherwise.
                for (int i = 0; i < Sequence.Length; i++)
                {
                    if (Sequence[i].IsDown == true)
                    {
                        chartPattern.Series.FindByName("WavePattern").Points.AddXY(Sequence[i].index, Sequence[i].LowPrise);
                    }
                    else
                    {
                        chartPattern.Series.FindByName("WavePattern").Points.AddXY(Sequence[i].index, Sequence[i].Hiprise);
                    }
                }
                #region *3* Рисуем фракты
                // Markers are offset from the price by an amount scaled to the price level: 0.5%
                // below 100, 0.2% below 10000, 0.02% above that. A high of 50 plots at 50.25, 5000
                // at 5010, and 20000 at 20004.
                for (int i = 0; i < Sequence.Length; i++)
                {
                    if (Sequence[i] != null && Sequence[i].IsUp == true)
                    {
                        if (Sequence[i].Hiprise < 100)
                        {
                            chartPattern.Series.FindByName("FractalPattern").Points.AddXY(Sequence[i].index, Sequence[i].Hiprise * 1.005);
                        }
                        else if (Sequence[i].Hiprise < 10000)
                        {
                            chartPattern.Series.FindByName("FractalPattern").Points.AddXY(Sequence[i].index, Sequence[i].Hiprise * 1.002);
                        }
                        else
                        {
                            chartPattern.Series.FindByName("FractalPattern").Points.AddXY(Sequence[i].index, Sequence[i].Hiprise * 1.0002);
                        }
                        chartPattern.Series.FindByName("FractalPattern").Points[chartPattern.Series.FindByName("FractalPattern").Points.Count - 1].Color = Color.Green;
                    }
                    // A fractal that is both up and down gets two markers, a green one above and a
                    // red one below.
                    if (Sequence[i] != null && Sequence[i].IsDown == true)
                    {
                        if (Sequence[i].LowPrise < 100)
                        {
                            chartPattern.Series.FindByName("FractalPattern").Points.AddXY(Sequence[i].index, Sequence[i].LowPrise * 0.995);
                        }
                        else if (Sequence[i].LowPrise < 10000)
                        {
                            chartPattern.Series.FindByName("FractalPattern").Points.AddXY(Sequence[i].index, Sequence[i].LowPrise * 0.998);
                        }
                        else
                        {
                            chartPattern.Series.FindByName("FractalPattern").Points.AddXY(Sequence[i].index, Sequence[i].LowPrise * 0.9998);
                        }
                        chartPattern.Series.FindByName("FractalPattern").Points[chartPattern.Series.FindByName("FractalPattern").Points.Count - 1].Color = Color.Red;
                    }
                }
                #endregion 
            }
            #endregion
        }
        #endregion
        #endregion

        #region Body
        /// <summary>
        /// Тест стратегии на историю
        /// </summary>
        private void BackTesterHome()
        {
            // Tuning runs BeckTest at most 10 times. After each run, too few deals (below
            // minIntro) raises expand and too many (above maxIntro) lowers it, by a step sized to
            // its magnitude, and the pattern is rebuilt. The loop stops once the count is in
            // range, or when the step limits are reached. Example: expand 0.0005 with 1500 deals
            // and minIntro 2000 becomes 0.0006, then the test runs again.
            if (IsMinMaxIntroOn)
            {
                int i = 0;
                int j = 0;
                double currientExtend = expand;
                while (true)
                {
                    MyStrateg.BeckTest(timeOut);
                    i++;
                    // The break comes after the tenth BeckTest, so the last test is never followed
                    // by another rebuild.
                    if (i > 9)
                    {
                        break;
                    }
                    if ((j == 0 || j == 1) && MyStrateg._Deal < minIntro)
                    {
                        if (expand < 0.001)
                        {
                            expand = expand + 0.0001;
                        }
                        else if (expand < 0.01)
                        {
                            expand = expand + 0.001;
                        }
                        else if (expand < 0.1)
                        {
                            expand = expand + 0.01;
                        }
                        else
                        {
                            break;
                        }
                        // The rebuild reuses the same candles and pattern length, so only expand
                        // differs between runs.
                        MyStrateg.SetPattern(MyStrateg.Pat.candle, MyStrateg.Pat.candle.Length - 1, MyStrateg.Pat._lenght, expand);
                        continue;
                    }
                    if ((j == 0 || j == 2) && MyStrateg._Deal > maxIntro)
                    {
                        if (expand > 0.01)
                        {
                            expand = expand - 0.01;
                        }
                        else if (expand > 0.001)
                        {
                            expand = expand - 0.001;
                        }
                        else if (expand > 0.0002)
                        {
                            // For example, 0.0005 drops to 0.0004, and values at or below 0.0002
                            // fall to the finer 0.00003 step. Once a value is at or below 0.00003,
                            // tuning stops.
                            expand = expand - 0.0001;
                        }
                        else if (expand > 0.00003)
                        {
                            expand = expand - 0.00003;
                        }
                        else
                        {
                            break;
                        }
                        MyStrateg.SetPattern(MyStrateg.Pat.candle, MyStrateg.Pat.candle.Length - 1, MyStrateg.Pat._lenght, expand);
                        continue;
                    }
                    break;
                }
                // The tuned value is not kept in the field, but the pattern stays built with the
                // last value used.
                expand = currientExtend;
            }
            else
            {
                MyStrateg.BeckTest(timeOut);
            }
            // On the AutoMode thread the event is suppressed, because AutoMinerBackTesterHome
            // raises it once when its loop ends.
            if (Thread.CurrentThread.Name != "AutoMode")
            {
                if (BackTestIsOverEvent != null)
                {
                    BackTestIsOverEvent();
                }
            }
        }
        
        #endregion

        #region Algoritm Metod
        public double[] GetShortReportForSignalGenerator()
        {
            // Fixed order: deal count (converted to double), profit, then _Math.
            double[] ret = new double[3];
            ret[0] = MyStrateg._Deal;
            ret[1] = MyStrateg.profit;
            ret[2] = MyStrateg._Math;
            return ret;
        }
        #endregion

        #region Event
        /// <summary>
        /// Если обновляем цену
        /// </summary>
        public event Action NeadToRelaodCandleEvent;
        /// <summary>
        /// Raised on the thread that called SetPathToHistory, right after the history load starts
        /// and before it finishes.
        /// </summary>
        public event Action NeadToReloadPathEvent;
        /// <summary>
        /// Raised on the thread that ran the test or the auto loop, which is usually a background
        /// thread.
        /// </summary>
        public event Action BackTestIsOverEvent;
        /// <summary>
        /// Carries the index in MyStrateg.Book of the prefix end that moved the pattern; it is
        /// raised on whichever thread called SetNextPatternInStrateg.
        /// </summary>
        public event Action<int> NewCursorPozitionEvent;
        #endregion
    }
}
