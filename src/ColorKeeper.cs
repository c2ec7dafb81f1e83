/*
 * Holds the four chart colors as static fields shared by the whole program and keeps them in
 * Engine\Color\CurrentColor.wsxt. FirstLoad reads them on a background thread and falls back to
 * fixed defaults when no file exists. Save writes them back in the same order. Both paths then
 * raise NeedToRePaintFormEvent so subscribers can redraw, and ShowDialog opens ColorKeeperUI for
 * editing.
 */
using System;
using System.Drawing;
using System.Threading;
using System.IO;
using System.Globalization;

namespace Bot
{
    /// <summary>
    /// Цвета выделения свечек
    /// </summary>
    public class ColorKeeper
    {
        /// <summary>
        /// Цвет вверх
        /// </summary>
        public static Color UpCandleColor;
        /// <summary>
        /// Цвет вниз
        /// </summary>
        public static Color DownCandleColor;
        /// <summary>
        /// Цвет паттерна
        /// </summary>
        public static Color PatternCandleColor;
        /// <summary>
        /// Цвет заднего плана
        /// </summary>
        public static Color BackColor;

        /// <summary>
        /// Raised after every load and save; when Load raises it, handlers run on the loader
        /// thread, not on the caller's thread.
        /// </summary>
        public static event Action NeedToRePaintFormEvent;


        /// <summary>
        /// отображение формы цветов
        /// </summary>
        public static void ShowDialog()
        {
            ColorKeeperUI ui = new ColorKeeperUI();
            ui.ShowDialog();
        }

        
        /// <summary>
        /// Полная загрузка всех цветов из файла
        /// </summary>
        public static void FirstLoad()
        {
            // Returns at once, so the colors stay at their default Color values until the thread
            // finishes and raises the event.
            Thread LoadColorsThread = new Thread(Load);
            LoadColorsThread.CurrentCulture = new CultureInfo("ru-RU", false);
            LoadColorsThread.IsBackground = true;
            LoadColorsThread.Start();

        }

        private static void Load()
        {
            Thread.Sleep(500);

            if (!Directory.Exists(@"Engine\Color"))
            {
                Directory.CreateDirectory(@"Engine\Color");
            }


            if (File.Exists(@"Engine\Color\CurrentColor.wsxt"))
            {
                // Reads four lines as signed ARGB integers in the order Save writes them; a
                // missing line reads as null, which Convert.ToInt32 turns into 0, a fully
                // transparent black.
                using (StreamReader SR = new StreamReader(@"Engine\Color\CurrentColor.wsxt"))
                {
                    UpCandleColor = Color.FromArgb(Convert.ToInt32(SR.ReadLine()));
                    DownCandleColor = Color.FromArgb(Convert.ToInt32(SR.ReadLine()));
                    PatternCandleColor = Color.FromArgb(Convert.ToInt32(SR.ReadLine()));
                    BackColor = Color.FromArgb(Convert.ToInt32(SR.ReadLine()));
                }
            }
            else
            {
                UpCandleColor = Color.Green;
                DownCandleColor = Color.Red;
                PatternCandleColor = Color.Black;
                BackColor = Color.WhiteSmoke;
            }

            if (NeedToRePaintFormEvent != null)
            {
                NeedToRePaintFormEvent();
            }
        }

        public static void Save()
        {
            // Writes one ARGB integer per line, so Color.Red becomes -65536; the Engine\Color
            // folder must already exist, and Load creates it.
            using (StreamWriter SW = new StreamWriter(@"Engine\Color\CurrentColor.wsxt"))
            {
                SW.WriteLine(UpCandleColor.ToArgb());
                SW.WriteLine(DownCandleColor.ToArgb());
                SW.WriteLine(PatternCandleColor.ToArgb());
                SW.WriteLine(BackColor.ToArgb());
            }

            if (NeedToRePaintFormEvent != null)
            {
                NeedToRePaintFormEvent();
            }
        }

    }
}
