/*
 * Yes/No confirmation dialog; the caller reads flag after the dialog closes.
 */
using System;
using System.Windows.Forms;

namespace Bot
{
    public partial class AcceptUI : Form
    {
        public AcceptUI()
        {
            InitializeComponent();
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            flag = "1";
            Close();
        }

        /// <summary>
        /// Set to "1" by Yes; it stays empty after No or any other way of closing.
        /// </summary>
        public string flag = "";

        private void AcceptUI_Load(object sender, EventArgs e)
        {

        }
    }
}
