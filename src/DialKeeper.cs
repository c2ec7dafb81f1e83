/*
 * Keeps the bot's trades as a growing array of Dial objects, where a trade whose _profit is 0
 * counts as still open. SetNewDial either closes that open trade with the next transaction's price
 * and time or appends a new one. The list round-trips through a '#'-terminated string built from
 * each Dial's own save string. The reporting section derives statistics from the trades (totals,
 * averages, win and loss counts and streaks, maximum drawdown and a Sharpe-style ratio), and
 * GetReport joins nineteen of them into one text block. The private statistics read MyDial
 * directly and assume it is non-null and non-empty, so callers reach them only after a null check.
 */
using System;
using System.Timers;

namespace Bot
{
    public class DialKeeper
    {
        /// <summary>
        /// All trades in the order they were opened; null until the first SetNewDial or a load from
        /// a non-empty save string.
        /// </summary>
        Dial[] MyDial;

        /// <summary>
        /// Each Dial's save string is followed by '#', so two trades give "a#b#"; SetFromSaveString
        /// relies on that trailing separator. A keeper with no trades gives an empty string.
        /// </summary>
        public string GetSaveString()
        {
            string st = string.Empty;

            if (MyDial == null) return "";
            for (int i = 0; i < MyDial.Length; i++)
            {
                st = st + MyDial[i].GetSaveString() + "#";
            }

            return st;
        }

        public void SetFromSaveString(string save) // записываем информацио о сделках
        {
            if (save == null || save == "") return;
            string[] strs = save.Split('#');
            // Splitting "a#b#" yields three parts, the last one empty, so Length - 1 drops it. A
            // string lacking the final '#' loses its last trade. Any trades already held are
            // replaced, not merged.
            MyDial = new Dial[strs.Length - 1];

            for (int i = 0; i < MyDial.Length; i++)
            {
                MyDial[i] = new Dial();
                MyDial[i].SetFromSaveString(strs[i]);
            }
        }

        /// <summary>
        /// Calls alternate between opening and closing: while the last trade's _profit is 0 the
        /// transaction closes it at its _prise and Time, and Islong is ignored; once it has a
        /// non-zero profit, a new trade is opened with the given direction.
        /// </summary>
        public void SetNewDial(Transaction NextTrans, bool Islong) // добавляем информацию о новой транзакции
        {
            Dial[] dial;

            if (MyDial == null)
            {
                MyDial = new Dial[1];
                MyDial[0] = new Dial(Islong, NextTrans._prise, NextTrans.Time);
            }
            else
            {
                if (MyDial[MyDial.Length-1]._profit == 0)
                {
                    MyDial[MyDial.Length - 1].Close(NextTrans._prise, NextTrans.Time);
                }
                else
                {
                    // The array is copied into one that is a slot longer, so each append costs
                    // time proportional to the number of trades.
                    dial = new Dial[MyDial.Length + 1];

                    for (int i = 0; i < MyDial.Length; i++)
                    {
                        dial[i] = MyDial[i];
                    }

                    dial[MyDial.Length] = new Dial(Islong, NextTrans._prise, NextTrans.Time);

                    MyDial = dial;
                }
            }
        }

        /// <summary>
        /// May be the open trade or the last closed one. The stored object itself is returned, so
        /// changes to it change the keeper's data.
        /// </summary>
        public Dial GetLastDial() // последняя открытая транзакция
        {
            if (MyDial == null) return null;

            return MyDial[MyDial.Length - 1];
        }

        /// <summary>
        /// One entry per counted trade, in order; because GetAllDial leaves out a trailing open
        /// trade, the array ends before it. Null when there are no trades or none is closed.
        /// </summary>
        public double[] GetProfitArray() // дернуть массив прибыли в процентах
        {
            if (MyDial == null) return null;
            if (GetAllDial() == 0) return null;

            double[] dol = new double[GetAllDial()];

            for (int i = 0; i < GetAllDial(); i++)
            {
                dol[i] = MyDial[i]._profitInPersent;
            }

            return dol;
        }

        #region Отчетность

