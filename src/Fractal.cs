/*
 * Holds one fractal; a true constructor argument sets IsUp, false sets IsDown, other fields stay
 * default.
 */
namespace Bot
{
    public class Fractal
    {
        public bool IsUp;
        public bool IsDown;
        public double Hiprise;
        public double LowPrise;
        public int index;

        public Fractal(bool _Side)
        {
            if (_Side) { IsUp = true; }
            else { IsDown = true; }
        }
    }
}
