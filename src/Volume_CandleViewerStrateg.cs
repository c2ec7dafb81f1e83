/*
 * Backtests a formation template set up with two tolerances and a watch type. SetPattern
 * configures Pat from a slice of history and resets results. BeckTest scans Book for matches,
 * opens a trade at the open after each match, closes it at the close outTime bars later, and
 * records the high and low seen meanwhile. GetReport reduces those trades to allReport,
 * shortReport and the profit, _Math and _Deal figures. Pat and Book are never created here, so the
 * caller must assign both first.
 */
using System;
namespace Bot
{
    /// <summary>
    /// стратегия основанналая на поиске шаблонов по обьему ( в процентном соотношении сходства)
    /// </summary>
    public class Volume_CandleViewerStrateg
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
        /// Built from the constructor's prefix; a candidate is dropped when this filter flags the
        /// time of the bar _lenght positions after it.
        /// </summary>
        public FilterKliring kliringFilter;
        /// <summary>
        /// шаблон для исследования
        /// </summary>
        public Volume_CandleViewerPattern Pat;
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
        /// Figures start at zero so an untested strategy reports nothing; Pat and Book are left for
        /// the caller to assign.
        /// </summary>
        public Volume_CandleViewerStrateg(string _prefics)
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
        /// <param name="expandVolume">Диапазон расширения по объему</param>
        /// <param name="expandCandle">Диапазон расширения по обьему свечки</param>
        public void SetPattern(Indikators[] NewHistory, int numberPattern, int lenghtPattern, double expandVolume,double expandCandle,string tipeWatch)
        {

            // Returns without changes when the formation would start before bar 0: last bar 3 with
            // length 5 is refused, 4 is accepted.
            if(numberPattern - lenghtPattern + 1 < 0)
            {
                return;
            }
            
            //Установим новый паттерн
            Pat.SetFromBook(NewHistory, numberPattern, lenghtPattern, expandVolume,expandCandle,tipeWatch);

            // Results of the previous template no longer apply, so the reports and averages are
            // marked untested; profit keeps its old value.
            allReport = "Не исследован";

            _Math = 0;
            _Deal = 0;
            _MiddleProfit = 0;
            _MiddleLoss = 0;

            shortReport = "Не исследован";

            // Lets views redraw the new template; the call is skipped with no subscriber.
            if(NewPatternSetEvent != null)
            {
                NewPatternSetEvent();
            }
        }
       
