using System;

namespace Bot
{/// <summary>
/// Строит паттерны по заданному условию входа на формирующейся свече на основе сравнения пар символов открытия этой свечи и предудущей за ней,
/// а так же диапазона открытия укаывается процент расхождения
/// </summary>
    public struct Volume_CandleViewerPattern
    {
        /// <summary>
        /// массив соотношений двух последовательных объемов согласно отклонению
        /// конкретная позиция массива SequenceVolume[quantity][2] указывает на результат проверки на попадание в диапазон для parameter(0-(n-1)) и
        /// результат проверки на попадание в диапазон для parameter + 1 (0-(n-2))
        /// </summary>
        private double[][] SequenceVolume;
        /// <summary>
        /// 0-3 - соотношение характеристик свечи Open High Low Close следующих за последней анализируемой
        /// 4-6-соотношение второй до последней
        /// и так далее до формирующей
        /// значения массива типа SequenceFormirCandle[quantity][4*2] указывают на соотношение 
        /// двух последовательных интервалов
        /// </summary>
        private double[][] SequenceCandle;
        /// <summary>
        /// количество индикаторов шаблона
        /// </summary>
        public int _lenght;
        /// <summary>
        /// т.е. для какого типа вхождения построен шаблон, используется только для удобства контроля.
        /// </summary>
        public string _tipeWatch;//
        public Indikators[] pattern;
        /// <summary>
        /// запись по книге/ вызывать один раз, при создании шаблона
        /// </summary>
        /// <param name="Book">Книга котировок</param>
        /// <param name="numberPattern">с какого индекса массива котировок начинается следующий за формированием</param>
        /// <param name="lenghtPattern"> эакая длина обучающей последовательности</param>
        /// <param name="expandVolume">сужение проверочного диапазона по объему</param>
        /// <param name="expandCandle">сужение проверочного диапазона по свече</param>
        /// <param name="tipeWatch">МожноО задавать, какие из проверок можно совершать, shadow - только тени "body" - только тела или
        /// только shadow+body</param>
        public void SetFromBook(Indikators[] Book, int numberPattern, int lenghtPattern, double expandVolume, double expandCandle, string tipeWatch)
        {//заполняет по книге котировок

            _lenght = lenghtPattern;
            _tipeWatch = tipeWatch;//shadow - только тени "body" - только тела или этого ничего не указывать
            int points = lenghtPattern;
            SequenceVolume = new double[points][];
            for (int i = 0; i < SequenceVolume.Length; i++)
            {
                SequenceVolume[i] = new double[2];
            }
            pattern = new Indikators[points]; // тут собираем паттерн

            double expand = 100d * expandVolume;
            double div = (Book[numberPattern].CandleSimple.volume) / 100d; // первое значение в паттерне

            for (int i = 0; i < points; i++)
            {
                pattern[i] = Book[numberPattern - points + 1 + i];

                double such = (pattern[i].CandleSimple.volume / div);
                SequenceVolume[i][0] = such + expand;
                SequenceVolume[i][1] = such - expand;
            }


            //Candle
            SequenceCandle = new double[points][];
            for (int i = 0; i < SequenceCandle.Length; i++)
            {
                SequenceCandle[i] = new double[8];
            }

            expand = 100d * expandCandle;
            div = pattern[0].CandleSimple.open / 100d;
            for (int i = 0; i < pattern.Length; i++)
            {
                double such = (pattern[i].CandleSimple.open / div);
                SequenceCandle[i][0] = such + expand;
                SequenceCandle[i][1] = such - expand;

                such = (pattern[i].CandleSimple.high / div);
                SequenceCandle[i][2] = such + expand;
                SequenceCandle[i][3] = such - expand;

                such = (pattern[i].CandleSimple.low / div);
                SequenceCandle[i][4] = such + expand;
                SequenceCandle[i][5] = such - expand;

                such = (pattern[i].CandleSimple.close / div);
                SequenceCandle[i][6] = such + expand;
                SequenceCandle[i][7] = such - expand;
            }

        }
        /// <summary>
        /// собрать паттерн из строкового варианта
        /// </summary>
        /// <param name="str"></param>
        public void SetFromString(string str)
        {//заполняет массивы из строки
            string[] points = str.Split(';');//разбиваем строку, последняя часть - тип проверки
            _lenght = points.Length - 1;
            _tipeWatch = points[_lenght];
            SequenceVolume = new double[_lenght][];
            SequenceCandle = new double[_lenght][];
            for (int i = 0; i < _lenght; i++)
            {
                SequenceVolume[i] = new double[2];

                SequenceVolume[i][0] = Convert.ToDouble(points[i].Split('#')[0]);
                SequenceVolume[i][1] = Convert.ToDouble(points[i].Split('#')[1]);

                SequenceCandle[i] = new double[8];
                for (int j = 0; j < SequenceCandle[i].Length; j++)
                {
                    SequenceCandle[i][j] = Convert.ToDouble(points[i].Split('#')[2 + j]);
                }
            }

        }
        /// <summary>
        /// в строковый вариант
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {//выводит данные в строковом формате
            string str = string.Empty;
            if (SequenceVolume != null)
            {
                for (int i = 0; i < SequenceVolume.Length; i++)
                {
                    if (i != 0) str += ";";
                    for (int j = 0; j < SequenceVolume[i].Length; j++)
                    {
                        str += Convert.ToString(SequenceVolume[i][j]);
                        str += "#";
                    }
                    for (int j = 0; j < SequenceCandle[i].Length; j++)
                    {
                        str += Convert.ToString(SequenceCandle[i][j]);
                        str += "#";
                    }
                }
                str += ";" + _tipeWatch;
            }
            return str;
        }
        /// <summary>
        /// проверяет, совпадает ли книга заданная паттерном
        /// </summary>
        /// <param name="Book"></param>
        /// <param name="numberPattern"></param>
        /// <returns></returns>
        public bool ThisIsIt(Indikators[] Book, int numberPattern)
        {
            // читаем бух и выносим свое мнение        
            if (numberPattern - (_lenght) <= 0)
            {
                return false;//если длина последовательности слишком велика
            }
            else
            {
                Volume_CandleViewerPattern ArgumentPat = new Volume_CandleViewerPattern();
                ArgumentPat.SetFromBook(Book, numberPattern, SequenceVolume.Length ,0, 0, _tipeWatch);

                 for (int j = 0; j < SequenceVolume.Length; j++)// и все проверим на вход в коридор попадания
                 {
                    if (!(!(SequenceVolume[j][0] < ArgumentPat.SequenceVolume[j][0]) && !(SequenceVolume[j][1] > ArgumentPat.SequenceVolume[j][0])))
                     {
                         return false;
                     }
                 }
                 if(_tipeWatch == "shadow+body")
                 {
                     for (int j = 0; j < SequenceCandle.Length; j++)//если хоть одно невошло в диапазон вылетаем
                        {
                            if (!(!(SequenceCandle[j][0] < ArgumentPat.SequenceCandle[j][0]) && !(SequenceCandle[j][1] > ArgumentPat.SequenceCandle[j][0])
                                && !(SequenceCandle[j][2] < ArgumentPat.SequenceCandle[j][2]) && !(SequenceCandle[j][3] > ArgumentPat.SequenceCandle[j][2])
                                && !(SequenceCandle[j][4] < ArgumentPat.SequenceCandle[j][4]) && !(SequenceCandle[j][5] > ArgumentPat.SequenceCandle[j][4])
                                && !(SequenceCandle[j][6] < ArgumentPat.SequenceCandle[j][6]) && !(SequenceCandle[j][7] > ArgumentPat.SequenceCandle[j][6])))
                            {
                                return false;
                            }
                        }
                 }
                 else if(_tipeWatch == "body")
                 {
                     for (int j = 0; j < SequenceCandle.Length; j++)//если хоть одно невошло в диапазон вылетаем
                     {
                         if (!(!(SequenceCandle[j][0] < ArgumentPat.SequenceCandle[j][0]) && !(SequenceCandle[j][1] > ArgumentPat.SequenceCandle[j][0])
                          && !(SequenceCandle[j][6] < ArgumentPat.SequenceCandle[j][6]) && !(SequenceCandle[j][7] > ArgumentPat.SequenceCandle[j][6])))
                         {
                             return false;
                         }
                     }
                 }
                 else if (_tipeWatch == "shadow")
                 {
                     for (int j = 0; j < SequenceCandle.Length; j++)//если хоть одно невошло в диапазон вылетаем
                     {
                         if (!(!(SequenceCandle[j][2] < ArgumentPat.SequenceCandle[j][2]) && !(SequenceCandle[j][3] > ArgumentPat.SequenceCandle[j][2])
                             && !(SequenceCandle[j][4] < ArgumentPat.SequenceCandle[j][4]) && !(SequenceCandle[j][5] > ArgumentPat.SequenceCandle[j][4])))
                         {
                             return false;
                         }
                     }
                 }

                return true;//всех обругали, по переменной вынесли свое мнение - он наш!
            }
        }
    }
}
