/*
 * Keeps a trading bot's deal journal. Open deals live in AllOpenDial and finished ones in
 * AllCloseDial, and each list is saved as one DialOpen string per line in a file under Engine
 * named with the bot prefix. Order callbacks look up a transaction or deal, change the deal's
 * result code under lockerDeal, then save the open-deals file and raise OpenPozitionChangeEvent
 * outside the lock. When a deal's closing transaction is fully executed, the deal moves to the
 * closed array and is added to three DialKeeper statistics (all, long, short), which the report
 * getters read.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace Bot
{
    public class Jornal
    {
        /// <summary>
        /// Holds the open and close transactions of finished deals of both directions;
        /// LoadCloseDial replaces it with a new keeper before refilling it.
        /// </summary>
        private DialKeeper AllDial = new DialKeeper();
        /// <summary>
        /// Same as AllDial but only for deals that SetNewFinishtDial classifies as short; LongDial
        /// below holds the long ones.
        /// </summary>
        private DialKeeper ShortDial = new DialKeeper();
        private DialKeeper LongDial = new DialKeeper();

        // блокер для операций добавления сделок в результирующие массивы и текущую сделку
        public object lockerDeal = new object();
        /// <summary>
        /// Guards only file reads and writes; the load methods take it and lockerDeal one after the
        /// other, never nested.
        /// </summary>
        private object ArrayHomeDealLocker = new object();

        private Strategos Master;
        public Lenta LentaMessage;
        public JournalMessageController Messanger;
        public String prefics;

        /// <summary>
        /// An empty list is kept as null, not a zero-length array; updates build a new array and
        /// swap the reference rather than editing in place.
        /// </summary>
        public DialOpen[] AllOpenDial;
        public DialOpen[] AllCloseDial;

        /// <summary>
        /// Invoked by RaiseChange after open deals change or the journal is reloaded.
        /// </summary>
        event Action openPozitionChange;
        public event Action OpenPozitionChangeEvent
        {
            add { this.openPozitionChange += value; }
            remove { this.openPozitionChange -= value; }
        }

        public Jornal(Strategos _Master, String _botPrefics)
        {
            Master = _Master;
            prefics = _botPrefics;
            // контроллер сообщений нужен ленте при отправке
            Messanger = new JournalMessageController(prefics);
            LentaMessage = new Lenta(prefics, Master);
            LoadOpenDial();
            LoadCloseDial();
        }
        // запрашивает всю информацию о сделках
        public void Reload()
        {
            LoadOpenDial();
            LoadCloseDial();
            // Unlike the constructor, a reload also notifies subscribers once both files are read.
            RaiseChange();
        }

        public void SaveCloseDial()
        {
            lock (ArrayHomeDealLocker)
            {
                SaveDeals(AllCloseDial, "CloseDealJornal.glbtxt");
            }
        }

        public void LoadCloseDial()
        {
            DialOpen[] deals;
            // The file is read under the file lock and the result is swapped in under lockerDeal,
            // so readers never see a half-parsed list.
            lock (ArrayHomeDealLocker)
            {
                deals = LoadDeals("CloseDealJornal.glbtxt");
            }

            lock (lockerDeal)
            {
                // Fresh keepers prevent double counting when the close file is loaded again.
                AllDial = new DialKeeper();
                LongDial = new DialKeeper();
                ShortDial = new DialKeeper();

                for (int i = 0; deals != null && i < deals.Length; i++)
                {
                    // Only result codes 0 and 5 are counted in the statistics; deals with other
                    // codes stay in AllCloseDial but are not counted.
                    if (deals[i].result == 0 || deals[i].result == 5)
                    {
                        SetNewFinishtDial(deals[i].Open, deals[i].Close);
                    }
                }
                AllCloseDial = deals;
            }
        }

        /// <summary> Удаляет все сделки в журнале и все файлики </summary>
        public void DeleteAll()
        {
            lock (lockerDeal)
            {
                // With both arrays null, the saves below write zero lines and overwrite the files
                // with empty ones; the DialKeeper statistics are not cleared here.
                AllOpenDial = null;
                AllCloseDial = null;
            }
            SaveOpenDial();
            SaveCloseDial();
            LentaMessage.Delete();
        }

        public void Show()
        {
            JornalUI jornalUI = new JornalUI(this);
            jornalUI.ShowDialog();
        }

        private void SetNewFinishtDial(Transaction TransOpen, Transaction TransClose)
        {
            // _WTF values 1, 7 and 8 count as long and any other value as short; for example, _WTF
            // 7 gives isLong true and feeds LongDial.
            bool isLong = TransOpen._WTF == 1 || TransOpen._WTF == 7 || TransOpen._WTF == 8;

            // Both transactions go to AllDial and to the direction keeper, each with the same
            // isLong flag.
            AllDial.SetNewDial(TransOpen, isLong);
            AllDial.SetNewDial(TransClose, isLong);

            DialKeeper keeper = isLong ? LongDial : ShortDial;
            keeper.SetNewDial(TransOpen, isLong);
            keeper.SetNewDial(TransClose, isLong);
        }

        public void SetNewFinishtDialFromAnalizer(double priseOpen, double priseClose)
        {

        }

        private void SaveOpenDial()
        {
            lock (ArrayHomeDealLocker)
            {
                SaveDeals(AllOpenDial, "OpenDealJornal.glbtxt");
            }
        }

        private void LoadOpenDial()
        {
            DialOpen[] deals;
            lock (ArrayHomeDealLocker)
            {
                deals = LoadDeals("OpenDealJornal.glbtxt");
            }

            lock (lockerDeal)
            {
                AllOpenDial = deals;
            }
        }

        /// <summary> Пишет сделки в файл, по сделке в строке </summary>
        private void SaveDeals(DialOpen[] deals, string fileName)
        {
            try
            {
                // The path joins Engine, the prefix and the name, e.g. prefix "A" gives
                // Engine\ACloseDealJornal.glbtxt; false overwrites the file, and a null array
                // leaves it empty.
                using (StreamWriter writer = new StreamWriter("Engine\\" + prefics + fileName, false))
                {
                    for (int i = 0; deals != null && i < deals.Length; i++)
                    {
                        writer.WriteLine(deals[i].ToString());
                    }
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller gets no signal that saving failed.
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Журнал сохранение ошибка " + prefics);
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
            }
        }

        /// <summary> Читает сделки из файла. Нет сделок - null </summary>
        private DialOpen[] LoadDeals(string fileName)
        {
            if (!File.Exists("Engine\\" + prefics + fileName)) return null;

            try
            {
                // Blank lines are skipped and each other line is parsed by DialOpen.FromString.
                DialOpen[] deals = File.ReadAllLines("Engine\\" + prefics + fileName)
                    .Where(line => line != "")
                    .Select(line => { DialOpen deal = new DialOpen(); deal.FromString(line); return deal; })
                    .ToArray();
                return deals.Length == 0 ? null : deals;
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Журнал загрузка ошибка " + prefics);
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
                // A read or parse failure yields null, so the caller treats the journal as empty.
                return null;
            }
        }

        /// <summary> Сообщает об изменении сделок. Только вне lockerDeal </summary>
        private void RaiseChange()
        {
            if (openPozitionChange != null)
            {
                openPozitionChange();
            }
        }

        /// <summary> Задает действ. открытие позиции</summary>
        public void SetOpenDial(Transaction Trans, Transaction TransStop)
        {
            lock (lockerDeal)
            {
                // If a deal already holds this transaction id, it is reused, so a repeated call
                // only updates the stop; otherwise a new deal with a global number and result 1 is
                // appended.
                DialOpen deal = GetDealFromTransaction(Trans);
                if (deal == null)
                {
                    deal = new DialOpen();
                    deal.Open = Trans;
                    deal.number = Static.GetIDDealGlobe();
                    deal.result = 1;
                    // Coalescing with an empty array lets the first deal be appended when the list
                    // is null.
                    AllOpenDial = (AllOpenDial ?? new DialOpen[0]).Concat(new[] { deal }).ToArray();
                }
                if (TransStop != null)
                {
                    deal.Stop = TransStop;
                }
            }
            SaveOpenDial();
            RaiseChange();
        }
        /// <summary> Задает действ. закрытие позиции</summary>
        public void SetCloseDial(Transaction TransOpen, Transaction TransClose, int idDeal)
        {
            lock (lockerDeal)
            {
                // The deal is found by its number; an unknown number returns without saving or
                // raising the event.
                DialOpen deal = GetOpenDealFromNumber(idDeal);
                if (deal == null) return;
                deal.Close = TransClose;
                // Only result 2 becomes 3; other codes are left as they are, e.g. 4 stays so that
                // SetExecuteTranse can later turn it into 5.
                if (deal.result == 2)
                {
                    deal.result = 3;
                }
            }
            SaveOpenDial();
            RaiseChange();
        }

        /// <summary> Задает удаление сделки из журнала </summary>
        public void SetEraseDial(int idDeal)
        {
            lock (lockerDeal)
            {
                DialOpen deal = GetOpenDealFromNumber(idDeal);
                if (deal == null) return;
                // Removal is by reference, and an emptied array is turned back into null.
                AllOpenDial = AllOpenDial.Where(d => d != deal).ToArray();
                if (AllOpenDial.Length == 0)
                {
                    AllOpenDial = null;
                }
            }
            SaveOpenDial();
            LentaMessage.LoadNewString(Master.Market.lastTime.ToString() + "*Strateg*Сделка #" + idDeal + " удалена из списка", true);
            RaiseChange();
        }

        /// <summary> Задает исполнение транзакции </summary>
        public bool SetExecuteTranse(int num, double prise, int val, bool AllExe)
        {
            DialOpen deal;
            Transaction trans;
            string userLine = null;
            bool isClosed = false;

            lock (lockerDeal)
            {
                // Only transactions of deals still in the open list can be found here.
                trans = GetTransForId(num);
                // исполнение уже учтено (ордера приходят в нескольких потоках)
                if (trans == null || val <= trans._valueExe) return false;
                // Example of the check above: after an earlier report of 10, a report of 10
                // returns false and 15 is recorded.
                deal = GetDealFromTransaction(trans);

                trans._priseExe = prise;
                trans._valueExe = val;

                // Full execution of the opening transaction while the result is 1 sets it to 2.
                if (AllExe && trans == deal.Open && deal.result == 1)
                {
                    deal.result = 2;
                    userLine = deal.GetOpenStringForUser();
                }
                else if (AllExe && trans == deal.Close && (deal.result == 3 || deal.result == 4))
                {
                    // 3 - закрыли сами, 4 - сработал стоп
                    deal.result = deal.result == 3 ? 0 : 5;
                    // The deal leaves the open list, is appended to the closed list and added to
                    // the statistics; result 3 becomes 0 and 4 becomes 5, both of which
                    // LoadCloseDial counts on reload.
                    AllOpenDial = AllOpenDial.Where(d => d != deal).ToArray();
                    if (AllOpenDial.Length == 0)
                    {
                        AllOpenDial = null;
                    }
                    AllCloseDial = (AllCloseDial ?? new DialOpen[0]).Concat(new[] { deal }).ToArray();
                    SetNewFinishtDial(deal.Open, deal.Close);
                    userLine = deal.GetCloseStringForUser();
                    isClosed = true;
                }
            }

            // The open file is saved even after a partial fill; the close file is saved only when
            // a deal moved. Messages go to Lenta after the lock is released.
            SaveOpenDial();
            if (isClosed)
            {
                SaveCloseDial();
            }
            if (userLine != null)
            {
                LentaMessage.LoadNewString(userLine, true);
            }
            LentaMessage.LoadNewString(trans.Time.ToString() + "*TransExe*#" + num + ". VL:" + val + ". PR:" + prise, true);
            RaiseChange();
            return true;
        }

        public void SetSuccesOrder()
        {
            // имя потока: cookie&orderid
            string[] name = Thread.CurrentThread.Name.Split('&');

            lock (lockerDeal)
            {
                Transaction trans = GetTransForId(Convert.ToInt32(name[0]));
                if (trans == null) return;
                // Stores the server's order id on the transaction; only the file is saved and no
                // change event is raised.
                trans._IdTransOnServer = name[1];
            }
            SaveOpenDial();
        }

        public void SetFailedOrder()
        {
            // имя потока: cookie&orderid
            int cookie = Convert.ToInt32(Thread.CurrentThread.Name.Split('&')[0]);
            Transaction trans;

            lock (lockerDeal)
            {
                trans = GetTransForId(cookie);
                if (trans == null) return;
                DialOpen deal = GetDealFromTransaction(trans);

                // A rejected opening marks the deal with 6; a rejected closing returns it to 2
                // with a fresh Close, so SetCloseDial can close it again.
                if (trans == deal.Open)
                {
                    deal.result = 6;
                }
                else if (trans == deal.Close)
                {
                    deal.result = 2;
                    deal.Close = new Transaction();
                }
            }
            SaveOpenDial();
            LentaMessage.LoadNewString(trans.Time.ToString() + "*TR*#" + cookie + ". Отвергнута", true);
            RaiseChange();
        }

        public bool IsOpenDeal(int number)
        {
            return GetOpenDealFromNumber(number) != null;
        }

        public DialOpen GetDealFromTransaction(Transaction Trans)
        {
            // The array reference is copied to a local, so the scan uses one array even if another
            // thread swaps it; the lookups do not take lockerDeal themselves.
            DialOpen[] deals = AllOpenDial;
            int id = Trans._IdTransaction;

            // An id of 0 never matches and yields null.
            for (int i = 0; id != 0 && deals != null && i < deals.Length; i++)
            {
                if (deals[i].Open._IdTransaction == id || deals[i].Close._IdTransaction == id || deals[i].Stop._IdTransaction == id)
                {
                    return deals[i];
                }
            }
            return null;
        }

        public Transaction GetTransForId(int cookie)
        {
            DialOpen[] deals = AllOpenDial;

            // Per deal, Open is checked first, then Close, then Stop; the first match is returned.
            for (int i = 0; cookie != 0 && deals != null && i < deals.Length; i++)
            {
                if (deals[i].Open._IdTransaction == cookie) return deals[i].Open;
                if (deals[i].Close._IdTransaction == cookie) return deals[i].Close;
                if (deals[i].Stop._IdTransaction == cookie) return deals[i].Stop;
            }
            return null;
        }

        public DialOpen GetOpenDealFromNumber(int number)
        {
            DialOpen[] deals = AllOpenDial;

            for (int i = 0; deals != null && i < deals.Length; i++)
            {
                if (deals[i].number == number) return deals[i];
            }
            return null;
        }

        public String GetAllDialReport()
        {
            // These reports only cover deals passed through SetNewFinishtDial, i.e. those loaded
            // with result 0 or 5 plus deals closed while running.
            return AllDial.GetReport();
        }

        public String GetAllDialInString()
        {
            return AllDial.GetAllDialInString();
        }

        public String GetShortDialReport()
        {
            return ShortDial.GetReport();
        }

        public String GetLongDialReport()
        {
            return LongDial.GetReport();
        }

        public double[] GetAllProfitArray()
        {
            return AllDial.GetProfitArray();
        }

        public Dial[] GetAllDial()
        {
            return AllDial.GetAllRealDeal();
        }

        public Dial GetLastDial()
        {
            return AllDial.GetLastDial();
        }

    }
}
