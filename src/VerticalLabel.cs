using System.Drawing;
using System.Windows.Forms;

namespace Bot
{
    /// <summary>
    /// прозрачный лэйбл с данными свечи поверх графика
    /// </summary>
    public class VerticalLabel : Label
    {
        public VerticalLabel()
        {
            BackColor = Color.Transparent;
        }
    }
}
