namespace Bot
{
    partial class FilterKliringUI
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
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.EndFirstKliring = new System.Windows.Forms.DateTimePicker();
            this.StartFirstKliring = new System.Windows.Forms.DateTimePicker();
            this.SuspendLayout();
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 36);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(66, 13);
            this.label9.TabIndex = 20;
            this.label9.Text = "Окончания:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 9);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(36, 13);
            this.label8.TabIndex = 19;
            this.label8.Text = "Начла:";
            // 
            // EndFirstKliring
            // 
            this.EndFirstKliring.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.EndFirstKliring.Location = new System.Drawing.Point(88, 32);
            this.EndFirstKliring.Name = "EndFirstKliring";
            this.EndFirstKliring.ShowUpDown = true;
            this.EndFirstKliring.Size = new System.Drawing.Size(71, 20);
            this.EndFirstKliring.TabIndex = 18;
            // 
            // StartFirstKliring
            // 
            this.StartFirstKliring.Checked = false;
            this.StartFirstKliring.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.StartFirstKliring.Location = new System.Drawing.Point(88, 6);
            this.StartFirstKliring.Name = "StartFirstKliring";
            this.StartFirstKliring.ShowCheckBox = true;
            this.StartFirstKliring.ShowUpDown = true;
            this.StartFirstKliring.Size = new System.Drawing.Size(71, 20);
            this.StartFirstKliring.TabIndex = 17;
            this.StartFirstKliring.Value = new System.DateTime(2014, 11, 18, 17, 36, 25, 0);
            // 
            // FilterKliringUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(183, 64);
            this.ControlBox = false;
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.EndFirstKliring);
            this.Controls.Add(this.StartFirstKliring);
            this.Name = "FilterKliringUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FilterKliringUI";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.DateTimePicker EndFirstKliring;
        public System.Windows.Forms.DateTimePicker StartFirstKliring;
    }
}
