namespace Bot
{
    partial class WatcherBotSettingsUI
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WatcherBotSettingsUI));
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.comboBoxDataSource = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.panelTxtSet = new System.Windows.Forms.Panel();
            this.buttonPathtoFile = new System.Windows.Forms.Button();
            this.textBoxPathToCogFile = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.panelQuik = new System.Windows.Forms.Panel();
            this.buttonTableScript = new System.Windows.Forms.Button();
            this.textBoxQuikCodePaper = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.buttonQuikGenSet = new System.Windows.Forms.Button();
            this.comboBoxQuikPrecise = new System.Windows.Forms.ComboBox();
            this.textBoxQuikNameClass = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.comboBoxQuikTime = new System.Windows.Forms.ComboBox();
            this.panelSmartCom = new System.Windows.Forms.Panel();
            this.buttonReloadSimbol = new System.Windows.Forms.Button();
            this.comboBoxSimbol = new System.Windows.Forms.ComboBox();
            this.comboBoxTimeFrame = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.buttonSmartComSettings = new System.Windows.Forms.Button();
            this.panelTxtSet.SuspendLayout();
            this.panelQuik.SuspendLayout();
            this.panelSmartCom.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(103, 12);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(207, 20);
            this.textBoxName.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(31, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Имя";
            // 
            // buttonAbort
            // 
            this.buttonAbort.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonAbort.Location = new System.Drawing.Point(227, 324);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(141, 23);
            this.buttonAbort.TabIndex = 7;
            this.buttonAbort.Text = "Отмена";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonSave.Location = new System.Drawing.Point(71, 324);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(141, 23);
            this.buttonSave.TabIndex = 8;
            this.buttonSave.Text = "Сохранить";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // comboBoxDataSource
            // 
            this.comboBoxDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataSource.FormattingEnabled = true;
            this.comboBoxDataSource.Items.AddRange(new object[] {
            "txt"});
            this.comboBoxDataSource.Location = new System.Drawing.Point(103, 49);
            this.comboBoxDataSource.Name = "comboBoxDataSource";
            this.comboBoxDataSource.Size = new System.Drawing.Size(207, 21);
            this.comboBoxDataSource.TabIndex = 18;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(31, 52);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(66, 13);
            this.label22.TabIndex = 19;
            this.label22.Text = "Платформа";
            // 
            // panelTxtSet
            // 
            this.panelTxtSet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTxtSet.Controls.Add(this.buttonPathtoFile);
            this.panelTxtSet.Controls.Add(this.textBoxPathToCogFile);
            this.panelTxtSet.Controls.Add(this.label24);
            this.panelTxtSet.Location = new System.Drawing.Point(12, 86);
            this.panelTxtSet.Name = "panelTxtSet";
            this.panelTxtSet.Size = new System.Drawing.Size(416, 194);
            this.panelTxtSet.TabIndex = 26;
            // 
            // buttonPathtoFile
            // 
            this.buttonPathtoFile.Location = new System.Drawing.Point(216, 29);
            this.buttonPathtoFile.Name = "buttonPathtoFile";
            this.buttonPathtoFile.Size = new System.Drawing.Size(141, 21);
            this.buttonPathtoFile.TabIndex = 22;
            this.buttonPathtoFile.Text = "Указать";
            this.buttonPathtoFile.UseVisualStyleBackColor = true;
            this.buttonPathtoFile.Click += new System.EventHandler(this.buttonPathtoFile_Click);
            // 
            // textBoxPathToCogFile
            // 
            this.textBoxPathToCogFile.Location = new System.Drawing.Point(3, 64);
            this.textBoxPathToCogFile.Name = "textBoxPathToCogFile";
            this.textBoxPathToCogFile.ReadOnly = true;
            this.textBoxPathToCogFile.Size = new System.Drawing.Size(408, 20);
            this.textBoxPathToCogFile.TabIndex = 20;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(107, 33);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(74, 13);
            this.label24.TabIndex = 21;
            this.label24.Text = "Путь к файлу";
            // 
            // panelQuik
            // 
            this.panelQuik.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelQuik.Controls.Add(this.buttonTableScript);
            this.panelQuik.Controls.Add(this.textBoxQuikCodePaper);
            this.panelQuik.Controls.Add(this.label42);
            this.panelQuik.Controls.Add(this.buttonQuikGenSet);
            this.panelQuik.Controls.Add(this.comboBoxQuikPrecise);
            this.panelQuik.Controls.Add(this.textBoxQuikNameClass);
            this.panelQuik.Controls.Add(this.label46);
            this.panelQuik.Controls.Add(this.label44);
            this.panelQuik.Controls.Add(this.label45);
            this.panelQuik.Controls.Add(this.comboBoxQuikTime);
            this.panelQuik.Location = new System.Drawing.Point(12, 86);
            this.panelQuik.Name = "panelQuik";
            this.panelQuik.Size = new System.Drawing.Size(416, 194);
            this.panelQuik.TabIndex = 28;
            this.panelQuik.Visible = false;
            // 
            // buttonTableScript
            // 
            this.buttonTableScript.Location = new System.Drawing.Point(3, 166);
            this.buttonTableScript.Name = "buttonTableScript";
            this.buttonTableScript.Size = new System.Drawing.Size(203, 23);
            this.buttonTableScript.TabIndex = 38;
            this.buttonTableScript.Text = "Сгенерировать скрипт таблицы";
            this.buttonTableScript.UseVisualStyleBackColor = true;
            this.buttonTableScript.Click += new System.EventHandler(this.buttonTableScript_Click);
            // 
            // textBoxQuikCodePaper
            // 
            this.textBoxQuikCodePaper.Location = new System.Drawing.Point(3, 24);
            this.textBoxQuikCodePaper.Name = "textBoxQuikCodePaper";
            this.textBoxQuikCodePaper.Size = new System.Drawing.Size(136, 20);
            this.textBoxQuikCodePaper.TabIndex = 37;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(150, 26);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(65, 13);
            this.label42.TabIndex = 2;
            this.label42.Text = "Код бумаги";
            // 
            // buttonQuikGenSet
            // 
            this.buttonQuikGenSet.Location = new System.Drawing.Point(225, 166);
            this.buttonQuikGenSet.Name = "buttonQuikGenSet";
            this.buttonQuikGenSet.Size = new System.Drawing.Size(186, 23);
            this.buttonQuikGenSet.TabIndex = 0;
            this.buttonQuikGenSet.Text = "Настройки сервера Quik";
            this.buttonQuikGenSet.UseVisualStyleBackColor = true;
            this.buttonQuikGenSet.Click += new System.EventHandler(this.buttonQuikGenSet_Click);
            // 
            // comboBoxQuikPrecise
            // 
            this.comboBoxQuikPrecise.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxQuikPrecise.FormattingEnabled = true;
            this.comboBoxQuikPrecise.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.comboBoxQuikPrecise.Location = new System.Drawing.Point(3, 135);
            this.comboBoxQuikPrecise.Name = "comboBoxQuikPrecise";
            this.comboBoxQuikPrecise.Size = new System.Drawing.Size(203, 21);
            this.comboBoxQuikPrecise.TabIndex = 34;
            // 
            // textBoxQuikNameClass
            // 
            this.textBoxQuikNameClass.Location = new System.Drawing.Point(3, 64);
            this.textBoxQuikNameClass.Name = "textBoxQuikNameClass";
            this.textBoxQuikNameClass.Size = new System.Drawing.Size(136, 20);
            this.textBoxQuikNameClass.TabIndex = 29;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(222, 113);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(68, 13);
            this.label46.TabIndex = 28;
            this.label46.Text = "Таймфрейм";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(222, 138);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(121, 13);
            this.label44.TabIndex = 33;
            this.label44.Text = "Знаков после запятой";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(150, 67);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(65, 13);
            this.label45.TabIndex = 30;
            this.label45.Text = "Код класса";
            // 
            // comboBoxQuikTime
            // 
            this.comboBoxQuikTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxQuikTime.FormattingEnabled = true;
            this.comboBoxQuikTime.Items.AddRange(new object[] {
            "1",
            "5",
            "10",
            "15",
            "20",
            "30",
            "60"});
            this.comboBoxQuikTime.Location = new System.Drawing.Point(3, 108);
            this.comboBoxQuikTime.Name = "comboBoxQuikTime";
            this.comboBoxQuikTime.Size = new System.Drawing.Size(203, 21);
            this.comboBoxQuikTime.TabIndex = 32;
            // 
            // panelSmartCom
            // 
            this.panelSmartCom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSmartCom.Controls.Add(this.buttonReloadSimbol);
            this.panelSmartCom.Controls.Add(this.comboBoxSimbol);
            this.panelSmartCom.Controls.Add(this.comboBoxTimeFrame);
            this.panelSmartCom.Controls.Add(this.label35);
            this.panelSmartCom.Controls.Add(this.label34);
            this.panelSmartCom.Controls.Add(this.buttonSmartComSettings);
            this.panelSmartCom.Location = new System.Drawing.Point(12, 86);
            this.panelSmartCom.Name = "panelSmartCom";
            this.panelSmartCom.Size = new System.Drawing.Size(416, 194);
            this.panelSmartCom.TabIndex = 29;
            // 
            // buttonReloadSimbol
            // 
            this.buttonReloadSimbol.Location = new System.Drawing.Point(298, 42);
            this.buttonReloadSimbol.Name = "buttonReloadSimbol";
            this.buttonReloadSimbol.Size = new System.Drawing.Size(113, 23);
            this.buttonReloadSimbol.TabIndex = 24;
            this.buttonReloadSimbol.Text = "<<< Обновить список";
            this.buttonReloadSimbol.UseVisualStyleBackColor = true;
            this.buttonReloadSimbol.Click += new System.EventHandler(this.buttonReloadSimbol_Click);
            // 
            // comboBoxSimbol
            // 
            this.comboBoxSimbol.FormattingEnabled = true;
            this.comboBoxSimbol.Location = new System.Drawing.Point(3, 26);
            this.comboBoxSimbol.Name = "comboBoxSimbol";
            this.comboBoxSimbol.Size = new System.Drawing.Size(203, 21);
            this.comboBoxSimbol.TabIndex = 23;
            // 
            // comboBoxTimeFrame
            // 
            this.comboBoxTimeFrame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeFrame.FormattingEnabled = true;
            this.comboBoxTimeFrame.Items.AddRange(new object[] {
            "StBarInterval_1Min",
            "StBarInterval_5Min",
            "StBarInterval_10Min",
            "StBarInterval_15Min",
            "StBarInterval_30Min",
            "StBarInterval_60Min",
            "StBarInterval_2Hour",
            "StBarInterval_4Hour",
            "StBarInterval_Day",
            "StBarInterval_Week",
            "StBarInterval_Month",
            "StBarInterval_Quarter",
            "StBarInterval_Year"});
            this.comboBoxTimeFrame.Location = new System.Drawing.Point(3, 50);
            this.comboBoxTimeFrame.Name = "comboBoxTimeFrame";
            this.comboBoxTimeFrame.Size = new System.Drawing.Size(203, 21);
            this.comboBoxTimeFrame.TabIndex = 18;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(220, 58);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(68, 13);
            this.label35.TabIndex = 19;
            this.label35.Text = "Таймфрэйм";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(222, 32);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(68, 13);
            this.label34.TabIndex = 2;
            this.label34.Text = "Инструмент";
            // 
            // buttonSmartComSettings
            // 
            this.buttonSmartComSettings.Location = new System.Drawing.Point(199, 166);
            this.buttonSmartComSettings.Name = "buttonSmartComSettings";
            this.buttonSmartComSettings.Size = new System.Drawing.Size(212, 23);
            this.buttonSmartComSettings.TabIndex = 0;
            this.buttonSmartComSettings.Text = "Настройки сервера SmartCom";
            this.buttonSmartComSettings.UseVisualStyleBackColor = true;
            this.buttonSmartComSettings.Click += new System.EventHandler(this.buttonSmartComSettings_Click);
            // 
            // WatcherBotSettingsUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(437, 359);
            this.Controls.Add(this.comboBoxDataSource);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.panelTxtSet);
            this.Controls.Add(this.panelSmartCom);
            this.Controls.Add(this.panelQuik);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "WatcherBotSettingsUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки робота";
            this.Load += new System.EventHandler(this.WatcherBotSettingsUI_Load);
            this.panelTxtSet.ResumeLayout(false);
            this.panelTxtSet.PerformLayout();
            this.panelQuik.ResumeLayout(false);
            this.panelQuik.PerformLayout();
            this.panelSmartCom.ResumeLayout(false);
            this.panelSmartCom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.ComboBox comboBoxDataSource;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel panelTxtSet;
        private System.Windows.Forms.Button buttonPathtoFile;
        private System.Windows.Forms.TextBox textBoxPathToCogFile;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Panel panelQuik;
        private System.Windows.Forms.Button buttonTableScript;
        private System.Windows.Forms.TextBox textBoxQuikCodePaper;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Button buttonQuikGenSet;
        private System.Windows.Forms.ComboBox comboBoxQuikPrecise;
        private System.Windows.Forms.TextBox textBoxQuikNameClass;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.ComboBox comboBoxQuikTime;
        private System.Windows.Forms.Panel panelSmartCom;
        private System.Windows.Forms.Button buttonReloadSimbol;
        private System.Windows.Forms.ComboBox comboBoxSimbol;
        private System.Windows.Forms.ComboBox comboBoxTimeFrame;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Button buttonSmartComSettings;
    }
}
