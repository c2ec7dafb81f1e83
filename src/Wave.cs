/*
 * Wave stores a wave's length, one-off zigzag up and down flags, a price and an index; the
 * constructor sets only length.
 */
using System.Windows.Forms;

namespace Bot
{
    public class Wave
    {
        //длина волны
        public double length;

        //разовые сигналы ===========
        public bool isWaveZigZagUp;
        public bool isWaveZigZagDown;
        //===========================

        public double prise;
        public int index;

        public Wave(double _lenght)
        {
            length = _lenght;
        }
    }
}
