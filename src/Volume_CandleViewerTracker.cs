/*
 * Loads candle history from a text file into the strategy object, picks successive pattern windows
 * from that history, runs the strategy's backtest on them and draws the current pattern on charts.
 * Settings are kept in a nine-line text file under the Engine folder, named by the prefix, and the
 * constructor rereads it. MyStrateg holds the shared state: Book is the loaded history and
 * Pat.pattern is the current window. The search and test entry points check these first, so
 * history of at least 50 entries has to be loaded before a pattern can be chosen or tested.
 * Loading and most searches and tests run on background threads with the ru-RU culture, and
 * completion is reported through events rather than return values.
 */
using System;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Globalization;
namespace Bot
{
    /// <summary>
    /// Events are raised on whichever thread does the work, which for loading and most tests is a
    /// background thread, so subscribers that touch controls have to marshal to the UI thread.
    /// </summary>
    public class Volume_CandleViewerTracker
    {
        /// <summary>
        ///путь к данным
        /// </summary>
        public string pathToHistory;

        /// <summary>
        /// время поиска
        /// </summary>
        public int timeOut;

        /// <summary>
        /// отклонение от паттерна по объемам внутри интервала
        /// </summary>
        public double expandVolume;

        /// <summary>
        /// отклонение от паттерна по свечкам (внутри паттерна) внутри интервала
        /// </summary>
        public double expandCandle;

        /// <summary>
        /// прятать паттерн после внешних свечек wholePattern - весь паттерн, shadow -до паттерна
        /// </summary>
        public string tipeWatch;

        /// <summary>
        /// длинна поиска
        /// </summary>
        public int lenght;

        /// <summary>
        /// префикс робота
        /// </summary>
        public string prefics;

        /// <summary>
        /// нужно ли включать мин макс интервал
        /// </summary>
        private bool IsMinMaxIntroOn;

        /// <summary>
        /// минимальная граница
        /// </summary>
        public int minIntro;

        /// <summary>
        /// максимальная граница
        /// </summary>
        public int maxIntro;

        /// <summary>
        /// пользовательский интефейс
        /// </summary>
        private Volume_CandleViewerUI UI;

        /// <summary>
        /// These are the auto-mining stop criteria set by SetSettings: side picks the comparison
        /// direction, MO and Profit are thresholds for the strategy's _Math and profit, and Deal is
        /// the minimum deal count before a result is judged.
        /// </summary>
        private string side;
        private double MO;
        private double Profit;
        private int Deal;

        /// <summary>
        /// Основная логика
        /// </summary>
        public Volume_CandleViewerStrateg MyStrateg;

        /// <summary>
        /// событие когда нужно перезагрузить график
        /// </summary>
        public event Action NeadToRelaodCandleEvent;

        /// <summary>
        /// событие когда нужно стереть путь и перезалить его
        /// </summary>
        public event Action NeadToReloadPathEvent;

        /// <summary>
        /// событие когда в основной строке завершается всё
        /// </summary>
        public event Action BackTestIsOverEvent;

        /// <summary>
        /// событие когда пора перейти на следующую свечку
        /// </summary>
        public event Action<int> NewCursorPozitionEvent;

        /// <summary>
        /// возвращает строку мин макс
        /// </summary>
        /// <returns></returns>
        public string GetMaxMinString()
        {
            // Returns "min_max" when the range is on, e.g. the defaults give "2000_3000";
            // otherwise it returns the marker string, which SetMaxMinFromString reads back as off.
            string str = string.Empty;

            if (IsMinMaxIntroOn == false)
            {
                str = "Отключен";
            }
            else
            {
                str = str + minIntro + "_" + maxIntro;
            }

            return str;
        }

