/*
 * Dialog that edits a JournalMessageController's delivery settings for SMS and mail. On load it
 * copies the controller's two mode values and twelve send flags into the combo boxes and check
 * boxes. On Save it writes them all back and closes. Nothing is written to the controller before
 * Save, so closing the form any other way leaves it unchanged. The controller's prefiks decides
 * which check boxes are shown.
 */
using System;
using System.Windows.Forms;

namespace Bot
{
    public partial class JournalMessangerControllerUI : Form
    {
        /// <summary>
        /// Controller whose public fields are read on load and overwritten on save; it is set once
        /// in the constructor.
        /// </summary>
        JournalMessageController Master;

        public JournalMessangerControllerUI(JournalMessageController _Master)
        {
            InitializeComponent();
            Master = _Master;
        }

        /// <summary>
        /// Only mode 0 selects the "Отключен" item; any other value selects "Включен". A stored
        /// value of 2 therefore shows as enabled and is saved back as 1.
        /// </summary>
        private void JournalMessangerControllerUI_Load(object sender, EventArgs e)
        {
            // Для почты
            if (Master.regimeMail == 0) 
            {
                comboBoxModeMail.SelectedItem = "Отключен";
            }
            else
            {
                comboBoxModeMail.SelectedItem = "Включен";
            }

            // Действия для смс
            if (Master.regimeSMS == 0) 
            {
                comboBoxModeSMS.SelectedItem = "Отключен";
            }
            else
            {
                comboBoxModeSMS.SelectedItem = "Включен";
            }

            checkBoxMailSignal.Checked = Master.SignalMailGo;
            checkBoxMailStrateg.Checked = Master.StrategMailGo;
            checkBoxMailSystem.Checked = Master.SystemMailGo;
            checkBoxMailTransGo.Checked = Master.TransactMailGo;
            checkBoxMailFail.Checked = Master.FailMailGo;
            checkBoxMailConnect.Checked = Master.ConnectMailGo;

            checkBoxSMSSignal.Checked = Master.SignalSmsGo;
            checkBoxSmsStrateg.Checked = Master.StrategSmsGo;
            checkBoxSmsSystem.Checked = Master.SystemSmsGo;
            checkBoxSmsTransGo.Checked = Master.TransactSmsGo;
            checkBoxSmsFail.Checked = Master.FailSmsGo;
            checkBoxSmsConnect.Checked = Master.ConnectSmsGo;

            // When prefiks is "SysLog", only the Fail and Connect boxes stay visible on each
            // panel. For any other prefix those two are hidden and the other four stay visible.
            // Hidden boxes still hold their loaded values.
            if (Master.prefiks != "SysLog")
            {
                checkBoxMailFail.Visible = false;
                checkBoxMailConnect.Visible = false;
                checkBoxSmsFail.Visible = false;
                checkBoxSmsConnect.Visible = false;
            }
            else
            {
                checkBoxMailFail.Visible = true;
                checkBoxMailSignal.Visible = false;
                checkBoxMailStrateg.Visible = false;
                checkBoxMailSystem.Visible = false;
                checkBoxMailTransGo.Visible = false;

                checkBoxSmsFail.Visible = true;
                checkBoxSMSSignal.Visible = false;
                checkBoxSmsStrateg.Visible = false;
                checkBoxSmsSystem.Visible = false;
                checkBoxSmsTransGo.Visible = false;
            }
        }

        private void buttonSMSGlobeSet_Click(object sender, EventArgs e)
        {
            // Opens the SMS sender's own settings dialog; the mode and flags on this form are not
            // touched.
            Static.GetSmsMessanger().ShowSettingsDialog();
        }

        private void buttonMailGlobeSet_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Relies on both combo boxes having a selection, which Load ensures because each branch
        /// there sets an item. Every flag is copied back, hidden ones included; since the user
        /// cannot change hidden boxes, they return their loaded values.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (comboBoxModeSMS.SelectedItem.ToString() == "Отключен") 
            {
                Master.regimeSMS = 0;
            }
            else
            {
                Master.regimeSMS = 1;
            }

            if (comboBoxModeMail.SelectedItem.ToString() == "Отключен")
            {
                Master.regimeMail = 0;
            }
            else
            {
                Master.regimeMail = 1;
            }

            Master.SignalMailGo = checkBoxMailSignal.Checked;
            Master.StrategMailGo = checkBoxMailStrateg.Checked;
            Master.SystemMailGo = checkBoxMailSystem.Checked;
            Master.TransactMailGo = checkBoxMailTransGo.Checked;
            Master.FailMailGo = checkBoxMailFail.Checked;
            Master.ConnectMailGo = checkBoxMailConnect.Checked;

            Master.SignalSmsGo = checkBoxSMSSignal.Checked;
            Master.StrategSmsGo = checkBoxSmsStrateg.Checked;
            Master.SystemSmsGo = checkBoxSmsSystem.Checked;
            Master.TransactSmsGo = checkBoxSmsTransGo.Checked;
            Master.FailSmsGo = checkBoxSmsFail.Checked;
            Master.ConnectSmsGo = checkBoxSmsConnect.Checked;

            this.Close();
        }
    }
}
