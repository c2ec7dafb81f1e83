/*
 * Indikators pairs one candle with the analysis attached to it: fractal, wave master, price move,
 * pattern flag, trade signal and its position in the array. The static helpers scan the half-open
 * index range [start, end) of an Indikators array for the lowest or highest price or volume. They
 * stop early if end runs past the array.
 */
using System.Windows.Forms;

namespace Bot
{
    public struct Indikators
    {
        /// <summary>
        /// свеча 
        /// </summary>
        public Candle CandleSimple;

        /// <summary>
        /// фрактал свечи
        /// </summary>
        public Fractal Fractal;

        /// <summary>
        /// Мастер волн 
        /// </summary>
        public WaveMaster WaveMaster;

        /// <summary>
        /// номер в очереди
        /// </summary>
        public int numberInArray;

        /// <summary>
        /// Движение цены
        /// </summary>
        public double moveSimple;

        public bool isPatternCandle;
        


        // СИГНАЛЫ ================================================================
        /// Выдаваемый индикаторами сигнал: -1 - продажа, 1 покупка, 0 — без сигнала
        public int Signal;
        // СИГНАЛЫ ================================================================
        public static double GetMinForSimple(Indikators[] Book, int start, int end)
        {
            // Starts at double.MaxValue so the first low scanned replaces it; an empty range
            // (start >= end, or start past Book.Length) returns double.MaxValue.
            double Min = double.MaxValue;
            // The end index itself is excluded, and the Book.Length test clamps an end past the
            // array; a negative start throws IndexOutOfRangeException.
            for (int i = start; i < end && i < Book.Length; i++)
            {
                if (Book[i].CandleSimple.low < Min)
                {
                    Min = Book[i].CandleSimple.low;
                }
            } return Min;
        }
        public static double GetMaxForSimple(Indikators[] Book, int start, int endPozition)
        {
            // Starts at 0, so an empty range, or highs that are all zero or negative, returns 0;
            // highs 5, 7, 6 over [0, 3) give 7.
            double Max = 0;
            for (int i = start; i < endPozition && i < Book.Length; i++)
            {
                if (Book[i].CandleSimple.high > Max)
                {
                    Max = Book[i].CandleSimple.high;
                }
            } return Max;
        }
        public static double GetMaxVolume(Indikators[] Book, int start, int endPozition)
        {
            // Same scan over volume; an empty range returns 0.
            double Max = 0;
            for (int i = start; i < endPozition && i < Book.Length; i++)
            {
                if (Book[i].CandleSimple.volume > Max)
                {
                    Max = Book[i].CandleSimple.volume;
                }
            } return Max;
        }
        public static double GetMinVolume(Indikators[] Book, int start, int end)
        {
            // Same scan over volume; an empty range returns double.MaxValue.
            double Min = double.MaxValue;
            for (int i = start; i < end && i < Book.Length; i++)
            {
                if (Book[i].CandleSimple.volume < Min)
                {
                    Min = Book[i].CandleSimple.volume;
                }
            } return Min;
        }



        public Indikators(Candle _CandleSimple, int number)
        {
                       
            CandleSimple = _CandleSimple;
            // Both branches store number, so numberInArray always equals the argument.
            if (number == 0)
            { numberInArray = 0; }
            else
            {
                numberInArray = number;
            }
            // Signed body of the candle: open 100 and close 103 give 3, and a falling candle gives
            // a negative value.
            moveSimple = CandleSimple.close - CandleSimple.open;
            Signal = 0;
            isPatternCandle = false;
            // Fractal stays null until assigned elsewhere; each constructed value gets its own new
            // WaveMaster.
            Fractal = null;
            WaveMaster = new WaveMaster();
        }
    }

}
