/*
 * Holds the SmartCOM connection settings and runs the server object on background threads.
 * Settings go to and from a five-line text file, and Connect starts a worker that creates the
 * server object when it is missing and calls connect, repeating every five seconds while
 * auto-connect is on. When the connection comes up, a short-lived order thread requests the
 * account list if it is empty and then asks for orders on each account, while the portfolio
 * handler appends each reported name to that list. ReConnect drops the server object and reruns
 * creation and Connect on a thread of its own, and timestamp fields limit how often each of these
 * threads can restart.
 */
using SmartCOM3Lib;
using System;
using System.Threading;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace Bot
{
    public partial class  SmartComSingleServer
    {
        #region Переменные и свойства

        public const string smartComParams = "logLevel=5;maxWorkerThreads=20"; // многопоточность включена

        private static SmartComSingleServer SingleTon;
        public StServerClass SmartServer;
        public string serverName = ""; // адрес сервера
        public string userName = ""; //  имя пользователя для сервера
        public string userPassword = ""; // пароль пользователя для сервера
        public UInt32 Port = 0; // номер порта сервера
        /// <summary>
        /// The loop in ConnectThreadHome ends once this thread's name becomes "del", which is how
        /// Connect and ReConnectThreadSaveMethod retire an old worker without stopping it outright.
        /// </summary>
        private Thread WorkerConnecter; // Обработчик событий, ведущий поиск сервера
        /// <summary>
        /// Grows by one name per portfolio event and is not cleared on reconnect; the order thread
        /// requests the list only when it is null or empty.
        /// </summary>
        public String[] accaunt; // список всех счетов
        /// <summary>
        /// Read by the connect loop on every pass; false limits the loop to a single attempt, and
        /// the value is saved as the fifth line of the settings file.
        /// </summary>
        public Boolean AutoWatcherOn = false; // Авто-соединение ВКЛ/ВЫКЛ
        private Object CreateLocker = new object(); // объект блокировки создания вобъекта сервера

        private Thread ReConnector; // Поток экстренного переподключения
        private Object lockerReconnectStarter = new object(); // замок на создание потока
        /// <summary>
        /// Shared by two gates: ReConnect ignores calls within 100 seconds of it and
        /// ReConnectThreadSaveMethod within 60 seconds; MinValue means no reconnect has run yet.
        /// </summary>
        public DateTime LastReConnectTime = DateTime.MinValue; // время последнего рестарта контроллера
        private Object lockerReconnector = new object(); // замок на просесс переподключения

        private Thread WorkerOrderChecker; // Обработчик событий, ведущий принимающий сообщения о состоянии созданных счетов 
        private Object lockerOrderThreadStarter = new object(); // замок на создание потока прослушивания
        /// <summary>
        /// Lets RunOrderThreadStarter ignore calls that come within 2 seconds of the previous
        /// start.
        /// </summary>
        private DateTime timelastOrderThreadStart = DateTime.MinValue; // время последнего рестарта потока прослушивания

        /// <summary>
        /// Both portfolio timestamps go back to MinValue whenever the server object is replaced.
        /// </summary>
        private DateTime LastPortfolioStart = DateTime.MinValue; // время последнего запуска принудельного запуска ЛП
        private DateTime LastPortfolioAbort = DateTime.MinValue; // время последней остановки принудительного запуска ЛП
        #endregion

        #region События и делегаты

        /// <summary>
        /// Raised from the connect thread after every attempt, so handlers run on that worker
        /// thread, not on the UI thread.
        /// </summary>
        public event Action ConnectEvent; // событие - изменение состояния соединения с сервером. необходимо для остановки таймера 

        /// <summary>
        /// Raised from the reconnect thread after a new server object has been created and before
        /// Connect runs.
        /// </summary>
        public event Action ConnectorKill; // событие - создался новый коннектор

        public event Action ServerStatChangeEvent; // событие - состояние сервера изменилось

        #endregion

        /// <summary>
        /// Private, so instances can only be made from inside this class.
        /// </summary>
        private SmartComSingleServer()
        {
        }

        /// <summary>
        /// Получить объект сервера
        /// </summary>
        /// <returns>Возвращается ссылка на объект сервера</returns>
        public static SmartComSingleServer GetServer()
        {
            if (SingleTon == null)
            {
                SingleTon = new SmartComSingleServer();
                SingleTon.Load();
            }
            return SingleTon;
        }

        /// <summary>
        /// Загрузка параметров
        /// </summary>
        private void Load()
        {
            // One value per line in this order: server, user, password, port, auto-connect flag;
            // Save writes the same order, so the two methods must change together.
            if (!System.IO.File.Exists("Engine\\SmartComServer.wsxt"))
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом. Загрузка параметров Отмена. Нет файла.");
            }
            else
            {
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader("Engine\\SmartComServer.wsxt"))
                    {
                        serverName = sr.ReadLine();
                        userName = sr.ReadLine();
                        userPassword = sr.ReadLine();
                        // ReadLine returns null past the end of the file, which Convert turns into
                        // 0 or false; text that is not a number or True/False throws, and the
                        // catch logs it while fields read before the bad line keep their new
                        // values.
                        Port = Convert.ToUInt32(sr.ReadLine());
                        AutoWatcherOn = Convert.ToBoolean(sr.ReadLine());
                        sr.Close();
                    }
                }
                catch (Exception e)
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом. Загрузка параметров. Ошибка ");
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + e.ToString());
                }
            }
        }

        /// <summary>
        /// Сохранение параметров
        /// </summary>
        public void Save()
        {
            try
            {
                // The false argument overwrites the file, so it always holds exactly the five
                // current values.
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter("Engine\\SmartComServer.wsxt", false))
                {
                    sw.WriteLine(serverName);
                    sw.WriteLine(userName);
                    sw.WriteLine(userPassword);
                    sw.WriteLine(Port);
                    // Written as True or False, which Convert.ToBoolean in Load reads back.
                    sw.WriteLine(AutoWatcherOn);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом. Сохранение параметров. Ошибка ");
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + e.ToString());
            }
        }

        /// <summary>
        /// вызов диалоговой формы для установки необходимых параметров
        /// </summary>
        public void ShowSettingsDialog()
        {
            SmartComServerUI smallUI = new SmartComServerUI(this);
            // ShowDialog blocks the caller until the settings form is closed.
            smallUI.ShowDialog();
        }

        #region Адаптеры состояния серверов

        /// <summary>
        /// Состояние сервера СмартКом
        /// true - создан
        /// false - не создан, требуется переподключение
        /// </summary>
        public bool IsReady
        {
            get
            {
                // Only tells whether the object exists; an existing but disconnected server still
                // counts as ready.
                return SmartServer != null;
            }
        }

        /// <summary>
        /// Актуальное состояние коннектора с сервером
        /// </summary>
        public bool IsConnected
        {
            get
            {
                bool f = false;
                if (IsReady)
                {
                    try
                    {
                        // Any exception from the COM call is swallowed and reported as false, so
                        // callers of IsConnected never see it.
                        f = SmartServer.IsConnected();
                    }
                    catch (Exception)
                    {
                    }
                }
                return f;
            }
        }
        #endregion

        #region Управление коннектором

        /// <summary>
        /// Событие - потеря соединения
        /// </summary>
        /// <param name="reason">код сбоя</param>
        private void SmartServer_Disconnected(string reason)
        {
            // Only logs and notifies; nothing here starts a new connection, that happens on the
            // connect loop's next pass when auto-connect is on, or through ReConnect.
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом: " + reason);
            SysLog.SetMessage(DateTime.Now.ToString() + "*Connect*СмартКом Disconnected");
            if (ServerStatChangeEvent != null)
            {
                this.ServerStatChangeEvent();
            }
        }

        /// <summary>
        /// Событие - соединение возобновлено
        /// </summary>
        private void SmartServer_Connected()
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Connect*СмартКом Connected");
            // Every connect starts a fresh order thread; RunOrderThreadStarter itself drops calls
            // that arrive within 2 seconds of its last start.
            RunOrderThreadStarter(); // запуск потока прослушивания ордеров
            if (ServerStatChangeEvent != null)
            {
                this.ServerStatChangeEvent();
            }
        }

        /// <summary>
        /// Обработчик старта программы.Создание контроллера потока, запускающего попытки подключения.
        /// </summary>
        public void Connect()
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом. Попытка создания контроллера соединения начата");
            // An empty server, user or password, or port 0, cancels the start, so without a
            // settings file nothing connects until these fields are set.
            if (serverName == "" || userName == "" || userPassword == "" || Port == 0)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом. Попытка создания контроллера соединения отменена. Не все атрибуты соединения указаны.");
            }
            else
            {
                if (WorkerConnecter != null && WorkerConnecter.IsAlive)
                {
                    // The old thread is only marked; it leaves its loop at its next condition
                    // check, after finishing its current pass and sleep.
                    WorkerConnecter.Name = "del"; // если предыдущий поток остался жив, проставляем ему имя, чтобы он сам завершился
                    WorkerConnecter = null;
                }
                WorkerConnecter = new Thread(ConnectThreadHome);
                // Same ru-RU culture that Main gives the main thread, so DateTime.Now.ToString in
                // log lines has one format on every thread.
                WorkerConnecter.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
                // Background, so this thread does not keep the process alive once the main form
                // has closed.
                WorkerConnecter.IsBackground = true;
                WorkerConnecter.Start();
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом. Попытка создания контроллера соединения завершена");
            }
        }

        /// <summary>
        /// Потоко-безопасный вызов метода окончательно уничтожения объекта и создания нового
        /// </summary>
        public void ReConnect()
        {
            lock (lockerReconnectStarter)
            {
                // Calls within 100 seconds of the last reconnect are ignored. Example: a reconnect
                // stamped at 10:00:00 makes a call at 10:01:30 return, while one at 10:01:41 goes
                // on.
                if (LastReConnectTime != DateTime.MinValue && LastReConnectTime.AddSeconds(100) > DateTime.Now)
                {
                    return; // если не успели один раз еще переподключить
                }
                if (ReConnector != null)
                {
                    ReConnector.Abort();
                    ReConnector.Interrupt();
                    ReConnector = null;
                }
                // The work runs on its own thread, so the caller returns at once.
                ReConnector = new Thread(ReConnectThreadSaveMethod);
                ReConnector.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
                ReConnector.IsBackground = true;
                ReConnector.Start();
            }
        }
        
        /// <summary>
        /// Переподключение. Сравнение с прошлым запуском переподключения, затем уничтожение объекта
        /// Возврат метки сборщику мусора о необходимости уничтожения объекта
        /// Обнуление ссылки в объекте сервера
        /// Вызов метода создания локального сервера
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void ReConnectThreadSaveMethod()
        {
            // Checked once without the lock to leave early cheaply, then again under
            // lockerReconnector, so two threads that both passed the first check cannot both stamp
            // the time and go on.
            if (LastReConnectTime != DateTime.MinValue && LastReConnectTime.AddSeconds(60) > DateTime.Now)
            {
                return; // если не успели один раз еще переподключить
            }
            lock (lockerReconnector)
            {
                if (LastReConnectTime != DateTime.MinValue && LastReConnectTime.AddSeconds(60) > DateTime.Now)
                {
                    return; // если не успели один раз еще переподключить
                }
                // Stamped before the teardown, so even an attempt that fails blocks the next one
                // for 60 seconds.
                LastReConnectTime = DateTime.Now; // помечаем время, когда был запущен поток переподключения последний раз
            }
            if (WorkerConnecter != null && WorkerConnecter.IsAlive)
            {
                WorkerConnecter.Name = "del"; // если предыдущий поток остался жив, проставляем ему имя, чтобы он сам завершился
                WorkerConnecter = null;
            }
            // If SmartServer is null, there is nothing to disconnect, and creation and Connect
            // still run.
            try
            {
                // уничтожение объекта
                if (SmartServer != null && SmartServer.IsConnected())
                {
                    SmartServer.disconnect();
                }
                // With the reference gone IsReady becomes false, which is what makes CreateServer
                // and the connect loop build a new object.
                SmartServer = null;
                // Portfolio timestamps are reset so calls on the new object are not gated by times
                // left from the old one.
                this.LastPortfolioStart = DateTime.MinValue;
                this.LastPortfolioAbort = DateTime.MinValue;

                CreateServer(); // создать сервер (поиск и установка фильтра)
                if (ConnectorKill != null)
                {
                    ConnectorKill();
                }
                // Reached only when CreateServer and the ConnectorKill handlers returned without
                // throwing.
                Connect();
            }
            catch (Exception e)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом. Создание локального сервера. Ошибка ");
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + e.ToString());
            }
        }

        /// <summary>
        /// Реализация метода подключения к серверу средствами мета-контроллера
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void ConnectThreadHome()
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом. Поток отвечающий за соединение запущен");
            Thread.Sleep(1000);
            Boolean firstInteration = true;
            // firstInteration guarantees one pass even with auto-connect off; with it on, the loop
            // repeats every five seconds until the thread is renamed "del", and because the flag
            // is reread on each pass, turning it off stops the loop after the current pass.
            while ((firstInteration || AutoWatcherOn) && Thread.CurrentThread.Name !="del")
            {
                firstInteration = false;
                // Creation is retried on every pass while the object is still missing.
                if (!IsReady)
                { // если сервер еще не создан - создаем его и выставляем ссылку defalut = cur
                    CreateServer();
                }
                if (IsReady && !IsConnected)
                { // если сервер не готов к запросам - подключаемся к нему
                    try
                    {
                        String serverAdd = serverName;
                        // Port is stored as UInt32 but connect takes UInt16; a value above 65535,
                        // e.g. 70000, makes Convert throw OverflowException, which the outer catch
                        // logs before ConnectEvent is raised.
                        UInt16 NumPort = Convert.ToUInt16(Port);
                        String name = (String)(userName);
                        String pass = (String)(userPassword);
                        try
                        {
                            SmartServer.connect(serverAdd, NumPort, name, pass); // установка соединения
                        }
                        catch (AccessViolationException e)
                        {
                            // The COM access violation reaches this catch because the method
                            // carries HandleProcessCorruptedStateExceptions; this five-second
                            // sleep adds to the loop's own, so about ten seconds pass before the
                            // next try.
                            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом. Ком ошибка. Ошибка ");
                            SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + e.ToString());
                            Thread.Sleep(5000); // Защита от циклической красоты
                        }
                        
                    }
                    catch (Exception e)
                    {
                        SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом. Соединение с сервером. Ошибка ");
                        SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + e.ToString());
                    }
                    // Raised after every connect attempt, whether it succeeded, failed or threw.
                    if (ConnectEvent != null)
                    {
                        this.ConnectEvent();
                    }
                }
                Thread.Sleep(5000);
            }
        }
        #endregion

        #region Управление состоянием ордеров

        /// <summary>
        /// Потоко-безопасный вызов метода создания нового объекта, прослушивающего 
        /// состояния ордеров
        /// Принимать в расчет нужно только последнее создание. Create-Destroy в обнимку не работают.
        /// </summary>
        public void RunOrderThreadStarter()
        {
            lock (lockerOrderThreadStarter)
            {
                // The first call always goes on; later calls go on only when at least 2 seconds
                // have passed. Example: last start at 12:00:00.0, a call at 12:00:01.5 returns,
                // one at 12:00:02.1 starts a thread and restamps.
                if (timelastOrderThreadStart == DateTime.MinValue)
                {
                    timelastOrderThreadStart = DateTime.Now;
                }
                else if (timelastOrderThreadStart.AddSeconds(2) > DateTime.Now)
                {
                    return; // если не успели один раз еще переподключить
                }
                else
                {
                    timelastOrderThreadStart = DateTime.Now;
                }
            }
            try
            {
                if (WorkerOrderChecker != null && WorkerOrderChecker.IsAlive)
                {
                    WorkerOrderChecker.Name = "del"; // если предыдущий поток остался жив, проставляем ему имя, чтобы он сам завершился
                    WorkerOrderChecker = null;
                }
                // Each call creates a new thread that runs WorkerOrderCheckerHome once through the
                // account list and then ends.
                WorkerOrderChecker = new Thread(WorkerOrderCheckerHome);
                WorkerOrderChecker.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
                WorkerOrderChecker.IsBackground = true;
                WorkerOrderChecker.Start();
            }
            catch (Exception)
            { // на случай если коннектор уже будет создан, но он слишком быстр и отправит событие до установки соединения
            }
        }

        /// <summary>
        /// Работа метода прослушивания ордеров
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        private void WorkerOrderCheckerHome()
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом. Поток отвечающий за прослушивание состояния ордеров запущен");
            // If the server object is missing or not connected, or the thread has been retired,
            // the thread ends at once without logging.
            if (IsReady && IsConnected && Thread.CurrentThread.Name != "del")
            {
                // With no accounts yet the list is requested, and the thread waits five seconds
                // for portfolio events to fill accaunt; if none arrive, accaunt stays null and
                // the loop below is skipped.
                if (accaunt == null || accaunt.Length == 0)
                {
                    SmartServer.GetPrortfolioList(); // запрос списка счетов
                    Thread.Sleep(5000); // ожидание получения данных
                }
                try
                {
                    for (int i = 0; accaunt != null && i < accaunt.Length; i++)
                    {
                        try
                        {
                            // Orders are requested one account at a time with a one-second pause,
                            // so n accounts take about n seconds.
                            SmartServer.GetMyOrders(0, accaunt[i]); // присваивание
                            Thread.Sleep(1000); // 1 сек на каждую итерацию
                        }
                        catch (AccessViolationException e)
                        {
                            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом. Ком ошибка. Прослушивание ордеров Ошибка");
                            SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + e.ToString());
                            Thread.Sleep(5000); // Защита от циклической красоты
                            // A COM access violation restarts the whole pass from the first
                            // account after five seconds, and the return keeps the interrupted
                            // loop from going on.
                            WorkerOrderCheckerHome();
                            return;
                        }
                    }
                }
                catch (Exception e)
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " СмартКом. Прослушивание ордеров Ошибка");
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + e.ToString());
                    // Any other exception also reruns the method; each rerun checks IsReady and
                    // IsConnected first, so the reruns stop once the connection is gone.
                    this.WorkerOrderCheckerHome();
                }
            }
        }

        /// <summary>
        /// Прослушивание активности переменной SmartServer — связанный торговый счет :
        ///  Статус печати по счету
        /// </summary>
        /// <param name="row"></param>
        /// <param name="nrows"></param>
        /// <param name="portfolioName"></param>
        /// <param name="portfolioExch"></param>
        /// <param name="portfolioStatus"></param>
        private void SmartServer_AddPortfolio(int row, int nrows, string portfolioName, string portfolioExch, StPortfolioStatus portfolioStatus)
        {
            // Each event copies the list into an array one element longer; row and nrows are not
            // used and names are not checked for duplicates, so a name reported twice is stored
            // twice and gets its orders requested twice.
            if (accaunt == null)
            {
                accaunt = new string[1];
                accaunt[0] = portfolioName;
            }
            else
            {
                // Example: accaunt {A, B} and an event for C give a temp of length 3, with A and B
                // copied and C placed at index 2.
                string[] temp = new string[accaunt.Length + 1];
                for (int i = 0; i < accaunt.Length; i++)
                {
                    temp[i] = accaunt[i];
                }
                temp[temp.Length - 1] = portfolioName; // поскольку 2 раза считает 2-й и 3-й раз , то криво записывает почему то
                accaunt = temp;
            }
        }

        /// <summary>
        /// потоко-безопасный вызов метода сканирования портфелей
        /// </summary>
        public void ListenPortfolioStart()
        {
            if (LastPortfolioStart != DateTime.MinValue && LastPortfolioStart.AddSeconds(3) < DateTime.Now)
            {
                return; // если были запущены, но запустить их еще раз не получится
            }
            LastPortfolioStart = DateTime.Now; // мы пытались запустить
            // Needs accaunt to be filled already; each stored account gets one ListenPortfolio
            // call, and nothing here catches an exception from these calls.
            for (int i = 0; i < accaunt.Length; i++)
            {
                // Запуск прослушивания ПФ
                SmartServer.ListenPortfolio(accaunt[i]);
            }
        }

        /// <summary>
        /// потоко-безопасный вызов метода снятия сканирования портфелей
        /// </summary>
        public void ListenPortfolioAbort()
        {
            Boolean f = true;
            f = !(LastPortfolioStart.AddSeconds(1) > DateTime.Now); // если запустили еще не успели остановить — отмена
            if (!f)
            {
                return;
            }
            if (LastPortfolioAbort != DateTime.MinValue && LastPortfolioAbort.AddSeconds(3) < DateTime.Now)
            {
                return; // если были остановлены, но остановить их еще раз не получится
            }
            LastPortfolioAbort = DateTime.Now;
        }
        #endregion
    }
}
