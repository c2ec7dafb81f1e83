using System;

namespace Bot
{
    /// <summary>
    /// Шаблон для нахождения последовательности свечей с определённым распределением объёмов.
    /// </summary>
    public struct VolumeViewerPattern
    {
        /// <summary>
        /// Последовательность объёмов, от первой (самой левой) свечи шаблона, к последней (самая правая).
        /// </summary>
        private double[][] SequenceVolume;
        public int _lenght;
        public Indikators[] pattern;

        /// <summary>
        /// Непосредственно создаёт последовательность распределения объёмов свечей.
        /// </summary>
        public void SetFromBook(Indikators[] Book, int numberPattern, int lenghtPattern, double expandVolume)
        {
            _lenght = lenghtPattern;
            SequenceVolume = new double[lenghtPattern][];
            for (int i = 0; i < SequenceVolume.Length; i++)
                SequenceVolume[i] = new double[2];
            pattern = new Indikators[lenghtPattern];
            double expandInPercent = 100*expandVolume;
            double penny = Book[numberPattern].CandleSimple.volume / 100;
            for (int i = 0; i < lenghtPattern; i++)
            {
                pattern[i] = Book[numberPattern - lenghtPattern + 1 + i];
                double tmpVolume = Book[numberPattern - lenghtPattern + 1 + i].CandleSimple.volume / penny;
                SequenceVolume[i][0] = tmpVolume + expandInPercent;
                SequenceVolume[i][1] = tmpVolume - expandInPercent;
            }
        }

        /// <summary>
        /// Восстанавливает последовательность объёмов из строки (по 2 границы на свечу, разделённых '#', свечи разделены ';').
        /// </summary>
        /// <param name="str">Строка с последовательностью.</param>
        public void SetFromString(string str)
        {
            string[] tmp = str.Split(';');
            _lenght = tmp.Length;
            SequenceVolume = new double[tmp.Length][];
            for (int i = 0; i < tmp.Length; i++)
            {
                SequenceVolume[i] = new double[2];
                SequenceVolume[i][0] = Convert.ToDouble(tmp[i].Split('#')[0]);
                SequenceVolume[i][1] = Convert.ToDouble(tmp[i].Split('#')[1]);
            }
        }

        /// <summary>
        /// Вывести строку.
        /// </summary>
        /// <returns>строку.</returns>
        public override string ToString()
        {
            string tmp = string.Empty;
            if (SequenceVolume != null)
            {
                for (int i = 0; i < SequenceVolume.Length; i++)
                {
                    if (i != 0)
                        tmp += ";";
                    for (int j = 0; j < SequenceVolume[i].Length; j++)
                    {
                        tmp += Convert.ToString(SequenceVolume[i][j]);
                        tmp += "#";
                    }
                }
            }
            return tmp;
        }

        /// <summary>
        /// Проверяет, совпадают ли свечи, заканчивающиеся на заданной позиции, с шаблоном.
        /// </summary>
        /// <returns>True, если последовательность с заданными границами обнаружена.</returns>
        public bool ThisIsIt(Indikators[] Book, int numberPattern)
        {
            if (numberPattern - _lenght <= 0)
                return false;
            VolumeViewerPattern tmp = new VolumeViewerPattern();
            tmp.SetFromBook(Book, numberPattern, this.SequenceVolume.Length, 0);
            for (int i = 0; i < SequenceVolume.Length; i++)
            {
                if ((SequenceVolume[i][0] < tmp.SequenceVolume[i][0]) || (SequenceVolume[i][1] > tmp.SequenceVolume[i][0]))
                    return false;
            }
            return true;
        }
    }
}
