/*
 * Holds the settings for one wave-pattern search, keeps them in a per-prefix text file under
 * Engine, loads candle history into MyStrateg.Book and drives backtests of the chosen pattern.
 * Construction sets defaults and then reads the settings file. That load starts a background
 * thread that parses the history, runs the fractal and wave passes and raises
 * NeadToRelaodCandleEvent. A pattern is taken from the latest fractal in a prefix of the book, and
 * stepping forward grows that prefix until the pattern's last candle changes. Backtests run on the
 * caller's thread, on a background thread, or inside the auto-miner loop on a thread named
 * "AutoMode"; events are raised on whichever thread did the work.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Globalization;



namespace Bot
{
    /// <summary>
    /// Класс реализующий алгоритм слежения за паттерном и его торговли
    /// </summary>
    public class WaveTracker
    {
        /// <summary>
        /// Путь к истории
        /// </summary>
        public string pathToHistory;
        /// <summary>
        /// Таймаут для теста между прогрузкой Стратегии
        /// </summary>
        public int timeOut;
        /// <summary>
        /// Отклонение волны паттерна
        /// </summary>
        public double expand;
        /// <summary>
        /// Длинна слежения. количество волн паттерна
        /// </summary>
        public int WaveCount;
        /// <summary>
        /// длинна волны, шаг находки фракталов
        /// </summary>
        public double WaveLengnt;
        /// <summary>
        /// префикс для Названия файла сохранения
        /// </summary>
        public string prefics;

        /// <summary>
        /// When false, BackTesterHome runs one plain backtest and GetMaxMinString reports
        /// "Отключен"; only SetMaxMinFromString and Load change it.
        /// </summary>
        private bool IsMinMaxIntroOn; 
        /// <summary>
        /// Минимальное колличество сделок 
        /// </summary>
        public int minIntro;
        /// <summary>
        /// Максимамальное колличество Сделок 
        /// </summary>
        public int maxIntro;
        /// <summary>
        /// Соответственный интерфейс
        /// </summary>
        private WaveTrackerUI UI;
        /// <summary>
        /// Стратегия торговли Паттерна
        /// </summary>
        public WaveStrateg MyStrateg;
        /// <summary>
        /// сторона торгов
        /// </summary>
        private string side;
        /// <summary>
        /// Желаемое Математическое ожидания
        /// </summary>
        private double MO;
        /// <summary>
        /// Желаемый Профит
        /// </summary>
        private double Profit;
        /// <summary>
        /// Желаемое колличество сделок
        /// </summary>
        private int Deal;
        /// <summary>
        /// Переменная отвечающая за работу автомайнера
        /// </summary>
         public bool AutoMinerWork=false;
         /// <summary>
         /// переменная, что бы остановить автомайнер
         /// </summary>
         public bool IsStoped=false;
        /// <summary>
        /// Вызывается когда ндао перезапустить прогрузку свечей
        /// </summary>
        public event Action NeadToRelaodCandleEvent;
        /// <summary>
        /// Вызывается когда задан новый путь к истории
        /// </summary>
        public event Action NeadToReloadPathEvent;
        /// <summary>
        /// Вызывается когда бэктест закончен
        /// </summary>
        public event Action BackTestIsOverEvent;
        /// <summary>
        /// Вызывается что бы указать курсор на графике
        /// </summary>
        public event Action<int> NewCursorPozitionEvent;
        /// <summary>
        /// Коструктор
        /// </summary>
        /// <param name="_prefics"></param>
        public WaveTracker(string _prefics)
        {
            // Defaults are assigned first and Load then overwrites them if the settings file
            // exists. UI is built before Load, and Load starts the history thread, so
            // NeadToRelaodCandleEvent arrives later, after a one-second pause in LoadBook.
            MyStrateg = new WaveStrateg(_prefics);
            prefics = _prefics;
            expand = 0.0005;
            WaveCount = 4;
            IsMinMaxIntroOn = false;
            maxIntro = 3000;
            minIntro = 2000;
            WaveLengnt = 1;
            timeOut = 1;
            UI = new WaveTrackerUI(this);
            Load();
        }
        /// <summary>
        /// Возвращает лимиты
        /// </summary>
        /// <returns></returns>
        public string GetMaxMinString()
        {
            // Min and max are joined by '_', so minIntro 2000 and maxIntro 3000 give "2000_3000",
            // which SetMaxMinFromString parses back.
            string reZult = string.Empty;
            if (!IsMinMaxIntroOn)
                reZult = "Отключен";
            else
                reZult = "" + minIntro + "_" + maxIntro;
            return reZult;
        }
        /// <summary>
        /// Задает лимиты
        /// </summary>
        /// <param name="str"></param>
        public void SetMaxMinFromString(string str)
        {
            // Any other string is read as min_max: "500_900" sets minIntro 500, maxIntro 900 and
            // turns the limits on. A string without '_' or with non-numeric parts throws before
            // Save, and minIntro may already be changed when the maxIntro parse fails.
            if (str == "Отключен")
                IsMinMaxIntroOn = false;
            else
            {
                string[] arrStr = str.Split('_');
                minIntro = Convert.ToInt32(arrStr[0]);
                maxIntro = Convert.ToInt32(arrStr[1]);
                IsMinMaxIntroOn = true;
            }
            // Every change is persisted at once; switching the limits off keeps the old min and
            // max in the file.
            Save();
        }
        /// <summary>
        /// Загружает параметры из файла
        /// </summary>
        public void Load()
        {
            // The file name is Engine\ + prefics + PatternSettings.wsxt, relative to the working
            // directory, one value per line; a missing file leaves the constructor defaults in
            // place.
            if (File.Exists("Engine\\"+prefics + "PatternSettings.wsxt"))
            {
                try
                {
                    using (StreamReader reader = new StreamReader("Engine\\"+prefics + "PatternSettings.wsxt"))
                    {
                        // The read order must match Save exactly, maxIntro before minIntro
                        // included. Numbers are written and parsed with the current culture, so a
                        // file written under another decimal separator can fail or misread.
                        pathToHistory = reader.ReadLine();
                        expand = Convert.ToDouble(reader.ReadLine());
                        WaveCount = Convert.ToInt16(reader.ReadLine());
                        IsMinMaxIntroOn = Convert.ToBoolean(reader.ReadLine());
                        maxIntro = Convert.ToInt32(reader.ReadLine());
                        minIntro = Convert.ToInt32(reader.ReadLine());
                        WaveLengnt = Convert.ToDouble(reader.ReadLine());
                        timeOut =   Convert.ToInt32(reader.ReadLine());

                        // Reached only when every setting parsed; the history load runs on its own
                        // thread, so Load returns before the book is ready.
                        LoadBookThreadSaveMethod();

                        reader.Close();
                    }

                }
                catch (Exception e) { SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Паттернов загрузка Ошибка"); SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + e.ToString()); }
            }
        }
        /// <summary>
        /// Сохраняет параметры в файл
        /// </summary>
        public void Save()
        {
            try
            {
                // StreamWriter replaces the whole file; if the Engine folder does not exist the
                // constructor throws and the error is only logged.
                using (StreamWriter writer = new StreamWriter("Engine\\"+prefics + "PatternSettings.wsxt"))
                {
                    // A null pathToHistory writes an empty line, which Load reads back as an empty
                    // string and LoadBook treats as no history.
                    writer.WriteLine(pathToHistory);
                    writer.WriteLine(expand.ToString());
                    writer.WriteLine(WaveCount.ToString());
                    writer.WriteLine(IsMinMaxIntroOn.ToString());
                    writer.WriteLine(maxIntro.ToString());
                    writer.WriteLine(minIntro.ToString());
                    writer.WriteLine(WaveLengnt.ToString());
                    writer.WriteLine(timeOut.ToString());
                    writer.Close();
                }
            }
            catch (Exception e) { SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов сохранение Ошибка"); SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + e.ToString()); }
        }

        /// <summary>
        /// Удаляет файл сохранения
        /// </summary>
        public void Delete()
        {
            // Errors here are logged and swallowed, so the caller gets no sign that the file is
            // still there.
            try 
            { 
            if (File.Exists("Engine\\"+prefics + "PatternSettings.wsxt"))
            {
                File.Delete("Engine\\"+prefics + "PatternSettings.wsxt");
            }
            }
            catch (Exception e) { SysLog.SetMessage(e.ToString()); }
        }
        /// <summary>
        /// Отображает интерфейс паттерна
        /// </summary>
        public void ShowUi()
        {
            // ShowDialog is modal, so the handle line below runs only after the window closes.
            UI.ShowDialog();
            // Mono уничтожает дескриптор закрытого диалога, после чего Invoke его обработчиков
            // (трекер слота Viewer работает и дальше) падает, поэтому дескриптор создаётся заново
            IntPtr handle = UI.Handle;
        }
        /// <summary>
        /// Задает историю
        /// </summary>
        public void SetPathToHistory()
        {
            try
            { 
                // Multiselect is on, but only FileName, the first selected file, is used below.
                OpenFileDialog dl = new OpenFileDialog();
                dl.Filter = "файл с историческими данными(*.txt)|*.txt";
                dl.CheckFileExists = true;
                dl.Multiselect = true;
                dl.ShowDialog();
                // A cancelled dialog leaves FileName empty and nothing changes; a chosen file must
                // also pass Static.IsSaveDrasatroeApdater.
                if (dl.FileName != "" && Static.IsSaveDrasatroeApdater(dl.FileName))
                {
                    // The path is saved, the background load starts, and NeadToReloadPathEvent
                    // fires at once on this thread, before the new book exists; the book's arrival
                    // is signalled later by NeadToRelaodCandleEvent.
                    pathToHistory = dl.FileName;
                    Save();
                    LoadBookThreadSaveMethod();
                    if (NeadToReloadPathEvent!=null)
                        NeadToReloadPathEvent();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
        /// <summary>
        /// Загружает историю в отдельном потоке
        /// </summary>
        private void LoadBookThreadSaveMethod() 
        {
            // IsBackground lets the process exit during a load; with ru-RU culture,
            // culture-sensitive parsing on this thread expects a comma as decimal separator.
            Thread bookLoadThread = new Thread(new ThreadStart(LoadBook));
            bookLoadThread.CurrentCulture = new CultureInfo("ru-RU", false);
            bookLoadThread.IsBackground = true;
            bookLoadThread.Start();
        }
        /// <summary>
        /// Загружает эту историю
        /// </summary>
        public void LoadBook()
        {
            // The one-second wait comes before any check; an unset or missing path then ends the
            // thread quietly and Book stays as it was.
            Thread.Sleep(1000);
            if (pathToHistory == null || pathToHistory =="" || !File.Exists(pathToHistory)) { return; }

            Indikators[] book = null;

            // The first pass only counts lines accepted by Static.IsCandleDrasatroe so the array
            // gets its exact size; the second pass must use the same test or i would run past the
            // end. A file with no accepted lines gives an empty array.
            int intArrayCount = 0;
            StreamReader reader = new StreamReader(pathToHistory);
            while (!reader.EndOfStream)
            {
                if (Static.IsCandleDrasatroe(reader.ReadLine()))
                    intArrayCount++;
            }
            reader.Close();

            int i = 0;
            Candle tnp = new Candle();
            book = new Indikators[intArrayCount];
            reader = new StreamReader(pathToHistory);
            try
            {
            while (!reader.EndOfStream)
            {
                string line = reader.ReadLine();
                if (!Static.IsCandleDrasatroe(line))
                    continue;
                tnp = new Candle();
                tnp.SetCandleFromString(line);
                // The index passed is the position among accepted lines, not the file line number,
                // so skipped lines leave no gaps.
                book[i] = new Indikators(tnp, i);
                i++;
            }
            }
            finally
            {
                reader.Close();
            }

            // Book is swapped in only once fully built, then
            // FractailSeparator.SetFractailInThisArray and WaveController.SetWaveInThisArray run
            // over it in that order, and the reload event is raised on this loader thread.
            MyStrateg.Book = book;
            FractailSeparator.SetFractailInThisArray(MyStrateg.Book);
            WaveController.SetWaveInThisArray(MyStrateg.Book, WaveLengnt, MyStrateg.Book.Length);
            if (this.NeadToRelaodCandleEvent != null)
                NeadToRelaodCandleEvent();
        }
        /// <summary>
        /// Пытается опознать раннее удачный паттерн
        /// </summary>
        /// <param name="newData"></param>
        public void SetNewPatternInStrateg(Indikators[] newData)
        {
            // Scans from the newest element down to index 6 and builds the pattern at the first
            // element with a Fractal; for a 50-element slice it checks 49 down to 6. If none is
            // found, or the slice is shorter than WaveCount, MyStrateg.Pat keeps its old value.
            if (newData.Length < WaveCount) { return; }
            for (int IND = newData.Length - 1; IND > 5; IND--)
            {
                if (newData[IND].Fractal != null)
                {
                    MyStrateg.SetPattern(newData, IND, WaveCount, expand, WaveLengnt); break;
                }
            }
        }
        /// <summary>
        /// Эта функция что бы найти паттерн после изученного. к нему приминяется чужая история,
        /// ищется первая соосветствующая точка, триггер для следующих вычислений.
        /// </summary>
        public void SetNextPatternInStrateg()
        {
            Indikators[] book = MyStrateg.Book;
            if (book == null || book.Length < 50) { return; }

            // Without a pattern the search starts on the first 50 candles, which is why a book
            // under 50 candles returns above.
            if (MyStrateg.Pat == null)
            {
                Indikators[] month = new Indikators[50];
                for (int i = 0; i < month.Length; i++)
                    month[i] = book[i];
                SetNewPatternInStrateg(month);
            }
            else
            {
                // trendWave keeps the old pattern's candles so each new result can be compared
                // with it.
                Indikators[] trendWave = MyStrateg.Pat.candle;
                Indikators[] systemWave = null;
                // The visible history grows one candle at a time from just past the old pattern's
                // end: if its last candle has numberInArray 120, the first slice is book[0..121],
                // then book[0..122], and so on. Each step copies the whole prefix, so cost grows
                // with the square of the distance moved.
                int i = trendWave[trendWave.Length - 1].numberInArray + 1;
                while (i < book.Length)
                {
                    Indikators[] month = new Indikators[i + 1];
                    for (int j = 0; j < month.Length; j++)
                        month[j] = book[j];
                    SetNewPatternInStrateg(month);
                    systemWave = MyStrateg.Pat.candle;
                    // The pattern counts as new once its last candle's time differs; the cursor
                    // event gets i, the newest index in the slice. If the book ends first, no
                    // event fires and Pat still ends at the old time.
                    if (trendWave[trendWave.Length - 1].CandleSimple.time != systemWave[systemWave.Length - 1].CandleSimple.time)
                    {
                        if(NewCursorPozitionEvent!=null)
                        NewCursorPozitionEvent(i);
                        break;
                    }
                    i++;
                }
            }
        }
        /// <summary>
        /// Подгружает параметры для Свечей для тестирования. и тестиует.
        /// </summary>
        public void StartNewCicleForNext()
        {
            // The caller returns at once; completion is reported by BackTestIsOverEvent from
            // BackTesterHome.
            Thread bookLoadThread = new Thread(new ThreadStart(GoToNextAndReserch));
            bookLoadThread.CurrentCulture = new CultureInfo("ru-RU", false);
            bookLoadThread.IsBackground = true;
            bookLoadThread.Start();
        }
        /// <summary>
        /// Подгружает параметры для Свечей для тестирования. и тестиует.
        /// </summary>
        private void GoToNextAndReserch()
        {
            // The message below can only show when a pattern already exists but the book is
            // missing or shorter than 50, since SetNextPatternInStrateg then returns without
            // changing Pat; it is shown from the worker thread.
            SetNextPatternInStrateg();

            if (MyStrateg.Pat == null) { return; }
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50) { MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю"); return; }

            BackTesterHome();
        }
        /// <summary>
        /// Устанавливает новый триггер для поска подходящего паттерна
        /// </summary>
        /// <param name="_side"></param>
        /// <param name="_MO"></param>
        /// <param name="_profit"></param>
        /// <param name="_deal"></param>
        public void SetSettings(string _side, double _MO, double _profit, int _deal)
        {
            // Only AutoMinerBackTesterHome reads these; side is compared with "Long" and "Short",
            // and any other value means the result test never passes.
            side = _side;
            MO = _MO;
            Profit = _profit;
            Deal = _deal;
        }
        /// <summary>
        /// Запускает автомайнер
        /// </summary>
        public bool StartNewCicleForomPatternParams()
        {
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50) { MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю"); return false; }
            // The name "AutoMode" marks the miner thread: a call from inside it returns false
            // instead of starting another miner, and BackTesterHome checks the same name to hold
            // back BackTestIsOverEvent until the miner loop ends.
            if (Thread.CurrentThread.Name != "AutoMode")
            {
                Thread bookLoadThread = new Thread(new ThreadStart(AutoMinerBackTesterHome));
                bookLoadThread.CurrentCulture = new CultureInfo("ru-RU", false);
                bookLoadThread.Name = "AutoMode";
                bookLoadThread.IsBackground = true;
                bookLoadThread.Start();
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Ищет новый паттерн
        /// </summary>
        public void AutoMinerBackTesterHome()
        {
            // Each pass moves to the next pattern and backtests it; IsStoped is read only at the
            // top, so a stop takes effect after the current backtest.
            AutoMinerWork = true;
            IsStoped = false;
            while (!IsStoped)
            {
                // The previous candles detect the end of history: if the next search leaves the
                // last candle time unchanged, the book is used up and the loop ends.
                Indikators[] before = MyStrateg.Pat == null ? null : MyStrateg.Pat.candle;
                GoToNextAndReserch();
                if (before != null && MyStrateg.Pat != null &&
                    MyStrateg.Pat.candle[MyStrateg.Pat.candle.Length - 1].CandleSimple.time == before[before.Length - 1].CandleSimple.time)
                {
                    break;//история закончилась, паттерн не сдвинулся
                }
                // Results count only once _Deal reaches Deal. Example: Deal 100, Profit 0, MO 0,
                // side Long stops at 120 deals, profit 5, _Math 0.2; side Short needs profit and
                // _Math below the thresholds instead.
                if (MyStrateg._Deal >= Deal)
                {
                    if (side == "Long" && MyStrateg.profit > Profit && MyStrateg._Math > MO)
                    { break; }
                    if (side == "Short" && MyStrateg.profit < Profit && MyStrateg._Math < MO)
                    { break; }
                }
            }
            // Every exit from the loop passes here, and this is the only place the miner raises
            // BackTestIsOverEvent.
            AutoMinerWork = false;
            if (this.BackTestIsOverEvent != null)
                BackTestIsOverEvent();
        }
        /// <summary>
        /// устанавливает новый тренд для тестирования
        /// </summary>
        public void StartNewCicleForAutomatic()
        {
            // Unlike StartNewCicleForUser, it says nothing when no pattern is set and runs the
            // backtest on the calling thread.
            if (MyStrateg.Pat == null || MyStrateg.Pat.GetWaves() == null) { return; }
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50) { MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю"); return; }
            BackTesterHome();

        }
        /// <summary>
        /// устанавливает новый тренд для тестирования
        /// </summary>
        public bool StartNewCicleForUser()
        {
            if (MyStrateg.Pat == null || MyStrateg.Pat.GetWaves() == null) 
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, его надо выбрать");
                return false; 
            }
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50) { MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю"); return false; }

            Thread bookLoadThread = new Thread(new ThreadStart(BackTesterHome));
            bookLoadThread.CurrentCulture = new CultureInfo("ru-RU", false);
            bookLoadThread.IsBackground = true;
            bookLoadThread.Start();
            return true;
        }
        /// <summary>
        /// Перересовать этот интерфейс
        /// Вызывать после бэктеста
        /// </summary>
        /// <param name="boxPeport"></param>
        /// <param name="chartPattern"></param>
        /// <param name="StatusLaber"></param>
        public void PaintThis(TextBox boxPeport, Chart chartPattern, Label StatusLaber)
        {
            // Touches WinForms controls, so it must run on the UI thread; handlers of events
            // raised on worker threads have to marshal first.
            StatusLaber.Text = "Wave";
            ReloadMyChart(chartPattern);
            boxPeport.Text = MyStrateg.shortReport;
        }
        /// <summary>
        /// Перересовать этот график паттерна
        /// </summary>
        /// <param name="chartPattern"></param>
        public void ReloadMyChart(Chart chartPattern)
        {
            // Points are cleared before the null check, so a missing pattern leaves an empty
            // chart; styling is applied only when the first series is not yet a line.
            chartPattern.Series[0].Points.Clear();
            if (MyStrateg.Pat == null) { return; }
            if (chartPattern.Series.Count == 0 || chartPattern.Series[0].ChartType != SeriesChartType.Line)
            {
                chartPattern.Series[0].ChartType = SeriesChartType.Line;
                chartPattern.Series[0].Color = ColorKeeper.PatternCandleColor;
                chartPattern.Series[0].YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
                chartPattern.ChartAreas[0].AxisY2.Enabled = AxisEnabled.False;                
                chartPattern.Series[0].BorderWidth = 3;
            }

            Wave[] waves = MyStrateg.Pat.GetWaves();
            if (waves == null)
            {
                return;
            }
            // X values are the wave order 0, 1, 2…, not candle positions, so this chart shows only
            // the pattern's shape.
            for (int i = 0; i < waves.Length; i++)
            {
                chartPattern.Series[0].Points.AddXY(i, waves[i].prise);
            }

            // The hidden secondary axis is ranged from the pattern's candles, not the wave prices,
            // padded by 0.1% each way: min 100 and max 110 give 99.9 to 110.11.
            double min = Indikators.GetMinForSimple(MyStrateg.Pat.candle, 0, MyStrateg.Pat.candle.Length);
            double max = Indikators.GetMaxForSimple(MyStrateg.Pat.candle, 0, MyStrateg.Pat.candle.Length);

            chartPattern.ChartAreas[0].AxisY2.Minimum = min * 0.999;
            chartPattern.ChartAreas[0].AxisY2.Maximum = max * 1.001;
        }
        /// <summary>
        /// Перересовать основной график
        /// </summary>
        public void ReloadPatternOnMainChart(Chart chartPattern)
        {
           // Wave indexes are used as X so the line sits over the matching candles, and it is
           // drawn only when the last index lies within the chart's existing points.
           if(MyStrateg!=null && MyStrateg.Pat!=null && MyStrateg.Pat.pattern!=null)
            {
                Wave[] waves = MyStrateg.Pat.pattern;
                if (waves[waves.Length - 1].index < chartPattern.Series[0].Points.Count)
                {
                    chartPattern.Series.Add("WavePattern");
                    chartPattern.Series.FindByName("WavePattern").ChartType =System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                    chartPattern.Series.FindByName("WavePattern").Color = ColorKeeper.PatternCandleColor;
                    chartPattern.Series.FindByName("WavePattern").YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
                    chartPattern.Series.FindByName("WavePattern").BorderWidth = 3;
                    for (int i = 0; i < waves.Length; i++)
                    {
                        chartPattern.Series.FindByName("WavePattern").Points.AddXY(waves[i].index, waves[i].prise);
                    }
                }
            }
        }
        /// <summary>
        /// Бэктест
        /// </summary>
        private void BackTesterHome()
        {
            // With limits on, expand is tuned to bring the deal count between minIntro and
            // maxIntro. Example: expand 0.0005 and 1500 deals with minIntro 2000 gives 0.0006,
            // then 0.0007 and so on; from 0.001 the step is 0.001, and at 0.01 widening stops.
            if (IsMinMaxIntroOn)
            {
                double oldExpand = expand;
                int triger = 0;
                int IsSituateion = 0;
                while (true)
                {
                    MyStrateg.BeckTest(timeOut);
                    triger++;
                    // triger reaches 10 on the tenth backtest, so at most nine adjustments are
                    // made, each tested by the next pass.
                    if (triger > 9) { break; }
                    if ((IsSituateion == 0 || IsSituateion == 1) && MyStrateg._Deal < minIntro)
                    {
                        if (expand < 0.001) { expand += 0.0001; }
                        else if (expand < 0.01) { expand += 0.001; }
                        else break;
                        // The pattern is rebuilt from its own candles, ending at its last one and
                        // with its own _lenght, so only expand differs between passes.
                        MyStrateg.SetPattern(MyStrateg.Pat.candle, MyStrateg.Pat.candle.Length - 1, MyStrateg.Pat._lenght, expand, WaveLengnt);
                    }
                    else if ((IsSituateion == 0 || IsSituateion == 2) && MyStrateg._Deal > maxIntro)
                    {
                        // Steps shrink as expand gets small: 0.001 above 0.001, 0.0001 above
                        // 0.0002, 0.00003 above 0.00003, and none below.
                        if (expand > 0.001) { expand -= 0.001; }
                        else if (expand > 0.0002) { expand -= 0.0001; }
                        else if (expand > 0.00003) expand -= 0.00003;
                        else break;
                        MyStrateg.SetPattern(MyStrateg.Pat.candle, MyStrateg.Pat.candle.Length - 1, MyStrateg.Pat._lenght, expand, WaveLengnt);
                    }
                    else
                        break;

                }
                // The field is restored, but the last SetPattern call used the adjusted value, so
                // the tested pattern and the stored expand can differ.
                expand = oldExpand;
            }
            else
                MyStrateg.BeckTest(timeOut);

            // On the miner thread the event is held back; the miner raises it once when its loop
            // ends.
            if (Thread.CurrentThread.Name != "AutoMode" &&
                this.BackTestIsOverEvent != null)
                BackTestIsOverEvent();
        }

        /// <summary>
        /// Возвращает данные для генератора сигналов
        /// </summary>
        /// <returns></returns>
        public double[] GetShortReportForSignalGenerator()
        {
            // Fixed order of deal count, profit, then _Math; callers read by position.
            double[] Result = new double[3];
            Result[0] = MyStrateg._Deal;
            Result[1] = MyStrateg.profit;
            Result[2] = MyStrateg._Math;
            return Result;
        }
    }
}