        /// <summary>
        /// вводит максимум и минимум по строке
        /// </summary>
        /// <param name="str">строка</param>
        public void SetMaxMinFromString(string str)
        {
            // This is the inverse of GetMaxMinString; switching off leaves minIntro and maxIntro
            // as they were, so they are still written by Save.
            if (str == "Отключен")
            {
                IsMinMaxIntroOn = false;
            }
            else
            {
                // Any other text must be two integers joined by '_', e.g. "1500_3200" gives
                // minIntro 1500 and maxIntro 3200; a missing part or a non-numeric part throws
                // here before Save, though minIntro may already hold the new first value.
                string[] mas = str.Split('_');
                minIntro = Convert.ToInt32(mas[0]);
                maxIntro = Convert.ToInt32(mas[1]);
                IsMinMaxIntroOn = true;

            }

            // Every change, switching off included, is written to the settings file at once.
            Save();

        }

        /// <summary>
        /// показать интефейс
        /// </summary>
        public void ShowUi()
        {
            // Blocks until the user closes the dialog.
            UI.ShowDialog();
            // Mono уничтожает дескриптор закрытого диалога, после чего Invoke его обработчиков
            // (трекер слота Viewer работает и дальше) падает, поэтому дескриптор создаётся заново
            IntPtr handle = UI.Handle;
        }

        /// <summary>
        /// Позволяет пользователю вбрать путь к файлу
        /// и начать его подгружать
        /// </summary>
        public void SetPathToHistory()
        {
            try
            {
                // The dialog allows several files but only FileName, the first selection, is used;
                // on cancel FileName is empty and nothing changes.
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.Filter = "файл с историческими данными(*.txt)|*.txt";
                dialog.CheckFileExists = true;
                dialog.Multiselect = true;
                dialog.ShowDialog();

                // The path is accepted only when Static.IsSaveDrasatroeApdater returns true for
                // it.
                if (dialog.FileName != "" &&
                    Static.IsSaveDrasatroeApdater(dialog.FileName) == true)
                {
                    // The path is stored and saved before the loader thread reads pathToHistory;
                    // NeadToReloadPathEvent fires right after that thread starts, and since the
                    // loader first sleeps one second, the new history is not yet in MyStrateg.Book
                    // when subscribers run.
                    pathToHistory = dialog.FileName;
                    Save();

                    LoadBookThreadSaveMethod();

                    if (NeadToReloadPathEvent != null)
                    {
                        NeadToReloadPathEvent();
                    }

                }


            }
            catch (Exception error)
            {
                // A failure in the dialog, the path check or the thread start is shown to the user
                // instead of being passed to the caller.
                MessageBox.Show(error.ToString());
            }

        }

        /// <summary>
        /// Автоматический добытчик паттернов работает
        /// </summary>
        public bool AutoMinerWork = false;

        /// <summary>
        /// автоматически завершить работу добытчика паттернов
        /// </summary>
        public bool IsStoped = false;

        /// <summary>
        /// конструктор
        /// </summary>
        /// <param name="_prefics">префикс робота</param>
        public Volume_CandleViewerTracker(string _prefics)
        {           
            // The strategy is built before the UI and the UI before Load, so the UI is constructed
            // while the fields still hold these defaults; Load then overwrites them if the
            // settings file exists.
            MyStrateg = new Volume_CandleViewerStrateg(_prefics);
            prefics = _prefics;
            timeOut = 1;     
            expandVolume = 0.0005;      
            lenght = 4;
            IsMinMaxIntroOn = false;
            maxIntro = 3000;
            minIntro = 2000;
            expandCandle = 0.0005;
            tipeWatch = "shadow";


            UI = new Volume_CandleViewerUI(this);
            Load();         
            
        }

