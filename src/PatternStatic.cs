/*
 * Builds breakout statistics for candle patterns. For one pattern it takes the high-low range of
 * the pattern's candles and scans the history forward from the pattern's last candle. It then
 * stores a four-string report in the first free slot of a shared report array. The aggregator
 * reads that array up to its first null slot, counts, averages and rounds the reports, and formats
 * them as Russian text with CRLF line breaks. Reports must be filled in by the first method before
 * the aggregator reads them.
 */
using System.Windows.Forms.DataVisualization.Charting;
using System;

namespace Bot
{
    public class PatternStatic
    {
        /// <summary>
        /// PatternCandle must be non-empty, and the numberInArray of its last element must be a
        /// valid index into History.
        /// </summary>
        public static void GetOutStatisticFromOnePattern(Indikators[] PatternCandle, Indikators[] History, string[][] Array)
        {
            // Slots 0 and 1 hold the direction and the candle offset of the first high or low
            // beyond the range. Slots 2 and 3 hold the same for the first close beyond it. Any
            // pair stays null if that event never happens.
            string[] ReportString = new string[4];

            // MaxLower starts at double.MaxValue so any low replaces it, while MaxUpper starts at
            // 0 so only positive highs can raise it.
            double MaxLower = double.MaxValue, MaxUpper = 0;

            // проходим по всем свечам паттерна
            for (int i = 0; i < PatternCandle.Length; i++)
            {
                if (PatternCandle[i].CandleSimple.high > MaxUpper)
                {
                    MaxUpper = PatternCandle[i].CandleSimple.high;
                }

                if (PatternCandle[i].CandleSimple.low < MaxLower)
                {
                    MaxLower = PatternCandle[i].CandleSimple.low;
                }
            }

            // смотрим сколько был выход после каждого паттерна
            for (int i = PatternCandle[PatternCandle.Length - 1].numberInArray; i < History.Length; i++)
            {
                // выход за верхнюю границу
                if (History[i].CandleSimple.high > MaxUpper)
                {
                    // The null check keeps only the first breach. Because the upper side is tested
                    // first, a candle breaching both sides is recorded as "up".
                    if (ReportString[0] == null)
                    {
                        ReportString[0] = "up";
                        // The offset counts candles after the pattern's last candle: if that
                        // candle is at index 120 and the breach at 125, this stores "5".
                        ReportString[1] = (i - PatternCandle[PatternCandle.Length - 1].numberInArray).ToString();
                    }
                }

                // выход за нижнюю границу
                if (History[i].CandleSimple.low < MaxLower)
                {
                    if (ReportString[0] == null)
                    {
                        ReportString[0] = "down";
                        ReportString[1] = (i - PatternCandle[PatternCandle.Length - 1].numberInArray).ToString();
                    }
                }

                // выход в верх
                if (History[i].CandleSimple.close > MaxUpper)
                {
                    // A close beyond the range ends the scan, so slots 2 and 3 describe only the
                    // first such close and later candles are ignored.
                    ReportString[2] = "up";
                    ReportString[3] = (i - PatternCandle[PatternCandle.Length - 1].numberInArray).ToString();
                    break;
                }

                // выход вниз
                if (History[i].CandleSimple.close < MaxLower)
                {
                    ReportString[2] = "down";
                    ReportString[3] = (i - PatternCandle[PatternCandle.Length - 1].numberInArray).ToString();
                    break;
                }
            }

            // записываем строку в массив отчетов
            for (int i = 0; i < Array.Length; i++)
            {
                // The report goes into the first null slot. If the array has no null slot, the
                // report is dropped.
                if (Array[i] == null)
                {
                    Array[i] = ReportString;
                    break;
                }
            }
        }

