/*
 * Backtests one fractal pattern over a quote history and turns its matches into text reports and
 * summary numbers. SetPattern builds or rebuilds Pat from a history and resets the reports.
 * BeckTest then scans Book, which must be assigned first and needs Pat set, for candles matching
 * Pat outside clearing times. For each match it records the entry open and exit close, marks the
 * matched candles and hands the deals to GetReport. GetReport fills report, shortReport, profit,
 * _Math and _Deal. NewPatternSetEvent fires after a successful SetPattern and after every BeckTest
 * so listeners can refresh.
 */
using System;

namespace Bot
{
    public class FractalStrateg
    {
        public Indikators[] Book;
        /// <summary>
        /// Receives the deal array of every BeckTest run, null tail rows included.
        /// </summary>
        public EquityController equityMaster = new EquityController();
        /// <summary>
        /// Built from the constructor prefix; a match is dropped when it reports clearing time for
        /// either checked candle.
        /// </summary>
        public FilterKliring kliringFilter;
        /// <summary>
        /// Паттерн по которому строится прогноз
        /// </summary>
        public FractalPattern Pat;
        /// <summary>
        /// Паттерны, найденные в истории, null если совпадений нет
        /// </summary>
        public FractalPattern[] FindInTest;
        /// <summary>
        /// Full multi-line report; shortReport is the compact form. Both hold "Не исследован" or
        /// "Не найдено совпадений" when there are no results.
        /// </summary>
        public string report;
        public string shortReport;
        /// <summary>
        /// Number of formations found by the last test, 0 before a test or when none matched.
        /// </summary>
        public double _Deal;
        /// <summary>
        /// Mean move per deal in percent, rounded to 5 places; profit is the summed move rounded to
        /// 3.
        /// </summary>
        public double _Math;
        public double profit;

        public event Action NewPatternSetEvent;

        public FractalStrateg(string _prefics)
        {
            kliringFilter = new FilterKliring(_prefics);
            _Deal = 0;
            _Math = 0;
            profit = 0;
        }

        /// <summary>
        /// Устанавливает паттерн из истории
        /// </summary>
        public void SetPattern(Indikators[] NewHistory, int numberPattern, int lenghtPattern, double expand)
        {
            // Pat is created once and reused by later calls.
            if (Pat == null)
            {
                Pat = new FractalPattern();
            }

            // When SetFromBook refuses the input, the old pattern's reports stay and no event
            // fires.
            if (Pat.SetFromBook(NewHistory, numberPattern, lenghtPattern, expand) == false)
            {
                return;
            }

            // Old results belong to the previous pattern, so they are cleared before listeners are
            // told.
            report = "Не исследован";
            shortReport = "Не исследован";
            _Deal = 0;
            if (NewPatternSetEvent != null)
            {
                NewPatternSetEvent();
            }
        }

        /// <summary>
        /// Тестор. Фрактал подтверждается через две свечи, поэтому вход по открытию Book[i + 3],
        /// выход по закрытию через outTime свечей
        /// </summary>
        public void BeckTest(int outTime)
        {
            // Turns the candle count into an offset from the entry candle. For example, outTime 5
            // becomes 4, so entry is Book[i + 3].open and exit is Book[i + 7].close, the fifth
            // candle counting the entry.
            outTime--;
            FindInTest = null;
            // Holds at most 50000 matches; the scan stops when it is full.
            FractalPattern[] FindInTestLockal = new FractalPattern[50000];
            int c = 0;
            // Rows past the last match stay null, and GetReport stops at the first null row.
            double[][] AllOpenAndClose = new double[150000][];
            string[][] arrayDealForReport = new string[150000][];

            // Clears marks left by a previous test before new matches set them.
            for (int j = 0; j < Book.Length; j++)
                Book[j].isPatternCandle = false;

            // The bound keeps the exit index i + 3 + outTime inside Book.
            for (int i = 1; i + 3 + outTime < Book.Length; i++)
            {
                if (Pat.ThisIsIt(Book, i) && !kliringFilter.IsKliring(Book[i].CandleSimple.time) && !kliringFilter.IsKliring(Book[i + outTime].CandleSimple.time))
                {
                    AllOpenAndClose[c] = new double[2];
                    AllOpenAndClose[c][0] = Book[i + 3].CandleSimple.open;
                    AllOpenAndClose[c][1] = Book[i + 3 + outTime].CandleSimple.close;

                    FractalPattern newFind = new FractalPattern();
                    // Rebuilt with the same length and expand so its candle array names the
                    // matched candles by numberInArray.
                    newFind.SetFromBook(Book, i, Pat._lenght, Pat.expand);
                    PatternStatic.GetOutStatisticFromOnePattern(newFind.candle, Book, arrayDealForReport);
                    for (int j = 0; j < newFind.candle.Length; j++)
                        Book[newFind.candle[j].numberInArray].isPatternCandle = true;
                    FindInTestLockal[c] = newFind;
                    c++;
                    if (c == FindInTestLockal.Length)
                    {
                        break;
                    }
                }
            }

            // With no match FindInTest stays null, which GetReport turns into the "not found"
            // report.
            if (c != 0)
            {
                FindInTest = new FractalPattern[c];
                for (int ii = 0; ii < FindInTest.Length; ii++)
                {
                    FindInTest[ii] = FindInTestLockal[ii];
                }
            }

            equityMaster.AllOpenAndClose = AllOpenAndClose;

            GetReport(FindInTest, AllOpenAndClose, outTime, arrayDealForReport);
            if (NewPatternSetEvent != null)
            {
                NewPatternSetEvent();
            }
        }

