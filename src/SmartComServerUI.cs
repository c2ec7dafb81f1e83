/*
 * Dialog for the SmartCom server settings: address, login, password, port and auto-connect, with
 * the current connection state. On accept it writes the values into the server object, saves them
 * and connects; cancel changes nothing.
 */
using System;
using System.Windows.Forms;

namespace Bot
{
    public class SmartComServerUI : Form
    {
        private Label label1;
        private TextBox textBoxServer;
        private Label label2;
        private TextBox textBoxLogin;
        private Label label3;
        private TextBox textBoxPassword;
        private Label label4;
        private TextBox textBoxPort;
        private CheckBox checkBoxAutoConnect;
        private Label labelStatus;
        private Button buttonAccept;
        private Button buttonAbort;
        /// <summary>
        /// Settings object the dialog reads on load and writes on accept; the dialog never creates
        /// it.
        /// </summary>
        private SmartComSingleServer Server;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxServer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxLogin = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxPort = new System.Windows.Forms.TextBox();
            this.checkBoxAutoConnect = new System.Windows.Forms.CheckBox();
            this.labelStatus = new System.Windows.Forms.Label();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(86, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Адрес сервера";
            // 
            // textBoxServer
            // 
            this.textBoxServer.Location = new System.Drawing.Point(122, 12);
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.Size = new System.Drawing.Size(150, 20);
            this.textBoxServer.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Логин";
            // 
            // textBoxLogin
            // 
            this.textBoxLogin.Location = new System.Drawing.Point(122, 38);
            this.textBoxLogin.Name = "textBoxLogin";
            this.textBoxLogin.Size = new System.Drawing.Size(150, 20);
            this.textBoxLogin.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Пароль";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(122, 64);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(150, 20);
            this.textBoxPassword.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 93);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Порт";
            // 
            // textBoxPort
            // 
            this.textBoxPort.Location = new System.Drawing.Point(122, 90);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Size = new System.Drawing.Size(150, 20);
            this.textBoxPort.TabIndex = 7;
            // 
            // checkBoxAutoConnect
            // 
            this.checkBoxAutoConnect.AutoSize = true;
            this.checkBoxAutoConnect.Location = new System.Drawing.Point(15, 118);
            this.checkBoxAutoConnect.Name = "checkBoxAutoConnect";
            this.checkBoxAutoConnect.Size = new System.Drawing.Size(200, 17);
            this.checkBoxAutoConnect.TabIndex = 8;
            this.checkBoxAutoConnect.Text = "Авто-соединение (каждые 5 сек)";
            this.checkBoxAutoConnect.UseVisualStyleBackColor = true;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(12, 145);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(35, 13);
            this.labelStatus.TabIndex = 9;
            this.labelStatus.Text = "label5";
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new System.Drawing.Point(12, 170);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(105, 23);
            this.buttonAccept.TabIndex = 10;
            this.buttonAccept.Text = "Принять";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(167, 170);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(105, 23);
            this.buttonAbort.TabIndex = 11;
            this.buttonAbort.Text = "Отмена";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // SmartComServerUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 205);
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.checkBoxAutoConnect);
            this.Controls.Add(this.textBoxPort);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxLogin);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxServer);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SmartComServerUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Сервер SmartCom";
            this.Load += new System.EventHandler(this.SmartComServerUI_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        public SmartComServerUI(SmartComSingleServer _Server)
        {
            InitializeComponent();
            // Load reads this field, and Load fires only when the form is shown, after the
            // constructor returns.
            Server = _Server;
        }

        private void SmartComServerUI_Load(object sender, EventArgs e)
        {
            textBoxServer.Text = Server.serverName;
            textBoxLogin.Text = Server.userName;
            textBoxPassword.Text = Server.userPassword;
            textBoxPort.Text = Server.Port.ToString();
            checkBoxAutoConnect.Checked = Server.AutoWatcherOn;
            // The status is a snapshot taken when the window opens and is not refreshed while it
            // stays open.
            if (Server.IsConnected)
            {
                labelStatus.Text = "Состояние: соединение установлено";
            }
            else
            {
                labelStatus.Text = "Состояние: нет соединения";
            }
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            // Closing here skips every write, so the server keeps the values it had.
            Close();
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            // connect takes the port as UInt16
            UInt32 port;
            // Examples: "abc" fails the parse, and "70000" parses but exceeds 65535; both show the
            // message and return with the dialog still open and the server untouched.
            if (!UInt32.TryParse(textBoxPort.Text, out port) || port > UInt16.MaxValue)
            {
                MessageBox.Show("Номер порта должен быть числом от 0 до 65535");
                return;
            }
            // Save and Connect run only after every field is written, so both see the full set of
            // new values.
            Server.serverName = textBoxServer.Text;
            Server.userName = textBoxLogin.Text;
            Server.userPassword = textBoxPassword.Text;
            Server.Port = port;
            Server.AutoWatcherOn = checkBoxAutoConnect.Checked;
            Server.Save();
            Server.Connect();
            // Close comes after Connect returns, so the dialog stays up for as long as the Connect
            // call takes.
            Close();
        }
    }
}
