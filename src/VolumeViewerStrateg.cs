/*
 * Backtests a formation template over bar history. SetPattern builds the template Pat from a slice
 * of bars and clears old results. BeckTest then scans Book for places where Pat matches, opens a
 * trade at the next bar's open, closes it at the close outTime bars later, and tracks the high and
 * low around each trade. GetReport reduces those trades to the long report allReport, the compact
 * shortReport and the profit, _Math and _Deal figures. Book and Pat are never created here, so the
 * caller must assign both before either method runs.
 */
using System;

namespace Bot
{
    /// <summary>
    /// стратегия основанналая на поиске шаблонов по обьему ( в процентном соотношении сходства)
    /// </summary>
    public class VolumeViewerStrateg
    {

        /// <summary>
        /// мастер тестирования
        /// </summary>
        public EquityController equityMaster = new EquityController();

        /// <summary>
        /// Все индикаторы бара
        /// </summary>
        public Indikators[] Book;
        /// <summary>
        /// Built from the prefix given to the constructor; BeckTest skips any candidate when this
        /// filter flags the time of the bar _lenght positions after it.
        /// </summary>
        public FilterKliring kliringFilter;
        /// <summary>
        /// шаблон для исследования
        /// </summary>
        public VolumeViewerPattern Pat;
        /// <summary>
        /// Отчёт по исследованиям
        /// </summary>
        public string allReport;
        /// <summary>
        /// Отчёт по исследованиям
        /// </summary>
        public string shortReport;
        /// <summary>
        /// Доходность в %
        /// </summary>
        public double profit;
        /// <summary>
        /// Мат. Ожидание системы
        /// </summary>
        public double _Math;
        /// <summary>
        /// Количество сделок
        /// </summary>
        public double _Deal;
        /// <summary>
        /// Средний рост после формации
        /// </summary>
        private double _MiddleProfit;
        /// <summary>
        /// Среднее падение после формации
        /// </summary>
        private double _MiddleLoss;

        /// <summary>
        /// Results start at zero so a strategy that has not been tested reads as empty; Book and
        /// Pat are left unset.
        /// </summary>
        public VolumeViewerStrateg(string _prefics)
        {
            kliringFilter = new FilterKliring(_prefics);
            _Math = 0;
            _Deal = 0;
            profit = 0;
            
        }