        /// <summary>
        /// тестирует формацию на истории
        /// </summary>
        /// <param name="outTime"></param>
        public void BeckTest(int outTime)
        {
            //Установим индикатор обьемной формации
            for (int i= 0; i< Book.Length; i++)
            {
                // Removes the flags of a previous run before new matches are flagged.
                Book[i].isPatternCandle = false;
            }

            //Устанавливаем размер формации
            int _lenght = Pat._lenght;

            // Search state 0 looks for a match; state 1 counts the bars of an open trade.
            int Status = 0;
            // Incremented before each use, so scanning starts at bar 1; after a match it jumps
            // ahead, and z merely limits the number of passes.
            int number = 0;
            // Last used trade slot, -1 before the first match.
            int NumberEnter = -1;
            // Fixed room for 150000 trades; unused slots stay null, which GetReport treats as the
            // end of the list.
            double[][] AllDeal = new double[150000][];
            double[][] HighLow = new double[150000][];

            string[][] AllStatistic = new string[150000][];

            int LongNow = 0;
            // Extremes of the current trade, reset when a trade opens.
            double dminLow = double.MaxValue;
            double dmaxHigh = 0;
            for (int z = 0; z < Book.Length; z++)
            {
                number++;
                //проход по истории до тех пор, пока не найдётся массив цен, отвечающий условиям шаблона
                if (Status == 0 && number + _lenght >= Book.Length - 1)
                {
                    // While searching, ends the scan once number + _lenght reaches the last index,
                    // which keeps the filter lookup at number + _lenght inside Book.
                    break;
                }
                
               
                if (Status == 0)
                    {
                        // Skips the candidate unless Pat matches with number as the last formation
                        // bar and the filter does not flag bar number + _lenght.
                        if(kliringFilter.IsKliring(Book[number+_lenght].CandleSimple.time) || !Pat.ThisIsIt(Book, number) )
                        {
                            continue;
                        }
                    // если функция вернула true, значит паттерн найден, можно осуществлять вход, записывая цены в массив
                 
                        if (number + (outTime-1) + Pat._lenght >= Book.Length)
                        {
                           // Reached when the exit bar number + outTime would lie past the
                           // history: with 100 bars, length 3 and outTime 5, a match at 93 gives
                           // 93 + 4 + 3 = 100 and stops here.
                           break;
                        }

                    // Flags the formation's bars, number - _lenght + 1 up to number; length 4 at
                    // number 20 flags bars 17 to 20.
                    for (int i = -_lenght + 1; i < 1; i++)
                    {
                        Book[number + i].isPatternCandle = true;
                    }

                    //выделим отдельно сценарий поиска паттернов
                    Indikators[] scenario = new Indikators[_lenght];

                    // Copies those bars oldest first into scenario.
                    int num = 0;
                    for (int i = -_lenght + 1; i < 1; i++)
                    {
                        scenario[num] = Book[number + i];
                        ++num;
                    }
                    // Passes the formation, the full history and the shared AllStatistic array to
                    // PatternStatic; the same array later feeds the report summary.
                    PatternStatic.GetOutStatisticFromOnePattern(scenario,Book,AllStatistic);
                        
                        // Enters holding state and takes the next trade slot.
                        Status = 1;
                        NumberEnter++;
                        AllDeal[NumberEnter] = new double[2];
                        // Entry is the open of bar number + 1 and exit the close of bar number +
                        // outTime: number 20 with outTime 3 uses the open of bar 21 and the close
                        // of bar 23.
                        AllDeal[NumberEnter][0] = Book[number + 1].CandleSimple.open;
                        AllDeal[NumberEnter][1] = Book[number + 1 +(outTime - 1)].CandleSimple.close;
                        HighLow[NumberEnter] = new double[2];
                        LongNow = 0;
                        // Starts the trade's extremes from the entry bar, the first bar after the
                        // formation.
                        dminLow = double.MaxValue;
                        dmaxHigh = 0;
                        if (Book[number + 1].CandleSimple.high > dmaxHigh)
                        {
                            dmaxHigh = Book[number + 1].CandleSimple.high;
                        } if (Book[number + 1].CandleSimple.low < dminLow)
                        {
                            dminLow = Book[number + 1].CandleSimple.low;
                        }
                        // For outTime 1 the trade closes immediately, recording only the entry
                        // bar's high and low.
                        if (outTime == 1)
                        {
                            Status = 0;
                            HighLow[NumberEnter][0] = dmaxHigh;
                            HighLow[NumberEnter][1] = dminLow;
                        }
                    
                    // Notifies listeners of each match by its last bar index.
                    if(FindNewPattern != null)
                    {
                        FindNewPattern(number);
                    }

                 // With outTime 1 skips past the formation, so the next bar read is number +
                 // _lenght; otherwise the holding bars start at the entry bar number + 1.
                 if (outTime == 1)
                     number += _lenght-1;
                }
                
                else if (Status == 1)
                {
                       // Each holding bar adds one to the count and may widen the extremes; after
                       // outTime bars the trade's HighLow slot is written and searching resumes.
                       LongNow++;

                      
                       if(Book[number].CandleSimple.high > dmaxHigh)
                       {
                           dmaxHigh = Book[number].CandleSimple.high;
                       } if(Book[number].CandleSimple.low < dminLow)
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
            
            // The equity controller receives the whole trade array, null tail included.
            equityMaster.AllOpenAndClose = AllDeal;

            // Builds the reports from the trades, their extremes and the collected statistics.
            GetReport(AllDeal, HighLow, outTime,AllStatistic);

            // Signals that the reports and the flagged bars have changed.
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
        private void GetReport(double[][] AllDeal, double[][] HighLow, int outTime, string[][] statistic)
        {
            
            // Accumulators for the long report; the compact one is built alongside.
            string s = string.Empty;
            // Hides the shortReport field; it is written to the field only when trades exist.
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

            // A null first slot or a zero exit price in it means nothing matched, and the else
            // branch says so.
            if (AllDeal[0] != null && AllDeal[0][1] != 0)
            {
                // Walks trades until the first null slot or zero exit price; a zero close ends the
                // count even if later trades exist.
                for (int i = 0; AllDeal[i] != null && AllDeal[i][1] != 0; i++)
                {
                    countDeal++;

                    if (AllDeal[i][1] != 0)
                    {
                        // Percent change from open to close: open 50 and close 49 give 49 / 50 *
                        // 100 - 100 = -2.
                        double d = ((AllDeal[i][1] / AllDeal[i][0]) * 100) - 100;

                        growSummary += d;

                        // Extremes begin at zero, so the reported maximum rise or fall is 0 when
                        // no move has that sign.
                        if (d > maxPlus)
                        {
                            maxPlus = d;
                        }

                        if (d < maxMinus)
                        {
                            maxMinus = d;
                        }

                        // Zero moves fall into the down group.
                        if (d > 0)
                        {
                            upMiddle+=d;
                            kolUpMove++;
                        }
                        else
                        {
                            downMiddle+=d;
                            kolDownMove++;
                        }
                    }


                    if (AllDeal[i][1] != 0)
                    {
                        // These sums use raw prices rather than percent: entry 50, high 52 and low
                        // 48.5 add 2 to SummaryUp, -1.5 to SummaryDown and 3.5 to
                        // SummaryPlusMinus.
                        double curentPrice = AllDeal[i][0];

                        SummaryUp += HighLow[i][0] - curentPrice;
                        SummaryDown += HighLow[i][1] - curentPrice;
                        SummaryPlusMinus += HighLow[i][0] - HighLow[i][1];
                    }



                }

                // Converts the price sums into per-trade averages; countDeal is at least 1 here.
                if (SummaryPlusMinus != 0)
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

                // Each side is averaged over its own count, and a side without moves stays zero.
                if (kolDownMove != 0)
                {
                    downMiddle /= kolDownMove;
                }
                if (kolUpMove != 0)
                {
                    upMiddle /= kolUpMove;
                }
                // Expectation is the mean percent move: -2, 1 and 4 sum to 3 and give 1.
                growMiddle = growSummary/ countDeal;

                // Fraction of trades that rose: 3 of 4 gives 0.75.
                double chanceProfit = System.Convert.ToDouble(kolUpMove) / System.Convert.ToDouble(countDeal);

                // A PatternStatic header for outTime - 1 opens the long report, and its summary of
                // AllStatistic closes it; numbers are formatted in the current culture.
                s = PatternStatic.GetFirstString(outTime-1);
                s = s + "Всего найдено формаций: " + countDeal + "\r\n" + "\r\n";
                s = s + "Общее движение после всех формаций в %: " + System.Convert.ToString(Math.Round(growSummary, 3)) + ";\r\n";
                shortReport = shortReport + "Move" + System.Convert.ToString(Math.Round(growSummary, 3)) + ";\r\n";
                s = s + "Мат. ожидание: " + System.Convert.ToString(Math.Round(growMiddle, 5))  +";\r\n";

                shortReport = shortReport + "Math: " + System.Convert.ToString(Math.Round(growMiddle, 5)) + ";\r\n";

                s = s + "Шанс движения в плюс: " + System.Convert.ToString(Math.Round(chanceProfit, 3)) + ";\r\n";


                s = s + "Максимальное движение в плюс: " + System.Convert.ToString(Math.Round(maxPlus, 3)) + ";\r\n";
                s = s + "Максимальное движение в минус: " + System.Convert.ToString(Math.Round(maxMinus, 3)) + ";\r\n";
                s = s + "Среднее движение в плюс: " + System.Convert.ToString(Math.Round(upMiddle, 3)) + ";\r\n";
                s = s + "Среднее движение в минус: " + System.Convert.ToString(Math.Round(downMiddle, 3))  + ";\r\n";
                s = s + "Движений в плюс: " + System.Convert.ToString(kolUpMove) + ";\r\n";
                shortReport = shortReport + "Plus" + ": " + System.Convert.ToString(kolUpMove) + ";\r\n";
                s = s + "Движений в минус: " + System.Convert.ToString(kolDownMove) + ";\r\n";
                shortReport = shortReport + "Minus" + ": " + System.Convert.ToString(kolDownMove) + ";\r\n";

                shortReport = shortReport + "All" + ": " + System.Convert.ToString(countDeal) + ";\r\n";
                s = s + "Средний рост после формации: " + System.Convert.ToString(Math.Round(SummaryUp, 3)) + ";\r\n";
                s = s + "Среднее падение после формации: " + System.Convert.ToString(Math.Round(SummaryDown, 3)) + ";\r\n";

                s = s + "Средний спред между минимумом и максимумом после формации: " + System.Convert.ToString(Math.Round(SummaryPlusMinus, 3)) + ";\r\n";

                s = s + PatternStatic.GetOutStatisticFromAllPatterns(statistic);


                // Stored figures are the same rounded values printed in the reports.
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
                // Nothing matched: both reports state it and all figures are zeroed.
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
        /// Carries the last bar index of every match found during BeckTest.
        /// </summary>
        public event Action<int> FindNewPattern;
        /// <summary>
        /// Fired after a new template is set and after each backtest completes.
        /// </summary>
        public event Action NewPatternSetEvent;
    
    }
}
