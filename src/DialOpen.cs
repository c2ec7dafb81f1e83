using System;


namespace Bot
{
    /// <summary>
    /// Диалоги закрытия и открытия позиций экземпляра
    /// </summary>
    public class DialOpen
    {
        public Transaction Open;
        public Transaction Stop;
        public Transaction Stop2;
        public Transaction Close;

        public int number;
        public int result;
        /// <summary>
        /// создать обнуленный
        /// </summary>
        public DialOpen()
        {
            Open = new Transaction();
            Stop = new Transaction();
            Stop2 = new Transaction();
            Close = new Transaction();
            number = -1;
            result = -1;
        }
        /// <summary>
        /// получить закрывающую транзакцию
        /// </summary>
        /// <returns></returns>
        public Transaction GetCloseDialTranse(Strategos Strateg)
        {
            int WTF, ID;
            ID = Static.GetIDTrans();
            Transaction close;

            if (Open._WTF == 1)
            {
                WTF = 2;
                close = new Transaction(Convert.ToInt32(Open._valueExe), ID, WTF, Strateg.Market.lastAsk, "", Strateg.Market.lastTime, false);
            }
            else
            {
                WTF = 1;
                close = new Transaction(Convert.ToInt32(Open._valueExe), ID, WTF, Strateg.Market.lastBid, "", Strateg.Market.lastTime, false); //ставим на закрытие
            }
            return close;
        }
        /// <summary>
        /// получить результат в строковом варианте
        /// </summary>
        /// <returns></returns>
        public string GetResultInString()
        {
            string info = "";
            if (result == 0)
            {
                info += "     Закрыта  ";
            }

            if (result == 1)
            {
                info += "Открываем  ";
            }

            if (result == 2)
            {
                info += "    Открыта   ";
            }

            if (result == 3)
            {
                info += "Закрываем  ";
            }

            if (result == 4)
            {
                info += "СтопВкл  ";
            }

            if (result == 5)
            {
                info += "Отстопило";
            }

            if (result == 6)
            {
                info += "Отвергнута";
            }

            if (result == 7)
            {
                info += "Ошибка";
            }
            return info;
        }
        /// <summary>
        /// получить в виде строки информацию об открывающей транзакции в формате для пользователя
        /// Данная информация выводится в журнал приложения (сейчас)
        ///
        /// </summary>
        /// <returns></returns>
        public string GetOpenStringForUser()
        {
            string info = "";

            info = info + Open.Time.ToString() + "*Strateg*Open: " + Open.Time.ToShortDateString() + " " + Open.Time.ToShortTimeString() + " ";


            if (Open._WTF == 1)
            {
                info = info + "Long";
            }
            else
            {
                info = info + "Short";
            }

            info = info + " Pr: " + Open._priseExe;
            info = info + " V: " + Open._paperValue;
            return info;
        }
        /// <summary>
        /// получить в виде строки информацию об открывающей транзакции в формате для пользователя
        /// Данная информация выводится в журнал приложения (сейчас)
        /// </summary>
        /// <returns></returns>
        public string GetCloseStringForUser()
        {
            string info = "";
            info = info + Open.Time.ToString() + "*Strateg*Close: " + Open.Time.ToShortDateString() + " " + Open.Time.ToShortTimeString() + " ";
            if (Open._WTF == 1)
            {
                info = info + "Long";
            }
            else
            {
                info = info + "Short";
            }

            info = info + " Pr: " + Open._priseExe;
            info = info + " V: " + Open._paperValue;
            return info;
        }
        /// <summary>
        /// взять в строковом экземпляре информацию обо всех транзакциях цепочки
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {// метод, который сохраняет класс в строку

            string Save = "";

            Save = Save + Open.GetSaveString() + "#";
            Save = Save + Stop.GetSaveString() + "#";
            Save = Save + Stop2.GetSaveString() + "#";
            Save = Save + Close.GetSaveString() + "#";

            Save = Save + number + "#";
            Save = Save + result + "#";

            return Save;
        }

        /// <summary>
        /// Загружает цепочку из строки с описанием цепочки
        /// </summary>
        /// <param name="Save"></param>
        public void FromString(string Save)
        {
            string[] split = Save.Split('#');
            Open.SetFromSaveString(split[0]);
            Stop.SetFromSaveString(split[1]);
            Stop2.SetFromSaveString(split[2]);
            Close.SetFromSaveString(split[3]);
            number = Convert.ToInt32(split[4]);
            result = Convert.ToInt32(split[5]);
        }
    }
}
