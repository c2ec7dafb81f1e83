/*
 * Keeps the settings and loaded candle history for one instrument prefix, picks volume patterns
 * out of that history and backtests them through MyStrateg, mostly on background threads. The
 * constructor creates the strategy and the dialog and calls Load; Load reads the settings file and
 * starts LoadBook, which fills MyStrateg.Book and raises NeadToRelaodCandleEvent.
 * SetNextPatternInStrateg walks the book to the next distinct pattern, and BackTesterHome runs
 * MyStrateg.BeckTest, optionally retuning expand until the deal count lands between minIntro and
 * maxIntro. The automatic miner repeats next-pattern plus backtest until the criteria from
 * SetSettings are met or no new pattern is found, then raises BackTestIsOverEvent. MyStrateg,
 * expand and the events are shared by the UI thread and these worker threads, and the code here
 * takes no locks.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Threading;
using System.Globalization;



namespace Bot
{
    public class VolumeViewerTracker
    {
        #region Свойства
        /// <summary>
        /// Created in the constructor with the same prefix; holds Book, Pat.pattern and the last
        /// backtest results (_Deal, profit, _Math) that every other method reads.
        /// </summary>
        public VolumeViewerStrateg MyStrateg;//

        // путь к файлу
        public string pathToHistory;

        //пауза в секундах между сделками в бекстестере
        public int timeOut;

        //на сколько единиц расширяется шаблон в сторону увеличения и уменьшения выбранного
        public double expand;
        //длинна паттерна
        public int lenght;
        //префикс инструмента
        public string prefics;

        /// <summary>
        /// When true, BackTesterHome retunes expand so the deal count falls between minIntro and
        /// maxIntro; it is persisted by Save and exposed as text by GetMaxMinString.
        /// </summary>
        private bool IsMinMaxIntroOn;
        
        //пороговые значения интро в автоматическом режиме
        public int minIntro;
        public int maxIntro;

        //ссылка на мою борду
        private VolumeViewerUI UI;

        /// <summary>
        /// side, MO, Profit and Deal are the stop criteria for AutoMinerBackTesterHome, set only
        /// through SetSettings and never written to the settings file.
        /// </summary>
        private string side;
        private double MO;
        private double Profit;
        private int Deal;
        #endregion Свойства

        /// <summary>
        /// True only while the AutoMinerBackTesterHome loop is running.
        /// </summary>
        public bool AutoMinerWork = false;
        #region Методы доступа к свойствам
        /// <summary>
        /// Returns "Отключен" when the range check is off, otherwise "min_max", e.g. minIntro 2000
        /// and maxIntro 3000 give "2000_3000"; SetMaxMinFromString parses the same format back.
        /// </summary>
        public string GetMaxMinString()
        {
            string s = string.Empty;

            if (IsMinMaxIntroOn == false)
                s = "Отключен";
            else
            {
                s = s + minIntro + "_" + maxIntro;
            }
            return s;
        }

        public void SetMaxMinFromString(string str)
        {
            if (str == "Отключен")
                IsMinMaxIntroOn = false;
            else
            {
                // Any text other than "Отключен" must be two integers joined by an underscore;
                // without an underscore s[1] throws, and a non-number makes Convert throw, and
                // neither is caught here.
                string[] s = str.Split('_');

                this.minIntro = Convert.ToInt32(s[0]);
                this.maxIntro = Convert.ToInt32(s[1]);

                this.IsMinMaxIntroOn = true;
            }
            // Saved in both branches, so the change is persisted at once; turning the check off
            // keeps the old min and max values in the file.
            Save();
        }

        #endregion Методы доступа к свойствам

        #region Работа с формой
        public void ShowUi()
        {
            // Blocks until the dialog is closed.
            UI.ShowDialog();
            // Mono уничтожает дескриптор закрытого диалога, после чего Invoke его обработчиков
            // (трекер слота Viewer работает и дальше) падает, поэтому дескриптор создаётся заново
            IntPtr handle = UI.Handle;
        }
        #endregion Работа с формой

        #region Команды

        /// <summary>
        /// Lets the user pick a history file; Multiselect is on, but only FileName (the first
        /// selection) is used.
        /// </summary>
        public void SetPathToHistory()
        {
            try
            {
                OpenFileDialog op = new OpenFileDialog();
                op.Filter = "файл с историческими данными(*.txt)|*.txt";
                op.CheckFileExists = true;
                op.Multiselect = true;
                op.ShowDialog();


                // A cancelled dialog leaves FileName empty, so nothing changes; a chosen path is
                // accepted only when Static.IsSaveDrasatroeApdater returns true for it.
                if (op.FileName != "" && Static.IsSaveDrasatroeApdater(op.FileName))
                {
                    pathToHistory = op.FileName;
                    Save();
                    // Loading runs on its own thread and first sleeps a second, so
                    // NeadToReloadPathEvent below fires before the new Book is assigned.
                    LoadBookThreadSaveMethod();

                    if (NeadToReloadPathEvent != null)
                        NeadToReloadPathEvent();
                }
            }
            catch (Exception msg)
            {
                // Any failure, including in Save or the event handlers, is only shown to the user.
                System.Windows.Forms.MessageBox.Show(msg.ToString());
            }
        }


        #endregion Команды

        #region Работа с индикаторами
        /// <summary>
        /// Defaults are assigned first so that Load, if the settings file exists, overwrites them;
        /// a missing file keeps the defaults and loads no history.
        /// </summary>
        public VolumeViewerTracker(string _prefics)
        {
            MyStrateg = new VolumeViewerStrateg(_prefics);
            prefics = _prefics;
            timeOut = 1;
            expand = 0.0005;

            // Pattern length handed to SetPattern; SetNewPatternInStrateg ignores any sample
            // shorter than this.
            lenght = 4;

            IsMinMaxIntroOn = false;
            this.maxIntro = 3000;
            this.minIntro = 2000;

            //Вывести ui
            UI = new VolumeViewerUI(this);


            //Сейчас загружаем в индикатор сразу новые свечи
            Load();
        }
        #endregion Работа с индикаторами

        #region Сохранение и удаление
        public void Load()
        {
            
            // The settings path is relative to the working directory: Engine\ + prefix +
            // "PatternCandleSettings.wsxt", one file per instrument prefix.
            if (File.Exists(@"Engine\" + prefics + "PatternCandleSettings.wsxt") == true)
            {
                try
                {
                    using (StreamReader myreader = new StreamReader(@"Engine\" + prefics + "PatternCandleSettings.wsxt"))
                    {
                        // Lines must be read in the order Save writes them: path, timeOut, expand,
                        // lenght, the on flag, maxIntro, then minIntro; timeOut and lenght go
                        // through ToInt16, so values above 32767 fail.
                        pathToHistory = myreader.ReadLine();
                        timeOut = Convert.ToInt16(myreader.ReadLine());
                        // expand is written and parsed with the current thread culture's decimal
                        // separator, so the file must be read under the same culture it was
                        // written with.
                        expand = Convert.ToDouble(myreader.ReadLine());
                        lenght = Convert.ToInt16(myreader.ReadLine());
                        IsMinMaxIntroOn = Convert.ToBoolean(myreader.ReadLine());
                        this.maxIntro = Convert.ToInt32(myreader.ReadLine());
                        this.minIntro = Convert.ToInt32(myreader.ReadLine());
                        // Starts the asynchronous history load with the path just read, before the
                        // remaining reads finish.
                        LoadBookThreadSaveMethod();
                        myreader.Close();
                    }

                }
                catch (Exception Error)
                {
                    // A failed read is only logged; fields read before the failing line keep their
                    // new values and later ones keep the defaults.
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Паттернов загрузка Ошибка");
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + Error.ToString());
                }

            }
        }

        public void Save()
        {
            try
            {
                // StreamWriter replaces the whole file; if the Engine folder is missing the write
                // fails and is only logged.
                using (StreamWriter myreader = new StreamWriter(@"Engine\" + prefics + "PatternCandleSettings.wsxt"))
                {
                    myreader.WriteLine(pathToHistory);
                    myreader.WriteLine(timeOut.ToString());
                    myreader.WriteLine(expand.ToString());
                    myreader.WriteLine(lenght.ToString());

                    myreader.WriteLine(IsMinMaxIntroOn.ToString());
                    myreader.WriteLine(maxIntro.ToString());
                    myreader.WriteLine(minIntro.ToString());


                    myreader.Close();
                }
            }
            catch (Exception Error)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов сохранение Ошибка");
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + Error.ToString());
            }
        }

        public void Delete()
        {
            try
            {
                // Removes only the settings file; the loaded history and fields in memory are
                // untouched.
                if (System.IO.File.Exists(@"Engine\" + prefics + "PatternCandleSettings.wsxt") == true)
                {
                    System.IO.File.Delete(@"Engine\" + prefics + "PatternCandleSettings.wsxt");
                }
            }
            catch (Exception err)
            {
                SysLog.SetMessage(err.ToString());
            }
        }
        #endregion Сохранение и удаление

        #region Паблик функции

        //берем данные с книги и помещаем их в стратегию
        public void SetNextPatternInStrateg()
        {
            // With no pattern yet, the first 50 candles are used so the pattern ends at book index
            // 49; otherwise the next pattern is searched for after the current one.
            Indikators[] Book = MyStrateg.Book;

            // 50 candles is the minimum history every entry point of this class checks for; with
            // less, nothing happens here.
            if (Book == null || Book.Length < 50)
                return;


            if (MyStrateg.Pat.pattern == null)
            {
                Indikators[] Book1 = new Indikators[50];
                for (int i = 0; i < Book1.Length; i++)
                {
                    Book1[i] = Book[i];
                }
                SetNewPatternInStrateg(Book1);
            }
            else
            {

                /*Что происходит ниже по коду
                 *Мы хоти выделить из книги части, (как получить следующий паттер?)
                 *при первом проходе мы выделяем в Book1 первый элемент, получившийся паттерн тестируем в методе
                 *при следующем заходе мы перезаписываем этот паттерн, и добавляем в него новый элемент
                 *между для выхода из паттерна идет проверка на соответсиве времной метки.
                 */
                Indikators[] BookPat = MyStrateg.Pat.pattern;
                Indikators[] BookPatLast = null;

                // Starts one past the current pattern's last numberInArray, e.g. a pattern ending
                // at 49 gives i = 50 and a 51-candle prefix.
                int i = BookPat[BookPat.Length - 1].numberInArray + 1;
                for (; i < Book.Length; i++)
                {
                    // Each pass copies a prefix one candle longer than the last, so scanning far
                    // ahead costs quadratic copying.
                    Indikators[] Book1 = new Indikators[i+1];
                    for (int i2 = 0; i2 < Book1.Length; i2++)
                    {
                        Book1[i2] = Book[i2];
                    }
                    //Пробная стратегия со старым паттерном
                    SetNewPatternInStrateg(Book1);
                    // Read after SetNewPatternInStrateg so it holds the pattern just built from
                    // the longer prefix.
                    BookPatLast = MyStrateg.Pat.pattern;

                    //Если время последней свечи нового паттерна отличается от прошлого, следующий паттерн найден
                    if (BookPat[BookPat.Length - 1].CandleSimple.time != BookPatLast[BookPatLast.Length - 1].CandleSimple.time)
                    {
                        //Выходим из этого цикла
                        //Мы хотим в итоге назначить пару, так чтобы следующей итерацией не получать тот же результат
                        if (NewCursorPozitionEvent != null)
                            NewCursorPozitionEvent(i);

                        // NewCursorPozitionEvent has received i, the book index of the prefix's
                        // last candle.
                        return;
                    }

                }

            }
        }
        
        /// <summary>
        /// The thread is unnamed, so BackTesterHome raises BackTestIsOverEvent when done.
        /// </summary>
        public void StartNewCicleForNext()
        {
            Thread thrd = new Thread(new ThreadStart(GoToNextAndReserch));
            //Необходимо писать вот эти две строки, при вызове через делегат идет переключение на главный рабочий процесс, на котором нет локализации нашей.
            thrd.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            thrd.IsBackground = true;
            thrd.Start();
        }

        private void GoToNextAndReserch()
        {

            // Advances first; on a short book it returns silently, so the pattern check below may
            // end the method without the history message.
            SetNextPatternInStrateg();

            if (MyStrateg.Pat.pattern == null)
                return;

            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                // Reached only when a pattern exists but the book has fewer than 50 candles; shown
                // from the worker thread.
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return;
            }

            BackTesterHome();
        }


        /// <summary>
        /// side is compared with "Long" and "Short" only; any other value means the miner stops
        /// only on IsStoped or when no new pattern is found.
        /// </summary>
        public void SetSettings(string _side, double _MO,double _profit,int _deal)
        {
            side = _side;
            MO = _MO;
            Profit = _profit;
            Deal = _deal;
            
        }

        public bool StartNewCicleForomPatternParams()
        {
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return false;
            }

            // Refuses to start from a thread named AutoMode, i.e. from inside the miner itself;
            // that name also tells BackTesterHome not to raise its event on every cycle.
            if (Thread.CurrentThread.Name != "AutoMode") 
            {
                Thread thrd = new Thread(new ThreadStart(AutoMinerBackTesterHome));
                //Необходимо писать вот эти две строки, при вызове через делегат идет переключение на главный рабочий процесс, на котором нет локализации нашей.
                thrd.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
                thrd.Name = "AutoMode";
                thrd.IsBackground = true;
                thrd.Start();
                return true;
            }
            else
            {
                return false;
            }
            
        }
        //Автоматический майнер
        public bool IsStoped = false;

        public void AutoMinerBackTesterHome()
        {
            AutoMinerWork = true;

            IsStoped = false;
            // Example: side "Long", Deal 100, Profit 0, MO 0.5; a pattern with 120 deals, profit
            // 10 and _Math 0.7 stops the loop, while one with 80 deals is skipped whatever its
            // profit.
            while (IsStoped == false)
            {
                Indikators[] lastPattern = MyStrateg.Pat.pattern;
                GoToNextAndReserch();
                Indikators[] nowPattern = MyStrateg.Pat.pattern;
                // An unchanged last-candle time means SetNextPatternInStrateg found no further
                // pattern (or GoToNextAndReserch returned early), so the search is over; on the
                // first pass lastPattern may be null and the check is skipped.
                if (lastPattern != null && nowPattern != null &&
                    lastPattern[lastPattern.Length - 1].CandleSimple.time == nowPattern[nowPattern.Length - 1].CandleSimple.time)
                    break;

                // Patterns with fewer deals than Deal are never accepted, whatever their profit or
                // _Math.
                if (MyStrateg._Deal < Deal)
                    continue;

                // Long needs both profit and _Math strictly above the thresholds; Short needs both
                // strictly below.
                if (side == "Long" && MyStrateg.profit > Profit && MyStrateg._Math > MO)
                    break;

                if (side == "Short" && MyStrateg.profit < Profit && MyStrateg._Math < MO)
                    break;

            
            }
            // The single completion event for the whole run, raised on the miner thread.
            AutoMinerWork = false;
            //вернуть в форму что все хорошо и остановилась;
            if (BackTestIsOverEvent != null)
                BackTestIsOverEvent();

        }

       

        #endregion Паблик функции

        #region События

        /// <summary>
        /// NeadToRelaodCandleEvent, BackTestIsOverEvent and NewCursorPozitionEvent are raised on
        /// worker threads, so UI handlers must marshal to the UI thread themselves;
        /// NeadToReloadPathEvent is raised on the caller of SetPathToHistory.
        /// </summary>
        public event Action NeadToRelaodCandleEvent;

        public event Action NeadToReloadPathEvent;

        public event Action BackTestIsOverEvent;

        public event Action<int> NewCursorPozitionEvent;

        #endregion События

        #region Подгрузка истории
        private void LoadBookThreadSaveMethod()
        {
            Thread thr1 = new Thread(new ThreadStart(LoadBook));
            // The worker gets the ru-RU culture so any culture-dependent parsing it does uses that
            // format.
            thr1.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            thr1.IsBackground = true;
            thr1.Start();
        }

        public void LoadBook()
        {
            try
            {
                Thread.Sleep(1000);
                // An empty or null path loads nothing and leaves the current Book in place.
                if (pathToHistory == null || pathToHistory == "")
                    return;

                //  Определяем Колличество серии свечей
                Indikators[] Book = null;

                // First pass only counts lines accepted by Static.IsCandleDrasatroe so the array
                // can be sized exactly; both passes must use the same filter or the second pass
                // overruns or leaves nulls.
                int _countForArray = 0;
                using (StreamReader myreader = new StreamReader(pathToHistory))
                {
                    while (myreader.EndOfStream != true)
                    {
                        if (Static.IsCandleDrasatroe(myreader.ReadLine()) == true)
                            _countForArray++;
                    }
                    myreader.Close();
                }

                // Помещаем свечи в массив для использования
                int c = 0;
                Candle cnd = new Candle();
                Book = new Indikators[_countForArray];
                using (StreamReader myreader = new StreamReader(pathToHistory))
                {
                    while (myreader.EndOfStream != true)
                    {

                        string line = myreader.ReadLine();
                        if (Static.IsCandleDrasatroe(line) != true)
                            continue;
                        cnd = new Candle();
                        cnd.SetCandleFromString(line);
                        // Each candle is created with its index c in the book.
                        Book[c] = new Indikators(cnd,c);
                        c++;
                    }
                    myreader.Close();
                }


                // Book is assigned only once fully built, so readers see either the old array or
                // the complete new one.
                MyStrateg.Book = Book;

                if (NeadToRelaodCandleEvent != null)
                {
                    NeadToRelaodCandleEvent();
                }

            }
            catch (Exception error)
            {
                // Any read or parse error is shown to the user and the previous Book stays.
                MessageBox.Show(error.ToString());
            }
        }
        #endregion Подгрузка истории

        #region Промежуточные методы

        /// <summary>
        /// В стратегию загружается новый паттерн по последней свече переданной выборки.
        /// </summary>
        public void SetNewPatternInStrateg(Indikators[] newData)
        {

            // Null or too-short samples are ignored, e.g. with lenght 4 a 3-candle sample builds
            // nothing.
            if (newData == null || newData.Length < lenght)
                return;

            // The pattern is requested at the sample's last index: 51 candles with lenght 4 ask
            // for a 4-candle pattern ending at index 50.
            MyStrateg.SetPattern(newData, newData.Length -1, lenght, expand);

        }

        /// <summary>
        /// Runs the backtest on the calling thread; unless that thread is named AutoMode,
        /// BackTesterHome raises BackTestIsOverEvent on it.
        /// </summary>
        public void StartNewCicleForAutomatic()
        {
            if (MyStrateg.Pat.pattern == null || MyStrateg.Pat.pattern == null)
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

        /// <summary>
        /// Returns true only when a backtest thread was started; a missing pattern is checked
        /// before a short book, each with its own message.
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

            Thread thrd = new Thread(new ThreadStart(BackTesterHome));
            //Необходимо писать вот эти две строки, при вызове через делегат идет переключение на главный рабочий процесс, на котором нет локализации нашей.
            thrd.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            thrd.IsBackground = true;
            thrd.Start();
            return true;
        }

        /// <summary>
        /// Touches WinForms controls, so it must run on the UI thread.
        /// </summary>
        public void PaintThis(TextBox boxPeport, Chart chartPattern, Label StatusLaber)
        {
            StatusLaber.Text = "Volume";

            ReloadMyChart(chartPattern);
            boxPeport.Text = MyStrateg.shortReport;
            
        }
        //метод перерисовывает текущий паттерн
        public void ReloadMyChart(Chart chartPattern)
        {
            Indikators[] ArrayPattern = MyStrateg.Pat.pattern;

            if (ArrayPattern == null)
                return;
            // Графики, паатерна
            // Первый случай
            if (chartPattern.Series.Count == 0 || chartPattern.Series.Count > 1 || (chartPattern.Series.Count == 1 && chartPattern.Series[0].Name != "Volume" ))
            {
                
                chartPattern.Series.Clear();
                
                chartPattern.Series.Add("Volume");
                
                chartPattern.Series[0].ChartType = SeriesChartType.Column;
                chartPattern.Series[0].Color = ColorKeeper.PatternCandleColor;
                chartPattern.Series[0].YAxisType = AxisType.Secondary;
                chartPattern.ChartAreas[0].AxisY2.Enabled = AxisEnabled.False;
                
            }
            
            // Old points are cleared so each call shows only the current pattern's volumes.
            if (chartPattern.Series.Count == 1 && chartPattern.Series[0].Name == "Volume")
            {
                chartPattern.Series[0].Points.Clear();
            }

            for (int i = 0; i < ArrayPattern.Length; i++)
            {
                chartPattern.Series[0].Points.AddY(ArrayPattern[i].CandleSimple.volume);
            }
            
            // Поиск максмума в выборке
            double max = Double.MinValue;
            for (int i = 0; i < ArrayPattern.Length; i++)
            {
                if (ArrayPattern[i].CandleSimple.volume > max)
                {
                    max = ArrayPattern[i].CandleSimple.volume;
                }
            }
            // Sets the hidden axis just above the largest volume, e.g. a peak of 2000 gives
            // 2000.2.
            chartPattern.ChartAreas[0].AxisY2.Maximum = max * 1.0001;
        }

        //Добавление нового указателя паттерна
        public void ReloadPatternOnMainChart(Chart chartPattern)
        {
            if (MyStrateg == null || MyStrateg.Pat.pattern == null)
                return;

            Indikators[] ArrayPattern = MyStrateg.Pat.pattern;

            // Skips the overlay when the pattern's last index lies beyond the points of the main
            // chart's first series.
            if (ArrayPattern[ArrayPattern.Length - 1].numberInArray >= chartPattern.Series[0].Points.Count)
            {
                return;
            }

            // Series names must be unique in a chart, so a previous "CandlePattern" series has to
            // be removed before this is called again.
            chartPattern.Series.Add("CandlePattern");
            chartPattern.Series.FindByName("CandlePattern").ChartType = SeriesChartType.Candlestick;
            chartPattern.Series.FindByName("CandlePattern").Color = ColorKeeper.PatternCandleColor;
            chartPattern.Series.FindByName("CandlePattern").YAxisType = AxisType.Secondary;

            for (int i = 0; i < ArrayPattern.Length; i++)
            {
                // Each candle is placed at its book index as X, so the overlay lines up with the
                // main chart's points.
                chartPattern.Series.FindByName("CandlePattern").Points.AddXY(ArrayPattern[i].numberInArray, ArrayPattern[i].CandleSimple.low, ArrayPattern[i].CandleSimple.high, ArrayPattern[i].CandleSimple.open, ArrayPattern[i].CandleSimple.close);
            }
        }

        private void BackTesterHome()
        {
            // With the range check off, one backtest is run with the current pattern.
            if(IsMinMaxIntroOn == false)
            {
                MyStrateg.BeckTest(timeOut);
            }
            else
            {
                //подбор расширения паттерна делаем не более чем за 10 прогонов
                int count = 0;

                //режим подбора: 0 - расширять и сужать, 1 - только расширять, 2 - только сужать
                int IdiotButton = 0;
                // expand is restored from tmp after tuning, so the saved setting never changes,
                // while the strategy keeps the pattern built with the last tried value.
                double tmp = expand;

                for (; true;)
                {
                    //тестируем, пока число сделок не попадет в заданные границы
                    MyStrateg.BeckTest(timeOut);
                    count++;

                    // Breaks after the tenth backtest, so at most ten backtests and nine expand
                    // adjustments.
                    if (count > 9)
                        break;


                    // Too few deals widens expand by a step sized to its magnitude: 0.0005 with
                    // 1500 deals against minIntro 2000 becomes 0.0006; at 0.1 or more the loop
                    // stops.
                    if ((IdiotButton == 0 || IdiotButton == 1) && MyStrateg._Deal < minIntro)
                    {
                        if (expand < 0.001)
                            expand += 0.0001;
                        else if (expand < 0.01)
                            expand += 0.001;
                        else if (expand < 0.1)
                            expand += 0.01;
                        else
                            break;

                        // Rebuilds the pattern from its own candles at its last index with the new
                        // expand before the next backtest.
                        MyStrateg.SetPattern(MyStrateg.Pat.pattern, MyStrateg.Pat.pattern.Length - 1, MyStrateg.Pat._lenght, expand);
                    }
                    // В том случае если сделок больше чем указано, сужаем поиск изменения
                    else if ((IdiotButton == 0 || IdiotButton == 2) && MyStrateg._Deal > maxIntro)
                    {
                        // Too many deals narrows expand: 0.005 with 3500 deals against maxIntro
                        // 3000 becomes 0.004; once it is 0.00003 or less the loop stops.
                        if (expand > 0.01)
                        {
                            expand -= 0.01;
                        }
                        else if (expand > 0.001)
                        {
                            expand -= 0.001;
                        }
                        else if (expand > 0.0002)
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
                        MyStrateg.SetPattern(MyStrateg.Pat.pattern, MyStrateg.Pat.pattern.Length - 1, MyStrateg.Pat._lenght, expand);
                    }
                    else
                        break;
                }

                //возвращаем в исходное состояние
                expand = tmp;
            }
            
            // The miner thread named AutoMode suppresses this event and raises it once when its
            // loop ends.
            if (Thread.CurrentThread.Name != "AutoMode")
            {
                //вернуть в форму что все хорошо и остановилась;
                if (BackTestIsOverEvent != null)
                    BackTestIsOverEvent();
            }

        }

        /// <summary>
        /// Returns the last backtest's results as [_Deal, profit, _Math].
        /// </summary>
        public double[] GetShortReportForSignalGenerator()
        {
            double[] arr = new double[3];
            arr[0] = MyStrateg._Deal;
            arr[1] = MyStrateg.profit;
            arr[2] = MyStrateg._Math;
            return arr;
        }
        #endregion Промежуточные методы




    }
}