        /// <summary>
        /// Includes the open trade, if any; every line ends with CRLF.
        /// </summary>
        public string GetAllDialInString() // данные по всем транзакцим
        {
            if (MyDial == null) return null;

            string st = string.Empty;
            for (int i = 0; i < MyDial.Length; i++)
            {
                st = st + MyDial[i].ToString() + "\r\n";
            }
            return st;
        }

        /// <summary>
        /// Returns the internal array itself, so edits to it change the keeper; null before the
        /// first trade.
        /// </summary>
        public Dial[] GetAllRealDeal() // вроде полезная процедура
        {
            return MyDial;
        }

        /// <summary>
        /// The nineteen values always appear in this order, separated by blank lines, so anything
        /// reading the report by position depends on it. Counts and streaks are written unrounded;
        /// the rest are rounded to two decimals with Math.Round's default midpoint-to-even rule.
        /// </summary>
        public string GetReport()
        {
            if (MyDial == null) return null;

            string st = string.Empty;

            st = st + Math.Round(GetAllProfit(), 2).ToString() + "\r\n\r\n";//1 процент
            st = st + Math.Round(GetAllProfitPersent(), 2).ToString() + "\r\n\r\n";//2 проц
            st = st + GetAllDial().ToString() + "\r\n\r\n"; // 3 проц
            st = st + Math.Round(GetMidleProfit(), 2).ToString() + "\r\n\r\n";// 4 проц
            st = st + Math.Round(GetMidleProfitInPersent(), 2).ToString() + "\r\n\r\n"; // 5 проц
            st = st + Math.Round(GetProfitDial(), 2).ToString() + "\r\n\r\n";// 6 проц
            st = st + Math.Round(GetProfitDialPersent(), 2).ToString() + "\r\n\r\n";// 7 проц
            st = st + Math.Round(GetProfitInProfitDial(), 2).ToString() + "\r\n\r\n";// 8 проц
            st = st + Math.Round(GetMidleProfitInProfitDial(), 2).ToString() + "\r\n\r\n";// 9 проц
            st = st + Math.Round(GetMidleProfitInPersentInProfitDial(), 2).ToString() + "\r\n\r\n";// 10 проц
            st = st + GetMaxSeriesProfitDial().ToString() + "\r\n\r\n";// 11 проц
            st = st + Math.Round(GetLossDial(), 2).ToString() + "\r\n\r\n";//12 проц
            st = st + Math.Round(GetLossDialPersent(), 2).ToString() + "\r\n\r\n";//13 проц
            st = st + Math.Round(GetProfitInLossDial(), 2).ToString() + "\r\n\r\n";//14 проц
            st = st + Math.Round(GetMidleProfitInLossDial(), 2).ToString() + "\r\n\r\n";//15 проц
            st = st + Math.Round(GetMidleProfitInPersentInLossDial(), 2).ToString() + "\r\n\r\n";//16 проц
            st = st + GetMaxSeriesLossDial().ToString() + "\r\n\r\n";//17 проц
            st = st + Math.Round(GetMaxDownPersent(), 2).ToString() + "\r\n\r\n";//18 проц
            st += Math.Round(GetSharp(), 2).ToString();//19 проц

            return st;
        }

        private double GetSharp() // дернуть шарп
        {
            // Ratio is (total percent profit − 0.04 × trading days) / (√days × average daily
            // range). Example: total 10, 4 days, average range 2.5 gives (10 − 0.16) / (2 × 2.5) =
            // 1.968. A zero range makes the double division yield infinity or NaN instead of
            // throwing.
            double shp = 0;

            //Считаем прибыль в день
            double MiddleMove = GetMiddleMoveInDay();
            //Получили количество сделок
            int alldial = GetAllDial();
            //Надо высчитать количество торговых дней
            int TryDaye = GetAllTraydDay();
            
            double Sqr = Math.Sqrt(TryDaye);
            double all = Sqr * MiddleMove;

            //Средняя прибыль
            double midl = GetAllProfitPersent();
            shp = (midl - 0.04 * TryDaye) / all;

            return shp;
        }