        /// <summary>
        /// Установить новый шаблон
        /// </summary>
        /// <param name="NewHistory">История баров</param>
        /// <param name="numberPattern">Номер последнего бара формации</param>
        /// <param name="lenghtPattern">Длина формации</param>
        /// <param name="expand">Диапазон расширения</param>
        public void SetPattern(Indikators[] NewHistory,int numberPattern, int lenghtPattern, double expand)
        {

            // Rejects a last-bar index past the history length without any signal, so the previous
            // template and results stay in place.
            if (numberPattern > NewHistory.Length)
            {
                return;
            }
            // Rejects a formation that would start before bar 0: last bar 3 with length 5 gives 3
            // + 1 - 5 = -1, so nothing changes.
            if(numberPattern + 1 - lenghtPattern < 0)
            {
                return;
            }

            
            //Установим новый паттерн
            Pat.SetFromBook(NewHistory, numberPattern, lenghtPattern, expand);

            // Old results belong to the old template, so both reports and the averages are reset
            // to an untested state before listeners are told; profit is left as it was.
            allReport = "Не исследован";

            _Math = 0;
            _Deal = 0;
            _MiddleProfit = 0;
            _MiddleLoss = 0;

            shortReport = "Не исследован";

            // Tells views that the template changed; with no subscriber the call is skipped.
            if (NewPatternSetEvent != null)
            {
                NewPatternSetEvent();
            }
        }
       /// <summary>
       /// Исследовать историю
       /// </summary>
       /// <param name="outTime"></param>
        public void BeckTest(int outTime)
        {
        
            //Установим индикатор обьемной формации
            for (int i= 0; i< Book.Length; i++)
            {
                // Clears marks left by an earlier run so only matches from this test stay flagged.
                Book[i].isPatternCandle = false;
            }

            //Устанавливаем размер формации
            int _lenght = Pat._lenght;

            // 0 means searching for a match, 1 means holding a trade until outTime bars have been
            // counted.
            int Status = 0;
            // Scan position; it is incremented before use, so the first bar tested is 1, and after
            // each match it jumps ahead of z, so z only caps the number of passes.
            int number = 0;
            // Index of the last stored trade; -1 means none yet.
            int NumberEnter = -1;
            // Room for 150000 trades; slots after the last trade stay null, and GetReport stops at
            // the first null, so the null tail marks the end of the data.
            double[][] AllDeal = new double[150000][];
            double[][] HighLow = new double[150000][];
            string[][] AllStatistic = new string[150000][];
            int LongNow = 0;
            // Highest high and lowest low of the current trade, reset at each entry.
            double dminLow = double.MaxValue;
            double dmaxHigh = 0;
            for (int z = 0; z < Book.Length; z++)
            {
                number++;
                //проход по истории до тех пор, пока не найдётся массив цен, отвечающий условиям шаблона
                if (Status == 0 && number + _lenght >= Book.Length - 1)
                {
                    // While searching, stops once number + _lenght reaches the last index, so the
                    // filter check on bar number + _lenght always stays inside Book.
                    break;
                }
                
               
                if (Status == 0)
                {
                    // A candidate is skipped when Pat does not match with number as the
                    // formation's last bar, or when the filter flags the time of bar number +
                    // _lenght.
                    if (kliringFilter.IsKliring(Book[number+ _lenght].CandleSimple.time) || !Pat.ThisIsIt(Book, number) )
                    {
                        continue;
                    }

                    // Ensures the exit bar number + outTime exists: with 100 bars, _lenght 3 and
                    // outTime 5, a match at 92 gives 92 + 4 + 3 = 99 and proceeds, while a match
                    // at 93 gives 100 and ends the scan.
                    if (number + (outTime-1) + _lenght >= Book.Length)
                    {
                        break;
                    }
                    
                    // Flags bars number - _lenght + 1 through number, the formation itself; with
                    // _lenght 3 and number 50 those are bars 48, 49 and 50.
                    for (int i = -_lenght + 1; i < 1; i++)
                    {
                        Book[number + i].isPatternCandle = true;
                    }

                    //выделим отдельно сценарий поиска паттернов
                    Indikators[] scenario = new Indikators[_lenght];

                    // Copies the same bars into scenario in time order, oldest first.
                    int num = 0;
                    for (int i = -_lenght + 1; i < 1; i++)
                    {
                        scenario[num] = Book[number + i];
                        ++num;
                    }
                    // Hands the matched bars, the whole history and the shared AllStatistic array
                    // to PatternStatic; GetReport later passes the same array back for the
                    // summary.
                    PatternStatic.GetOutStatisticFromOnePattern(scenario, Book, AllStatistic);
                    
                   Status = 1;
                      NumberEnter++;
                   // Entry is the open of the bar after the formation, exit the close outTime - 1
                   // bars after that: number 50 with outTime 5 gives the open of bar 51 and the
                   // close of bar 55.
                   AllDeal[NumberEnter] = new double[2];
                   AllDeal[NumberEnter][0] = Book[number + 1].CandleSimple.open;
                   AllDeal[NumberEnter][1] = Book[number + 1 +(outTime - 1)].CandleSimple.close;
                   HighLow[NumberEnter] = new double[2];
                    LongNow = 0;
                    // Extremes restart for the new trade and are seeded with the entry bar, the
                    // first bar after the formation.
                    dminLow = double.MaxValue;
                    dmaxHigh = 0;
                    if (Book[number + 1].CandleSimple.high > dmaxHigh)
                    {
                        dmaxHigh = Book[number + 1].CandleSimple.high;
                    } if (Book[number + 1].CandleSimple.low < dminLow)
                    {
                        dminLow = Book[number + 1].CandleSimple.low;
                    }
                   // With outTime 1 there is no holding phase: the trade closes at once and its
                   // high and low come from the entry bar alone.
                   if (outTime == 1)
                   {
                       Status = 0;
                       HighLow[NumberEnter][0] = dmaxHigh;
                       HighLow[NumberEnter][1] = dminLow;
                   }
                    // Passes the index of the match's last bar to listeners as soon as it is
                    // found.
                    if(FindNewPattern != null)
                    {
                        FindNewPattern(number);
                    }

                 // With outTime 1 jumps past the formation, so the next bar read is number +
                 // _lenght; otherwise the holding bars are counted from the entry bar number + 1.
                 if (outTime == 1)
                     number += _lenght-1;
                }
                
                else if (Status == 1)
                {
                       // Each holding bar raises the count and widens the high and low; once
                       // outTime bars are counted, the trade's HighLow slot is filled and the
                       // search resumes.
                       LongNow++;

                       

                       if (Book[number].CandleSimple.high > dmaxHigh)
                       {
                           dmaxHigh = Book[number].CandleSimple.high;
                       } if (Book[number].CandleSimple.low < dminLow)
                       {
                           dminLow = Book[number].CandleSimple.low;
                       }

                        if (LongNow >= (outTime))
                        {
                            
                            Status = 0;
                            HighLow[NumberEnter][0] = dmaxHigh;
                            HighLow[NumberEnter][1] = dminLow;

                        }
                    
                }
            }
            
            // Hands the whole trade array, null tail included, to the equity controller before the
            // report is built.
            equityMaster.AllOpenAndClose = AllDeal;
            
           
            GetReport(AllDeal,HighLow,outTime,AllStatistic);

            // Raised again so listeners can show the new reports and the flagged bars.
            if (NewPatternSetEvent != null)
            {
                NewPatternSetEvent();
            }
        }




