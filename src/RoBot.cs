/*
 * Holds a price bar (Candle) that converts to and from comma-separated text lines, plus a bot
 * (RoBot) that ties a MarketModel and a Strategos together under one name prefix. That prefix
 * names every file the bot keeps under the Engine folder. Load must run, through the named
 * constructor or directly, before Save, Abort, Delete or ActivateListen, because they use the
 * Market and Strateg objects it creates. Save writes the bot's own active flag and then asks both
 * parts to save.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Bot
{
    public struct Candle
    {
        public DateTime time;
        public double open;
        public double high;
        public double close;
        public double low;
        public double volume;
        /// <summary>
        /// Expects comma-separated fields: date as yyyyMMdd, time as HHmmss, then open, high, low,
        /// close and volume. For example, "20240131,093000,100.5,..." gives 31 January 2024 at
        /// 09:30:00. Fewer than seven fields or shorter date and time fields make the indexing
        /// throw.
        /// </summary>
        public void SetCandleFromString(string In)
        {
            string[] InVal = In.Split(',');
            // Takes the date and time by fixed character positions, so both fields need leading
            // zeros, such as "093000" and not "93000".
            time = new DateTime(Convert.ToInt32(InVal[0][0].ToString() + InVal[0][1].ToString() + InVal[0][2].ToString() + InVal[0][3].ToString()),
                            Convert.ToInt32(InVal[0][4].ToString() + InVal[0][5].ToString()),
                                Convert.ToInt32(InVal[0][6].ToString() + InVal[0][7].ToString()),
                                    Convert.ToInt32(InVal[1][0].ToString() + InVal[1][1].ToString()),
                                        Convert.ToInt32(InVal[1][2].ToString() + InVal[1][3].ToString()),
                                            Convert.ToInt32(InVal[1][4].ToString() + InVal[1][5].ToString()));
            string[] Value = In.Split(',');
            string[] TempVal;
            if ((TempVal = Value[2].Split('.')).Length == 2)
            {
                open = Convert.ToDouble(TempVal[0] + ',' + TempVal[1]);
            }
            else
            {
                open = Convert.ToDouble(TempVal[0]);
            }
            if ((TempVal = Value[3].Split('.')).Length == 2)
            {
                high = Convert.ToDouble(TempVal[0] + ',' + TempVal[1]);
            }
            else
            {
                high = Convert.ToDouble(TempVal[0]);
            }
            if ((TempVal = Value[4].Split('.')).Length == 2)
            {
                low = Convert.ToDouble(TempVal[0] + ',' + TempVal[1]);
            }
            else
            {
                low = Convert.ToDouble(TempVal[0]);
            }
            if ((TempVal = Value[5].Split('.')).Length == 2)
            {
                close = Convert.ToDouble(TempVal[0] + ',' + TempVal[1]);
            }
            else
            {
                close = Convert.ToDouble(TempVal[0]);
            }
            if ((TempVal = Value[6].Split('.')).Length == 2)
            {
                volume = Convert.ToDouble(TempVal[0] + ',' + TempVal[1]);
            }
            else
            {
                volume = Convert.ToDouble(TempVal[0]);
            }
        }
        /// <summary>
        /// Replaces only the date part and keeps the current hour, minute and second. Input that is
        /// not exactly 8 characters is ignored and leaves time unchanged.
        /// </summary>
        public void SetDateFromQuikCells(string DateCells)
        {
            if (DateCells.Length != 8)
            {
                return;
            }
            string TempString = string.Empty;
            TempString += DateCells[0].ToString();
            TempString += DateCells[1].ToString();
            TempString += DateCells[2].ToString();
            TempString += DateCells[3].ToString();
            int Year = Convert.ToInt32(TempString);
            TempString = string.Empty;
            TempString += DateCells[4].ToString();
            TempString += DateCells[5].ToString();
            int Month = Convert.ToInt32(TempString);
            TempString = string.Empty;
            TempString += DateCells[6].ToString();
            TempString += DateCells[7].ToString();
            int Day = Convert.ToInt32(TempString);
            // An impossible date, such as month 13, makes the DateTime constructor throw.
            DateTime NewTime = new DateTime(Year, Month, Day, time.Hour, time.Minute, time.Second);
            time = NewTime;
        }
        /// <summary>
        /// Replaces only the time of day and keeps the current date. On a new Candle the date is
        /// still 0001-01-01. Input that is not exactly 6 characters is ignored.
        /// </summary>
        public void SetTimeFromQuikCells(string TimeCells)
        {
            if (TimeCells.Length != 6)
            {
                return;
            }
            string TempString = string.Empty;
            TempString += TimeCells[0].ToString();
            TempString += TimeCells[1].ToString();
            int Hour = Convert.ToInt32(TempString);
            TempString = string.Empty;
            TempString += TimeCells[2].ToString();
            TempString += TimeCells[3].ToString();
            int Mouth = Convert.ToInt32(TempString);
            TempString = string.Empty;
            TempString += TimeCells[4].ToString();
            TempString += TimeCells[5].ToString();
            int Second = Convert.ToInt32(TempString);
            DateTime NewTime = new DateTime(time.Year, time.Month, time.Day, Hour, Mouth, Second);
            time = NewTime;
        }
        /// <summary>
        /// Gives unpadded parts with a trailing comma. For example, 5 March 2024 becomes
        /// "2024,3,5,".
        /// </summary>
        public string GetDate()
        {
            string ToAns = Convert.ToString(time.Year) + ',';
            ToAns += Convert.ToString(time.Month) + ',';
            ToAns += Convert.ToString(time.Day) + ',';
            return ToAns;
        }
        /// <summary>
        /// Builds the same line shape that SetCandleFromString reads: a date field, a time field,
        /// then open, high, low, close and volume. Month, day, hour, minute and second are padded
        /// to two digits. For example, 09:05:07 on 5 March 2024 becomes "20240305,090507,".
        /// </summary>
        public string GetString()
        {
            string ToAns = string.Empty;
            ToAns += time.Year.ToString();
            if (time.Month > 9)
            {
                ToAns += time.Month.ToString();
            }
            else
            {
                ToAns += "0" + time.Month.ToString();
            }
            if (time.Day > 9)
            {
                ToAns += time.Day.ToString() + ",";
            }
            else
            {
                ToAns += "0" + time.Day.ToString() + ",";
            }
            if (time.Hour > 9)
            {
                ToAns += time.Hour.ToString();
            }
            else
            {
                ToAns += "0" + time.Hour.ToString();
            }
            if (time.Minute > 9)
            {
                ToAns += time.Minute.ToString();
            }
            else
            {
                ToAns += "0" + time.Minute.ToString();
            }
            if (time.Second > 9)
            {
                ToAns += time.Second.ToString() + ",";
            }
            else
            {
                ToAns += "0" + time.Second.ToString() + ",";
            }
            // Invariant culture always writes a dot as the decimal separator, whatever the
            // machine's culture is.
            ToAns += open.ToString(CultureInfo.InvariantCulture) + ",";
            ToAns += high.ToString(CultureInfo.InvariantCulture) + ",";
            ToAns += low.ToString(CultureInfo.InvariantCulture) + ",";
            ToAns += close.ToString(CultureInfo.InvariantCulture) + ",";
            ToAns += volume.ToString(CultureInfo.InvariantCulture);
            return ToAns;
        }
    }
    /// <summary>
    /// One trading bot. _namePrefics is the prefix of all its file names, and IsActiv is the only
    /// setting this class stores itself.
    /// </summary>
    public class RoBot
    {
        public string _namePrefics = null;
        public Strategos Strateg;
        public MarketModel Market;
        public bool IsActiv = false;
        public RoBot(string Name)
        {
            _namePrefics = Name;
            Load(_namePrefics);
        }
        /// <summary>
        /// Leaves Market and Strateg null, so Load must be called before any other method that uses
        /// them.
        /// </summary>
        public RoBot()
        {

        }
        public void SettingsPanelUI(BotKeeper _Keeper)
        {
            BotOneSetUI _F = new BotOneSetUI(this, _Keeper);
            _F.ShowDialog();
        }
        /// <summary>
        /// Makes new market and strategy objects on every call. The strategy gets the same Market
        /// instance, so the two share one market model.
        /// </summary>
        public void Load(string name)
        {
            _namePrefics = name;
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId
                + " Загрузка бота " + _namePrefics);
            Market = new MarketModel(name);
            Strateg = new Strategos(Market, name);
            // If the settings file is missing, IsActiv keeps its current value, which is false on
            // a newly built bot.
            if (File.Exists(@"Engine\" + _namePrefics + "General.gltxt"))
            {
                try
                {
                    using (StreamReader MyReader = new StreamReader(@"Engine\" + _namePrefics + "General.gltxt"))
                    {
                        // Only the first line is read, and it must parse as a boolean. Any other
                        // text throws here, which is logged below and leaves IsActiv unchanged.
                        IsActiv = Convert.ToBoolean(MyReader.ReadLine());
                        MyReader.Close();
                    }
                }
                catch (Exception exc)
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId
                    + " Ошибка при загрузке бота");
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + exc.ToString());
                }
            }
        }
        /// <summary>
        /// The calls to Strateg.Save and Market.Save run even when writing the flag fails, because
        /// the exception is caught and only logged.
        /// </summary>
        public void Save()
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId
                + " Сохранение бота " + _namePrefics);
            try
            {
                // The false argument overwrites the file, so it always holds just the current
                // flag.
                using (StreamWriter Writer = new StreamWriter(@"Engine\" + _namePrefics + "General.gltxt", false))
                {
                    Writer.WriteLine(IsActiv);
                    Writer.Close();
                }
            }
            catch (Exception exc)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId
                    + " Сохранение основных настроек Ошибка");
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + exc.ToString());
            }
            Strateg.Save();
            Market.Save();
        }
        /// <summary>
        /// A bot with no name logs a message and deletes nothing.
        /// </summary>
        public void Delete()
        {
            if (_namePrefics == null)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId
                    + " Удаление всех файлов бота не возможно. Бот Null");
            }
            else
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId
                    + " Удаление всех файлов бота. " + _namePrefics);
                // The strategy is aborted before its files are removed. The market is not aborted
                // here.
                Strateg.Abort();
                // File.Delete does not throw when a file is absent, so a bot that never wrote some
                // of these files is still deleted without error.
                File.Delete(@"Engine\" + _namePrefics + "General.gltxt");
                File.Delete(@"Engine\" + _namePrefics + "Strateg.glbtxt");
                File.Delete(@"Engine\" + _namePrefics + "OpenDealJornal.glbtxt");
                File.Delete(@"Engine\" + _namePrefics + "CloseDealJornal.glbtxt");
                File.Delete(@"Engine\" + _namePrefics + "LentaJornal.glbtxt");
                File.Delete(@"Engine\" + _namePrefics + "MessangerSet.glbtxt");
                File.Delete(@"Engine\" + _namePrefics + "Settings.glbtxt");
                File.Delete(@"Engine\" + _namePrefics + "Drasatro.gltxt");
                File.Delete(@"Engine\" + _namePrefics + "SmartCom.gltxt");
                File.Delete(@"Engine\" + _namePrefics + "Quik.gltxt");
            }
        }
        /// <summary>
        /// Saves first, so the state is written before the market and the strategy are aborted.
        /// </summary>
        public void Abort()
        {
            Save();
            Market.Abort();
            Strateg.Abort();
        }
        /// <summary>
        /// Passes the call on to the market's reconnect, so Load must have created Market first.
        /// </summary>
        public void ActivateListen()
        {
            Market.ReConnect();
        }
    }
}
