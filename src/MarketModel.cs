/*
 * Keeps one trading model's candle history, settings and order routing. Settings are read from
 * Engine\<prefix>Settings.wsxt, and _whereGetData decides which connector feeds history into
 * NewHistoryReadyEvent. There the data may be stacked by volume or by day, parked in
 * MabyNewHistory, and committed to History on a separate thread by NewHistorySaveMethod. That
 * thread waits for PattMaster to finish a cycle and lets SignalGen mark signals before raising
 * newCandleReadyEvent. In tester mode a Worker thread feeds the same signal path one candle at a
 * time from a file, with pause and single-step driven by two wait handles. Four clearing windows,
 * moved to today's date on every check, hold back live updates, and order results come back as
 * events raised on new background threads.
 */
using System;
using System.Text;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.ExceptionServices;

namespace Bot
{
    /// <summary>
    /// Основной код соединения с адаптерами и рынком. Инициализирует\соединяет загружает\сохраняет и грузит историю
    /// </summary>
    public class MarketModel
    {
        #region Поля
        /// <summary>
        /// Поток цепляющий историю
        /// </summary>
        public Thread Worker;
        /// <summary>
        /// Адаптер сомарт
        /// </summary>
        public SmartComConnector ITConnector;
        /// <summary>
        /// Адаптер Drasatro
        /// </summary>
        public DrasatroConnector CogConnector;
        /// <summary>
        /// Префикс для всех файлов используемых Master
        /// </summary>
        private string prefics;
        /// <summary>
        /// Последняя цена Bid
        /// </summary>
        public double lastBid;
        /// <summary>
        /// Последняя цена Ask
        /// </summary>
        public double lastAsk;
        /// <summary>
        /// Последняя завершенная свеча
        /// </summary>
        public DateTime lastTime;
        /// <summary>
        /// Путь к данным, для загрузки исторического диапазона
        /// </summary>
        private string pathToCandle;
        /// <summary>
        /// Источник получения обновлений
        /// 1 - адаптер Drasatro
        /// 2 - адаптер SmartCom
        /// 3 - Quik
        /// </summary>
        public int _whereGetData;
        /// <summary>
        /// Объём стекиваемых свечей
        /// </summary>
        public string stickVolume;
        /// <summary>
        /// Время окончания торгов (старт клиринга)
        /// </summary>
        public DateTime kliring1Start;
        /// <summary>
        /// Время окончания торгов (старт клиринга)
        /// </summary>
        public DateTime kliring2Start;
        /// <summary>
        /// Время окончания торгов (старт клиринга)
        /// </summary>
        public DateTime kliring3Start;
        /// <summary>
        /// Время окончания торгов (старт клиринга)
        /// </summary>
        public DateTime kliring4Start;
        /// <summary>
        /// Время старта торгов (конец клиринга)
        /// </summary>
        public DateTime kliring1End;
        /// <summary>
        /// Время старта торгов (конец клиринга)
        /// </summary>
        public DateTime kliring2End;
        /// <summary>
        /// Время старта торгов (конец клиринга)
        /// </summary>
        public DateTime kliring3End;
        /// <summary>
        /// Время старта торгов (конец клиринга)
        /// </summary>
        public DateTime kliring4End;
        /// <summary>
        /// Учитывать клиринг
        /// </summary>
        public bool kliring1Work;
        /// <summary>
        /// Учитывать клиринг
        /// </summary>
        public bool kliring2Work;
        /// <summary>
        /// Учитывать клиринг
        /// </summary>
        public bool kliring3Work;
        /// <summary>
        /// Учитывать клиринг
        /// </summary>
        public bool kliring4Work;
        /// <summary>
        /// буфер истории
        /// </summary>
        private Indikators[] MabyNewHistory;
        /// <summary>
        /// История
        /// </summary>
        public Indikators[] History;
        /// <summary>
        /// Змяка доступа к объекту History
        /// </summary>
        public object lockerHistory = new object();
        /// <summary>
        /// PatternsMaster Мастер паттернов торгового робота
        /// </summary>
        public PatternsMaster PattMaster;
        /// <summary>
        /// SignalGenerator Генератор сигналов торго во робота
        /// </summary>
        public SignalGenerator SignalGen;
        /// <summary>
        /// Печатать время конца загружаемых свечей для когнитума
        /// </summary>
        public bool ShowTimeEndCandle = false;
        /// <summary>
        /// Модель в работе
        /// </summary>
        public bool IsWork = true;
        /// <summary>
        /// Период свеч
        /// </summary>
        private TimeSpan CandlePeriod;

        #region События
        /// <summary>
        /// Отдаётся при загрузке пути к данным с свечой
        /// </summary>
        public event Action PathToFileReadyEvent;
        /// <summary>
        /// Сигнал о появление Обнавлений или новой истории
        /// true - Конец торгового дня
        /// false - Обновление
        /// </summary>
        public event Action<bool> newCandleReadyEvent;
        /// <summary>
        /// Сработает при успешной первичной загрузке истории
        /// </summary>
        public event Action HistoryLoadEvent;
        /// <summary>
        /// Сработает при появление новой цены
        /// </summary>
        public event Action LastPriseChangeEvent;
        /// <summary>
        /// Сообщает о количестве свеч при загрузке
        /// </summary>
        public event Action<int> LenghtHistoryReadyEvent;
        /// <summary>
        /// Произошло пересоединение
        /// </summary>
        public event Action ReConnectEvent;

        /// <summary>
        /// Результат Торговой транзакции. Отправка ордера успешна.
        /// </summary>
        public event Action NewOrderSuccesGoToServer;
        /// <summary>
        /// Результат Торговой транзакции. Ордер отменен.
        /// </summary>
        public event Action NewOrderCanselGoToServer;
        #endregion

        #region Блокировка Тестера
        /// <summary>
        /// Змяка доступа к потоку тестера
        /// </summary>
        private object lockerNewHistory = new object();

        /// <summary>
        /// Guards MabyNewHistory. Wherever both locks are taken, lockerHistory comes first and this
        /// one second, so NewHistoryReadyEvent and NewHistorySaveMethod cannot each hold one lock
        /// while waiting for the other.
        /// </summary>
        private object MabyNewHistoryLocker = new object();

        /// <summary>
        /// Блокировка потока тестера
        /// </summary>
        private EventWaitHandle StopWorker = new EventWaitHandle(true, EventResetMode.ManualReset);
        /// <summary>
        /// Ввключение пошаговый режим
        /// </summary>
        private EventWaitHandle StopOne = new EventWaitHandle(true, EventResetMode.AutoReset);
        /// <summary>
        /// Включен пошаговый режим
        /// </summary>
        private bool PlayOnebool = false;
        #endregion

        #endregion

