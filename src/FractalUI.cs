/*
 * Shows a tracker's candle history in a window and lets the user pick, browse and mine fractal
 * patterns in it. The tracker and its strategy hold all the data: Book has the candles, Pat has
 * the current pattern and FindInTest has the backtest matches. The tracker raises events, possibly
 * from another thread; the handlers re-post themselves onto the UI thread with Invoke and then
 * redraw the main chart. Chart series 0 holds candles, series 1 holds fractal marks, and a
 * "patternWave" line series is added on first use. Settings edits go through Save and then
 * SetPattern, in that order, and every view change ends in ReSize, which fits the price axis to
 * the visible window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bot
{
    /// <summary>
    /// The form owns no data of its own beyond the last cursor position. It reads everything from
    /// the tracker and writes settings back to it.
    /// </summary>
    public class FractalUI : Form
    {
        /// <summary>
        /// The tracker passed to the constructor. Every handler below reads from it and writes to
        /// it, so it must be set before any event can fire.
        /// </summary>
        FractalTracker Tracker;

        #region interface

        private Label label4;
        private ComboBox comboBoxClose;
        private Button buttonColor;
        private Label label5;
        private ComboBox comboBoxMinMaxIntro;
        private Panel panelFindPattern;
        private Button buttonTuPattern;
        private NumericUpDown numericUpDownNumberPattern;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart4Candle;
        private TextBox textBoxReport;
        private Panel panel1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
        private Label label2;
        private ComboBox comboBoxLenght;
        private Label label3;
        private ComboBox comboBoxExpand;
        private TextBox textBoxPath;
        private Button buttonSendHistory;
        private Button buttonEquity;
        private Panel panelSettings;
        private Button buttonTimeOut;
        private Panel panelButtons;
        private Button buttonReLoad;
        private Button buttonAutoParse;
        private Button buttonSettings;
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

        #endregion

        /// <summary>
        /// InitializeComponent must run first, because RePaintColorForm and every later line touch
        /// the controls it creates. The combo handlers are attached here, before Load runs. When
        /// PatternFractalUI_Load sets the combo texts, each change already triggers Save and
        /// SetPattern.
        /// </summary>
        public FractalUI(FractalTracker _Tracker)
        {
            InitializeComponent(); RePaintColorForm(); Tracker = _Tracker;
            comboBoxExpand.SelectedIndexChanged += new EventHandler(comboBoxExpand_TextChanged);
            comboBoxLenght.SelectedIndexChanged += new EventHandler(comboBoxLenght_TextChanged);
            comboBoxMinMaxIntro.SelectedIndexChanged += new EventHandler(comboBoxMinMaxIntro_TextChanged);
            comboBoxClose.SelectedIndexChanged += new EventHandler(comboBoxClose_TextChanged);

            Tracker.NeadToRelaodCandleEvent += new Action(Tracker_NeadToRelaodEvent);
            Tracker.NeadToReloadPathEvent += new Action(Tracker_NeadToReloadPathEvent);
            Tracker.MyStrateg.NewPatternSetEvent += new Action(MyStrateg_NewPatternSetEvent);
            Tracker.BackTestIsOverEvent += new Action(Tracker_BackTestIsOverEvent);

            chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chart.ChartAreas[0].CursorX.IsUserEnabled = true;
            chart.ChartAreas[0].CursorY.AxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            chart.ChartAreas[0].CursorY.IsUserEnabled = true;
            chart.ChartAreas[0].CursorY.LineColor = System.Drawing.Color.Blue;
            chart.ChartAreas[0].CursorY.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;
            chart.ChartAreas[0].CursorX.LineColor = System.Drawing.Color.Blue;
            chart.ChartAreas[0].CursorX.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dot;

            chart.AxisScrollBarClicked += new EventHandler<System.Windows.Forms.DataVisualization.Charting.ScrollBarEventArgs>(chart1_AxisScrollBarClicked);
            chart.AxisViewChanged += new EventHandler<System.Windows.Forms.DataVisualization.Charting.ViewEventArgs>(chart1_AxisViewChanged);
            chart.CursorPositionChanged += new EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(chart1_CursorPositionChanged);

            numericUpDownNumberPattern.ValueChanged += new EventHandler(numericUpDownNumberPattern_ValueChanged);

            ColorKeeper.NeedToRePaintFormEvent += new Action(ColorKeeper_NeedToRePaintFormEvent); 
            Tracker.MyStrateg.equityMaster.GoTooPatternEvent += new Action<int>(equityMaster_GoTooPatternEvent);

            // The Long/Short lists are filled once here, before their handler is attached, so this
            // first fill does not run SetLongShortSet a second time.
            comboBoxLS.Text = "Long";
            SetLongShortSet();
            comboBoxLS.SelectedIndexChanged += new EventHandler(comboBoxLS_TextChanged);

            Tracker.NewCursorPozitionEvent += new Action<int>(Tracker_NewCursorPozitionEvent);
        }

        /// <summary>
        /// Navigates to a pattern number chosen in the equity view. The number must lie within the
        /// numeric control's Minimum..Maximum, or the Value setter throws. Setting Value also fires
        /// ValueChanged, which can call GoToPattern before the explicit call below.
        /// </summary>
        void equityMaster_GoTooPatternEvent(int numberPattern)
        {
            if (this.InvokeRequired)
                this.Invoke(new Action<int>(equityMaster_GoTooPatternEvent), numberPattern);
            else
            {
                this.Activate();
                this.Refresh();
                numericUpDownNumberPattern.Value = numberPattern;
                GoToPattern(numberPattern);
            }
        }

        void ColorKeeper_NeedToRePaintFormEvent()
        {
            RePaintCandle();
            RePaintColorForm();
        }

        /// <summary>
        /// An empty selection is skipped, so the tracker only ever receives one of the listed range
        /// strings.
        /// </summary>
        void comboBoxMinMaxIntro_TextChanged(object sender, EventArgs e)
        {
            if (comboBoxMinMaxIntro.Text != "")
                Tracker.SetMaxMinFromString(comboBoxMinMaxIntro.Text);
        }

        /// <summary>
        /// Moves the chart to the match with the chosen 1-based number. The handler does nothing
        /// while Maximum holds the exact value tested below.
        /// </summary>
        void numericUpDownNumberPattern_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownNumberPattern.Maximum == 100000000)
                return;
            GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value));
        }

        /// <summary>
        /// Runs when a backtest ends. It re-enables the form that buttonReLoad_Click_1 disabled,
        /// recolors the candles, fills the report and unlocks the mining controls. It also selects
        /// the match whose first candle equals the current pattern's first candle.
        /// </summary>
        void Tracker_BackTestIsOverEvent()
        {
            if (InvokeRequired)
                this.Invoke(new Action(Tracker_BackTestIsOverEvent));
            else
            {
                Enabled = true;

                RePaintCandle();

                if (Tracker.MyStrateg._Deal != 0)
                {
                    // Maximum is raised before Value is assigned, so the new value stays in range.
                    numericUpDownNumberPattern.Maximum = Convert.ToInt32(Tracker.MyStrateg._Deal);
                    FractalPattern[] findPattern = Tracker.MyStrateg.FindInTest;
                    // razniza is the 1-based position of the match, and it stays 1 if no match is
                    // found. If several matches share the first candle, the last one wins.
                    // Example: a match at FindInTest[2] gives Value = 3, and that assignment fires
                    // ValueChanged, which then navigates to it.
                    int razniza = 1;
                    for (int i = 0; i < findPattern.Length; i++)
                    {
                        if (findPattern[i].candle[0].numberInArray == Tracker.MyStrateg.Pat.candle[0].numberInArray)
                            razniza = i + 1;
                    }
                    numericUpDownNumberPattern.Value = razniza;
                }

                textBoxReport.Text = Tracker.MyStrateg.report;
                StopAutoMiner();
                PaintPatternInTracker();
            }
        }

        /// <summary>
        /// Draws match number (1-based) as a zigzag line, then animates the zoomed view. First the
        /// view width is stepped toward expandMore one unit at a time. Then the view is scrolled
        /// one unit at a time until it starts 10 candles before the pattern. The chart is redrawn
        /// only every few steps, so the movement looks gradual without a repaint on each step.
        /// </summary>
        void GoToPattern(int number)
        {
            FractalPattern[] pattern = Tracker.MyStrateg.FindInTest;
            // A number above the deal count, or a missing match list, leaves the chart untouched.
            // The numeric control's Minimum of 1 keeps number - 1 from going below 0.
            if (pattern == null || Tracker.MyStrateg._Deal < number)
                return;

            #region draw pattern
            // The line series is created once with its style. After that it is only cleared and
            // recolored, so a color change from ColorKeeper takes effect on the next draw.
            if (chart.Series.FindByName("patternWave") == null)
            {
                chart.Series.Add("patternWave");
                chart.Series.FindByName("patternWave").ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                chart.Series.FindByName("patternWave").YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
                chart.Series.FindByName("patternWave").Color = ColorKeeper.PatternCandleColor;
                chart.Series.FindByName("patternWave").BorderWidth = 3;
            }
            else
            {
                chart.Series.FindByName("patternWave").Points.Clear();
                chart.Series.FindByName("patternWave").Color = ColorKeeper.PatternCandleColor;
            }
          
            FractalPattern findPattern = pattern[number - 1];
            // Down points are plotted at their low and other points at their high, so consecutive
            // points form the zigzag of the pattern.
            for (int i = 0; i < findPattern._lenght; i++)
            {
                if (findPattern.pattern[i].IsDown)
                    chart.Series.FindByName("patternWave").Points.AddXY(findPattern.pattern[i].index, findPattern.pattern[i].LowPrise);
                else
                    chart.Series.FindByName("patternWave").Points.AddXY(findPattern.pattern[i].index, findPattern.pattern[i].Hiprise);
            }
            #endregion

            // The X value of the pattern's first candle. The view aims to start 10 units before
            // it.
            int patternsite = findPattern.candle[0].numberInArray;

            // With fewer than 210 candles, only the line is drawn and the view is not moved.
            if (chart.Series[0].Points.Count < 210)
                return;
            int Look = 0;
            int sizeDifference = 0;
            // Target view width is twice the pattern's candle count, clamped between 50 and the
            // number of points. Example: 30 candles give 60, 12 candles give 24, which is raised
            // to 50.
            int expandMore = findPattern.candle.Length * 2;
            int expandMoreReserv = int.MinValue; ;

            if (expandMore < 50)
                expandMore = 50;

            if (expandMore > chart.Series[0].Points.Count)
                expandMore = chart.Series[0].Points.Count;

            // An unzoomed view already shows everything, so no animation is needed.
            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                return;

            // sizeDifference is the absolute gap between the current width and the target width;
            // it sets how often the width phase repaints. Example: width 200 and target 60 give
            // 140, and 140 / 40 = 3, so a repaint happens every 4 steps.
            if (chart.ChartAreas[0].AxisX.ScaleView.Size > expandMore)
                sizeDifference = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Size) - expandMore;
            else
                sizeDifference = expandMore - Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Size);

            // The loop only exits through the returns in the position phase. The width phase
            // therefore always finishes before any scrolling starts.
            while (true)
            {
                if (chart.ChartAreas[0].AxisX.ScaleView.Size != expandMore)
                {
                    Look++;
                    if (chart.ChartAreas[0].AxisX.ScaleView.Size > expandMore)
                        chart.ChartAreas[0].AxisX.ScaleView.Size = chart.ChartAreas[0].AxisX.ScaleView.Size - 1;
                    else
                        chart.ChartAreas[0].AxisX.ScaleView.Size = chart.ChartAreas[0].AxisX.ScaleView.Size + 1;

                    if (Look > sizeDifference / 40)
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        chart.Refresh();
                        Look = 0;
                    }
                }
                else
                {
                    Look++;
                    double previousPosition = chart.ChartAreas[0].AxisX.ScaleView.Position;
                    if (chart.ChartAreas[0].AxisX.ScaleView.Position < patternsite - 10)
                    {
                        // The distance to the target position is captured once, on the first
                        // scrolling step. It throttles repaints to every distance / 30 steps; for
                        // example, 90 units repaint every 4 steps.
                        if (expandMoreReserv == int.MinValue)
                            expandMoreReserv = patternsite - 10 - Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position);

                        chart.ChartAreas[0].AxisX.ScaleView.Position = chart.ChartAreas[0].AxisX.ScaleView.Position + 1;
                    }
                    else if (chart.ChartAreas[0].AxisX.ScaleView.Position > patternsite - 10)
                    {
                        if (expandMoreReserv == int.MinValue)
                            expandMoreReserv = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position) - (patternsite - 10);

                        chart.ChartAreas[0].AxisX.ScaleView.Position = chart.ChartAreas[0].AxisX.ScaleView.Position - 1;
                    }
                    else
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        return;
                    }

                    // If assigning the position did not move the view, further steps cannot reach
                    // the target. The axis is refit and the loop ends here instead of spinning.
                    if (chart.ChartAreas[0].AxisX.ScaleView.Position == previousPosition)
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        return;
                    }

                    if (Look > expandMoreReserv / 30)
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        chart.Refresh();
                        Look = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Draws the tracker's current pattern as the same zigzag line that GoToPattern uses,
        /// without moving the view. With no current pattern, the old line stays as it was.
        /// </summary>
        void PaintPatternInTracker()
        {
            FractalPattern fractalPattern = Tracker.MyStrateg.Pat;

            if (fractalPattern == null)
                return;
            #region draw pattern
            if (chart.Series.FindByName("patternWave") == null)
            {
                chart.Series.Add("patternWave");
                chart.Series.FindByName("patternWave").ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
                chart.Series.FindByName("patternWave").YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
                chart.Series.FindByName("patternWave").Color = ColorKeeper.PatternCandleColor;
                chart.Series.FindByName("patternWave").BorderWidth = 3;
            }
            else
            {
                chart.Series.FindByName("patternWave").Points.Clear();
                chart.Series.FindByName("patternWave").Color = ColorKeeper.PatternCandleColor;
            }
            for (int i = 0; i < fractalPattern._lenght; i++)
            {
                if (fractalPattern.pattern[i].IsDown)
                    chart.Series.FindByName("patternWave").Points.AddXY(fractalPattern.pattern[i].index, fractalPattern.pattern[i].LowPrise);
                else
                    chart.Series.FindByName("patternWave").Points.AddXY(fractalPattern.pattern[i].index, fractalPattern.pattern[i].Hiprise);
            }
            #endregion
        }

        /// <summary>
        /// Recolors every candle from Book and numbers each run of consecutive pattern candles
        /// through the point Tag. It relies on series 0 having at least as many points as Book,
        /// which the reload handler ensures. Example: flags F,T,T,F,T put Tag "1" on index 1 and
        /// "2" on index 4.
        /// </summary>
        void RePaintCandle()
        {
            Indikators[] candls = Tracker.MyStrateg.Book;
            if (candls == null)
                return;
            int numberCandle = 1;
            for (int i = 0; i < candls.Length; i++)
            {
                // Tags are cleared first, so numbers left from an earlier pattern do not stay on
                // the chart.
                chart.Series[0].Points[i].Tag = null;

                if (candls[i].isPatternCandle == true)
                {
                    chart.Series[0].Points[i].Color = ColorKeeper.PatternCandleColor;

                    // A run starts at index 0 or where the previous point is not already
                    // pattern-colored. Because of this check, the loop must go left to right.
                    if (i == 0 || chart.Series[0].Points[i - 1].Color != ColorKeeper.PatternCandleColor)
                    {
                        chart.Series[0].Points[i].Tag = numberCandle.ToString();
                        numberCandle++;
                    }
                }
                else
                if (candls[i].CandleSimple.open < candls[i].CandleSimple.close)
                    chart.Series[0].Points[i].Color = ColorKeeper.UpCandleColor;
                else
                    chart.Series[0].Points[i].Color = ColorKeeper.DownCandleColor;
            }
        }

        /// <summary>
        /// Applies the ColorKeeper background to the form, the two panels and both charts,
        /// including their areas' secondary colors so gradients stay flat.
        /// </summary>
        void RePaintColorForm()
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
        /// The strategy chose a new pattern; the tracker redraws it in the small chart.
        /// </summary>
        void MyStrateg_NewPatternSetEvent()
        {
            if (this.InvokeRequired)
                this.Invoke(new Action(MyStrateg_NewPatternSetEvent));
            else
                ReloadPattern();
        }

        /// <summary>
        /// Shows the tracker's current history path in the read-only box.
        /// </summary>
        void Tracker_NeadToReloadPathEvent()
        {
            if (this.InvokeRequired)
                this.Invoke(new Action(Tracker_NeadToReloadPathEvent));
            else
                textBoxPath.Text = Tracker.pathToHistory;
        }

        /// <summary>
        /// Rebuilds the candle chart from Book. ZoomReset undoes one zoom level per call, so it is
        /// called until no zoom is left.
        /// </summary>
        void Tracker_NeadToRelaodEvent()
        {
            if (this.InvokeRequired)
                this.Invoke(new Action(Tracker_NeadToRelaodEvent));
            else
            {
                #region reLoad All

                chart.Series[0].Points.Clear(); 

                while (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                    chart.ChartAreas[0].AxisX.ScaleView.ZoomReset();

                Indikators[] candlsSimples = Tracker.MyStrateg.Book; 

                for (int i = 0; i < candlsSimples.Length; i++)
                    LoadNewSimpleCandle(candlsSimples[i]);

                this.Refresh();

                // LoadNewSimpleCandle fixes a 200-wide view when the 200th point arrives. So with
                // more than 200 candles the first 200 are fitted. With exactly 200, the zoomed
                // branch fits from the view position. With fewer, all points are fitted.
                if (chart.Series[0].Points.Count > 200)
                    ReSize(0, 200);
                else if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                    ReSize(0, chart.Series[0].Points.Count);

                else
                    ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), chart.Series[0].Points.Count);

                // Fractal marks are redrawn after the candles so they use the same loaded Book.
                RePaintFractal();
                #endregion
            }
        }

        /// <summary>
        /// Appends one candle with X set to its numberInArray and its time string as the axis
        /// label. A positive move gets the up color and a negative move the down color. A zero move
        /// keeps the series' default color.
        /// </summary>
        void LoadNewSimpleCandle(Indikators newCandle)
        {
            chart.Series[0].Points.AddXY(newCandle.numberInArray, newCandle.CandleSimple.low, newCandle.CandleSimple.high, newCandle.CandleSimple.open, newCandle.CandleSimple.close);
            chart.Series[0].Points[chart.Series[0].Points.Count - 1].AxisLabel = newCandle.CandleSimple.time.ToString();

            if (newCandle.moveSimple > 0)
                chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorKeeper.UpCandleColor;
            else if (newCandle.moveSimple < 0)
                chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorKeeper.DownCandleColor;

            // When the 200th point is added to an unzoomed chart, the view becomes a 200-point
            // window at the start. That window is what the reload handler then fits.
            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && chart.Series[0].Points.Count == 200)
            {
                chart.ChartAreas[0].AxisX.ScaleView.Size = 200;
                chart.ChartAreas[0].AxisX.ScaleView.Position = 0;
            }
        }

        /// <summary>
        /// Marks fractals in series 1 at the candle's array index. Up marks sit slightly above the
        /// high and down marks slightly below the low, and a candle can carry both. The gap shrinks
        /// as prices grow: 0.5% below 100, 0.2% below 10000, 0.02% above. Example: a high of 50 is
        /// marked at 50.25.
        /// </summary>
        void RePaintFractal()
        {
            chart.Series[1].Points.Clear();
            Indikators[] candlsSimples = Tracker.MyStrateg.Book;

            for (int i = 0; i < candlsSimples.Length; i++)
            {
                #region paint knoll
                if (candlsSimples[i].Fractal != null)
                {
                    if (candlsSimples[i].Fractal.IsUp == true)
                    {
                        if (candlsSimples[i].CandleSimple.high < 100)
                            chart.Series[1].Points.AddXY(i, candlsSimples[i].CandleSimple.high * 1.005);
                        else if (candlsSimples[i].CandleSimple.high < 10000)
                            chart.Series[1].Points.AddXY(i, candlsSimples[i].CandleSimple.high * 1.002);
                        else
                            chart.Series[1].Points.AddXY(i, candlsSimples[i].CandleSimple.high * 1.0002);

                        chart.Series[1].Points[chart.Series[1].Points.Count - 1].Color = Color.Green;
                    }
                    if (candlsSimples[i].Fractal.IsDown == true)
                    {
                        if (candlsSimples[i].CandleSimple.low < 100)
                            chart.Series[1].Points.AddXY(i, candlsSimples[i].CandleSimple.low * 0.995);
                        else if (candlsSimples[i].CandleSimple.low < 10000)
                            chart.Series[1].Points.AddXY(i, candlsSimples[i].CandleSimple.low * 0.998);
                        else
                            chart.Series[1].Points.AddXY(i, candlsSimples[i].CandleSimple.low * 0.9998);

                        chart.Series[1].Points[chart.Series[1].Points.Count - 1].Color = Color.Red;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Fits the secondary price axis to candles start..end of Book and sets candle width and
        /// label spacing from the visible width. Empty, negative or reversed ranges return before
        /// any change.
        /// </summary>
        void ReSize(int start, int end)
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

            // A minimum or maximum equal to double.MaxValue or 0 is treated as no result, and the
            // axis range is left as it was. Padding uses the same tiers as the fractal marks; for
            // example, min 1200 and max 1300 give 1197.6..1302.6.
            if (min != double.MaxValue && min != 0 && max != 0 && max != double.MaxValue)
            {
                if (min < 100)
                {
                    chart.ChartAreas[0].AxisY2.Minimum = min * 0.995;
                    chart.ChartAreas[0].AxisY2.Maximum = max * 1.005;
                }
                else if (min < 10000)
                {
                    chart.ChartAreas[0].AxisY2.Minimum = min * 0.998;
                    chart.ChartAreas[0].AxisY2.Maximum = max * 1.002;
                }
                else
                {
                    chart.ChartAreas[0].AxisY2.Minimum = min * 0.9998;
                    chart.ChartAreas[0].AxisY2.Maximum = max * 1.0002;
                }
            }
            // Narrower windows get thicker candles: width under 20 gives 5, under 50 gives 3,
            // under 200 gives 2, otherwise 1.
            if (chart.ChartAreas[0].AxisX.ScaleView.Size < 20)
                chart.Series[0].BorderWidth = 5;
            else if (chart.ChartAreas[0].AxisX.ScaleView.Size < 50)
                chart.Series[0].BorderWidth = 3;
            else if (chart.ChartAreas[0].AxisX.ScaleView.Size < 200)
                chart.Series[0].BorderWidth = 2;
            else chart.Series[0].BorderWidth = 1;

            // About 20 labels fill the view. Convert.ToInt32 rounds half to even, so width 30
            // gives 2 and width 50 also gives 2. An unzoomed chart of 300 points gets an interval
            // of 15.
            if (chart.ChartAreas[0].AxisX.ScaleView.Size > 10)
                chart.ChartAreas[0].AxisX.Interval = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Size / 20);
            else if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && chart.Series[0].Points.Count > 10)
                chart.ChartAreas[0].AxisX.Interval = chart.Series[0].Points.Count / 20;
        }

        /// <summary>
        /// After any zoom or scroll, refits the axis to the whole range when unzoomed, or to the
        /// visible window when zoomed.
        /// </summary>
        void chart1_AxisViewChanged(object sender, System.Windows.Forms.DataVisualization.Charting.ViewEventArgs e)
        {
            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                ReSize(0, Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.ViewMaximum));
            else
                ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
        }

        void chart1_AxisScrollBarClicked(object sender, System.Windows.Forms.DataVisualization.Charting.ScrollBarEventArgs e)
        {
            ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
        }

        /// <summary>
        /// A user cursor move picks a new pattern ending at that X and draws it right away.
        /// </summary>
        void chart1_CursorPositionChanged(object sender, System.Windows.Forms.DataVisualization.Charting.CursorEventArgs e)
        {
            SetPatternFromCursorCharge();
            PaintPatternInTracker();
        }

        /// <summary>
        /// A NaN position means no cursor has been placed, so nothing changes. A real position is
        /// also remembered for SetPattern.
        /// </summary>
        void SetPatternFromCursorCharge()
        {
            if (Double.IsNaN(chart.ChartAreas[0].CursorX.Position))
                return;
            lastCursorPosition = chart.ChartAreas[0].CursorX.Position;
            Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Book, Convert.ToInt32(lastCursorPosition), Tracker.WaveCount, Tracker.expand);
        }

        /// <summary>
        /// Rebuilds the pattern from the current cursor, or else from the last remembered position.
        /// If neither exists, it reapplies the settings to the existing pattern's own candles,
        /// ending at its last candle and keeping its length.
        /// </summary>
        void SetPattern()
        {
            if (Double.IsNaN(chart.ChartAreas[0].CursorX.Position))
            {
                if (lastCursorPosition == double.MinValue)
                {
                    if (Tracker.MyStrateg.Pat != null)
                        Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Pat.candle, Tracker.MyStrateg.Pat.candle.Length - 1, Tracker.MyStrateg.Pat._lenght, Tracker.expand);
                    return;
                }
            }
            else
                lastCursorPosition = chart.ChartAreas[0].CursorX.Position;

            Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Book, Convert.ToInt32(lastCursorPosition), Tracker.WaveCount, Tracker.expand);
        }

        /// <summary>
        /// Save must come first: SetPattern reads WaveCount and expand from the tracker, which Save
        /// has just written.
        /// </summary>
        void comboBoxLenght_TextChanged(object sender, EventArgs e)
        {
            Save(); SetPattern();
        }

        void comboBoxExpand_TextChanged(object sender, EventArgs e)
        {
            Save(); SetPattern();
        }

        void comboBoxClose_TextChanged(object sender, EventArgs e)
        {
            Save(); SetPattern();
        }

        void checkBoxOnOff_CheckedChanged(object sender, EventArgs e)
        {
            Save();
        }

        void ReloadPattern()
        {
            Tracker.ReloadMyChart(chart4Candle);
        }

        /// <summary>
        /// Copies the four settings into the tracker and persists them, but only once all four
        /// fields are filled. During Load, comboBoxClose is set last, so the earlier combo changes
        /// return here and only that final change saves.
        /// </summary>
        void Save()
        {
            if (comboBoxClose.Text == "" || comboBoxExpand.Text == "" || comboBoxLenght.Text == "" || textBoxPath.Text == "")
                return;
            Tracker.timeOut       = Convert.ToInt32(comboBoxClose.Text);
            Tracker.expand        = Convert.ToDouble(comboBoxExpand.Text);
            Tracker.WaveCount     = Convert.ToInt16(comboBoxLenght.Text);
            Tracker.pathToHistory = textBoxPath.Text;

            Tracker.Save();
        }

        #region AutoTracker

        /// <summary>
        /// One button both starts and stops mining, depending on the tracker's AutoMinerWork flag.
        /// </summary>
        void buttonStartAutoMiner_Click_1(object sender, EventArgs e)
        {
            if (Tracker.AutoMinerWork)
                StopAutoMiner();
            else
                StartAutoMiner();
        }

        /// <summary>
        /// Asks the tracker for one more cycle; this button is disabled while mining runs.
        /// </summary>
        void buttonPlusOne_Click_1(object sender, EventArgs e)
        {
            Tracker.StartNewCicleForNext();
        }

        /// <summary>
        /// Passes direction, MO threshold, profit and deal count to the tracker. The controls are
        /// locked only if the tracker reports that the cycle started.
        /// </summary>
        void StartAutoMiner()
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
        /// Sets the tracker's stop flag and unlocks every control that StartAutoMiner locked. It is
        /// also called when a backtest ends.
        /// </summary>
        void StopAutoMiner()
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
        #endregion

        /// <summary>
        /// The mining panel replaces the settings panel only when the tracker's prefix has this
        /// value; otherwise a message box explains that the panel is not available.
        /// </summary>
        void buttonAutoParse_Click(object sender, EventArgs e)
        {
            if (Tracker.prefics == "FractalAnalizer")
            {
                panelSettings.Visible = false;
                panelAutoTracker.Visible = true;
            }
            else
                MessageBox.Show("В данном режиме панель не доступна");
        }

        void comboBoxLS_TextChanged(object sender, EventArgs e)
        {
            SetLongShortSet();
        }

        /// <summary>
        /// Refills the threshold lists for the chosen direction. Long uses positive values with
        /// "&gt;" labels, profit choices 1..500 and a default of 5. Short uses the negated values
        /// with "&lt;" labels, profits -1..-500 and a default of -5. The deal count defaults to "0"
        /// when blank.
        /// </summary>
        void SetLongShortSet()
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
                    comboBoxProfit.Items.Add(i.ToString());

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
                    comboBoxProfit.Items.Add(i.ToString());

                comboBoxProfit.Text = "-5";
            }
            if (comboBoxDeal.Text == "")
                comboBoxDeal.Text = "0";
        }

        /// <summary>
        /// Moves the chart cursor to a position set by the tracker. The cursor handler is detached
        /// while the position is set, so this move does not rebuild the pattern. Example: view
        /// 100..150 and new position 160 scroll the view to start at 111, making 160 the last
        /// visible unit.
        /// </summary>
        void Tracker_NewCursorPozitionEvent(int newPozition)
        {
            if (this.InvokeRequired)
                this.Invoke(new Action<int>(Tracker_NewCursorPozitionEvent), newPozition);
            else
            {
                chart.CursorPositionChanged -= new EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(chart1_CursorPositionChanged);

                chart.ChartAreas[0].CursorX.Position = newPozition;

                chart.CursorPositionChanged += new EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(chart1_CursorPositionChanged);

                lastCursorPosition = newPozition;

                if (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && newPozition > chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size)
                {
                    chart.ChartAreas[0].AxisX.ScaleView.Position = newPozition - chart.ChartAreas[0].AxisX.ScaleView.Size + 1;
                    ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                }
            }
        }

        #region designer

        /// <summary>
        /// Shows the settings panel in place of the mining panel; the two occupy the same spot.
        /// </summary>
        void buttonSettings_Click(object sender, EventArgs e)
        {
            panelSettings.Visible = true;
            panelAutoTracker.Visible = false;
        }

        /// <summary>
        /// Opens the strategy's filter dialog; buttonTimeOut_Click opens the same dialog.
        /// </summary>
        void buttonFilterKliring_Click_1(object sender, EventArgs e)
        {
            Tracker.MyStrateg.kliringFilter.ShowDialog();
        }

        void buttonColor_Click(object sender, EventArgs e)
        {
            ColorKeeper.ShowDialog();
        }

        void buttonSendHistory_Click(object sender, EventArgs e)
        {
            Tracker.SetPathToHistory();
        }

        void buttonTuPattern_Click(object sender, EventArgs e)
        {
            GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value));
        }

        void buttonEquity_Click(object sender, EventArgs e)
        {
            Tracker.MyStrateg.equityMaster.ShowEquity();
        }

        /// <summary>
        /// The form stays disabled from a started cycle until the backtest-over handler enables it
        /// again.
        /// </summary>
        void buttonReLoad_Click_1(object sender, EventArgs e)
        {
            if (Tracker.StartNewCicleForUser())
                this.Enabled = false;
        }

        void buttonTimeOut_Click(object sender, EventArgs e)
        {
            Tracker.MyStrateg.kliringFilter.ShowDialog();
        }

        /// <summary>
        /// Fills the controls from the tracker's stored settings. Each combo assignment fires its
        /// change handler, as described at Save.
        /// </summary>
        void PatternFractalUI_Load(object sender, EventArgs e)
        {
            comboBoxExpand.Text = Tracker.expand.ToString();
            comboBoxLenght.Text = Tracker.WaveCount.ToString();
            textBoxPath.Text = Tracker.pathToHistory;
            comboBoxMinMaxIntro.Text = Tracker.GetMaxMinString();
            comboBoxClose.Text = Tracker.timeOut.ToString();
        }

        #endregion

        /// <summary>
        /// double.MinValue marks that no cursor position has been recorded yet.
        /// </summary>
        double lastCursorPosition = double.MinValue;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds all controls. The main chart gets a candlestick series and a point series, both
        /// on the secondary Y axis; other code reaches them as series 0 and 1, so their order must
        /// stay the same.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FractalUI));
            this.label4 = new Label();
            this.comboBoxClose = new ComboBox();
            this.buttonColor = new Button();
            this.label5 = new Label();
            this.comboBoxMinMaxIntro = new ComboBox();
            this.panelFindPattern = new Panel();
            this.buttonTuPattern = new Button();
            this.numericUpDownNumberPattern = new NumericUpDown();
            this.chart4Candle = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.textBoxReport = new TextBox();
            this.panel1 = new Panel();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label2 = new Label();
            this.comboBoxLenght = new ComboBox();
            this.label3 = new Label();
            this.comboBoxExpand = new ComboBox();
            this.textBoxPath = new TextBox();
            this.buttonSendHistory = new Button();
            this.buttonEquity = new Button();
            this.panelSettings = new Panel();
            this.buttonTimeOut = new Button();
            this.panelButtons = new Panel();
            this.buttonReLoad = new Button();
            this.buttonAutoParse = new Button();
            this.buttonSettings = new Button();
            this.panelAutoTracker = new Panel();
            this.panelTrackerSettings = new Panel();
            this.comboBoxLS = new ComboBox();
            this.label14 = new Label();
            this.comboBoxDeal = new ComboBox();
            this.comboBoxLMO = new ComboBox();
            this.comboBoxProfit = new ComboBox();
            this.labelProfit = new Label();
            this.labelMO = new Label();
            this.buttonPlusOne = new Button();
            this.buttonStartAutoMiner = new Button();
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
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(40, 79);
            this.label4.Name = "label4";
            this.label4.Size = new Size(71, 13);
            this.label4.TabIndex = 74;
            this.label4.Text = "Выход через";
            // 
            // comboBoxClose
            // 
            this.comboBoxClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.comboBoxClose.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxClose.FormattingEnabled = true;
            this.comboBoxClose.Items.AddRange(new object[] {
            "1", "2", "3", "4", "5", "6", "7", "8", "9", "10",
            "11", "12", "13", "14", "15", "16", "17", "18", "19", "20"});
            this.comboBoxClose.Location = new Point(12, 95);
            this.comboBoxClose.Name = "comboBoxClose";
            this.comboBoxClose.Size = new Size(121, 21);
            this.comboBoxClose.TabIndex = 73;
            // 
            // buttonColor
            // 
            this.buttonColor.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonColor.Location = new Point(12, 52);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new Size(121, 22);
            this.buttonColor.TabIndex = 70;
            this.buttonColor.Text = "Цвет";
            this.buttonColor.UseVisualStyleBackColor = true;
            this.buttonColor.Click += new EventHandler(this.buttonColor_Click);
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(182, 31);
            this.label5.Name = "label5";
            this.label5.Size = new Size(144, 13);
            this.label5.TabIndex = 69;
            this.label5.Text = "АвтоПодгонКоэффициента";
            // 
            // comboBoxMinMaxIntro
            // 
            this.comboBoxMinMaxIntro.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.comboBoxMinMaxIntro.DropDownStyle = ComboBoxStyle.DropDownList;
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
            this.comboBoxMinMaxIntro.Location = new Point(185, 50);
            this.comboBoxMinMaxIntro.Name = "comboBoxMinMaxIntro";
            this.comboBoxMinMaxIntro.Size = new Size(121, 21);
            this.comboBoxMinMaxIntro.TabIndex = 68;
            // 
            // panelFindPattern
            // 
            this.panelFindPattern.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.panelFindPattern.BackColor = Color.WhiteSmoke;
            this.panelFindPattern.Controls.Add(this.buttonTuPattern);
            this.panelFindPattern.Controls.Add(this.numericUpDownNumberPattern);
            this.panelFindPattern.Controls.Add(this.chart4Candle);
            this.panelFindPattern.Controls.Add(this.textBoxReport);
            this.panelFindPattern.Location = new Point(687, 9);
            this.panelFindPattern.Name = "panelFindPattern";
            this.panelFindPattern.Size = new Size(541, 367);
            this.panelFindPattern.TabIndex = 67;
            // 
            // buttonTuPattern
            // 
            this.buttonTuPattern.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonTuPattern.Location = new Point(376, 321);
            this.buttonTuPattern.Name = "buttonTuPattern";
            this.buttonTuPattern.Size = new Size(33, 20);
            this.buttonTuPattern.TabIndex = 37;
            this.buttonTuPattern.Text = ">>";
            this.buttonTuPattern.UseVisualStyleBackColor = true;
            this.buttonTuPattern.Click += new EventHandler(this.buttonTuPattern_Click);
            // 
            // numericUpDownNumberPattern
            // 
            this.numericUpDownNumberPattern.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.numericUpDownNumberPattern.Location = new Point(414, 321);
            this.numericUpDownNumberPattern.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownNumberPattern.Name = "numericUpDownNumberPattern";
            this.numericUpDownNumberPattern.Size = new Size(120, 20);
            this.numericUpDownNumberPattern.TabIndex = 36;
            this.numericUpDownNumberPattern.TextAlign = HorizontalAlignment.Center;
            this.numericUpDownNumberPattern.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // chart4Candle
            // 
            this.chart4Candle.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.chart4Candle.BackColor = Color.WhiteSmoke;
            chartArea1.AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartArea1.BackColor = Color.WhiteSmoke;
            chartArea1.Name = "ChartArea1";
            this.chart4Candle.ChartAreas.Add(chartArea1);
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chart4Candle.Legends.Add(legend1);
            this.chart4Candle.Location = new Point(3, 9);
            this.chart4Candle.Name = "chart4Candle";
            series1.BorderWidth = 3;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Color = Color.Blue;
            series1.LabelBorderWidth = 3;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series1.YValuesPerPoint = 4;
            this.chart4Candle.Series.Add(series1);
            this.chart4Candle.Size = new Size(276, 341);
            this.chart4Candle.TabIndex = 5;
            this.chart4Candle.Text = "chart3";
            // 
            // textBoxReport
            // 
            this.textBoxReport.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.textBoxReport.Location = new Point(296, 32);
            this.textBoxReport.Multiline = true;
            this.textBoxReport.Name = "textBoxReport";
            this.textBoxReport.ScrollBars = ScrollBars.Vertical;
            this.textBoxReport.Size = new Size(238, 271);
            this.textBoxReport.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = SystemColors.Window;
            this.panel1.Controls.Add(this.chart);
            this.panel1.Location = new Point(6, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(688, 584);
            this.panel1.TabIndex = 66;
            // 
            // chart
            // 
            this.chart.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.chart.BackColor = Color.WhiteSmoke;
            chartArea2.AlignWithChartArea = "ChartAreaCandle";
            chartArea2.BackColor = Color.WhiteSmoke;
            chartArea2.CursorY.AutoScroll = false;
            chartArea2.Name = "ChartAreaCandle";
            chartArea2.Position.Auto = false;
            chartArea2.Position.Height = 97F;
            chartArea2.Position.Width = 94F;
            chartArea2.Position.X = 3F;
            chartArea2.Position.Y = 3F;
            this.chart.ChartAreas.Add(chartArea2);
            this.chart.Cursor = Cursors.Cross;
            legend2.Enabled = false;
            legend2.Name = "Legend1";
            this.chart.Legends.Add(legend2);
            this.chart.Location = new Point(3, 0);
            this.chart.Name = "chart";
            series2.BorderWidth = 2;
            series2.ChartArea = "ChartAreaCandle";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Candlestick;
            series2.Color = Color.Black;
            series2.EmptyPointStyle.BorderWidth = 3;
            series2.EmptyPointStyle.Color = Color.Black;
            series2.Legend = "Legend1";
            series2.Name = "SeriesCandle";
            series2.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series2.YValuesPerPoint = 4;
            series3.BorderWidth = 3;
            series3.ChartArea = "ChartAreaCandle";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series3.Color = Color.Black;
            series3.Legend = "Legend1";
            series3.Name = "SeriesFractal";
            series3.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chart.Series.Add(series2);
            this.chart.Series.Add(series3);
            this.chart.Size = new Size(682, 581);
            this.chart.TabIndex = 2;
            this.chart.Text = "chartMarket";
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(367, 79);
            this.label2.Name = "label2";
            this.label2.Size = new Size(124, 13);
            this.label2.TabIndex = 65;
            this.label2.Text = "Количество фракталов";
            // 
            // comboBoxLenght
            // 
            this.comboBoxLenght.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.comboBoxLenght.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLenght.FormattingEnabled = true;
            this.comboBoxLenght.Items.AddRange(new object[] {
            "2", "3", "4", "5", "6", "7", "8", "9", "10", "11",
            "12", "13", "14", "15", "16", "17", "18", "19", "20"});
            this.comboBoxLenght.Location = new Point(370, 95);
            this.comboBoxLenght.Name = "comboBoxLenght";
            this.comboBoxLenght.Size = new Size(121, 21);
            this.comboBoxLenght.TabIndex = 64;
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(182, 79);
            this.label3.Name = "label3";
            this.label3.Size = new Size(152, 13);
            this.label3.TabIndex = 63;
            this.label3.Text = "Коэффициент узнаваимости";
            // 
            // comboBoxExpand
            // 
            this.comboBoxExpand.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.comboBoxExpand.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxExpand.FormattingEnabled = true;
            this.comboBoxExpand.Items.AddRange(new object[] {
            "0,0001", "0,0002", "0,0003", "0,0004", "0,0005", "0,0006", "0,0007", "0,0008", "0,0009",
            "0,001", "0,002", "0,003", "0,004", "0,005", "0,006", "0,007", "0,008", "0,009",
            "0,01", "0,02", "0,03", "0,04", "0,05", "0,06", "0,07", "0,08", "0,09",
            "0,1", "0,2", "0,3", "0,4", "0,5", "0,6", "0,7", "0,8", "0,9"});
            this.comboBoxExpand.Location = new Point(185, 95);
            this.comboBoxExpand.Name = "comboBoxExpand";
            this.comboBoxExpand.Size = new Size(121, 21);
            this.comboBoxExpand.TabIndex = 62;
            // 
            // textBoxPath
            // 
            this.textBoxPath.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.textBoxPath.Location = new Point(12, 142);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.ReadOnly = true;
            this.textBoxPath.Size = new Size(317, 20);
            this.textBoxPath.TabIndex = 61;
            // 
            // buttonSendHistory
            // 
            this.buttonSendHistory.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonSendHistory.Location = new Point(370, 142);
            this.buttonSendHistory.Name = "buttonSendHistory";
            this.buttonSendHistory.Size = new Size(121, 22);
            this.buttonSendHistory.TabIndex = 60;
            this.buttonSendHistory.Text = "Указать";
            this.buttonSendHistory.UseVisualStyleBackColor = true;
            this.buttonSendHistory.Click += new EventHandler(this.buttonSendHistory_Click);
            // 
            // buttonEquity
            // 
            this.buttonEquity.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonEquity.Location = new Point(132, 3);
            this.buttonEquity.Name = "buttonEquity";
            this.buttonEquity.Size = new Size(121, 22);
            this.buttonEquity.TabIndex = 75;
            this.buttonEquity.Text = "Increment Chart";
            this.buttonEquity.UseVisualStyleBackColor = true;
            this.buttonEquity.Click += new EventHandler(this.buttonEquity_Click);
            // 
            // panelSettings
            // 
            this.panelSettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.panelSettings.BorderStyle = BorderStyle.Fixed3D;
            this.panelSettings.Controls.Add(this.buttonTimeOut);
            this.panelSettings.Controls.Add(this.comboBoxMinMaxIntro);
            this.panelSettings.Controls.Add(this.buttonSendHistory);
            this.panelSettings.Controls.Add(this.label4);
            this.panelSettings.Controls.Add(this.textBoxPath);
            this.panelSettings.Controls.Add(this.comboBoxClose);
            this.panelSettings.Controls.Add(this.comboBoxExpand);
            this.panelSettings.Controls.Add(this.buttonColor);
            this.panelSettings.Controls.Add(this.label3);
            this.panelSettings.Controls.Add(this.label5);
            this.panelSettings.Controls.Add(this.comboBoxLenght);
            this.panelSettings.Controls.Add(this.label2);
            this.panelSettings.Location = new Point(717, 416);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new Size(511, 175);
            this.panelSettings.TabIndex = 98;
            // 
            // buttonTimeOut
            // 
            this.buttonTimeOut.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonTimeOut.Location = new Point(12, 15);
            this.buttonTimeOut.Name = "buttonTimeOut";
            this.buttonTimeOut.Size = new Size(121, 22);
            this.buttonTimeOut.TabIndex = 99;
            this.buttonTimeOut.Text = "Перерывы";
            this.buttonTimeOut.UseVisualStyleBackColor = true;
            this.buttonTimeOut.Click += new EventHandler(this.buttonTimeOut_Click);
            // 
            // panelButtons
            // 
            this.panelButtons.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.panelButtons.Controls.Add(this.buttonReLoad);
            this.panelButtons.Controls.Add(this.buttonAutoParse);
            this.panelButtons.Controls.Add(this.buttonEquity);
            this.panelButtons.Controls.Add(this.buttonSettings);
            this.panelButtons.Location = new Point(717, 382);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new Size(511, 28);
            this.panelButtons.TabIndex = 100;
            // 
            // buttonReLoad
            // 
            this.buttonReLoad.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonReLoad.Location = new Point(5, 4);
            this.buttonReLoad.Name = "buttonReLoad";
            this.buttonReLoad.Size = new Size(121, 21);
            this.buttonReLoad.TabIndex = 76;
            this.buttonReLoad.Text = "Reload";
            this.buttonReLoad.UseVisualStyleBackColor = true;
            this.buttonReLoad.Click += new EventHandler(this.buttonReLoad_Click_1);
            // 
            // buttonAutoParse
            // 
            this.buttonAutoParse.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonAutoParse.Location = new Point(259, 4);
            this.buttonAutoParse.Name = "buttonAutoParse";
            this.buttonAutoParse.Size = new Size(121, 22);
            this.buttonAutoParse.TabIndex = 95;
            this.buttonAutoParse.Text = "Mining";
            this.buttonAutoParse.UseVisualStyleBackColor = true;
            this.buttonAutoParse.Click += new EventHandler(this.buttonAutoParse_Click);
            // 
            // buttonSettings
            // 
            this.buttonSettings.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonSettings.Location = new Point(386, 4);
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.Size = new Size(121, 22);
            this.buttonSettings.TabIndex = 96;
            this.buttonSettings.Text = "Settings";
            this.buttonSettings.UseVisualStyleBackColor = true;
            this.buttonSettings.Click += new EventHandler(this.buttonSettings_Click);
            // 
            // panelAutoTracker
            // 
            this.panelAutoTracker.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.panelAutoTracker.BorderStyle = BorderStyle.Fixed3D;
            this.panelAutoTracker.Controls.Add(this.panelTrackerSettings);
            this.panelAutoTracker.Controls.Add(this.buttonPlusOne);
            this.panelAutoTracker.Controls.Add(this.buttonStartAutoMiner);
            this.panelAutoTracker.Location = new Point(717, 414);
            this.panelAutoTracker.Name = "panelAutoTracker";
            this.panelAutoTracker.Size = new Size(511, 175);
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
            this.panelTrackerSettings.Location = new Point(14, 11);
            this.panelTrackerSettings.Name = "panelTrackerSettings";
            this.panelTrackerSettings.Size = new Size(241, 151);
            this.panelTrackerSettings.TabIndex = 110;
            // 
            // comboBoxLS
            // 
            this.comboBoxLS.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLS.FormattingEnabled = true;
            this.comboBoxLS.Items.AddRange(new object[] {
            "Long",
            "Short"});
            this.comboBoxLS.Location = new Point(103, 22);
            this.comboBoxLS.Name = "comboBoxLS";
            this.comboBoxLS.Size = new Size(121, 21);
            this.comboBoxLS.TabIndex = 106;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(13, 52);
            this.label14.Name = "label14";
            this.label14.Size = new Size(56, 13);
            this.label14.TabIndex = 103;
            this.label14.Text = "Deal      > ";
            // 
            // comboBoxDeal
            // 
            this.comboBoxDeal.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDeal.FormattingEnabled = true;
            this.comboBoxDeal.Items.AddRange(new object[] {
            "0", "10", "100", "500", "1000", "1500", "2000",
            "2500", "3000", "3500", "4000", "4500", "5000"});
            this.comboBoxDeal.Location = new Point(103, 49);
            this.comboBoxDeal.Name = "comboBoxDeal";
            this.comboBoxDeal.Size = new Size(121, 21);
            this.comboBoxDeal.TabIndex = 102;
            // 
            // comboBoxLMO
            // 
            this.comboBoxLMO.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLMO.FormattingEnabled = true;
            this.comboBoxLMO.Items.AddRange(new object[] {
            "0,007", "0,008", "0,009", "0,01", "0,02", "0,03", "0,04",
            "0,05", "0,06", "0,07", "0,08", "0,09", "0,1", "0,2",
            "0,3", "0,4", "0,5", "0,6", "0,7", "0,8", "0,9"});
            this.comboBoxLMO.Location = new Point(103, 76);
            this.comboBoxLMO.Name = "comboBoxLMO";
            this.comboBoxLMO.Size = new Size(121, 21);
            this.comboBoxLMO.TabIndex = 100;
            // 
            // comboBoxProfit
            // 
            this.comboBoxProfit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxProfit.FormattingEnabled = true;
            this.comboBoxProfit.Items.AddRange(new object[] {
            "0", "1", "2", "3", "4", "5", "6", "7", "8", "9",
            "10", "12", "14", "16", "18", "20", "23", "26", "30", "35",
            "40", "45", "50", "55", "60", "65", "70", "75", "80", "85",
            "90", "95", "100", "110", "120", "130", "140", "150", "160", "170",
            "180", "190", "200"});
            this.comboBoxProfit.Location = new Point(103, 103);
            this.comboBoxProfit.Name = "comboBoxProfit";
            this.comboBoxProfit.Size = new Size(121, 21);
            this.comboBoxProfit.TabIndex = 104;
            // 
            // labelProfit
            // 
            this.labelProfit.AutoSize = true;
            this.labelProfit.Location = new Point(13, 106);
            this.labelProfit.Name = "labelProfit";
            this.labelProfit.Size = new Size(55, 13);
            this.labelProfit.TabIndex = 105;
            this.labelProfit.Text = "Profit     > ";
            // 
            // labelMO
            // 
            this.labelMO.AutoSize = true;
            this.labelMO.Location = new Point(15, 79);
            this.labelMO.Name = "labelMO";
            this.labelMO.Size = new Size(54, 13);
            this.labelMO.TabIndex = 101;
            this.labelMO.Text = "МО       > ";
            // 
            // buttonPlusOne
            // 
            this.buttonPlusOne.Location = new Point(421, 91);
            this.buttonPlusOne.Name = "buttonPlusOne";
            this.buttonPlusOne.Size = new Size(42, 23);
            this.buttonPlusOne.TabIndex = 109;
            this.buttonPlusOne.Text = "+1";
            this.buttonPlusOne.UseVisualStyleBackColor = true;
            this.buttonPlusOne.Click += new EventHandler(this.buttonPlusOne_Click_1);
            // 
            // buttonStartAutoMiner
            // 
            this.buttonStartAutoMiner.Location = new Point(310, 91);
            this.buttonStartAutoMiner.Name = "buttonStartAutoMiner";
            this.buttonStartAutoMiner.Size = new Size(42, 23);
            this.buttonStartAutoMiner.TabIndex = 99;
            this.buttonStartAutoMiner.Text = ">>>";
            this.buttonStartAutoMiner.UseVisualStyleBackColor = true;
            this.buttonStartAutoMiner.Click += new EventHandler(this.buttonStartAutoMiner_Click_1);
            // 
            // FractalUI
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1234, 602);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.panelFindPattern);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelSettings);
            this.Controls.Add(this.panelAutoTracker);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FractalUI";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Fractal Pattern Viewer";
            this.Load += new EventHandler(this.PatternFractalUI_Load);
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
    }
}
