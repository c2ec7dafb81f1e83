namespace Bot
{
    partial class RobotUI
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
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaCandleStrange = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartAreaSignal = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series seriesCandle = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesCandleStrange = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesSignal = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series seriesDeal = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.buttonSetAll = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxAsk = new System.Windows.Forms.TextBox();
            this.textBoxNumberDeal = new System.Windows.Forms.TextBox();
            this.buttonErase = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.buttonBotDelete = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.labelPlatform = new System.Windows.Forms.Label();
            this.labelBotName = new System.Windows.Forms.Label();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.labelStrategStat = new System.Windows.Forms.Label();
            this.buttonStopCreate = new System.Windows.Forms.Button();
            this.buttonBuyFast = new System.Windows.Forms.Button();
            this.buttonSallFast = new System.Windows.Forms.Button();
            this.buttonJornal = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxBid = new System.Windows.Forms.TextBox();
            this.textBoxCloseDial = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonClosePoz = new System.Windows.Forms.Button();
            this.textBoxOpenDial = new System.Windows.Forms.TextBox();
            this.textBoxLenta = new System.Windows.Forms.TextBox();
            this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.tabControlBot = new System.Windows.Forms.TabControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelQuikDLLStat = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelQuikDDEStat = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.labelSmartComStat = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonSysLogDialog = new System.Windows.Forms.Button();
            this.buttonAbortAll = new System.Windows.Forms.Button();
            this.buttonBotAdd = new System.Windows.Forms.Button();
            this.panel5 = new System.Windows.Forms.Panel();
            this.buttonAutoTester = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelSimpleCandleData = new Bot.VerticalLabel();
            this.labelHACandleData = new Bot.VerticalLabel();
            this.labelYValue = new Bot.VerticalLabel();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonSetAll
            // 
            this.buttonSetAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonSetAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSetAll.Location = new System.Drawing.Point(11, 49);
            this.buttonSetAll.Name = "buttonSetAll";
            this.buttonSetAll.Size = new System.Drawing.Size(141, 23);
            this.buttonSetAll.TabIndex = 8;
            this.buttonSetAll.Text = "Настройки Общие";
            this.buttonSetAll.UseVisualStyleBackColor = true;
            this.buttonSetAll.Click += new System.EventHandler(this.buttonSetAll_Click);
            // 
            // panel3
            // 
            this.panel3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.panel3.BackColor = System.Drawing.SystemColors.Control;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label4);
            this.panel3.Controls.Add(this.textBoxAsk);
            this.panel3.Controls.Add(this.textBoxNumberDeal);
            this.panel3.Controls.Add(this.buttonErase);
            this.panel3.Controls.Add(this.buttonAbort);
            this.panel3.Controls.Add(this.buttonBotDelete);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.labelPlatform);
            this.panel3.Controls.Add(this.labelBotName);
            this.panel3.Controls.Add(this.buttonSettings);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.labelStrategStat);
            this.panel3.Controls.Add(this.buttonStopCreate);
            this.panel3.Controls.Add(this.buttonBuyFast);
            this.panel3.Controls.Add(this.buttonSallFast);
            this.panel3.Controls.Add(this.buttonJornal);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.textBoxBid);
            this.panel3.Controls.Add(this.textBoxCloseDial);
            this.panel3.Controls.Add(this.label1);
            this.panel3.Controls.Add(this.buttonClosePoz);
            this.panel3.Controls.Add(this.textBoxOpenDial);
            this.panel3.Location = new System.Drawing.Point(131, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(448, 427);
            this.panel3.TabIndex = 33;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(305, 398);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 34;
            this.label5.Text = "Аск";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(305, 372);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 13);
            this.label4.TabIndex = 33;
            this.label4.Text = "Бид";
            // 
            // textBoxAsk
            // 
            this.textBoxAsk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.textBoxAsk.BackColor = System.Drawing.Color.Lime;
            this.textBoxAsk.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxAsk.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxAsk.Location = new System.Drawing.Point(346, 395);
            this.textBoxAsk.Name = "textBoxAsk";
            this.textBoxAsk.ReadOnly = true;
            this.textBoxAsk.Size = new System.Drawing.Size(97, 20);
            this.textBoxAsk.TabIndex = 32;
            // 
            // textBoxNumberDeal
            // 
            this.textBoxNumberDeal.Location = new System.Drawing.Point(157, 369);
            this.textBoxNumberDeal.Name = "textBoxNumberDeal";
            this.textBoxNumberDeal.Size = new System.Drawing.Size(141, 20);
            this.textBoxNumberDeal.TabIndex = 31;
            // 
            // buttonErase
            // 
            this.buttonErase.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonErase.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonErase.Location = new System.Drawing.Point(302, 337);
            this.buttonErase.Name = "buttonErase";
            this.buttonErase.Size = new System.Drawing.Size(141, 23);
            this.buttonErase.TabIndex = 30;
            this.buttonErase.Text = "Удалить из списка";
            this.buttonErase.UseVisualStyleBackColor = true;
            this.buttonErase.Click += new System.EventHandler(this.buttonErase_Click);
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(302, 29);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(141, 23);
            this.buttonAbort.TabIndex = 29;
            this.buttonAbort.Text = "Отключить";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // buttonBotDelete
            // 
            this.buttonBotDelete.Location = new System.Drawing.Point(12, 86);
            this.buttonBotDelete.Name = "buttonBotDelete";
            this.buttonBotDelete.Size = new System.Drawing.Size(141, 23);
            this.buttonBotDelete.TabIndex = 10;
            this.buttonBotDelete.Text = "Удалить выбраный";
            this.buttonBotDelete.UseVisualStyleBackColor = true;
            this.buttonBotDelete.Click += new System.EventHandler(this.buttonBotDelete_Click);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(261, 108);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 13);
            this.label3.TabIndex = 16;
            this.label3.Text = "Платформа";
            // 
            // labelPlatform
            // 
            this.labelPlatform.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.labelPlatform.AutoSize = true;
            this.labelPlatform.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.labelPlatform.Location = new System.Drawing.Point(333, 108);
            this.labelPlatform.Name = "labelPlatform";
            this.labelPlatform.Size = new System.Drawing.Size(87, 13);
            this.labelPlatform.TabIndex = 15;
            this.labelPlatform.Text = "Подключение";
            // 
            // labelBotName
            // 
            this.labelBotName.AutoSize = true;
            this.labelBotName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.labelBotName.Location = new System.Drawing.Point(10, 12);
            this.labelBotName.Name = "labelBotName";
            this.labelBotName.Size = new System.Drawing.Size(41, 13);
            this.labelBotName.TabIndex = 28;
            this.labelBotName.Text = "label8";
            this.labelBotName.Visible = false;
            // 
            // buttonSettings
            // 
            this.buttonSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSettings.Location = new System.Drawing.Point(11, 29);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new System.Drawing.Size(142, 23);
            this.buttonSettings.TabIndex = 8;
            this.buttonSettings.Text = "Редактировать";
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new System.EventHandler(this.buttonSettings_Click);
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(261, 78);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Режим:";
            // 
            // labelStrategStat
            // 
            this.labelStrategStat.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelStrategStat.AutoSize = true;
            this.labelStrategStat.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 204);
            this.labelStrategStat.Location = new System.Drawing.Point(312, 78);
            this.labelStrategStat.Name = "labelStrategStat";
            this.labelStrategStat.Size = new System.Drawing.Size(47, 13);
            this.labelStrategStat.TabIndex = 10;
            this.labelStrategStat.Text = "Режим";
            // 
            // buttonStopCreate
            // 
            this.buttonStopCreate.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonStopCreate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonStopCreate.Location = new System.Drawing.Point(13, 337);
            this.buttonStopCreate.Name = "buttonStopCreate";
            this.buttonStopCreate.Size = new System.Drawing.Size(142, 23);
            this.buttonStopCreate.TabIndex = 26;
            this.buttonStopCreate.Text = "Выставить Стоп";
            this.buttonStopCreate.UseVisualStyleBackColor = true;
            this.buttonStopCreate.Click += new System.EventHandler(this.buttonStopCreate_Click);
            // 
            // buttonBuyFast
            // 
            this.buttonBuyFast.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonBuyFast.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonBuyFast.Location = new System.Drawing.Point(13, 366);
            this.buttonBuyFast.Name = "buttonBuyFast";
            this.buttonBuyFast.Size = new System.Drawing.Size(142, 23);
            this.buttonBuyFast.TabIndex = 4;
            this.buttonBuyFast.Text = "Купить";
            this.buttonBuyFast.UseVisualStyleBackColor = true;
            this.buttonBuyFast.Click += new System.EventHandler(this.buttonBuyFast_Click);
            // 
            // buttonSallFast
            // 
            this.buttonSallFast.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonSallFast.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSallFast.Location = new System.Drawing.Point(13, 395);
            this.buttonSallFast.Name = "buttonSallFast";
            this.buttonSallFast.Size = new System.Drawing.Size(142, 23);
            this.buttonSallFast.TabIndex = 8;
            this.buttonSallFast.Text = "Продать";
            this.buttonSallFast.UseVisualStyleBackColor = true;
            this.buttonSallFast.Click += new System.EventHandler(this.buttonSallFast_Click);
            // 
            // buttonJornal
            // 
            this.buttonJornal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonJornal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonJornal.Location = new System.Drawing.Point(11, 58);
            this.buttonJornal.Name = "buttonJornal";
            this.buttonJornal.Size = new System.Drawing.Size(142, 23);
            this.buttonJornal.TabIndex = 4;
            this.buttonJornal.Text = "Журнал";
            this.buttonJornal.UseVisualStyleBackColor = true;
            this.buttonJornal.Click += new System.EventHandler(this.buttonJornal_Click);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(173, 13);
            this.label2.TabIndex = 24;
            this.label2.Text = "10 последних закрытых позиций";
            // 
            // textBoxBid
            // 
            this.textBoxBid.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.textBoxBid.BackColor = System.Drawing.Color.Red;
            this.textBoxBid.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxBid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBoxBid.Location = new System.Drawing.Point(346, 369);
            this.textBoxBid.Name = "textBoxBid";
            this.textBoxBid.ReadOnly = true;
            this.textBoxBid.Size = new System.Drawing.Size(97, 20);
            this.textBoxBid.TabIndex = 14;
            // 
            // textBoxCloseDial
            // 
            this.textBoxCloseDial.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.textBoxCloseDial.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxCloseDial.Location = new System.Drawing.Point(4, 128);
            this.textBoxCloseDial.Multiline = true;
            this.textBoxCloseDial.Name = "textBoxCloseDial";
            this.textBoxCloseDial.ReadOnly = true;
            this.textBoxCloseDial.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxCloseDial.Size = new System.Drawing.Size(439, 86);
            this.textBoxCloseDial.TabIndex = 23;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 217);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(124, 13);
            this.label1.TabIndex = 22;
            this.label1.Text = "Все открытые позиции";
            // 
            // buttonClosePoz
            // 
            this.buttonClosePoz.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonClosePoz.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonClosePoz.Location = new System.Drawing.Point(156, 337);
            this.buttonClosePoz.Name = "buttonClosePoz";
            this.buttonClosePoz.Size = new System.Drawing.Size(142, 23);
            this.buttonClosePoz.TabIndex = 21;
            this.buttonClosePoz.Text = "Закрыть";
            this.buttonClosePoz.UseVisualStyleBackColor = true;
            this.buttonClosePoz.Click += new System.EventHandler(this.buttonClosePoz_Click);
            // 
            // textBoxOpenDial
            // 
            this.textBoxOpenDial.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.textBoxOpenDial.Cursor = System.Windows.Forms.Cursors.Hand;
            this.textBoxOpenDial.Location = new System.Drawing.Point(4, 233);
            this.textBoxOpenDial.Multiline = true;
            this.textBoxOpenDial.Name = "textBoxOpenDial";
            this.textBoxOpenDial.ReadOnly = true;
            this.textBoxOpenDial.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxOpenDial.Size = new System.Drawing.Size(439, 98);
            this.textBoxOpenDial.TabIndex = 20;
            // 
            // textBoxLenta
            // 
            this.textBoxLenta.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.textBoxLenta.Cursor = System.Windows.Forms.Cursors.Default;
            this.textBoxLenta.Location = new System.Drawing.Point(131, 3);
            this.textBoxLenta.Multiline = true;
            this.textBoxLenta.Name = "textBoxLenta";
            this.textBoxLenta.ReadOnly = true;
            this.textBoxLenta.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxLenta.Size = new System.Drawing.Size(448, 104);
            this.textBoxLenta.TabIndex = 31;
            // 
            // chart1
            // 
            this.chart1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chart1.BackColor = System.Drawing.SystemColors.Control;
            this.chart1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.Center;
            this.chart1.BackSecondaryColor = System.Drawing.Color.White;
            this.chart1.BorderlineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartAreaCandle.AlignWithChartArea = "ChartAreaCandleStrange";
            chartAreaCandle.BackColor = System.Drawing.Color.White;
            chartAreaCandle.CursorY.AutoScroll = false;
            chartAreaCandle.Name = "ChartAreaCandle";
            chartAreaCandle.Position.Auto = false;
            chartAreaCandle.Position.Height = 50F;
            chartAreaCandle.Position.Width = 100F;
            chartAreaCandleStrange.AlignWithChartArea = "ChartAreaCandle";
            chartAreaCandleStrange.AxisX.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartAreaCandleStrange.Name = "ChartAreaCandleStrange";
            chartAreaCandleStrange.Position.Auto = false;
            chartAreaCandleStrange.Position.Height = 40F;
            chartAreaCandleStrange.Position.Width = 94F;
            chartAreaCandleStrange.Position.X = 3F;
            chartAreaCandleStrange.Position.Y = 50F;
            chartAreaSignal.AlignWithChartArea = "ChartAreaCandle";
            chartAreaSignal.AxisX.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartAreaSignal.AxisY.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartAreaSignal.Name = "ChartAreaSignal";
            chartAreaSignal.Position.Auto = false;
            chartAreaSignal.Position.Height = 8F;
            chartAreaSignal.Position.Width = 94F;
            chartAreaSignal.Position.X = 3F;
            chartAreaSignal.Position.Y = 92F;
            this.chart1.ChartAreas.Add(chartAreaCandle);
            this.chart1.ChartAreas.Add(chartAreaCandleStrange);
            this.chart1.ChartAreas.Add(chartAreaSignal);
            this.chart1.Cursor = System.Windows.Forms.Cursors.Cross;
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chart1.Legends.Add(legend1);
            this.chart1.Location = new System.Drawing.Point(3, 3);
            this.chart1.Name = "chart1";
            seriesCandle.BorderWidth = 2;
            seriesCandle.ChartArea = "ChartAreaCandle";
            seriesCandle.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Stock;
            seriesCandle.Color = System.Drawing.Color.Black;
            seriesCandle.EmptyPointStyle.BorderWidth = 3;
            seriesCandle.EmptyPointStyle.Color = System.Drawing.Color.Black;
            seriesCandle.Legend = "Legend1";
            seriesCandle.Name = "SeriesCandle";
            seriesCandle.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            seriesCandle.YValuesPerPoint = 4;
            seriesCandleStrange.BorderWidth = 2;
            seriesCandleStrange.ChartArea = "ChartAreaCandleStrange";
            seriesCandleStrange.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Stock;
            seriesCandleStrange.Color = System.Drawing.Color.Black;
            seriesCandleStrange.Legend = "Legend1";
            seriesCandleStrange.Name = "SeriesCandleStrange";
            seriesCandleStrange.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            seriesCandleStrange.YValuesPerPoint = 4;
            seriesSignal.BorderWidth = 3;
            seriesSignal.ChartArea = "ChartAreaSignal";
            seriesSignal.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            seriesSignal.Color = System.Drawing.Color.Lime;
            seriesSignal.Legend = "Legend1";
            seriesSignal.Name = "SeriesSignal";
            seriesDeal.ChartArea = "ChartAreaCandle";
            seriesDeal.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            seriesDeal.Legend = "Legend1";
            seriesDeal.Name = "SeriesDeal";
            seriesDeal.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chart1.Series.Add(seriesCandle);
            this.chart1.Series.Add(seriesCandleStrange);
            this.chart1.Series.Add(seriesSignal);
            this.chart1.Series.Add(seriesDeal);
            this.chart1.Size = new System.Drawing.Size(820, 616);
            this.chart1.TabIndex = 29;
            this.chart1.Text = "chartMarket";
            // 
            // tabControlBot
            // 
            this.tabControlBot.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tabControlBot.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlBot.Location = new System.Drawing.Point(12, 3);
            this.tabControlBot.Name = "tabControlBot";
            this.tabControlBot.SelectedIndex = 0;
            this.tabControlBot.Size = new System.Drawing.Size(813, 21);
            this.tabControlBot.TabIndex = 35;
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.panel2.BackColor = System.Drawing.SystemColors.Window;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Location = new System.Drawing.Point(702, 215);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(589, 438);
            this.panel2.TabIndex = 36;
            // 
            // panel4
            // 
            this.panel4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.labelQuikDLLStat);
            this.panel4.Controls.Add(this.label9);
            this.panel4.Controls.Add(this.labelQuikDDEStat);
            this.panel4.Controls.Add(this.label10);
            this.panel4.Controls.Add(this.labelSmartComStat);
            this.panel4.Controls.Add(this.label7);
            this.panel4.Controls.Add(this.buttonSysLogDialog);
            this.panel4.Controls.Add(this.buttonAbortAll);
            this.panel4.Controls.Add(this.buttonBotAdd);
            this.panel4.Controls.Add(this.buttonSetAll);
            this.panel4.Location = new System.Drawing.Point(833, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(448, 93);
            this.panel4.TabIndex = 37;
            // 
            // labelQuikDLLStat
            // 
            this.labelQuikDLLStat.AutoSize = true;
            this.labelQuikDLLStat.Location = new System.Drawing.Point(225, 75);
            this.labelQuikDLLStat.Name = "labelQuikDLLStat";
            this.labelQuikDLLStat.Size = new System.Drawing.Size(59, 13);
            this.labelQuikDLLStat.TabIndex = 17;
            this.labelQuikDLLStat.Text = "disconnect";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(167, 75);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(49, 13);
            this.label9.TabIndex = 16;
            this.label9.Text = "QuikDLL";
            // 
            // labelQuikDDEStat
            // 
            this.labelQuikDDEStat.AutoSize = true;
            this.labelQuikDDEStat.Location = new System.Drawing.Point(225, 42);
            this.labelQuikDDEStat.Name = "labelQuikDDEStat";
            this.labelQuikDDEStat.Size = new System.Drawing.Size(59, 13);
            this.labelQuikDDEStat.TabIndex = 15;
            this.labelQuikDDEStat.Text = "disconnect";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(167, 42);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(52, 13);
            this.label10.TabIndex = 14;
            this.label10.Text = "QuikDDE";
            // 
            // labelSmartComStat
            // 
            this.labelSmartComStat.AutoSize = true;
            this.labelSmartComStat.Location = new System.Drawing.Point(225, 13);
            this.labelSmartComStat.Name = "labelSmartComStat";
            this.labelSmartComStat.Size = new System.Drawing.Size(59, 13);
            this.labelSmartComStat.TabIndex = 13;
            this.labelSmartComStat.Text = "disconnect";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(164, 13);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 13);
            this.label7.TabIndex = 12;
            this.label7.Text = "SmartCom";
            // 
            // buttonSysLogDialog
            // 
            this.buttonSysLogDialog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonSysLogDialog.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSysLogDialog.Location = new System.Drawing.Point(302, 49);
            this.buttonSysLogDialog.Name = "buttonSysLogDialog";
            this.buttonSysLogDialog.Size = new System.Drawing.Size(141, 23);
            this.buttonSysLogDialog.TabIndex = 11;
            this.buttonSysLogDialog.Text = "Системный лог";
            this.buttonSysLogDialog.UseVisualStyleBackColor = true;
            this.buttonSysLogDialog.Click += new System.EventHandler(this.buttonSysLogDialog_Click);
            // 
            // buttonAbortAll
            // 
            this.buttonAbortAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonAbortAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonAbortAll.Location = new System.Drawing.Point(302, 8);
            this.buttonAbortAll.Name = "buttonAbortAll";
            this.buttonAbortAll.Size = new System.Drawing.Size(141, 23);
            this.buttonAbortAll.TabIndex = 10;
            this.buttonAbortAll.Text = "Отключить все";
            this.buttonAbortAll.UseVisualStyleBackColor = true;
            this.buttonAbortAll.Click += new System.EventHandler(this.buttonAbortAll_Click);
            // 
            // buttonBotAdd
            // 
            this.buttonBotAdd.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonBotAdd.Location = new System.Drawing.Point(12, 8);
            this.buttonBotAdd.Name = "buttonBotAdd";
            this.buttonBotAdd.Size = new System.Drawing.Size(141, 23);
            this.buttonBotAdd.TabIndex = 9;
            this.buttonBotAdd.Text = "Добавить";
            this.buttonBotAdd.UseVisualStyleBackColor = true;
            this.buttonBotAdd.Click += new System.EventHandler(this.buttonBotAdd_Click);
            // 
            // panel5
            // 
            this.panel5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.panel5.BackColor = System.Drawing.SystemColors.Window;
            this.panel5.Controls.Add(this.textBoxLenta);
            this.panel5.Location = new System.Drawing.Point(702, 102);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(589, 142);
            this.panel5.TabIndex = 38;
            // 
            // buttonAutoTester
            // 
            this.buttonAutoTester.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonAutoTester.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonAutoTester.Location = new System.Drawing.Point(10, 581);
            this.buttonAutoTester.Name = "buttonAutoTester";
            this.buttonAutoTester.Size = new System.Drawing.Size(217, 23);
            this.buttonAutoTester.TabIndex = 18;
            this.buttonAutoTester.Text = "Автотестер";
            this.buttonAutoTester.UseVisualStyleBackColor = true;
            this.buttonAutoTester.Visible = false;
            this.buttonAutoTester.Click += new System.EventHandler(this.buttonAutoTester_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.panel1.Controls.Add(this.buttonAutoTester);
            this.panel1.Controls.Add(this.labelSimpleCandleData);
            this.panel1.Controls.Add(this.labelHACandleData);
            this.panel1.Controls.Add(this.labelYValue);
            this.panel1.Controls.Add(this.chart1);
            this.panel1.Location = new System.Drawing.Point(2, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(825, 623);
            this.panel1.TabIndex = 46;
            // 
            // labelSimpleCandleData
            // 
            this.labelSimpleCandleData.Location = new System.Drawing.Point(10, 3);
            this.labelSimpleCandleData.Name = "labelSimpleCandleData";
            this.labelSimpleCandleData.Size = new System.Drawing.Size(131, 135);
            this.labelSimpleCandleData.TabIndex = 43;
            this.labelSimpleCandleData.Text = "labelSimpleCandleData";
            this.labelSimpleCandleData.Visible = false;
            // 
            // labelHACandleData
            // 
            this.labelHACandleData.Location = new System.Drawing.Point(25, 328);
            this.labelHACandleData.Name = "labelHACandleData";
            this.labelHACandleData.Size = new System.Drawing.Size(151, 155);
            this.labelHACandleData.TabIndex = 44;
            this.labelHACandleData.Text = "labelHACandleData";
            this.labelHACandleData.Visible = false;
            // 
            // labelYValue
            // 
            this.labelYValue.Location = new System.Drawing.Point(720, 75);
            this.labelYValue.Name = "labelYValue";
            this.labelYValue.Size = new System.Drawing.Size(92, 24);
            this.labelYValue.TabIndex = 45;
            this.labelYValue.Text = "labelYValue";
            this.labelYValue.Visible = false;
            // 
            // RobotUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1291, 661);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.tabControlBot);
            this.Controls.Add(this.panel5);
            this.Name = "RobotUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stock Pattern Trader";
            this.Load += new System.EventHandler(this.RobotUI_Load);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button buttonSetAll;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonStopCreate;
        private System.Windows.Forms.Button buttonBuyFast;
        private System.Windows.Forms.Button buttonSallFast;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxBid;
        private System.Windows.Forms.TextBox textBoxCloseDial;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonClosePoz;
        private System.Windows.Forms.TextBox textBoxOpenDial;
        private System.Windows.Forms.Button buttonJornal;
        private System.Windows.Forms.TextBox textBoxLenta;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
        private System.Windows.Forms.TabControl tabControlBot;
        private System.Windows.Forms.Label labelStrategStat;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label labelPlatform;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Button buttonBotDelete;
        private System.Windows.Forms.Button buttonBotAdd;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.Label labelBotName;
        private System.Windows.Forms.Button buttonSettings;
        private System.Windows.Forms.Button buttonAbortAll;
        private System.Windows.Forms.Button buttonErase;
        private System.Windows.Forms.TextBox textBoxNumberDeal;
        private System.Windows.Forms.Button buttonSysLogDialog;
        private System.Windows.Forms.TextBox textBoxAsk;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label labelSmartComStat;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label labelQuikDDEStat;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelQuikDLLStat;
        private System.Windows.Forms.Label label9;
        private VerticalLabel labelSimpleCandleData;
        private VerticalLabel labelHACandleData;
        private VerticalLabel labelYValue;
        private System.Windows.Forms.Button buttonAutoTester;
        private System.Windows.Forms.Panel panel1;
    }
}