        /// <summary>
        /// Получает отчет из исследованного паттерна
        /// </summary>
        void GetReport(FractalPattern[] FindInTest, double[][] AllDeal, int outTime, string[][] arrayDealForReport)
        {
            int kol = 0;
            // This local sum shadows the profit field, which is set only after rounding.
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

            if (FindInTest == null)
            {
                report = "Не найдено совпадений";
                shortReport = "Не найдено совпадений";
                return;
            }

            for (int i = 0; i < AllDeal.Length; i++)
            {
                // The first null row or a zero close ends the deal list.
                if (AllDeal[i] == null || AllDeal[i][1] == 0)
                {
                    break;
                }
                kol++;
                // Percent move from entry to exit. For example, open 200 and close 203 give 203 /
                // 200 * 100 - 100 = 1.5.
                delta = (AllDeal[i][1] / AllDeal[i][0] * 100 - 100);
                profit += delta;

                // maxBuy and maxSell start at 0, so each stays 0 when no move has its sign.
                if (delta > maxBuy)
                {
                    maxBuy = delta;
                }
                if (delta < maxSell)
                {
                    maxSell = delta;
                }
                // A move of exactly 0 counts as a minus deal.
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
            trueChanse = Convert.ToDouble(plusDeal) / Convert.ToDouble(kol);
            falseChanse = Convert.ToDouble(minusDeal) / Convert.ToDouble(kol);

            // Reused as the formation count for the report lines and _Deal.
            kol = FindInTest.Length;
            report = PatternStatic.GetFirstString(outTime);
            report += "Всего найдено формаций: " + kol + "\r\n\r\n";
            report += "Общее движение после всех формаций в %: " + Convert.ToString(Math.Round(profit, 3)) + ";\r\n";
            this.profit = Math.Round(profit, 3);
            report += "Мат. ожидание: " + Convert.ToString(Math.Round(math, 5)) + ";\r\n";
            _Math = Math.Round(math, 5);
            report += "Шанс движения в плюс: " + Convert.ToString(Math.Round(trueChanse, 3)) + ";\r\n";
            report += "Шанс движения в минус: " + Convert.ToString(Math.Round(falseChanse, 3)) + ";\r\n";
            report += "Максимальное движение в плюс: " + Convert.ToString(Math.Round(maxBuy, 3)) + ";\r\n";
            report += "Максимальное движение в минус: " + Convert.ToString(Math.Round(maxSell, 3)) + ";\r\n";
            report += "Среднее движение в плюс: " + Convert.ToString(Math.Round(middleBuy, 3)) + ";\r\n";
            report += "Среднее движение в минус: " + Convert.ToString(Math.Round(middleSell, 3)) + ";\r\n";
            report += "Движений в плюс: " + Convert.ToString(plusDeal) + ";\r\n";
            report += "Движений в минус: " + Convert.ToString(minusDeal) + ";\r\n";
            report += "Всего: " + Convert.ToString(kol) + ";\r\n";
            report += PatternStatic.GetOutStatisticFromAllPatterns(arrayDealForReport);

            _Deal = kol;
            shortReport = "";
            shortReport += "All: " + kol + "\r\n";
            shortReport += "Move" + Convert.ToString(Math.Round(profit, 3)) + ";\r\n";
            shortReport += "Math: " + Convert.ToString(Math.Round(math, 5)) + ";\r\n";
            shortReport += "Plus: " + Convert.ToString(plusDeal) + ";\r\n";
            shortReport += "Minus: " + Convert.ToString(minusDeal) + ";\r\n";
        }
    }
}
