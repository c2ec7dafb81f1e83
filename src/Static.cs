/*
 * Shared helpers: the history line and file checks the analysers and robots run before they read
 * a file, the two global id counters (Engine\\IDTrans.glbtxt, Engine\\IDDealGlobe.glbtxt, one
 * integer a line, kept across runs), the general capital (Engine\\GeneralSet.glbtxt) and the one
 * SmsMessanger all robots send through.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Bot
{
    public static class Static
    {
        /// <summary>
        /// блокировка счётчиков номеров
        /// </summary>
        private static object IDLocker = new object();

        private static object SmsLocker = new object();

        private static SmsMessanger Sms;

        /// <summary>
        /// строка свечи в формате DrasatroUpdater: YYYYMMDD,HHMMSS,OPEN,HIGH,LOW,CLOSE,VOLUME, дробная часть через точку
        /// </summary>
        public static bool IsCandleDrasatroe(string line)
        {
            if (line == null)
            {
                return false;
            }

            string[] values = line.Split(',');

            if (values.Length != 7 || values[0].Length != 8 || values[1].Length != 6)
            {
                return false;
            }

            DateTime time;
            if (!DateTime.TryParseExact(values[0] + values[1], "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                return false;
            }

            double value;
            for (int i = 2; i < 7; i++)
            {
                if (!double.TryParse(values[i], NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// файл истории существует, не пуст и каждая его строка - свеча
        /// </summary>
        public static bool IsSaveDrasatroeApdater(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }

            using (StreamReader reader = new StreamReader(fileName))
            {
                if (reader.EndOfStream)
                {
                    return false;
                }
                while (!reader.EndOfStream)
                {
                    if (!IsCandleDrasatroe(reader.ReadLine()))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// свечной анализатор читает те же файлы
        /// </summary>
        public static bool IsCandleDralalix(string line)
        {
            return IsCandleDrasatroe(line);
        }

        public static bool IsSaveDralalixApdater(string fileName)
        {
            return IsSaveDrasatroeApdater(fileName);
        }

        /// <summary>
        /// следующий номер транзакции
        /// </summary>
        public static int GetIDTrans()
        {
            return GetNextID("Engine\\IDTrans.glbtxt");
        }

        /// <summary>
        /// следующий номер сделки
        /// </summary>
        public static int GetIDDealGlobe()
        {
            return GetNextID("Engine\\IDDealGlobe.glbtxt");
        }

        /// <summary>
        /// читает последний выданный номер из файла, прибавляет единицу и сохраняет
        /// </summary>
        private static int GetNextID(string fileName)
        {
            lock (IDLocker)
            {
                int id = 0;

                if (File.Exists(fileName))
                {
                    try
                    {
                        using (StreamReader reader = new StreamReader(fileName))
                        {
                            id = Convert.ToInt32(reader.ReadLine());
                            reader.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Ошибка во время загрузки номера из файла " + fileName);
                        SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
                    }
                }

                id++;

                try
                {
                    using (StreamWriter writer = new StreamWriter(fileName, false))
                    {
                        writer.WriteLine(id);
                        writer.Close();
                    }
                }
                catch (Exception ex)
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Ошибка во время сохранения номера в файл " + fileName);
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
                }
                return id;
            }
        }

        /// <summary>
        /// общий капитал, 0 если не задан
        /// </summary>
        public static double GetCapital()
        {
            if (!File.Exists("Engine\\GeneralSet.glbtxt"))
            {
                return 0;
            }

            try
            {
                using (StreamReader reader = new StreamReader("Engine\\GeneralSet.glbtxt"))
                {
                    double capital = Convert.ToDouble(reader.ReadLine());
                    reader.Close();
                    return capital;
                }
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Общие настройки загрузка Ошибка");
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
                return 0;
            }
        }

        /// <summary>
        /// сохранить общий капитал
        /// </summary>
        public static void SaveGeneralSet(double capital)
        {
            using (StreamWriter writer = new StreamWriter("Engine\\GeneralSet.glbtxt", false))
            {
                writer.WriteLine(capital.ToString());
                writer.Close();
            }
        }

        /// <summary>
        /// общий для всех роботов отправитель смс, создаётся при первом обращении
        /// </summary>
        public static SmsMessanger GetSmsMessanger()
        {
            lock (SmsLocker)
            {
                if (Sms == null)
                {
                    Sms = new SmsMessanger();
                }
                return Sms;
            }
        }
    }
}
