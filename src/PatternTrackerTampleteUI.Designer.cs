namespace Bot
{
    partial class PatternTrackerTampleteUI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatternTrackerTampleteUI));
            this.buttonShowIndikator = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxIndikatorSelect = new System.Windows.Forms.ComboBox();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonShowIndikator
            // 
            this.buttonShowIndikator.Location = new System.Drawing.Point(80, 83);
            this.buttonShowIndikator.Name = "buttonShowIndikator";
            this.buttonShowIndikator.Size = new System.Drawing.Size(134, 23);
            this.buttonShowIndikator.TabIndex = 0;
            this.buttonShowIndikator.Text = "Настроить";
            this.buttonShowIndikator.UseVisualStyleBackColor = true;
            this.buttonShowIndikator.Click += new System.EventHandler(this.buttonShowIndikator_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(77, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Индикатор в текущем слоте";
            // 
            // comboBoxIndikatorSelect
            // 
            this.comboBoxIndikatorSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIndikatorSelect.FormattingEnabled = true;
            this.comboBoxIndikatorSelect.Items.AddRange(new object[] {
            "Отсутствует",
            "Candle",
            "Fractal",
            "Fractal+Candle",
            "Trend",
            "Volume",
            "Volume+Candle",
            "TDW"});
            this.comboBoxIndikatorSelect.Location = new System.Drawing.Point(80, 28);
            this.comboBoxIndikatorSelect.Name = "comboBoxIndikatorSelect";
            this.comboBoxIndikatorSelect.Size = new System.Drawing.Size(134, 21);
            this.comboBoxIndikatorSelect.TabIndex = 3;
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new System.Drawing.Point(80, 54);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(134, 23);
            this.buttonAccept.TabIndex = 4;
            this.buttonAccept.Text = "Применить";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Visible = false;
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // PatternTrackerTampleteUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 118);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.comboBoxIndikatorSelect);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonShowIndikator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PatternTrackerTampleteUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки слота";
            this.Load += new System.EventHandler(this.PatternTrackerTampleteUI_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonShowIndikator;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxIndikatorSelect;
        private System.Windows.Forms.Button buttonAccept;


    }
}
