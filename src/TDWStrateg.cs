/*
 * Backtests a pattern over the candle array Book. BeckTest walks the candles. Where the clearing
 * filter allows the next candle and Pat matches the current one, it records a deal that buys at
 * the next candle's open and sells at the close outTime candles later, tracking the high and low
 * over that window. The deals go to equityMaster and to GetReport, which turns them into
 * percentage statistics, a long and a short text report, and the public _Math, _Deal and profit
 * fields. Book and Pat must be assigned before BeckTest runs. FindNewPattern fires for each match,
 * and NewPatternSetEvent fires after every backtest and every successful SetPattern.
 */
using System;

namespace Bot
{
    /// <summary>
    /// аггрегатор для движка трейдервеба 
    /// </summary>
    public class TDWStrateg
    {
        /// <summary>
        /// The candle series to test. BeckTest reads each entry's CandleSimple prices and time, and
        /// rewrites its isPatternCandle mark.
        /// </summary>
        public Indikators[] Book;
        public EquityController equityMaster = new EquityController();
        public FilterKliring kliringFilter;

        public TDWPattern Pat;

        /// <summary>
        /// полный отчет по исследуемому объекту
        /// </summary>
        public string allReport;
        /// <summary>
        /// краткий отчет по исследуемому объекту
        /// </summary>
        public string shortReport;
        /// <summary>
        /// итоговый профит по объекту
        /// </summary>
        public double profit;

        /// <summary>
        /// GetReport fills these. _Math is the mean percent move per deal rounded to 5 places, and
        /// _Deal is the number of deals.
        /// </summary>
        public double _Math;
        public double _Deal;

        /// <summary>
        /// Average of high minus entry price and of low minus entry price, in price units rather
        /// than percent.
        /// </summary>
        double _MiddleProfit;
        double _MiddleLoss;

        /// <summary>
        /// создать с фильтром клиринга из заданной префиксной папки
        /// </summary>
        /// <param name="_prefics"></param>
        public TDWStrateg(string _prefics)
        {
            kliringFilter = new FilterKliring(_prefics);
            _Math = 0;
            _Deal = 0;
            profit = 0;
        }

        /// <summary>
        /// событие: при бэктесте найдено совпадение шаблона, передается индекс свечи
        /// </summary>
        public event Action<int> FindNewPattern
        {
            add { FindNewPatternEvent += value; }
            remove { FindNewPatternEvent -= value; }
        }
        /// <summary>
        /// Raised from BeckTest with the index of the candle that matched, after that deal is
        /// recorded.
        /// </summary>
        event Action<int> FindNewPatternEvent;
        public event Action NewPatternSetEvent
        {
            add
            {
                NewPatternSetEventInner += value;
            }
            remove { NewPatternSetEventInner -= value; }
        }
        /// <summary>
        /// Raised at the end of BeckTest and after SetPattern, once the report fields hold their
        /// new values.
        /// </summary>
        event Action NewPatternSetEventInner;

