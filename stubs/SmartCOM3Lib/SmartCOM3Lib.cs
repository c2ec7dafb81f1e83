// Stand-in for SmartCOM3Lib, the broker's SmartCOM 3 COM library (a Windows COM DLL whose trading
// server cannot be reached here). Only the members the program calls. StServerClass is a small
// in-process trading server: its data are history files in the candle format
// (YYYYMMDD,HHMMSS,OPEN,HIGH,LOW,CLOSE,VOLUME, '.' decimals), one file per symbol named after it,
// in the folder named by the SMARTCOM_DATA environment variable, by default "SmartComData" in the
// working folder. The newest close of a symbol's file is its current price. Events come from a
// worker thread of each object, in the order they happened, as a COM server raises them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;

namespace SmartCOM3Lib
{
    public enum StBarInterval { StBarInterval_1Min, StBarInterval_5Min, StBarInterval_10Min, StBarInterval_15Min, StBarInterval_30Min, StBarInterval_60Min, StBarInterval_2Hour, StBarInterval_4Hour, StBarInterval_Day, StBarInterval_Week, StBarInterval_Month, StBarInterval_Quarter, StBarInterval_Year }
    public enum StOrder_State { StOrder_State_Pending, StOrder_State_Open, StOrder_State_Partial, StOrder_State_Filled, StOrder_State_Cancel, StOrder_State_ContragentCancel, StOrder_State_ContragentReject, StOrder_State_SystemCancel, StOrder_State_SystemReject }
    public enum StOrder_Action { StOrder_Action_Buy, StOrder_Action_Sell }
    public enum StOrder_Type { StOrder_Type_Market, StOrder_Type_Limit, StOrder_Type_Stop, StOrder_Type_StopLimit }
    public enum StOrder_Validity { StOrder_Validity_Day, StOrder_Validity_Gtc }
    public enum StPortfolioStatus { StPortfolioStatus_Broker }

    public delegate void _IStClient_ConnectedEventHandler();
    public delegate void _IStClient_DisconnectedEventHandler(string reason);
    public delegate void _IStClient_AddPortfolioEventHandler(int row, int nrows, string portfolioName, string portfolioExch, StPortfolioStatus portfolioStatus);
    public delegate void _IStClient_AddSymbolEventHandler(int row, int nrows, string symbol, string short_name, string long_name, string type, int decimals, int lot_size, double punkt, double step, string sec_ext_id, string sec_exch_name, DateTime expiry_date, double days_before_expiry, double strike);
    public delegate void _IStClient_AddBarEventHandler(int row, int nrows, string symbol, StBarInterval interval, DateTime datetime, double open, double high, double low, double close, double volume, double open_int);
    public delegate void _IStClient_UpdateBidAskEventHandler(string symbol, int row, int nrows, double bid, double bidsize, double ask, double asksize);
    public delegate void _IStClient_SetMyOrderEventHandler(int row, int nrows, string portfolio, string symbol, StOrder_State state, StOrder_Action action, StOrder_Type type, StOrder_Validity validity, double price, double amount, double stop, double filled, DateTime datetime, string id, string no, int cookie);
    public delegate void _IStClient_UpdateOrderEventHandler(string portfolio, string symbol, StOrder_State state, StOrder_Action action, StOrder_Type type, StOrder_Validity validity, double price, double amount, double stop, double filled, DateTime datetime, string orderid, string orderno, int status_mask, int cookie);
    public delegate void _IStClient_OrderSucceededEventHandler(int cookie, string orderid);
    public delegate void _IStClient_OrderFailedEventHandler(int cookie, string orderid, string reason);

    public class StServerClass
    {
        /// <summary>
        /// Environment variable naming the data folder.
        /// </summary>
        public const string DataFolderVariable = "SMARTCOM_DATA";

        private class Bar
        {
            public DateTime Time;
            public double Open, High, Low, Close, Volume;
            public int Decimals;
        }

