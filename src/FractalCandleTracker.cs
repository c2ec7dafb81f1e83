/*
 * Keeps the settings of a pattern search over candle history, stores them as a nine-line text
 * file, and drives one FractalCandleStrateg through loading history, choosing a pattern,
 * back-testing it and drawing the result. The constructor sets defaults and then calls Load. When
 * the settings file exists, Load overwrites the defaults and starts a background thread that reads
 * the history file into an Indikators array and hands it to the strategy as Book.
 * SetNextPatternInStrateg walks forward through Book to the next distinct pattern. BackTesterHome
 * runs the strategy's back-test and can retune expandFractal until the deal count falls between
 * minIntro and maxIntro. The automatic mode repeats step-and-test on a thread named AutoMode until
 * a pattern meets the thresholds passed to SetSettings, and the events report reloads, cursor
 * moves and the end of a run.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;

namespace Bot
{
    ///<summary>Библиотека стратегий мастера паттернов. Построена на подборе паттерна из трех фрактальных свечей. Стратегия самостоятельно ищет лучший паттерн для входа в рынок</summary>
    public class FractalCandleTracker
    {
        /// <summary>
        /// Raised at the end of LoadBook, after Book has been replaced, on the background loader
        /// thread, so subscribers that touch controls must marshal to their own thread.
        /// </summary>
        public event Action NeadToRelaodCandleEvent;
        /// <summary>
        /// Raised by SetPathToHistory right after the loader thread is started, so when handlers
        /// run the new history is usually not yet in Book.
        /// </summary>
        public event Action NeadToReloadPathEvent;
        /// <summary>Событие, срабатывающее, когда полностью обработана история</summary>
        public event Action BackTestIsOverEvent;
        /// <summary>Событие, передает индекс позиции искомого паттерна на графике</summary>
        public event Action<int> NewCursorPozitionEvent;

        #region - Настройки мастера паттернов - 
        /// <summary>Путь к файлу истории</summary>
        public string pathToHistory;
        /// <summary>Перерыв между свечками для робота</summary>
        public int timeOut;
        /// <summary>На сколько пунктов расширить одну фрактальную свечу в паттерне</summary>
        public double expandFractal;
        /// <summary>На сколько пунктов расширить одну из главных свечек в паттерне</summary>
        public double expandCandle;
        /// <summary>Количество фракталов в паттерне</summary>
        public int FractalCount;
        /// <summary>
        /// Passed to SetPattern together with expandCandle; its default is 1, and it is stored as
        /// the ninth line of the settings file.
        /// </summary>
        public int CandleCount;
        /// <summary>
        /// Used as the prefix of the settings file name and passed to the strategy's constructor,
        /// so trackers with different prefixes keep separate files.
        /// </summary>
        public string prefics;
        /// <summary>Включен ли режим подбора по границам количества сделок</summary>
        bool IsMinMaxIntroOn;
        /// <summary>Нижняя граница глубины лучшего отклика</summary>
        public int minIntro;
        /// <summary>Верхняя граница глубины лучшего отклика</summary>
        public int maxIntro;
        /// <summary>Интерфейс</summary>
        FractalCandleUi UI;
        /// <summary>Ссылка на стратегию фрактала</summary>
        public FractalCandleStrateg MyStrateg;
        #endregion

        #region Переменные для автоматического поиска лучшего паттерна

        /// <summary>
        /// Compared only with "Long" and "Short" in AutoMinerBackTesterHome; with any other value
        /// the profit and MO thresholds never end the automatic loop.
        /// </summary>
        string side;
        /// <summary>Запоминаем мат ожидание, чтоб при авто не набирать хлам</summary>
        double MO;
        /// <summary>Запоминаем профит, чтоб при авто не набирать хлам</summary>
        double Profit;
        /// <summary>Запоминаем количество сделок, чтоб при авто не набирать хлам</summary>
        int Deal;

        #endregion

        #region Получение информации для логгирования
        /// <summary>Возвращает строковый вид настройки границ автоподборки отклика</summary>
        public string GetMaxMinString()
        {
            // Produces the same format SetMaxMinFromString parses; for example, minIntro 2000 and
            // maxIntro 3000 give "2000_3000".
            string Return = string.Empty;
            if (IsMinMaxIntroOn == false) Return = "Отключен";

            else Return = minIntro + "_" + maxIntro;
            return Return;
        }

        #endregion

        #region Установка настроек и начальная инициализация
        /// <summary>Устанавливает границы, между которыми неоюходимо подбирать паттерн</summary>
        public void SetMaxMinFromString(string str)
        {
            // Only the exact text "Отключен" turns the bounds off; any other text must be
            // "min_max". Input without an underscore throws at strOut[1], and a non-numeric part
            // throws in Convert.ToInt32. Nothing here catches these, and minIntro stays changed if
            // only maxIntro fails.
            if (str == "Отключен") IsMinMaxIntroOn = false;
            else
            {
                string[] strOut = str.Split('_');
                minIntro = Convert.ToInt32(strOut[0]);
                maxIntro = Convert.ToInt32(strOut[1]);
                IsMinMaxIntroOn = true;
            }
            // Every change rewrites the whole settings file at once.
            Save();
        }
        /// <summary>
        /// Отображает интерфейс управления фракталом
        /// </summary>
        public void ShowUi()
        {
            // ShowDialog blocks the calling thread until the form is closed.
            UI.ShowDialog();
            // Mono уничтожает дескриптор закрытого диалога, после чего Invoke его обработчиков
            // (трекер слота Viewer работает и дальше) падает, поэтому дескриптор создаётся заново
            IntPtr handle = UI.Handle;
        }
        /// <summary>Устанавливает путь к файлу истории</summary>
        public void SetPathToHistory()
        {
            // Exceptions from the dialog, Save or starting the thread become a message box.
            // LoadBook runs on its own thread, so its exceptions are not caught here.
            try
            {
                //окно выбора файла истории
                OpenFileDialog openDialog = new OpenFileDialog();
                openDialog.CheckFileExists = true;
                // Several files can be picked, but FileName returns only the first selected file,
                // and only that one is used.
                openDialog.Multiselect = true;
                // The dialog result is ignored; a cancelled dialog leaves FileName empty, which
                // the following check rejects.
                openDialog.ShowDialog();
                //установка пути к файлу истории
                if (openDialog.FileName != string.Empty && Static.IsSaveDrasatroeApdater(openDialog.FileName))
                {
                    pathToHistory = openDialog.FileName;

                    // The new path is saved before loading starts, so the file on disk names the
                    // history that is about to be read.
                    Save();

                    LoadBookThreadSaveMethod();
                    if (NeadToReloadPathEvent != null)
                    {
                        NeadToReloadPathEvent.Invoke();
                    }
                    
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.ToString());
            }
        }

        #endregion

        #region Управление процессом обучения для нахождения паттерна
        ///<summary>Показывает, формируются ли сейчас состояния паттерна</summary>
        public bool AutoMinerWork = false;
        /// <summary>Остановить работу робота-майнера лучшего состояния фрактала</summary>
        public bool IsStoped = false;
        #endregion

        #region Конструктор и Методы работы со стратегией фрактала

        /// <summary>
        /// Запускает работу, для переработки фрактала
        /// </summary>
        public FractalCandleTracker(string _prefics)
        {

            // The UI is built after the defaults are set but before Load runs, so the form's
            // constructor sees the defaults, not the saved values.
            MyStrateg = new FractalCandleStrateg(_prefics);
            prefics = _prefics;
            // These defaults remain when there is no settings file. If parsing fails partway,
            // values read before the failing line are kept and the rest stay at their defaults.
            expandFractal = 0.0005;
            expandCandle = 0.0005;
            FractalCount = 4;
            IsMinMaxIntroOn = false;
            maxIntro = 3000;
            minIntro = 2000;
            timeOut = 1;
            CandleCount = 1;
            UI = new FractalCandleUi(this);
            Load();
        }

        ///<summary>Подгружает настройки для мастера паттернов</summary>
        public void Load()
        {
            // The file holds nine lines in this order: path, expandFractal, expandCandle,
            // FractalCount, IsMinMaxIntroOn, maxIntro, minIntro, timeOut, CandleCount. Save writes
            // the same order, so changing one method means changing the other. Note that maxIntro
            // comes before minIntro.
            if (!File.Exists("Engine\\" + prefics + "PatternSettings.wsxt")) { return; }

            try
            {
                using (StreamReader sr = new StreamReader("Engine\\" + prefics + "PatternSettings.wsxt"))
                {
                    pathToHistory = sr.ReadLine();
                    expandFractal = (Convert.ToDouble(sr.ReadLine()));
                    expandCandle = (Convert.ToDouble(sr.ReadLine()));
                    // Convert.ToInt16 limits FractalCount to -32768..32767; a larger value throws
                    // into the catch below.
                    FractalCount = (Convert.ToInt16(sr.ReadLine()));
                    IsMinMaxIntroOn = (Convert.ToBoolean(sr.ReadLine()));
                    maxIntro = (Convert.ToInt32(sr.ReadLine()));
                    minIntro = (Convert.ToInt32(sr.ReadLine()));
                    timeOut = Convert.ToInt32(sr.ReadLine());
                    CandleCount = Convert.ToInt32(sr.ReadLine());
                    // The history load starts only after all nine lines parse, so a settings error
                    // leaves Book unloaded.
                    LoadBookThreadSaveMethod();
                    //закрываем поток
                    sr.Close();
                }
            }
            catch (Exception error)
            {
                // Errors are logged, not rethrown; the tracker continues with whatever fields were
                // already assigned.
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Паттернов загрузка Ошибка");
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + error.ToString());
            }
        }

        ///<summary>Сохраняет настройки для мастера паттернов</summary>
        public void Save()
        {
            try
            {
                // StreamWriter replaces any existing file. If the Engine directory is missing, the
                // exception is caught and logged, and no settings are stored.
                using (StreamWriter sr = new StreamWriter("Engine\\" + prefics + "PatternSettings.wsxt"))
                {
                    sr.WriteLine(pathToHistory);
                    sr.WriteLine(expandFractal.ToString());
                    sr.WriteLine(expandCandle.ToString());
                    sr.WriteLine(FractalCount.ToString());
                    sr.WriteLine(IsMinMaxIntroOn.ToString());
                    sr.WriteLine(maxIntro.ToString());
                    sr.WriteLine(minIntro.ToString());
                    sr.WriteLine(timeOut.ToString());
                    sr.WriteLine(CandleCount.ToString());
                    //закрываем поток
                    sr.Close();
                }
            }
            catch (Exception error)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов сохранение Ошибка");
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + error.ToString());
            }
        }
        /// <summary>Удаляет файлы мастера паттернов</summary>
        public void Delete()
        {
            try
            {
                // Only the settings file is removed; the history file named in pathToHistory is
                // left alone.
                if (File.Exists("Engine\\" + prefics + "PatternSettings.wsxt") == true) File.Delete("Engine\\" + prefics + "PatternSettings.wsxt");
            }
            catch (Exception e)
            {
                SysLog.SetMessage(e.ToString());
            }
        }
        /// <summary>
        /// Запускает фоновый поток чтения истории
        /// </summary>
        private void LoadBookThreadSaveMethod()
        {
            Thread CleanThread = new Thread(LoadBook);
            // The loader thread gets the ru-RU culture, so culture-sensitive conversions inside
            // LoadBook use it whatever the caller's culture. IsBackground lets the process exit
            // without waiting for the load.
            CleanThread.CurrentCulture = new CultureInfo("ru-RU", false);
            CleanThread.IsBackground = true;
            CleanThread.Start();
        }

        /// <summary>
        /// Загружает историю свечей и размечает в ней фракталы
        /// </summary>
        public void LoadBook()
        {
            Thread.Sleep(1000);
            // With no path, an empty path or a missing file, the method returns without touching
            // Book and without raising the reload event.
            if (pathToHistory == null || pathToHistory == "" || !File.Exists(pathToHistory)) { return; }            
            Indikators[] Arr = null;
            // The file is read twice: the first pass counts lines accepted by
            // Static.IsCandleDrasatroe to size the array exactly, and the second fills it. Both
            // passes must use the same filter so the indices match.
            int j = 0;
            using (StreamReader reader = new StreamReader(pathToHistory))
            {
                while (!reader.EndOfStream)
                {
                    if (Static.IsCandleDrasatroe(reader.ReadLine())) j++;
                }

                reader.Close();
            }

            int i = 0;
            Candle tempCandle = new Candle();
            Arr = new Indikators[j];
            using (StreamReader reader = new StreamReader(pathToHistory))
            {
                while (!reader.EndOfStream)
                {
                    string line = reader.ReadLine();
                    if (!Static.IsCandleDrasatroe(line)) continue;
                    tempCandle = new Candle();
                    tempCandle.SetCandleFromString(line);
                    // The second argument is the candle's position in Arr; SetNextPatternInStrateg
                    // later uses numberInArray as an index into Book.
                    Arr[i] = new Indikators(tempCandle, i);
                    i++;
                }

                reader.Close();
            }

            // Book is replaced by assigning a new array reference, so a thread that reads Book
            // sees either the whole old array or the whole new one.
            MyStrateg.Book = Arr;

            // Gets the same array that is now Book, before listeners are told to reload.
            FractailSeparator.SetFractailInThisArray(MyStrateg.Book);

            if (NeadToRelaodCandleEvent != null)
            {
                NeadToRelaodCandleEvent.Invoke();
            }
        }
        /// <summary>
        /// Устанавливает полноценный паттерн из имеющей истории
        /// </summary>
        public void SetNewPatternInStrateg(Indikators[]newData)
        {
            // Arrays shorter than FractalCount leave the current pattern unchanged. Otherwise the
            // pattern is anchored at the last element; for example, 50 candles anchor it at index
            // 49.
            if (newData.Length < FractalCount) { return; }
            MyStrateg.SetPattern(newData, newData.Length - 1, FractalCount, expandFractal, CandleCount, expandCandle);
        }

        public void SetNextPatternInStrateg()
        {
            Indikators[] book = MyStrateg.Book;
            // Nothing happens until at least 50 candles are loaded.
            if (book == null || book.Length < 50) { return; }
            // With no pattern yet, or one without fractals, the first pattern is built from
            // candles 0..49.
            if (MyStrateg.Pat == null || MyStrateg.Pat.GetFractal() == null) 
            {
                Indikators[] start = new Indikators[50];
                int i = 0;
                while (i < start.Length)
                {
                    start[i] = book[i];
                    i++;
                }
                SetNewPatternInStrateg(start);
            }
            else 
            {
                FractalCandlePattern Pat = MyStrateg.Pat;
                Indikators[] oldPat = Pat.candleFromFractal;
                Indikators[] newPat;
                // The search starts one candle past the current pattern's last candle. For
                // example, if that candle has numberInArray 120, the first prefix is book[0..121],
                // which is 122 elements.
                int i = oldPat[oldPat.Length-1 ].numberInArray + 1;
                while (i < book.Length)
                {
                    Indikators[] start = new Indikators[i + 1];
                    int j = 0;
                    while (j < start.Length)
                    {
                        start[j] = book[j];
                        j++;
                    }
                    // Only prefixes whose last two candles both have no fractal are tried. i
                    // starts at 1 or more, so start always has at least two elements.
                    if (start[start.Length - 1].Fractal == null && start[start.Length - 2].Fractal == null)
                    {
                        SetNewPatternInStrateg(start);
                        newPat = MyStrateg.Pat.candleFromFractal;
                        // The same last-candle time means SetPattern chose the old pattern again,
                        // so scanning continues. If no prefix gives a different pattern, the loop
                        // reaches the end of Book without raising the event, and the strategy
                        // keeps the result of the last attempt.
                        if (oldPat[oldPat.Length - 1].CandleSimple.time != newPat[newPat.Length - 1].CandleSimple.time)
                        {
                            if (NewCursorPozitionEvent != null)
                            {
                                // i is the Book index of the last candle in the prefix that
                                // produced the new pattern.
                                NewCursorPozitionEvent(i);
                            }
                            break;
                        }
                    }
                    i++;
                }
            }

        }

        #endregion

        #region Методы поиска оптимальных входных данных
        /// <summary>
        /// Устанавливает настройки для автоподбора фрактала, для достижения оптимального состояния прогноза
        /// </summary>
        public void SetSettings(string _side, double _MO, double _profit, int _deal)
        {
            // These thresholds are read on each pass of AutoMinerBackTesterHome: _deal is a
            // minimum deal count, and _profit and _MO are compared according to _side.
            side = _side;
            MO = _MO;
            Profit = _profit;
            Deal = _deal;
        }
        /// <summary>
        /// Запускает поток для последовательного прохода стратегии с выбранным паттерном по истории
        /// </summary>
        public void StartNewCicleForNext()
        {
            // Runs one step-and-test on a background thread, so the caller is not blocked.
            Thread CleanThread = new Thread(GoToNextAndReserch);
            CleanThread.CurrentCulture = new CultureInfo("ru-RU", false);
            CleanThread.IsBackground = true;
            CleanThread.Start();
        }
        /// <summary>
        /// Переходит к следующему паттерну и тестирует его
        /// </summary>
        private void GoToNextAndReserch()
        {
            // With no usable pattern afterwards, nothing happens and no event is raised. The
            // history message appears only when a pattern exists but Book is missing or shorter
            // than 50.
            SetNextPatternInStrateg();
            if (MyStrateg.Pat == null || MyStrateg.Pat.GetFractal() == null)
            {
            }
            else if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return;
            }
            else
            {
                BackTesterHome();
            }
        }
        /// <summary>
        /// Запускает поток для автоматического подбора для паттерна с лучшими характеристиками
        /// </summary>
        public bool StartNewCicleForomPatternParams()
        {
            // Checked on the caller's thread before any worker starts, so the message box comes
            // from the caller.
            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return false;
            }
            // Only a call made from the AutoMode thread itself is refused; each call from another
            // thread starts a new worker.
            if (Thread.CurrentThread.Name != "AutoMode")
            {
            Thread CleanThread = new Thread(AutoMinerBackTesterHome);
            CleanThread.CurrentCulture = new CultureInfo("ru-RU", false);
            // BackTesterHome checks this name to suppress its per-test event, so the automatic run
            // raises BackTestIsOverEvent only once, at its end.
            CleanThread.Name = "AutoMode";
            CleanThread.IsBackground = true;
            CleanThread.Start();
            return true;
            }
            return false;
        }
        /// <summary>
        /// Домашняя точка для режима автома подбора
        /// </summary>
        public void AutoMinerBackTesterHome()
        {
            // IsStoped is reset here. Setting it to true from another thread ends the loop after
            // the current step and test.
            AutoMinerWork = true;
            IsStoped = false;
            while (IsStoped == false)//главный цикл автома
            {
                // The last candle of the pattern before stepping is remembered so the loop can
                // tell when no further pattern is found.
                Indikators[] oldPat = (MyStrateg.Pat == null || MyStrateg.Pat.GetFractal() == null) ? null : MyStrateg.Pat.candleFromFractal;
                GoToNextAndReserch();
                if (oldPat != null && MyStrateg.Pat != null && MyStrateg.Pat.GetFractal() != null)
                {
                    Indikators[] newPat = MyStrateg.Pat.candleFromFractal;
                    // An unchanged last-candle time means SetNextPatternInStrateg found nothing
                    // new, usually at the end of history, so the search stops.
                    if (oldPat[oldPat.Length - 1].CandleSimple.time == newPat[newPat.Length - 1].CandleSimple.time) break;
                }
                // A back-test with fewer deals than Deal is never accepted, whatever its profit.
                if (MyStrateg._Deal < Deal) continue;

                // Long stops when both profit and _Math are above their thresholds; Short stops
                // when both are below. For example, with Profit 0 and MO 0, a long result with
                // profit 12.5 and _Math 0.3 ends the loop.
                if (side == "Long")
                {
                    if (MyStrateg.profit > Profit && MyStrateg._Math > MO) break;
                    
                }
                if (side == "Short")
                {
                    if (MyStrateg.profit < Profit && MyStrateg._Math < MO) break;
                }
            }
            AutoMinerWork = false;
            if (BackTestIsOverEvent != null)
            {
                BackTestIsOverEvent.Invoke();
            }
        }
        /// <summary>
        /// Запускает поток для тестирования паттерна в режиме автоподбора коэффициентов
        /// </summary>
        public void StartNewCicleForAutomatic()
        {
            // Runs the back-test on the caller's thread. With no pattern it returns silently.
            if (MyStrateg.Pat == null || MyStrateg.Pat.GetFractal() == null)
            {
            }
            else if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return;
            }
            else
            {
                BackTesterHome();
            }
        }
        /// <summary>
        /// Запускает тестирование состояния паттерна вручную
        /// </summary>
        public bool StartNewCicleForUser()
        {
            // Missing pattern and missing history each show a message and return false. Otherwise
            // the back-test runs on an unnamed thread, so BackTesterHome raises
            // BackTestIsOverEvent from that thread.
            if (MyStrateg.Pat == null || MyStrateg.Pat.GetFractal() == null)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, его надо выбрать");
                return false;
            }

            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return false;
            }

            Thread CleanThread = new Thread(BackTesterHome);
            CleanThread.CurrentCulture = new CultureInfo("ru-RU", false);
            CleanThread.IsBackground = true;
            CleanThread.Start();
            return true;
        }
        #endregion

        #region Метод отображения сделанной работы
        /// <summary>
        /// Запускает просмотр состояния паттерна
        /// </summary>
        public void PaintThis (TextBox boxPeport, Chart chartPattern, Label StatusLaber)
        {
                // All three controls are written directly, so this must run on the thread that
                // owns them.
                StatusLaber.Text = "Fractal+Candle";
                ReloadMyChart(chartPattern);                
                boxPeport.Text = MyStrateg.shortReport;
        }
        /// <summary>
        /// Перересовывает график
        /// </summary>
        public void ReloadMyChart(Chart chartPattern)
        {
            #region - Готовим объект для рисовки, создаем серии - 
            // Returns without touching the chart when there is no pattern or its first candle has
            // a zero open price.
            if (MyStrateg.Pat == null || MyStrateg.Pat.candleFromCandle[0].CandleSimple.open == 0) { return; }

            // The series are rebuilt only when the chart does not already hold a Point series
            // "Fractal" and a Candlestick series "Candle"; otherwise they are reused.
            if (chartPattern.Series.Count == 0 ||
                chartPattern.Series.Count != 2 ||
                chartPattern.Series[0].ChartType != SeriesChartType.Point ||
                chartPattern.Series[1].ChartType != SeriesChartType.Candlestick ||
                (chartPattern.Series.Count == 2 && chartPattern.Series[0].Name != "Fractal" &&
                chartPattern.Series[1].Name != "Candle"))
            {
                chartPattern.Series.Clear();
                chartPattern.Series.Add("Fractal");
                chartPattern.Series[0].ChartType = SeriesChartType.Point;
                chartPattern.Series[0].Color = ColorKeeper.PatternCandleColor;
                // Fractal points use the secondary Y axis and candles the primary one, so each
                // gets its own range set below; both axes are hidden.
                chartPattern.Series[0].YAxisType = AxisType.Secondary;
                chartPattern.ChartAreas[0].AxisY2.Enabled = AxisEnabled.False;
                chartPattern.Series[0].BorderWidth = 30;

                chartPattern.Series.Add("Candle");
                chartPattern.Series[1].ChartType = SeriesChartType.Candlestick;
                chartPattern.Series[1].Color = ColorKeeper.PatternCandleColor;
                chartPattern.Series[1].YAxisType = AxisType.Primary;
                chartPattern.ChartAreas[0].AxisY.Enabled = AxisEnabled.False;
                chartPattern.Series[1].BorderWidth = 30;
            }

            // Points are cleared on every call so repeated redraws do not pile up.
            for (int i = 0; i < chartPattern.Series.Count; i++)
            {
                chartPattern.Series[i].Points.Clear();
            }

            #endregion

            FractalCandlePattern Pat = MyStrateg.Pat;

            // If pattern is null, the chart is left with empty series.
            if (Pat.pattern == null) { return; }
            #region - Рисовка фрактальных паттернов - 
            for (int i = 0; i < Pat.SequenceFractal.Length; i++)
            {
                // Each fractal is drawn at x = i, at the midpoint of its two values: [1] + ([0] -
                // [1]) / 2. For example, [0] = 1.2010 and [1] = 1.2000 give 1.2005.
                chartPattern.Series[0].Points.AddXY(i, Pat.SequenceFractal[i][1] + ((Pat.SequenceFractal[i][0] -
                    Pat.SequenceFractal[i][1]) / 2));
                chartPattern.Series[0].Points[i].Color = ColorKeeper.PatternCandleColor;
            }

            #endregion


            #region - Рисовка паттернов свечей - 

            Indikators[] ALLCand = Pat.candleFromCandle;
            for (int i = 0; i < Pat.candleFromCandle.Length; i++)
            {
                // Candles continue the x axis after the fractal points; with 4 fractals, candle i
                // sits at x = 4 + i. Each point carries four Y values from the candle.
                chartPattern.Series[1].Points.AddXY(Pat.SequenceFractal.Length + i, ALLCand[i].CandleSimple.low, ALLCand[i].CandleSimple.high, ALLCand[i].CandleSimple.open,
                    ALLCand[i].CandleSimple.close);
                // A candle whose open equals its close is coloured as an up candle.
                if (ALLCand[i].CandleSimple.open > ALLCand[i].CandleSimple.close)
                {
                    chartPattern.Series[1].Points[i].Color = ColorKeeper.DownCandleColor;
                    chartPattern.Series[1].Points[i].BorderWidth = 5;
                }
                else
                {
                    chartPattern.Series[1].Points[i].Color = ColorKeeper.UpCandleColor;
                    chartPattern.Series[1].Points[i].BorderWidth = 5;
                }
            }
            #endregion

            #region - Рисовка ценовых границ - 
            // The secondary range is built from the same midpoints with 0.1% padding. For example,
            // midpoints from 1.2005 to 1.2100 give a minimum of about 1.1993 and a maximum of
            // about 1.2112.
            double minPrise = double.MaxValue, maxPrise = 0;
            for (int i = 0; i < Pat.SequenceFractal.Length; i++)
            {
                if (Pat.SequenceFractal[i][1] + ((Pat.SequenceFractal[i][0] - Pat.SequenceFractal[i][1]) / 2) < minPrise)
                    minPrise = Pat.SequenceFractal[i][1] + ((Pat.SequenceFractal[i][0] - Pat.SequenceFractal[i][1]) / 2);
                if (Pat.SequenceFractal[i][1] + ((Pat.SequenceFractal[i][0] - Pat.SequenceFractal[i][1]) / 2) > maxPrise)
                    maxPrise = Pat.SequenceFractal[i][1] + ((Pat.SequenceFractal[i][0] - Pat.SequenceFractal[i][1]) / 2);
            }

            chartPattern.ChartAreas[0].AxisY2.Minimum = minPrise * 0.999;
            chartPattern.ChartAreas[0].AxisY2.Maximum = maxPrise * 1.001;
            // The candle axis range comes from the Indikators helpers over all the pattern's
            // candles, with the same 0.1% padding.
            minPrise = Indikators.GetMinForSimple(ALLCand, 0, ALLCand.Length);
            maxPrise = Indikators.GetMaxForSimple(ALLCand, 0, ALLCand.Length);
            chartPattern.ChartAreas[0].AxisY.Minimum = minPrise * 0.999;
            chartPattern.ChartAreas[0].AxisY.Maximum = maxPrise * 1.001;
            #endregion
        }
        /// <summary>
        /// Перерисовывает паттерн в главном графике
        /// </summary>
        public void ReloadPatternOnMainChart(Chart chartPattern)
        {
            // Draws only when a pattern exists.
            if (MyStrateg == null || MyStrateg.Pat == null || MyStrateg.Pat.pattern == null) { return; }

            Fractal[] Pattern = MyStrateg.Pat.pattern;
            // Returns when the pattern's last fractal lies beyond the points of the main chart's
            // first series.
            if (Pattern[Pattern.Length - 1].index >= chartPattern.Series[0].Points.Count) { return; }
            // Series names must be unique in the collection, so earlier WavePattern and
            // FractalPattern series have to be removed before this runs again.
            chartPattern.Series.Add("WavePattern");
            chartPattern.Series.FindByName("WavePattern").ChartType = SeriesChartType.Line;
            chartPattern.Series.FindByName("WavePattern").Color = ColorKeeper.PatternCandleColor;
            chartPattern.Series.FindByName("WavePattern").YAxisType = AxisType.Secondary;
            chartPattern.Series.FindByName("WavePattern").BorderWidth = 3;

            chartPattern.Series.Add("FractalPattern");
            chartPattern.Series.FindByName("FractalPattern").ChartType = SeriesChartType.Point;
            chartPattern.Series.FindByName("FractalPattern").YAxisType = AxisType.Secondary;
            chartPattern.Series.FindByName("FractalPattern").BorderWidth = 3;

            // The line runs through the fractals: down fractals at their low price, the others at
            // their high price.
            for (int i = 0; i < Pattern.Length; i++)
            {
                if (Pattern[i].IsDown == true)
                {
                    chartPattern.Series.FindByName("WavePattern").Points.AddXY(Pattern[i].index, Pattern[i].LowPrise);
                }
                else
                {
                    chartPattern.Series.FindByName("WavePattern").Points.AddXY(Pattern[i].index, Pattern[i].Hiprise);
                }
            }
            // Markers are offset away from the price by an amount that depends on its size: 0.5%
            // below 100, 0.2% below 10000, otherwise 0.02%. For example, an up fractal at 1.25
            // gets a green marker at 1.25625, and a down fractal at 50000 gets a red one at 49990.
            for (int i = 0; i < Pattern.Length; i++)
            {
                if (Pattern[i] != null)
                {
                    if (Pattern[i].IsUp)
                    {
                        if (Pattern[i].Hiprise < 100)
                            chartPattern.Series.FindByName("FractalPattern").Points.AddXY(Pattern[i].index, 
                                Pattern[i].Hiprise * 1.005);
                        else if (Pattern[i].Hiprise < 10000)
                            chartPattern.Series.FindByName("FractalPattern").Points.AddXY(Pattern[i].index, 
                                Pattern[i].Hiprise * 1.002);
                        else
                            chartPattern.Series.FindByName("FractalPattern").Points.AddXY(Pattern[i].index, 
                                Pattern[i].Hiprise * 1.0002);
                        chartPattern.Series.FindByName("FractalPattern").Points[
                            chartPattern.Series.FindByName("FractalPattern").Points.Count - 1].Color =
                            System.Drawing.Color.Green;

                    }
                }
                if (Pattern[i] != null)
                {
                    if (Pattern[i].IsDown)
                    {
                        if (Pattern[i].LowPrise < 100)
                            chartPattern.Series.FindByName("FractalPattern").Points.AddXY(Pattern[i].index,
                                Pattern[i].LowPrise * 0.995);
                        else if (Pattern[i].LowPrise < 10000)
                            chartPattern.Series.FindByName("FractalPattern").Points.AddXY(Pattern[i].index,
                                Pattern[i].LowPrise * 0.998);
                        else
                            chartPattern.Series.FindByName("FractalPattern").Points.AddXY(Pattern[i].index, 
                                Pattern[i].LowPrise * 0.9998);
                        chartPattern.Series.FindByName("FractalPattern").Points[
                            chartPattern.Series.FindByName("FractalPattern").Points.Count - 1].Color = 
                            System.Drawing.Color.Red;
                    }
                }
            }
        }
        #endregion

        #region Метод вычисления состояния паттерна
        /// <summary>
        /// Encapsulated BackTester
        /// </summary>
        private void BackTesterHome()
        {
            // The bounded search runs at most ten back-tests (the loop breaks once deep exceeds
            // 9). After each test it widens expandFractal when deals fall below minIntro and
            // narrows it when they exceed maxIntro. It stops once deals are within bounds or the
            // step table runs out.
            if (IsMinMaxIntroOn == true)// введен поиск объема
            {
                int deep = 0;
                int rezume = 0;
                double oldExpand = expandFractal;
                while (true)
                {
                    MyStrateg.BeckTest(timeOut);
                    deep++;
                    if (deep > 9) break;
                    if ((rezume == 0 || rezume == 1) && MyStrateg._Deal < minIntro)
                    {
                        // The widening step grows with the value. For example, 0.0005 with 1500
                        // deals against minIntro 2000 becomes 0.0006. At 0.1 or more the search
                        // stops.
                        if (expandFractal < 0.001) expandFractal += 0.0001;
                        else if (expandFractal < 0.01) expandFractal += 0.001;
                        else if (expandFractal < 0.1) expandFractal += 0.01;
                        else break;
                        // The pattern is rebuilt with the same anchor (the numberInArray of its
                        // last fractal candle) and the same length; only the expansion changes.
                        MyStrateg.SetPattern(MyStrateg.Book, MyStrateg.Pat.candleFromFractal[MyStrateg.Pat.candleFromFractal.Length - 1].numberInArray, MyStrateg.Pat._lenghtFractal, expandFractal, CandleCount, expandCandle);
                    }
                    else if ((rezume == 0 || rezume == 2) && MyStrateg._Deal > maxIntro)
                    {
                        // Narrowing steps: above 0.01 by 0.01, above 0.001 by 0.001, above 0.0002
                        // by 0.0001, above 0.00003 by 0.00003. At 0.00003 or less the search
                        // stops. For example, 0.0005 becomes 0.0004.
                        if (expandFractal > 0.01) expandFractal -= 0.01;
                        else if (expandFractal > 0.001) expandFractal -= 0.001;
                        else if (expandFractal > 0.0002) expandFractal -= 0.0001;
                        else if (expandFractal > 0.00003) expandFractal -= 0.00003;
                        else break;
                        MyStrateg.SetPattern(MyStrateg.Book, MyStrateg.Pat.candleFromFractal[MyStrateg.Pat.candleFromFractal.Length - 1].numberInArray, MyStrateg.Pat._lenghtFractal, expandFractal, CandleCount, expandCandle);
                    }
                    else break;
                }
                // The field returns to its setting, while the strategy keeps the pattern and
                // results from the last expansion tried.
                expandFractal = oldExpand;
            }
            else MyStrateg.BeckTest(timeOut);
            // On the AutoMode thread the event is left to AutoMinerBackTesterHome, which raises it
            // once at the end of the whole run.
            if (Thread.CurrentThread.Name != "AutoMode")
            {
                if (BackTestIsOverEvent != null)
                {
                    BackTestIsOverEvent.Invoke();
                }
            }
            
        }
        #endregion

        #region Передача отчета по работе паттерна для оптимизации
        ///<summary>Возвращает характеристики отчета, для оптимизации</summary>
        public double[] GetShortReportForSignalGenerator()
        {
            // Order is [deal count, profit, _Math]; consumers read the values by position.
            double[] Return = new double[3];
            Return[0] = MyStrateg._Deal;
            Return[1] = MyStrateg.profit;
            Return[2] = MyStrateg._Math;
            return Return;
        }
        #endregion
    }
}
