/*
 * Connects a trading robot to a SmartCOM server: it loads one instrument, bar interval and account
 * from a settings file, then runs a watchdog thread that restarts a bar polling loop and a quote
 * subscription whenever data stops arriving. The polling loop requests 500 bars every two seconds,
 * and incoming bar rows are collected into an array, reversed into Indikators and published
 * through NewHistoryReadyEvent. Top-of-book quotes are throttled to one per second and published
 * through NewPriseReadyEvent, while order reports are merged by cookie into OrderArray and sent
 * through NewOrderArrayReadyEvent. Background threads are told to stop by setting their Name to
 * "del", which their loops check on each pass; Start launches the watchdog and Abort flags the
 * threads and cancels listening.
 */
using System;
using System.IO;
using System.Timers;
using System.Runtime.ExceptionServices;

using System.Threading;
namespace Bot
{
    public partial class SmartComConnector
    {
        /// <summary>
        /// ссылка на сервер 
        /// </summary>
        SmartComSingleServer MyServer;
        /// <summary>
        /// ссылка на модель
        /// </summary>
        MarketModel Market;

        /// <summary>
        /// префикс
        /// </summary>
        string prefics;

        //сохраняемые данные

        /// <summary>
        /// имя бумаги с которой работает робот
        /// </summary>
        public string namePaper;
        /// <summary>
        /// временной интервал бумаги с которой работает робот
        /// </summary>
        public string timeFrame;
        /// <summary>
        /// выбранный торговый счёт
        /// </summary>
        public string accaunt;

        /// <summary>
        /// объект который будет конвертировать интервал в перечисление в Get
        /// </summary>
        SmartCOM3Lib.StBarInterval GetInterval { get { return (SmartCOM3Lib.StBarInterval)Enum.Parse(typeof(SmartCOM3Lib.StBarInterval), timeFrame); } }

        /// <summary>
        /// Thread running CandleGeterHome; Activate flags the old one with "del" and replaces it,
        /// and WatcherHome calls Activate whenever this field is null.
        /// </summary>
        Thread CandleSender;

        /// <summary>
        /// Thread running ActivateListen, which subscribes to quotes and portfolio once the server
        /// is ready; a null value also makes WatcherHome call Activate.
        /// </summary>
        Thread TickListenActivator;

        /// <summary>
        /// Watchdog thread running WatcherHome; Start creates it only when there is none alive.
        /// </summary>
        Thread ConnectorWatcher;

        /// <summary>
        /// Time of the last quote row or new order for this instrument; DateTime.MinValue means
        /// never, which turns the 10-second staleness check in WatcherHome off.
        /// </summary>
        DateTime LastTimeData = DateTime.MinValue;

        /// <summary>
        /// Time of the last accepted top-of-book quote; it drives both the one-second throttle in
        /// SmartServer_UpdateBidAsk and the 20- and 100-second checks in WatcherHome.
        /// </summary>
        DateTime LastBidTime = DateTime.MinValue;

        /// <summary>
        /// Time of the last Activate that got past its checks; further calls within 15 seconds of
        /// it return at once.
        /// </summary>
        DateTime LastActivateTime = DateTime.MinValue;

        /// <summary>
        /// Last history published through NewHistoryReadyEvent; CandleSenderThreadHome compares the
        /// time of its last candle with new batches to skip duplicates, and Clear resets it to
        /// null.
        /// </summary>
        Indikators[] newHistory;
        /// <summary>
        /// Buffer filled row by row in CandleIncome; a new one is allocated on each row 0.
        /// </summary>
        Candle[] DonTReadyHistoryInCandleFromSmart;
        /// <summary>
        /// Last fully received bar batch, set when the final row arrives and read by
        /// CandleSenderThreadHome.
        /// </summary>
        Candle[] ReadyHistoryInCandleFromSmart;
        /// <summary>
        /// Orders known to the connector, at most one entry per cookie when added through
        /// SetNewOrder or SetUpdateOrder; it grows by copying into an array one longer.
        /// </summary>
        Order[] OrderArray;
        /// <summary>
        /// Last quote prices kept between SmartServer_UpdateBidAsk and the thread that raises
        /// NewPriseReadyEvent.
        /// </summary>
        double LastBid;
        double LastAsk;
        /// <summary>
        /// Guards the checks and the LastActivateTime stamp in Activate, so concurrent callers
        /// within 15 seconds return early.
        /// </summary>
        object lockerActivate = new object();
        /// <summary>
        /// Held by CandleGeterHome for its whole loop, so a newly started polling loop waits until
        /// the flagged one exits.
        /// </summary>
        object lockerCandleGeterHome = new object();
        /// <summary>
        /// Serialises CandleSenderThreadHome so the duplicate check and the update of newHistory
        /// happen together.
        /// </summary>
        object CandleSenderLocker = new object();
        /// <summary>
        /// Serialises changes to OrderArray made by SetNewOrder and SetUpdateOrder.
        /// </summary>
        object OrderLocker = new object();