        #region Инициализаторы на старте
        /// <summary>
        /// _MasterName becomes prefics, which names the settings file and is passed to
        /// PatternsMaster, both connectors and SignalGenerator. The value "Tester" skips creating
        /// the connectors, so they stay null for a tester model.
        /// </summary>
        public MarketModel(string _MasterName)
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов создание начато " + _MasterName);
            // Any exception is logged and swallowed, so the caller always gets an object, but
            // members assigned after the failing step keep their default values.
            try
            {
                //Создание мастера
                PattMaster = new PatternsMaster(_MasterName);

                Thread.Sleep(1000);

                // Defaults before Load: "0" means no stacking, and every clearing window is
                // disabled at DateTime.MinValue. Any key in the settings file overwrites these.
                stickVolume = "0";
                prefics = _MasterName;

                kliring1Start = DateTime.MinValue;
                kliring2Start = DateTime.MinValue;
                kliring3Start = DateTime.MinValue;
                kliring4Start = DateTime.MinValue;
                kliring1End = DateTime.MinValue;
                kliring2End = DateTime.MinValue;
                kliring3End = DateTime.MinValue;
                kliring4End = DateTime.MinValue;
                kliring1Work = false;
                kliring2Work = false;
                kliring3Work = false;
                kliring4Work = false;
                
                IsWork = true;

                #region Инициализация адаптеров и загрузка беком
               
                // Load runs before the connectors are built, so the loaded source, path and
                // clearing times are already on this object when each connector receives it.
                Load();
             
                if (prefics != "Tester")
                {
                    CogConnector = new DrasatroConnector(prefics, this);
                    ITConnector = new SmartComConnector(prefics, this);                    
                }
                
                // NewHistoryReadyEvent is attached only in ReConnect, and the tester worker starts
                // only in LoadFromTesterOrMarketModel, so after a successful construction
                // SignalGen exists before either path reaches SetSignalInHistory.
                SignalGen = new SignalGenerator(prefics);
                
                #endregion
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов создание Ошибка");
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
            }
        }
        /// <summary>
        /// Загрузка Настроек
        /// </summary>
        private void Load()
        {
            // The file is a sequence of key lines, each followed by its value lines. Keys may come
            // in any order, and a repeated key keeps its last value. A line matching no key is
            // passed over. A missing file leaves the constructor's defaults in place.
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов загрузка начата " + prefics);
            if (File.Exists(@"Engine\" + prefics + "Settings.wsxt"))
            {
                try
                {
                    // Conversions use the current culture, matching what Save writes on the same
                    // machine. A parse error ends reading and is logged, and the fields already
                    // read keep their new values.
                    using (StreamReader sr = new StreamReader(@"Engine\" + prefics + "Settings.wsxt"))
                    {
                        while (!sr.EndOfStream)
                        {
                            string MetodName = sr.ReadLine();
                            // Load runs inside the constructor, so no handler can be attached yet.
                            // The announcing thread waits one second, which lets code that
                            // subscribes right after construction still receive
                            // PathToFileReadyEvent.
                            if (MetodName == "PathToFile")
                            {
                                pathToCandle = sr.ReadLine();
                                Thread t = new Thread(PathReadySender);
                                // ru-RU with useUserOverride false fixes this thread's number and
                                // date formatting to that culture's standard settings, whatever
                                // the machine's regional options are. The other helper threads
                                // below use the same setting.
                                t.CurrentCulture = new CultureInfo("ru-RU", false);
                                t.IsBackground = true;
                                t.Start();
                            }
                            if (MetodName == "stickVolume")
                            {
                                stickVolume = sr.ReadLine();
                            }
                            // The kliring block is exactly twelve lines in a fixed order: four
                            // start times, four end times, then four enabled flags, the same order
                            // Save writes.
                            if (MetodName == "kliring")
                            {
                                kliring1Start = Convert.ToDateTime(sr.ReadLine());
                                kliring2Start = Convert.ToDateTime(sr.ReadLine());
                                kliring3Start = Convert.ToDateTime(sr.ReadLine());
                                kliring4Start = Convert.ToDateTime(sr.ReadLine());

                                kliring1End = Convert.ToDateTime(sr.ReadLine());
                                kliring2End = Convert.ToDateTime(sr.ReadLine());
                                kliring3End = Convert.ToDateTime(sr.ReadLine());
                                kliring4End = Convert.ToDateTime(sr.ReadLine());

                                kliring1Work = Convert.ToBoolean(sr.ReadLine());
                                kliring2Work = Convert.ToBoolean(sr.ReadLine());
                                kliring3Work = Convert.ToBoolean(sr.ReadLine());
                                kliring4Work = Convert.ToBoolean(sr.ReadLine());
                            }
                            if (MetodName == "IsWork")
                            {
                                IsWork = Convert.ToBoolean(sr.ReadLine());
                            }
                            if (MetodName == "Connect")
                            {
                                // Selects the source: 1 DrasatroConnector, 2 SmartComConnector, 3
                                // neither connector. ReConnect and SendTransaction branch on this
                                // value.
                                _whereGetData = Convert.ToInt32(sr.ReadLine());
                            }
                        }
                        sr.Close();
                    }


                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов загрузка завершена" + prefics);
                }
                catch (Exception ex)
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов загрузка Ошибка");
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
                }

            }
            else
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов загрузка не возможна. Нет файла " + prefics);
            }
        }
        /// <summary>
        /// Сохранение настроек
        /// </summary>
        public void Save()
        {
            // Rewrites the whole file in the layout Load reads. The path is written only when one
            // is set, so Load never restores an empty path or announces one. StreamWriter
            // truncates the existing file first.
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов сохранение начата " + prefics);
            try
            {
                using (StreamWriter sw = new StreamWriter(@"Engine\" + prefics + "Settings.wsxt"))
                {
                    if (pathToCandle != null && pathToCandle != "")
                    {
                        sw.WriteLine("PathToFile");
                        sw.WriteLine(pathToCandle);
                    }
                    sw.WriteLine("stickVolume");
                    sw.WriteLine(stickVolume);
                    sw.WriteLine("kliring");
                    // DateTime.ToString uses the current culture's general format, which has no
                    // milliseconds, and Convert.ToDateTime parses it back in Load.
                    sw.WriteLine(kliring1Start.ToString());
                    sw.WriteLine(kliring2Start.ToString());
                    sw.WriteLine(kliring3Start.ToString());
                    sw.WriteLine(kliring4Start.ToString());

                    sw.WriteLine(kliring1End.ToString());
                    sw.WriteLine(kliring2End.ToString());
                    sw.WriteLine(kliring3End.ToString());
                    sw.WriteLine(kliring4End.ToString());

                    sw.WriteLine(kliring1Work.ToString());
                    sw.WriteLine(kliring2Work.ToString());
                    sw.WriteLine(kliring3Work.ToString());
                    sw.WriteLine(kliring4Work.ToString());
                    sw.WriteLine("IsWork");
                    sw.WriteLine(IsWork);
                    sw.WriteLine("Connect");
                    sw.WriteLine(_whereGetData.ToString());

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
        /// Удаление всех файлов
        /// </summary>
        public void Delete()
        {
            // Removes this model's settings file, then asks SignalGen, PattMaster and both
            // connectors to delete their own files.
            if (File.Exists(@"Engine\" + prefics + "Settings.wsxt"))
            {
                File.Delete(@"Engine\" + prefics + "Settings.wsxt");
            }
            SignalGen.DeleteAll();
            PattMaster.DeleteAllTemplete();
            ITConnector.Delete();
            CogConnector.Delete();
        }
        #endregion

        #region Методы класса
        #region Отдача пути
        /// <summary>
        /// Отдача пути
        /// </summary>
        private void PathReadySender()
        {
            // The event is raised on this background thread, so WinForms handlers must marshal to
            // the UI thread before touching controls.
            Thread.Sleep(1000);
            if (PathToFileReadyEvent != null)
            {
                PathToFileReadyEvent();
            }
        }
        /// <summary>
        /// Ручной выбор пути
        /// </summary>
        public void SetPathToHistory()
        {
            // With Multiselect on, FileName holds only the first selected file. A cancelled dialog
            // leaves FileName empty, so nothing changes.
            OpenFileDialog PathToDataFile = new OpenFileDialog();
            PathToDataFile.CheckFileExists = true;
            PathToDataFile.Multiselect = true;
            PathToDataFile.ShowDialog();
            if (PathToDataFile.FileName != string.Empty)
            {
                // Only a file accepted by Static.IsSaveDrasatroeApdater replaces pathToCandle.
                // Otherwise the old path and the settings file stay as they were.
                if (Static.IsSaveDrasatroeApdater(PathToDataFile.FileName))
                {
                    pathToCandle = PathToDataFile.FileName;
                    if (PathToFileReadyEvent != null)
                    {
                        // Here the event runs synchronously on the dialog's thread, and Save
                        // follows so that the new path is read back by Load on the next start.
                        PathToFileReadyEvent();
                    }
                    Save();

                }
            }
        }
        #endregion

        #region Функции взаимодействия с пользователем
        /// <summary>
        /// Отоброжение диалоговых настроек
        /// </summary>
        public void ShowDialogSettings()
        {
            // The dialog receives this model itself. Save runs after the dialog closes, however it
            // was closed, so any field the dialog changed is written to the file.
            MarketModelSettingsUI t = new MarketModelSettingsUI(this);
            t.ShowDialog();
            Save();
        }

        #endregion

        #region Отключение от адаптеров
        /// <summary>
        /// Аварийное отключение модели
        /// </summary>
        public void Abort()
        {
            // History is dropped first. The connectors are aborted only when a tester Worker
            // exists, so a live model that never started the worker keeps its connectors.
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Отключение генератора сигналов Начато" + prefics);
            History = null;
            if (Worker != null)
            {
                // TesterWorkerHome checks its own thread name on each pass, so the name "del" ends
                // the replay after the current candle. The worker then still raises
                // HistoryLoadEvent.
                Worker.Name = "del";
                Worker = null;

                if (ITConnector != null)
                {
                    ITConnector.Abort();
                }
                if (CogConnector != null)
                {
                    CogConnector.Abort();
                }
            }
        }

        #endregion
        #endregion

        #region Методы ATPHelper
        /// <summary>
        /// Получение максимального значения цены High с указанного диапазона
        /// </summary>
        /// <param name="start">Начальный диапазон</param>
        /// <param name="endPozition">Конечный диапазон</param>
        /// <returns>Максимальная цена High из диапазона</returns>
        public double GetMaxFromSimple(int start, int endPozition)
        {
            // Scans the half-open range [start, endPozition), clipped to History.Length, and
            // returns 0 for an empty range. Example: highs 5, 7, 6 with start 0 and endPozition 2
            // give 7, because index 2 is excluded.
            double max = 0;
            for (int i = start; i < endPozition && i < History.Length; i++)
            {
                if (History[i].CandleSimple.high > max)
                {
                    max = History[i].CandleSimple.high;
                }
            }
            return max;
        }
        /// <summary>
        /// Получение минимального значения цены Low с указанного диапазона
        /// </summary>
        /// <param name="start">Начальный диапазон</param>
        /// <param name="endPozition">Конечный диапазон</param>
        /// <returns>Минимальная цена Low из диапазона</returns>
        public double GetMinFromSimple(int start, int endPozition)
        {
            // Uses the same clipped, half-open range as GetMaxFromSimple, but an empty range
            // returns double.MaxValue instead of 0.
            double min = double.MaxValue;
            for (int i = start; i < endPozition && i < History.Length; i++)
            {
                if (History[i].CandleSimple.low < min)
                {
                    min = History[i].CandleSimple.low;
                }
            }
            return min;
        }
        #endregion

        /// <summary>
        /// ReConnectEvent is raised on the caller's thread in every case, even when _whereGetData
        /// matches no branch.
        /// </summary>
        public void ReConnect()
        {
            // Every handler is removed before any is added, and removing an unattached handler
            // does nothing, so repeated calls leave at most one subscription per event. Source 1
            // attaches history only, because its prices come from NewHistoryReadyEvent calling
            // NewPriseReadyEvent itself. Source 3 stops both connectors. Any other value only
            // detaches.
            CogConnector.NewHistoryReadyEvent -= NewHistoryReadyEvent;
            ITConnector.NewHistoryReadyEvent -= NewHistoryReadyEvent;
            ITConnector.NewPriseReadyEvent -= NewPriseReadyEvent;
            SmartComSingleServer.GetServer().ConnectorKill -= MarketModel_ConnectorKill;
            if (_whereGetData == 1)
            {
                CogConnector.NewHistoryReadyEvent += NewHistoryReadyEvent;
                // The handler is attached before Watch starts, so history delivered as soon as
                // Watch runs already has a receiver.
                ITConnector.Abort();
                CogConnector.Abort();
                CogConnector.Watch();
            }
            else if (_whereGetData == 2)
            {
                CogConnector.Abort();
                // Start comes before the subscriptions here, so anything ITConnector raises before
                // the += lines is not received.
                ITConnector.Start();
                ITConnector.NewHistoryReadyEvent += NewHistoryReadyEvent;
                ITConnector.NewPriseReadyEvent += NewPriseReadyEvent;
                // ConnectorKill belongs to the object SmartComSingleServer.GetServer returns, not
                // to ITConnector, so it is detached and reattached through that object.
                SmartComSingleServer.GetServer().ConnectorKill += MarketModel_ConnectorKill;
            }
            else if (_whereGetData == 3)
            {
                ITConnector.Abort();
                CogConnector.Abort();
            }
            if (ReConnectEvent != null)
            {
                ReConnectEvent();
            }
        }

        private void MarketModel_ConnectorKill()
        {
            // The dead connector is aborted and replaced by a fresh one with the same prefix.
            // ReConnect then wires the new one according to _whereGetData, and leaves it stopped
            // unless the source is 2.
            ITConnector.Abort();
            ITConnector = new SmartComConnector(prefics, this);
            ReConnect();
        }

        #region Обработчики Адаптеров
        #region Получение новой цены
        /// <summary>
        /// Получение новой цены с Адаптеров
        /// </summary>
        /// <param name="bid"></param>
        /// <param name="ask"></param>
        private void NewPriseReadyEvent(double bid, double ask)
        {
            // The prices are stored before the thread starts, so handlers read them from lastBid
            // and lastAsk. A newer call may overwrite them before an older thread's handlers run.
            // The adapter thread never waits on these handlers.
            lastBid = bid;
            lastAsk = ask;
            Thread t = new Thread(LastPriseAction);
            t.CurrentCulture = new CultureInfo("ru-RU", false);
            t.IsBackground = true;
            t.Start();
        }
        /// <summary>
        /// Событие появление новой цены
        /// </summary>
        private void LastPriseAction()
        {
            if (LastPriseChangeEvent != null)
            {
                LastPriseChangeEvent();
            }
        }
        #endregion

        #region Получение новой истории и свечи
        /// <summary>
        /// Получение обновлений с Адаптеров или файла
        /// </summary>
        /// <param name="_History"></param>
        private void NewHistoryReadyEvent(Indikators[] _History)
        {
            // lockerHistory is held for the whole method. This serialises adapter callbacks with
            // each other and with NewHistorySaveMethod, which needs the same lock before it can
            // commit.
            lock (lockerHistory)
            {
                int KliringTime = IsKliringTime();
                // Updates are dropped while a clearing window is in progress (IsKliringTime
                // returns 2). The very first history is the exception, so the model has data even
                // when started during clearing.
                if (KliringTime != 2 || History == null)
                {
                    // An update is processed only when its last candle time differs from the
                    // committed History's last time. A resend of the same data, or a change to the
                    // current candle that keeps its time, is ignored. The check uses the incoming
                    // array before stacking.
                    if (History == null || History[History.Length - 1].CandleSimple.time != _History[_History.Length - 1].CandleSimple.time)
                    {
                        // "0" passes the data through unchanged and "Дни" stacks it into days. Any
                        // other value stacks that many candles per group.
                        if (stickVolume != "0" && _History.Length != 0)
                        {
                            _History = StickHistory(_History);
                            if (_History == null)
                            {
                                return; // ни одной полной стекированной свечи ещё нет
                            }
                            // In day mode with no clearing near, the last day is still forming and
                            // is cut off. Example: Mon, Tue and the current Wed stack to three
                            // candles, and only Mon and Tue are passed on. With a single day there
                            // is nothing finished, so the update is dropped. When IsKliringTime
                            // returns 1, the current day is kept.
                            if (stickVolume == "Дни" && KliringTime == 0)
                            {
                                if (_History.Length == 1)
                                {
                                    return;
                                }
                                Indikators[] Temp = new Indikators[_History.Length - 1];
                                for (int i = 0; i < Temp.Length; i++)
                                {
                                    Temp[i] = _History[i];
                                }
                                _History = Temp;
                            }
                        }
                        lock (MabyNewHistoryLocker)
                        {
                            // MabyNewHistory holds the last array handed to a save thread. A
                            // result with the same length and last time has already been handed
                            // over, so no second thread is started.
                            if (MabyNewHistory != null && MabyNewHistory[MabyNewHistory.Length - 1].CandleSimple.time == _History[_History.Length - 1].CandleSimple.time && MabyNewHistory.Length == _History.Length)
                            {
                                return;
                            }
                            MabyNewHistory = _History;
                            // The commit thread first blocks on lockerHistory, which this method
                            // still holds, so it can only proceed after this call returns. The 50
                            // ms sleep keeps MabyNewHistoryLocker held for that time as well.
                            Thread t = new Thread(NewHistorySaveMethod);
                            t.CurrentCulture = new CultureInfo("ru-RU", false);
                            t.IsBackground = true;
                            t.Start();
                            Thread.Sleep(50);
                        }

                        // The last close is published as both bid and ask. This is how source 1,
                        // which has no price subscription, still updates lastBid and lastAsk.
                        NewPriseReadyEvent(_History[_History.Length - 1].CandleSimple.close, _History[_History.Length - 1].CandleSimple.close);
                    }
                } 
            }
        }
        /// <summary>
        /// Запись данных. Чтобы не терять вызывающую нить
        /// </summary>
        private void NewHistorySaveMethod()
        {
            // This value is passed to newCandleReadyEvent. It starts false and becomes true when
            // no History has been committed yet.
            bool lastOver = false;
            // замки в том же порядке, что и в NewHistoryReadyEvent: сперва история, затем буфер
            lock (lockerHistory)
            lock (MabyNewHistoryLocker)
            {
                if (History == null)
                {
                    lastOver = true;
                }
                else
                {
                    // Another save thread may already have committed this same buffer. Equal
                    // length and last time mean nothing is new, so signals and events do not run
                    // again.
                    if (MabyNewHistory.Length == History.Length && MabyNewHistory[MabyNewHistory.Length - 1].CandleSimple.time == History[History.Length - 1].CandleSimple.time)
                    {
                        return;
                    }
                }
                // History now refers to the same array as MabyNewHistory, so both fields expose
                // the same Indikators objects.
                History = MabyNewHistory;
                // The thread already holds lockerHistory, and Monitor locks are re-entrant, so
                // this acquisition succeeds at once.
                lock (lockerHistory)
                {
                    lastTime = History[History.Length - 1].CandleSimple.time;
                    // If a clearing window has begun since the update arrived, History stays
                    // committed, but signal marking and newCandleReadyEvent are skipped for it.
                    int KliringTime = IsKliringTime();
                    if (KliringTime != 2 || History == null)
                    {
                        if (KliringTime == 2)
                        {
                            lastOver = true;
                        }
                    }
                    else { return; }
                }
            }

            // Signals are computed after both locks are released, so NewHistoryReadyEvent can
            // accept the next update while PattMaster works. SetSignalInHistory reads the History
            // field again at that moment.
            SetSignalInHistory();

            if (newCandleReadyEvent != null)
            {
                newCandleReadyEvent(lastOver);
            }
        }
        /// <summary>
        /// отдать историю паттернам, дождаться конца их цикла и проставить сигналы
        /// </summary>
        private void SetSignalInHistory()
        {
            // PattMaster gets the whole array. This thread polls AllCicleIsOver every 5 ms, and
            // only afterwards lets SignalGen write signals from the patterns' results. There is no
            // timeout, so the caller waits as long as the cycle runs: the save thread in live
            // mode, the Worker in tester mode.
            PattMaster.SetNewData(History);
            while (true)
            {
                Thread.Sleep(5);
                if (PattMaster.AllCicleIsOver)
                {
                    break;
                }
            }
            SignalGen.SetSignalInThisArray(History, PattMaster);
        }
        #endregion

        #region Стекинг истории
        /// <summary>
        /// Стекируем историю в зависимости от настроек
        /// </summary>
        /// <param name="_History">Данные на стеккирование</param>
        /// <returns>Стеккированные данные, размером зависимом только от последнй и первой свки</returns>
        private Indikators[] StickHistory(Indikators[] _History)
        {
            #region Стекируем свечи по объёму, начиная со смены дня
            // Volume mode first drops every candle before the first change of day, then groups the
            // rest into runs of stickVolume candles that never cross a day boundary. If the data
            // covers only one day, nothing is left and the method returns null.
            if (stickVolume != "Дни")
            {
                int lenght = 0;
                bool LastDay = false;

                // Counts the candles from the first one whose day of month differs from the
                // previous candle, up to the end. Example: days 3, 3, 4, 4, 4 give lenght 3; days
                // 3, 3, 3 give 0.
                for (int i = 1; i < _History.Length; i++)
                {
                    if (LastDay)
                    {
                        lenght++;
                    }
                    else
                    {
                        if (_History[i].CandleSimple.time.Day != _History[i - 1].CandleSimple.time.Day)
                        {
                            lenght++;
                            LastDay = true;
                        }
                    }
                }
                {
                    Indikators[] Temp = new Indikators[lenght];
                    LastDay = false;
                    for (int i = 1, j = 0; i < _History.Length; i++)
                    {
                        if (LastDay)
                        {
                            Temp[j] = _History[i];
                            j++;
                        }
                        else
                        {
                            if (_History[i].CandleSimple.time.Day != _History[i - 1].CandleSimple.time.Day)
                            {
                                Temp[j] = _History[i];
                                j++;
                                LastDay = true;
                            }
                        }
                    }

                    _History = Temp;
                    if (_History == null)
                    {
                        return null;
                    }
                    // From here Temp is the output, starting as null. Insert adds one element per
                    // closed group, so Temp stays null if no group is ever closed.
                    Temp = null;
                    #region Новый код стеккрования цен
                    {
                        // lenghtBuffer counts the candles merged into CandleBuffer. Each group
                        // keeps its first candle's time and open, the highest high, the lowest low
                        // and the last close.
                        Int64 lenghtBuffer = 0;
                        Candle CandleBuffer = new Candle();
                        CandleBuffer.time = DateTime.MinValue;
                        for (int i = 0; i < _History.Length; i++)
                        {
                            // A candle joins the current group while the group is short of
                            // stickVolume and on the same day. Convert.ToInt16 throws unless
                            // stickVolume is a whole number in Int16 range.
                            if (i == 0 || (lenghtBuffer != Convert.ToInt16(stickVolume) && _History[i].CandleSimple.time.Day == _History[i - 1].CandleSimple.time.Day))
                            {
                                if (CandleBuffer.time == DateTime.MinValue)
                                {
                                    CandleBuffer.time = _History[i].CandleSimple.time;
                                    CandleBuffer.open = _History[i].CandleSimple.open;
                                    CandleBuffer.high = _History[i].CandleSimple.high;
                                    CandleBuffer.low = _History[i].CandleSimple.low;
                                    CandleBuffer.close = _History[i].CandleSimple.close;
                                }
                                else
                                {
                                    if (_History[i].CandleSimple.high > CandleBuffer.high)
                                    {
                                        CandleBuffer.high = _History[i].CandleSimple.high;
                                    }
                                    if (_History[i].CandleSimple.low < CandleBuffer.low)
                                    {
                                        CandleBuffer.low = _History[i].CandleSimple.low;
                                    }
                                    CandleBuffer.close = _History[i].CandleSimple.close;
                                }
                                lenghtBuffer++;
                            }
                            else
                            {
                                if (_History[i].CandleSimple.time.Day != _History[i - 1].CandleSimple.time.Day)
                                {
                                    // A day change closes the group even when it holds fewer than
                                    // stickVolume candles, so the last group of a day may be
                                    // short. Both branches append, then restart from the current
                                    // candle with a count of 1.
                                    lenghtBuffer = 1;
                                    Temp = Insert(Temp, CandleBuffer);
                                    CandleBuffer.time = _History[i].CandleSimple.time;
                                    CandleBuffer.open = _History[i].CandleSimple.open;
                                    CandleBuffer.high = _History[i].CandleSimple.high;
                                    CandleBuffer.low = _History[i].CandleSimple.low;
                                    CandleBuffer.close = _History[i].CandleSimple.close;
                                }
                                else
                                {
                                    lenghtBuffer = 1;
                                    Temp = Insert(Temp, CandleBuffer);
                                    CandleBuffer.time = _History[i].CandleSimple.time;
                                    CandleBuffer.open = _History[i].CandleSimple.open;
                                    CandleBuffer.high = _History[i].CandleSimple.high;
                                    CandleBuffer.low = _History[i].CandleSimple.low;
                                    CandleBuffer.close = _History[i].CandleSimple.close;
                                }
                            }
                            // At the very end only a full group is appended, and a shorter
                            // trailing group is dropped. Example: stickVolume 3 and seven same-day
                            // candles emit groups 0-2 and 3-5, and candle 6 is left out.
                            if (lenghtBuffer == Convert.ToInt16(stickVolume) && i + 1 == _History.Length)
                            {
                                Temp = Insert(Temp, CandleBuffer);
                            }
                        }
                    } 
                    #endregion
                    return Temp;
                }
            }
            #endregion

            #region Стекируем историю в дни
            else
            {
                // Day mode keeps every candle, including partial first and last days. It yields
                // one candle per run of equal day-of-month values, one more than the number of
                // changes. Example: days 3, 3, 4, 5, 5 give three candles.
                int countOfDay = 1;
                for (int i = 1; i < _History.Length; i++)
                {
                    if (_History[i].CandleSimple.time.Day != _History[i - 1].CandleSimple.time.Day)
                    {
                        countOfDay++;
                    }
                }

                Indikators[] Temp = new Indikators[countOfDay];
                int toTemp = 0;
                Candle CandleBuffer = new Candle();
                CandleBuffer.time = DateTime.MinValue;
                #region Новый код стеккрования цен
                for (int i = 0; i < _History.Length; i++)
                {
                    if (i == 0 || _History[i].CandleSimple.time.Day == _History[i - 1].CandleSimple.time.Day)
                    {
                        // An open of zero marks the buffer as empty, so the first candle seeds all
                        // prices and later ones merge. Time is set only once here; after a day
                        // change it is set directly.
                        if (CandleBuffer.open == 0)
                        {
                            if (CandleBuffer.time == DateTime.MinValue)
                            {
                                CandleBuffer.time = _History[i].CandleSimple.time;
                            }
                            CandleBuffer.open = _History[i].CandleSimple.open;
                            CandleBuffer.high = _History[i].CandleSimple.high;
                            CandleBuffer.low = _History[i].CandleSimple.low;
                            CandleBuffer.close = _History[i].CandleSimple.close;
                        }
                        else
                        {
                            if (_History[i].CandleSimple.high > CandleBuffer.high)
                            {
                                CandleBuffer.high = _History[i].CandleSimple.high;
                            }
                            if (_History[i].CandleSimple.low < CandleBuffer.low)
                            {
                                CandleBuffer.low = _History[i].CandleSimple.low;
                            }
                            CandleBuffer.close = _History[i].CandleSimple.close;

                        }
                    }
                    else
                    {
                        // This test always holds here, because the outer condition already
                        // excluded same-day candles. The finished day is stored at toTemp, and the
                        // buffer restarts from the current candle.
                        if (_History[i].CandleSimple.time.Day != _History[i - 1].CandleSimple.time.Day)
                        {
                            Temp[toTemp] = new Indikators(CandleBuffer, toTemp);
                            toTemp++;
                            CandleBuffer.time = _History[i].CandleSimple.time;
                            CandleBuffer.open = _History[i].CandleSimple.open;
                            CandleBuffer.high = _History[i].CandleSimple.high;
                            CandleBuffer.low = _History[i].CandleSimple.low;
                            CandleBuffer.close = _History[i].CandleSimple.close;
                        }
                    }
                    // The last candle always closes the current day, even a partial one, so toTemp
                    // ends at countOfDay - 1 and every slot is filled.
                    if (i + 1 == _History.Length)
                    {
                        Temp[toTemp] = new Indikators(CandleBuffer, toTemp);
                    }
                }
                #endregion
                return Temp;
            }
            #endregion

        }
        /// <summary>
        /// Упаковка массива и добавление нового члена
        /// </summary>
        /// <param name="Array">Старый массив</param>
        /// <param name="newCandle">Новый член массива</param>
        /// <returns>Новый массив</returns>
        private Indikators[] Insert(Indikators[] Array, Candle newCandle)
        {
            // Builds an array one element longer, copies the existing references, and appends a
            // new Indikators whose index is its position. A null array counts as empty.
            if (Array == null)
            {
                Indikators[] t = new Indikators[1];
                t[0] = new Indikators(newCandle, 0);
                return t;
            }

            Indikators[] t1 = new Indikators[Array.Length + 1];
            for (int i = 0; i < Array.Length; i++)
            {
                t1[i] = Array[i];
            }
            t1[t1.Length - 1] = new Indikators(newCandle, t1.Length - 1);
            return t1;
        } 
        #endregion
        #endregion

        #region Транзакции

        #region Отправка транзакции

        /// <summary>
        /// Асихронная отправка транзакции
        /// </summary>
        /// <param name="Trans"></param>
        public void SendTransaction(Transaction Trans)
        {
            // Runs on the caller's thread; only the outcome notifications move to new threads.
            // Source 2 refuses a zero _IdTransaction without raising any event, because that id is
            // the cookie that matches server replies. Other sources besides 2 and 3 send nothing.
            if (_whereGetData == 2)
            {
                if (Trans._IdTransaction == 0)
                {
                    return;
                }
                ExecuteSmartcom(Trans);
            }
            if (_whereGetData == 3)
            {
                ExecuteQuik(Trans);
            }
        }

        /// <summary>
        /// Метод отправки Smartcom
        /// </summary>
        /// <param name="Trans"> Транзакция</param>
        [HandleProcessCorruptedStateExceptions]
        private void ExecuteSmartcom(Transaction Trans)
        {
            // HandleProcessCorruptedStateExceptions lets the catch below also receive
            // corrupted-state exceptions, such as access violations in the COM call. They are
            // logged and reported as a failed order.
            try
            {
                SmartComSingleServer server = SmartComSingleServer.GetServer();
                // Without a connection, the failure takes the same path as a server rejection,
                // with an empty order id.
                if (!server.IsConnected)
                {
                    OrderFailedGoToServerEvent(Trans._IdTransaction, "", "Нет соединения");
                    return;
                }
                // обработчики ответа сервера. Объект сервера меняется при переподключении
                server.SmartServer.OrderSucceeded -= OrderSucceededGoToServerEvent;
                // Removing before adding keeps exactly one handler of each kind on the current
                // SmartServer object, however many orders are sent.
                server.SmartServer.OrderSucceeded += OrderSucceededGoToServerEvent;
                server.SmartServer.OrderFailed -= OrderFailedGoToServerEvent;
                server.SmartServer.OrderFailed += OrderFailedGoToServerEvent;

                // _WTF 1 buys and 2 sells. A limit order carries _prise and a market order carries
                // price 0. Validity is one day, the stop price is 0, and _IdTransaction is the
                // cookie.
                if (Trans._WTF == 1 || Trans._WTF == 2)
                {
                    server.SmartServer.PlaceOrder(ITConnector.accaunt, ITConnector.namePaper,
                        Trans._WTF == 1 ? SmartCOM3Lib.StOrder_Action.StOrder_Action_Buy : SmartCOM3Lib.StOrder_Action.StOrder_Action_Sell,
                        Trans.IsLimit ? SmartCOM3Lib.StOrder_Type.StOrder_Type_Limit : SmartCOM3Lib.StOrder_Type.StOrder_Type_Market,
                        SmartCOM3Lib.StOrder_Validity.StOrder_Validity_Day, Trans.IsLimit ? Trans._prise : 0, Trans._paperValue, 0, Trans._IdTransaction);
                }
                else if (Trans._WTF == 7 || Trans._WTF == 8 || Trans._WTF == 9)
                {
                    // _WTF 7, 8 and 9 all cancel by the server-side id _IdTransOnServer. Any other
                    // _WTF value sends nothing and raises no event.
                    server.SmartServer.CancelOrder(ITConnector.accaunt, ITConnector.namePaper, Trans._IdTransOnServer);
                }
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + "Исполнение транзакции. Market. Упал SmartCom выставления заявки. Снятие ордера" + prefics);
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
                OrderFailedGoToServerEvent(Trans._IdTransaction, "", ex.Message);
            }
        }
        /// <summary>
        /// Метод отправки Quik
        /// </summary>
        /// <param name="Trans"> Транзакция</param>
        private void ExecuteQuik(Transaction Trans)
        {
            try
            {
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + "Исполнение транзакции. Market. Упал Quik  выставления заявки. Снятие ордера" + prefics);
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
            }
        }

        #endregion

        #region Результат транзакции

        /// <summary>
        /// Событие успешного выставления заявки на сервер
        /// </summary>
        private void OrderSucceededGoToServerEvent(int cookie, string orderid)
        {
            // The subscriber runs on a new background thread named from the cookie, "&" and the
            // order id: cookie 42 with order id "A1" gives "42&A1". The event has no parameters,
            // so that name is the only place the order's identity appears.
            if (NewOrderSuccesGoToServer != null)
            {
                Thread t1 = new Thread(SendSuccesOrder);
                t1.Name = cookie + "&" + orderid;
                t1.IsBackground = true;
                t1.Start();
            }
        }
        /// <summary>
        /// Отправка информации в Эвент Ордер успешно установлен
        /// </summary>
        private void SendSuccesOrder()
        {
            NewOrderSuccesGoToServer();
        }

        /// <summary>
        /// Событие Ордер не выставлен
        /// </summary>
        private void OrderFailedGoToServerEvent(int cookie, string orderid, string reason)
        {
            // Same scheme as on success. The reason text is not passed on, and a failure raised
            // before sending gives a name such as "42&".
            if (NewOrderCanselGoToServer != null)
            {
                Thread t1 = new Thread(SendFailedOrder);
                t1.Name = cookie + "&" + orderid;
                t1.IsBackground = true;
                t1.Start();
            }
        }
        /// <summary>
        /// Отправка информации в Эвент Ордер не установлен
        /// </summary>
        private void SendFailedOrder()
        {
            NewOrderCanselGoToServer();
        }
        #endregion
        #endregion

        #region Методы Тестера
        /// <summary>
        /// Загрузка из модели
        /// </summary>
        public void LoadFromTesterOrMarketModel()
        {
            // Starts a new background Worker, which does not keep the process alive. pathToCandle
            // must already be set, because the replay reads it directly or through
            // StickFromTester.
            Worker = new Thread(TesterWorkerHome);
            Worker.IsBackground = true;
            Worker.Start();
        }
        /// <summary>
        /// Пауза и дальше.
        /// </summary>
        public void TesterPause()
        {
            // StopWorker is manual-reset. After Reset, each pass of the replay loop blocks until
            // TesterPlay or TesterPlayOne sets it again. A candle already in progress finishes
            // first.
            StopWorker.Reset();
        }
        /// <summary>
        /// Продолжить
        /// </summary>
        public void TesterPlay()
        {
            // Clearing PlayOnebool makes the loop stop waiting on StopOne. StopOne is set as well,
            // so a worker already parked in step mode is released.
            PlayOnebool = false;
            StopWorker.Set();
            StopOne.Set();
        }
        /// <summary>
        /// Пошаговый режим
        /// </summary>
        public void TesterPlayOne()
        {
            // StopOne is auto-reset, so each Set lets one wait through and then closes again. One
            // call replays one file line, which adds a candle only if Static.IsCandleDrasatroe
            // accepts it.
            PlayOnebool = true;
            StopWorker.Set();
            StopOne.Set();
        }
        /// <summary>
        /// Стекинг объёма
        /// </summary>
        private void StickFromTester()
        {
            // Reads the file twice: once to count its lines, once to parse each line into an
            // Indikators indexed by its line number. The result is stacked with the same
            // StickHistory the live path uses, and each stacked candle is written with GetString
            // to Engine\TesterStickData.gltxt, replacing that file. These lines are not validated.
            StreamReader CounterDoc = new StreamReader(pathToCandle);
            int countLen = 0;
            // Считаем через сколько бинарить
            while (!CounterDoc.EndOfStream)
            {
                CounterDoc.ReadLine();
                countLen++;
            }
            Indikators[] _History = new Indikators[countLen];
            CounterDoc.Close();
            CounterDoc = new StreamReader(pathToCandle);
            Candle CandleBuffer = new Candle();
            // Бинарим
            for (int i = 0; i < _History.Length; i++)
            {
                CandleBuffer.SetCandleFromString(CounterDoc.ReadLine());
                _History[i] = new Indikators(CandleBuffer, i);
            }
            CounterDoc.Close();
            //Стекаем
            Indikators[] _History2 = StickHistory(_History);
            //Пишем
            System.IO.StreamWriter writerSettings = new System.IO.StreamWriter(@"Engine\TesterStickData.gltxt");
            for (int i = 0; i < _History2.Length; i++)
            {
                writerSettings.WriteLine(_History2[i].CandleSimple.GetString());
            }
            writerSettings.Close();
        }
        /// <summary>
        /// Метод тестирования
        /// </summary>
        private void TesterWorkerHome()
        {
            // The replay reads the stacked file when stickVolume is not "0", otherwise
            // pathToCandle itself. The count sent through LenghtHistoryReadyEvent includes lines
            // later rejected by Static.IsCandleDrasatroe, so it is an upper bound on the candles
            // added.
            Thread.Sleep(100);
            int countLen = 0;
            if (stickVolume != "0")
            {
                StickFromTester();
            }
            if (stickVolume != "0")
            {
                StreamReader CounterDoc = new StreamReader(@"Engine\TesterStickData.gltxt");
                while (!CounterDoc.EndOfStream)
                {
                    CounterDoc.ReadLine();
                    countLen++;
                }
                CounterDoc.Close();

            }
            else
            {
                StreamReader CounterDoc = new StreamReader(pathToCandle);
                while (!CounterDoc.EndOfStream)
                {
                    CounterDoc.ReadLine();
                    countLen++;
                }
                CounterDoc.Close();
            }

            if (LenghtHistoryReadyEvent != null)
            {
                LenghtHistoryReadyEvent(countLen);
            }

            StreamReader CandleReader;
            Candle CandleBuffer = new Candle();
            string LineBuffer = string.Empty;
            if (stickVolume != "0")
            {
                CandleReader = new StreamReader(@"Engine\TesterStickData.gltxt");
            }
            else
            {
                CandleReader = new StreamReader(pathToCandle);
            }
            // The loop ends at end of file, or when Abort renames this thread to "del". The pause
            // and step waits come before each read, so they take effect between candles.
            while ((!CandleReader.EndOfStream) && Thread.CurrentThread.Name != "del")
            {
                StopWorker.WaitOne();
                if (PlayOnebool)
                {
                    StopOne.WaitOne();
                }
                LineBuffer = CandleReader.ReadLine();
                if (Static.IsCandleDrasatroe(LineBuffer))
                {
                    CandleBuffer.SetCandleFromString(LineBuffer);
                    SetNewCandleInHistory(CandleBuffer);
                }
            }
            // This event fires when the loop ends for either reason.
            if (HistoryLoadEvent != null)
            {
                HistoryLoadEvent();
            }
            CandleReader.Close();

        }

        /// <summary>
        /// Подготовка и добавление новой свечи из тестера 
        /// </summary>
        /// <param name="newCandle">Новая свеча</param>
        private void SetNewCandleInHistory(Candle newCandle)
        {
            Indikators buffer;
            // With ShowTimeEndCandle on and at least three candles, the period is learned once,
            // when the last two gaps are equal. Each new candle's time is then moved forward by
            // that period. Example: 10:00, 10:05, 10:10 give 5 minutes, so a candle read as 10:15
            // is stored as 10:20. CandlePeriod is never reset for this object.
            if (History != null && ShowTimeEndCandle && History.Length > 2)
            {
                if (CandlePeriod.TotalSeconds == 0 && History[History.Length - 1].CandleSimple.time - History[History.Length - 2].CandleSimple.time == History[History.Length - 2].CandleSimple.time - History[History.Length - 3].CandleSimple.time)
                {
                    CandlePeriod = History[History.Length - 1].CandleSimple.time - History[History.Length - 2].CandleSimple.time;
                }
                if (CandlePeriod.TotalSeconds != 0)
                {
                    newCandle.time = newCandle.time.Add(CandlePeriod);
                }
            }

            if (History == null)
            {
                buffer = new Indikators(newCandle, 0);
                History = new Indikators[1];
                History[0] = buffer;
            }
            else
            {
                // History grows through a freshly copied array with the new Indikators indexed at
                // its position. The field is replaced rather than edited, so an array obtained
                // earlier is not changed by this method.
                buffer = new Indikators(newCandle, History.Length);
                Indikators[] temp = new Indikators[History.Length + 1];
                for (int i = 0; i < History.Length; i++)
                {
                    temp[i] = History[i];
                }
                temp[temp.Length - 1] = buffer;
                History = temp;
            }
            lastBid = newCandle.close;
            lastAsk = newCandle.close;
            lastTime = newCandle.time;
            // Signals are marked synchronously on the Worker before either event fires, so
            // handlers see a History already processed by SignalGen. newCandleReadyEvent always
            // receives false here.
            SetSignalInHistory();

            if (LastPriseChangeEvent != null)
            {
                LastPriseChangeEvent();
            }
            if (newCandleReadyEvent != null)
            {
                newCandleReadyEvent(false);
            }
        }
        #endregion

        /// <summary>
        /// Возвращает прерывание цикла клиринга
        /// </summary>
        /// <returns>0 - ничего. 1 - ща начнётся. 2 - в процессе</returns>
        public int IsKliringTime()
        {
            // Checks the enabled windows in order 1 to 4 and returns on the first match. It
            // returns 2 when now lies strictly between start and end, 1 during the 10 seconds
            // before a start, and 0 otherwise. Example: a window from 14:00:00 to 14:05:00 gives 1
            // at 13:59:55 and 2 at 14:02:00. At exactly 14:00:00 that window matches nothing,
            // because both comparisons are strict.
            double Wait = 10;
            DateTime now = DateTime.Now;
            // Every time is moved to today before comparing, so only each setting's time of day
            // matters. A window whose end time of day is not after its start never returns 2.
            KliringToDay();
            if (kliring1Work)
            {
                if (now > kliring1Start && now < kliring1End)
                {
                    return 2;
                }
                else if (now < kliring1Start && now > kliring1Start.AddSeconds(-Wait))
                {
                    return 1;
                }
            }
            if (kliring2Work)
            {
                if (now > kliring2Start && now < kliring2End)
                {
                    return 2;
                }
                else if (now < kliring2Start && now > kliring2Start.AddSeconds(-Wait))
                {
                    return 1;
                }
            }
            if (kliring3Work)
            {
                if (now > kliring3Start && now < kliring3End)
                {
                    return 2;
                }
                else if (now < kliring3Start && now > kliring3Start.AddSeconds(-Wait))
                {
                    return 1;
                }
            }
            if (kliring4Work)
            {
                if (now > kliring4Start && now < kliring4End)
                {
                    return 2;
                }
                else if (now < kliring4Start && now > kliring4Start.AddSeconds(-Wait))
                {
                    return 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Генерирует окончание и начало торгового цикла для сегодня
        /// </summary>
        private void KliringToDay()
        {
            // Moves each of the eight times onto today's date, keeping hour, minute and second and
            // dropping any fraction of a second. Values already dated today are left alone, and
            // disabled windows still at DateTime.MinValue become today's midnight. The public
            // fields are rewritten in place, so a later Save writes today's date.
            if (kliring1Start.Date != DateTime.Now.Date)
            {
                DateTime buffer = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                               kliring1Start.Hour, kliring1Start.Minute, kliring1Start.Second);
                kliring1Start = buffer;
            }
            if (kliring2Start.Date != DateTime.Now.Date)
            {
                DateTime buffer = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                               kliring2Start.Hour, kliring2Start.Minute, kliring2Start.Second);
                kliring2Start = buffer;
            }
            if (kliring3Start.Date != DateTime.Now.Date)
            {
                DateTime buffer = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                               kliring3Start.Hour, kliring3Start.Minute, kliring3Start.Second);
                kliring3Start = buffer;
            }
            if (kliring4Start.Date != DateTime.Now.Date)
            {
                DateTime buffer = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                               kliring4Start.Hour, kliring4Start.Minute, kliring4Start.Second);
                kliring4Start = buffer;
            }

            if (kliring1End.Date != DateTime.Now.Date)
            {
                DateTime buffer = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                               kliring1End.Hour, kliring1End.Minute, kliring1End.Second);
                kliring1End = buffer;
            }
            if (kliring2End.Date != DateTime.Now.Date)
            {
                DateTime buffer = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                               kliring2End.Hour, kliring2End.Minute, kliring2End.Second);
                kliring2End = buffer;
            }
            if (kliring3End.Date != DateTime.Now.Date)
            {
                DateTime buffer = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                               kliring3End.Hour, kliring3End.Minute, kliring3End.Second);
                kliring3End = buffer;
            }
            if (kliring4End.Date != DateTime.Now.Date)
            {
                DateTime buffer = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
                                               kliring4End.Hour, kliring4End.Minute, kliring4End.Second);
                kliring4End = buffer;
            }

        }
    }
}