        /// <summary>
        /// Считаем прибыль в день.
        /// </summary>
        /// <returns></returns>

        private double GetMiddleMoveInDay()
        {
            // Walks the trades in order, grouping consecutive ones by the date of _TimeOpen.
            // Within a day it keeps a running sum of percent profits and that sum's highest and
            // lowest values, and adds max − min to the total when a new day starts and once after
            // the loop; the total is then divided by the number of trading days. Example: day one
            // +1 then −3 (sums 1, −2, range 3), day two +2 (range 2) gives (3 + 2) / 2 = 2.5.
            double middelmov = 0;

            DateTime censlasttrade = DateTime.MinValue;

            //локальный минимум
            double localmin = 0;
            //локальный максимум
            double localmax = 0;

            double Summ = 0;

            for (int i = 0; i < MyDial.Length; i++)
            {
                if((censlasttrade == DateTime.MinValue)||(censlasttrade.Date!=MyDial[i]._TimeOpen.Date))//Если сделка началась в новый день
                {
                    // On the very first trade both bounds are still 0, so nothing is added.
                    middelmov += localmax - localmin;

                    censlasttrade = MyDial[i]._TimeOpen;
                    Summ = MyDial[i]._profitInPersent;

                    // Zero is kept inside the bounds, so a day's range is measured from its
                    // starting level as well as from its sums.
                    if(Summ >= 0)
                    {
                        localmax = Summ;
                        localmin = 0;
                    }
                    else
                    {
                        localmin = Summ;
                        localmax = 0;
                    }
                   
                }
                else//Нет, продолжается вчерашняя сделка
                {
                    Summ += MyDial[i]._profitInPersent;

                    if (Summ > localmax)//Ищем локальный максимум и перезаписываем его значение если надо
                    {
                        localmax = Summ;
                    }

                    if(Summ < localmin)//Ищем локальный минимум и перезаписываем его значение надо
                    {
                        localmin=Summ;
                    }
                }


            }

            middelmov += localmax - localmin;

            // GetAllTraydDay uses the same grouping, so the divisor equals the number of ranges
            // summed.
            middelmov /= GetAllTraydDay();

            return middelmov;
        }

        /// <summary>
        /// Подсчитаем количество торговых дней
        /// </summary>
        /// <returns></returns>
        private int GetAllTraydDay()
        {
            // Counts changes of date between consecutive trades, so a date that reappears after a
            // different one is counted again; the open trade's date is included.
            int daye = 0;

            DateTime censlasttrade = DateTime.MinValue;

            for(int i = 0; i < MyDial.Length; i++)
            {
                if ((censlasttrade == DateTime.MinValue) || (censlasttrade.Date != MyDial[i]._TimeOpen.Date))//Если сделка началась в новый день
                {
                    censlasttrade = MyDial[i]._TimeOpen;
                    daye++;
                }
            }

            return daye;
        }

