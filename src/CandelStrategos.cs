/*
 * Backtests one candle pattern over a candle history and turns the matches into text reports and
 * summary numbers. SetPattern fills Pat from a slice of a history and clears earlier results.
 * BeckTest then scans Book and marks each match. For each match it records an entry at the next
 * candle's open and an exit at the close outTime candles later, and tracks the high and low over
 * that holding window. GetReport reduces those per-match arrays into percentage statistics, the
 * two report strings and the _Math, _Deal and profit fields. Book must be assigned before
 * BeckTest, and both public methods raise NewPatternSetEvent when they finish.
 */
using System;

namespace Bot
{
    public class CandelStrategos
    {
        /// <summary>
        /// Candle history that BeckTest scans; the scan also clears and sets isPatternCandle on its
        /// elements, so anyone holding the same array sees the marks of the last run.
        /// </summary>
        public Indikators[] Book;
        /// <summary>
        /// Receives the entry and exit pairs of the last backtest through AllOpenAndClose.
        /// </summary>
        public EquityController equityMaster = new EquityController();
        /// <summary>
        /// Built from the constructor prefix; BeckTest skips a candidate whenever IsKliring returns
        /// true for the time of the candle Pat._lenght positions after it.
        /// </summary>
        public FilterKliring kliringFilter;
        public CandlePattern Pat;
        public string allReport;
        public string shortReport;
        /// <summary>
        /// Results of the last GetReport: profit is the summed percent move rounded to 3 places,
        /// _Math the mean move per match rounded to 5, _Deal the match count; all stay zero when
        /// nothing matched.
        /// </summary>
        public double profit;
        public double _Math;
        public double _Deal;
        /// <summary>
        /// Average distance from the entry price to the window high (_MiddleProfit) and to the
        /// window low (_MiddleLoss), in price units rather than percent.
        /// </summary>
        private double _MiddleProfit, _MiddleLoss;

        public CandelStrategos(string _prefics)
        {
            kliringFilter = new FilterKliring(_prefics);
            _Math = 0;
            _Deal = 0;
            profit = 0;
        }

        public void SetPattern(Bot.Indikators[] NewHistory, int numberPattern, int lenghtPattern, double expand, string tipeWatch)
        {
            // Rejects a slice that would start before index 0 or lies past the history, and
            // returns without touching anything; e.g. numberPattern 2 with lenghtPattern 4 gives 2
            // + 1 - 4 = -1.
            if (numberPattern > NewHistory.Length || numberPattern + 1 - lenghtPattern < 0)
                return;

            Pat.SetFromBook(NewHistory, numberPattern, lenghtPattern, expand, tipeWatch);
            // Earlier statistics belong to the old pattern, so the reports go back to a
            // not-researched marker and the numbers to zero before listeners are told.
            allReport = "Не исследован";
            _Math = 0;
            _Deal = 0;
            _MiddleProfit = 0;
            _MiddleLoss = 0;
            shortReport = "Не исследован";
            if (NewPatternSetEvent != null)
            {
                NewPatternSetEvent();
            }
        }