        private class StOrder
        {
            public string Portfolio, Symbol, Id;
            public StOrder_State State;
            public StOrder_Action Action;
            public StOrder_Type Type;
            public StOrder_Validity Validity;
            public double Price, Amount, Stop, Filled;
            public DateTime Time;
            public int Cookie;
        }

        // The orders live on the server, not in a client object: kept per data folder for the
        // life of the process, so a new object after a reconnect still sees them.
        private static readonly Dictionary<string, List<StOrder>> books = new Dictionary<string, List<StOrder>>();
        private static int lastOrderId;

        private readonly object locker = new object();
        private readonly Queue<Action> queue = new Queue<Action>();
        private readonly HashSet<string> listened = new HashSet<string>();
        private Thread pump;
        private Timer ticker;
        private volatile bool connected;
        private string login;

        public event _IStClient_ConnectedEventHandler Connected;
        public event _IStClient_DisconnectedEventHandler Disconnected;
        public event _IStClient_AddPortfolioEventHandler AddPortfolio;
        public event _IStClient_AddSymbolEventHandler AddSymbol;
        public event _IStClient_AddBarEventHandler AddBar;
        public event _IStClient_UpdateBidAskEventHandler UpdateBidAsk;
        public event _IStClient_SetMyOrderEventHandler SetMyOrder;
        public event _IStClient_UpdateOrderEventHandler UpdateOrder;
        public event _IStClient_OrderSucceededEventHandler OrderSucceeded;
        public event _IStClient_OrderFailedEventHandler OrderFailed;

        /// <summary>
        /// Logs in with any non-empty login and password; the login is the account's name.
        /// </summary>
        public void connect(string host, ushort port, string login, string password)
        {
            if (string.IsNullOrEmpty(login) || string.IsNullOrEmpty(password))
            {
                if (Disconnected != null)
                {
                    Disconnected("Неверный логин или пароль");
                }
                return;
            }
            lock (locker)
            {
                this.login = login;
                connected = true;
                if (ticker == null)
                {
                    ticker = new Timer(Tick, null, 1000, 1000);
                }
            }
            Post(() => { if (Connected != null) Connected(); });
        }

        /// <summary>
        /// Ends the session: nothing more is raised, not even what was already queued.
        /// </summary>
        public void disconnect()
        {
            lock (locker)
            {
                connected = false;
                queue.Clear();
                listened.Clear();
                if (ticker != null)
                {
                    ticker.Dispose();
                    ticker = null;
                }
            }
        }

        public bool IsConnected()
        {
            return connected;
        }

        public void GetSymbols()
        {
            Post(() =>
            {
                string folder = DataFolder;
                string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal).ToArray() : new string[0];
                for (int i = 0; i < files.Length && connected; i++)
                {
                    string symbol = Path.GetFileNameWithoutExtension(files[i]);
                    Bar last = ReadBars(files[i]).LastOrDefault();
                    int decimals = last == null ? 0 : last.Decimals;
                    double step = Math.Pow(10, -decimals);
                    if (AddSymbol != null)
                    {
                        AddSymbol(i, files.Length, symbol, symbol, symbol, "", decimals, 1, step, step, "", "", DateTime.MinValue, 0, 0);
                    }
                }
            });
        }

        public void ListenBidAsks(string symbol)
        {
            lock (locker)
            {
                listened.Add(symbol);
            }
        }

        public void CancelBidAsks(string symbol)
        {
            lock (locker)
            {
                listened.Remove(symbol);
            }
        }

        /// <summary>
        /// Up to count bars of the symbol's file at or before since, row 0 the newest. The file
        /// holds one time frame: the interval is echoed, not applied.
        /// </summary>
        public void GetBars(string symbol, StBarInterval interval, DateTime since, int count)
        {
            Post(() =>
            {
                List<Bar> bars = Bars(symbol).Where(b => b.Time <= since).Reverse().Take(count).ToList();
                for (int i = 0; i < bars.Count && connected; i++)
                {
                    Bar b = bars[i];
                    if (AddBar != null)
                    {
                        AddBar(i, bars.Count, symbol, interval, b.Time, b.Open, b.High, b.Low, b.Close, b.Volume, 0);
                    }
                }
            });
        }

