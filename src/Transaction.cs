/*
 * Holds one order that is sent to or executed by the server: its volume, a numeric kind code in
 * _WTF, prices, filled volume and ids. It renders itself four ways: a log line for the user, a
 * Quik transaction string, a string that cancels it on the server, and a '*'-separated save
 * record. SetFromSaveString reads that record back by position, so both methods must keep the same
 * field order.
 */
using System;

namespace Bot
{
    /// <summary>
    /// Класс описывающий Транзакции - наши действия отправленные на сервер
    /// </summary>
    public class Transaction
    {
        public DateTime Time;

        /// <summary>
        /// Ordered volume in lots. Strategos treats the order as fully filled once _valueExe
        /// reaches this value.
        /// </summary>
        public int _paperValue;

        /// <summary>
        /// Что мы делаем: Открываем или закрываем позицию + покупаем/продаем
        /// </summary>
        public int _WTF;

        /// <summary>
        /// Цена транзакции при заключении сделки
        /// </summary>
        
        public double _prise;

        /// <summary>
        /// Trigger level for stop kinds 4 and 5. Strategos closes a deal when the price falls to
        /// this level on a kind 4 stop, or rises to it on a kind 5 stop.
        /// </summary>
        public double _priseStop;

        /// <summary>
        /// Цена которой мы реально получили
        /// </summary>
        public double _priseExe;

        /// <summary>
        /// Volume filled so far. It starts at 0 and is a double, unlike the int _paperValue.
        /// </summary>
        public double _valueExe = 0;

        /// <summary>
        /// Выведенная информация обо всем происходящем в этом обьекте и остальных его "друзьях"
        /// </summary>
        public string _dopInfo;

        /// <summary>
        /// Local id. It is sent as TRANS_ID and matched against incoming order cookies.
        /// </summary>
        public int _IdTransaction;

        /// <summary>
        /// Номер в "Системе" "нашего" ордера
        /// </summary>
        public string _IdTransOnServer;

        /// <summary>
        /// Both constructors reset this to 0. Its only other use here is the save record.
        /// </summary>
        public int _Result;

        public bool IsLimit;

        public Transaction(int paperValue, int IdTransaction, int WTF, double prise, string dopinfo, DateTime MyTime, bool _isLimit)
        {
            _paperValue = paperValue;
            _IdTransaction = IdTransaction;
            _WTF = WTF;
            _prise = prise;
            _dopInfo = dopinfo;
            Time = MyTime;
            _Result = 0;
            IsLimit = _isLimit;
        }

        /// <summary>
        /// Empty object for SetFromSaveString to fill. _dopInfo is "0" rather than null, so the log
        /// line ends in "Sys:0".
        /// </summary>
        public Transaction()
        {
            _paperValue = 0;
            _IdTransaction = 0;
            _WTF = 0;
            _prise = 0;
            _dopInfo = "0";
            Time = DateTime.MinValue;
            _Result = 0;
            IsLimit = false;
        }

        /// <summary>
        /// Возвращает строку лога
        /// </summary>
        public string GetLetterForUser()
        {
            // Узнать время со слэшами
            string BufferSrt = Time.ToString();

            // Описать основные действие ордера
            BufferSrt += "*TR*#" + _IdTransaction;
            // Kinds 7, 8, 9 and any unknown code get no label, so the text runs straight from the
            // id to ". VL:".
            if (_WTF == 1)
            {
                BufferSrt += ";B;"; // Покупка в лонг 
            }
            else if (_WTF == 2)
            {
                BufferSrt += ";S;"; // Покупка в шорт 
            }
            else if (_WTF == 3)
            {
                BufferSrt += "StopKill";
            }
            else if (_WTF == 4)
            {
                BufferSrt += "StopLong";
            }
            else if (_WTF == 5)
            {
                BufferSrt += "StopShort";
            }
            else if (_WTF == 6)
            {
                BufferSrt += "StopGo";
            }

            // Example: id 12, kind 1, volume 2, price 100.5 and empty _dopInfo give
            // "<time>*TR*#12;B;. VL:2. PR:100.5. Sys:". The decimal separator follows the thread
            // culture.
            BufferSrt +=  ". VL:" + _paperValue + ". PR:" + _prise;

            if (_dopInfo != null)
            {
                BufferSrt += ". Sys:" + _dopInfo;
            }

            return BufferSrt;
        }

