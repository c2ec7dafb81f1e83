namespace Bot
{
    public class WaveController
    {
        public static void SetWaveInThisArray(Indikators[] Book, double lenghtWave, int lastIndex)
        {
            double priseFix = 0;
            bool isUp = false;
            int lastindexUp = 0;
            int lastindexDown = 0;

            for (int i = 0; i < Book.Length - 2 && i < lastIndex - 1; i++)
            {
                // Получить волну, которую будем волновать
                Wave Waver = Book[i].WaveMaster.GetWave(lenghtWave);

                // Если есть фрактал ап, то
                if (Book[i].Fractal != null && Book[i].Fractal.IsUp)
                {
                    // Если этот фрактало первое в массиве (или самое первое после счищения)
                    if (priseFix == 0)
                    {
                        Waver.isWaveZigZagUp = true;
                        Waver.prise = Book[i].CandleSimple.high; // свеча на которой находимся
                        priseFix = Book[i].CandleSimple.high;
                        isUp = true;
                        lastindexUp = lastindexDown;
                        lastindexDown = i;
                        continue;
                    }

                    // Если фиксированная цена меньше чем новая - сместить ее + удалить старую тип
                    if (isUp && Book[i].CandleSimple.high > priseFix)
                    {
                        Book[lastindexDown].WaveMaster.GetWave(lenghtWave).isWaveZigZagUp = false;

                        Waver.isWaveZigZagUp = true;
                        Waver.prise = Book[i].CandleSimple.high; // свеча на которой находимся
                        priseFix = Book[i].CandleSimple.high;
                        isUp = true;
                        lastindexUp = lastindexDown;
                        lastindexDown = i;
                        continue;
                    }

                    // Если фиксированная цена last + wavalength  меньше чем высота текущего фрактала - остановиться 
                    if (!isUp && priseFix + lenghtWave < Book[i].CandleSimple.high)
                    {
                        Waver.isWaveZigZagUp = true;
                        Waver.prise = Book[i].CandleSimple.high; // свеча на которой находимся
                        priseFix = Book[i].CandleSimple.high;
                        isUp = true;
                        lastindexUp = lastindexDown;
                        lastindexDown = i;
                        continue;
                    }
                }

                // Если есть фрактал дун, то то же самое взять только наоборот
                if (Book[i].Fractal != null && Book[i].Fractal.IsDown)
                {
                    // Если этот фрактало первое в массиве
                    if (priseFix == 0)
                    {
                        Waver.isWaveZigZagDown = true;
                        Waver.prise = Book[i].CandleSimple.low; // свеча на которой находимся
                        priseFix = Book[i].CandleSimple.low;
                        isUp = false;
                        lastindexUp = lastindexDown;
                        lastindexDown = i;
                        continue;
                    }

                    // Если фиксированная цена больше чем новая каждый раз
                    if (!isUp && Book[i].CandleSimple.low < priseFix)
                    {
                        Book[lastindexDown].WaveMaster.GetWave(lenghtWave).isWaveZigZagDown = false;

                        Waver.isWaveZigZagDown = true;
                        Waver.prise = Book[i].CandleSimple.low; // свеча на которой находимся
                        priseFix = Book[i].CandleSimple.low;
                        isUp = false;
                        lastindexUp = lastindexDown;
                        lastindexDown = i;
                        continue;
                    }

                    // Если фиксированная цена больше чем фрактал + длина волны - остановиться
                    if (isUp && priseFix - lenghtWave > Book[i].CandleSimple.low)
                    {
                        Waver.isWaveZigZagDown = true;
                        Waver.prise = Book[i].CandleSimple.low; // свеча на которой находимся
                        priseFix = Book[i].CandleSimple.low;
                        isUp = false;
                        lastindexUp = lastindexDown;
                        lastindexDown = i;
                        continue;
                    }
                }
            }
        }

        private static bool IsWaveUp(Indikators[] Book, int num, double lenght)
        {
            Wave Waver = Book[num].WaveMaster.GetWave(lenght);
            return false;
        }

        private static bool IsWaveDown(Indikators[] Book, int num, double lenght)
        {
            Wave Waver = Book[num].WaveMaster.GetWave(lenght);
            return false;
        }

        public static void DeleteThisWave(Indikators[] Book, double lenghtWave)
        {
            for (int i = 0; i < Book.Length; i++)
            {
                Book[i].WaveMaster.DeleteThisWave(lenghtWave);
            }
        }
    }
}
