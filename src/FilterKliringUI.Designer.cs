namespace Bot
{
    partial class FilterKliringUI
    {
        /// <summary>
        /// Обязательная переменная конструктора.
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
            this.dateTimePickerEnd1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEnd2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEnd3 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEnd4 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerStart4 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerStart3 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerStart2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerStart1 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEnd5 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerStart5 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dateTimePickerEnd1
            // 
            this.dateTimePickerEnd1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerEnd1.Location = new System.Drawing.Point(268, 53);
            this.dateTimePickerEnd1.Name = "dateTimePickerEnd1";
            this.dateTimePickerEnd1.ShowUpDown = true;
            this.dateTimePickerEnd1.Size = new System.Drawing.Size(187, 20);
            this.dateTimePickerEnd1.TabIndex = 60;
            // 
            // dateTimePickerEnd2
            // 
            this.dateTimePickerEnd2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerEnd2.Location = new System.Drawing.Point(268, 79);
            this.dateTimePickerEnd2.Name = "dateTimePickerEnd2";
            this.dateTimePickerEnd2.ShowUpDown = true;
            this.dateTimePickerEnd2.Size = new System.Drawing.Size(187, 20);
            this.dateTimePickerEnd2.TabIndex = 59;
            // 
            // dateTimePickerEnd3
            // 
            this.dateTimePickerEnd3.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerEnd3.Location = new System.Drawing.Point(270, 105);
            this.dateTimePickerEnd3.Name = "dateTimePickerEnd3";
            this.dateTimePickerEnd3.ShowUpDown = true;
            this.dateTimePickerEnd3.Size = new System.Drawing.Size(187, 20);
            this.dateTimePickerEnd3.TabIndex = 58;
            // 
            // dateTimePickerEnd4
            // 
            this.dateTimePickerEnd4.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerEnd4.Location = new System.Drawing.Point(268, 131);
            this.dateTimePickerEnd4.Name = "dateTimePickerEnd4";
            this.dateTimePickerEnd4.ShowUpDown = true;
            this.dateTimePickerEnd4.Size = new System.Drawing.Size(188, 20);
            this.dateTimePickerEnd4.TabIndex = 57;
            // 
            // dateTimePickerStart4
            // 
            this.dateTimePickerStart4.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerStart4.Location = new System.Drawing.Point(48, 131);
            this.dateTimePickerStart4.Name = "dateTimePickerStart4";
            this.dateTimePickerStart4.ShowCheckBox = true;
            this.dateTimePickerStart4.ShowUpDown = true;
            this.dateTimePickerStart4.Size = new System.Drawing.Size(203, 20);
            this.dateTimePickerStart4.TabIndex = 56;
            // 
            // dateTimePickerStart3
            // 
            this.dateTimePickerStart3.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerStart3.Location = new System.Drawing.Point(48, 105);
            this.dateTimePickerStart3.Name = "dateTimePickerStart3";
            this.dateTimePickerStart3.ShowCheckBox = true;
            this.dateTimePickerStart3.ShowUpDown = true;
            this.dateTimePickerStart3.Size = new System.Drawing.Size(203, 20);
            this.dateTimePickerStart3.TabIndex = 55;
            // 
            // dateTimePickerStart2
            // 
            this.dateTimePickerStart2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerStart2.Location = new System.Drawing.Point(48, 79);
            this.dateTimePickerStart2.Name = "dateTimePickerStart2";
            this.dateTimePickerStart2.ShowCheckBox = true;
            this.dateTimePickerStart2.ShowUpDown = true;
            this.dateTimePickerStart2.Size = new System.Drawing.Size(203, 20);
            this.dateTimePickerStart2.TabIndex = 54;
            // 
            // dateTimePickerStart1
            // 
            this.dateTimePickerStart1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerStart1.Location = new System.Drawing.Point(48, 53);
            this.dateTimePickerStart1.Name = "dateTimePickerStart1";
            this.dateTimePickerStart1.ShowCheckBox = true;
            this.dateTimePickerStart1.ShowUpDown = true;
            this.dateTimePickerStart1.Size = new System.Drawing.Size(203, 20);
            this.dateTimePickerStart1.TabIndex = 53;
            // 
            // dateTimePickerEnd5
            // 
            this.dateTimePickerEnd5.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerEnd5.Location = new System.Drawing.Point(270, 157);
            this.dateTimePickerEnd5.Name = "dateTimePickerEnd5";
            this.dateTimePickerEnd5.ShowUpDown = true;
            this.dateTimePickerEnd5.Size = new System.Drawing.Size(187, 20);
            this.dateTimePickerEnd5.TabIndex = 64;
            // 
            // dateTimePickerStart5
            // 
            this.dateTimePickerStart5.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerStart5.Location = new System.Drawing.Point(48, 157);
            this.dateTimePickerStart5.Name = "dateTimePickerStart5";
            this.dateTimePickerStart5.ShowCheckBox = true;
            this.dateTimePickerStart5.ShowUpDown = true;
            this.dateTimePickerStart5.Size = new System.Drawing.Size(203, 20);
            this.dateTimePickerStart5.TabIndex = 61;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(57, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(249, 13);
            this.label1.TabIndex = 65;
            this.label1.Text = "Время, в которое сделки открываться не будут";
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(359, 184);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(141, 23);
            this.buttonClose.TabIndex = 68;
            this.buttonClose.Text = "Отмена";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(202, 184);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(141, 23);
            this.buttonSave.TabIndex = 66;
            this.buttonSave.Text = "Сохранить";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // FilterKliringUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(516, 219);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerEnd5);
            this.Controls.Add(this.dateTimePickerStart5);
            this.Controls.Add(this.dateTimePickerEnd1);
            this.Controls.Add(this.dateTimePickerEnd2);
            this.Controls.Add(this.dateTimePickerEnd3);
            this.Controls.Add(this.dateTimePickerEnd4);
            this.Controls.Add(this.dateTimePickerStart4);
            this.Controls.Add(this.dateTimePickerStart3);
            this.Controls.Add(this.dateTimePickerStart2);
            this.Controls.Add(this.dateTimePickerStart1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FilterKliringUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FilterKliringUI";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dateTimePickerEnd1;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd2;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd3;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd4;
        private System.Windows.Forms.DateTimePicker dateTimePickerStart4;
        private System.Windows.Forms.DateTimePicker dateTimePickerStart3;
        private System.Windows.Forms.DateTimePicker dateTimePickerStart2;
        private System.Windows.Forms.DateTimePicker dateTimePickerStart1;
        private System.Windows.Forms.DateTimePicker dateTimePickerEnd5;
        private System.Windows.Forms.DateTimePicker dateTimePickerStart5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonSave;
    }
}
