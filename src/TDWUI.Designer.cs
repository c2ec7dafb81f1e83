namespace Bot
{
    public partial class TDWUI
    {
        private System.Windows.Forms.Panel panelSettings;
        private System.Windows.Forms.ComboBox comboBoxClose;
        private System.Windows.Forms.Button buttonSendHistory;
        private System.Windows.Forms.Button buttonColor;
        private System.Windows.Forms.Button buttonFilterKliring;
        private System.Windows.Forms.TextBox textBoxPath;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonReLoad;
        private System.Windows.Forms.Button buttonEquity;
        private System.Windows.Forms.Button buttonAutoParse;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Panel panelFindPattern;
        private System.Windows.Forms.Button buttonTuPattern;
        private System.Windows.Forms.NumericUpDown numericUpDownNumberPattern;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart4Candle;
        private System.Windows.Forms.TextBox textBoxReport;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
        private System.Windows.Forms.Panel panelAutoTracker;
        private System.Windows.Forms.Panel panelTrackerSettings;
        private System.Windows.Forms.ComboBox comboBoxLS;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox comboBoxDeal;
        private System.Windows.Forms.ComboBox comboBoxLMO;
        private System.Windows.Forms.ComboBox comboBoxProfit;
        private System.Windows.Forms.Label labelProfit;
        private System.Windows.Forms.Label labelMO;
        private System.Windows.Forms.Button buttonPlusOne;
        private System.Windows.Forms.Button buttonStartAutoMiner;
        private System.Windows.Forms.CheckBox checkBoxDay;
        private System.Windows.Forms.CheckBox checkBoxMinute;
        private System.Windows.Forms.CheckBox checkBoxHour;

        private void TDWUI_Load(object sender, System.EventArgs e)
        {
            comboBoxClose.Text = Tracker.timeOut.ToString();
            checkBoxDay.Checked = Tracker.WatchDay;
            checkBoxHour.Checked = Tracker.WatchHour;
            checkBoxMinute.Checked = Tracker.WatchMinute;
            textBoxPath.Text = Tracker.pathToHistory;
        }
        /// <summary>
        /// Необходимая переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Отменить любые используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора; не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TDWUI));
            this.panelSettings = new System.Windows.Forms.Panel();
            this.comboBoxClose = new System.Windows.Forms.ComboBox();
            this.buttonSendHistory = new System.Windows.Forms.Button();
            this.buttonColor = new System.Windows.Forms.Button();
            this.buttonFilterKliring = new System.Windows.Forms.Button();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonReLoad = new System.Windows.Forms.Button();
            this.buttonEquity = new System.Windows.Forms.Button();
            this.buttonAutoParse = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.panelFindPattern = new System.Windows.Forms.Panel();
            this.buttonTuPattern = new System.Windows.Forms.Button();
            this.numericUpDownNumberPattern = new System.Windows.Forms.NumericUpDown();
            this.chart4Candle = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.textBoxReport = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.panelAutoTracker = new System.Windows.Forms.Panel();
            this.panelTrackerSettings = new System.Windows.Forms.Panel();
            this.comboBoxLS = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.comboBoxDeal = new System.Windows.Forms.ComboBox();
            this.comboBoxLMO = new System.Windows.Forms.ComboBox();
            this.comboBoxProfit = new System.Windows.Forms.ComboBox();
            this.labelProfit = new System.Windows.Forms.Label();
            this.labelMO = new System.Windows.Forms.Label();
            this.buttonPlusOne = new System.Windows.Forms.Button();
            this.buttonStartAutoMiner = new System.Windows.Forms.Button();
            this.checkBoxDay = new System.Windows.Forms.CheckBox();
            this.checkBoxHour = new System.Windows.Forms.CheckBox();
            this.checkBoxMinute = new System.Windows.Forms.CheckBox();
            this.panelSettings.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelFindPattern.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberPattern)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart4Candle)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.panelAutoTracker.SuspendLayout();
            this.panelTrackerSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSettings
            // 
            this.panelSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSettings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSettings.Controls.Add(this.checkBoxMinute);
            this.panelSettings.Controls.Add(this.checkBoxHour);
            this.panelSettings.Controls.Add(this.checkBoxDay);
            this.panelSettings.Controls.Add(this.comboBoxClose);
            this.panelSettings.Controls.Add(this.buttonSendHistory);
            this.panelSettings.Controls.Add(this.buttonColor);
            this.panelSettings.Controls.Add(this.buttonFilterKliring);
            this.panelSettings.Controls.Add(this.textBoxPath);
            this.panelSettings.Controls.Add(this.label4);
            this.panelSettings.Location = new System.Drawing.Point(705, 420);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new System.Drawing.Size(511, 175);
            this.panelSettings.TabIndex = 106;
            // 
            // comboBoxClose
            // 
            this.comboBoxClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxClose.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxClose.FormattingEnabled = true;
            this.comboBoxClose.Items.AddRange(new object[] {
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
            this.comboBoxClose.Location = new System.Drawing.Point(17, 92);
            this.comboBoxClose.Name = "comboBoxClose";
            this.comboBoxClose.Size = new System.Drawing.Size(121, 21);
            this.comboBoxClose.TabIndex = 30;
            // 
            // buttonSendHistory
            // 
            this.buttonSendHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSendHistory.Location = new System.Drawing.Point(377, 148);
            this.buttonSendHistory.Name = "buttonSendHistory";
            this.buttonSendHistory.Size = new System.Drawing.Size(121, 23);
            this.buttonSendHistory.TabIndex = 24;
            this.buttonSendHistory.Text = "Указать";
            this.buttonSendHistory.UseVisualStyleBackColor = true;
            this.buttonSendHistory.Click += new System.EventHandler(this.buttonSendHistory_Click_1);
            // 
            // buttonColor
            // 
            this.buttonColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonColor.Location = new System.Drawing.Point(17, 47);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(121, 23);
            this.buttonColor.TabIndex = 39;
            this.buttonColor.Text = "Цвет";
            this.buttonColor.UseVisualStyleBackColor = true;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonFilterKliring
            // 
            this.buttonFilterKliring.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFilterKliring.Location = new System.Drawing.Point(17, 3);
            this.buttonFilterKliring.Name = "buttonFilterKliring";
            this.buttonFilterKliring.Size = new System.Drawing.Size(121, 23);
            this.buttonFilterKliring.TabIndex = 38;
            this.buttonFilterKliring.Text = "Перерывы";
            this.buttonFilterKliring.UseVisualStyleBackColor = true;
            this.buttonFilterKliring.Click += new System.EventHandler(this.buttonFilterKliring_Click);
            // 
            // textBoxPath
            // 
            this.textBoxPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPath.Location = new System.Drawing.Point(17, 148);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.ReadOnly = true;
            this.textBoxPath.Size = new System.Drawing.Size(329, 20);
            this.textBoxPath.TabIndex = 25;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 76);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 31;
            this.label4.Text = "Выход через";
            // 
            // panelButtons
            // 
            this.panelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelButtons.Controls.Add(this.buttonReLoad);
            this.panelButtons.Controls.Add(this.buttonEquity);
            this.panelButtons.Controls.Add(this.buttonAutoParse);
            this.panelButtons.Controls.Add(this.buttonSettings);
            this.panelButtons.Location = new System.Drawing.Point(705, 386);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(511, 28);
            this.panelButtons.TabIndex = 105;
            // 
            // buttonReLoad
            // 
            this.buttonReLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonReLoad.Location = new System.Drawing.Point(5, 4);
            this.buttonReLoad.Name = "buttonReLoad";
            this.buttonReLoad.Size = new System.Drawing.Size(121, 21);
            this.buttonReLoad.TabIndex = 76;
            this.buttonReLoad.Text = "Reload";
            this.buttonReLoad.UseVisualStyleBackColor = true;
            this.buttonReLoad.Click += new System.EventHandler(this.buttonReLoad_Click);
            // 
            // buttonEquity
            // 
            this.buttonEquity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEquity.Location = new System.Drawing.Point(132, 3);
            this.buttonEquity.Name = "buttonEquity";
            this.buttonEquity.Size = new System.Drawing.Size(121, 23);
            this.buttonEquity.TabIndex = 90;
            this.buttonEquity.Text = "Increment Chart";
            this.buttonEquity.UseVisualStyleBackColor = true;
            this.buttonEquity.Click += new System.EventHandler(this.buttonEquity_Click);
            // 
            // buttonAutoParse
            // 
            this.buttonAutoParse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAutoParse.Location = new System.Drawing.Point(259, 4);
            this.buttonAutoParse.Name = "buttonAutoParse";
            this.buttonAutoParse.Size = new System.Drawing.Size(121, 22);
            this.buttonAutoParse.TabIndex = 95;
            this.buttonAutoParse.Text = "Mining";
            this.buttonAutoParse.UseVisualStyleBackColor = true;
            this.buttonAutoParse.Click += new System.EventHandler(this.buttonAutoParse_Click_1);
            // 
            // buttonSettings
            // 
            this.buttonSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSettings.Location = new System.Drawing.Point(386, 4);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(121, 22);
            this.buttonSettings.TabIndex = 96;
            this.buttonSettings.Text = "Settings";
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click_1);
            // 
            // panelFindPattern
            // 
            this.panelFindPattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFindPattern.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelFindPattern.Controls.Add(this.buttonTuPattern);
            this.panelFindPattern.Controls.Add(this.numericUpDownNumberPattern);
            this.panelFindPattern.Controls.Add(this.chart4Candle);
            this.panelFindPattern.Controls.Add(this.textBoxReport);
            this.panelFindPattern.Location = new System.Drawing.Point(686, 8);
            this.panelFindPattern.Name = "panelFindPattern";
            this.panelFindPattern.Size = new System.Drawing.Size(541, 372);
            this.panelFindPattern.TabIndex = 104;
            // 
            // buttonTuPattern
            // 
            this.buttonTuPattern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTuPattern.Location = new System.Drawing.Point(327, 326);
            this.buttonTuPattern.Name = "buttonTuPattern";
            this.buttonTuPattern.Size = new System.Drawing.Size(33, 20);
            this.buttonTuPattern.TabIndex = 37;
            this.buttonTuPattern.Text = ">>";
            this.buttonTuPattern.UseVisualStyleBackColor = true;
            this.buttonTuPattern.Click += new System.EventHandler(this.buttonTuPattern_Click_1);
            // 
            // numericUpDownNumberPattern
            // 
            this.numericUpDownNumberPattern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownNumberPattern.Location = new System.Drawing.Point(365, 326);
            this.numericUpDownNumberPattern.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownNumberPattern.Name = "numericUpDownNumberPattern";
            this.numericUpDownNumberPattern.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownNumberPattern.TabIndex = 36;
            this.numericUpDownNumberPattern.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownNumberPattern.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // chart4Candle
            // 
            this.chart4Candle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chart4Candle.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.Name = "ChartArea1";
            this.chart4Candle.ChartAreas.Add(chartArea1);
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chart4Candle.Legends.Add(legend1);
            this.chart4Candle.Location = new System.Drawing.Point(3, 9);
            this.chart4Candle.Name = "chart4Candle";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Candlestick;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.YValuesPerPoint = 4;
            this.chart4Candle.Series.Add(series1);
            this.chart4Candle.Size = new System.Drawing.Size(247, 346);
            this.chart4Candle.TabIndex = 5;
            this.chart4Candle.Text = "chart3";
            // 
            // textBoxReport
            // 
            this.textBoxReport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxReport.Location = new System.Drawing.Point(256, 9);
            this.textBoxReport.Multiline = true;
            this.textBoxReport.Name = "textBoxReport";
            this.textBoxReport.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxReport.Size = new System.Drawing.Size(282, 288);
            this.textBoxReport.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.chart);
            this.panel1.Location = new System.Drawing.Point(7, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(686, 587);
            this.panel1.TabIndex = 103;
            // 
            // chart
            // 
            this.chart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chart.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea2.AlignWithChartArea = "ChartAreaCandle";
            chartArea2.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea2.CursorY.AutoScroll = false;
            chartArea2.Name = "ChartAreaCandle";
            chartArea2.Position.Auto = false;
            chartArea2.Position.Height = 97F;
            chartArea2.Position.Width = 94F;
            chartArea2.Position.X = 3F;
            chartArea2.Position.Y = 3F;
            this.chart.ChartAreas.Add(chartArea2);
            this.chart.Cursor = System.Windows.Forms.Cursors.Cross;
            legend2.Enabled = false;
            legend2.Name = "Legend1";
            this.chart.Legends.Add(legend2);
            this.chart.Location = new System.Drawing.Point(3, 0);
            this.chart.Name = "chart";
            series2.BorderWidth = 2;
            series2.ChartArea = "ChartAreaCandle";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Candlestick;
            series2.Color = System.Drawing.Color.Black;
            series2.EmptyPointStyle.BorderWidth = 3;
            series2.EmptyPointStyle.Color = System.Drawing.Color.Black;
            series2.Legend = "Legend1";
            series2.Name = "SeriesCandle";
            series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series2.YValuesPerPoint = 4;
            this.chart.Series.Add(series2);
            this.chart.Size = new System.Drawing.Size(680, 584);
            this.chart.TabIndex = 2;
            this.chart.Text = "chartMarket";
            // 
            // panelAutoTracker
            // 
            this.panelAutoTracker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAutoTracker.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelAutoTracker.Controls.Add(this.panelTrackerSettings);
            this.panelAutoTracker.Controls.Add(this.buttonPlusOne);
            this.panelAutoTracker.Controls.Add(this.buttonStartAutoMiner);
            this.panelAutoTracker.Location = new System.Drawing.Point(705, 418);
            this.panelAutoTracker.Name = "panelAutoTracker";
            this.panelAutoTracker.Size = new System.Drawing.Size(511, 175);
            this.panelAutoTracker.TabIndex = 107;
            this.panelAutoTracker.Visible = false;
            // 
            // panelTrackerSettings
            // 
            this.panelTrackerSettings.Controls.Add(this.comboBoxLS);
            this.panelTrackerSettings.Controls.Add(this.label14);
            this.panelTrackerSettings.Controls.Add(this.comboBoxDeal);
            this.panelTrackerSettings.Controls.Add(this.comboBoxLMO);
            this.panelTrackerSettings.Controls.Add(this.comboBoxProfit);
            this.panelTrackerSettings.Controls.Add(this.labelProfit);
            this.panelTrackerSettings.Controls.Add(this.labelMO);
            this.panelTrackerSettings.Location = new System.Drawing.Point(14, 11);
            this.panelTrackerSettings.Name = "panelTrackerSettings";
            this.panelTrackerSettings.Size = new System.Drawing.Size(241, 151);
            this.panelTrackerSettings.TabIndex = 110;
            // 
            // comboBoxLS
            // 
            this.comboBoxLS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLS.FormattingEnabled = true;
            this.comboBoxLS.Items.AddRange(new object[] {
            "Long",
            "Short"});
            this.comboBoxLS.Location = new System.Drawing.Point(103, 22);
            this.comboBoxLS.Name = "comboBoxLS";
            this.comboBoxLS.Size = new System.Drawing.Size(121, 21);
            this.comboBoxLS.TabIndex = 106;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(13, 52);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 13);
            this.label14.TabIndex = 103;
            this.label14.Text = "Deal      > ";
            // 
            // comboBoxDeal
            // 
            this.comboBoxDeal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeal.FormattingEnabled = true;
            this.comboBoxDeal.Items.AddRange(new object[] {
            "0",
            "10",
            "100",
            "500",
            "1000",
            "1500",
            "2000",
            "2500",
            "3000",
            "3500",
            "4000",
            "4500",
            "5000"});
            this.comboBoxDeal.Location = new System.Drawing.Point(103, 49);
            this.comboBoxDeal.Name = "comboBoxDeal";
            this.comboBoxDeal.Size = new System.Drawing.Size(121, 21);
            this.comboBoxDeal.TabIndex = 102;
            // 
            // comboBoxLMO
            // 
            this.comboBoxLMO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLMO.FormattingEnabled = true;
            this.comboBoxLMO.Items.AddRange(new object[] {
            "0,007",
            "0,008",
            "0,009",
            "0,01",
            "0,02",
            "0,03",
            "0,04",
            "0,05",
            "0,06",
            "0,07",
            "0,08",
            "0,09",
            "0,1",
            "0,2",
            "0,3",
            "0,4",
            "0,5",
            "0,6",
            "0,7",
            "0,8",
            "0,9"});
            this.comboBoxLMO.Location = new System.Drawing.Point(103, 76);
            this.comboBoxLMO.Name = "comboBoxLMO";
            this.comboBoxLMO.Size = new System.Drawing.Size(121, 21);
            this.comboBoxLMO.TabIndex = 100;
            // 
            // comboBoxProfit
            // 
            this.comboBoxProfit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxProfit.FormattingEnabled = true;
            this.comboBoxProfit.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "12",
            "14",
            "16",
            "18",
            "20",
            "23",
            "26",
            "30",
            "35",
            "40",
            "45",
            "50",
            "55",
            "60",
            "65",
            "70",
            "75",
            "80",
            "85",
            "90",
            "95",
            "100",
            "110",
            "120",
            "130",
            "140",
            "150",
            "160",
            "170",
            "180",
            "190",
            "200"});
            this.comboBoxProfit.Location = new System.Drawing.Point(103, 103);
            this.comboBoxProfit.Name = "comboBoxProfit";
            this.comboBoxProfit.Size = new System.Drawing.Size(121, 21);
            this.comboBoxProfit.TabIndex = 104;
            // 
            // labelProfit
            // 
            this.labelProfit.AutoSize = true;
            this.labelProfit.Location = new System.Drawing.Point(13, 106);
            this.labelProfit.Name = "labelProfit";
            this.labelProfit.Size = new System.Drawing.Size(55, 13);
            this.labelProfit.TabIndex = 105;
            this.labelProfit.Text = "Profit     > ";
            // 
            // labelMO
            // 
            this.labelMO.AutoSize = true;
            this.labelMO.Location = new System.Drawing.Point(15, 79);
            this.labelMO.Name = "labelMO";
            this.labelMO.Size = new System.Drawing.Size(54, 13);
            this.labelMO.TabIndex = 101;
            this.labelMO.Text = "МО       > ";
            // 
            // buttonPlusOne
            // 
            this.buttonPlusOne.Location = new System.Drawing.Point(421, 91);
            this.buttonPlusOne.Name = "buttonPlusOne";
            this.buttonPlusOne.Size = new System.Drawing.Size(42, 23);
            this.buttonPlusOne.TabIndex = 109;
            this.buttonPlusOne.Text = "+1";
            this.buttonPlusOne.UseVisualStyleBackColor = true;
            this.buttonPlusOne.Click += new System.EventHandler(this.buttonPlusOne_Click);
            // 
            // buttonStartAutoMiner
            // 
            this.buttonStartAutoMiner.Location = new System.Drawing.Point(310, 91);
            this.buttonStartAutoMiner.Name = "buttonStartAutoMiner";
            this.buttonStartAutoMiner.Size = new System.Drawing.Size(42, 23);
            this.buttonStartAutoMiner.TabIndex = 99;
            this.buttonStartAutoMiner.Text = ">>>";
            this.buttonStartAutoMiner.UseVisualStyleBackColor = true;
            this.buttonStartAutoMiner.Click += new System.EventHandler(this.buttonStartAutoMiner_Click);
            // 
            // checkBoxDay
            // 
            this.checkBoxDay.AutoSize = true;
            this.checkBoxDay.Location = new System.Drawing.Point(200, 62);
            this.checkBoxDay.Name = "checkBoxDay";
            this.checkBoxDay.Size = new System.Drawing.Size(70, 17);
            this.checkBoxDay.TabIndex = 40;
            this.checkBoxDay.Text = "Day Filter";
            this.checkBoxDay.UseVisualStyleBackColor = true;
            // 
            // checkBoxHour
            // 
            this.checkBoxHour.AutoSize = true;
            this.checkBoxHour.Location = new System.Drawing.Point(292, 61);
            this.checkBoxHour.Name = "checkBoxHour";
            this.checkBoxHour.Size = new System.Drawing.Size(74, 17);
            this.checkBoxHour.TabIndex = 41;
            this.checkBoxHour.Text = "Hour Filter";
            this.checkBoxHour.UseVisualStyleBackColor = true;
            // 
            // checkBoxMinute
            // 
            this.checkBoxMinute.AutoSize = true;
            this.checkBoxMinute.Location = new System.Drawing.Point(394, 62);
            this.checkBoxMinute.Name = "checkBoxMinute";
            this.checkBoxMinute.Size = new System.Drawing.Size(83, 17);
            this.checkBoxMinute.TabIndex = 42;
            this.checkBoxMinute.Text = "Minute Filter";
            this.checkBoxMinute.UseVisualStyleBackColor = true;
            // 
            // TDWUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1234, 602);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelFindPattern);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelSettings);
            this.Controls.Add(this.panelAutoTracker);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TDWUI";
            this.Text = "TDW Pattern Viewer";
            this.Load += new System.EventHandler(this.TDWUI_Load);
            this.panelSettings.ResumeLayout(false);
            this.panelSettings.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.panelFindPattern.ResumeLayout(false);
            this.panelFindPattern.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberPattern)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart4Candle)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.panelAutoTracker.ResumeLayout(false);
            this.panelTrackerSettings.ResumeLayout(false);
            this.panelTrackerSettings.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
