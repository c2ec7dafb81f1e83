/*
 * Shows and edits the mail address and password held by an SmsMessanger; the changes reach it only
 * on Accept.
 */
using System;
using System.Windows.Forms;

namespace Bot
{
    public partial class SmsMessangerUI : Form
    {
        public SmsMessangerUI(SmsMessanger _Master)
        {
            InitializeComponent();

            Master = _Master;

            textBoxMail.Text = Master.UserMail;
            textBoxPassword.Text = Master.UserPassword;
        }

        SmsMessanger Master;

        /// <summary>
        /// The fields are copied straight into Master and the form closes; nothing is checked or
        /// saved here.
        /// </summary>
        private void buttonAccept_Click(object sender, EventArgs e)
        {
            Master.UserPassword = textBoxPassword.Text;
            Master.UserMail = textBoxMail.Text;

            Close();
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SmsMessangerUI_Load(object sender, EventArgs e)
        {

        }
    }
}