        /// <summary>
        /// запустить бэктест автомата на объекте
        /// </summary>
        /// <param name="outTime"></param>
        public void BeckTest(int outTime)
        {
            // Clears marks from an earlier run so that only this run's signal candles stay marked.
            for (int i = 0; i < Book.Length; i++)
            {
                Book[i].isPatternCandle = false;
            }

            // 0 means searching for a signal and 1 means holding a deal. All entry logic runs only
            // while the value is 0.
            int TypeOpenSignal = 0; //при поиске не в бай и не в селл (вход есть)
            int nr = -1;//индекс последней найденной формации в массиве сделок
            // Fixed capacity of 150000 deals. Unused rows stay null, and GetReport stops at the
            // first null row.
            double[][] AllDeal = new double[150000][];//все совершенные во время таких посылов сделки
            double[][] HighLow = new double[150000][];
            string[][] StatistigArray = new string[150000][];
            // Counts candles processed since entry; the deal closes when this count reaches
            // outTime.
            int StopDeal = 0;//остановка
            double High = 0;
            double Low = double.MaxValue;
            // While searching, the index runs from 1 to Book.Length-3, so index+1 is always valid.
            // While holding, it may run to the last candle. For example, with 10 candles,
            // searching stops at 7 and holding can reach 9.
            for (int ProverkaOsnov = 1; ProverkaOsnov + 1 < Book.Length - 1 || (TypeOpenSignal == 1 && ProverkaOsnov < Book.Length); ProverkaOsnov++)//для всех свечек в книге, кроме первой и двух последних (в позиции - до свечи выхода)
            {
                if (TypeOpenSignal == 0)//если не в позиции
                {

                    // Clearing is checked on the entry candle, the one after the signal.
                    // Pat.ThisIsIt is evaluated only when that candle is not excluded.
                    if ((!kliringFilter.IsKliring(Book[ProverkaOsnov + 1].CandleSimple.time)) && //если нет расчетов клиринга
                        (Pat.ThisIsIt(Book, ProverkaOsnov)))  //и  шаблон сработал на этой формации
                    {
                        
                        // The exit candle is ProverkaOsnov+outTime. If it falls outside Book, the
                        // scan stops with no partial deal, since any later signal would overflow
                        // too. For example, with 10 candles and outTime 3, a signal at 6 exits at
                        // 9, while a signal at 7 breaks.
                        if (!((ProverkaOsnov + (outTime - 1) + 1) < Book.Length))//если до конца книги весь горизонт расчетов не набивается
                        {
                            break;
                        }

                        // The loop runs once, so only the signal candle is marked.
                        for (int j = 0; j < 1; j++)
                        {
                        Book[ProverkaOsnov + j].isPatternCandle = true;
                        }

                        // A one-candle array holding the signal candle, passed to the shared
                        // statistics with StatistigArray.
                        Indikators[] ind = new Indikators[1];
                        int d = 0;
                        for (int j = 0; j < 1; j++)
                        {
                            ind[d] = Book[ProverkaOsnov + j];
                            d++;
                        }
                        PatternStatic.GetOutStatisticFromOnePattern(ind, Book, StatistigArray);


                        TypeOpenSignal = 1;        //входим
                        nr++;
                        AllDeal[nr] = new double[2];
                        // Entry is the next candle's open. The exit is the close at
                        // ProverkaOsnov+outTime: a signal at 5 with outTime 3 buys at candle 6's
                        // open and sells at candle 8's close.
                        AllDeal[nr][0] = Book[ProverkaOsnov + 1].CandleSimple.open;
            
                        AllDeal[nr][1] = Book[ProverkaOsnov + 1 + (outTime - 1)].CandleSimple.close;
                        HighLow[nr] = new double[2];
                        StopDeal = 0;
                        // High and low are reset for each deal and seeded with the entry candle,
                        // so the window covers the entry candle through the exit candle.
                        High = 0;
                        Low = double.MaxValue;
                        if (Book[ProverkaOsnov + 1].CandleSimple.high > High)
                        {
                            High = Book[ProverkaOsnov + 1].CandleSimple.high;
                        }
                        if (Book[ProverkaOsnov + 1].CandleSimple.low < Low)
                        {
                            Low = Book[ProverkaOsnov + 1].CandleSimple.low;
                        }

                        // With outTime 1, the entry candle is also the exit candle, so the deal
                        // closes at once and the holding branch never runs for it.
                        if (outTime == 1)
                        {
                            TypeOpenSignal = 0;     //и выходим из сделки
                            HighLow[nr][0] = High;
                            HighLow[nr][1] = Low;
                        }

                        if (FindNewPatternEvent != null)
                        {

                            FindNewPatternEvent(ProverkaOsnov); //выставим событие
                        }
                    }
                }
                else                        //если уже в позиции
                {
                    if (TypeOpenSignal == 1)
                    {
                        // Continuing the example: candles 6, 7 and 8 raise StopDeal to 1, 2 and 3.
                        // At 3 the deal closes, so its high and low match the same span as the
                        // exit price. Candles inside a deal are never tested for new signals.
                        StopDeal++;
                        if (Book[ProverkaOsnov].CandleSimple.high > High)
                        {
                            High = Book[ProverkaOsnov].CandleSimple.high;
                        }
                        if (Book[ProverkaOsnov].CandleSimple.low < Low)
                        {
                            Low = Book[ProverkaOsnov].CandleSimple.low;
                        }

                        if (StopDeal >= outTime)
                        {
                            TypeOpenSignal = 0;     //и выходим из сделки
                            HighLow[nr][0] = High;
                            HighLow[nr][1] = Low;

                        }

                    }
                }
            }// все свечки в книге обошли - разобрали

            // The whole array is passed, including the null rows after the last deal.
            equityMaster.AllOpenAndClose = AllDeal;

            // The report is built before NewPatternSetEvent fires, so subscribers read the fresh
            // results.
            GetReport(AllDeal, HighLow, outTime, StatistigArray);

            if (NewPatternSetEventInner != null)
            {
                NewPatternSetEventInner();
            }

        }