        /// <summary>
        /// Stores the prefix and the market model, reads the settings and takes the shared server;
        /// any exception is logged and the connector stays partly set up.
        /// </summary>
        public SmartComConnector(string _prefics, MarketModel _Market)
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " CmartCom создание коннектора начато" + prefics);
            try
            {
                prefics = _prefics;
                Market = _Market;
                // Load needs prefics set first, because the prefix is part of the settings file
                // name.
                Load();
                MyServer = SmartComSingleServer.GetServer();
            }
            catch (Exception error)
            {

                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом Ошибка при создании коннектора " + prefics);

                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys*" + error.ToString());
            }
        }

        /// <summary>
        /// загружает настройки из файла
        /// </summary>
        private void Load()
        {

            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Загрузка настроек смартКом Коннектора начата" + prefics);

            // Settings file is Engine\ + prefix + SmartCom.wsxt; with prefix "A" it is
            // Engine\ASmartCom.wsxt. If it is missing, namePaper and timeFrame stay null and
            // Activate refuses to start the threads.
            if (!File.Exists(@"Engine\" + prefics + "SmartCom.wsxt"))
            {

                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Отсутстует файл. Стандартные настройки оставлены СмартКом" + prefics);
            }
            else
            {

                try
                {
                    using (StreamReader reader = new StreamReader(@"Engine\" + prefics + "SmartCom.wsxt"))
                    {
                        // Lines are read in a fixed order: instrument, interval, account. ReadLine
                        // returns null for any line past the end of the file, so a short file
                        // leaves the later fields null.
                        namePaper = reader.ReadLine();
                        timeFrame = reader.ReadLine();
                        accaunt = reader.ReadLine();

                        reader.Close();
                    }

                }
                catch (Exception error)
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Ошибка при загрузке СмартКом" + prefics);

                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys*" + error.ToString());
                }
            }
        }

        /// <summary>
        /// сохраняет настройки в файл
        /// </summary>
        public void Save()
        {

            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Сохранении СмартКом начато" + prefics);

            try
            {
                // false means the file is overwritten; lines are written in the same order Load
                // reads them.
                using (StreamWriter writer = new StreamWriter(@"Engine\" + prefics + "SmartCom.wsxt", false))
                {
                    writer.WriteLine(namePaper);
                    writer.WriteLine(timeFrame);
                    writer.WriteLine(accaunt);
                    writer.Close();
                }
            }
            catch (Exception error)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Ошибка при сохранении СмартКом " + prefics);

                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys*" + error.ToString());
            }
        }
        /// <summary>
        /// удялет файл с сохранёнками
        /// </summary>
        public void Delete()
        {
            if (File.Exists(@"Engine\" + prefics + "SmartCom.wsxt"))
            {
                File.Delete(@"Engine\" + prefics + "SmartCom.wsxt");
            }
        }

        /// <summary>
        /// отключает сервер
        /// </summary>
        public void Abort()
        {

            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Отключение СмартКом коннектора начато" + prefics);

            try
            {

                OptEvents();

                DeActivate();

                DeActivateListen();

                if (ConnectorWatcher != null && !ConnectorWatcher.IsAlive)
                {
                    ConnectorWatcher.Name = "del";
                    ConnectorWatcher = null;
                }

            }
            catch (Exception error)
            {

                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Ошибка при отключении " + prefics);

                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys*" + error.ToString());
            }
        }

        /// <summary>
        /// асинхронно запускает сбор данных по историивс через отдельные потоки
        /// </summary>
        public void Start()
        {
            try
            {
                if (ConnectorWatcher != null && ConnectorWatcher.IsAlive)
                { return; }

                if (ConnectorWatcher != null)
                {
                    ConnectorWatcher.Name = "del";
                    ConnectorWatcher = null;
                }

                ConnectorWatcher = new Thread(WatcherHome);
                // Each worker thread gets the ru-RU culture, which sets how dates and numbers are
                // formatted on it, including the DateTime.Now text in log lines.
                ConnectorWatcher.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
                ConnectorWatcher.IsBackground = true;
                ConnectorWatcher.Start();

            }
            catch (Exception error)
            {
                SysLog.SetMessage(error.ToString());
                Start();
            }
        }

        public void Clear()
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом очистка коннектора начата" + prefics);
            // With newHistory null, the next batch passes the duplicate checks in
            // CandleSenderThreadHome and is published even if its last candle time has not
            // changed.
            newHistory = null;
        }

        /// <summary>
        /// Runs every 2 seconds until renamed "del". Both timestamps start at now, so timeouts
        /// count from the watcher's start. Example: quotes stop at t=0; from about t=20 s Activate
        /// is tried on each pass but gets through at most once per 15 s, and after t=100 s
        /// ReConnect is called on every pass until a quote resets LastBidTime. Exceptions are
        /// swallowed so the loop keeps running.
        /// </summary>
        private void WatcherHome()
        {
            LastTimeData = DateTime.Now;
            LastBidTime = DateTime.Now;
            while (Thread.CurrentThread.Name != "del")
            {
                try
                {
                    if (CandleSender == null || TickListenActivator == null)
                    {
                        Activate();
                    }
                    if (LastTimeData != DateTime.MinValue && LastTimeData.AddSeconds(10) < DateTime.Now)
                    {
                        Activate();
                    }
                    if (LastBidTime != DateTime.MinValue && LastBidTime.AddSeconds(20) < DateTime.Now)
                    {
                        Activate();
                    }
                    if (LastBidTime != DateTime.MinValue && LastBidTime.AddSeconds(100) < DateTime.Now)
                    {
                        MyServer.ReConnect();
                    }

                }
                catch
                {
                }
                System.Threading.Thread.Sleep(2000);
            }
        }

        /// <summary>
        /// пытается подключится к серверу и запустить потоки получения свечей
        /// </summary>
        public void Activate()
        {
            try
            {
                lock (lockerActivate)
                {
                    // Takes the server again on each call instead of relying on the copy stored by
                    // the constructor.
                    MyServer = SmartComSingleServer.GetServer();
                    if (!MyServer.IsConnected || !MyServer.IsReady)
                    { return; }

                    if (LastActivateTime != DateTime.MinValue && LastActivateTime.AddSeconds(15) > DateTime.Now)
                    { return; }

                    if (MyServer.LastReConnectTime != DateTime.MinValue && MyServer.LastReConnectTime.AddSeconds(15) > DateTime.Now)
                    { return; }

                    LastActivateTime = DateTime.Now;
                }
                // OptEvents runs before SetEvents each time, so repeated activations do not add a
                // second set of handlers.
                OptEvents();
                SetEvents();
                
                
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " SmartCom Активация потоков начата" + prefics);
                System.Threading.Thread.Sleep(100);

                // An empty instrument or interval stops activation here, after the handlers have
                // been set and LastActivateTime stamped, so the next attempt waits 15 seconds.
                if (namePaper == null || namePaper == "" || timeFrame == null || timeFrame == "")
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " SmartCom сервер не был запущен т.к. робот имеет не допустимые настройки" + prefics);
                    return;
                }

                if (CandleSender != null)
                {
                    // The old polling loop sees "del" after its current 2-second sleep; the new
                    // one blocks on lockerCandleGeterHome until then.
                    CandleSender.Name = "del";
                    CandleSender = null;
                }

                CandleSender = new Thread(CandleGeterHome);
                CandleSender.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
                CandleSender.IsBackground = true;
                CandleSender.Start();

                if (TickListenActivator != null)
                {
                    TickListenActivator.Name = "del";
                }
                TickListenActivator = new Thread(ActivateListen);
                TickListenActivator.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
                TickListenActivator.IsBackground = true;
                TickListenActivator.Start();

            }
            catch (Exception error)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " SmartCom Ошибка при подписке на события сервера " + prefics);

                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys*" + error.ToString());
            }

        }

        /// <summary>
        /// Flags the polling loop, the listen thread and the watchdog with "del" and clears their
        /// fields, so WatcherHome stops and no further reactivation happens. The polling loop is
        /// only flagged while it is still alive.
        /// </summary>
        private void DeActivate()
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " SmartCom запуск потоков деактивации начат" + prefics);

            try
            {
                OptEvents();
                if (CandleSender != null && CandleSender.IsAlive)
                {
                    CandleSender.Name = "del";
                    CandleSender = null;
                }
                if (TickListenActivator != null)
                {
                    TickListenActivator.Name = "del";
                    TickListenActivator=null;
                }

                if (ConnectorWatcher != null)
                {
                    ConnectorWatcher.Name = "del";
                    ConnectorWatcher = null;
                }

                System.Threading.Thread.Sleep(500);
            }

            catch (Exception error)
            {

                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " SmartCom Ошибка запуска потоков деактивации " + prefics);
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys*" + error.ToString());
            }

            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " SmartCom запуск потоков деактивации успешно завершён" + prefics);

        }

        /// <summary>
        /// в случае isReady пытается подключится к серверу
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void ActivateListen()
        {
            bool cond = true;

            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Активизация прослушивания изменений заявок и бумаг " + prefics);

            while (cond && Thread.CurrentThread.Name != "del")
            {
                System.Threading.Thread.Sleep(1000);
                if (MyServer.IsReady && MyServer.IsConnected)
                {
                    System.Threading.Thread.Sleep(5000);
                    try
                    {
                        try
                        {
                            if (MyServer.IsReady && MyServer.IsConnected && Thread.CurrentThread.Name != "del")
                            {
                                // Subscribes to quotes for the configured instrument, then starts
                                // portfolio listening; cond becomes false only if both calls
                                // return.
                                MyServer.SmartServer.ListenBidAsks(namePaper);
                                MyServer.ListenPortfolioStart();
                                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Активизация прослушивания изменений заявок и бумаг прошла успешно " + prefics);
                                cond = false;
                            }
                        }
                        catch (AccessViolationException error)
                        {
                            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Ошибка Активизации прослушивания" + prefics);
                            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys*" + error.ToString());

                            // After an access violation it waits 5 seconds, runs the whole
                            // procedure again on the same thread, and ends this loop once that
                            // call returns.
                            System.Threading.Thread.Sleep(5000);
                            SysLog.SetMessage("Активатор помер на AccessViolationException. Подождали 5 сек. Пробуем подключиться ещё раз");
                            ActivateListen();
                            cond = false;
                        }
                    }
                    catch (Exception error)
                    {
                        SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Ошибка Активизации прослушивания" + prefics);
                        SysLog.SetMessage(DateTime.Now.ToString() + "*Sys*" + error.ToString());
                    }
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        private void DeActivateListen()
        {
            // Does nothing but log when the server is not ready and connected or no instrument is
            // set.
            if (MyServer.IsReady && MyServer.IsConnected && namePaper != null && namePaper != "")
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом Отключение прослушивания счёта начато" + prefics);
                try
                {
                    try
                    {
                        // If cancelling quotes raises an access violation, the method returns and
                        // ListenPortfolioAbort is not called.
                        MyServer.SmartServer.CancelBidAsks(namePaper);
                    }
                    catch (AccessViolationException error)
                    {
                        SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Ошибка при отключении прослушивания счёта" + prefics);
                        SysLog.SetMessage(DateTime.Now.ToString() + "*Sys*" + error.ToString());
                        return;
                    }
                    MyServer.ListenPortfolioAbort();
                }
                catch (Exception error)
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Ошибка при отключении прослушивания счёта" + prefics);
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys*" + error.ToString());
                }

            }
            else
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом Отключение не возможно. Сервер не активен" + prefics);
            }
        }

        /// <summary>
        /// After a 5-second start delay, starts a new GetCandle thread every 2 seconds, without
        /// waiting for the previous request, until this thread is renamed "del".
        /// </summary>
        private void CandleGeterHome()
        {
            lock (lockerCandleGeterHome)
            {
                Thread.Sleep(5000);
                while (Thread.CurrentThread.Name != "del")
                {
                    Thread candleGeter = new Thread(GetCandle);
                    candleGeter.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
                    candleGeter.IsBackground = true;
                    candleGeter.Start();
                    Thread.Sleep(2000);
                }
            }
        }

        [HandleProcessCorruptedStateExceptions]
        private void GetCandle()
        {
            try
            {
                // Read first because GetInterval throws when timeFrame is null or not the exact
                // name of an StBarInterval member, such as StBarInterval_Day; the outer catch logs
                // that case.
                SmartCOM3Lib.StBarInterval intervalEnum = GetInterval;
                if (MyServer.IsReady && MyServer.IsConnected)
                {
                    try
                    {
                        // Requests 500 bars of the configured interval ending at the current time.
                        MyServer.SmartServer.GetBars(namePaper, intervalEnum, DateTime.Now, 500);
                    }
                    catch (AccessViolationException error)
                    {
                        SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом запрос данных AccessViolationException." + prefics);
                        SysLog.SetMessage(DateTime.Now.ToString() + "*Sys*" + error.ToString());
                    }
                }

            }
            catch (Exception error)
            {

                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом запрос данных ошибка." + prefics);
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys*" + error.ToString());
            }
        }

        /// <summary>
        /// Rows are taken only while the market model is working and only for the configured
        /// instrument and interval. Row 0 allocates a buffer of nrows; each row fills its slot; the
        /// last row publishes the buffer. Example: with nrows = 500, row 0 allocates 500 slots and
        /// row 499 hands the array to a new sender thread.
        /// </summary>
        private void CandleIncome(int row, int nrows, string symbol, SmartCOM3Lib.StBarInterval interval, DateTime datetime, double open, double high, double low, double close, double volume, double open_int)
        {
            try
            {
                if(Market.IsWork==false)
                {
                    return;
                }
                if(symbol!=namePaper)
                {
                    return;
                }
                if(interval!=GetInterval)
                {
                    return;
                }
                if (row == 0)
                {
                    // Any row numbered past nrows - 1, or a nonzero row arriving before any row 0,
                    // throws and is logged by the catch below.
                    DonTReadyHistoryInCandleFromSmart = new Candle[nrows];
                }
                DonTReadyHistoryInCandleFromSmart[row].open = open;
                DonTReadyHistoryInCandleFromSmart[row].high = high;
                DonTReadyHistoryInCandleFromSmart[row].low = low;
                DonTReadyHistoryInCandleFromSmart[row].close = close;
                DonTReadyHistoryInCandleFromSmart[row].time = datetime;

                if (row == nrows - 1)
                {
                    ReadyHistoryInCandleFromSmart = DonTReadyHistoryInCandleFromSmart;

                    // This local variable hides the CandleSender field, so the polling thread
                    // referenced by the field is left as it is.
                    Thread CandleSender = new Thread(CandleSenderThreadHome);
                    CandleSender.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
                    CandleSender.Name = "CandleSender" + prefics;
                    CandleSender.IsBackground = true;
                    CandleSender.Start();
                }
            }
            catch (Exception error)
            {
                SysLog.SetMessage(error.ToString());
            }
        }

        /// <summary>
        /// Reverses the batch, so the last received bar becomes element 0, and builds Indikators
        /// with each element's position. Except when IsKliringTime returns 1 or 2 or the interval
        /// is daily, array[0] is left out. Example: 500 bars give 499 entries taken from array[499]
        /// down to array[1]. Events are raised outside the lock.
        /// </summary>
        private void CandleSenderThreadHome()
        {
            Indikators[] readyHistory;
            lock (CandleSenderLocker)
            {
                Candle[] array = ReadyHistoryInCandleFromSmart;
                int kliring = Market.IsKliringTime();
                // Returns when the last received bar has the same time as the last candle already
                // published.
                if (newHistory != null && array[array.Length - 1].time == newHistory[newHistory.Length - 1].CandleSimple.time)
                { return; }

                Indikators[] newArray;

                if (kliring == 1 || kliring == 2 || GetInterval == SmartCOM3Lib.StBarInterval.StBarInterval_Day)
                {
                    newArray = new Indikators[array.Length];
                }
                else
                {
                    newArray = new Indikators[array.Length - 1];
                }

                int iterator = 0;
                for (int i = array.Length - 1; iterator < newArray.Length; i--)
                {
                    newArray[iterator] = new Indikators(array[i], iterator);
                    iterator++;
                }

                // Second check on the built array: if its last candle time matches the published
                // one, nothing is sent.
                if (newHistory != null && newHistory[newHistory.Length - 1].CandleSimple.time == newArray[newArray.Length - 1].CandleSimple.time)
                { return; }

                newHistory = newArray;
                readyHistory = newArray;
            }

            if (NewPriseReadyEvent != null)
            {
                // Candle updates send the close price as both values of the ask/bid event.
                NewPriseReadyEvent(readyHistory[readyHistory.Length - 1].CandleSimple.close, readyHistory[readyHistory.Length - 1].CandleSimple.close);
            }

            if (NewHistoryReadyEvent != null)
            {
                NewHistoryReadyEvent(readyHistory);
            }

        }

        /// <summary>
        /// Adds the order, or replaces every entry with the same cookie, stamps LastTimeData so the
        /// watchdog sees fresh data, then raises the order event on a new thread.
        /// </summary>
        public void SetNewOrder(Order Order)
        {
            lock (OrderLocker)
            {
                LastTimeData = DateTime.Now;
                if (OrderArray == null)
                {
                    OrderArray = new Order[1];
                    OrderArray[0] = Order;
                }
                else
                {
                    bool cond = true;
                    for (int i = 0; i < OrderArray.Length; i++)
                    {
                        if (OrderArray[i].cookie == Order.cookie)
                        {
                            OrderArray[i] = Order;
                            cond = false;
                        }
                    }
                    if (cond)
                    {
                        // No entry with this cookie exists, so the array is copied into one that
                        // is one longer, with the new order last.
                        Order[] copyArray = new Order[OrderArray.Length + 1];
                        for (int i = 0; i < OrderArray.Length; i++)
                        {
                            copyArray[i] = OrderArray[i];
                        }
                        copyArray[copyArray.Length - 1] = Order;
                        OrderArray = copyArray;
                    }
                }
                NewOrderReady();
            }
        }

        /// <summary>
        /// обновляет  информацию об ордере
        /// </summary>
        public void SetUpdateOrder(Order Order)
        {
            lock (OrderLocker)
            {
                if (OrderArray == null)
                {
                    OrderArray = new Order[1];
                    OrderArray[0] = Order;
                }
                else
                {
                    bool cond = true;
                    for (int i = 0; i < OrderArray.Length; i++)
                    {
                        if (OrderArray[i].cookie == Order.cookie)
                        {
                            OrderArray[i] = Order;
                            cond = false;
                        }
                    }
                    if (cond)
                    {
                        Order[] copyArray = new Order[OrderArray.Length + 1];
                        for (int i = 0; i < OrderArray.Length; i++)
                        {
                            copyArray[i] = OrderArray[i];
                        }
                        copyArray[copyArray.Length - 1] = Order;
                        OrderArray = copyArray;
                    }
                }
                NewOrderReady();
            }
        }

        /// <summary>
        /// Converts the server's order row into an Order and passes it on through a
        /// SmartComOrderSender bound to this connector; errors are shown in a message box rather
        /// than logged.
        /// </summary>
        private void SmartServer_SetMyOrder(int row, int nrows, string portfolio, string symbol, SmartCOM3Lib.StOrder_State state, SmartCOM3Lib.StOrder_Action action, SmartCOM3Lib.StOrder_Type type, SmartCOM3Lib.StOrder_Validity validity, double price, double amount, double stop, double filled, DateTime datetime, string id, string no, int cookie)
        {
            try
            {
                SmartComOrderSender orderArrivel = new SmartComOrderSender(this);
                orderArrivel.Order = new Order();

                orderArrivel.Order.SetFromSmatrComData(portfolio, symbol, state, action, type, validity, price, amount, stop, filled, datetime, id, no, cookie);

                orderArrivel.SendNewOrder();
            }
            catch (Exception error)
            {
                System.Windows.Forms.MessageBox.Show("Ошибка при приёме нового ордера в СмартКом коннекторе " + error.Message);
            }
        }

        /// <summary>
        /// Same conversion for order updates, passed on with SendUpdateOrder; status_mask is not
        /// used, and errors are logged.
        /// </summary>
        private void SmartServer_UpdateOrder(string portfolio, string symbol, SmartCOM3Lib.StOrder_State state, SmartCOM3Lib.StOrder_Action action, SmartCOM3Lib.StOrder_Type type, SmartCOM3Lib.StOrder_Validity validity, double price, double amount, double stop, double filled, DateTime datetime, string orderid, string orderno, int status_mask, int cookie)
        {
            try
            {
                SmartComOrderSender orderArrivel = new SmartComOrderSender(this);
                orderArrivel.Order = new Order();

                orderArrivel.Order.SetFromSmatrComData(portfolio, symbol, state, action, type, validity, price, amount, stop, filled, datetime, orderid, orderno, cookie);

                orderArrivel.SendUpdateOrder();
            }
            catch (Exception error)
            {
                SysLog.SetMessage(error.ToString());
            }
        }

        /// <summary>
        /// запускает асинхронный поток который вызывает событие 
        /// </summary>
        private void NewOrderReady()
        {
            Thread NewOrderThred = new Thread(SendNewOrderArray);
            NewOrderThred.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            NewOrderThred.Name = "OrderSender" + prefics;
            NewOrderThred.IsBackground = true;
            NewOrderThred.Start();
        }

        /// <summary>
        /// Reads OrderArray when the thread runs, so it sends the array as it is at that moment.
        /// </summary>
        private void SendNewOrderArray()
        {
            if (NewOrderArrayReadyEvent != null)
            {
                NewOrderArrayReadyEvent(OrderArray);
            }
        }

        /// <summary>
        /// Every row for the instrument refreshes LastTimeData, but only row 0 is used, and at most
        /// once per second. Example: if the last accepted quote was at 10:00:00.0, a row 0 at
        /// 10:00:00.6 is dropped and one at 10:00:01.2 is sent.
        /// </summary>
        private void SmartServer_UpdateBidAsk(string symbol, int row, int nrows, double bid, double bidsize, double ask, double asksize)
        {
            if (symbol != namePaper)
            { return; }
            LastTimeData = DateTime.Now;
            if (row != 0)
            { return; }
            if (LastBidTime.AddSeconds(1)>DateTime.Now )
            { return; }
            LastBidTime = DateTime.Now;

            LastAsk = ask;
            LastBid = bid;

            SendAskAndBid();
        }

        /// <summary>
        /// Raises the price event on a new background thread so the server callback returns without
        /// waiting for subscribers.
        /// </summary>
        private void SendAskAndBid()
        {
            Thread CandleSender = new Thread(AskAndBidSaveMethod);
            CandleSender.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            CandleSender.Name = "AskSender";
            CandleSender.IsBackground = true;
            CandleSender.Start();
        }

        private void AskAndBidSaveMethod()
        {
            if (NewPriseReadyEvent != null)
            {
                // Reads LastAsk and LastBid when the thread runs, so a later quote may already
                // have replaced them.
                NewPriseReadyEvent(LastAsk, LastBid);
            }
        }

        /// <summary>
        /// событие отправляет новый рыночный исторический массив
        /// </summary>
        public event Action<Indikators[]> NewHistoryReadyEvent;
        /// <summary>
        /// событие отправляет новый массив ордеров
        /// </summary>
        public event Action<Order[]> NewOrderArrayReadyEvent;
        /// <summary>
        /// событие отправляет новую цену аск и бид
        /// </summary>
        public event Action<double,double> NewPriseReadyEvent;
    }
}