        /// <summary>
        /// Возвращает строку транзакции для Quik
        /// </summary>
        public string GetLatterForQuik()
        {
            string Latter = string.Empty;

            // Kinds 1 and 2 are market orders sent with PRICE=0. Each check is a separate if, but
            // only one can match a given _WTF.
            if (_WTF == 1)
            {
                Latter += "TYPE=M;" + "ACTION=NEW_ORDER;";
                Latter += "OPERATION=B;";
                Latter += "QUANTITY=" + _paperValue + ";";
                Latter += "PRICE=" + 0 + ";";
            }
            if (_WTF == 2)
            {
                Latter += "TYPE=M;" + "ACTION=NEW_ORDER;";
                Latter += "OPERATION=S;";
                Latter += "QUANTITY=" + _paperValue + ";";
                Latter += "PRICE=" + 0 + ";";
            }
            // A long position's stop is a sell stop order, and a short position's stop (kind 5) is
            // a buy.
            if (_WTF == 4)
            {
                Latter += "ACTION=NEW_STOP_ORDER;";
                Latter += "OPERATION=S;";
                Latter += "QUANTITY=" + _paperValue + ";";
                Latter += "TYPE=M;";
                Latter += "STOP_ORDER_KIND=SIMPLE_STOP_ORDER;";
            }
            if (_WTF == 5)
            {
                Latter += "ACTION=NEW_STOP_ORDER;";
                Latter += "OPERATION=B;";
                Latter += "QUANTITY=" + _paperValue + ";";
                Latter += "TYPE=M;";
                Latter += "STOP_ORDER_KIND=SIMPLE_STOP_ORDER;";
            }
            if (_WTF == 3)
            {
                Latter += "ACTION=KILL_STOP_ORDER; ";
                Latter += "STOP_ORDER_KEY=" + _IdTransOnServer + "; ";
            }

            // Если удаляем обычный
            if (_WTF == 7 || _WTF == 8 || _WTF == 9)
            {
                Latter +=  "ACTION=KILL_ORDER; ";
                Latter += "ORDER_KEY=" + _IdTransOnServer + ";";
            }

            // TRANS_ID is always appended. For a code no branch handles, such as 6, the string
            // holds only this pair.
            Latter += "TRANS_ID=" + _IdTransaction + "; ";

            return Latter;
        }

        // Возвращает строку снятия заявки
        public string GetLatterSuisade()
        {
            string Latter2 = string.Empty;

            // Ordinary kinds map to KILL_ORDER and stop kinds to KILL_STOP_ORDER. Any other code
            // returns an empty string with no TRANS_ID.
            if (_WTF == 1 || _WTF == 2 || _WTF == 7 || _WTF == 8 || _WTF == 9)
            {
                Latter2 += "ACTION=KILL_ORDER; ";
                Latter2 += "ORDER_KEY=" + _IdTransOnServer + ";";
            }
            else if(_WTF == 4 || _WTF == 5 || _WTF == 3)
            {
                Latter2 += "ACTION=KILL_STOP_ORDER;";
                Latter2 += "ORDER_KEY=" + _IdTransOnServer + ";";
            }
            else
            {
                return "";
            }

            // This uses the fixed id 777, not _IdTransaction.
            Latter2 += "TRANS_ID=777;";
            return Latter2;
        }

        /// <summary>
        /// Возвращает строку которая является описанием нашего обекта. Применимо для последующего восстановления
        /// </summary>
        public string GetSaveString()
        {
            string SaveString = string.Empty;

            // Twelve fields, each followed by '*', so Split gives 13 parts with an empty last one.
            // Text fields must not contain '*'. Dates and numbers use the current culture both
            // when written and when read back.
            SaveString += Time.ToString() + "*";
            SaveString += _paperValue.ToString() + "*";
            SaveString += _WTF.ToString() + "*";
            SaveString += _prise.ToString() + "*";
            SaveString += _priseStop.ToString() + "*";
            SaveString += _priseExe.ToString() + "*";
            SaveString += _valueExe.ToString() + "*";
            SaveString += _dopInfo + "*";
            SaveString += _IdTransaction.ToString() + "*";
            SaveString += _Result.ToString() + "*";
            SaveString += _IdTransOnServer + "*";
            SaveString += IsLimit.ToString() + "*";

            return SaveString;
        }

        /// <summary>
        /// Устанавливает значения этого объекта по строке сохранения
        /// </summary>
        public void SetFromSaveString(string save)
        {
            // Null or empty input leaves every field unchanged.
            if (save == null || save == "")
            {
                return;
            }

            string[] SaveArray = save.Split('*');
            Time = Convert.ToDateTime(SaveArray[0]);
            _paperValue = Convert.ToInt32(SaveArray[1]);
            _WTF = Convert.ToInt32(SaveArray[2]);
            _prise = Convert.ToDouble(SaveArray[3]);
            _priseStop = Convert.ToDouble(SaveArray[4]);
            _priseExe = Convert.ToDouble(SaveArray[5]);
            _valueExe = Convert.ToDouble(SaveArray[6]);
            _dopInfo = SaveArray[7];
            _IdTransaction = Convert.ToInt32(SaveArray[8]);
            _Result = Convert.ToInt32(SaveArray[9]);
            // A null server id was saved as an empty field, so it comes back as "" rather than
            // null.
            _IdTransOnServer = SaveArray[10];
            IsLimit = Convert.ToBoolean(SaveArray[11]);
        }
    }
}
