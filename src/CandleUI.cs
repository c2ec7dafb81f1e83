/*
 * Shows the candle history held in Tracker.MyStrateg.Book on a candlestick chart and lets the user
 * zoom, scroll and place a cursor that picks a candle sequence as the current pattern. Each run of
 * pattern candles gets its own colour and a running number, and the user can jump to any numbered
 * run. Settings combo boxes write their values back to the tracker through Save and then re-run
 * SetPattern. Events from the tracker, strategy and equity master are marshalled onto the UI
 * thread with Invoke before any control is touched. The auto-miner panel locks most of the form
 * while a cycle runs, and the back-test-over event unlocks it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Bot
{
    /// <summary>
    /// The form keeps no candle data of its own; pattern numbers live as Tag strings on the main
    /// chart's points, and GoToPattern and Tracker_BackTestIsOverEvent read them back from there.
    /// </summary>
    public class CandleUI : Form
    {
        /// <summary>
        /// Assigned in the constructor before any handler is subscribed; every handler reads it
        /// without a null check.
        /// </summary>
        public CandleTracker Tracker;
        System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Series 0 gets one point per Book entry, added in Book order, so a point index equals a
        /// Book index; RePaintCandle and ReSize rely on this.
        /// </summary>
        private Chart chart;
        /// <summary>
        /// Filled by Tracker.ReloadMyChart whenever the strategy reports a new pattern set.
        /// </summary>
        private Chart chart4Candle;
        private TextBox textBoxReport;
        private Label label4;
        private ComboBox comboBoxClose;
        private Label label3;
        private ComboBox comboBoxExpand;
        private TextBox textBoxPath;
        private Button buttonSendHistory;
        private Label label2;
        private ComboBox comboBoxLenght;
        private Panel panel1;
        private Panel panelFindPattern;
        /// <summary>
        /// Holds the pattern number to jump to, from 1 up to the deal count; its Maximum is also
        /// used as a temporary marker by Tracker_BackTestIsOverEvent.
        /// </summary>
        private NumericUpDown numericUpDownNumberPattern;
        private Button buttonTuPattern;
        private Button buttonFilterKliring;
        private Label label5;
        private ComboBox comboBoxMinMaxIntro;
        private Button buttonColor;
        private Panel panelButtons;
        private Button buttonReLoad;
        private Button buttonEquity;
        private Button buttonAutoParse;
        private Button buttonSettings;
        private Panel panelSettings;
        private Panel panelAutoTracker;
        private Panel panelTrackerSettings;
        private ComboBox comboBoxLS;
        private Label label14;
        private ComboBox comboBoxDeal;
        private ComboBox comboBoxLMO;
        private ComboBox comboBoxProfit;
        private Label labelProfit;
        private Label labelMO;
        private Button buttonPlusOne;
        private Button buttonStartAutoMiner;
        private ComboBox comboBoxTipeWatch;
        private Label label1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The candle series is plotted on the secondary Y axis with four Y values per point, so
        /// ReSize scales AxisY2 and not AxisY. panelSettings and panelAutoTracker sit at almost the
        /// same place and size; buttonSettings and buttonAutoParse switch which one is visible. The
        /// combo box change handlers are attached in the constructor rather than here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Bot.CandleUI));
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chart4Candle = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.textBoxReport = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxClose = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxExpand = new System.Windows.Forms.ComboBox();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.buttonSendHistory = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxLenght = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelFindPattern = new System.Windows.Forms.Panel();
            this.buttonTuPattern = new System.Windows.Forms.Button();
            this.numericUpDownNumberPattern = new System.Windows.Forms.NumericUpDown();
            this.buttonFilterKliring = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxMinMaxIntro = new System.Windows.Forms.ComboBox();
            this.buttonColor = new System.Windows.Forms.Button();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonReLoad = new System.Windows.Forms.Button();
            this.buttonEquity = new System.Windows.Forms.Button();
            this.buttonAutoParse = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.comboBoxTipeWatch = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart4Candle)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelFindPattern.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberPattern)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.panelSettings.SuspendLayout();
            this.panelAutoTracker.SuspendLayout();
            this.panelTrackerSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // chart
            // 
            this.chart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chart.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AlignWithChartArea = "ChartAreaCandle";
            chartArea1.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.CursorY.AutoScroll = false;
            chartArea1.Name = "ChartAreaCandle";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 97F;
            chartArea1.Position.Width = 94F;
            chartArea1.Position.X = 3F;
            chartArea1.Position.Y = 3F;
            this.chart.ChartAreas.Add(chartArea1);
            this.chart.Cursor = System.Windows.Forms.Cursors.Cross;
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chart.Legends.Add(legend1);
            this.chart.Location = new System.Drawing.Point(3, 0);
            this.chart.Name = "chart";
            series1.BorderWidth = 2;
            series1.ChartArea = "ChartAreaCandle";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Candlestick;
            series1.Color = System.Drawing.Color.Black;
            series1.EmptyPointStyle.BorderWidth = 3;
            series1.EmptyPointStyle.Color = System.Drawing.Color.Black;
            series1.Legend = "Legend1";
            series1.Name = "SeriesCandle";
            series1.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series1.YValuesPerPoint = 4;
            this.chart.Series.Add(series1);
            this.chart.Size = new System.Drawing.Size(680, 584);
            this.chart.TabIndex = 2;
            this.chart.Text = "chartMarket";
            // 
            // chart4Candle
            // 
            this.chart4Candle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chart4Candle.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea2.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea2.Name = "ChartArea1";
            this.chart4Candle.ChartAreas.Add(chartArea2);
            legend2.Enabled = false;
            legend2.Name = "Legend1";
            this.chart4Candle.Legends.Add(legend2);
            this.chart4Candle.Location = new System.Drawing.Point(3, 9);
            this.chart4Candle.Name = "chart4Candle";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Candlestick;
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            series2.YValuesPerPoint = 4;
            this.chart4Candle.Series.Add(series2);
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
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(190, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 13);
            this.label3.TabIndex = 29;
            this.label3.Text = "Коэффициент узнаваимости";
            // 
            // comboBoxExpand
            // 
            this.comboBoxExpand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxExpand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExpand.FormattingEnabled = true;
            this.comboBoxExpand.Items.AddRange(new object[] {
            "0,0001",
            "0,0002",
            "0,0003",
            "0,0004",
            "0,0005",
            "0,0006",
            "0,0007",
            "0,0008",
            "0,0009",
            "0,001",
            "0,002",
            "0,003",
            "0,004",
            "0,005",
            "0,006",
            "0,007",
            "0,008",
            "0,009",
            "0,01",
            "0,012",
            "0,013",
            "0,014",
            "0,015",
            "0,016",
            "0,017",
            "0,018",
            "0,019"});
            this.comboBoxExpand.Location = new System.Drawing.Point(193, 92);
            this.comboBoxExpand.Name = "comboBoxExpand";
            this.comboBoxExpand.Size = new System.Drawing.Size(121, 21);
            this.comboBoxExpand.TabIndex = 28;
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
            // buttonSendHistory
            // 
            this.buttonSendHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSendHistory.Location = new System.Drawing.Point(377, 148);
            this.buttonSendHistory.Name = "buttonSendHistory";
            this.buttonSendHistory.Size = new System.Drawing.Size(121, 23);
            this.buttonSendHistory.TabIndex = 24;
            this.buttonSendHistory.Text = "Указать";
            this.buttonSendHistory.UseVisualStyleBackColor = true;
            this.buttonSendHistory.Click += new System.EventHandler(this.buttonSendHistory_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(374, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 13);
            this.label2.TabIndex = 33;
            this.label2.Text = "Длинна Паттерна";
            // 
            // comboBoxLenght
            // 
            this.comboBoxLenght.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLenght.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLenght.FormattingEnabled = true;
            this.comboBoxLenght.Items.AddRange(new object[] {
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
            this.comboBoxLenght.Location = new System.Drawing.Point(377, 92);
            this.comboBoxLenght.Name = "comboBoxLenght";
            this.comboBoxLenght.Size = new System.Drawing.Size(121, 21);
            this.comboBoxLenght.TabIndex = 32;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.chart);
            this.panel1.Location = new System.Drawing.Point(13, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(686, 587);
            this.panel1.TabIndex = 34;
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
            this.panelFindPattern.Location = new System.Drawing.Point(692, 3);
            this.panelFindPattern.Name = "panelFindPattern";
            this.panelFindPattern.Size = new System.Drawing.Size(541, 372);
            this.panelFindPattern.TabIndex = 35;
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
            this.buttonTuPattern.Click += new System.EventHandler(this.buttonTuPattern_Click);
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
            // buttonFilterKliring
            // 
            this.buttonFilterKliring.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonFilterKliring.Location = new System.Drawing.Point(17, 3);
            this.buttonFilterKliring.Name = "buttonFilterKliring";
            this.buttonFilterKliring.Size = new System.Drawing.Size(121, 23);
            this.buttonFilterKliring.TabIndex = 36;
            this.buttonFilterKliring.Text = "Перерывы";
            this.buttonFilterKliring.UseVisualStyleBackColor = true;
            this.buttonFilterKliring.Click += new System.EventHandler(this.buttonFilterKliring_Click);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(190, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(144, 13);
            this.label5.TabIndex = 38;
            this.label5.Text = "АвтоПодгонКоэффициента";
            // 
            // comboBoxMinMaxIntro
            // 
            this.comboBoxMinMaxIntro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxMinMaxIntro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMinMaxIntro.FormattingEnabled = true;
            this.comboBoxMinMaxIntro.Items.AddRange(new object[] {
            "Отключен",
            "10_50",
            "50_100",
            "100_200",
            "200_500",
            "500_750",
            "750_1000",
            "1000_1500",
            "1500_2000",
            "1500_4000",
            "2000_3000",
            "3000_6000",
            "5000_7000",
            "7000_10000"});
            this.comboBoxMinMaxIntro.Location = new System.Drawing.Point(193, 49);
            this.comboBoxMinMaxIntro.Name = "comboBoxMinMaxIntro";
            this.comboBoxMinMaxIntro.Size = new System.Drawing.Size(121, 21);
            this.comboBoxMinMaxIntro.TabIndex = 37;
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
            // panelButtons
            // 
            this.panelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelButtons.Controls.Add(this.buttonReLoad);
            this.panelButtons.Controls.Add(this.buttonEquity);
            this.panelButtons.Controls.Add(this.buttonAutoParse);
            this.panelButtons.Controls.Add(this.buttonSettings);
            this.panelButtons.Location = new System.Drawing.Point(711, 381);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(511, 28);
            this.panelButtons.TabIndex = 100;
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
            this.buttonReLoad.Click += new System.EventHandler(this.buttonReLoad_Click_1);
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
            this.buttonEquity.Click += new System.EventHandler(this.buttonEquity_Click_1);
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
            this.buttonAutoParse.Click += new System.EventHandler(this.buttonAutoParse_Click);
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
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // panelSettings
            // 
            this.panelSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSettings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSettings.Controls.Add(this.comboBoxTipeWatch);
            this.panelSettings.Controls.Add(this.label1);
            this.panelSettings.Controls.Add(this.comboBoxClose);
            this.panelSettings.Controls.Add(this.buttonSendHistory);
            this.panelSettings.Controls.Add(this.buttonColor);
            this.panelSettings.Controls.Add(this.textBoxPath);
            this.panelSettings.Controls.Add(this.label5);
            this.panelSettings.Controls.Add(this.comboBoxMinMaxIntro);
            this.panelSettings.Controls.Add(this.comboBoxExpand);
            this.panelSettings.Controls.Add(this.buttonFilterKliring);
            this.panelSettings.Controls.Add(this.label3);
            this.panelSettings.Controls.Add(this.label4);
            this.panelSettings.Controls.Add(this.comboBoxLenght);
            this.panelSettings.Controls.Add(this.label2);
            this.panelSettings.Location = new System.Drawing.Point(711, 415);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new System.Drawing.Size(511, 175);
            this.panelSettings.TabIndex = 101;
            // 
            // comboBoxTipeWatch
            // 
            this.comboBoxTipeWatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxTipeWatch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTipeWatch.FormattingEnabled = true;
            this.comboBoxTipeWatch.Items.AddRange(new object[] {
            "shadow",
            "body",
            "shadow+body"});
            this.comboBoxTipeWatch.Location = new System.Drawing.Point(377, 47);
            this.comboBoxTipeWatch.Name = "comboBoxTipeWatch";
            this.comboBoxTipeWatch.Size = new System.Drawing.Size(121, 21);
            this.comboBoxTipeWatch.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(373, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 13);
            this.label1.TabIndex = 41;
            this.label1.Text = "Способ распознавания";
            // 
            // panelAutoTracker
            // 
            this.panelAutoTracker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAutoTracker.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelAutoTracker.Controls.Add(this.panelTrackerSettings);
            this.panelAutoTracker.Controls.Add(this.buttonPlusOne);
            this.panelAutoTracker.Controls.Add(this.buttonStartAutoMiner);
            this.panelAutoTracker.Location = new System.Drawing.Point(711, 413);
            this.panelAutoTracker.Name = "panelAutoTracker";
            this.panelAutoTracker.Size = new System.Drawing.Size(511, 175);
            this.panelAutoTracker.TabIndex = 102;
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
            this.buttonPlusOne.Click += new System.EventHandler(this.buttonPlusOne_Click_1);
            // 
            // buttonStartAutoMiner
            // 
            this.buttonStartAutoMiner.Location = new System.Drawing.Point(310, 91);
            this.buttonStartAutoMiner.Name = "buttonStartAutoMiner";
            this.buttonStartAutoMiner.Size = new System.Drawing.Size(42, 23);
            this.buttonStartAutoMiner.TabIndex = 99;
            this.buttonStartAutoMiner.Text = ">>>";
            this.buttonStartAutoMiner.UseVisualStyleBackColor = true;
            this.buttonStartAutoMiner.Click += new System.EventHandler(this.buttonStartAutoMiner_Click_1);
            // 
            // CandleUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1234, 602);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelFindPattern);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelSettings);
            this.Controls.Add(this.panelAutoTracker);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CandleUI";
            this.Text = "Candle Pattern Viewer";
            this.Load += new System.EventHandler(this.PatternUI_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart4Candle)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelFindPattern.ResumeLayout(false);
            this.panelFindPattern.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberPattern)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelSettings.ResumeLayout(false);
            this.panelSettings.PerformLayout();
            this.panelAutoTracker.ResumeLayout(false);
            this.panelTrackerSettings.ResumeLayout(false);
            this.panelTrackerSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Copies the tracker's settings into the controls. Because the combo handlers are already
        /// attached, each assignment can fire Save. Save does nothing until all five fields are
        /// filled, so values loaded part-way can't overwrite the tracker.
        /// </summary>
        private void PatternUI_Load(object sender, EventArgs e)
        {
            comboBoxClose.Text = Tracker.timeOut.ToString();
            comboBoxExpand.Text = Tracker.expand.ToString();
            comboBoxLenght.Text = Tracker.lenght.ToString();
            textBoxPath.Text = Tracker.pathToHistory;
            comboBoxMinMaxIntro.Text = Tracker.GetMaxMinString();                      
            comboBoxTipeWatch.Text = Tracker.tipeWatch;            
        }

      
        /// <summary>
        /// InitializeComponent must run first so the controls exist. RePaintColorForm reads only
        /// ColorKeeper, so it can run before Tracker is set.
        /// </summary>
        public CandleUI(CandleTracker _Tracker)
        {
            InitializeComponent();
            RePaintColorForm();

            Tracker = _Tracker;
            comboBoxClose.SelectedIndexChanged += new EventHandler(comboBoxClose_TextChanged);
            comboBoxExpand.SelectedIndexChanged += new EventHandler(comboBoxExpand_TextChanged);
            comboBoxLenght.SelectedIndexChanged += new EventHandler(comboBoxLenght_TextChanged);
            comboBoxMinMaxIntro.SelectedIndexChanged += new EventHandler(comboBoxMinMaxIntro_TextChanged);
            comboBoxTipeWatch.SelectedIndexChanged += new EventHandler(comboBoxTipeWatch_TextChanged);
            // These events can be raised off the UI thread; each handler below checks
            // InvokeRequired before using controls.
            Tracker.NeadToRelaodCandleEvent += new Action(Tracker_NeadToRelaodEvent);
            Tracker.NeadToReloadPathEvent += new Action(Tracker_NeadToReloadPathEvent);
            Tracker.MyStrateg.NewPatternSetEvent += new Action(MyStrateg_NewPatternSetEvent);
            Tracker.BackTestIsOverEvent += new Action(Tracker_BackTestIsOverEvent);
            
            // Lets the user drag-select an X range to zoom. Moving the X cursor raises
            // CursorPositionChanged, which drives SetPattern.
            chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chart.ChartAreas[0].CursorX.IsUserEnabled = true;
            
            // The Y cursor must follow the secondary axis because the candle series is plotted on
            // AxisY2.
            chart.ChartAreas[0].CursorY.AxisType = AxisType.Secondary;
            chart.ChartAreas[0].CursorY.IsUserEnabled = true;
            chart.ChartAreas[0].CursorY.LineColor = Color.Blue;
            chart.ChartAreas[0].CursorY.LineDashStyle = ChartDashStyle.Dot;
            chart.ChartAreas[0].CursorX.LineColor = Color.Blue;
            chart.ChartAreas[0].CursorX.LineDashStyle = ChartDashStyle.Dot;
            chart.AxisScrollBarClicked += new EventHandler<ScrollBarEventArgs>(chart1_AxisScrollBarClicked);
            chart.AxisViewChanged += new EventHandler<ViewEventArgs>(chart1_AxisViewChanged);
            chart.CursorPositionChanged += new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);
            numericUpDownNumberPattern.ValueChanged += new EventHandler(numericUpDownNumberPattern_ValueChanged);
            ColorKeeper.NeedToRePaintFormEvent += new Action(ColorKeeper_NeedToRePaintFormEvent);
            Tracker.MyStrateg.equityMaster.GoTooPatternEvent += new Action<int>(equityMaster_GoTooPatternEvent);
            // The initial Long fill runs before the SelectedIndexChanged subscription below, so it
            // happens once here and not again through the handler.
            comboBoxLS.Text = "Long";
            SetLongShortSet();
            comboBoxLS.SelectedIndexChanged += new EventHandler(comboBoxLS_TextChanged);
            Tracker.NewCursorPozitionEvent += new Action<int>(Tracker_NewCursorPozitionEvent);
        }

        /// <summary>
        /// Brings the form forward and shows the requested pattern. Setting Value fires
        /// ValueChanged only when the value actually changes, so GoToPattern is also called
        /// directly. The number must lie between the control's Minimum of 1 and its Maximum, or
        /// setting Value throws.
        /// </summary>
        void equityMaster_GoTooPatternEvent(int numberPattern)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(equityMaster_GoTooPatternEvent), numberPattern);
                return;
            }
            Activate();
            this.Refresh();
            numericUpDownNumberPattern.Value = numberPattern;
            GoToPattern(numberPattern);
            
        }

        /// <summary>
        /// A colour change affects both the candle colours and the form background, so both repaint
        /// passes run.
        /// </summary>
        void ColorKeeper_NeedToRePaintFormEvent()
        {
            RePaintCandle();
            RePaintColorForm();
        }

        /// <summary>
        /// Empty text is ignored. Otherwise the chosen range label, such as "10_50", is handed to
        /// Tracker.SetMaxMinFromString as is.
        /// </summary>
        private void comboBoxMinMaxIntro_TextChanged(object sender, EventArgs e)
        {
            if (comboBoxMinMaxIntro.Text != "")
            {
                Tracker.SetMaxMinFromString(comboBoxMinMaxIntro.Text);
            }
        }

        void numericUpDownNumberPattern_ValueChanged(object sender, EventArgs e)
        {
            // Tracker_BackTestIsOverEvent raises Maximum to exactly this value while it sets
            // Value. Returning here keeps that programmatic update from starting chart navigation.
            if (numericUpDownNumberPattern.Maximum == 100000000)
                return;
            int number = Convert.ToInt32(numericUpDownNumberPattern.Value);
            GoToPattern(number);            
        }

        /// <summary>
        /// Re-enables the form that buttonReLoad disabled, shows the strategy report and recolours
        /// the candles. When deals exist, it preselects the pattern number nearest the right edge
        /// of the visible area, or at the cursor, and then caps the selector at the deal count. It
        /// always ends by calling StopAutoMiner.
        /// </summary>
        void Tracker_BackTestIsOverEvent()
        {
            if (this.InvokeRequired)
                this.Invoke(new Action(Tracker_BackTestIsOverEvent));
            else
            {
                this.Enabled = true;
                textBoxReport.Text = Tracker.MyStrateg.allReport;
                RePaintCandle();
                if (Tracker.MyStrateg._Deal != 0)
                {
                    // Raising Maximum first means the Value assignment below can't exceed the old
                    // limit, and ValueChanged returns early while the marker is in place.
                    numericUpDownNumberPattern.Maximum = 100000000;
                    int minNumber = 1;
                    int maxPosition = 0; ;
                    try
                    {
                        // The rightmost visible index is Position + Size, clamped to the last
                        // point. With Position 100 and Size 200 it is 300 when there are 500
                        // points, and 249 when there are 250 points. The loop then walks left to
                        // the nearest point with a Tag, which is the first candle of a pattern
                        // run. Index 0 is never checked, so minNumber stays 1 if no tag is found.
                        if (Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size) >= chart.Series[0].Points.Count)
                            maxPosition = chart.Series[0].Points.Count - 1;
                        else
                            maxPosition = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size);
                        for (int i = maxPosition; i > 0; i--)
                        {
                            if (chart.Series[0].Points[i].Tag != null)
                            {
                                minNumber = Convert.ToInt16(chart.Series[0].Points[i].Tag);
                                break;
                            }
                        }

                    }
                    catch
                    {
                        // Any exception in the block above, including a failed conversion, leads
                        // to this search from the cursor position instead.
                        try
                        {
                            // без увеличения (меньше 200 свечей) окна нет: номер формации на курсоре или до него
                            for (int i = Convert.ToInt32(chart.ChartAreas[0].CursorX.Position); i > 0; i--)
                                if (chart.Series[0].Points[i].Tag != null)
                                {
                                    minNumber = Convert.ToInt32(chart.Series[0].Points[i].Tag);
                                    break;
                                }
                        }
                        catch
                        {
                        }
                    }

                    numericUpDownNumberPattern.Value = minNumber;
                    // Narrowing Maximum to the deal count also removes the marker, so from here on
                    // ValueChanged navigates again.
                    numericUpDownNumberPattern.Maximum = Convert.ToInt32(Tracker.MyStrateg._Deal);
                }
                StopAutoMiner();
            }

        }

        /// <summary>
        /// Finds the first point whose Tag equals the number, then moves the zoomed view there in
        /// small steps so the user sees it travel. First the view size is stepped one unit at a
        /// time toward 50, with a redraw every second change. Then the position is stepped toward
        /// 10 candles before the target. A redraw happens every _step/30 moves, so a long or short
        /// trip shows about 30 frames. For example, starting at Position 0 with the target at index
        /// 1010, _step is 1000 and the view redraws after every 34 moves.
        /// </summary>
        private void GoToPattern(int number)
        {
            Indikators[] _Book = Tracker.MyStrateg.Book;
            // Does nothing when no book is loaded or when the number is larger than the deal
            // count.
            if (_Book == null || Tracker.MyStrateg._Deal < number)
                return;
            int _number = -1;
            for (int i = 0; i < chart.Series[0].Points.Count; i++)
            {
                if (chart.Series[0].Points[i].Tag != null)
                {
                    if (Convert.ToInt16(chart.Series[0].Points[i].Tag) == number)
                    {
                        _number = i;
                        break;
                    }
                }
            }
            if (_number == -1)
                return;
            // With fewer than 210 points the whole history fits in view, so the view is not moved.
            if (chart.Series[0].Points.Count < 210)
            {
                return;
            }
            int spanFix = 0;
            int _const = 50;
            int _step = int.MinValue;
            while (true)
            {
                // The loop also ends if the view stops being zoomed, because Size and Position
                // then no longer describe a window.
                if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                    return;
                if (chart.ChartAreas[0].AxisX.ScaleView.Size != _const)
                {
                    spanFix++;
                    if (chart.ChartAreas[0].AxisX.ScaleView.Size > _const)
                    {
                        chart.ChartAreas[0].AxisX.ScaleView.Size--;                        
                    }
                    else
                    {
                        chart.ChartAreas[0].AxisX.ScaleView.Size++;
                        
                    }
                    // _const / 50 is 1, so this redraws after every second size step.
                    if (spanFix > (_const / 50))
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                                   Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        chart.Refresh();
                        spanFix = 0;
                    }
                }
                else
                {
                    spanFix++;
                    double lastPosition = chart.ChartAreas[0].AxisX.ScaleView.Position;
                    if (chart.ChartAreas[0].AxisX.ScaleView.Position < _number - 10)
                    {
                        if (_step == int.MinValue)
                        {
                            // _step records the distance still to travel when scrolling begins. It
                            // is set only once, so the redraw interval stays fixed for the whole
                            // trip.
                            _step = _number - 10 - Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position);
                        }                        
                        chart.ChartAreas[0].AxisX.ScaleView.Position++;
                    }                    
                    else
                        if (chart.ChartAreas[0].AxisX.ScaleView.Position > _number - 10)
                        {
                            if (_step == int.MinValue)
                            {
                                _step = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position) - (_number - 10);
                            }
                            chart.ChartAreas[0].AxisX.ScaleView.Position--;
                            
                        }
                        else
                        {
                            ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                                   Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                            return;
                        }
                    // An unchanged position means the chart clamped it at a bound, so the loop
                    // ends instead of spinning forever.
                    if (chart.ChartAreas[0].AxisX.ScaleView.Position == lastPosition)
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                               Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        return;
                    }
                    if (spanFix > (_step / 30))
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                                  Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        chart.Refresh();
                        spanFix = 0;
                    }
                }

            }
        }

        /// <summary>
        /// Walks the Book and clears every Tag first, so renumbering after a new back test leaves
        /// no stale numbers. Pattern candles take PatternCandleColor, and a candle starts a new run
        /// when it is the first point or the previous point is not pattern-coloured. Only that
        /// first candle gets the next counter value as its Tag. For flags false, true, true, false,
        /// true, index 1 gets "1" and index 4 gets "2". Other candles are coloured up when open
        /// &lt; close and down otherwise, so equal open and close counts as down. The chart must
        /// already hold at least Book.Length points.
        /// </summary>
        private void RePaintCandle()
        {
            Indikators[] _Book = Tracker.MyStrateg.Book;
            if (_Book == null)
                return;
            int patternCounter = 1;
            for (int i = 0; i < _Book.Length; i++)
            {
                chart.Series[0].Points[i].Tag = null;
                if (_Book[i].isPatternCandle)
                {
                    chart.Series[0].Points[i].Color = ColorKeeper.PatternCandleColor;
                    if (i == 0 || chart.Series[0].Points[i - 1].Color != ColorKeeper.PatternCandleColor)
                    {
                        chart.Series[0].Points[i].Tag = patternCounter.ToString();
                        patternCounter++;
                    }
                }
                else
                {
                    if (_Book[i].CandleSimple.open < _Book[i].CandleSimple.close)
                        chart.Series[0].Points[i].Color = ColorKeeper.UpCandleColor;
                    else
                        chart.Series[0].Points[i].Color = ColorKeeper.DownCandleColor;
                }
            }
        }

        private void RePaintColorForm()
        {
            this.BackColor = ColorKeeper.BackColor;
            panel1.BackColor = ColorKeeper.BackColor;
            panelFindPattern.BackColor = ColorKeeper.BackColor;
            chart.BackColor = ColorKeeper.BackColor;
            chart.ChartAreas[0].BackColor = ColorKeeper.BackColor;
            chart.ChartAreas[0].BackSecondaryColor = ColorKeeper.BackColor;
            chart4Candle.BackColor = ColorKeeper.BackColor;
            chart4Candle.ChartAreas[0].BackColor = ColorKeeper.BackColor;
            chart4Candle.ChartAreas[0].BackSecondaryColor = ColorKeeper.BackColor;
        }

        /// <summary>
        /// Runs ReloadPattern on the UI thread so the small pattern chart is redrawn from the new
        /// set.
        /// </summary>
        void MyStrateg_NewPatternSetEvent()
        {
            if (this.InvokeRequired)
                this.Invoke(new Action(MyStrateg_NewPatternSetEvent));
            else
                ReloadPattern();
        }

        /// <summary>
        /// Shows the tracker's current history path, which SetPathToHistory may have changed.
        /// </summary>
        void Tracker_NeadToReloadPathEvent()
        {
            if (this.InvokeRequired)
                this.Invoke(new Action(Tracker_NeadToReloadPathEvent));
            else
                textBoxPath.Text = Tracker.pathToHistory;
        }

        /// <summary>
        /// Rebuilds the main chart from the Book, which must not be null here. ZoomReset undoes one
        /// zoom level per call, so the loop repeats until no zoom is left. After loading, more than
        /// 200 candles opens on the first 200; otherwise the whole series is scaled.
        /// </summary>
        void Tracker_NeadToRelaodEvent()
        {
            if (this.InvokeRequired)
                this.Invoke(new Action(Tracker_NeadToRelaodEvent));
            else
            {
                chart.Series[0].Points.Clear();
                while (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                    chart.ChartAreas[0].AxisX.ScaleView.ZoomReset();

                Indikators[] _Book = Tracker.MyStrateg.Book;
                for (int i = 0; i < _Book.Length; i++)
                    LoadNewSimpleCandle(_Book[i]);
                this.Refresh();
                if (chart.Series[0].Points.Count > 200)
                    ReSize(0, 200);
                else
                    if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                        ReSize(0, chart.Series[0].Points.Count);
                    else
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), chart.Series[0].Points.Count);
            }
        }

        /// <summary>
        /// Y values are passed in the order low, high, open, close, and the X value is the candle's
        /// numberInArray. A candle with moveSimple of zero keeps the series default colour.
        /// </summary>
        private void LoadNewSimpleCandle(Indikators newCandle)
        {
            chart.Series[0].Points.AddXY(newCandle.numberInArray, newCandle.CandleSimple.low,
                            newCandle.CandleSimple.high, newCandle.CandleSimple.open, newCandle.CandleSimple.close);
            chart.Series[0].Points[chart.Series[0].Points.Count - 1].AxisLabel = newCandle.CandleSimple.time.ToString();
            if (newCandle.moveSimple > 0)
            {
                chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorKeeper.UpCandleColor;
            }
            else
            {
                if (newCandle.moveSimple < 0)
                {
                    chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorKeeper.DownCandleColor;
                }
            }
            // When the 200th point arrives without a zoom, setting Size and Position creates a
            // 200-candle window. Later points then extend the series beyond the view instead of
            // squeezing all candles into it.
            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && chart.Series[0].Points.Count == 200)
            {
                chart.ChartAreas[0].AxisX.ScaleView.Size = 200;
                chart.ChartAreas[0].AxisX.ScaleView.Position = 0;
            }            
        }

        /// <summary>
        /// Rejects empty, negative or reversed ranges. It fits AxisY2 to the Book's low and high
        /// over start..end with a 0.1% margin on each side: a minimum of 100 and a maximum of 110
        /// give an axis of 99.9 to 110.11. The axis is left unchanged when either helper result is
        /// 0 or Double.MaxValue.
        /// </summary>
        private void ReSize(int start, int end)
        {
            if (Tracker.MyStrateg.Book == null)
                return;
            if (start == end)
                return;
            if (start < 0 || end < 0)
                return;
            if (start > end)
                return;
            double min = Indikators.GetMinForSimple(Tracker.MyStrateg.Book, start, end);
            double max = Indikators.GetMaxForSimple(Tracker.MyStrateg.Book, start, end);
            if (min != Double.MaxValue && min != 0 && max != 0 && max != Double.MaxValue)
            {
                chart.ChartAreas[0].AxisY2.Minimum = min * 0.999;
                chart.ChartAreas[0].AxisY2.Maximum = max * 1.001;
            }
            // A narrower view gives thicker candle borders: size 200 or more gives 2, 50 to 199
            // gives 3, 20 to 49 gives 5, and anything else gives 1.
            if (chart.ChartAreas[0].AxisX.ScaleView.Size >= 200)
                chart.Series[0].BorderWidth = 2;
            else
                if (chart.ChartAreas[0].AxisX.ScaleView.Size >= 50)
                    chart.Series[0].BorderWidth = 3;
                else
                    if (chart.ChartAreas[0].AxisX.ScaleView.Size >= 20)
                        chart.Series[0].BorderWidth = 5;
                    else
                        chart.Series[0].BorderWidth = 1;
            // Aims for about 20 X labels across the view. Convert.ToInt32 rounds half to even, so
            // a size of 210 gives 10.5, which becomes an interval of 10.
            if (chart.ChartAreas[0].AxisX.ScaleView.Size > 10)
                chart.ChartAreas[0].AxisX.Interval = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Size / 20);
            else
                if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && chart.Series[0].Points.Count > 10)
                    chart.ChartAreas[0].AxisX.Interval = chart.Series[0].Points.Count / 20;
        }

        /// <summary>
        /// Without a zoom the full axis from 0 to ViewMaximum is scaled; with a zoom only the
        /// visible window is.
        /// </summary>
        void chart1_AxisViewChanged(object sender, ViewEventArgs e)
        {
            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                ReSize(0, Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.ViewMaximum));
            else
                ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                    Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
        }

        void chart1_AxisScrollBarClicked(object sender, ScrollBarEventArgs e)
        {
            ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                    Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
        }

        void chart1_CursorPositionChanged(object sender, CursorEventArgs e)
        {
            SetPattern();
        }

        /// <summary>
        /// With no cursor position, the stored pattern is applied again from its own last index and
        /// length, using the current expand and tipeWatch. With a cursor, there must be at least
        /// lenght candles from the cursor to the end of the Book. For example, a Book of 500 with
        /// lenght 5 accepts cursor positions up to 495. Any exception thrown by SetPattern is
        /// discarded.
        /// </summary>
        private void SetPattern()
        {
            if (Double.IsNaN(chart.ChartAreas[0].CursorX.Position))
            {
                if (Tracker.MyStrateg.Pat._lenght != 0)
                    Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Pat.pattern, Tracker.MyStrateg.Pat.pattern.Length - 1, Tracker.MyStrateg.Pat._lenght, Tracker.expand,Tracker.tipeWatch);
                return;
            }
            if (Tracker.MyStrateg.Book != null && !
                   (Tracker.MyStrateg.Book.Length - chart.ChartAreas[0].CursorX.Position < Tracker.lenght))
            {
                try
                {
                    Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Book, Convert.ToInt32(chart.ChartAreas[0].CursorX.Position), Tracker.lenght, Tracker.expand,Tracker.tipeWatch);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Each settings combo stores all settings first and then rebuilds the pattern, so
        /// SetPattern reads the new values from the tracker.
        /// </summary>
        private void comboBoxLenght_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }

        private void comboBoxExpand_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }
        private void comboBoxTipeWatch_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }

        private void comboBoxClose_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }

        private void checkBoxOnOff_CheckedChanged(object sender, EventArgs e)
        {
            Save();
        }

        private void ReloadPattern()
        {
            Tracker.ReloadMyChart(chart4Candle);
        }

        /// <summary>
        /// Returns unless all five fields are non-empty, so the tracker never receives a partial
        /// set. The texts are converted with the current culture, which governs how comma-decimal
        /// items such as "0,0001" are read.
        /// </summary>
        private void Save()
        {
            if (comboBoxClose.Text == "" || comboBoxExpand.Text == "" || comboBoxLenght.Text == "" || textBoxPath.Text == "" || comboBoxTipeWatch.Text == "")
                return;
            Tracker.timeOut = Convert.ToInt16(comboBoxClose.Text);
            Tracker.expand = Convert.ToDouble(comboBoxExpand.Text);
            Tracker.lenght = Convert.ToInt16(comboBoxLenght.Text);
            Tracker.pathToHistory = textBoxPath.Text;
            Tracker.tipeWatch = comboBoxTipeWatch.Text;            
            Tracker.Save();
        }

        /// <summary>
        /// Hands direction, MO threshold, profit and minimum deal count to the tracker. The
        /// controls are locked only when the tracker reports that a cycle actually started, and the
        /// button then shows a pause glyph.
        /// </summary>
        private void StartAutoMiner()
        {
            Tracker.SetSettings(comboBoxLS.Text, Convert.ToDouble(comboBoxLMO.Text), Convert.ToDouble(comboBoxProfit.Text), Convert.ToInt32(comboBoxDeal.Text));
            if (Tracker.StartNewCicleForomPatternParams())
            {
                panelSettings.Enabled = false;
                buttonPlusOne.Enabled = false;
                buttonStartAutoMiner.Text = "| |";
                panelButtons.Enabled = false;
                panelFindPattern.Enabled = false;
                panelTrackerSettings.Enabled = false;
                chart.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the tracker's stop flag and unlocks everything StartAutoMiner locked. It is called
        /// both from the button and at the end of every back test.
        /// </summary>
        private void StopAutoMiner()
        {
            Tracker.IsStoped = true;
            panelSettings.Enabled = true;
            buttonStartAutoMiner.Text = ">>>";
            panelButtons.Enabled = true;
            buttonPlusOne.Enabled = true;
            panelFindPattern.Enabled = true;
            panelTrackerSettings.Enabled = true;
            chart.Enabled = true;
        }
               

        private void buttonPlusOne_Click_1(object sender, EventArgs e)
        {
            Tracker.StartNewCicleForNext();
        }

        /// <summary>
        /// The auto-miner panel is offered only when the tracker's prefics is "CandleAnalizer"; in
        /// any other mode a message box is shown instead.
        /// </summary>
        private void buttonAutoParse_Click(object sender, EventArgs e)
        {
            if (Tracker.prefics == "CandleAnalizer")
            {
                panelSettings.Visible = false;
                panelAutoTracker.Visible = true;
            }
            else
                MessageBox.Show("В данном режиме панель не доступна");
        }

        /// <summary>
        /// Tracker.AutoMinerWork decides whether this click stops or starts the miner.
        /// </summary>
        private void buttonStartAutoMiner_Click_1(object sender, EventArgs e)
        {
            if (Tracker.AutoMinerWork)
                StopAutoMiner();
            else
                StartAutoMiner();
        }

        void comboBoxLS_TextChanged(object sender, EventArgs e)
        {
            SetLongShortSet();
        }

        /// <summary>
        /// Replaces the designer lists to match the direction. Long gets positive MO thresholds,
        /// profits 1 to 500, and defaults " 0,1" and "5". Short gets the negative mirror: -1 to
        /// -500 and defaults " -0,1" and "-5". The labels switch between &gt; and &lt; to match.
        /// The default texts keep the items' leading space so they match an entry. An empty deal
        /// count falls back to "0".
        /// </summary>
        private void SetLongShortSet()
        {
            if (comboBoxLS.Text == "Long")
            {
                labelMO.Text = "МО       > ";
                labelProfit.Text = "Profit     > ";

                comboBoxLMO.Items.Clear();
                comboBoxLMO.Items.Add(" 0,007");
                comboBoxLMO.Items.Add(" 0,008");
                comboBoxLMO.Items.Add(" 0,009");
                comboBoxLMO.Items.Add(" 0,01");
                comboBoxLMO.Items.Add(" 0,02");
                comboBoxLMO.Items.Add(" 0,03");
                comboBoxLMO.Items.Add(" 0,04");
                comboBoxLMO.Items.Add(" 0,05");
                comboBoxLMO.Items.Add(" 0,06");
                comboBoxLMO.Items.Add(" 0,07");
                comboBoxLMO.Items.Add(" 0,08");
                comboBoxLMO.Items.Add(" 0,09");
                comboBoxLMO.Items.Add(" 0,1");
                comboBoxLMO.Items.Add(" 0,2");
                comboBoxLMO.Items.Add(" 0,3");
                comboBoxLMO.Items.Add(" 0,4");
                comboBoxLMO.Items.Add(" 0,5");
                comboBoxLMO.Items.Add(" 0,6");
                comboBoxLMO.Items.Add(" 0,7");
                comboBoxLMO.Items.Add(" 0,8");
                comboBoxLMO.Items.Add(" 0,9");
                comboBoxLMO.Text = " 0,1";

                comboBoxProfit.Items.Clear();
                for (int i = 1; i < 501; i++)
                {
                    comboBoxProfit.Items.Add(i.ToString());
                }
                comboBoxProfit.Text = "5";
            }
            else
            {
                labelMO.Text = "МО       < ";
                labelProfit.Text = "Profit     < ";

                comboBoxLMO.Items.Clear();
                comboBoxLMO.Items.Add(" -0,007");
                comboBoxLMO.Items.Add(" -0,008");
                comboBoxLMO.Items.Add(" -0,009");
                comboBoxLMO.Items.Add(" -0,01");
                comboBoxLMO.Items.Add(" -0,02");
                comboBoxLMO.Items.Add(" -0,03");
                comboBoxLMO.Items.Add(" -0,04");
                comboBoxLMO.Items.Add(" -0,05");
                comboBoxLMO.Items.Add(" -0,06");
                comboBoxLMO.Items.Add(" -0,07");
                comboBoxLMO.Items.Add(" -0,08");
                comboBoxLMO.Items.Add(" -0,09");
                comboBoxLMO.Items.Add(" -0,1");
                comboBoxLMO.Items.Add(" -0,2");
                comboBoxLMO.Items.Add(" -0,3");
                comboBoxLMO.Items.Add(" -0,4");
                comboBoxLMO.Items.Add(" -0,5");
                comboBoxLMO.Items.Add(" -0,6");
                comboBoxLMO.Items.Add(" -0,7");
                comboBoxLMO.Items.Add(" -0,8");
                comboBoxLMO.Items.Add(" -0,9");
                comboBoxLMO.Text = " -0,1";

                comboBoxProfit.Items.Clear();
                for (int i = -1; i > -501; i--)
                {
                    comboBoxProfit.Items.Add(i.ToString());
                }
                comboBoxProfit.Text = "-5";
            }
            if (comboBoxDeal.Text == "")
                comboBoxDeal.Text = "0";
        }

        /// <summary>
        /// The cursor handler is detached while the cursor is moved from code, so this programmatic
        /// move doesn't call SetPattern. If the new position lies beyond the right edge of a zoomed
        /// view, the view scrolls so that candle is the last one visible. With Position 100, Size
        /// 200 and newPozition 350, Position becomes 151.
        /// </summary>
        void Tracker_NewCursorPozitionEvent(int newPozition)
        {
            if(this.InvokeRequired)
            {
                this.Invoke(new Action<int>(Tracker_NewCursorPozitionEvent), newPozition);
                return;
            }
            chart.CursorPositionChanged -= new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);
            chart.ChartAreas[0].CursorX.Position = newPozition;
            chart.CursorPositionChanged += new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);
            if (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && newPozition > chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size )
            {
                chart.ChartAreas[0].AxisX.ScaleView.Position = newPozition - chart.ChartAreas[0].AxisX.ScaleView.Size + 1;
                ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                                    Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                
            }
        }

        private void buttonSendHistory_Click(object sender, EventArgs e)
        {
            // The tracker updates the path itself, and the form picks up the new value through
            // NeadToReloadPathEvent.
            Tracker.SetPathToHistory();
        }

        private void buttonTuPattern_Click(object sender, EventArgs e)
        {
            // Jumps to the number currently in the selector, which also covers a number that is
            // already selected.
            int number = Convert.ToInt32(numericUpDownNumberPattern.Value);
            GoToPattern(number);

        }

        private void buttonFilterKliring_Click(object sender, EventArgs e)
        {
            Tracker.MyStrateg.kliringFilter.ShowDialog();
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            ColorKeeper.ShowDialog();
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            panelSettings.Visible = true;
            panelAutoTracker.Visible = false;
        }

        /// <summary>
        /// The whole form stays disabled until Tracker_BackTestIsOverEvent sets Enabled back to
        /// true.
        /// </summary>
        private void buttonReLoad_Click_1(object sender, EventArgs e)
        {
            if (Tracker.StartNewCicleForUser())
                Enabled = false;
        }

        private void buttonEquity_Click_1(object sender, EventArgs e)
        {
            // The equity view can send the user back here through GoTooPatternEvent, which the
            // constructor subscribed.
            Tracker.MyStrateg.equityMaster.ShowEquity();
        }          
    }
}
