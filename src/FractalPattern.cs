/*
 * Stores the last run of fractals in a candle history as a price template and tests other history
 * positions against it. SetFromBook walks back from a candle index and collects the fractals and
 * the candles between them. It turns each fractal's extreme into a percentage of the oldest
 * fractal's price, widened into a band by expand. ThisIsIt only works after SetFromBook has
 * succeeded on this instance.
 */
namespace Bot
{
	public class FractalPattern
	{
		public int _lenght;
		/// <summary>
		/// One row per fractal side, oldest first; [0] is the upper and [1] the lower bound, so a
		/// fractal that is both up and down takes two rows, high then low.
		/// </summary>
		public double[][] Sequence;

		public Fractal[] pattern;
		public Indikators[] candle; //trend things
		public double expand;

		public string wereExit;
		public int lenghtcandleFromExit;

		public bool SetFromBook(Indikators[] Book, int numberPattern, int lenghtPattern, double _expand)
		{
			if (Book == null)
			{
				return false;
			}
			if (numberPattern >= Book.Length)
			{
				return false;
			}
			expand = _expand;
			int i = 0;
			int iCount = 0;
			int candleCount = 0;
			int _lenghtcandleFromExit = 0;
			// Counting pass: i fractals up to lenghtPattern, iCount rows, and candleCount candles
			// from the newest fractal back to the oldest inclusive; candles between numberPattern
			// and the newest fractal are skipped because counting starts once i is non-zero.
			for (int j = numberPattern; j > -1; j--)
			{
				if (Book[j].Fractal != null)
				{
					_lenghtcandleFromExit++;
					candleCount += _lenghtcandleFromExit;
					_lenghtcandleFromExit = 0;
					i++;
					iCount++;
					if (Book[j].Fractal.IsDown && Book[j].Fractal.IsUp)
					{
						iCount++;
					}
					if (i >= lenghtPattern)
					{
						break;
					}
				}
				else
				{
					if (i != 0)
					{
						_lenghtcandleFromExit++;
					}
				}
			}
			// Fewer than two fractals give no shape to compare.
			if (i == 0 || i == 1)
			{
				return false;
			}
			_lenght = i;
			Sequence = new double[iCount][];
			for (int j = 0; j < Sequence.Length; j++)
			{
				Sequence[j] = new double[2];
			}
			pattern = new Fractal[i];
			candle = new Indikators[candleCount];
			Fractal f;
			int candleI = candle.Length - 1;
			int p = i - 1;
			// Filled from the ends, so index 0 holds the oldest fractal and candle.
			for (int j = numberPattern; j > -1; j--)
			{
				if (Book[j].Fractal != null)
				{
					f = Book[j].Fractal;
					pattern[p] = f;
					p--;
					candle[candleI] = Book[j];
					candleI--;
					if (p < 0)
					{
						break;
					}
				}
				else
				{
					if (p != i - 1)
					{
						candle[candleI] = Book[j];
						candleI--;
					}
				}
			}
			double d;
			double k;
			double v;
			if (_expand == 0)
			{
				k = 0;
			}
			else
			{
				k = 100d * _expand;
			}
			// The oldest fractal's low (down-only) or high becomes 100: with that price 50, d is
			// 0.5 and a later high of 51 gives 102; expand 0.01 makes k = 1 and the band [103,
			// 101].
			if (pattern[0].IsDown && !pattern[0].IsUp)
			{
				d = pattern[0].LowPrise / 100;
			}
			else
			{
				d = pattern[0].Hiprise / 100;
			}
			int f0 = 0;
			int f1 = 0;
			while (f0 < pattern.Length)
			{
				if (pattern[f0].IsUp && pattern[f0].IsDown)
				{
					v = (pattern[f0].Hiprise / d);
					Sequence[f1][0] = (v + k);
					Sequence[f1][1] = (v - k);
					v = pattern[f0].LowPrise / d;
					Sequence[f1 + 1][0] = (v + k);
					Sequence[f1 + 1][1] = (v - k);
					f1++;
				}
				else
				{
					if (pattern[f0].IsUp)
					{
						v = (pattern[f0].Hiprise / d);
						Sequence[f1][0] = (v + k);
						Sequence[f1][1] = (v - k);
					}
					else
					{
						if (pattern[f0].IsDown)
						{
							v = pattern[f0].LowPrise / d;
							Sequence[f1][0] = (v + k);
							Sequence[f1][1] = (v - k);
						}
					}
				}
				f0++;
				f1++;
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
			{
				return false;
			}
			FractalPattern np = new FractalPattern();
			Fractal f = Book[numberPattern].Fractal;
			if (f == null)
			{
				return false;
			}
			// The candidate is built with expand 0, so both of its columns hold the same value and
			// only column 0 is compared.
			if (!np.SetFromBook(Book, numberPattern, pattern.Length, 0))
			{
				return false;
			}
			if (np.pattern.Length != pattern.Length || np.Sequence.Length != Sequence.Length)
			{
				return false;
			}
			for (int i = 0; i < Sequence.Length; i++)
			{
				// A candidate value of 102 fits the band [103, 101]; 104 or 100 rejects the match,
				// as does any difference in up/down flags.
				if (Sequence[i][0] < np.Sequence[i][0] || Sequence[i][1] > np.Sequence[i][0])
				{
					return false;
				}
				if (i < pattern.Length && (pattern[i].IsDown != np.pattern[i].IsDown || pattern[i].IsUp != np.pattern[i].IsUp))
				{
					return false;
				}
			}
			return true;
		}
	}
}