        /// <summary>
        /// Requires a non-null, non-empty array. A trailing trade with _profit 0 is treated as open
        /// and left out, so [5, −2, 0] gives 2.
        /// </summary>
        private int GetAllDial() // получаем количество сделок
        {
            if (MyDial[MyDial.Length - 1]._profit == 0)
            {
                return MyDial.Length - 1;
            }
            else
            {
                return MyDial.Length;
            }
        }
        private double GetAllProfit() // прибыль по всем сделкам
        {
            // Skipping zero entries leaves the sum unchanged; the result is the sum of every
            // trade's _profit.
            if (GetAllDial() == 0) return 0;

            double pr = 0;
            for (int i = 0; i < MyDial.Length; i++)
            {
                if (MyDial[i]._profit != 0)
                {
                    pr += MyDial[i]._profit;
                }
            }
            return pr;
        }
        private double GetAllProfitPersent() // прибыль в процентах
        {
            if (GetAllDial() == 0) return 0;

            double pr = 0;
            for (int i = 0; i < MyDial.Length; i++)
            {
                if (MyDial[i]._profitInPersent != 0)
                {
                    pr += MyDial[i]._profitInPersent;
                }
            }
            return pr;
        }
        private double GetMidleProfit()  // средняя прибыль
        {

            if (GetAllDial() == 0) return 0;

            double pr = 0;

            // Average over counted trades, e.g. total 30 over 4 trades gives 7.5.
            pr = GetAllProfit() / GetAllDial();

            return pr;
        }
        private double GetMidleProfitInPersent() // средняя прибыль в профцентах
        {
            if (GetAllDial() == 0) return 0;

            double pr = 0;

            pr = GetAllProfitPersent() / GetAllDial();

            return pr;
        }
        /// <summary>
        /// Scans the whole array; the trailing open trade has _profit 0 and so is never counted.
        /// Returned as double so the percentage division below is floating point.
        /// </summary>
        private double GetProfitDial() // Количество прибыльных сделок
        {
            double a = 0;

            for (int i = 0; i < MyDial.Length; i++)
            {
                if (MyDial[i]._profit > 0)
                {
                    a++;
                }
            }
            return a;
        }
        /// <summary>
        /// Scans only the first GetAllDial entries, so a trailing open trade is excluded; an
        /// earlier trade with _profit exactly 0 counts here as a loss.
        /// </summary>
        private double GetLossDial()  // Количество всеубыточных сделок
        {
            double a = 0;

            for (int i = 0; i < GetAllDial(); i++)
            {
                if (MyDial[i]._profit <= 0)
                {
                    a++;
                }
            }
            return a;
        }
        private double GetProfitDialPersent() // Процент прибыльных сделок
        {
            if (GetProfitDial() == 0) return 0;

            // Share of winning trades in percent: 3 wins and 1 loss give 3 / (4 / 100) = 75.
            return GetProfitDial() / ((GetProfitDial() + GetLossDial()) / 100);
        }
        private double GetLossDialPersent() // процент убыточных сделок
        {
            if (GetLossDial() == 0) return 0;

            return GetLossDial() / ((GetProfitDial() + GetLossDial()) / 100);
        }
        private double GetProfitInProfitDial() // Сумма всех прибыльных сделок
        {
            if (GetProfitDial() == 0) return 0;

            double a = 0;
            for (int i = 0; i < MyDial.Length; i++)
            {
                if (MyDial[i]._profit > 0) // учитываем только положительные сделки
                {
                    a += MyDial[i]._profit;
                }
            }
            return a;
        }
        /// <summary>
        /// Scans the whole array, but a trailing open trade adds 0, so the sum matches the trades
        /// GetLossDial counts.
        /// </summary>
        private double GetProfitInLossDial() // Сумма всех убыточных
        {
            if (GetLossDial() == 0) return 0;

            double a = 0;
            for (int i = 0; i < MyDial.Length; i++)
            {
                if (MyDial[i]._profit <= 0) // учитываем только убыточные сделки
                {
                    a += MyDial[i]._profit;
                }
            }
            return a;
        }
        private double GetMidleProfitInProfitDial() // Средняя прибыль средней прибыльной сделки
        {
            if (GetProfitDial() == 0) return 0;

            double a = 0;

            a = GetProfitInProfitDial() / GetProfitDial();

            return a;
        }
        private double GetMidleProfitInLossDial() // Средняя прибыль средней убыточной сделки
        {
            if (GetLossDial() == 0) return 0;

            double a = 0;

            a = GetProfitInLossDial() / GetLossDial();

            return a;
        }
        /// <summary>
        /// The numerator selects trades by positive _profitInPersent while the divisor counts
        /// trades by positive _profit, so this is a true average only when the two agree in sign
        /// for every trade.
        /// </summary>
        private double GetMidleProfitInPersentInProfitDial() // средняя прибыль в процентах средней успешной сделки 
        {
            if (GetProfitDial() == 0) return 0;

            double a = 0;
            double b = 0;
            for (int i = 0; i < MyDial.Length; i++)
            {
                if (MyDial[i]._profitInPersent > 0)
                {
                    b += MyDial[i]._profitInPersent;
                }
            }

            a = b / GetProfitDial();

            return a;
        }
        /// <summary>
        /// Same pairing as the profitable case: percent values of at most 0 summed, divided by the
        /// count of trades whose _profit is at most 0.
        /// </summary>
        private double GetMidleProfitInPersentInLossDial() // средняя прибыль в процентах средней неуспешной сделки 
        {
            if (GetLossDial() == 0) return 0;

            double a = 0;
            double b = 0;
            for (int i = 0; i < MyDial.Length; i++)
            {
                if (MyDial[i]._profitInPersent <= 0)
                {
                    b += MyDial[i]._profitInPersent;
                }
            }

            a = b / GetLossDial();

            return a;
        }
        private int GetMaxSeriesProfitDial() // Максимальное число успешных сделок подряд
        {
            if (GetProfitDial() == 0) return 0;

            // datmax is the length of the current run and resets on any trade without positive
            // profit; for +, +, −, +, +, + the result is 3.
            int max = 0;
            int datmax = 0;

            for (int i = 0; i < MyDial.Length; i++)
            {
                if (MyDial[i]._profit > 0)
                {
                    datmax++;
                    if (datmax > max)
                    {
                        max = datmax;
                    }
                }
                else
                {
                    datmax = 0;
                }
            }

            return max;
        }
        /// <summary>
        /// Mirrors the winning streak with _profit &lt;= 0, scanning the whole array, so a trailing
        /// open trade also takes part in a run.
        /// </summary>
        private int GetMaxSeriesLossDial() // Максимальное число неуспешных сделок подряд
        {
            if (GetLossDial() == 0) return 0;

            int max = 0;
            int datmax = 0;

            for (int i = 0; i < MyDial.Length; i++)
            {
                if (MyDial[i]._profit <= 0)
                {
                    datmax++;
                    if (datmax > max)
                    {
                        max = datmax;
                    }
                }
                else
                {
                    datmax = 0;
                }
            }

            return max;
        }