        /// <summary>
        /// Aggregates the per-pattern reports. Its counts, averages and percentages are built from
        /// slot 0 breaches and slot 2 close exits.
        /// </summary>
        public static string GetOutStatisticFromAllPatterns(string[][] reportArray)
        {
            string ReportString = "";
            int upBreakout = 0;
            int upFakeBreakout = 0;
            double upBreakoutChance = 0;
            double upFakeBreakoutChance = 0;
            int upCandleCountBeforeBreakout = 0;

            int UpBreakout = 0;
            int UpFakeBreakout = 0;
            double UpBreakoutChance2 = 0;
            double UpFakeBreakoutChance2 = 0;
            int UpCandleCountBeforeBreakout = 0;

            int upBreakOut = 0;
            double upBreakOutChance = 0;
            int countCandleBeforeUpBreakOut = 0;

            int downBreakOut = 0;
            double downBreakOutChance = 0;
            int countCandleBeforeDownBreakOut = 0;

            //читаем отчет
            for (int i = 0; i < reportArray.Length; i++)
            {
                // Reading stops at the first null slot, since reports are written into consecutive
                // slots from the start.
                if(reportArray[i] != null)
                {
                    // выход за верхнюю границу
                    if (reportArray[i][0] == "up")
                    {
                        upBreakout++;
                        // Convert.ToInt16 throws on offsets above 32767 or on text that is not a
                        // number.
                        upCandleCountBeforeBreakout += Convert.ToInt16(reportArray[i][1]);

                        // A breach counts as fake when the close exit came on a different candle
                        // than the breach. Convert.ToInt16 turns a null slot 3 into 0, so a breach
                        // with no close exit also counts as fake unless its offset is 0.
                        if (Convert.ToInt16(reportArray[i][1]) != Convert.ToInt16(reportArray[i][3]))
                        {
                            upFakeBreakout++;
                        }
                    }

                    if (reportArray[i][0] == "down")
                    {
                        // The counters with Up names collect the "down" breaches, and the text
                        // below prints them under the down labels.
                        UpBreakout++;
                        UpCandleCountBeforeBreakout += Convert.ToInt16(reportArray[i][1]);

                        if (Convert.ToInt16(reportArray[i][1]) != Convert.ToInt16(reportArray[i][3]))
                        {
                            UpFakeBreakout++;
                        }
                    }

                    if (reportArray[i][2] == "up")
                    {
                        upBreakOut++;
                        countCandleBeforeUpBreakOut += Convert.ToInt16(reportArray[i][3]);
                    }

                    if (reportArray[i][2] == "down")
                    {
                        downBreakOut++;
                        countCandleBeforeDownBreakOut += Convert.ToInt16(reportArray[i][3]);
                    }
                }
                else
                {
                    break;
                }
            }

            // AllBreakout totals first breaches from slot 0, while AllBreakOut totals close exits
            // from slot 2.
            int AllBreakout = upBreakout + UpBreakout;
            int AllBreakOut = downBreakOut + upBreakOut;

            if (AllBreakout != 0)
            {
                // Each share is a percentage of all breaches: with 3 up and 1 down breach this
                // gives 75 and 25. The fake shares also divide by the total of both directions.
                // Math.Round rounds halves to even, so 1 of 8 gives 12.5 and then 12.
                upBreakoutChance = Math.Round(100.0f / Convert.ToDouble(AllBreakout) * upBreakout);
                UpBreakoutChance2 = Math.Round(100.0f / Convert.ToDouble(AllBreakout) * UpBreakout);
                upFakeBreakoutChance = Math.Round(100.0f / Convert.ToDouble(AllBreakout) * upFakeBreakout);
                UpFakeBreakoutChance2 = Math.Round(100.0f / Convert.ToDouble(AllBreakout) * UpFakeBreakout);
            }

            if (AllBreakOut != 0)
            {
                upBreakOutChance = Math.Round(100.0f / Convert.ToDouble(AllBreakOut) * upBreakOut);
                downBreakOutChance = Math.Round(100.0f / Convert.ToDouble(AllBreakOut) * downBreakOut);
            }

            // Integer division truncates the average, so offsets summing to 7 over 2 breaches give
            // 3.
            if (upBreakout != 0)
                upCandleCountBeforeBreakout = upCandleCountBeforeBreakout / upBreakout;

            if (UpBreakout != 0)
                UpCandleCountBeforeBreakout = UpCandleCountBeforeBreakout / UpBreakout;

            if (upBreakOut != 0)
                countCandleBeforeUpBreakOut = countCandleBeforeUpBreakOut / upBreakOut;

            if (downBreakOut != 0)
                countCandleBeforeDownBreakOut = countCandleBeforeDownBreakOut / downBreakOut;


            ReportString += "\r\nАнализ первого пробоя\r\n";
            ReportString += "всего пробоев: " + AllBreakout + "\r\n\r\n";
            ReportString += "пробоев вверх: " + upBreakout + "\r\n";
            ReportString += "из них ложных: " + upFakeBreakout + "\r\n";
            ReportString += "свечек до пробоя: " + upCandleCountBeforeBreakout + "\r\n";
            ReportString += "шанс пробоя вверх: " + upBreakoutChance + "\r\n";
            ReportString += "шанс ложного пробоя вверх: " + upFakeBreakoutChance + "\r\n\r\n";

            ReportString += "пробоев вниз: " + UpBreakout + "\r\n";
            ReportString += "из них ложных: " + UpFakeBreakout + "\r\n";
            ReportString += "свечек до пробоя: " + UpCandleCountBeforeBreakout + "\r\n";
            ReportString += "шанс пробоя вниз: " + UpBreakoutChance2 + "\r\n";
            ReportString += "шанс ложного пробоя вниз: " + UpFakeBreakoutChance2 + "\r\n\r\n";

            ReportString += "Анализ первого выхода\r\n";
            ReportString += "выходов вверх: " + upBreakOut + "\r\n";
            ReportString += "шанс выхода вверх: " + upBreakOutChance + "\r\n";
            ReportString += "свечек до выхода вверх: " + countCandleBeforeUpBreakOut + "\r\n\r\n";

            ReportString += "выходов вниз: " + downBreakOut + "\r\n";
            ReportString += "шанс выхода вниз: " + downBreakOutChance + "\r\n";
            ReportString += "свечек до выхода вниз: " + countCandleBeforeDownBreakOut + "\r\n";

            return ReportString;
        }

        /// <summary>
        /// Returns the header line naming how many intervals the movement analysis covers.
        /// </summary>
        public static string GetFirstString(int outTime)
        {
            string ReportString = "";

            // The count is shifted by one, so an outTime of 0 is printed as 1. The singular ending
            // is chosen only when the shifted value equals 1.
            outTime++;

            string Period;
            if (outTime == 1)
            {
                Period = " интервала";
            }
            else
            {
                Period = " интервалов";
            }

            ReportString += "Анализ движения после " + outTime + Period + "\r\n\r\n";

            return ReportString;
        }
    }
}
