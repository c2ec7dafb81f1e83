using System;
using System.Globalization;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Bot
{
    public class Strategos
    {
        /// <summary>
        /// Рыночная модель которая ставит ордера
        /// </summary>
        public MarketModel Market;

        /// <summary>
        /// Журнал в который пишутся сделки
        /// </summary>
        public Jornal Journal;

        /// <summary>
        /// Префикс данной модели
        /// </summary>
        public string prefics;


        #region Строковые параметры
        /// <summary>
        /// Режим работы вкл выкл
        /// </summary>
        public int regime;

        /// <summary>
        /// Режим лонг или шорт или лонг и шорт
        /// </summary>
        public int regimeTrade;

        /// <summary>
        /// Хранит информацию о режиме, который не поддерживается советником, и куда он тупо пойдет
        /// </summary>
        public int regimeLongShort;
        
        /// <summary>
        ///  0 - нет сложный механизм, 1 - только покупка, 2 - только продажа, 3 - хз
        /// </summary>
        public int regimeTransaktion;

        /// <summary>
        /// Включена ли стыковка
        /// </summary>
        public bool piramidingOn;
        #endregion

        #region Управление сделками
        /// <summary>
        /// Параметр антипроскальзывания
        /// </summary>
        public double AntiSlip;

        /// <summary>
        /// Лот с которым мы будем торговать
        /// </summary>
        public int lotStandart;

        /// <summary>
        /// Первый шаг стоп порядка
        /// </summary>
        public double stopRedLine;

        /// <summary>
        /// Шаги БУ
        /// </summary>
        public double buStop;

        /// <summary>
        /// И после какой цены включить бу
        /// </summary>
        public double buLevel;

        /// <summary>
        /// Цена одного пункта
        /// </summary>
        public double priseOneLot;

        /// <summary>
        /// Максимальная просадка всего робота
        /// </summary>
        public double MaxPpersentOffAll;
        #endregion

        #region Индикаторы
        /// <summary>
        /// Включен ли автостоп
        /// </summary>
        public bool autoStop;

        /// <summary>
        /// включен ли автоБУ
        /// </summary>
        public bool autoBU;

        /// <summary>
        /// количество секунд за которое должен закрыться лимитный ордер иначе зайдем по маркету
        /// </summary>
        public int limitSecondLife;

        /// <summary>
        /// Если позиция открылась в промежутке:
        /// От: (цифра * Индикатора СтопФрактал) + Индикатор СтопФрактал
        /// До: Индикатор СтопФрактал - (цифра * Индикатора СтопФрактал)
        /// То не изменять ни стоп ни заход, а продолжать работать с предыдущим заходом и стопом и тп
        /// Отключить это можно установив параметр как 0
        /// </summary>
        public int limitDoNotOpenAction;


        /// <summary>
        /// автоматическое закрытие позиции за минуту до окончания торгов - вкл=выкл
        /// </summary>
        public bool сlosePozitionByTimeOnOff;

        /// <summary>
        /// Время за которое мы закрываем сделку 
        /// </summary>
        public int сlosePozitionTimePeriod; 
        #endregion

        private bool ServerAlive = true;

        private DateTime LastOrderInkome = DateTime.MinValue;
        
        public Strategos(MarketModel _Market, string name)
        {
            Market = _Market;
            prefics = name;
            Load();
            Journal = new Jornal(this, prefics);

            Market.newCandleReadyEvent += new Action<bool>(Market_newCandleReadyEvent);
            Market.LastPriseChangeEvent += new Action(Market_LastPriseChangeEvent);
            Market.ReConnectEvent += new Action(Market_ReConnectEvent);
            Market.NewOrderSuccesGoToServer += new Action(Market_NewOrderSuccesGoToServer);
            Market.NewOrderCanselGoToServer += new Action(Market_NewOrderCanselGoToServer);
            Market_ReConnectEvent();
        }

        private void Market_NewOrderCanselGoToServer()
        {
            Journal.SetFailedOrder();
        }
        private void Market_NewOrderSuccesGoToServer()
        {
            Journal.SetSuccesOrder();
        }

        public void SettingsShow()
        {
        }

        public void JornalShow()
        {
            Journal.Show();
        }

        public void Save()
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Сохранение стратегии начато " + prefics);
            try
            {
                using (StreamWriter writer = new StreamWriter(@"Engine\" + prefics + "Strateg.glbtxt", false))
                {
                    writer.WriteLine(regime.ToString());
                    writer.WriteLine(regimeTrade.ToString());
                    writer.WriteLine(regimeLongShort.ToString());
                    writer.WriteLine(regimeTransaktion.ToString());
                    writer.WriteLine(piramidingOn.ToString());
                    writer.WriteLine(autoBU.ToString());
                    writer.WriteLine(autoStop.ToString());
                    writer.WriteLine(lotStandart.ToString());
                    writer.WriteLine(buLevel.ToString());
                    writer.WriteLine(buStop.ToString());
                    writer.WriteLine(AntiSlip.ToString());
                    writer.WriteLine(stopRedLine.ToString());
                    writer.WriteLine(priseOneLot.ToString());
                    writer.WriteLine(MaxPpersentOffAll.ToString());
                    writer.WriteLine(limitSecondLife.ToString());
                    writer.WriteLine(limitDoNotOpenAction.ToString());
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Сохранение стратегии Ошибка " + prefics);
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
            }
        }

        public void Load()
        {
            if (!File.Exists(@"Engine\" + prefics + "Strateg.glbtxt"))
            {
                // стандартные настройки
                regime = 0;
                regimeTrade = 0;
                regimeLongShort = 0;
                regimeTransaktion = 0;
                piramidingOn = false;
                autoBU = true;
                autoStop = true;
                lotStandart = 1;
                buLevel = 50;
                buStop = 0;
                AntiSlip = 0;
                stopRedLine = 50;
                priseOneLot = 0;
                MaxPpersentOffAll = 100;
                limitSecondLife = 20;
                limitDoNotOpenAction = 1;
                return;
            }
            try
            {
                using (StreamReader reader = new StreamReader(@"Engine\" + prefics + "Strateg.glbtxt"))
                {
                    regime = Convert.ToInt32(reader.ReadLine());
                    regimeTrade = Convert.ToInt32(reader.ReadLine());
                    regimeLongShort = Convert.ToInt32(reader.ReadLine());
                    regimeTransaktion = Convert.ToInt32(reader.ReadLine());
                    piramidingOn = Convert.ToBoolean(reader.ReadLine());
                    autoBU = Convert.ToBoolean(reader.ReadLine());
                    autoStop = Convert.ToBoolean(reader.ReadLine());
                    lotStandart = Convert.ToInt32(reader.ReadLine());
                    buLevel = Convert.ToDouble(reader.ReadLine());
                    buStop = Convert.ToDouble(reader.ReadLine());
                    AntiSlip = Convert.ToDouble(reader.ReadLine());
                    stopRedLine = Convert.ToDouble(reader.ReadLine());
                    priseOneLot = Convert.ToDouble(reader.ReadLine());
                    MaxPpersentOffAll = Convert.ToDouble(reader.ReadLine());
                    limitSecondLife = Convert.ToInt32(reader.ReadLine());
                    limitDoNotOpenAction = Convert.ToInt32(reader.ReadLine());
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Загрузка стратегии Ошибка " + prefics);
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
            }
        }

        public void Abort()
        {
            Market.newCandleReadyEvent -= new Action<bool>(Market_newCandleReadyEvent);
            Market.LastPriseChangeEvent -= new Action(Market_LastPriseChangeEvent);
            Market.ReConnectEvent -= new Action(Market_ReConnectEvent);
            Market.NewOrderSuccesGoToServer -= new Action(Market_NewOrderSuccesGoToServer);
            Market.NewOrderCanselGoToServer -= new Action(Market_NewOrderCanselGoToServer);
            Market.ITConnector.NewOrderArrayReadyEvent -= new Action<Order[]>(NewOrderArrayReadyEvent);
        }

        [HandleProcessCorruptedStateExceptions]
        private void Market_newCandleReadyEvent(bool isFirstTime)
        {
            try
            {
                // первая история приходит целиком, по ней не торгуем
                if (regime == 0 || isFirstTime) return;

                int signal;
                lock (Market.lockerHistory)
                {
                    if (Market.History == null) return;
                    signal = Market.History[Market.History.Length - 1].Signal;
                }

                if ((regime == 2 || regime == 3) && (signal == 1 || signal == 2))
                {
                    Journal.LentaMessage.LoadNewString(Market.lastTime.ToString() + "*Sign*" + (signal == 1 ? "Long" : "Short"), true);
                }

                if (regime == 1 || regime == 3 || regime == 4)
                {
                    Trade(regimeTrade == 0);
                }
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Ошибка торговли по новой свече " + prefics);
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
            }
        }
        private void Market_LastPriseChangeEvent()
        {
            if (regime == 1 || regime == 3 || regime == 4)
            {
                CheckActivStop(Market.lastBid);
                if (autoBU)
                {
                    CheckBU();
                }
            }
        }

        /// <summary>
        /// Показывает окно которое на котором задается стоп для отдельной сделки
        /// </summary>
        public void StopForDealShowDialog(int number)
        {
            if (Journal.IsOpenDeal(number))
            {
                StopUI stopUI = new StopUI(this, number, Market.lastBid);
                stopUI.ShowDialog();
            }
        }

        /// <summary>
        /// Устанавливает стоп для отдельной сделки
        /// </summary>
        public void SetStopForDeal(int numberDeal, double priseRedLine, double priseStop)
        {
            if (priseRedLine == 0 && priseStop == 0) return;
            ReloadStop(priseRedLine, priseStop, Journal.GetOpenDealFromNumber(numberDeal));
        }

        /// <summary>
        /// Быстрая покупка
        /// </summary>
        public void FastBuy()
        {
            Thread buyThread = new Thread(FastBuySafeMethod);
            buyThread.CurrentCulture = new CultureInfo("ru-RU", false);
            buyThread.IsBackground = true;
            buyThread.Start();
        }

        /// <summary>
        /// Метод выполняющий покупку в случае прокрутки времени
        /// </summary>
        private void FastBuySafeMethod()
        {
            if (regime == 1 || regime == 3 || regime == 4)
            {
                CreateNewDial(true);
            }
        }

        /// <summary>
        /// Быстрая продажа
        /// </summary>
        public void FastSell()
        {
            Thread sellThread = new Thread(FastSellSafeMethod);
            sellThread.CurrentCulture = new CultureInfo("ru-RU", false);
            sellThread.IsBackground = true;
            sellThread.Start();
        }

        private void FastSellSafeMethod()
        {
            if (regime == 1 || regime == 3 || regime == 4)
            {
                CreateNewDial(false);
            }
        }

        /// <summary>
        /// Запускается методом KillAll - безопасно отключает ВСЕ сделки (точнее посылает запрос на их отключение)
        /// </summary>
        public void KillAllDial()
        {
            Thread killThread = new Thread(KillAllDealSafeMethod);
            killThread.CurrentCulture = new CultureInfo("ru-RU", false);
            killThread.IsBackground = true;
            killThread.Start();
        }

        /// <summary>
        /// Отключает ВСЕ сделки
        /// </summary>
        private void KillAllDealSafeMethod()
        {
            CloseAllDial(true);
            CloseAllDial(false);
        }

        /// <summary>
        /// Отключает определенную сделку
        /// </summary>
        public void KillDeal(int number)
        {
            KillDealSafe(number);
        }

        /// <summary>
        /// Подает запрос о выключении сделки. При попытке - вылетает ошибка - перезагружается моделька
        /// </summary>
        public void KillDealSafe(int number)
        {
            try
            {
                CloseThisDial(Journal.GetOpenDealFromNumber(number));
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
                Journal.Reload();
            }
        }

        /// <summary>
        /// Основной метод который определяет условия сделки
        /// </summary>
        public void Trade(bool CloseDeal)
        {
            int signal;
            lock (Market.lockerHistory)
            {
                if (Market.History == null) return;
                signal = Market.History[Market.History.Length - 1].Signal;
            }

            // 1 - лонг, 2 - шорт
            if (signal != 1 && signal != 2) return;
            bool isLong = signal == 1;

            if (CloseDeal)
            {
                CloseAllDial(!isLong);
            }

            if ((regimeLongShort == 1 && !isLong) || (regimeLongShort == 2 && isLong)) return;

            DialOpen[] deals = Journal.AllOpenDial;
            for (int i = 0; !piramidingOn && deals != null && i < deals.Length; i++)
            {
                if ((deals[i].result == 1 || deals[i].result == 2) && (deals[i].Open._WTF == 1) == isLong) return;
            }

            CreateNewDial(isLong);
        }

        /// <summary>
        /// Данный метод проверяет варианты перевода стопов в безубыток
        /// </summary>
        private void CheckBU()
        {
            DialOpen[] deals = Journal.AllOpenDial;
            for (int i = 0; deals != null && i < deals.Length; i++)
            {
                DialOpen deal = deals[i];
                if (deal.result != 2 || deal.Stop2._prise != 0) continue;

                bool isLong = deal.Open._WTF == 1;
                double move = isLong ? Market.lastAsk - deal.Open._prise : deal.Open._prise - Market.lastBid;

                if (move >= buLevel)
                {
                    double prise = isLong ? deal.Open._prise + buStop : deal.Open._prise - buStop;
                    ReloadStop(prise, prise, deal);
                    deal.Stop2 = deal.Stop;
                    Journal.SetOpenDial(deal.Open, null);
                }
            }
        }

        /// <summary>
        /// Данный метод не дает открывать сделку просод можно свойтись не допуская даже отправки заявки
        /// </summary>
        private bool MaxCapitalDoNotOverflow()
        {
            if (priseOneLot == 0) return true;

            double value = lotStandart;
            DialOpen[] deals = Journal.AllOpenDial;
            for (int i = 0; deals != null && i < deals.Length; i++)
            {
                value += deals[i].Open._paperValue;
            }

            return value * priseOneLot <= Static.GetCapital() * MaxPpersentOffAll / 100;
        }

        /// <summary>
        /// Перезагружает стоп
        /// </summary>
        private void ReloadStop(double newStopRedLine, double newStopPrise, DialOpen Deal)
        {
            Journal.SetOpenDial(Deal.Open, CreateStop(Deal.Open._WTF == 1, newStopRedLine, newStopPrise));
        }

        /// <summary>
        /// Проверяет активацию стопов
        /// </summary>
        private void CheckActivStop(double prise) 
        {
            DialOpen[] deals = Journal.AllOpenDial;
            for (int i = 0; deals != null && i < deals.Length; i++)
            {
                Transaction stop = deals[i].Stop;
                if (deals[i].result != 2 || stop._IdTransaction == 0) continue;

                if ((stop._WTF == 4 && prise <= stop._priseStop) || (stop._WTF == 5 && prise >= stop._priseStop))
                {
                    TakeOffAndCloseDeal(stop);
                }
            }
        }

        /// <summary>
        /// Проверяет не пришло ли время экстренной закрытия позиции. Если да то закрывает. (ставит флаг на закрытие.. далее она
        /// сама закроется)
        /// </summary>
        private void CheckExitForTime()
        {
        }

        /// <summary>
        /// Механизм проверяет не пришло ли время закрыть эту сделку исходя из курошных дивизий
        /// </summary>
        private void CheckExitForTimeThisDeal(DialOpen Deal)
        {
        }

        /// <summary>
        /// создает новую сделку в соответствии с рыночной ценой
        /// и в соответствии с приказом извне - (long-true/short-false)
        /// </summary>
        private void CreateNewDial(bool IsLong)
        {
            if (!MaxCapitalDoNotOverflow())
            {
                Journal.LentaMessage.LoadNewString(Market.lastTime.ToString() + "*Strateg*Сделка не открыта: превышен лимит капитала", true);
                return;
            }

            Transaction trans = CreateTransaction(IsLong, AntiSlip, regimeTransaktion == 1);
            Transaction stop = null;

            if (autoStop)
            {
                double line = IsLong ? trans._prise - stopRedLine : trans._prise + stopRedLine;
                stop = CreateStop(IsLong, line, line);
            }

            Journal.SetOpenDial(trans, stop);
            Execute(trans);
        }

        private Transaction CreateTransaction(bool IsLong, double _AntiSlip, bool IsLimit)
        {
            if (IsLong)
            {
                return new Transaction(lotStandart, Static.GetIDTrans(), 1, Market.lastBid + _AntiSlip, "", Market.lastTime, IsLimit);
            }
            return new Transaction(lotStandart, Static.GetIDTrans(), 2, Market.lastAsk - _AntiSlip, "", Market.lastTime, IsLimit);
        }

        /// <summary>
        /// Создает новый ордер на стоп
        /// </summary>
        private Transaction CreateStop(bool IsLong, double priseRedLine, double priseDeal)
        {
            Transaction stop = new Transaction(lotStandart, Static.GetIDTrans(), IsLong ? 4 : 5, priseDeal, "", Market.lastTime, false);
            stop._priseStop = priseRedLine;
            return stop;
        }

        /// <summary>
        /// Закрывает все позиции в этом направлении
        /// </summary>
        public void CloseAllDial(bool IsLong)
        {
            DialOpen[] deals = Journal.AllOpenDial;
            for (int i = 0; deals != null && i < deals.Length; i++)
            {
                if ((deals[i].Open._WTF == 1) == IsLong)
                {
                    CloseThisDial(deals[i]);
                }
            }
        }

        /// <summary>
        /// Полностью закрывает одну зарытую позицию
        /// </summary>
        private void CloseThisDial(DialOpen NeedToClose)
        {
            Transaction close;
            lock (Journal.lockerDeal)
            {
                if (NeedToClose.result != 2) return;
                // занимаем сделку под замком, журнал трогаем уже после него
                NeedToClose.result = 3;
                close = NeedToClose.GetCloseDialTranse(this);
            }
            Journal.SetCloseDial(NeedToClose.Open, close, NeedToClose.number);
            Execute(close);
        }

        /// <summary>
        /// Срабатывает когда юзер переподключается после падения сервера
        /// </summary>
        private void Market_ReConnectEvent()
        {
            Market.ITConnector.NewOrderArrayReadyEvent -= new Action<Order[]>(NewOrderArrayReadyEvent);
            Market.ITConnector.NewOrderArrayReadyEvent += new Action<Order[]>(NewOrderArrayReadyEvent);
        }

        #region Переговоры с сервером
        /// <summary>
        /// Новая выполненная транзакция
        /// </summary>
        public event Action<Transaction> NewTransactionExecute;

        /// <summary>
        /// Выполняет сделку
        /// </summary>
        private void Execute(Transaction Trans)
        { 
            Journal.LentaMessage.LoadNewString(Trans.GetLetterForUser(), true);

            if (regime == 4)
            {
                ThisExecute(Trans, true);
                return;
            }

            Market.SendTransaction(Trans);

            if (Trans.IsLimit)
            {
                Thread escortThread = new Thread(() => EscortOrder(Trans, limitSecondLife, true));
                escortThread.CurrentCulture = new CultureInfo("ru-RU", false);
                escortThread.IsBackground = true;
                escortThread.Start();
            }
        }

        /// <summary>
        /// Сопровождает ордер. Возможно расширист его... до ... ФСЕ
        /// </summary>
        private void EscortOrder(Transaction Trans, int SecondWaiting, bool IsFirstTime)
        {
            Thread.Sleep(SecondWaiting * 1000);

            if (Trans._valueExe >= Trans._paperValue) return;

            // 1 - открыть по рынку, 2 - стереть
            if (limitDoNotOpenAction == 1 && IsFirstTime)
            {
                ReExecuteCancelTranse(Trans, false);
                return;
            }

            Transaction kill = new Transaction(Trans._paperValue, Static.GetIDTrans(), Trans._WTF == 1 ? 7 : 9, Trans._prise, "", Market.lastTime, false);
            kill._IdTransOnServer = Trans._IdTransOnServer;
            Market.SendTransaction(kill);

            DialOpen deal = Journal.GetDealFromTransaction(Trans);
            if (deal != null)
            {
                Journal.SetEraseDial(deal.number);
            }
        }

        /// <summary>
        /// Отделяет ордер от ЗМ
        /// </summary>
        private void ThreadTransExecutorChecker()
        { 
        }

        /// <summary>
        /// Проверяет ордера что их нанесли на графе
        /// </summary>
        private void ThreadLiveOrDeadChecker()
        {
        }
     
        /// <summary>
        /// Снимает ордер со стопом
        /// </summary>
        private void TakeOffStop(Transaction Trans)
        {
        }

        /// <summary>
        /// Производит процедуру формально закрытия сделки
        /// </summary>
        private void TakeOffAndCloseDeal(Transaction Trans)
        {
            DialOpen deal;
            Transaction close;
            lock (Journal.lockerDeal)
            {
                deal = Journal.GetDealFromTransaction(Trans);
                if (deal == null || deal.result != 2) return;
                deal.result = 4;
                close = deal.GetCloseDialTranse(this);
            }
            Journal.SetCloseDial(deal.Open, close, deal.number);
            Execute(close);
        }

        private void TakeOffAndHoldDeal(Transaction Trans)
        {
        }

        /// <summary>
        /// Сопровождает любой ордер, любого света и любого времени
        /// </summary>
        private void HitTransFromMarket(Transaction Trans)
        {
        }

        /// <summary>
        /// Проверяет удачно торгуется ли бумага
        /// </summary>
        private void CheckExistTrade()
        {
        }

        /// <summary>
        /// Выполняет любой ордер отцепленно от главного отработчика ордеров
        /// </summary>
        private void ThisExecute(Transaction Trans, bool AllExe)
        {
            Journal.SetExecuteTranse(Trans._IdTransaction, Trans._prise, Trans._paperValue, AllExe);

            if (NewTransactionExecute != null)
            {
                NewTransactionExecute(Trans);
            }
        }

        /// <summary>
        /// Переподает заявку, но предварительно торкает прошлую в аут
        /// </summary>
        private void ReExecuteCancelTranse(Transaction Trans, bool IsLimit)
        {
            Transaction kill = new Transaction(Trans._paperValue, Static.GetIDTrans(), Trans._WTF == 1 ? 7 : 9, Trans._prise, "", Market.lastTime, false);
            kill._IdTransOnServer = Trans._IdTransOnServer;
            Market.SendTransaction(kill);

            Trans.IsLimit = IsLimit;
            Market.SendTransaction(Trans);
        }

        /// <summary>
        /// Метод для срабатывания при получении ордеров от беседы Quik
        /// </summary>
        private void NewOrderArrayReadyEvent(Order[] Orders)
        {
            for (int i = 0; Orders != null && i < Orders.Length; i++)
            {
                Order order = Orders[i];
                if (order.symbol != Market.ITConnector.namePaper) continue;
                if (order.state != "filled" && order.state != "partial") continue;

                Transaction trans = Journal.GetTransForId(order.cookie);
                if (trans == null || !Journal.SetExecuteTranse(order.cookie, order.price != 0 ? order.price : trans._prise, (int)order.filled, order.state == "filled")) continue;

                if (NewTransactionExecute != null)
                {
                    NewTransactionExecute(trans);
                }
            }
        }
        #endregion
    }
}
