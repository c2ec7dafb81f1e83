namespace Bot
{
    public class FractalCandlePattern
    {

        public int _lenghtFractal;
        public double[][] SequenceFractal;
        public Fractal[] pattern;
        public Indikators[] candleFromFractal;
        public Indikators[] candleFromCandle;
        public int lengthCandle;
        public double[][] SequenceCandle;
        public double expandFractal;
        public double expandCandle;
        public string wereExit;
        public int lenghtcandleFromExit;

        FractalCandlePattern checkFractals;

        public bool SetFromBook(Indikators[] Book, int numberPattern,int lenghtFractal,double _expandFractal,int _lenghtCandle, double _expandCandle)
        {
            if (Book == null || Book[Book.Length - 1].Fractal != null)
                return false;

            expandCandle = _expandCandle;
            expandFractal = _expandFractal;
            
            if (numberPattern >= Book.Length)
                return false;

            if (candleFromFractal == null || Book.Length != candleFromFractal.Length || _lenghtFractal != lenghtFractal || _lenghtCandle != lengthCandle)
            {
                lengthCandle = _lenghtCandle;
                int qqqq = 0;
                int lenghtFractal1 = 0;
                int result = 0;
                int l2 = 0;
                for (int n = numberPattern; n > -1; n--)
                {
                    if (Book[n].Fractal != null)
                    {
                        l2++;
                        result += l2;
                        l2 = 0;
                        qqqq++;
                        lenghtFractal1++;
                        if (Book[n].Fractal.IsDown == true && Book[n].Fractal.IsUp == true)
                        {
                            lenghtFractal1++;
                        }
                        if (qqqq >= lenghtFractal) break;
                    }
                    else
                    {
                        if (qqqq != 0)
                        {
                            l2++;
                        }
                    }
                }

                if (qqqq == 0 || qqqq == 1)
                    return false;

                _lenghtFractal = qqqq;
                SequenceFractal = new double[lenghtFractal1][];
                for (int q = 0; q < SequenceFractal.Length; q++)
                    SequenceFractal[q] = new double[2];

                pattern = new Fractal[qqqq];
                candleFromFractal = new Indikators[result];
                int asd = qqqq - 1;
                int asd2 = result - 1;
                for (int n = numberPattern; n > -1; n--)
                {
                    if (Book[n].Fractal != null)
                    {
                        Fractal bs = Book[n].Fractal;
                        pattern[asd] = bs;
                        asd--;
                        candleFromFractal[asd2] = Book[n];
                        asd2--;
                        if (asd < 0) break;
                    }
                    else
                    {
                        if (asd != qqqq - 1)
                        {
                            candleFromFractal[asd2] = Book[n];
                            asd2--;
                        }
                    }
                }

                candleFromCandle = new Indikators[lengthCandle];
                int adss = candleFromFractal[candleFromFractal.Length - 1].numberInArray + 2;
                try
                {
                    int nc = lengthCandle - 1;
                    for (int n = adss; n > adss - lengthCandle; n--)
                    {
                        candleFromCandle[nc] = Book[n];
                        nc--;
                    }
                }
                catch
                {
                    return false;
                }
            }

            double asdf = 0;
            if (_expandFractal == 0)
                asdf = 0;
            else
                asdf = 100 * _expandFractal;

            double sp = 0;
            if (pattern[0].IsDown == true && pattern[0].IsUp == false)
                sp = pattern[0].LowPrise / 100;
            else
                sp = pattern[0].Hiprise / 100;

            int qwert = 0;
            int qwert3 = 0;
            while (qwert < pattern.Length)
            {
                if (pattern[qwert].IsUp == true && pattern[qwert].IsDown == true)
                {
                    double qe = pattern[qwert].Hiprise / sp;
                    SequenceFractal[qwert3][0] = qe + asdf;
                    SequenceFractal[qwert3][1] = qe - asdf;


                    qe = pattern[qwert].LowPrise / sp;
                    SequenceFractal[qwert3 + 1][0] = qe + asdf;
                    SequenceFractal[qwert3 + 1][1] = qe - asdf;

                    qwert3++;
                }
                else
                {
                    if (pattern[qwert].IsUp == true)
                    {
                        double qe = pattern[qwert].Hiprise / sp;
                        SequenceFractal[qwert3][0] = qe + asdf;
                        SequenceFractal[qwert3][1] = qe - asdf;
                    }
                    else if (pattern[qwert].IsDown == true)
                    {
                        double qe = pattern[qwert].LowPrise / sp;
                        SequenceFractal[qwert3][0] = qe + asdf;
                        SequenceFractal[qwert3][1] = qe - asdf;
                    }
                }
                qwert++;
                qwert3++;
            }

            SequenceCandle = new double[lengthCandle][];
            for (int q = 0; q < lengthCandle; q++)
                SequenceCandle[q] = new double[8];

            double asdf3 = 100 * expandCandle;
            double sp2 = candleFromCandle[0].CandleSimple.open / 100;


            for (int q = 0; q < candleFromCandle.Length; q++)
            {

                double qe = candleFromCandle[q].CandleSimple.open / sp2;
                SequenceCandle[q][0] = qe + asdf3;
                SequenceCandle[q][1] = qe - asdf3;

                qe = candleFromCandle[q].CandleSimple.high / sp2;
                SequenceCandle[q][2] = qe + asdf3;
                SequenceCandle[q][3] = qe - asdf3;

                qe = candleFromCandle[q].CandleSimple.low / sp2;
                SequenceCandle[q][4] = qe + asdf3;
                SequenceCandle[q][5] = qe - asdf3;

                qe = candleFromCandle[q].CandleSimple.close / sp2;
                SequenceCandle[q][6] = qe + asdf3;
                SequenceCandle[q][7] = qe - asdf3;
            }

                return true;
        }

        public Fractal[] GetFractal()
        {
            return pattern;
        }

        public bool ThisIsIt(Indikators[] Book, int numberPattern)
        {
            if (numberPattern < 5)
                return false;

            Fractal fraker = Book[numberPattern].Fractal;
            if (fraker == null)
                return false;

            if (checkFractals == null)
                checkFractals = new FractalCandlePattern();

            if (!checkFractals.SetFromBook(Book, numberPattern, pattern.Length, 0, lengthCandle, 0))
                return false;

            if (checkFractals.pattern.Length != pattern.Length ||
                checkFractals.SequenceFractal.Length != SequenceFractal.Length)
                return false;

            for (int i = 0; i < SequenceFractal.Length; i++)
            {
                if (SequenceFractal[i][0] < checkFractals.SequenceFractal[i][0] ||
                    SequenceFractal[i][1] > checkFractals.SequenceFractal[i][0])
                {
                    return false;
                }
            }

            for (int i = 0; i < pattern.Length; i++)
            {
                if (pattern[i].IsDown != checkFractals.pattern[i].IsDown ||
                    pattern[i].IsUp != checkFractals.pattern[i].IsUp)
                {
                    return false;
                }
            }

            for (int i = 0; i < SequenceCandle.Length; i++)
            {
                if (SequenceCandle[i][0] < checkFractals.SequenceCandle[i][0] ||
                    SequenceCandle[i][1] > checkFractals.SequenceCandle[i][0] ||

                    SequenceCandle[i][2] < checkFractals.SequenceCandle[i][2] ||
                    SequenceCandle[i][3] > checkFractals.SequenceCandle[i][2] ||

                    SequenceCandle[i][4] < checkFractals.SequenceCandle[i][5] ||
                    SequenceCandle[i][5] > checkFractals.SequenceCandle[i][5] ||

                    SequenceCandle[i][6] < checkFractals.SequenceCandle[i][6] ||
                    SequenceCandle[i][7] > checkFractals.SequenceCandle[i][6])
                {
                    return false;
                }
            }

            return true;
        }
    }
}