        public void GetPrortfolioList()
        {
            Post(() => { if (AddPortfolio != null) AddPortfolio(0, 1, login, "", StPortfolioStatus.StPortfolioStatus_Broker); });
        }

        /// <summary>
        /// Raises SetMyOrder for the account's orders, only the open ones when onlyActive is not 0.
        /// </summary>
        public void GetMyOrders(int onlyActive, string portfolio)
        {
            Post(() =>
            {
                List<StOrder> orders;
                lock (books)
                {
                    orders = Book().Where(o => o.Portfolio == portfolio && (onlyActive == 0 || o.State == StOrder_State.StOrder_State_Open)).ToList();
                }
                for (int i = 0; i < orders.Count && connected; i++)
                {
                    StOrder o = orders[i];
                    if (SetMyOrder != null)
                    {
                        SetMyOrder(i, orders.Count, o.Portfolio, o.Symbol, o.State, o.Action, o.Type, o.Validity, o.Price, o.Amount, o.Stop, o.Filled, o.Time, o.Id, o.Id, o.Cookie);
                    }
                }
            });
        }

        /// <summary>
        /// The portfolio's positions and trades come through events the program does not use.
        /// </summary>
        public void ListenPortfolio(string portfolio)
        {
        }

        /// <summary>
        /// Accepts an order on a symbol that has data (OrderSucceeded, then UpdateOrder open): a
        /// market order fills at once at the current price, a limit order when the price reaches
        /// it, at its own price. Without data: OrderFailed.
        /// </summary>
        public void PlaceOrder(string portfolio, string symbol, StOrder_Action action, StOrder_Type type, StOrder_Validity validity, double price, double amount, double stop, int cookie)
        {
            Post(() =>
            {
                Bar last = Bars(symbol).LastOrDefault();
                if (last == null)
                {
                    if (OrderFailed != null)
                    {
                        OrderFailed(cookie, "", "Нет данных по инструменту " + symbol);
                    }
                    return;
                }
                StOrder o = new StOrder
                {
                    Portfolio = portfolio, Symbol = symbol, Action = action, Type = type, Validity = validity,
                    Price = price, Amount = amount, Stop = stop, Cookie = cookie, Time = DateTime.Now,
                    State = StOrder_State.StOrder_State_Open, Id = Interlocked.Increment(ref lastOrderId).ToString()
                };
                lock (books)
                {
                    Book().Add(o);
                }
                if (OrderSucceeded != null)
                {
                    OrderSucceeded(cookie, o.Id);
                }
                RaiseUpdate(o);
                TryFill(o, last.Close);
            });
        }

        public void CancelOrder(string portfolio, string symbol, string orderid)
        {
            Post(() =>
            {
                StOrder o;
                lock (books)
                {
                    o = Book().FirstOrDefault(x => x.Id == orderid && x.State == StOrder_State.StOrder_State_Open);
                }
                if (o != null)
                {
                    o.State = StOrder_State.StOrder_State_Cancel;
                    RaiseUpdate(o);
                }
            });
        }

