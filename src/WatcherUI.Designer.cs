namespace Bot
{
    partial class WatcherUI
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaCandle = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series seriesCandle = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.tabControlBot = new System.Windows.Forms.TabControl();
            this.chartMarket = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonBotAdd = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.buttonBotDelete = new System.Windows.Forms.Button();
            this.buttonMarketSettings = new System.Windows.Forms.Button();
            this.buttonSignalSettings = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.chartMarket)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlBot
            // 
            this.tabControlBot.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControlBot.Location = new System.Drawing.Point(3, 3);
            this.tabControlBot.Name = "tabControlBot";
            this.tabControlBot.SelectedIndex = 0;
            this.tabControlBot.Size = new System.Drawing.Size(1095, 22);
            this.tabControlBot.TabIndex = 0;
            // 
            // chartMarket
            // 
            this.chartMarket.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chartMarket.BackColor = System.Drawing.SystemColors.Control;
            chartAreaCandle.BackColor = System.Drawing.Color.White;
            chartAreaCandle.Name = "ChartAreaCandle";
            this.chartMarket.ChartAreas.Add(chartAreaCandle);
            this.chartMarket.Location = new System.Drawing.Point(3, 28);
            this.chartMarket.Name = "chartMarket";
            seriesCandle.BorderWidth = 2;
            seriesCandle.ChartArea = "ChartAreaCandle";
            seriesCandle.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Candlestick;
            seriesCandle.Color = System.Drawing.Color.Black;
            seriesCandle.Name = "SeriesCandle";
            seriesCandle.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            seriesCandle.YValuesPerPoint = 4;
            this.chartMarket.Series.Add(seriesCandle);
            this.chartMarket.Size = new System.Drawing.Size(1095, 330);
            this.chartMarket.TabIndex = 1;
            this.chartMarket.Text = "chartMarket";
            // 
            // panelButtons
            // 
            this.panelButtons.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.panelButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelButtons.Controls.Add(this.buttonBotAdd);
            this.panelButtons.Controls.Add(this.buttonSettings);
            this.panelButtons.Controls.Add(this.buttonBotDelete);
            this.panelButtons.Controls.Add(this.buttonMarketSettings);
            this.panelButtons.Controls.Add(this.buttonSignalSettings);
            this.panelButtons.Location = new System.Drawing.Point(1104, 3);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(165, 355);
            this.panelButtons.TabIndex = 2;
            // 
            // buttonBotAdd
            // 
            this.buttonBotAdd.Location = new System.Drawing.Point(11, 12);
            this.buttonBotAdd.Name = "buttonBotAdd";
            this.buttonBotAdd.Size = new System.Drawing.Size(141, 23);
            this.buttonBotAdd.TabIndex = 0;
            this.buttonBotAdd.Text = "Добавить";
            this.buttonBotAdd.UseVisualStyleBackColor = true;
            this.buttonBotAdd.Click += new System.EventHandler(this.buttonBotAdd_Click);
            // 
            // buttonSettings
            // 
            this.buttonSettings.Location = new System.Drawing.Point(11, 49);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(141, 23);
            this.buttonSettings.TabIndex = 1;
            this.buttonSettings.Text = "Настройки";
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // buttonBotDelete
            // 
            this.buttonBotDelete.Location = new System.Drawing.Point(11, 86);
            this.buttonBotDelete.Name = "buttonBotDelete";
            this.buttonBotDelete.Size = new System.Drawing.Size(141, 23);
            this.buttonBotDelete.TabIndex = 2;
            this.buttonBotDelete.Text = "Удалить выбранный";
            this.buttonBotDelete.UseVisualStyleBackColor = true;
            this.buttonBotDelete.Click += new System.EventHandler(this.buttonBotDelete_Click);
            // 
            // buttonMarketSettings
            // 
            this.buttonMarketSettings.Location = new System.Drawing.Point(11, 140);
            this.buttonMarketSettings.Name = "buttonMarketSettings";
            this.buttonMarketSettings.Size = new System.Drawing.Size(141, 23);
            this.buttonMarketSettings.TabIndex = 3;
            this.buttonMarketSettings.Text = "Настройки рынка";
            this.buttonMarketSettings.UseVisualStyleBackColor = true;
            this.buttonMarketSettings.Click += new System.EventHandler(this.buttonMarketSettings_Click);
            // 
            // buttonSignalSettings
            // 
            this.buttonSignalSettings.Location = new System.Drawing.Point(11, 177);
            this.buttonSignalSettings.Name = "buttonSignalSettings";
            this.buttonSignalSettings.Size = new System.Drawing.Size(141, 23);
            this.buttonSignalSettings.TabIndex = 4;
            this.buttonSignalSettings.Text = "Настройки сигналов";
            this.buttonSignalSettings.UseVisualStyleBackColor = true;
            this.buttonSignalSettings.Click += new System.EventHandler(this.buttonSignalSettings_Click);
            // 
            // WatcherUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1272, 760);
            this.Controls.Add(this.tabControlBot);
            this.Controls.Add(this.chartMarket);
            this.Controls.Add(this.panelButtons);
            this.Name = "WatcherUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stock Pattern Viewer";
            this.Load += new System.EventHandler(this.WatcherUI_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chartMarket)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControlBot;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartMarket;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonBotAdd;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Button buttonBotDelete;
        private System.Windows.Forms.Button buttonMarketSettings;
        private System.Windows.Forms.Button buttonSignalSettings;
    }
}
