using System;

namespace Bot
{
    /// <summary>
    /// Шаблон последовательности свечей: цены открытия, максимума, минимума и закрытия каждой свечи
    /// в процентах от открытия первой свечи шаблона, с заданным расхождением
    /// </summary>
    public struct CandlePattern
    {
        /// <summary>
        /// для каждой свечи шаблона по две границы на Open High Low Close:
        /// [0][1] - open, [2][3] - high, [4][5] - low, [6][7] - close (верхняя и нижняя граница)
        /// </summary>
        private double[][] SequenceCandle;
        /// <summary>
        /// количество свечей шаблона
        /// </summary>
        public int _lenght;
        /// <summary>
        /// что сравниваем: shadow - только тени, body - только тела, shadow+body - всё
        /// </summary>
        private string _tipeWatch;
        public Indikators[] pattern;

        /// <summary>
        /// запись по книге, вызывать при создании шаблона
        /// </summary>
        /// <param name="Book">Книга котировок</param>
        /// <param name="numberPattern">индекс последней свечи шаблона</param>
        /// <param name="lenghtPattern">длина шаблона в свечах</param>
        /// <param name="expand">расхождение проверочного диапазона</param>
        /// <param name="tipeWatch">shadow - только тени, body - только тела, shadow+body - всё</param>
        public void SetFromBook(Indikators[] Book, int numberPattern, int lenghtPattern, double expand, string tipeWatch)
        {
            _lenght = lenghtPattern;
            _tipeWatch = tipeWatch;
            pattern = new Indikators[lenghtPattern];
            SequenceCandle = new double[lenghtPattern][];

            double expandInPercent = 100d * expand;
            double div = Book[numberPattern - lenghtPattern + 1].CandleSimple.open / 100d; // первое значение в паттерне

            for (int i = 0; i < lenghtPattern; i++)
            {
                pattern[i] = Book[numberPattern - lenghtPattern + 1 + i];
                SequenceCandle[i] = new double[8];

                double such = pattern[i].CandleSimple.open / div;
                SequenceCandle[i][0] = such + expandInPercent;
                SequenceCandle[i][1] = such - expandInPercent;

                such = pattern[i].CandleSimple.high / div;
                SequenceCandle[i][2] = such + expandInPercent;
                SequenceCandle[i][3] = such - expandInPercent;

                such = pattern[i].CandleSimple.low / div;
                SequenceCandle[i][4] = such + expandInPercent;
                SequenceCandle[i][5] = such - expandInPercent;

                such = pattern[i].CandleSimple.close / div;
                SequenceCandle[i][6] = such + expandInPercent;
                SequenceCandle[i][7] = such - expandInPercent;
            }
        }

        /// <summary>
        /// проверяет, совпадают ли свечи, заканчивающиеся на numberPattern, с шаблоном
        /// </summary>
        public bool ThisIsIt(Indikators[] Book, int numberPattern)
        {
            if (numberPattern - _lenght <= 0)
                return false;

            CandlePattern ArgumentPat = new CandlePattern();
            ArgumentPat.SetFromBook(Book, numberPattern, _lenght, 0, _tipeWatch);

            for (int j = 0; j < SequenceCandle.Length; j++)//если хоть одно не вошло в диапазон вылетаем
            {
                if (_tipeWatch == "body" || _tipeWatch == "shadow+body")
                {
                    if (!InBand(j, 0, ArgumentPat) || !InBand(j, 6, ArgumentPat))
                        return false;
                }
                if (_tipeWatch == "shadow" || _tipeWatch == "shadow+body")
                {
                    if (!InBand(j, 2, ArgumentPat) || !InBand(j, 4, ArgumentPat))
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// попадает ли значение проверяемой свечи в диапазон шаблона
        /// </summary>
        private bool InBand(int j, int k, CandlePattern ArgumentPat)
        {
            return !(SequenceCandle[j][k] < ArgumentPat.SequenceCandle[j][k]) && !(SequenceCandle[j][k + 1] > ArgumentPat.SequenceCandle[j][k]);
        }

        /// <summary>
        /// свечи шаблона, null если шаблона нет
        /// </summary>
        public Candle[] GetInCandle()
        {
            if (pattern == null)
                return null;

            Candle[] candles = new Candle[pattern.Length];
            for (int i = 0; i < pattern.Length; i++)
                candles[i] = pattern[i].CandleSimple;
            return candles;
        }
    }
}
