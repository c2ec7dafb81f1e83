using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Bot
{
    public partial class WaveTrackerUI : Form
    {
        WaveTracker Tracker;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>

        private System.Windows.Forms.Button buttonColor;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxMinMaxIntro;
        private System.Windows.Forms.Panel panelFindPattern;
        private System.Windows.Forms.Button buttonTuPattern;
        private System.Windows.Forms.NumericUpDown numericUpDownNumberPattern;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart4Candle;
        private System.Windows.Forms.TextBox textBoxReport;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxLenght;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxExpand;
        private System.Windows.Forms.TextBox textBoxPath;
        private System.Windows.Forms.Button buttonSendHistory;
        private System.Windows.Forms.TextBox textBoxWaveLenght;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox comboBoxClose;
        private System.Windows.Forms.Panel panelSettings;
        private System.Windows.Forms.Panel panelButtons;
        private System.Windows.Forms.Button buttonReLoad;
        private System.Windows.Forms.Button buttonEquity;
        private System.Windows.Forms.Button buttonAutoParse;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Button buttonTimeOut;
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
        private System.ComponentModel.IContainer components = null;
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaveTrackerUI));
            this.buttonColor = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxMinMaxIntro = new System.Windows.Forms.ComboBox();
            this.panelFindPattern = new System.Windows.Forms.Panel();
            this.buttonTuPattern = new System.Windows.Forms.Button();
            this.numericUpDownNumberPattern = new System.Windows.Forms.NumericUpDown();
            this.chart4Candle = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.textBoxReport = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxLenght = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxExpand = new System.Windows.Forms.ComboBox();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.buttonSendHistory = new System.Windows.Forms.Button();
            this.textBoxWaveLenght = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxClose = new System.Windows.Forms.ComboBox();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.buttonTimeOut = new System.Windows.Forms.Button();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonReLoad = new System.Windows.Forms.Button();
            this.buttonEquity = new System.Windows.Forms.Button();
            this.buttonAutoParse = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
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
            this.panelFindPattern.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberPattern)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart4Candle)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.panelSettings.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.panelAutoTracker.SuspendLayout();
            this.panelTrackerSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonColor
            // 
            this.buttonColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonColor.Location = new System.Drawing.Point(12, 49);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(121, 23);
            this.buttonColor.TabIndex = 54;
            this.buttonColor.Text = "Цвет";
            this.buttonColor.UseVisualStyleBackColor = true;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click_1);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(176, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(144, 13);
            this.label5.TabIndex = 53;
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
            "2000_3000",
            "3000_6000",
            "5000_7000",
            "7000_10000"});
            this.comboBoxMinMaxIntro.Location = new System.Drawing.Point(179, 50);
            this.comboBoxMinMaxIntro.Name = "comboBoxMinMaxIntro";
            this.comboBoxMinMaxIntro.Size = new System.Drawing.Size(121, 21);
            this.comboBoxMinMaxIntro.TabIndex = 52;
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
            this.panelFindPattern.Location = new System.Drawing.Point(687, 10);
            this.panelFindPattern.Name = "panelFindPattern";
            this.panelFindPattern.Size = new System.Drawing.Size(541, 368);
            this.panelFindPattern.TabIndex = 50;
            // 
            // buttonTuPattern
            // 
            this.buttonTuPattern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTuPattern.Location = new System.Drawing.Point(376, 322);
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
            this.numericUpDownNumberPattern.Location = new System.Drawing.Point(414, 322);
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
            this.chart4Candle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.chart4Candle.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea2.AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartArea2.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea2.Name = "ChartArea1";
            this.chart4Candle.ChartAreas.Add(chartArea2);
            legend2.Enabled = false;
            legend2.Name = "Legend1";
            this.chart4Candle.Legends.Add(legend2);
            this.chart4Candle.Location = new System.Drawing.Point(3, 9);
            this.chart4Candle.Name = "chart4Candle";
            series2.BorderWidth = 3;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.Blue;
            series2.LabelBorderWidth = 3;
            series2.Legend = "Legend1";
            series2.Name = "Series1";
            series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series2.YValuesPerPoint = 4;
            this.chart4Candle.Series.Add(series2);
            this.chart4Candle.Size = new System.Drawing.Size(276, 342);
            this.chart4Candle.TabIndex = 5;
            this.chart4Candle.Text = "chart3";
            // 
            // textBoxReport
            // 
            this.textBoxReport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxReport.Location = new System.Drawing.Point(296, 32);
            this.textBoxReport.Multiline = true;
            this.textBoxReport.Name = "textBoxReport";
            this.textBoxReport.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxReport.Size = new System.Drawing.Size(238, 272);
            this.textBoxReport.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.chart);
            this.panel1.Location = new System.Drawing.Point(5, 10);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(689, 584);
            this.panel1.TabIndex = 49;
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
            series3.BorderWidth = 3;
            series3.ChartArea = "ChartAreaCandle";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Color = System.Drawing.Color.Blue;
            series3.Legend = "Legend1";
            series3.Name = "SeriesWave";
            series3.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chart.Series.Add(series1);
            this.chart.Series.Add(series3);
            this.chart.Size = new System.Drawing.Size(683, 581);
            this.chart.TabIndex = 2;
            this.chart.Text = "chartMarket";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(342, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(165, 13);
            this.label2.TabIndex = 48;
            this.label2.Text = "Количество вершин в паттерне";
            // 
            // comboBoxLenght
            // 
            this.comboBoxLenght.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLenght.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLenght.FormattingEnabled = true;
            this.comboBoxLenght.Items.AddRange(new object[] {
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20"});
            this.comboBoxLenght.Location = new System.Drawing.Point(356, 93);
            this.comboBoxLenght.Name = "comboBoxLenght";
            this.comboBoxLenght.Size = new System.Drawing.Size(121, 21);
            this.comboBoxLenght.TabIndex = 47;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(176, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 13);
            this.label3.TabIndex = 44;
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
            this.comboBoxExpand.Location = new System.Drawing.Point(179, 93);
            this.comboBoxExpand.Name = "comboBoxExpand";
            this.comboBoxExpand.Size = new System.Drawing.Size(121, 21);
            this.comboBoxExpand.TabIndex = 43;
            // 
            // textBoxPath
            // 
            this.textBoxPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPath.Location = new System.Drawing.Point(3, 140);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.ReadOnly = true;
            this.textBoxPath.Size = new System.Drawing.Size(329, 20);
            this.textBoxPath.TabIndex = 42;
            // 
            // buttonSendHistory
            // 
            this.buttonSendHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSendHistory.Location = new System.Drawing.Point(356, 137);
            this.buttonSendHistory.Name = "buttonSendHistory";
            this.buttonSendHistory.Size = new System.Drawing.Size(121, 23);
            this.buttonSendHistory.TabIndex = 41;
            this.buttonSendHistory.Text = "Указать";
            this.buttonSendHistory.UseVisualStyleBackColor = true;
            this.buttonSendHistory.Click += new System.EventHandler(this.buttonSendHistory_Click_1);
            // 
            // textBoxWaveLenght
            // 
            this.textBoxWaveLenght.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxWaveLenght.Location = new System.Drawing.Point(356, 52);
            this.textBoxWaveLenght.Name = "textBoxWaveLenght";
            this.textBoxWaveLenght.Size = new System.Drawing.Size(121, 20);
            this.textBoxWaveLenght.TabIndex = 55;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(342, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(155, 13);
            this.label1.TabIndex = 56;
            this.label1.Text = "Минимальная Длинна волны";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(40, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 58;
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
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20"});
            this.comboBoxClose.Location = new System.Drawing.Point(12, 92);
            this.comboBoxClose.Name = "comboBoxClose";
            this.comboBoxClose.Size = new System.Drawing.Size(121, 21);
            this.comboBoxClose.TabIndex = 57;
            // 
            // panelSettings
            // 
            this.panelSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSettings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSettings.Controls.Add(this.buttonTimeOut);
            this.panelSettings.Controls.Add(this.comboBoxClose);
            this.panelSettings.Controls.Add(this.label4);
            this.panelSettings.Controls.Add(this.buttonSendHistory);
            this.panelSettings.Controls.Add(this.textBoxPath);
            this.panelSettings.Controls.Add(this.label1);
            this.panelSettings.Controls.Add(this.comboBoxExpand);
            this.panelSettings.Controls.Add(this.textBoxWaveLenght);
            this.panelSettings.Controls.Add(this.label3);
            this.panelSettings.Controls.Add(this.buttonColor);
            this.panelSettings.Controls.Add(this.comboBoxLenght);
            this.panelSettings.Controls.Add(this.label5);
            this.panelSettings.Controls.Add(this.label2);
            this.panelSettings.Controls.Add(this.comboBoxMinMaxIntro);
            this.panelSettings.Location = new System.Drawing.Point(705, 418);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new System.Drawing.Size(511, 175);
            this.panelSettings.TabIndex = 98;
            // 
            // buttonTimeOut
            // 
            this.buttonTimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTimeOut.Location = new System.Drawing.Point(12, 12);
            this.buttonTimeOut.Name = "buttonTimeOut";
            this.buttonTimeOut.Size = new System.Drawing.Size(121, 23);
            this.buttonTimeOut.TabIndex = 96;
            this.buttonTimeOut.Text = "Перерывы";
            this.buttonTimeOut.UseVisualStyleBackColor = true;
            this.buttonTimeOut.Click += new System.EventHandler(this.buttonTimeOut_Click);
            // 
            // panelButtons
            // 
            this.panelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelButtons.Controls.Add(this.buttonReLoad);
            this.panelButtons.Controls.Add(this.buttonEquity);
            this.panelButtons.Controls.Add(this.buttonAutoParse);
            this.panelButtons.Controls.Add(this.buttonSettings);
            this.panelButtons.Location = new System.Drawing.Point(705, 384);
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
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // panelAutoTracker
            // 
            this.panelAutoTracker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAutoTracker.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelAutoTracker.Controls.Add(this.panelTrackerSettings);
            this.panelAutoTracker.Controls.Add(this.buttonPlusOne);
            this.panelAutoTracker.Controls.Add(this.buttonStartAutoMiner);
            this.panelAutoTracker.Location = new System.Drawing.Point(705, 417);
            this.panelAutoTracker.Name = "panelAutoTracker";
            this.panelAutoTracker.Size = new System.Drawing.Size(511, 175);
            this.panelAutoTracker.TabIndex = 101;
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
            // WaveTrackerUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1233, 604);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelFindPattern);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelSettings);
            this.Controls.Add(this.panelAutoTracker);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WaveTrackerUI";
            this.Text = "WavePatternViewer";
            this.Load += new System.EventHandler(this.PatternWaveTrackerUI_Load);
            this.panelFindPattern.ResumeLayout(false);
            this.panelFindPattern.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberPattern)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart4Candle)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.panelSettings.ResumeLayout(false);
            this.panelSettings.PerformLayout();
            this.panelButtons.ResumeLayout(false);
            this.panelAutoTracker.ResumeLayout(false);
            this.panelTrackerSettings.ResumeLayout(false);
            this.panelTrackerSettings.PerformLayout();
            this.ResumeLayout(false);

        }

        private void PatternWaveTrackerUI_Load(object sender, EventArgs e)
        {
            comboBoxExpand.Text = Tracker.expand.ToString();
            comboBoxLenght.Text = Tracker.WaveCount.ToString();
            textBoxPath.Text = Tracker.pathToHistory;
            comboBoxMinMaxIntro.Text = Tracker.GetMaxMinString();
            textBoxWaveLenght.Text = Tracker.WaveLengnt.ToString();
            comboBoxClose.Text = Tracker.timeOut.ToString();
        }

        #endregion

     
    }
}
