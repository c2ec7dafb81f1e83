/*
 * Turns a run of fractal candles, and a window of candles near them, into percentage bands, then
 * tests whether another index in the same candle array fits those bands. SetFromBook walks
 * backwards from an index, collects the last few fractals and the candles between them, and scales
 * prices so the oldest fractal or the first candle equals 100. ThisIsIt builds a second instance
 * with zero bands at another index and checks that its exact levels fall inside this instance's
 * bands. SetFromBook must succeed first, because ThisIsIt reads pattern and both sequences.
 */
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

        /// <summary>
        /// Reused by every ThisIsIt call to hold the exact levels at the tested index.
        /// </summary>
        FractalCandlePattern checkFractals;

        /// <summary>
        /// Returns false when Book is null, its last entry has a fractal, numberPattern is past the
        /// end, fewer than two fractals lie at or before numberPattern, or the candle window falls
        /// outside Book.
        /// </summary>
        public bool SetFromBook(Indikators[] Book, int numberPattern,int lenghtFractal,double _expandFractal,int _lenghtCandle, double _expandCandle)
        {
            if (Book == null || Book[Book.Length - 1].Fractal != null)
                return false;

            expandCandle = _expandCandle;
            expandFractal = _expandFractal;
            
            if (numberPattern >= Book.Length)
                return false;

            // Arrays are rebuilt only when nothing is cached or the book length, fractal count or
            // candle count changed; otherwise the earlier fractals and candles are kept and only
            // the bands are recomputed.
            if (candleFromFractal == null || Book.Length != candleFromFractal.Length || _lenghtFractal != lenghtFractal || _lenghtCandle != lengthCandle)
            {
                lengthCandle = _lenghtCandle;
                int fractalCount = 0;
                int rowCount = 0;
                int candleCount = 0;
                int candlesSinceFractal = 0;
                // The first pass counts backwards. candleCount covers every candle from the oldest
                // counted fractal to the newest, inclusive, and rowCount adds a second row for a
                // fractal that is both up and down. Example: fractals at 10 and 7 with
                // lenghtFractal 2 give candleCount 4, for indices 7 to 10.
                for (int n = numberPattern; n > -1; n--)
                {
                    if (Book[n].Fractal != null)
                    {
                        candlesSinceFractal++;
                        candleCount += candlesSinceFractal;
                        candlesSinceFractal = 0;
                        fractalCount++;
                        rowCount++;
                        if (Book[n].Fractal.IsDown == true && Book[n].Fractal.IsUp == true)
                        {
                            rowCount++;
                        }
                        if (fractalCount >= lenghtFractal) break;
                    }
                    else
                    {
                        // Candles newer than the first fractal met are not counted.
                        if (fractalCount != 0)
                        {
                            candlesSinceFractal++;
                        }
                    }
                }

                if (fractalCount == 0 || fractalCount == 1)
                    return false;

                _lenghtFractal = fractalCount;
                SequenceFractal = new double[rowCount][];
                for (int q = 0; q < SequenceFractal.Length; q++)
                    SequenceFractal[q] = new double[2];

                pattern = new Fractal[fractalCount];
                candleFromFractal = new Indikators[candleCount];
                int fractalIndex = fractalCount - 1;
                int candleIndex = candleCount - 1;
                // The second pass fills pattern and candleFromFractal from their ends, so index 0
                // holds the oldest fractal and candle.
                for (int n = numberPattern; n > -1; n--)
                {
                    if (Book[n].Fractal != null)
                    {
                        Fractal fractal = Book[n].Fractal;
                        pattern[fractalIndex] = fractal;
                        fractalIndex--;
                        candleFromFractal[candleIndex] = Book[n];
                        candleIndex--;
                        if (fractalIndex < 0) break;
                    }
                    else
                    {
                        if (fractalIndex != fractalCount - 1)
                        {
                            candleFromFractal[candleIndex] = Book[n];
                            candleIndex--;
                        }
                    }
                }

                candleFromCandle = new Indikators[lengthCandle];
                // The candle window ends two past numberInArray of the newest fractal candle and
                // runs lengthCandle entries backwards. An index outside Book throws, and the catch
                // turns that into false.
                int lastCandle = candleFromFractal[candleFromFractal.Length - 1].numberInArray + 2;
                try
                {
                    int nc = lengthCandle - 1;
                    for (int n = lastCandle; n > lastCandle - lengthCandle; n--)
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

            // Multiplying an expand fraction by 100 gives a band width on the 100-based scale, so
            // 0.01 gives plus or minus 1.
            double bandFractal = 0;
            if (_expandFractal == 0)
                bandFractal = 0;
            else
                bandFractal = 100 * _expandFractal;

            // The oldest fractal sets the scale: its low if it is only down, otherwise its high,
            // so that price maps to 100. Example: a high of 200 gives onePercent 2, so a later
            // high of 210 becomes level 105, stored with band 1 as 106 and 104.
            double onePercent = 0;
            if (pattern[0].IsDown == true && pattern[0].IsUp == false)
                onePercent = pattern[0].LowPrise / 100;
            else
                onePercent = pattern[0].Hiprise / 100;

            int patternIndex = 0;
            int row = 0;
            // Each row holds an upper bound, then a lower bound. row advances with patternIndex,
            // and once more for a fractal that is both up and down, whose high row comes before
            // its low row.
            while (patternIndex < pattern.Length)
            {
                if (pattern[patternIndex].IsUp == true && pattern[patternIndex].IsDown == true)
                {
                    double level = pattern[patternIndex].Hiprise / onePercent;
                    SequenceFractal[row][0] = level + bandFractal;
                    SequenceFractal[row][1] = level - bandFractal;


                    level = pattern[patternIndex].LowPrise / onePercent;
                    SequenceFractal[row + 1][0] = level + bandFractal;
                    SequenceFractal[row + 1][1] = level - bandFractal;

                    row++;
                }
                else
                {
                    if (pattern[patternIndex].IsUp == true)
                    {
                        double level = pattern[patternIndex].Hiprise / onePercent;
                        SequenceFractal[row][0] = level + bandFractal;
                        SequenceFractal[row][1] = level - bandFractal;
                    }
                    else if (pattern[patternIndex].IsDown == true)
                    {
                        double level = pattern[patternIndex].LowPrise / onePercent;
                        SequenceFractal[row][0] = level + bandFractal;
                        SequenceFractal[row][1] = level - bandFractal;
                    }
                }
                patternIndex++;
                row++;
            }

            // Each candle row holds upper and lower bounds for open, high, low and close, scaled
            // so the first candle's open is 100.
            SequenceCandle = new double[lengthCandle][];
            for (int q = 0; q < lengthCandle; q++)
                SequenceCandle[q] = new double[8];

            double bandCandle = 100 * expandCandle;
            double onePercentCandle = candleFromCandle[0].CandleSimple.open / 100;


            for (int q = 0; q < candleFromCandle.Length; q++)
            {

                double level = candleFromCandle[q].CandleSimple.open / onePercentCandle;
                SequenceCandle[q][0] = level + bandCandle;
                SequenceCandle[q][1] = level - bandCandle;

                level = candleFromCandle[q].CandleSimple.high / onePercentCandle;
                SequenceCandle[q][2] = level + bandCandle;
                SequenceCandle[q][3] = level - bandCandle;

                level = candleFromCandle[q].CandleSimple.low / onePercentCandle;
                SequenceCandle[q][4] = level + bandCandle;
                SequenceCandle[q][5] = level - bandCandle;

                level = candleFromCandle[q].CandleSimple.close / onePercentCandle;
                SequenceCandle[q][6] = level + bandCandle;
                SequenceCandle[q][7] = level - bandCandle;
            }

                return true;
        }

        public Fractal[] GetFractal()
        {
            return pattern;
        }

        /// <summary>
        /// Needs a fractal at numberPattern and an index of at least 5.
        /// </summary>
        public bool ThisIsIt(Indikators[] Book, int numberPattern)
        {
            if (numberPattern < 5)
                return false;

            Fractal lastFractal = Book[numberPattern].Fractal;
            if (lastFractal == null)
                return false;

            if (checkFractals == null)
                checkFractals = new FractalCandlePattern();

            // Zero bands make each upper bound equal its lower bound, so checkFractals holds the
            // exact levels at numberPattern.
            if (!checkFractals.SetFromBook(Book, numberPattern, pattern.Length, 0, lengthCandle, 0))
                return false;

            if (checkFractals.pattern.Length != pattern.Length ||
                checkFractals.SequenceFractal.Length != SequenceFractal.Length)
                return false;

            // Each exact fractal level must lie within this instance's band for the same row.
            for (int i = 0; i < SequenceFractal.Length; i++)
            {
                if (SequenceFractal[i][0] < checkFractals.SequenceFractal[i][0] ||
                    SequenceFractal[i][1] > checkFractals.SequenceFractal[i][0])
                {
                    return false;
                }
            }

            // Direction flags must match fractal by fractal.
            for (int i = 0; i < pattern.Length; i++)
            {
                if (pattern[i].IsDown != checkFractals.pattern[i].IsDown ||
                    pattern[i].IsUp != checkFractals.pattern[i].IsUp)
                {
                    return false;
                }
            }

            // checkFractals' two columns in each pair are equal, so comparing against either one
            // tests the same value.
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
