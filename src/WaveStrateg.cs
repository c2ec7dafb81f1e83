/*
 * Backtests a wave pattern over a candle history. SetPattern builds Pat from a slice of history.
 * BeckTest then scans Book for candles where Pat matches, records an open/close price pair for
 * each match, and passes the pairs to Equity and GetReport. GetReport turns the pairs into percent
 * moves and fills report, shortReport, _Deal, _Math and profit. Book and Pat must both be set
 * before BeckTest runs, because it dereferences them without checks.
 */
using System;

namespace Bot
{
    public class WaveStrateg
    {
        public Indikators[] Book;
        public FilterKliring kliringFilter;
        public double lenghtWave;
        public WavePattern Pat;

        /// <summary>
        /// Exact-size array of matches from the last BeckTest, or null when nothing matched.
        /// </summary>
        public WavePattern[] FindInTest;
        /// <summary>
        /// Fixed 50000-slot scratch buffer; the first null slot marks the end of the matches.
        /// </summary>
        WavePattern[] FindInTestLockal;

        public int GoUp;
        public int CandleToDown;
        public double ChansToDown;
        public int GoDown;
        public int CandleToUp;
        public double ChansToUp;

        public string report;
        public string shortReport;
        public double _Deal;
        public double _Math;
        public double profit;


        public EquityController Equity = new EquityController();

        public WaveStrateg(string _prefics)
        {
            kliringFilter = new FilterKliring(_prefics);
            _Deal = 0;
            _Math = 0;
            profit = 0;
        }
        public event Action NewPatternSetEvent;

        /// <summary>
        /// Creates Pat on first use and resets the reports to the "not examined" text.
        /// NewPatternSetEvent fires only when Pat.SetFromBook reports success.
        /// </summary>
        public void SetPattern(Indikators[] NewHistory, int numberPattern, int lenghtPattern, 
                                            double expand, double _lenghtWave)
        {
            if (Pat == null)
                Pat = new WavePattern();
            report = "Не исследован";
            shortReport = "Не исследован";
            _Deal = 0;
            lenghtWave = _lenghtWave;
            if (Pat.SetFromBook(NewHistory, numberPattern, lenghtPattern, expand, lenghtWave))
            {
                if (this.NewPatternSetEvent != null)
                    this.NewPatternSetEvent();
            }
        }

        /// <summary>
        /// Rebuilds the wave marks on Book, tests Pat at each candle and collects the matches and
        /// their deals, then builds the report and raises NewPatternSetEvent whether or not
        /// anything matched.
        /// </summary>
        public void BeckTest(int outTime)
        {
            // After the decrement, a deal spans outTime candles inclusive: its entry candle plus
            // outTime-1 more.
            outTime--;
            WaveController.DeleteThisWave(Book, lenghtWave);
            FindInTest = null;
            FindInTestLockal = new WavePattern[50000];
            int foundCount = 0;
            int number = 0;
            int lastDeal = -1;
            // Null-terminated list of {entry open, exit close} pairs, one per match; GetReport and
            // Equity stop at the first null entry.
            double[][] allDeal =new double[150000][];
            string[][] statistic =new string[150000][];
            for (int j = 0; j < Book.Length; j++)
                Book[j].isPatternCandle = false;
            while (true) 
            {
                // Pre-incremented, so index 0 is never tested.
                number++;
                if (number == Book.Length)
                    break;
                // Keeps the exit candle inside Book. With Length 100 and outTime 5 (4 after the
                // decrement), the loop stops at number 93, so 92 is the last candle tested.
                if (number + 3 + outTime >= Book.Length)
                    break;
                WaveController.SetWaveInThisArray(Book, lenghtWave, number);
                // A match is discarded when either the start candle or the candle outTime later
                // falls in a period that kliringFilter marks.
                if (Pat.ThisIsIt(Book, number, lenghtWave) && !kliringFilter.IsKliring(Book[number].CandleSimple.time) && !kliringFilter.IsKliring(Book[number + outTime].CandleSimple.time))
                {
                    WavePattern wp = new WavePattern();
                    wp.SetFromBook(Book, number, Pat._lenght, Pat.expand, lenghtWave);
                    PatternStatic.GetOutStatisticFromOnePattern(wp.candle, Book, statistic);
                    for (int j = 0; j < wp.candle.Length; j++)
                        Book[wp.candle[j].numberInArray].isPatternCandle = true;

                    if (number + outTime < Book.Length)
                    {
                        lastDeal++;
                        allDeal[lastDeal] = new double[2];
                        // Entry is three candles past the last pattern point. For a last point at
                        // index 40 and outTime 4, the deal opens at Book[43].open and closes at
                        // Book[47].close.
                        allDeal[lastDeal][0] = Book[wp.pattern[wp.pattern.Length - 1].index + 3].CandleSimple.open;
                        allDeal[lastDeal][1] = Book[wp.pattern[wp.pattern.Length - 1].index + 3 + outTime].CandleSimple.close;
                    }
                    

                    FindInTestLockal[foundCount] = wp;
                    foundCount++;
                    // Stopping at 49999 leaves the buffer's last slot null, so the scan below
                    // always finds an end.
                    if (foundCount == 49999)
                        break;
                }
            }

            // Copies the filled prefix into FindInTest; with no matches it stays null.
            if (FindInTestLockal[0] != null)
            {
                int n = 0;
                for (int i = 0; i < FindInTestLockal.Length; i++)
                {
                    if (FindInTestLockal[i] == null)
                    { n = i; break; }
                }
                FindInTest = new WavePattern[n];
                for (int i = 0; i < FindInTest.Length; i++)
                {
                    FindInTest[i] = FindInTestLockal[i];
                }
            }

            Equity.AllOpenAndClose = allDeal;

            this.GetReport(this.FindInTest, allDeal, outTime, statistic);
            
            if (this.NewPatternSetEvent != null)
                this.NewPatternSetEvent();
        }

