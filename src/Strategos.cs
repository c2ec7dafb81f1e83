using System;
using System.Runtime.ExceptionServices;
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

        }

        private void Market_NewOrderCanselGoToServer()
        {
        }
        private void Market_NewOrderSuccesGoToServer()
        {
        }

        public void SettingsShow()
        {
        }

        public void JornalShow()
        {
        }

        public void Save()
        {
        }

        public void Load()
        {
        }

        public void Abort()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        private void Market_newCandleReadyEvent(bool isFirstTime)
        {
        }
        private void Market_LastPriseChangeEvent()
        {
        }

        /// <summary>
        /// Показывает окно которое на котором задается стоп для отдельной сделки
        /// </summary>
        public void StopForDealShowDialog(int number)
        {
        }

        /// <summary>
        /// Устанавливает стоп для отдельной сделки
        /// </summary>
        public void SetStopForDeal(int numberDeal, double priseRedLine, double priseStop)
        {
        }

        /// <summary>
        /// Быстрая покупка
        /// </summary>
        public void FastBuy()
        {
        }

        /// <summary>
        /// Метод выполняющий покупку в случае прокрутки времени
        /// </summary>
        private void FastBuySafeMethod()
        {
        }

        /// <summary>
        /// Быстрая продажа
        /// </summary>
        public void FastSell()
        {
        }

        private void FastSellSafeMethod()
        {
        }

        /// <summary>
        /// Запускается методом KillAll - безопасно отключает ВСЕ сделки (точнее посылает запрос на их отключение)
        /// </summary>
        public void KillAllDial()
        {
        }

        /// <summary>
        /// Отключает ВСЕ сделки
        /// </summary>
        private void KillAllDealSafeMethod()
        {
        }

        /// <summary>
        /// Отключает определенную сделку
        /// </summary>
        public void KillDeal(int number)
        {
        }

        /// <summary>
        /// Подает запрос о выключении сделки. При попытке - вылетает ошибка - перезагружается моделька
        /// </summary>
        public void KillDealSafe(int number)
        {
        }

        /// <summary>
        /// Основной метод который определяет условия сделки
        /// </summary>
        public void Trade(bool CloseDeal)
        {
        }

        /// <summary>
        /// Данный метод проверяет варианты перевода стопов в безубыток
        /// </summary>
        private void CheckBU()
        {
        }

        /// <summary>
        /// Данный метод не дает открывать сделку просод можно свойтись не допуская даже отправки заявки
        /// </summary>
        private bool MaxCapitalDoNotOverflow()
        {
            return true;
        }

        /// <summary>
        /// Перезагружает стоп
        /// </summary>
        private void ReloadStop(double newStopRedLine, double newStopPrise, DialOpen Deal)
        {
        }

        /// <summary>
        /// Проверяет активацию стопов
        /// </summary>
        private void CheckActivStop(double prise) 
        {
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
        }

        private Transaction CreateTransaction(bool IsLong, double _AntiSlip, bool IsLimit)
        {
            return null;
        }

        /// <summary>
        /// Создает новый ордер на стоп
        /// </summary>
        private Transaction CreateStop(bool IsLong, double priseRedLine, double priseDeal)
        {
            return null;
        }

        /// <summary>
        /// Закрывает все позиции в этом направлении
        /// </summary>
        public void CloseAllDial(bool IsLong)
        {
        }

        /// <summary>
        /// Полностью закрывает одну зарытую позицию
        /// </summary>
        private void CloseThisDial(DialOpen NeedToClose)
        {
        }

        /// <summary>
        /// Срабатывает когда юзер переподключается после падения сервера
        /// </summary>
        private void Market_ReConnectEvent()
        {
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
        }

        /// <summary>
        /// Сопровождает ордер. Возможно расширист его... до ... ФСЕ
        /// </summary>
        private void EscortOrder(Transaction Trans, int SecondWaiting, bool IsFirstTime)
        {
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
        }

        /// <summary>
        /// Переподает заявку, но предварительно торкает прошлую в аут
        /// </summary>
        private void ReExecuteCancelTranse(Transaction Trans, bool IsLimit)
        {
        }

        /// <summary>
        /// Метод для срабатывания при получении ордеров от беседы Quik
        /// </summary>
        private void NewOrderArrayReadyEvent(Order[] Orders)
        {
        }
        #endregion
    }
}
