namespace Bot
{
    partial class JournalMessangerControllerUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxMailConnect = new System.Windows.Forms.CheckBox();
            this.checkBoxMailFail = new System.Windows.Forms.CheckBox();
            this.checkBoxMailStrateg = new System.Windows.Forms.CheckBox();
            this.checkBoxMailSystem = new System.Windows.Forms.CheckBox();
            this.checkBoxMailTransGo = new System.Windows.Forms.CheckBox();
            this.checkBoxMailSignal = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxModeMail = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonMailGlobeSet = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.checkBoxSmsConnect = new System.Windows.Forms.CheckBox();
            this.checkBoxSmsFail = new System.Windows.Forms.CheckBox();
            this.checkBoxSmsStrateg = new System.Windows.Forms.CheckBox();
            this.checkBoxSmsSystem = new System.Windows.Forms.CheckBox();
            this.checkBoxSmsTransGo = new System.Windows.Forms.CheckBox();
            this.checkBoxSMSSignal = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxModeSMS = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonSMSGlobeSet = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.checkBoxMailConnect);
            this.panel1.Controls.Add(this.checkBoxMailFail);
            this.panel1.Controls.Add(this.checkBoxMailStrateg);
            this.panel1.Controls.Add(this.checkBoxMailSystem);
            this.panel1.Controls.Add(this.checkBoxMailTransGo);
            this.panel1.Controls.Add(this.checkBoxMailSignal);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.comboBoxModeMail);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.buttonMailGlobeSet);
            this.panel1.Location = new System.Drawing.Point(339, 39);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(321, 180);
            this.panel1.TabIndex = 0;
            // 
            // checkBoxMailConnect
            // 
            this.checkBoxMailConnect.AutoSize = true;
            this.checkBoxMailConnect.Location = new System.Drawing.Point(166, 125);
            this.checkBoxMailConnect.Name = "checkBoxMailConnect";
            this.checkBoxMailConnect.Size = new System.Drawing.Size(87, 17);
            this.checkBoxMailConnect.TabIndex = 11;
            this.checkBoxMailConnect.Text = "Соединение";
            this.checkBoxMailConnect.UseVisualStyleBackColor = true;
            // 
            // checkBoxMailFail
            // 
            this.checkBoxMailFail.AutoSize = true;
            this.checkBoxMailFail.Location = new System.Drawing.Point(16, 125);
            this.checkBoxMailFail.Name = "checkBoxMailFail";
            this.checkBoxMailFail.Size = new System.Drawing.Size(66, 17);
            this.checkBoxMailFail.TabIndex = 10;
            this.checkBoxMailFail.Text = "Ошибки";
            this.checkBoxMailFail.UseVisualStyleBackColor = true;
            // 
            // checkBoxMailStrateg
            // 
            this.checkBoxMailStrateg.AutoSize = true;
            this.checkBoxMailStrateg.Location = new System.Drawing.Point(166, 79);
            this.checkBoxMailStrateg.Name = "checkBoxMailStrateg";
            this.checkBoxMailStrateg.Size = new System.Drawing.Size(66, 17);
            this.checkBoxMailStrateg.TabIndex = 9;
            this.checkBoxMailStrateg.Text = "Стратег";
            this.checkBoxMailStrateg.UseVisualStyleBackColor = true;
            // 
            // checkBoxMailSystem
            // 
            this.checkBoxMailSystem.AutoSize = true;
            this.checkBoxMailSystem.Location = new System.Drawing.Point(166, 102);
            this.checkBoxMailSystem.Name = "checkBoxMailSystem";
            this.checkBoxMailSystem.Size = new System.Drawing.Size(70, 17);
            this.checkBoxMailSystem.TabIndex = 8;
            this.checkBoxMailSystem.Text = "Система";
            this.checkBoxMailSystem.UseVisualStyleBackColor = true;
            // 
            // checkBoxMailTransGo
            // 
            this.checkBoxMailTransGo.AutoSize = true;
            this.checkBoxMailTransGo.Location = new System.Drawing.Point(16, 102);
            this.checkBoxMailTransGo.Name = "checkBoxMailTransGo";
            this.checkBoxMailTransGo.Size = new System.Drawing.Size(87, 17);
            this.checkBoxMailTransGo.TabIndex = 6;
            this.checkBoxMailTransGo.Text = "Транзакции";
            this.checkBoxMailTransGo.UseVisualStyleBackColor = true;
            // 
            // checkBoxMailSignal
            // 
            this.checkBoxMailSignal.AutoSize = true;
            this.checkBoxMailSignal.Checked = true;
            this.checkBoxMailSignal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMailSignal.Location = new System.Drawing.Point(16, 79);
            this.checkBoxMailSignal.Name = "checkBoxMailSignal";
            this.checkBoxMailSignal.Size = new System.Drawing.Size(70, 17);
            this.checkBoxMailSignal.TabIndex = 5;
            this.checkBoxMailSignal.Text = "Сигналы";
            this.checkBoxMailSignal.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(83, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(73, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Отправляем:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Режим";
            // 
            // comboBoxModeMail
            // 
            this.comboBoxModeMail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxModeMail.FormattingEnabled = true;
            this.comboBoxModeMail.Items.AddRange(new object[] {
            "Отключен",
            "Включен"});
            this.comboBoxModeMail.Location = new System.Drawing.Point(3, 28);
            this.comboBoxModeMail.Name = "comboBoxModeMail";
            this.comboBoxModeMail.Size = new System.Drawing.Size(313, 21);
            this.comboBoxModeMail.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(47, 157);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 20);
            this.label3.TabIndex = 1;
            this.label3.Text = "MAIL";
            // 
            // buttonMailGlobeSet
            // 
            this.buttonMailGlobeSet.Location = new System.Drawing.Point(127, 152);
            this.buttonMailGlobeSet.Name = "buttonMailGlobeSet";
            this.buttonMailGlobeSet.Size = new System.Drawing.Size(189, 23);
            this.buttonMailGlobeSet.TabIndex = 0;
            this.buttonMailGlobeSet.Text = "Настроить сервер рассылки";
            this.buttonMailGlobeSet.UseVisualStyleBackColor = true;
            this.buttonMailGlobeSet.Click += new System.EventHandler(this.buttonMailGlobeSet_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.checkBoxSmsConnect);
            this.panel2.Controls.Add(this.checkBoxSmsFail);
            this.panel2.Controls.Add(this.checkBoxSmsStrateg);
            this.panel2.Controls.Add(this.checkBoxSmsSystem);
            this.panel2.Controls.Add(this.checkBoxSmsTransGo);
            this.panel2.Controls.Add(this.checkBoxSMSSignal);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.comboBoxModeSMS);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.buttonSMSGlobeSet);
            this.panel2.Location = new System.Drawing.Point(12, 39);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(321, 180);
            this.panel2.TabIndex = 1;
            // 
            // checkBoxSmsConnect
            // 
            this.checkBoxSmsConnect.AutoSize = true;
            this.checkBoxSmsConnect.Location = new System.Drawing.Point(166, 125);
            this.checkBoxSmsConnect.Name = "checkBoxSmsConnect";
            this.checkBoxSmsConnect.Size = new System.Drawing.Size(87, 17);
            this.checkBoxSmsConnect.TabIndex = 12;
            this.checkBoxSmsConnect.Text = "Соединение";
            this.checkBoxSmsConnect.UseVisualStyleBackColor = true;
            // 
            // checkBoxSmsFail
            // 
            this.checkBoxSmsFail.AutoSize = true;
            this.checkBoxSmsFail.Location = new System.Drawing.Point(16, 125);
            this.checkBoxSmsFail.Name = "checkBoxSmsFail";
            this.checkBoxSmsFail.Size = new System.Drawing.Size(66, 17);
            this.checkBoxSmsFail.TabIndex = 16;
            this.checkBoxSmsFail.Text = "Ошибки";
            this.checkBoxSmsFail.UseVisualStyleBackColor = true;
            // 
            // checkBoxSmsStrateg
            // 
            this.checkBoxSmsStrateg.AutoSize = true;
            this.checkBoxSmsStrateg.Location = new System.Drawing.Point(166, 79);
            this.checkBoxSmsStrateg.Name = "checkBoxSmsStrateg";
            this.checkBoxSmsStrateg.Size = new System.Drawing.Size(66, 17);
            this.checkBoxSmsStrateg.TabIndex = 15;
            this.checkBoxSmsStrateg.Text = "Стратег";
            this.checkBoxSmsStrateg.UseVisualStyleBackColor = true;
            // 
            // checkBoxSmsSystem
            // 
            this.checkBoxSmsSystem.AutoSize = true;
            this.checkBoxSmsSystem.Location = new System.Drawing.Point(166, 102);
            this.checkBoxSmsSystem.Name = "checkBoxSmsSystem";
            this.checkBoxSmsSystem.Size = new System.Drawing.Size(70, 17);
            this.checkBoxSmsSystem.TabIndex = 14;
            this.checkBoxSmsSystem.Text = "Система";
            this.checkBoxSmsSystem.UseVisualStyleBackColor = true;
            // 
            // checkBoxSmsTransGo
            // 
            this.checkBoxSmsTransGo.AutoSize = true;
            this.checkBoxSmsTransGo.Location = new System.Drawing.Point(16, 102);
            this.checkBoxSmsTransGo.Name = "checkBoxSmsTransGo";
            this.checkBoxSmsTransGo.Size = new System.Drawing.Size(87, 17);
            this.checkBoxSmsTransGo.TabIndex = 12;
            this.checkBoxSmsTransGo.Text = "Транзакции";
            this.checkBoxSmsTransGo.UseVisualStyleBackColor = true;
            // 
            // checkBoxSMSSignal
            // 
            this.checkBoxSMSSignal.AutoSize = true;
            this.checkBoxSMSSignal.Checked = true;
            this.checkBoxSMSSignal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSMSSignal.Location = new System.Drawing.Point(16, 79);
            this.checkBoxSMSSignal.Name = "checkBoxSMSSignal";
            this.checkBoxSMSSignal.Size = new System.Drawing.Size(70, 17);
            this.checkBoxSMSSignal.TabIndex = 11;
            this.checkBoxSMSSignal.Text = "Сигналы";
            this.checkBoxSMSSignal.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(83, 63);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Отправляем:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Режим";
            // 
            // comboBoxModeSMS
            // 
            this.comboBoxModeSMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxModeSMS.FormattingEnabled = true;
            this.comboBoxModeSMS.Items.AddRange(new object[] {
            "Отключен",
            "Включен"});
            this.comboBoxModeSMS.Location = new System.Drawing.Point(3, 28);
            this.comboBoxModeSMS.Name = "comboBoxModeSMS";
            this.comboBoxModeSMS.Size = new System.Drawing.Size(313, 21);
            this.comboBoxModeSMS.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label2.Location = new System.Drawing.Point(33, 157);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 20);
            this.label2.TabIndex = 1;
            this.label2.Text = "SMS";
            // 
            // buttonSMSGlobeSet
            // 
            this.buttonSMSGlobeSet.Location = new System.Drawing.Point(127, 152);
            this.buttonSMSGlobeSet.Name = "buttonSMSGlobeSet";
            this.buttonSMSGlobeSet.Size = new System.Drawing.Size(189, 23);
            this.buttonSMSGlobeSet.TabIndex = 0;
            this.buttonSMSGlobeSet.Text = "Настроить сервер рассылки";
            this.buttonSMSGlobeSet.UseVisualStyleBackColor = true;
            this.buttonSMSGlobeSet.Click += new System.EventHandler(this.buttonSMSGlobeSet_Click);
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(545, 238);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(113, 23);
            this.buttonAbort.TabIndex = 12;
            this.buttonAbort.Text = "Отмена";
            this.buttonAbort.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(426, 238);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(113, 23);
            this.buttonSave.TabIndex = 11;
            this.buttonSave.Text = "Сохранить";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "Настройки рассылки данных";
            // 
            // JournalMessangerControllerUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(671, 273);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "JournalMessangerControllerUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = " ";
            this.Load += new System.EventHandler(this.JournalMessangerControllerUI_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonMailGlobeSet;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonSMSGlobeSet;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxModeMail;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxModeSMS;
        private System.Windows.Forms.CheckBox checkBoxMailSignal;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBoxMailStrateg;
        private System.Windows.Forms.CheckBox checkBoxMailSystem;
        private System.Windows.Forms.CheckBox checkBoxMailTransGo;
        private System.Windows.Forms.CheckBox checkBoxSmsStrateg;
        private System.Windows.Forms.CheckBox checkBoxSmsSystem;
        private System.Windows.Forms.CheckBox checkBoxSmsTransGo;
        private System.Windows.Forms.CheckBox checkBoxSMSSignal;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.CheckBox checkBoxMailFail;
        private System.Windows.Forms.CheckBox checkBoxSmsFail;
        private System.Windows.Forms.CheckBox checkBoxMailConnect;
        private System.Windows.Forms.CheckBox checkBoxSmsConnect;
    }
}