        /// <summary>
        /// Получить отчёт
        /// </summary>
        /// <param name="AllDeal"></param>
        /// <param name="HighLow"></param>
        /// <param name="outTime"></param>
        private void GetReport(double[][] AllDeal, double[][] HighLow, int outTime,string[][] statistic)
        {
            
            // The local shortReport hides the field of the same name and is copied to it only when
            // at least one trade exists.
            string s = string.Empty;
            string shortReport = string.Empty;
            int countDeal = 0;
            double growSummary = 0;
            double growMiddle = 0;
            double maxPlus = 0;
            double maxMinus = 0;
            int kolUpMove = 0;
            int kolDownMove = 0;

            double upMiddle = 0;
            double downMiddle = 0;
            double SummaryPlusMinus = 0;

            double SummaryDown = 0;
            double SummaryUp = 0;

            _Math = 0;
            _Deal = 0;
            profit = 0;

            // A first slot that is null or has a zero exit price means no trades, and the else
            // branch reports that.
            if (AllDeal[0] != null && AllDeal[0][1] != 0)
            {
                // Counts trades until the first null slot or the first zero exit price, so a zero
                // close ends the data even if more trades follow.
                for (int i = 0; AllDeal[i] != null && AllDeal[i][1] != 0; i++)
                {
                    countDeal++;

                    if (AllDeal[i][1] != 0)
                    {
                        // Percent move from entry to exit: open 200 and close 203 give 203 / 200 *
                        // 100 - 100 = 1.5.
                        double d = ((AllDeal[i][1] / AllDeal[i][0]) * 100) - 100;

                        growSummary += d;

                        // Both extremes start at zero, so maxPlus stays 0 when no move rises and
                        // maxMinus stays 0 when none falls.
                        if (d > maxPlus)
                        {
                            maxPlus = d;
                        }

                        if (d < maxMinus)
                        {
                            maxMinus = d;
                        }

                        // A move of exactly zero is counted as a down move.
                        if (d > 0)
                        {
                            upMiddle += d;
                            kolUpMove++;
                        }
                        else
                        {
                            downMiddle += d;
                            kolDownMove++;
                        }
                    }

                    if(AllDeal[i][1] != 0)
                    {
                        // Unlike d, these sums are in price units: entry 200, high 206 and low 197
                        // add 6 to SummaryUp, -3 to SummaryDown and 9 to SummaryPlusMinus.
                        double curentPrice = AllDeal[i][0];

                        SummaryUp += HighLow[i][0] - curentPrice;
                        SummaryDown += HighLow[i][1] - curentPrice;
                        SummaryPlusMinus += HighLow[i][0] - HighLow[i][1];
                    }


                   

                }

                // Turns the three sums into per-trade averages; countDeal is at least 1 in this
                // branch, so the divisions are defined.
                if (SummaryPlusMinus!=0)
                {
                    SummaryPlusMinus /= countDeal;
                }

                if (SummaryUp != 0)
                {
                    SummaryUp /= countDeal;
                }
                if (SummaryDown != 0)
                {
                    SummaryDown /= countDeal;
                }

                // Up and down averages divide by their own counts, and a side with no moves stays
                // at zero.
                if (kolDownMove != 0)
                {
                    downMiddle /= kolDownMove;
                }

                if (kolUpMove != 0)
                {
                    upMiddle /= kolUpMove;
                }

                // Mean percent move per trade, reported as the expectation: moves 1.5, -0.5 and 2
                // sum to 3 and give 1.
                growMiddle = growSummary/ countDeal;

                // Share of trades that rose: 6 rises out of 10 trades give 0.6.
                double chanceProfit = System.Convert.ToDouble(kolUpMove) / System.Convert.ToDouble(countDeal);

                // The long report opens with a PatternStatic header for outTime - 1 and ends with
                // its summary of AllStatistic; Convert.ToString uses the current culture, so the
                // decimal separator follows system settings.
                s = PatternStatic.GetFirstString(outTime-1);
                s = s + "Всего найдено формаций: " + countDeal + "\r\n" + "\r\n";
                s = s + "Общее движение после всех формаций в %: " + System.Convert.ToString(Math.Round(growSummary, 3)) + ";\r\n";
                shortReport = shortReport + "Move" + System.Convert.ToString(Math.Round(growSummary, 3)) + ";\r\n";
                s = s + "Мат. ожидание: " + System.Convert.ToString(Math.Round(growMiddle, 5)) + ";\r\n";

                shortReport = shortReport + "Math: " + System.Convert.ToString(Math.Round(growMiddle, 5)) + ";\r\n";

                s = s + "Шанс движения в плюс: " + System.Convert.ToString(Math.Round(chanceProfit, 3)) + ";\r\n";

                s = s + "Максимальное движение в плюс: " + System.Convert.ToString(Math.Round(maxPlus, 3)) + ";\r\n";
                s = s + "Максимальное движение в минус: " + System.Convert.ToString(Math.Round(maxMinus, 3)) + ";\r\n";
                s = s + "Среднее движение в плюс: " + System.Convert.ToString(Math.Round(upMiddle, 3)) + ";\r\n";
                s = s + "Среднее движение в минус: " + System.Convert.ToString(Math.Round(downMiddle, 3)) + ";\r\n";
                s = s + "Движений в плюс: " + System.Convert.ToString(kolUpMove) + ";\r\n";
                shortReport = shortReport + "Plus: " + System.Convert.ToString(kolUpMove) + ";\r\n";
                s = s + "Движений в минус: " + System.Convert.ToString(kolDownMove) + ";\r\n";
                shortReport = shortReport + "Minus: " + System.Convert.ToString(kolDownMove) + ";\r\n";

                shortReport = shortReport + "All: " + System.Convert.ToString(countDeal) + ";\r\n";
                s = s + "Средний рост после формации: " + System.Convert.ToString(Math.Round(SummaryUp, 3)) + ";\r\n";
                s = s + "Среднее падение после формации: " + System.Convert.ToString(Math.Round(SummaryDown, 3)) + ";\r\n";

                s = s + "Средний спред между минимумом и максимумом после формации: " + System.Convert.ToString(Math.Round(SummaryPlusMinus, 3)) + ";\r\n";  

                s = s + PatternStatic.GetOutStatisticFromAllPatterns(statistic);


                // The public figures keep the same rounded values as the report text, so both
                // always agree.
                allReport = s;
                _Math = Math.Round(growMiddle, 5);
                profit = Math.Round(growSummary, 3);
                _Deal = countDeal;
                _MiddleProfit = Math.Round(SummaryUp, 3);
                _MiddleLoss = Math.Round(SummaryDown, 3);
                this.shortReport = shortReport;
            }

            else
            {
                // No trades: both reports say so and every figure returns to zero.
                this.shortReport = "Нет совпадений";
                allReport = "Нет совпадений";
                _Math = 0;
                _Deal = 0;
                profit = 0;

                _MiddleProfit = 0;
                _MiddleLoss = 0;
            
            }

            
           
        }

        /// <summary>
        /// Raised by BeckTest with the index of the last bar of each match.
        /// </summary>
        public event Action<int> FindNewPattern;
        /// <summary>
        /// Raised after SetPattern changes the template and after BeckTest finishes.
        /// </summary>
        public event Action NewPatternSetEvent;
    
    }
}
