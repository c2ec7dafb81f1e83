/*
 * Fills the text box with the capital when the form loads, saves the parsed value through Static
 * on accept, and opens the SMS and SmartCom settings dialogs from their buttons.
 */
using System;
using System.Windows.Forms;

namespace Bot
{
    public partial class GeneralSetUI : Form
    {
        public GeneralSetUI()
        {
            InitializeComponent();
        }

        private void GeneralSetUI_Load(object sender, EventArgs e)
        {
            textBoxGenCap.Text = Static.GetCapital().ToString();
           
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            try
            {
                Static.SaveGeneralSet(Convert.ToDouble(textBoxGenCap.Text));
                Close();
            }
            catch (Exception ex)
            {
                // Close is skipped on failure, so the form stays open with the rejected text still
                // in the box.
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Общие настройки Ошибка");
                SysLog.SetMessage(DateTime.Now.ToString() + ex.ToString());
            }
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonSMS_Click(object sender, EventArgs e)
        {
            Static.GetSmsMessanger().ShowSettingsDialog();
        }

        private void buttonMail_Click(object sender, EventArgs e)
        {

        }

        private void buttonSmart_Click(object sender, EventArgs e)
        {
            SmartComSingleServer.GetServer().ShowSettingsDialog();
        }

        private void buttonQuik_Click(object sender, EventArgs e)
        {

        }
    }
}
