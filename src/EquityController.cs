/*
 * Opens one equity window for the data in AllOpenAndClose and passes pattern numbers to
 * subscribers of GoTooPatternEvent.
 */
using System;
using System.Windows.Forms;

namespace Bot
{
    public class EquityController
    {
        EqityControllerUi Ui;

        public double[][] AllOpenAndClose;

        public event Action<int> GoTooPatternEvent;
        /// <summary>
        /// Set once the window is created, so later ShowEquity calls restore and focus that window
        /// instead of building a new one.
        /// </summary>
        public bool IsOneGo = false;

        public void ShowEquity()
        {
            if (AllOpenAndClose == null)
                return;

            if (IsOneGo == false)
            {
                Ui = new EqityControllerUi(this);
                Ui.Show();
                IsOneGo = true;
            }
            else
            {
                if (Ui.WindowState == FormWindowState.Minimized)
                {
                    Ui.WindowState = FormWindowState.Normal;
                }
                Ui.Activate();
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void GoTooPattern(int number)
        {
            if (GoTooPatternEvent != null)
                GoTooPatternEvent(number);
        }

    }
}