        private double GetMaxDownPersent() // максимальная просадка в процентах
        {
            // Builds the cumulative percent curve and tracks its highest point so far; after each
            // new high, every later point that falls below it is compared, and the lowest
            // (cumulative − peak) ever seen is kept. Example: +5, −8, +2 gives running totals 5,
            // −3, −1; the peak is 5, the fall to −3 records −8, and −1 is shallower, so −8 is
            // returned.
            double min = double.MaxValue;
            double[] Persent = GetProfitArray();

            // Serves as the emptiness check: null when there are no trades or none is closed, and
            // the result is then 0.
            if (Persent == null) return 0;

            double per = 0;
            double drop = double.MaxValue;
            // Starting at double.MinValue makes the first trade always set the peak.
            double peak = double.MinValue;

            for (int i = 0; i < MyDial.Length; i++)
            {
                per = per + MyDial[i]._profitInPersent;

                if (per > peak)
                {
                    peak = per;
                    // Each new high resets drop, so later falls are measured from that high.
                    drop = double.MaxValue;
                    continue;
                }

                // The three sign cases share one update. Points where the peak or the running
                // total is exactly 0 match none of them and record nothing; a negative peak with a
                // non-negative total cannot occur, because that total would already be a new peak.
                if (peak > 0 && per < 0)
                {
                    if (drop > per - peak)
                    {
                        drop = per - peak;
                        if (min > drop)
                        {
                            min = drop;
                        }
                    }
                    continue;
                }

                if (peak < 0 && per < 0)
                {
                    if (drop > per - peak)
                    {
                        drop = per - peak;
                        if (min > drop)
                        {
                            min = drop;
                        }
                    }
                    continue;
                }

                if (peak > 0 && per > 0)
                {
                    if (drop > per - peak)
                    {
                        drop = per - peak;
                        if (min > drop)
                        {
                            min = drop;
                        }
                    }
                    continue;
                }
            }

            // No fall below any peak was recorded; otherwise the result is negative, in percent
            // units.
            if (min == double.MaxValue) return 0;

            return min;
        }
        #endregion
    }
}
