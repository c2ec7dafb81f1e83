/*
 * Entry point that allows a single running copy. A named mutex is created and owned at startup,
 * and only the process that created it sets the ru-RU culture and runs the main form; any later
 * launch shows a message and exits.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Bot
{
    static class Program
    {
        const string m_appName = "NameOfMyApp"; // Name of our app

        /// <summary>
        /// Kept in a static field so the mutex stays referenced while the form runs.
        /// </summary>
        static Mutex m_instance; // For single-instance app

        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool first;
            m_instance = new Mutex(true, m_appName, out first);

            if (first)
            {
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false); // установка консольной кодировки - необходимо для правильной работы ведения лог-файлов

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Main());
            }
            else
            {
                MessageBox.Show("Один экземпляр программы уже запущен.");
            }
        }
    }
}