        /// <summary>
        /// Загрузка
        /// </summary>
        public void Load()
        {
            // Reads the nine lines in exactly the order Save writes them; timeOut and lenght go
            // through ToInt16, so values outside the short range fail, and on any failure the
            // fields read before it keep the file values, the rest keep their defaults, and the
            // history load is not started.
            if (File.Exists(@"Engine\" + prefics + "PatternVolumeCandleSettings.wsxt") == true)
            {
                try
                {
                    using (StreamReader reader =
                          new StreamReader(@"Engine\" + prefics + "PatternVolumeCandleSettings.wsxt"))
                    {
                        pathToHistory = reader.ReadLine();
                        timeOut = Convert.ToInt16(reader.ReadLine());
                        // The double is parsed with the current thread culture, so the file reads
                        // back correctly only when Save ran under a culture with the same decimal
                        // separator.
                        expandVolume = Convert.ToDouble(reader.ReadLine());
                        lenght = Convert.ToInt16(reader.ReadLine());
                        IsMinMaxIntroOn = Convert.ToBoolean(reader.ReadLine());
                        maxIntro = Convert.ToInt32(reader.ReadLine());
                        minIntro = Convert.ToInt32(reader.ReadLine());
                        tipeWatch = reader.ReadLine();
                        expandCandle = Convert.ToDouble(reader.ReadLine());

                        // Once the path is known, history loading starts on its own thread and
                        // Load returns without waiting for it.
                        LoadBookThreadSaveMethod();
                        reader.Close();
                    }
                }
                catch (Exception error)
                {
                    SysLog.SetMessage(System.DateTime.Now.ToString()
                                     + "*Sys* Поток"
                                     + System.Threading.Thread.CurrentThread.ManagedThreadId +
                                     " Генератор Паттернов загрузка Ошибка");
                    SysLog.SetMessage(System.DateTime.Now.ToString() + "*Fail*" + error.ToString());
                }
            }
        }

        /// <summary>
        /// сохранение
        /// </summary>
        public void Save()
        {
            // StreamWriter replaces the whole file, and this line order is the format Load depends
            // on, so a new setting must go at the same position in both methods.
            try
            {
                using (StreamWriter writer =
                    new StreamWriter(@"Engine\" + prefics + "PatternVolumeCandleSettings.wsxt"))
                {
                    writer.WriteLine(pathToHistory);
                    writer.WriteLine(timeOut.ToString());
                    writer.WriteLine(expandVolume.ToString());
                    writer.WriteLine(lenght.ToString());
                    writer.WriteLine(IsMinMaxIntroOn.ToString());
                    writer.WriteLine(maxIntro.ToString());
                    writer.WriteLine(minIntro.ToString());
                    writer.WriteLine(tipeWatch);
                    writer.WriteLine(expandCandle.ToString());
                    writer.Close();
                }
            }
            catch (Exception error)
            {
                SysLog.SetMessage(System.DateTime.Now.ToString()
                                  + "*Sys* Поток"
                                  + System.Threading.Thread.CurrentThread.ManagedThreadId +
                                  " Генератор Сигналов сохранение Ошибка");
                SysLog.SetMessage(System.DateTime.Now.ToString() + "*Fail*" + error.ToString());
            }
        }

        /// <summary>
        /// удаление
        /// </summary>
        public void Delete()
        {
            // Only the settings file is removed; the fields in memory keep their values, and a
            // later Save creates the file again.
            try
            {
                if (File.Exists(@"Engine\" + prefics + "PatternVolumeCandleSettings.wsxt") == true)
                {
                    File.Delete(@"Engine\" + prefics + "PatternVolumeCandleSettings.wsxt");
                }
            }
            catch (Exception error)
            {
                SysLog.SetMessage(error.ToString());
                return;
            }
        }

        /// <summary>
        /// выбирает следующий паттерн и вводит его в стратега
        /// </summary>        
        public void SetNextPatternInStrateg()
        {
            // Requires at least 50 history entries; below that nothing changes.
            Indikators[] book = MyStrateg.Book;

            if (book == null || book.Length < 50)
            {
                return;
            }

            // With no pattern yet, the first window is the first 50 entries, which gives the
            // strategy end position 49.
            if (MyStrateg.Pat.pattern == null)
            {
                Indikators[] newData = new Indikators[50];
                for (int i = 0; i < newData.Length; i++)
                {
                    newData[i] = book[i];
                }


                SetNewPatternInStrateg(newData);
            }
            else
            {
                // Otherwise the history prefix grows one entry at a time, starting just after the
                // old pattern's last entry, until the pattern the strategy builds ends on a
                // different candle time. For example, if the old pattern ends at numberInArray 49,
                // index starts at 50, newData holds book[0..50] and end position 50 is tried; if
                // the last time still matches, index 51 is tried, and so on.
                Indikators[] oldData = MyStrateg.Pat.pattern;
                Indikators[] newData;
                for (int index = oldData[oldData.Length - 1].numberInArray + 1; index < book.Length; index++)
                {
                    newData = new Indikators[index + 1];


                    for (int i = 0; i < newData.Length; i++)
                    {
                        newData[i] = book[i];
                    }

                    SetNewPatternInStrateg(newData);

                    Indikators[] newPattern = MyStrateg.Pat.pattern;

                    // A changed last time means a new pattern was accepted: NewCursorPozitionEvent
                    // reports the history index that produced it and the search stops. If the end
                    // of the book is reached without a change, the pattern stays as it was, which
                    // AutoMinerBackTesterHome treats as the end of the history.
                    if (oldData[oldData.Length - 1].CandleSimple.time != newPattern[newPattern.Length - 1].CandleSimple.time)
                    {
                        if (NewCursorPozitionEvent != null)
                        {
                            NewCursorPozitionEvent(index);
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// начать новый цикл поиска для пера паттернов
        /// </summary>
        public void StartNewCicleForNext()
        {

            // Returns at once; the step and the test run on an unnamed background thread, so
            // BackTesterHome raises BackTestIsOverEvent when it is done.
            Thread thread = new Thread(GoToNextAndReserch);
            thread.CurrentCulture = new CultureInfo("ru-RU", false);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// перейти на следующую свечку и обречитать основную линию
        /// </summary>
        private void GoToNextAndReserch()
        {
            SetNextPatternInStrateg();

            // A null pattern here means no window could be set, so nothing is tested.
            if (MyStrateg.Pat.pattern == null)
            {
                return;
            }

            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return;
            }

            // The test runs on the current thread, so on the AutoMode thread the loop waits for it
            // before reading the results.
            BackTesterHome();

        }

        /// <summary>
        /// задать настройки торгового оборота при полном проходе
        /// </summary>
        /// <param name="_side">строна Long- позытив, Short - негатив</param>
        /// <param name="_MO">мат ожидание -  позытив, неготив</param>
        /// <param name="_profit">профит профита</param>
        /// <param name="_deal">минимальное количество сделок</param>
        public void SetSettings(string _side, double _MO, double _profit, int _deal)
        {
            // Only AutoMinerBackTesterHome reads these values, so they must be set before auto
            // mining starts; if side is neither "Long" nor "Short", no result ends the loop.
            side = _side;
            MO = _MO;
            Profit = _profit;
            Deal = _deal;

        }

        /// <summary>
        /// начать новый цикл поиска для пера паттернов с автоматическим пробегом по паттернам
        /// пока не будет найден профит
        /// </summary>
        public bool StartNewCicleForomPatternParams()
        {

            if (MyStrateg.Book == null || MyStrateg.Book.Length < 50)
            {
                MessageBox.Show("Прежде чем начать изучение паттерна, надо подгрузить историю");
                return false;
            }

            // BackTesterHome checks this thread name to hold back its completion event, so the
            // event fires once, when the whole loop ends; a call from a thread already named
            // AutoMode starts nothing and returns false.
            if (Thread.CurrentThread.Name != "AutoMode")
            {
                Thread thread = new Thread(AutoMinerBackTesterHome);
                thread.CurrentCulture = new CultureInfo("ru-RU", false);
                thread.Name = "AutoMode";
                thread.IsBackground = true;
                thread.Start();

                return true;
            }

            return false;


        }

        /// <summary>
        /// задача домашний тестер который будет проверять все паттерны один за другим
        /// </summary>
        public void AutoMinerBackTesterHome()
        {
            // IsStoped is cleared here, so a stop request made before this line is lost; setting
            // it during the run ends the loop after the current pass.
            AutoMinerWork = true;
            IsStoped = false;
            while (IsStoped == false)
            {
                // Each pass steps to the next pattern and backtests it, then compares the last
                // candle times of the pattern before and after the step.
                Indikators[] lastPattern = MyStrateg.Pat.pattern;

                GoToNextAndReserch();

                Indikators[] nextPattern = MyStrateg.Pat.pattern;

                // история закончилась, следующего паттерна нет
                if (lastPattern != null && nextPattern != null &&
                    lastPattern[lastPattern.Length - 1].CandleSimple.time ==
                    nextPattern[nextPattern.Length - 1].CandleSimple.time)
                {
                    break;
                }

                // Results with fewer deals than Deal are skipped without checking profit.
                if (MyStrateg._Deal < Deal)
                {
                    continue;
                }


                // Example for Long with Profit 100 and MO 0.5: a pattern with at least Deal deals,
                // profit 120 and _Math 0.6 ends the search and stays in the strategy; Short uses
                // the opposite comparisons, and both are strict.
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
            // The flag is cleared and the event raised however the loop ends: by a stop request,
            // the end of history or a match.
            AutoMinerWork = false;
            if (BackTestIsOverEvent != null)
            {
                BackTestIsOverEvent();
            }

        }

        /// <summary>
        /// Выдернуть историю на свечках в отдельном потоке и сохранить
        /// </summary>
        private void LoadBookThreadSaveMethod()
        {
            Thread thread = new Thread(LoadBook);
            thread.CurrentCulture = new CultureInfo("ru-RU", false);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// подгрузить историю
        /// </summary>
        public void LoadBook()
        {
            try
            {
                // Waits one second before reading the path, then returns silently if no path is
                // set.
                Thread.Sleep(1000);
                if (pathToHistory == null || pathToHistory == "")
                {
                    return;
                }

                Indikators[] mas = null;
                #region получаем длинну массива исторических данных

                // The first pass only counts lines accepted by Static.IsCandleDrasatroe, so the
                // array can be sized exactly; the second pass applies the same test to fill it.
                int lenght = 0;
                using (StreamReader read = new StreamReader(pathToHistory))
                {
                    while (read.EndOfStream != true)
                    {
                        if (Static.IsCandleDrasatroe(read.ReadLine()))
                        {
                            lenght++;
                        }
                    }
                    read.Close();
                }


                #endregion


                #region загружаем историю

                int index2 = 0;

                Candle candle = new Candle();

                mas = new Indikators[lenght];
                using (StreamReader read = new StreamReader(pathToHistory))
                {
                    while (read.EndOfStream != true)
                    {
                        string line = read.ReadLine();
                        if (Static.IsCandleDrasatroe(line) == false)
                        {
                            continue;
                        }
                        // Each accepted line becomes a new Candle, wrapped with its position among
                        // accepted lines starting at 0; rejected lines do not advance index2.
                        candle = new Candle();
                        candle.SetCandleFromString(line);
                        mas[index2] = new Indikators(candle, index2);
                        index2++;

                    }
                    read.Close();

                }


                #endregion

                // The strategy receives the array only after it is fully filled.
                MyStrateg.Book = mas;

                // Raised on the loader thread.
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

        /// <summary>
        /// задать новый паттерн в стратеге        
        /// </summary>
        /// <param name="newData">новый паттерн - он уже должен содержать нужные длинны</param>
        public void SetNewPatternInStrateg(Indikators[] newData)
        {
            // Arrays shorter than the search length lenght are ignored; the last element's index
            // goes to the strategy as the pattern's end position, along with the current widths
            // and tipeWatch.
            if (newData == null || newData.Length < lenght)
            {
                return;
            }

            MyStrateg.SetPattern(newData, newData.Length - 1, lenght, expandVolume, expandCandle,
                                 tipeWatch);
        }

        /// <summary>
        /// начать новый цикл поиска для пера стратегии, 
        /// по параметрам которые уже заборонены
        /// </summary>
        public void StartNewCicleForAutomatic()
        {
            // Runs on the caller's thread and returns silently when there is no pattern;
            // BackTestIsOverEvent is raised unless the caller is the AutoMode thread.
            if (MyStrateg.Pat.pattern == null|| MyStrateg.Pat.pattern == null)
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
        /// начинает новый цикл поиска для пера стратегии
        /// </summary>
        public bool StartNewCicleForUser()
        {
            // Unlike the automatic variant, a missing pattern or missing history is reported to
            // the user and false is returned; true only means the test has started, and
            // BackTestIsOverEvent signals its end.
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


            Thread thread = new Thread(BackTesterHome);
            thread.CurrentCulture = new CultureInfo("ru-RU", false);
            thread.IsBackground = true;
            thread.Start();

            return true;

        }
       

        /// <summary>
        /// отрисовать паттерн и отчёт по нему
        /// </summary>
        public void PaintThis(TextBox boxPeport, Chart chartPattern, Label StatusLaber)
        {
            // Touches WinForms controls, so it has to run on the thread that owns them.
            StatusLaber.Text = "Volume + Candle";
            ReloadMyChart(chartPattern);
            boxPeport.Text = MyStrateg.shortReport;
        }

        /// <summary>
        /// перезагрузить график паттернов
        /// </summary>        
        public void ReloadMyChart(Chart chartPattern)
        {
            Indikators[] patternWork = MyStrateg.Pat.pattern;

            if (patternWork == null)
            {
                return;
            }

            #region если графика нету, создаем её
            // The two areas and two series are rebuilt whenever the chart does not already match
            // the layout built here; after a rebuild Series[0] holds candles and Series[1] holds
            // volume, which the index-based code below relies on.
            if (chartPattern.Series.Count == 0 ||
                chartPattern.ChartAreas.Count == 1 ||
                chartPattern.ChartAreas[0].Name != "Candle" ||
                chartPattern.ChartAreas[1].Name != "Volume" ||
                chartPattern.Series.Count < 2
                )
            {

                chartPattern.ChartAreas.Clear();
                chartPattern.ChartAreas.Add("Candle");
                chartPattern.ChartAreas.Add("Volume");


                chartPattern.Series.Clear();
                chartPattern.Series.Add("Candle");
                chartPattern.Series["Candle"].ChartType = SeriesChartType.Candlestick;
                chartPattern.Series["Candle"].Color = ColorKeeper.PatternCandleColor;
                chartPattern.Series["Candle"].YAxisType = AxisType.Secondary;
                chartPattern.ChartAreas["Candle"].AxisY2.Enabled = AxisEnabled.False;
                chartPattern.ChartAreas["Candle"].AxisX.Enabled = AxisEnabled.False;


                chartPattern.Series.Add("Volume");
                chartPattern.Series["Volume"].ChartType = SeriesChartType.Column;
                chartPattern.Series["Volume"].Color = ColorKeeper.PatternCandleColor;
                chartPattern.Series["Volume"].YAxisType = AxisType.Secondary;
                // The volume columns go in their own area, aligned with the candle area so both
                // use the same X positions.
                chartPattern.Series["Volume"].ChartArea = chartPattern.ChartAreas["Volume"].Name;
                chartPattern.ChartAreas["Volume"].AlignWithChartArea = chartPattern.ChartAreas["Candle"].Name;
                chartPattern.ChartAreas["Volume"].AxisY2.Enabled = AxisEnabled.False;
                chartPattern.ChartAreas["Volume"].AxisX.Enabled = AxisEnabled.False;

                //задаем цвет
                for (int i = 0; i < chartPattern.ChartAreas.Count; i++)
                {
                    chartPattern.ChartAreas[i].BackColor = ColorKeeper.BackColor;
                    chartPattern.ChartAreas[i].BackSecondaryColor = ColorKeeper.BackColor;
                }
            }
            #endregion

            // Points are cleared on each call so that Points[i] below matches patternWork[i].
            chartPattern.Series[0].Points.Clear();
            chartPattern.Series[1].Points.Clear();

            for (int i = 0; i < patternWork.Length; i++)
            {
                chartPattern.Series[1].Points.AddY(patternWork[i].CandleSimple.volume);
            }

            // The volume axis top is the largest volume plus 0.01 percent, e.g. volumes 100, 250
            // and 180 give 250.025.
            double maxVal = double.MinValue;
            for (int i = 0; i < patternWork.Length; i++)
            {
                if (patternWork[i].CandleSimple.volume > maxVal)
                {
                    maxVal = patternWork[i].CandleSimple.volume;
                }
            }
            chartPattern.ChartAreas["Volume"].AxisY2.Maximum = maxVal * 1.0001;

            for (int i = 0; i < patternWork.Length; i++)
            {
                chartPattern.Series[0].Points.AddXY(i, new object[]
                                                                  {
                                                                      patternWork[i].CandleSimple.low,
                                                                      patternWork[i].CandleSimple.high,
                                                                      patternWork[i].CandleSimple.open,
                                                                      patternWork[i].CandleSimple.close
                                                                  });

                // A candle with equal open and close is colored as up.
                if (patternWork[i].CandleSimple.open > patternWork[i].CandleSimple.close)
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


            //задаем макисмальное склонение по оси Y
            double max = double.MinValue;
            // The candle axis spans the lowest low to the highest high, padded by 0.01 percent,
            // e.g. low 99.5 and high 101 give 99.49005 and 101.0101.
            double min = double.MaxValue;
            for (int i = 0; i < patternWork.Length; i++)
            {
                if (patternWork[i].CandleSimple.high > max)
                {
                    max = patternWork[i].CandleSimple.high;
                }

                if (patternWork[i].CandleSimple.low < min)
                {
                    min = patternWork[i].CandleSimple.low;
                }
            }

            chartPattern.ChartAreas["Candle"].AxisY2.Minimum = min * 0.9999;
            chartPattern.ChartAreas["Candle"].AxisY2.Maximum = max * 1.0001;
        }

        /// <summary>
        /// перезагрузить график на главном графике
        /// </summary>
        public void ReloadPatternOnMainChart(Chart chartPattern)
        {
            // Overlays the current pattern on the main history chart.
            if (MyStrateg == null || MyStrateg.Pat.pattern == null)
            {
                return;
            }

            Indikators[] patternWork = MyStrateg.Pat.pattern;

            //граница, если по таймингу данные вдруг не успели добавиться в основный
            //график
            if (patternWork[patternWork.Length - 1].numberInArray >=
                chartPattern.Series[0].Points.Count)
            {
                return;
            }

            #region готовим параметры графика
            // Series.Add rejects a name already in the collection, so any earlier CandlePattern
            // series must be removed before this runs again.
            chartPattern.Series.Add("CandlePattern");
            chartPattern.Series.FindByName("CandlePattern").ChartType = SeriesChartType.Candlestick;
            chartPattern.Series.FindByName("CandlePattern").Color = ColorKeeper.PatternCandleColor;
            chartPattern.Series.FindByName("CandlePattern").YAxisType = AxisType.Secondary;
            #endregion


            for (int i = 0; i < patternWork.Length; i++)
            {
                // Each pattern candle is placed at its numberInArray as X, the same index the
                // guard above compares with the main series point count.
                chartPattern.Series.FindByName("CandlePattern").Points.AddXY(patternWork[i].numberInArray,
                                                      new object[]
                                                          {
                                                              patternWork[i].CandleSimple.low,
                                                              patternWork[i].CandleSimple.high,
                                                              patternWork[i].CandleSimple.open,
                                                              patternWork[i].CandleSimple.close
                                                          });
            }
        }

        /// <summary>
        /// внутренний метод для прогона тестов
        /// </summary>
        private void BackTesterHome()
        {
            //имитация ручного тестирования пола выделенному паттерну 
            //с переборам вручную позиций обхода
            if (IsMinMaxIntroOn == true)
            {
                // With the min-max range on, up to ten backtests run, and expandVolume is retuned
                // between them to move the deal count into minIntro..maxIntro.
                int index = 0;
                int type = 0;
                double firstExpand = expandVolume;
                while (true)
                {
                    MyStrateg.BeckTest(timeOut);
                    index++;
                    // The counter is checked after each test, so at most ten tests run, and the
                    // tenth result is kept without another rebuild.
                    if (index > 9)
                    {
                        break;
                    }

                    //первая попытка поиска максимально широкого а потом максимально узкого
                    if ((type == 0 || type == 1) && MyStrateg._Deal < minIntro)
                    {
                        // Too few deals widens the volume tolerance: by 0.0001 below 0.001, by
                        // 0.001 below 0.01, and tuning stops at 0.01 or more; e.g. 0.0005 with
                        // 1500 deals and minIntro 2000 becomes 0.0006, and the pattern is rebuilt
                        // before the next test.
                        if (expandVolume < 0.001)
                        {
                            expandVolume = expandVolume + 0.0001;
                        }
                        else if (expandVolume < 0.01)
                        {
                            expandVolume = expandVolume + 0.001;
                        }
                        else
                        {
                            break;
                        }

                        // The pattern is rebuilt with its own stored length Pat._lenght and end
                        // position, so only the width changes.
                        MyStrateg.SetPattern(MyStrateg.Pat.pattern,
                                            MyStrateg.Pat.pattern.Length - 1,
                                            MyStrateg.Pat._lenght,
                                            expandVolume,
                                            expandCandle,
                                            tipeWatch);
                    }
                    else if ((type == 0 || type == 2) && MyStrateg._Deal > maxIntro)
                    {
                        // Too many deals narrows it: by 0.001 above 0.001, by 0.0001 above 0.0002,
                        // by 0.00003 above 0.00003, otherwise tuning stops; e.g. 0.0005 with 3500
                        // deals and maxIntro 3000 becomes 0.0004.
                        if (expandVolume > 0.001)
                        {
                            expandVolume = expandVolume - 0.001;
                        }
                        else if (expandVolume > 0.0002)
                        {
                            expandVolume = expandVolume - 0.0001;
                        }
                        else if (expandVolume > 0.00003)
                        {
                            expandVolume = expandVolume - 0.00003;
                        }
                        else
                        {
                            break;
                        }

                        MyStrateg.SetPattern(MyStrateg.Pat.pattern,
                                            MyStrateg.Pat.pattern.Length - 1,
                                            MyStrateg.Pat._lenght,
                                            expandVolume,
                                            expandCandle,
                                            tipeWatch);
                    }
                    else
                    {
                        // A deal count inside the range ends the tuning.
                        break;
                    }


                }

                // The field goes back to the user's value, but the strategy keeps the pattern
                // built with the last tuned width, so its results match the last test.
                expandVolume = firstExpand;
            }
            else
            {
                // Without the range, a single backtest runs.
                MyStrateg.BeckTest(timeOut);
            }

            // On the AutoMode thread the event is left to AutoMinerBackTesterHome.
            if (Thread.CurrentThread.Name != "AutoMode")
            {
                if (BackTestIsOverEvent != null)
                {
                    BackTestIsOverEvent();
                }
            }
        }

        /// <summary>
        /// возвращает данные для сигнал генератора  
        /// </summary>
        /// <returns></returns>
        public double[] GetShortReportForSignalGenerator()
        {
            // Fixed order that consumers index by: deal count, profit, then _Math.
            double[] array = new double[3];
            array[0] = MyStrateg._Deal;
            array[1] = MyStrateg.profit;
            array[2] = MyStrateg._Math;

            return array;
        }

    }
}
