namespace Bot
{
    public class WaveMaster
    {
        /// <summary>
        /// Нормальные Волны которые мы ловим (теперь прийдется учитывать по какой волне мы смотрим)
        /// </summary>
        public Wave[] Waves;

        /// <summary>
        /// Возвращает нужную нам волну
        /// </summary>
        public Wave GetWave(double lenght)
        {
            // Если вообще ни разу не запрашивалась волна - запросить ее и перейти дальше
            if (Waves == null)
            {
                Waves = new Wave[1];
                Waves[0] = new Wave(lenght);
                return Waves[0];
            }

            // Пройти все существующие волны. Если нашлась подходящая
            for (int i = 0; i < Waves.Length; i++)
            {
                if (Waves[i].length == lenght)
                {
                    return Waves[i];
                }
            }

            // Если мы дошли до сюда значит такой волны нет. Добавить
            Wave[] NewWaves = new Wave[Waves.Length + 1];
            for (int i = 0; i < Waves.Length; i++)
            {
                NewWaves[i] = Waves[i];
            }
            NewWaves[NewWaves.Length - 1] = new Wave(lenght);
            Waves = NewWaves;

            // Вернуть последний добавленный элемент
            return Waves[Waves.Length - 1];
        }

        public void DeleteThisWave(double lenght)
        {
            if (Waves == null)
            {
                return;
            }

            if (Waves.Length == 1)
            {
                if (Waves[0].length == lenght)
                {
                    Waves = null;
                }
                return;
            }

            // Найти волну с нужной длиной
            int index = -1;
            for (int i = 0; i < Waves.Length; i++)
            {
                if (Waves[i].length == lenght)
                {
                    index = i;
                    break;
                }
            }

            if (index == -1)
            {
                return;
            }

            // Скопировать все волны кроме удаляемой
            Wave[] NewWaves = new Wave[Waves.Length - 1];
            int j = 0;
            for (int i = 0; i < Waves.Length; i++)
            {
                if (i == index)
                {
                    continue;
                }
                NewWaves[j] = Waves[i];
                j++;
            }
            Waves = NewWaves;
        }
    }
}
