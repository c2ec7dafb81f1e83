using System;

namespace Bot
{
    /// <summary>
    /// Сервисный класс. Представляет собой простую сделку.
    /// </summary>
    public class Dial
    {
        /// <summary>
        /// Тип сделки. Лонг или нет
        /// </summary>
        public bool _IsLong;
        /// <summary>
        /// Цена открытия
        /// </summary>
        public double _priseOpen;
        /// <summary>
        /// Цена закрытия
        /// </summary>
        public double _priseClose;
        /// <summary>
        /// Маркер времени открытия
        /// </summary>
        public DateTime _TimeOpen;
        /// <summary>
        /// Маркер времени закрытия
        /// </summary>
        private DateTime _TimeClose;

        /// <summary>
        /// Выводит строку, содержащую параметры сделки, разделённые знаком "*".
        /// </summary>
        /// <returns></returns>
        public string GetSaveString()
        {
            string info = string.Empty;
            info = info + this._IsLong.ToString() + "*";
            info = info + this._priseOpen.ToString() + "*";
            info = info + this._priseClose.ToString() + "*";
            info = info + this._TimeOpen.ToString() + "*";
            info = info + this._TimeClose.ToString() + "*";
            info = info + this._profit.ToString() + "*";
            info = info + this._profitInPersent.ToString() + "*";
            return info;
        }
        /// <summary>
        /// Загоняет в сделку параметры сделки из строки. Параметры в строке разделены знаком "*"
        /// </summary>
        /// <param name="save"></param>
        public void SetFromSaveString(string save)
        {
            string[] s = save.Split('*');
            this._IsLong = Convert.ToBoolean(s[0]);
            this._priseOpen = Convert.ToDouble(s[1]);
            this._priseClose = Convert.ToDouble(s[2]);
            this._TimeOpen = Convert.ToDateTime(s[3]);
            this._TimeClose = Convert.ToDateTime(s[4]);
            this._profit = Convert.ToDouble(s[5]);
            this._profitInPersent = Convert.ToDouble(s[6]);
        }
        /// <summary>
        /// Прибыль
        /// </summary>
        public double _profit = 0;
        /// <summary>
        /// Прибыль в процентах
        /// </summary>
        public double _profitInPersent = 0;

        public Dial(bool IsLong, double PriseOpen, DateTime TimeOpen)
        {
            this._IsLong = IsLong;
            this._priseOpen = PriseOpen;
            this._TimeOpen = TimeOpen;
        }
        /// <summary>
        /// Пустая сделка. (Нужна для сериализации)
        /// </summary>
        public Dial()
        {
        }
        /// <summary>
        /// Осуществляет закрытие сделки.
        /// На основании данных параметров рассчитываются параметры прибыли
        /// </summary>
        /// <param name="PriseClose"></param>
        /// <param name="TimeClose"></param>
        public void Close(double PriseClose, DateTime TimeClose)
        {
            this._priseClose = PriseClose;
            this._TimeClose = TimeClose;
            SetParams();
        }
        /// <summary>
        /// Формирует строку для вывода
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string str = string.Empty;
            str += "Паттерн№: ";
            if (this._IsLong)
            {
                str += " Лонг. ";
            }
            else
            {
                str += " Шорт. ";
            }
            str += "Открытие: " + this._TimeOpen.ToString() + ". Цена: " + this._priseOpen.ToString();
            str += " Закрытие: " + this._TimeClose.ToString() + ". Цена: " + this._priseClose.ToString();
            str += " Профит: " + Math.Round(this._profitInPersent, 3).ToString();
            return str;
        }
        /// <summary>
        /// Устанавливает параметры сделки
        /// </summary>
        private void SetParams()
        {
            if (_IsLong)
            {
                _profit = _priseClose - _priseOpen;
                _profitInPersent = _profit / (_priseOpen / 100);
                if (_profit == 0)
                {
                    _profit = 0.0001;
                    _profitInPersent = 0.0001;
                }
            }
            else
            {
                _profit = _priseOpen - _priseClose;
                _profitInPersent = _profit / (_priseOpen / 100);
                if (_profit == 0)
                {
                    _profit = 0.0001;
                    _profitInPersent = 0.0001;
                }
            }
        }
    }
}
