/*
 * Captures a run of zigzag turning points from an indicator history and later tests whether recent
 * history repeats it. SetFromBook walks backwards from a bar and collects up to the requested
 * number of turns, oldest first, with the bars between them. It stores each turn's price as a
 * percentage of the first turn's price, widened into a tolerance band. ThisIsIt needs an earlier
 * successful SetFromBook on the same instance. It rebuilds a zero-tolerance pattern ending at the
 * tested bar and requires every normalized price to fall inside the stored bands.
 */
namespace Bot
{
    public class WavePattern
    {
        public int _lenght;
        /// <summary>
        /// For each turn, [0] is the upper and [1] the lower bound of the normalized price; with a
        /// zero expand the two are equal.
        /// </summary>
        public double[][] Sequence;
        public Wave[] pattern;
        public Indikators[] candle;
        public double expand;
        public string wereExit;
        public int lenghtcandleFromExit;
        /// <summary>
        /// Reused across ThisIsIt calls to hold the pattern that ends at the tested bar.
        /// </summary>
        private WavePattern checkWaves;

        public bool SetFromBook(Indikators[] Book, int numberPattern, int lenghtPattern, double _expand, double lenghtWave)
        {
            try
            {
                if (Book == null)
                    return false;
                if (numberPattern >= Book.Length)
                    return false;
                expand = _expand;
                int check = 0;
                int lenghtPattern1 = 0;
                int lenghtPattern2 = 0;
                // This first pass counts turns and the bars spanned from the newest turn back to
                // the oldest kept one, inclusive. Example: numberPattern 12, turns at 10, 7 and 3,
                // and lenghtPattern 3 give check 3 and lenghtPattern1 8 (bars 10 down to 3).
                for (int i = numberPattern; i > -1; i--)
                {
                    Wave wave = Book[i].WaveMaster.GetWave(lenghtWave);
                    if (wave.isWaveZigZagDown || wave.isWaveZigZagUp)
                    {
                        lenghtPattern2++;
                        lenghtPattern1 += lenghtPattern2;
                        lenghtPattern2 = 0;
                        check++;
                        if (check == lenghtPattern)
                            break;
                    }
                    else
                    {
                        if (check != 0)
                            lenghtPattern2++;
                    }
                }
                // Fewer than two turns cannot form a pattern. Finding fewer than lenghtPattern
                // turns is still accepted when there are at least two, and the actual count goes
                // into _lenght.
                if (check == 0 || check == 1)
                    return false;
                _lenght = check;
                Sequence = new double[check][];
                for (int i = 0; i < Sequence.Length; i++)
                    Sequence[i] = new double[2];
                pattern = new Wave[check];
                candle = new Indikators[lenghtPattern1];
                // The second pass fills pattern and candle from the end, so index 0 holds the
                // oldest turn. Bars newer than the newest turn are skipped until the first turn is
                // stored.
                for (int i = numberPattern,j = check-1,y=lenghtPattern1-1; i > -1 && y>-1; i--)
                {
                    Wave wave = Book[i].WaveMaster.GetWave(lenghtWave);
                    if (wave.isWaveZigZagDown || wave.isWaveZigZagUp)
                    {
                        pattern[j] = wave;
                        pattern[j].index = i;
                        j--;
                        candle[y] = Book[i];
                        y--;
                        if (j < 0)
                            break;
                    }
                    else
                    {
                        if(j != check-1)
                        {
                            candle[y] = Book[i];
                            y--;
                        }
                    }
                }
                double expands;
                if (_expand == 0)
                {
                    expands = 0;
                }
                else
                {
                    expands = (100 * _expand);
                }
                // Prices become percentages of the first turn's price, banded by 100 times
                // _expand. Example: a first price of 50, a later price of 55 and an _expand of
                // 0.02 give 110, with bounds 112 and 108.
                double help = (pattern[0].prise / 100);
                for (int j = 0; j < pattern.Length; j++)
                {
                    double analize = pattern[j].prise / help;
                    Sequence[j][0] = analize + expands;
                    Sequence[j][1] = analize - expands;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public Wave[] GetWaves()
        {
            return this.pattern;
        }
        /// <summary>
        /// Returns false unless numberPattern is at least 5 and the bar two back is a turn. That
        /// turn's direction must agree with its fractal and with the stored pattern's last turn.
        /// </summary>
        public bool ThisIsIt(Indikators[] Book, int numberPattern, double lenghtWave)
        {
            if (numberPattern < 5)
                return false;
            Wave wave = Book[numberPattern - 2].WaveMaster.GetWave(lenghtWave);
            if (!wave.isWaveZigZagDown && !wave.isWaveZigZagUp)
                return false;
            if ((Book[numberPattern - 2].Fractal.IsDown && !Book[numberPattern - 2].Fractal.IsUp && wave.isWaveZigZagUp))
                return false;
            if ((Book[numberPattern - 2].Fractal.IsUp && !Book[numberPattern - 2].Fractal.IsDown && wave.isWaveZigZagDown))
                return false;
            if ((pattern[pattern.Length - 1].isWaveZigZagDown && !wave.isWaveZigZagDown) || (!pattern[pattern.Length - 1].isWaveZigZagDown && wave.isWaveZigZagDown))
                return false;
            if (checkWaves == null)
                checkWaves = new WavePattern();
            // A zero expand makes both Sequence entries of checkWaves equal the plain normalized
            // price, which the loop below tests against the stored band.
            if (checkWaves.SetFromBook(Book, numberPattern, pattern.Length, 0, lenghtWave) == false)
                return false;
            if (this.checkWaves.pattern.Length != this.pattern.Length)
                return false;
            if (this.checkWaves.pattern[this.checkWaves.pattern.Length - 1].isWaveZigZagDown != this.pattern[this.pattern.Length - 1].isWaveZigZagDown || this.checkWaves.pattern[this.checkWaves.pattern.Length - 1].isWaveZigZagUp != this.pattern[this.pattern.Length - 1].isWaveZigZagUp)
                return false;
            for (int j = 0; j < pattern.Length; j++)
            {
                if (Sequence[j][0] < checkWaves.Sequence[j][0] || Sequence[j][1] > checkWaves.Sequence[j][0])
                    return false;
            }
            return true;
        }
    }
}
