/*
 * Marks fractal highs and lows on a candle history, working backward from the newest candle. It
 * stops at the first candle that already carries a Fractal, so a repeated call visits only candles
 * newer than that one. A candle is an up fractal when its high is at least the high of the two
 * candles on each side, and a down fractal likewise for lows. No two up or two down marks stay
 * within two candles of each other: a later mark blocks an earlier one, and a new mark clears that
 * flag on the two candles before it.
 */
namespace Bot
{
    public class FractailSeparator
    {
        public static void SetFractailInThisArray(Indikators[] Book)
        {
            for (int i = Book.Length - 1; i > -1; i--)
            {
                if (Book[i].Fractal != null)
                    return;

                if (IsFractailUp(Book, i))
                {
                    if (Book[i].Fractal == null)
                    {
                        Book[i].Fractal = new Fractal(true);
                        Book[i].Fractal.index = i;
                    }
                    else
                    {
                        Book[i].Fractal.IsUp = true;
                    }
                    // Stores the price level of the fractal together with its flag.
                    Book[i].Fractal.Hiprise = Book[i].CandleSimple.high;
                }

                if (IsFractailDown(Book, i))
                {
                    if (Book[i].Fractal == null)
                    {
                        Book[i].Fractal = new Fractal(false);
                        Book[i].Fractal.index = i;
                    }
                    else
                        Book[i].Fractal.IsDown = true;
                    // A candle can be both kinds; the second test then sets IsDown on the object
                    // the first one created.
                    Book[i].Fractal.LowPrise = Book[i].CandleSimple.low;
                }
            }
        }

        private static bool IsFractailUp(Indikators[] Book, int num)
        {
            // Needs two candles after num and rejects num below 5, so with 100 candles only
            // indexes 5 to 97 can qualify.
            if (Book.Length - 2 <= num || num < 5)
                return false;

            if (Book[num].CandleSimple.high >= Book[num - 1].CandleSimple.high &&
                Book[num].CandleSimple.high >= Book[num - 2].CandleSimple.high &&
                Book[num].CandleSimple.high >= Book[num + 1].CandleSimple.high &&
                Book[num].CandleSimple.high >= Book[num + 2].CandleSimple.high &&
                !(Book[num + 1].Fractal != null && Book[num + 1].Fractal.IsUp ||
                Book[num + 2].Fractal != null && Book[num + 2].Fractal.IsUp))
            {
                // Clears an earlier up flag within two candles; the Fractal object is dropped only
                // when neither flag remains, so a down mark on that candle survives.
                if (Book[num - 1].Fractal != null && Book[num - 1].Fractal.IsUp)
                {
                    Book[num - 1].Fractal.IsUp = false;
                    if (!Book[num - 1].Fractal.IsDown && !Book[num - 1].Fractal.IsUp)
                        Book[num - 1].Fractal = null;
                }
                if (Book[num - 2].Fractal != null && Book[num - 2].Fractal.IsUp)
                {
                    Book[num - 2].Fractal.IsUp = false;
                    if (!Book[num - 2].Fractal.IsDown && !Book[num - 2].Fractal.IsUp)
                        Book[num - 2].Fractal = null;
                }
                return true;
            }
            else
                return false;
        }
        private static bool IsFractailDown(Indikators[] Book, int num)
        {
            if (Book.Length - 2 <= num || num < 5)
                return false;

            if (Book[num].CandleSimple.low <= Book[num - 1].CandleSimple.low &&
                Book[num].CandleSimple.low <= Book[num - 2].CandleSimple.low &&
                Book[num].CandleSimple.low <= Book[num + 1].CandleSimple.low &&
                Book[num].CandleSimple.low <= Book[num + 2].CandleSimple.low &&
                !(Book[num + 1].Fractal != null && Book[num + 1].Fractal.IsDown ||
                Book[num + 2].Fractal != null && Book[num + 2].Fractal.IsDown))
            {
                // Same clearing rule as the up case, applied to IsDown.
                if (Book[num - 1].Fractal != null && Book[num - 1].Fractal.IsDown)
                {
                    Book[num - 1].Fractal.IsDown = false;
                    if (!Book[num - 1].Fractal.IsDown && !Book[num - 1].Fractal.IsUp)
                        Book[num - 1].Fractal = null;
                }
                if (Book[num - 2].Fractal != null && Book[num - 2].Fractal.IsDown)
                {
                    Book[num - 2].Fractal.IsDown = false;
                    if (!Book[num - 2].Fractal.IsDown && !Book[num - 2].Fractal.IsUp)
                        Book[num - 2].Fractal = null;
                }
                return true;
            }
            else
                return false;
        }
    }
}
