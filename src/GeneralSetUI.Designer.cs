namespace Bot
{
    partial class GeneralSetUI
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.textBoxGenCap = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.buttonSMS = new System.Windows.Forms.Button();
            this.buttonMail = new System.Windows.Forms.Button();
            this.buttonQuik = new System.Windows.Forms.Button();
            this.buttonSmart = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxGenCap
            // 
            this.textBoxGenCap.Location = new System.Drawing.Point(270, 98);
            this.textBoxGenCap.Name = "textBoxGenCap";
            this.textBoxGenCap.Size = new System.Drawing.Size(172, 20);
            this.textBoxGenCap.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(274, 65);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(133, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Общий размер капитала";
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(349, 150);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(141, 23);
            this.buttonAbort.TabIndex = 15;
            this.buttonAbort.Text = "Отмена";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new System.Drawing.Point(202, 150);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(141, 23);
            this.buttonAccept.TabIndex = 14;
            this.buttonAccept.Text = "Принять";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // buttonSMS
            // 
            this.buttonSMS.Location = new System.Drawing.Point(12, 21);
            this.buttonSMS.Name = "buttonSMS";
            this.buttonSMS.Size = new System.Drawing.Size(141, 23);
            this.buttonSMS.TabIndex = 16;
            this.buttonSMS.Text = "SMS";
            this.buttonSMS.UseVisualStyleBackColor = true;
            this.buttonSMS.Click += new System.EventHandler(this.buttonSMS_Click);
            // 
            // buttonMail
            // 
            this.buttonMail.Location = new System.Drawing.Point(12, 64);
            this.buttonMail.Name = "buttonMail";
            this.buttonMail.Size = new System.Drawing.Size(141, 23);
            this.buttonMail.TabIndex = 17;
            this.buttonMail.Text = "MAIL";
            this.buttonMail.UseVisualStyleBackColor = true;
            this.buttonMail.Click += new System.EventHandler(this.buttonMail_Click);
            // 
            // buttonQuik
            // 
            this.buttonQuik.Location = new System.Drawing.Point(12, 150);
            this.buttonQuik.Name = "buttonQuik";
            this.buttonQuik.Size = new System.Drawing.Size(141, 23);
            this.buttonQuik.TabIndex = 19;
            this.buttonQuik.Text = "QuikServer";
            this.buttonQuik.UseVisualStyleBackColor = true;
            this.buttonQuik.Click += new System.EventHandler(this.buttonQuik_Click);
            // 
            // buttonSmart
            // 
            this.buttonSmart.Location = new System.Drawing.Point(12, 107);
            this.buttonSmart.Name = "buttonSmart";
            this.buttonSmart.Size = new System.Drawing.Size(141, 23);
            this.buttonSmart.TabIndex = 18;
            this.buttonSmart.Text = "SmartComServer";
            this.buttonSmart.UseVisualStyleBackColor = true;
            this.buttonSmart.Click += new System.EventHandler(this.buttonSmart_Click);
            // 
            // GeneralSetUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(515, 194);
            this.Controls.Add(this.buttonQuik);
            this.Controls.Add(this.buttonSmart);
            this.Controls.Add(this.buttonMail);
            this.Controls.Add(this.buttonSMS);
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxGenCap);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "GeneralSetUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "GeneralSetUI";
            this.Load += new System.EventHandler(this.GeneralSetUI_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxGenCap;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.Button buttonAccept;
        private System.Windows.Forms.Button buttonSMS;
        private System.Windows.Forms.Button buttonMail;
        private System.Windows.Forms.Button buttonQuik;
        private System.Windows.Forms.Button buttonSmart;
    }
}
