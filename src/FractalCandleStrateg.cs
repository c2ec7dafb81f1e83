/*
 * Back-tests one candle pattern over a price history. SetPattern builds the template Pat from a
 * chosen position in a history. BeckTest scans Book for matches that fall outside clearing time
 * and records each match's entry open and exit close. GetReport turns those pairs into
 * percent-move statistics, written to report, shortReport, _Deal, _Math and profit. Book and Pat
 * must be set before BeckTest, and NewPatternSetEvent fires after a successful SetPattern and
 * after every back-test.
 */
#region

using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

#endregion

namespace Bot
{
    public class FractalCandleStrateg
    {
        /// <summary>
        /// Price history that BeckTest scans; this class never assigns it, so it must be set from
        /// outside before BeckTest runs.
        /// </summary>
        public Indikators[] Book;
        public EquityController equityMaster = new EquityController();
        /// <summary>
        /// Clearing-time filter built from the prefix given to the constructor; a match is dropped
        /// when either its own candle or the candle outTime later falls in clearing.
        /// </summary>
        public FilterKliring kliringFilter;
        /// <summary>
        /// Template pattern set by SetPattern; BeckTest compares every history position against it
        /// and copies its lengths and expansions to each match.
        /// </summary>
        public FractalCandlePattern Pat;
        /// <summary>
        /// Matches from the last BeckTest, trimmed to their count; null when nothing matched.
        /// </summary>
        public FractalCandlePattern[] FindInTest;
        /// <summary>
        /// Fixed 50000-slot buffer that BeckTest fills before copying the used part into
        /// FindInTest.
        /// </summary>
        FractalCandlePattern[] FindInTestLockal; 
        public string report;
        public string shortReport;
        /// <summary>
        /// Number of matches in the last report, zero when there were none; _Math and profit hold
        /// the rounded expectation and total move.
        /// </summary>
        public double _Deal;
        public double _Math;
        public double profit;

        /// <summary>
        /// Raised after a pattern is set successfully and after every back-test, so listeners can
        /// reread report and the result fields.
        /// </summary>
        public event Action NewPatternSetEvent;

        public FractalCandleStrateg(string _prefics)
        {
            kliringFilter = new FilterKliring(_prefics);
            _Deal = 0;
            _Math = 0;
            profit = 0;
        }

        /// <summary>
        /// Builds Pat from NewHistory at numberPattern with the given fractal and candle lengths
        /// and expansions. If SetFromBook reports failure, the method returns before changing
        /// anything else, so the old report stays and the event is not raised. Otherwise the
        /// reports become "not examined" and _Deal is zeroed until the next BeckTest.
        /// </summary>
        public void SetPattern(Indikators[] NewHistory, int numberPattern, int lenghtFractal, double expandFractal, int lenghtCandle, double expandCandle)
        {

            if (Pat == null)
            {
                Pat = new FractalCandlePattern();
            }

            if (Pat.SetFromBook(NewHistory, numberPattern, lenghtFractal, expandFractal, lenghtCandle, expandCandle) == false)
            {
                return;
            }

            report = "Не исследован";
            shortReport = "Не исследован";
            _Deal = 0;
            if (NewPatternSetEvent != null)
            {
                NewPatternSetEvent();
            }
        }

