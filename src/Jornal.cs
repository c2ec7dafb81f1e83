using System;

namespace Bot
{
    public class Jornal
    {
        private DialKeeper AllDial = new DialKeeper();
        private DialKeeper ShortDial = new DialKeeper();
        private DialKeeper LongDial = new DialKeeper();

        // блокер для операций добавления сделок в результирующие массивы и текущую сделку
        public object lockerDeal = new object();
        private object ArrayHomeDealLocker = new object();

        private Strategos Master;
        public Lenta LentaMessage;
        public JournalMessageController Messanger;
        public String prefics;

        public DialOpen[] AllOpenDial;
        public DialOpen[] AllCloseDial;

        event Action openPozitionChange;
        public event Action OpenPozitionChangeEvent
        {
            add { this.openPozitionChange += value; }
            remove { this.openPozitionChange -= value; }
        }

        public Jornal(Strategos _Master, String _botPrefics)
        {

        }
        // запрашивает всю информацию о сделках
        public void Reload()
        {

        }

        public void SaveCloseDial()
        {

        }

        public void LoadCloseDial()
        {

        }

        /// <summary> Удаляет все сделки в журнале и все файлики </summary>
        public void DeleteAll()
        {

        }

        public void Show()
        {

        }

        private void SetNewFinishtDial(Transaction TransOpen, Transaction TransClose)
        {

        }

        public void SetNewFinishtDialFromAnalizer(double priseOpen, double priseClose)
        {

        }

        private void SaveOpenDial()
        {

        }

        private void LoadOpenDial()
        {

        }

        /// <summary> Задает действ. открытие позиции</summary>
        public void SetOpenDial(Transaction Trans, Transaction TransStop)
        {

        }
        /// <summary> Задает действ. закрытие позиции</summary>
        public void SetCloseDial(Transaction TransOpen, Transaction TransClose, int idDeal)
        {

        }

        /// <summary> Задает удаление сделки из журнала </summary>
        public void SetEraseDial(int idDeal)
        {

        }

        /// <summary> Задает исполнение транзакции </summary>
        public void SetExecuteTranse(int num, double prise, int val, bool AllExe)
        {

        }

        public void SetSuccesOrder()
        {

        }

        public void SetFailedOrder()
        {

        }

        public bool IsOpenDeal(int number)
        {
            return false;
        }

        public DialOpen GetDealFromTransaction(Transaction Trans)
        {
            return null;
        }

        public Transaction GetTransForId(int cookie)
        {
            return null;
        }

        public DialOpen GetOpenDealFromNumber(int number)
        {
            return null;
        }

        public String GetAllDialReport()
        {
            return null;
        }

        public String GetAllDialInString()
        {
            return null;
        }

        public String GetShortDialReport()
        {
            return null;
        }

        public String GetLongDialReport()
        {
            return null;
        }

        public double[] GetAllProfitArray()
        {
            return null;
        }

        public Dial[] GetAllDial()
        {
            return null;
        }

        public Dial GetLastDial()
        {
            return null;
        }

    }
}
