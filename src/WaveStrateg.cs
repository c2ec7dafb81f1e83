using System;

namespace Bot
{
    public class WaveStrateg
    {
        public Indikators[] Book;
        public FilterKliring kliringFilter;
        public double lenghtWave;
        public WavePattern Pat;

        public WavePattern[] FindInTest;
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

        public void BeckTest(int outTime)
        {
            outTime--;
            WaveController.DeleteThisWave(Book, lenghtWave);
            FindInTest = null;
            FindInTestLockal = new WavePattern[50000];
            int czipo = 0;
            int datr = 0;
            int out2 = -1;
            double[][] out3 =new double[150000][];
            string[][] out4 =new string[150000][];
            for (int j = 0; j < Book.Length; j++)
                Book[j].isPatternCandle = false;
            while (true) 
            {
                datr++;
                if (datr == Book.Length)
                    break;
                if (datr + 3 + outTime >= Book.Length)
                    break;
                WaveController.SetWaveInThisArray(Book, lenghtWave, datr);
                if (Pat.ThisIsIt(Book, datr, lenghtWave) && !kliringFilter.IsKliring(Book[datr].CandleSimple.time) && !kliringFilter.IsKliring(Book[datr + outTime].CandleSimple.time))
                {
                    WavePattern wp = new WavePattern();
                    wp.SetFromBook(Book, datr, Pat._lenght, Pat.expand, lenghtWave);
                    PatternStatic.GetOutStatisticFromOnePattern(wp.candle, Book, out4);
                    for (int j = 0; j < wp.candle.Length; j++)
                        Book[wp.candle[j].numberInArray].isPatternCandle = true;

                    if (datr + outTime < Book.Length)
                    {
                        out2++;
                        out3[out2] = new double[2];
                        out3[out2][0] = Book[wp.pattern[wp.pattern.Length - 1].index + 3].CandleSimple.open;
                        out3[out2][1] = Book[wp.pattern[wp.pattern.Length - 1].index + 3 + outTime].CandleSimple.close;
                    }
                    

                    FindInTestLockal[czipo] = wp;
                    czipo++;
                    if (czipo == 49999)
                        break;
                }
            }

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

            Equity.AllOpenAndClose = out3;

            this.GetReport(this.FindInTest, out3, outTime, out4);
            
            if (this.NewPatternSetEvent != null)
                this.NewPatternSetEvent();
        }

        private void GetReport(WavePattern[] _FindInTest, double[][] AllDeal, int outTime, string[][] arrayDealForReport)
        {
            #region reportSetCount
            int len = 0;
            double iks = 0;
            double mat = 0;
            double zips = 0;
            double posDey=0; 
            double negDey=0;
            double maxPosDev = 0;
            double maxNegDev=0;
            int plus = 0;
            int minus = 0;
            _Math = 0;
            _Deal = 0;
            profit = 0;
            if (AllDeal[0]!=null && AllDeal[0][1] != 0)
            {
                for (int i = 0; i < AllDeal.Length; i++)
                {
                    if (AllDeal[i] == null)
                        break;
                    if (AllDeal[i][1] == 0)
                        break;
                    len++;
                    double dod = AllDeal[i][1] / AllDeal[i][0] * 100 - 100;
                    iks += dod;
                    if (dod > maxPosDev)
                        maxPosDev = dod;
                    if (dod < maxNegDev)
                        maxNegDev = dod;
                    if (dod > 0)
                    {
                        posDey += dod;
                        plus++;
                    }
                    else
                    {
                        negDey += dod;
                        minus++;
                    }
                }
                if(minus!=0)
                    negDey = negDey / minus;
                if(plus!=0)
                    posDey = posDey / plus;
                mat = iks / len;
                zips = Convert.ToDouble(plus) / Convert.ToDouble(len);
                double nimp = Convert.ToDouble(minus) / Convert.ToDouble(len);

                if (_FindInTest == null)
                {
                    report = "Не найдено совпадений";
                    shortReport = "Не найдено совпадений";
                    _Deal = 0;
                    return;
                }
                len = _FindInTest.Length;
                report = PatternStatic.GetFirstString(outTime);
                report += "Всего найдено формаций: " + len + "\r\n\r\n";
                report += "Общее движение после всех формаций в %: " + Convert.ToString(Math.Round(iks, 3)) + ";\r\n";
                profit = Math.Round(iks, 3);
                report += "Мат. ожидание: " + Convert.ToString(Math.Round(mat, 5)) + ";\r\n";
                _Math = Math.Round(mat, 5);
                report += "Шанс движения в плюс: " + Convert.ToString(Math.Round(zips,3)) + ";\r\n";
                report += "Шанс движения в минус: " + Convert.ToString(Math.Round(nimp,3)) + ";\r\n";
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
                shortReport += "Move" + Convert.ToString(Math.Round(iks, 3)) + ";\r\n";
                shortReport += "Math: " + Convert.ToString(Math.Round(mat, 5)) + ";\r\n";
                shortReport += "Plus: " + Convert.ToString(plus) + ";\r\n";
                shortReport += "Minus: " + Convert.ToString(minus) + ";\r\n";

            }
            else
            {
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