        /// <summary>
        /// For each accepted match at index i, records the open of Book[i + 3] and the close of
        /// Book[i + 3 + outTime - 1] as one trade. Example: outTime 5 becomes 4, so a match at i =
        /// 10 opens at candle 13 and closes at candle 17, five candles in all.
        /// </summary>
        public void BeckTest(int outTime)
        {
            outTime--;
            FindInTest = null;
            int delta;
            FindInTestLockal = new FractalCandlePattern[50000];
            int c = 0;
            int i = 0;
            int iii = -1;
            double[][] AllOpenAndClose = new double[150000][];
            string[][] arrayDealForReport = new string[150000][];

            for (int j = 0; j < Book.Length; j++)
            {
                Book[j].isPatternCandle = false;
            }

            // The first index tried is 1, because i is raised before use; the scan stops once the
            // exit candle index would reach the end of Book.
            while (true)
            {
                i++;
                if (i == Book.Length)
                {
                    break;
                }

                if (i + 3 + outTime >= Book.Length)
                {
                    break;
                }

                if (Pat.ThisIsIt(Book, i) && !kliringFilter.IsKliring(Book[i].CandleSimple.time) && !kliringFilter.IsKliring(Book[i + outTime].CandleSimple.time))
                {
                    if (i + outTime < Book.Length)
                    {
                        iii++;
                        AllOpenAndClose[iii] = new double[2];
                        AllOpenAndClose[iii][0] = Book[i + 3].CandleSimple.open;
                        AllOpenAndClose[iii][1] = Book[i + 3 + outTime].CandleSimple.close;
                    }
                    FractalCandlePattern newFind = new FractalCandlePattern();
                    // Each match is rebuilt as its own pattern with the template's settings, so
                    // its candles can feed the per-match statistics collected in
                    // arrayDealForReport.
                    newFind.SetFromBook(Book, i, Pat._lenghtFractal, Pat.expandFractal, Pat.lengthCandle, Pat.expandCandle);
                    PatternStatic.GetOutStatisticFromOnePattern(newFind.candleFromFractal, Book, arrayDealForReport);
                    for (int j = 0; j < newFind.candleFromFractal.Length; j++)
                    {
                        Book[newFind.candleFromFractal[j].numberInArray].isPatternCandle = true;
                    }
                    FindInTestLockal[c] = newFind;
                    c++;
                    // Collection stops after 49999 matches, which leaves the last buffer slot
                    // null, so the trimming below always finds an end.
                    if (c == 49999)
                    {
                        break;
                    }
                }
            }


            // The match count is the index of the first null slot; with no matches FindInTest
            // stays null.
            if (FindInTestLockal[0] != null)
            {
                delta = 0;

                for (int ii = 0; ii < FindInTestLockal.Length; ii++)
                {
                    if (FindInTestLockal[ii] == null)
                    {
                        delta = ii;
                        break;
                    }
                }
                FindInTest = new FractalCandlePattern[delta];
                for (int ii = 0; ii < FindInTest.Length; ii++)
                {
                    FindInTest[ii] = FindInTestLockal[ii];
                }
            }

            // The equity controller gets the same open/close pairs, including the empty slots
            // after the last trade.
            equityMaster.AllOpenAndClose = AllOpenAndClose;

            GetReport(FindInTest, AllOpenAndClose, outTime , arrayDealForReport);
            if (NewPatternSetEvent != null)
            {
                NewPatternSetEvent();
            }
        }