        private static string DataFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable(DataFolderVariable);
                return Path.GetFullPath(string.IsNullOrEmpty(folder) ? "SmartComData" : folder);
            }
        }

        private static List<StOrder> Book()
        {
            List<StOrder> book;
            if (!books.TryGetValue(DataFolder, out book))
            {
                book = new List<StOrder>();
                books[DataFolder] = book;
            }
            return book;
        }

        /// <summary>
        /// The symbol's bars, oldest first; none when it has no file.
        /// </summary>
        private static List<Bar> Bars(string symbol)
        {
            string folder = DataFolder;
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == symbol) : null;
            return file == null ? new List<Bar>() : ReadBars(file);
        }

        private static List<Bar> ReadBars(string file)
        {
            List<Bar> bars = new List<Bar>();
            // Opened to share with a writer that is appending to the file.
            using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] f = line.Trim().Split(',');
                    Bar b = new Bar();
                    if (f.Length == 7 &&
                        DateTime.TryParseExact(f[0] + f[1], "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out b.Time) &&
                        double.TryParse(f[2], NumberStyles.Float, CultureInfo.InvariantCulture, out b.Open) &&
                        double.TryParse(f[3], NumberStyles.Float, CultureInfo.InvariantCulture, out b.High) &&
                        double.TryParse(f[4], NumberStyles.Float, CultureInfo.InvariantCulture, out b.Low) &&
                        double.TryParse(f[5], NumberStyles.Float, CultureInfo.InvariantCulture, out b.Close) &&
                        double.TryParse(f[6], NumberStyles.Float, CultureInfo.InvariantCulture, out b.Volume))
                    {
                        b.Decimals = f[5].IndexOf('.') < 0 ? 0 : f[5].Length - f[5].IndexOf('.') - 1;
                        bars.Add(b);
                    }
                }
            }
            return bars.OrderBy(b => b.Time).ToList();
        }

        /// <summary>
        /// Each second: the newest close of every listened symbol as bid and ask, and a check of
        /// the open limit orders against the current prices.
        /// </summary>
        private void Tick(object state)
        {
            Post(() =>
            {
                string[] symbols;
                lock (locker)
                {
                    symbols = listened.ToArray();
                }
                foreach (string symbol in symbols)
                {
                    Bar last = Bars(symbol).LastOrDefault();
                    if (last != null && connected && UpdateBidAsk != null)
                    {
                        UpdateBidAsk(symbol, 0, 1, last.Close, last.Volume, last.Close, last.Volume);
                    }
                }
                List<StOrder> open;
                lock (books)
                {
                    open = Book().Where(o => o.State == StOrder_State.StOrder_State_Open).ToList();
                }
                foreach (StOrder o in open)
                {
                    Bar last = Bars(o.Symbol).LastOrDefault();
                    if (last != null && connected)
                    {
                        TryFill(o, last.Close);
                    }
                }
            });
        }

        private void TryFill(StOrder o, double current)
        {
            bool reached = o.Type == StOrder_Type.StOrder_Type_Market ||
                (o.Action == StOrder_Action.StOrder_Action_Buy ? current <= o.Price : current >= o.Price);
            if (!reached)
            {
                return;
            }
            if (o.Type == StOrder_Type.StOrder_Type_Market)
            {
                o.Price = current;
            }
            o.Filled = o.Amount;
            o.State = StOrder_State.StOrder_State_Filled;
            RaiseUpdate(o);
        }

        private void RaiseUpdate(StOrder o)
        {
            if (UpdateOrder != null)
            {
                UpdateOrder(o.Portfolio, o.Symbol, o.State, o.Action, o.Type, o.Validity, o.Price, o.Amount, o.Stop, o.Filled, o.Time, o.Id, o.Id, 0, o.Cookie);
            }
        }

        /// <summary>
        /// Queues work for this object's event thread while the session is up.
        /// </summary>
        private void Post(Action work)
        {
            lock (locker)
            {
                if (!connected)
                {
                    return;
                }
                queue.Enqueue(work);
                if (pump == null)
                {
                    pump = new Thread(Pump);
                    pump.IsBackground = true;
                    pump.Start();
                }
                Monitor.Pulse(locker);
            }
        }

        private void Pump()
        {
            while (true)
            {
                Action work;
                lock (locker)
                {
                    while (queue.Count == 0)
                    {
                        Monitor.Wait(locker);
                    }
                    work = queue.Dequeue();
                }
                try
                {
                    work();
                }
                catch (Exception)
                {
                    // A failing client handler or an unreadable file does not stop the server.
                }
            }
        }
    }
}