        private void GetReport(WavePattern[] _FindInTest, double[][] AllDeal, int outTime, string[][] arrayDealForReport)
        {
            #region reportSetCount
            int len = 0;
            double sumMove = 0;
            double mat = 0;
            double plusChance = 0;
            double posDey=0; 
            double negDey=0;
            double maxPosDev = 0;
            double maxNegDev=0;
            int plus = 0;
            int minus = 0;
            _Math = 0;
            _Deal = 0;
            profit = 0;
            // Runs only when there is at least one deal with a nonzero close; a zero close ends
            // the list just as a null entry does.
            if (AllDeal[0]!=null && AllDeal[0][1] != 0)
            {
                for (int i = 0; i < AllDeal.Length; i++)
                {
                    if (AllDeal[i] == null)
                        break;
                    if (AllDeal[i][1] == 0)
                        break;
                    len++;
                    // Percent change from open to close: an open of 200 and a close of 203 gives
                    // 1.5.
                    double move = AllDeal[i][1] / AllDeal[i][0] * 100 - 100;
                    sumMove += move;
                    // The extremes start at 0, so with no positive moves maxPosDev reports 0, and
                    // likewise for maxNegDev.
                    if (move > maxPosDev)
                        maxPosDev = move;
                    if (move < maxNegDev)
                        maxNegDev = move;
                    // A move of exactly zero counts as minus.
                    if (move > 0)
                    {
                        posDey += move;
                        plus++;
                    }
                    else
                    {
                        negDey += move;
                        minus++;
                    }
                }
                // Turns the sums into averages per side, guarding against division by zero when a
                // side is empty.
                if(minus!=0)
                    negDey = negDey / minus;
                if(plus!=0)
                    posDey = posDey / plus;
                mat = sumMove / len;
                plusChance = Convert.ToDouble(plus) / Convert.ToDouble(len);
                double minusChance = Convert.ToDouble(minus) / Convert.ToDouble(len);

                if (_FindInTest == null)
                {
                    report = "Не найдено совпадений";
                    shortReport = "Не найдено совпадений";
                    _Deal = 0;
                    return;
                }
                // From here len is the match count, not the deal count, and that count feeds
                // "Всего" and _Deal.
                len = _FindInTest.Length;
                report = PatternStatic.GetFirstString(outTime);
                report += "Всего найдено формаций: " + len + "\r\n\r\n";
                report += "Общее движение после всех формаций в %: " + Convert.ToString(Math.Round(sumMove, 3)) + ";\r\n";
                // profit and _Math hold the same rounded values that the report prints.
                profit = Math.Round(sumMove, 3);
                report += "Мат. ожидание: " + Convert.ToString(Math.Round(mat, 5)) + ";\r\n";
                _Math = Math.Round(mat, 5);
                report += "Шанс движения в плюс: " + Convert.ToString(Math.Round(plusChance,3)) + ";\r\n";
                report += "Шанс движения в минус: " + Convert.ToString(Math.Round(minusChance,3)) + ";\r\n";
                report += "Максимальное движение в плюс: " + Convert.ToString(Math.Round(maxPosDev,3)) + ";\r\n";
                report += "Максимальное движение в минус: " + Convert.ToString(Math.Round(maxNegDev,3)) + ";\r\n";
                report += "Среднее движение в плюс: " + Convert.ToString(Math.Round(posDey,3)) + ";\r\n";
                report += "Среднее движение в минус: " + Convert.ToString(Math.Round(negDey,3)) + ";\r\n";
                report += "Движений в плюс: "+Convert.ToString(plus)+";\r\n";
                report += "Движений в минус: " + Convert.ToString(minus) + ";\r\n";
                report += "Всего: " + Convert.ToString(len) + ";\r\n";

                report += PatternStatic.GetOutStatisticFromAllPatterns(arrayDealForReport);

                _Deal = len;
                shortReport = "";
                shortReport += "All: " + len + "\r\n";
                shortReport += "Move" + Convert.ToString(Math.Round(sumMove, 3)) + ";\r\n";
                shortReport += "Math: " + Convert.ToString(Math.Round(mat, 5)) + ";\r\n";
                shortReport += "Plus: " + Convert.ToString(plus) + ";\r\n";
                shortReport += "Minus: " + Convert.ToString(minus) + ";\r\n";

            }
            else
            {
                // When matches exist but no usable deal does, the report strings keep their
                // previous text while the numbers are zeroed.
                if (_FindInTest == null)
                {
                    report = "Не найдено совпадений";
                    shortReport = "Не найдено совпадений";
                }
                _Deal = 0;
                _Math = 0;
                profit = 0;
            }
            #endregion
        }
    }
}