        public void BeckTest(int outTime)
        {
            // Clears marks from a previous run so that only this run's matches stay flagged.
            for (int i = 0; i < Book.Length; i++)
                Book[i].isPatternCandle = false;

            // findOk 0 means searching for a match, 1 means walking the holding window of the last
            // match; only one window is open at a time, so matches inside an open window are not
            // looked for.
            int findOk = 0;
            int numberKlining = 0;
            int counterPattern = -1;
            // Fixed room for 150000 matches; GetReport reads rows until the first null one, so the
            // unused rows mark the end of the data.
            double[][] AllDeal = new double[150000][];
            double[][] HighLow = new double[150000][];
            string[][] statistic = new string[150000][];
            int midlLongTime = 0;
            double minLow = double.MaxValue;
            double maxHigh = 0;
            for (int i = 1; i < Book.Length; i++)
            {
                // Searching stops once fewer than two candles remain after i + Pat._lenght; an
                // already open window still runs to its end.
                if (findOk != 1 && i + Pat._lenght >= Book.Length - 1)
                    break;
                if (findOk != 1)
                {
                    if (!kliringFilter.IsKliring(Book[i + Pat._lenght].CandleSimple.time))
                    {
                        if (Pat.ThisIsIt(Book, i))
                        {
                            // Ends the whole scan, not just this match, when i + outTime - 1 +
                            // Pat._lenght reaches the end of Book; e.g. with 100 candles, length 3
                            // and outTime 5 the scan stops at i 93.
                            if (i + ((outTime - 1) + Pat._lenght) >= Book.Length)
                                break;
                            // The match ends at i: the pattern occupies Book[i - Pat._lenght + 1]
                            // through Book[i], which are flagged and then copied in that order for
                            // the statistics call.
                            for (int h = -Pat._lenght + 1; h < 1; h++)
                                Book[i + h].isPatternCandle = true;
                            Bot.Indikators[] patternCanfles = new Bot.Indikators[Pat._lenght];
                            int patCount = 0;
                            for (int h = -Pat._lenght + 1; h < 1; h++)
                            {
                                patternCanfles[patCount] = Book[i + h];
                                patCount++;
                            }

                            PatternStatic.GetOutStatisticFromOnePattern(patternCanfles, Book, statistic);
                            findOk = 1;
                            counterPattern++;
                            AllDeal[counterPattern] = new double[2];
                            // Entry is the open of the candle after the pattern and exit is the
                            // close of Book[i + outTime], so outTime counts the holding candles
                            // including the entry candle.
                            AllDeal[counterPattern][0] = Book[i + 1].CandleSimple.open;
                            AllDeal[counterPattern][1] = Book[i + 1 + (outTime - 1)].CandleSimple.close;
                            HighLow[counterPattern] = new double[2];
                            midlLongTime = 0;
                            minLow = double.MaxValue;
                            maxHigh = 0;

                            // The window extremes start from the entry candle; with outTime above
                            // 1 the next iterations revisit that candle and extend the window
                            // through Book[i + outTime].
                            if (Book[i + 1].CandleSimple.high > maxHigh)
                                maxHigh = Book[i + 1].CandleSimple.high;
                            if (Book[i + 1].CandleSimple.low < minLow)
                                minLow = Book[i + 1].CandleSimple.low;

                            // A one-candle window is already complete, so it is stored here and i
                            // jumps past the pattern: with length 3 and i 10 the next candidate is
                            // i 13.
                            if (outTime == 1)
                            {
                                findOk = 0;
                                HighLow[counterPattern][0] = maxHigh;
                                HighLow[counterPattern][1] = minLow;
                            }
                            if (FindNewPattern != null)
                            {
                                // Listeners get the index of the last pattern candle,
                                // synchronously, before the scan moves on.
                                FindNewPattern(i);
                            }

                            if (outTime == 1)
                                i += Pat._lenght - 1;
                        }
                    }
                }
                else
                {
                    if (findOk == 1)
                    {
                        // Counts the candles of the open window; after outTime of them the
                        // extremes are stored and searching resumes at the next candle.
                        midlLongTime++;
                        if (Book[i].CandleSimple.high > maxHigh)
                            maxHigh = Book[i].CandleSimple.high;
                        if (Book[i].CandleSimple.low < minLow)
                            minLow = Book[i].CandleSimple.low;
                        if (midlLongTime >= outTime)
                        {
                            findOk = 0;
                            HighLow[counterPattern][0] = maxHigh;
                            HighLow[counterPattern][1] = minLow;
                        }
                    }
                }
            }
            // The whole array, empty rows included, is handed over.
            equityMaster.AllOpenAndClose = AllDeal;
            GetReport(AllDeal, HighLow, outTime, statistic);

            if (NewPatternSetEvent != null)
            {
                NewPatternSetEvent();
            }
        }
        /// <summary>
        /// Each move is (close / open * 100) - 100, so an open of 100 and a close of 102 gives 2. A
        /// move of exactly 0 counts as down, and maxUp and maxDown start at 0, so neither ever
        /// crosses zero. The high and low averages are price differences from the entry open,
        /// divided by the match count.
        /// </summary>
        private void GetReport(double[][] AllDeal, double[][] HighLow, int outTime, string[][] statistic)
        {
            string _report = string.Empty;
            string _shortReport = string.Empty;
            int _allFind = 0;
            // This local shadows the profit field, which is written through this.profit.
            double profit = 0;
            double math = 0;
            double testOut = 0;
            double testAntiOut = 0;
            double maxUp = 0;
            double maxDown = 0;
            double midlUp = 0;
            double midlDown = 0;
            int midlCountUp = 0;
            int midlCountDown = 0;
            double spredHightLowMidl = 0;
            double outMidlUp = 0;
            double outMidlDown = 0;
            _Math = 0;
            _Deal = 0;
            this.profit = 0;
            // Both no-match branches leave the same zeroed state and the same no-match text.
            if (AllDeal[0] != null)
            {
                if (AllDeal[0][1] != 0)
                {
                    for (int i = 0; AllDeal[i] != null && AllDeal[i][1] != 0; i++)
                    {
                        if (AllDeal[i][1] != 0)
                        {
                            _allFind++;
                            double out1 = (((AllDeal[i][1] / AllDeal[i][0]) * 100) - 100);
                            profit = profit + out1;
                            if (out1 > maxUp)
                                maxUp = out1;
                            if (out1 < maxDown)
                                maxDown = out1;
                            if (out1 > 0)
                            {
                                midlUp = midlUp + out1;
                                midlCountUp++;
                            }
                            else
                            {
                                midlDown = midlDown + out1;
                                midlCountDown++;
                            }
                        }
                        if (AllDeal[i][1] != 0)
                        {
                            double openIn = AllDeal[i][0];
                            outMidlUp = outMidlUp + (HighLow[i][0] - openIn);
                            outMidlDown = outMidlDown + (HighLow[i][1] - openIn);
                            spredHightLowMidl = spredHightLowMidl + (HighLow[i][0] - HighLow[i][1]);
                        }
                    }
                    // Sums of zero are left as they are; _allFind is at least 1 here because the
                    // first row passed the checks above.
                    if (spredHightLowMidl != 0)
                        spredHightLowMidl = spredHightLowMidl / _allFind;
                    if (outMidlUp != 0)
                        outMidlUp = outMidlUp / _allFind;
                    if (outMidlDown != 0)
                        outMidlDown = outMidlDown / _allFind;
                    if (midlCountDown != 0)
                        midlDown = midlDown / midlCountDown;
                    if (midlCountUp != 0)
                        midlUp = midlUp / midlCountUp;
                    math = profit / _allFind;
                    // Fraction of matches that moved up; e.g. 7 up out of 10 gives 0.7.
                    testOut = Convert.ToDouble(midlCountUp) / Convert.ToDouble(_allFind);
                    // The full report starts with a header built for outTime - 1 and ends with the
                    // aggregate of the per-pattern statistic rows; shortReport keeps only the
                    // move, the mean and the counts.
                    _report = PatternStatic.GetFirstString(outTime - 1);
                    _report += "Всего найдено формаций: " + _allFind + "\r\n\r\n";
                    _report += "Общее движение после всех формаций в %: " + Convert.ToString(Math.Round(profit, 3)) + ";\r\n";
                    _shortReport += "Move" + Convert.ToString(Math.Round(profit, 3)) + ";\r\n";
                    _report += "Мат. ожидание: " + Convert.ToString(Math.Round(math, 5)) + ";\r\n";
                    _shortReport += "Math: " + Convert.ToString(Math.Round(math, 5)) + ";\r\n";
                    _report += "Шанс движения в плюс: " + Convert.ToString(Math.Round(testOut, 3)) + ";\r\n";
                    _report += "Максимальное движение в плюс: " + Convert.ToString(Math.Round(maxUp, 3)) + ";\r\n";
                    _report += "Максимальное движение в минус: " + Convert.ToString(Math.Round(maxDown, 3)) + ";\r\n";
                    _report += "Среднее движение в плюс: " + Convert.ToString(Math.Round(midlUp, 3)) + ";\r\n";
                    _report += "Среднее движение в минус: " + Convert.ToString(Math.Round(midlDown, 3)) + ";\r\n";
                    _report += "Движений в плюс: " + Convert.ToString(midlCountUp) + ";\r\n";
                    _shortReport += "Plus: " + Convert.ToString(midlCountUp) + ";\r\n";
                    _report += "Движений в минус: " + Convert.ToString(midlCountDown) + ";\r\n";
                    _shortReport += "Minus: " + Convert.ToString(midlCountDown) + ";\r\n";
                    _shortReport += "All: " + Convert.ToString(_allFind) + ";\r\n";
                    _report += "Средний рост после формации: " + Convert.ToString(Math.Round(outMidlUp, 3)) + ";\r\n";
                    _report += "Среднее падение после формации: " + Convert.ToString(Math.Round(outMidlDown, 3)) + ";\r\n";
                    _report += "Средний спред между минимумом и максимумом после формации: " + Convert.ToString(Math.Round(spredHightLowMidl, 3)) + ";\r\n";
                    _report += PatternStatic.GetOutStatisticFromAllPatterns(statistic);
                    allReport = _report;
                    _Math = Math.Round(math, 5);
                    this.profit = Math.Round(profit, 3);
                    _Deal = _allFind;
                    _MiddleProfit = Math.Round(outMidlUp, 3);
                    _MiddleLoss = Math.Round(outMidlDown, 3);
                    shortReport = _shortReport;
                }
                else
                {
                    shortReport = "Нет совпадений";
                    allReport = "Нет совпадений";
                    _Math = 0;
                    _Deal = 0;
                    this.profit = 0;
                    _MiddleProfit = 0;
                    _MiddleLoss = 0;
                }
            }
            else
            {
                shortReport = "Нет совпадений";
                allReport = "Нет совпадений";
                _Math = 0;
                _Deal = 0;
                this.profit = 0;
                _MiddleProfit = 0;
                _MiddleLoss = 0;
            }
        }

        public event Action<int> FindNewPattern;

        public event Action NewPatternSetEvent;
    }
}