        /// <summary>
        /// Turns the open/close pairs into percent moves and writes the full and short reports. The
        /// list of pairs ends at the first null entry or the first zero close. If the first pair is
        /// missing, both report strings say no matches were found and _Deal, _Math and profit are
        /// reset to zero.
        /// </summary>
        void GetReport(FractalCandlePattern[] FindInTest, double[][] AllDeal, int outTime, string[][] arrayDealForReport)
        {
            int kol = 0;
            double profit = 0;
            double math;
            double trueChanse;
            double falseChanse;
            double maxBuy = 0;
            double maxSell = 0;
            double middleBuy = 0;
            double middleSell = 0;
            int plusDeal = 0;
            int minusDeal = 0;
            double delta;
            _Deal = 0;
            _Math = 0;
            this.profit = 0;

            if (!(AllDeal[0] == null || AllDeal[0][1] == 0))
            {
                for (int i = 0; i < AllDeal.Length; i++)
                {
                    if (AllDeal[i] == null)
                    {
                        break;
                    }
                    if (AllDeal[i][1] == 0)
                    {
                        break;
                    }
                    kol++;
                    // Percent move from open to close: open 100 with close 102 gives 2, and close
                    // 99 gives -1.
                    delta = (AllDeal[i][1] / AllDeal[i][0] * 100 - 100);
                    profit += delta;

                    if (delta > maxBuy)
                    {
                        maxBuy = delta;
                    }

                    if (delta < maxSell)
                    {
                        maxSell = delta;
                    }

                    // A move of exactly zero is counted with the minus trades.
                    if (delta > 0)
                    {
                        middleBuy += delta;
                        plusDeal++;
                    }
                    else
                    {
                        middleSell += delta;
                        minusDeal++;
                    }
                }

                if (minusDeal != 0)
                {
                    middleSell = middleSell / minusDeal; 
                }

                if (plusDeal != 0)
                {
                    middleBuy = middleBuy / plusDeal; 
                }

                math = profit / kol;

                // Shares of plus and minus trades among all counted pairs; together they add up to
                // 1.
                trueChanse = Convert.ToDouble(plusDeal) / Convert.ToDouble(kol);
                falseChanse = Convert.ToDouble(minusDeal) / Convert.ToDouble(kol);

                if (FindInTest == null)
                {
                    report = "Не найдено совпадений";
                    shortReport = "Не найдено совпадений";
                    _Deal = 0;
                    return;
                }

                // From here kol holds the number of matches, and that number is shown in both
                // reports and stored in _Deal.
                kol = FindInTest.Length;

                report = PatternStatic.GetFirstString(outTime);

                report = report + "Всего найдено формаций: " + kol +
                                "\r\n" + "\r\n";

                report = report +
                                "Общее движение после всех формаций в %: " + Convert.ToString(Math.Round(profit, 3)) + ";\r\n";
                // The local profit hides this field, so only the rounded total is stored on the
                // object.
                this.profit = Math.Round(profit, 3);

                report = report + "Мат. ожидание: " + Convert.ToString(Math.Round(math, 5)) + ";\r\n";
                _Math = Math.Round(math, 5);

                report = report + "Шанс движения в плюс: " + Convert.ToString(Math.Round(trueChanse, 3)) + ";\r\n";

                report = report + "Шанс движения в минус: " + Convert.ToString(Math.Round(falseChanse, 3)) + ";\r\n";

                report = report + "Максимальное движение в плюс: " + Convert.ToString(Math.Round(maxBuy, 3)) + ";\r\n";

                report = report + "Максимальное движение в минус: " + Convert.ToString(Math.Round(maxSell, 3)) + ";\r\n";

                report = report + "Среднее движение в плюс: " + Convert.ToString(Math.Round(middleBuy, 3)) + ";\r\n";

                report = report + "Среднее движение в минус: " + Convert.ToString(Math.Round(middleSell, 3)) + ";\r\n";

                report = report + "Движений в плюс: " + Convert.ToString(plusDeal) + ";\r\n";

                report = report + "Движений в минус: " + Convert.ToString(minusDeal) + ";\r\n";

                report = report + "Всего: " + Convert.ToString(kol) + ";\r\n";

                // Appends the per-match statistics gathered during BeckTest.
                report += PatternStatic.GetOutStatisticFromAllPatterns(arrayDealForReport);

                _Deal = kol;

                // Compact version with the match count, total move, expectation and plus and minus
                // counts.
                shortReport = "";
                shortReport = shortReport + "All: " + kol + "\r\n";
                shortReport = shortReport + "Move" + Convert.ToString(Math.Round(profit, 3)) + ";\r\n";
                shortReport = shortReport + "Math: " + Convert.ToString(Math.Round(math, 5)) + ";\r\n";
                shortReport = shortReport + "Plus: " + Convert.ToString(plusDeal) + ";\r\n";
                shortReport = shortReport + "Minus: " + Convert.ToString(minusDeal) + ";\r\n";
            }
            else
            {
                report = "Не найдено совпадений";
                shortReport = "Не найдено совпадений";
            }
        }


    }
}