        /// <summary>
        /// составить словесный отчет по данным бэктеста
        /// </summary>
        /// <param name="AllDeal">все сделки</param>
        /// <param name="HighLow">макс-мин по сделке</param>
        /// <param name="outTime">задержка выхода</param>
        private void GetReport(double[][] AllDeal, double[][] HighLow, int outTime, string[][] statistic)
        {
            // pekup collects the long report and outStr the short one. They end up in allReport
            // and shortReport.
            string pekup = string.Empty;//статистика сообщения для окошка пользователя
            string outStr = string.Empty;

            int whole = 0;//сделок всего
            double MathExp = 0;// мат.ожидание профита
            double Exp = 0;//эксперимент - общий профит
            double Chance = 0;//шанс на плюс
            double MaxPer = 0;//максимальный
            double MaxNer = 0;//миниимальный
            double AvePer = 0;//средний профит на сделках
            double AveNer = 0;
            int CountPer = 0;//частота плюсовых
            int CountNer = 0;//частоота минусовых
            double Spred = 0;
            double WholeUp = 0;
            double WholeDown = 0;

            // Cleared before the branch below assigns the final values.
            _Math = 0;
            _Deal = 0;
            profit = 0;

            // If the first row is null or has a zero exit price, the run counts as having no
            // matches. The loop also stops at the first row with a zero exit price.
            if ((AllDeal[0] != null) && (AllDeal[0][1] != 0))
            {
                for (int i = 0; (AllDeal[i] != null) && (AllDeal[i][1] != 0); i++)
                {
                    if (AllDeal[i][1] != 0)
                    {
                        whole++;
                        // Percent move from entry to exit. For example, 200 to 210 gives 5, and
                        // 200 to 190 gives -5. A move of exactly 0 is counted as a minus. MaxPer
                        // and MaxNer start at 0, so either stays 0 when no move has that sign.
                        double temp = ((AllDeal[i][1] / AllDeal[i][0]) * 100) - 100;
                        Exp += temp;
                        if (temp > MaxPer) MaxPer = temp;
                        if (temp < MaxNer) MaxNer = temp;
                        if (temp > 0)
                        {
                            AvePer += temp; CountPer++;
                        }
                        else 
                        {
                            AveNer += temp; CountNer++;
                        }

                    }
                    if (AllDeal[i][1] != 0)
                    {
                        double temp = AllDeal[i][0];
                        // These sums are in price units, measured from the entry open. Spred is
                        // the full high-low range of the holding window.
                        WholeUp += HighLow[i][0] - temp;
                        WholeDown += HighLow[i][1] - temp;
                        Spred += HighLow[i][0] - HighLow[i][1];



                    }
                }

                // The zero checks only skip dividing a zero sum, and the result is 0 either way.
                if (Spred != 0)
                {
                    Spred /= whole;
                }
                if (WholeUp != 0)
                {
                    WholeUp /= whole;
                }
                if (WholeDown != 0)
                {
                    WholeDown /= whole;
                }
                if (CountNer != 0)
                {
                    AveNer /= CountNer;
                }
                if (CountPer != 0)
                {
                    AvePer /= CountPer;
                }
                // At least one deal passed the check above, so whole is at least 1 and the
                // division is safe. Chance is the share of plus deals: 3 plus out of 4 gives 0.75.
                MathExp = Exp / whole;
                Chance = Convert.ToDouble(CountPer) / Convert.ToDouble(whole);

                pekup = PatternStatic.GetFirstString(outTime - 1); ;
                pekup += "Всего найдено формаций: " + whole + "\r\n\r\n";

                pekup += "Общее движение после всех формаций в %: " + Convert.ToString(Math.Round(Exp, 3)) + ";\r\n";
                outStr = outStr + "Move" + Convert.ToString(Math.Round(Exp, 3)) + ";\r\n";

                pekup += "Мат. ожидание: " + Convert.ToString(Math.Round(MathExp, 5)) + ";\r\n";
                outStr = outStr + "Math: " + Convert.ToString(Math.Round(MathExp, 5)) + ";\r\n";

                pekup += "Шанс движения в плюс: " + Convert.ToString(Math.Round(Chance, 3)) + ";\r\n";

                pekup += "Максимальное движение в плюс: " + Convert.ToString(Math.Round(MaxPer, 3)) + ";\r\n";
                pekup += "Максимальное движение в минус: " + Convert.ToString(Math.Round(MaxNer, 3)) + ";\r\n";

                pekup += "Среднее движение в плюс: " + Convert.ToString(Math.Round(AvePer, 3)) + ";\r\n";
                pekup += "Среднее движение в минус: " + Convert.ToString(Math.Round(AveNer, 3)) + ";\r\n";

                pekup += "Движений в плюс: " + Convert.ToString(CountPer) + ";\r\n";
                outStr = outStr + "Plus: " + Convert.ToString(CountPer) + ";\r\n";

                pekup += "Движений в минус: " + Convert.ToString(CountNer) + ";\r\n";
                outStr = outStr + "Minus: " + Convert.ToString(CountNer) + ";\r\n";

                outStr = outStr + "All: " + Convert.ToString(whole) + ";\r\n";

                pekup += "Средний рост после формации: " + Convert.ToString(Math.Round(WholeUp, 3)) + ";\r\n";
                pekup += "Среднее падение после формации: " + Convert.ToString(Math.Round(WholeDown, 3)) + ";\r\n";


                pekup += "Средний спред между минимумом и максимумом после формации: " + Convert.ToString(Math.Round(Spred, 3)) + ";\r\n";

                
                //ВВод данные из статистики
                pekup += PatternStatic.GetOutStatisticFromAllPatterns(statistic);

                //выводим и присваиваем
                allReport = pekup;
                // The public fields hold the same rounded values that are written into the report
                // text.
                _Math = Math.Round(MathExp, 5);
                profit = Math.Round(Exp, 3);
                _Deal = whole;
                _MiddleProfit = Math.Round(WholeUp, 3);
                _MiddleLoss= Math.Round(WholeDown, 3);
                shortReport = outStr;

            }
            else
            {
                // With no deals, both reports read "Нет совпадений" and every statistic is zeroed.
                shortReport = "Нет совпадений";
                allReport = "Нет совпадений";
                _Math = 0;
                _Deal = 0;
                profit = 0;
                _MiddleProfit = 0;
                _MiddleLoss = 0;
            }

        }

        /// <summary>
        /// A numberPattern below 1 returns at once, with no change to Pat and no event. Otherwise
        /// Pat is rebuilt from NewHistory, and the reports are marked "Не исследован" until the
        /// next BeckTest.
        /// </summary>
        public void SetPattern(Indikators[] NewHistory, int numberPattern, bool WatchDay, bool WatchHour, bool WatchMinute)
        {
            if (numberPattern - 1 < 0)
            {
                return;
            }
            Pat.SetFromBook(NewHistory, numberPattern, WatchDay, WatchHour, WatchMinute);

            allReport = "Не исследован";
            _Math = 0;
            _Deal = 0;
            _MiddleProfit = 0;
            _MiddleLoss = 0;
            shortReport = "Не исследован";

            if (NewPatternSetEventInner != null)
            {
                NewPatternSetEventInner();
            }
        }
    }
}
