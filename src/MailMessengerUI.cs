/*
 * Lays out a fixed-size mail settings dialog, centred on its parent: a sender address box, a
 * password box, a drop-down list of two mail providers, a multiline recipients box with a vertical
 * scroll bar, and accept and cancel buttons.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Bot
{
    public class MailMessengerUI : System.Windows.Forms.Form
    {
        private TextBox textBoxMyAdress;
        private Label label1;
        private Label label2;
        private TextBox textBoxPassword;
        private TextBox textBoxAdress;
        private Label label3;
        private ComboBox comboBoxMyMaster;
        private Label label4;
        private Button buttonAccept;
        private Button buttonAbort;

        public MailMessengerUI()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Releases the components container only on an explicit Dispose call, not from the
        /// finalizer, and then lets the base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private System.ComponentModel.IContainer components = null;
        
        private void InitializeComponent()
        {
            this.textBoxMyAdress = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.textBoxAdress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxMyMaster = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxMyAdress
            // 
            this.textBoxMyAdress.Location = new System.Drawing.Point(12, 12);
            this.textBoxMyAdress.Name = "textBoxMyAdress";
            this.textBoxMyAdress.Size = new System.Drawing.Size(226, 20);
            this.textBoxMyAdress.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(244, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Мой почтовый адрес";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(244, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 26);
            this.label2.TabIndex = 3;
            this.label2.Text = "Пароль от моего\r\n почтового адреса";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(12, 56);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new System.Drawing.Size(226, 20);
            this.textBoxPassword.TabIndex = 2;
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // textBoxAdress
            // 
            this.textBoxAdress.Location = new System.Drawing.Point(12, 148);
            this.textBoxAdress.Multiline = true;
            this.textBoxAdress.Name = "textBoxAdress";
            this.textBoxAdress.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxAdress.Size = new System.Drawing.Size(226, 62);
            this.textBoxAdress.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(244, 197);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Адресаты";
            // 
            // comboBoxMyMaster
            // 
            this.comboBoxMyMaster.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMyMaster.FormattingEnabled = true;
            this.comboBoxMyMaster.Items.AddRange(new object[] {
            "Яндекс",
            "Гугл"});
            this.comboBoxMyMaster.Location = new System.Drawing.Point(12, 101);
            this.comboBoxMyMaster.Name = "comboBoxMyMaster";
            this.comboBoxMyMaster.Size = new System.Drawing.Size(226, 21);
            this.comboBoxMyMaster.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(244, 109);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Мой почтовик";
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new System.Drawing.Point(113, 216);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(119, 23);
            this.buttonAccept.TabIndex = 8;
            this.buttonAccept.Text = "Принять";
            this.buttonAccept.UseVisualStyleBackColor = true;
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(238, 216);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(119, 23);
            this.buttonAbort.TabIndex = 9;
            this.buttonAbort.Text = "Отмена";
            this.buttonAbort.UseVisualStyleBackColor = true;
            // 
            // MailMessengerUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(369, 247);
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxMyMaster);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxAdress);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxMyAdress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MailMessengerUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MailMessengerUI";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
