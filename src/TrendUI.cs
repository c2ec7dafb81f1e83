/*
 * Shows the candle history from Tracker.MyStrateg.Book on a zoomable candlestick chart with
 * fractal markers, and draws the up and down trend lines of a pattern chosen by cursor or by its
 * number in the back-test results. The settings combo boxes write their values into Tracker
 * through Save and then rebuild the pattern through SetPattern. Tracker, strategy, equity and
 * colour events can arrive on other threads, so each handler re-enters itself on the UI thread
 * through Invoke before touching controls. The chart's ScaleView, lastCursorPosition and the
 * Tracker fields are shared by all handlers, and ReSize re-fits the price axis after each view
 * change. The constructor wires the combo handlers before TrendUI_Load fills the combos, so
 * loading the form already runs Save and SetPattern.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Bot
{
    public partial class TrendUI : Form
    {
        /// <summary>
        /// Supplies all data and settings: candles, the current pattern, back-test results and the
        /// parameters that Save writes back.
        /// </summary>
        TrendTracker Tracker;

        /// <summary>
        /// Subscribes to Tracker, MyStrateg, equityMaster and ColorKeeper events, so _Tracker and
        /// its MyStrateg and equityMaster members must be set before the form is built.
        /// </summary>
        public TrendUI(TrendTracker _Tracker)
        {
            // Must run first, because RePaintColorForm and every subscription below reach into the
            // designer-created controls.
            this.InitializeComponent();
            RePaintColorForm();
            Tracker = _Tracker;
            // These handlers are attached before TrendUI_Load sets the combo texts, so each value
            // loaded there that matches a list item changes the selection and runs Save and
            // SetPattern.
            comboBoxExpand.SelectedIndexChanged += new EventHandler(comboBoxExpand_TextChanged);
            comboBoxLenght.SelectedIndexChanged += new EventHandler(comboBoxLenght_TextChanged);
            comboBoxMinMaxIntro.SelectedIndexChanged += new EventHandler(comboBoxMinMaxIntro_TextChanged);
            comboBoxClose.SelectedIndexChanged += new EventHandler(comboBoxClose_TextChanged);
            comboBoxMethodTrend.SelectedIndexChanged += new EventHandler(comboBoxMethodTrend_TextChanged);
            comboBoxWatchMethod.SelectedIndexChanged += new EventHandler(comboBoxWatchMethod_TextChanged);
            // Tracker events may be raised off the UI thread; the handlers marshal themselves
            // through Invoke.
            Tracker.NeadToRelaodCandleEvent += new Action(Tracker_NeadToRelaodEvent);
            Tracker.NeadToReloadPathEvent += new Action(Tracker_NeadToReloadPathEvent);
            Tracker.MyStrateg.NewPatternSetEvent += new Action(MyStrateg_NewPatternSetEvent);
            Tracker.BackTestIsOverEvent += new Action(Tracker_BackTestIsOverEvent);
            // Enables the click-to-place X and Y cursors; moving the X cursor raises
            // CursorPositionChanged, which builds a pattern at that candle.
            chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chart.ChartAreas[0].CursorX.IsUserEnabled = true;
            chart.ChartAreas[0].CursorY.AxisType = AxisType.Secondary;
            chart.ChartAreas[0].CursorY.IsUserEnabled = true;
            chart.ChartAreas[0].CursorY.LineColor = Color.Blue;
            chart.ChartAreas[0].CursorY.LineDashStyle = ChartDashStyle.Dot;
            chart.ChartAreas[0].CursorX.LineColor = Color.Blue;
            chart.ChartAreas[0].CursorX.LineDashStyle = ChartDashStyle.Dot;
            chart.AxisScrollBarClicked += new EventHandler<ScrollBarEventArgs>(chart1_AxisScrollBarClicked);
            chart.AxisViewChanged += new EventHandler<System.Windows.Forms.DataVisualization.Charting.ViewEventArgs>(chart1_AxisViewChanged);
            chart.CursorPositionChanged += new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);
            numericUpDownNumberPattern.ValueChanged += new EventHandler(numericUpDownNumberPattern_ValueChanged);
            ColorKeeper.NeedToRePaintFormEvent += new Action(ColorKeeper_NeedToRePaintFormEvent);
            Tracker.MyStrateg.equityMaster.GoTooPatternEvent += new Action<int>(equityMaster_GoTooPatternEvent);
            // The Long and Short lists are filled once by the direct call below, before the change
            // handler is attached, so building the form does not run SetLongShortSet twice.
            comboBoxLS.Text = "Long";
            SetLongShortSet();
            comboBoxLS.SelectedIndexChanged += new EventHandler(comboBoxLS_TextChanged);
            // Keeps the chart cursor in step with the positions that Tracker reports.
            Tracker.NewCursorPozitionEvent += new Action<int>(Tracker_NewCursorPozitionEvent);
        }

        private void TrendUI_Load(object sender, EventArgs e)
        {
            // Save needs all six of close, expand, length, path, trend method and watch method to
            // be non-empty. Watch method is set last here, so only its handler can write Tracker
            // back; the earlier handlers return from Save but still call SetPattern.
            comboBoxExpand.Text = Tracker.expand.ToString();
            comboBoxLenght.Text = Tracker.FractalCount.ToString();
            textBoxPath.Text = Tracker.pathToHistory;
            comboBoxMinMaxIntro.Text = Tracker.GetMaxMinString();
            comboBoxClose.Text = Tracker.timeOut.ToString();
            comboBoxMethodTrend.Text = Tracker.TrendMethod;
            comboBoxWatchMethod.Text = Tracker.WatchMethod;
        }

        /// <summary>
        /// Jumps to a pattern picked from the equity view, given as a 1-based number into
        /// FindInTest.
        /// </summary>
        void equityMaster_GoTooPatternEvent(int numberPattern)
        {
            // Invoke runs this method again on the UI thread and waits for it, and the return then
            // ends the off-thread call.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(equityMaster_GoTooPatternEvent), numberPattern);
                return;
            }
            Activate();
            this.Refresh();
            // Setting Value raises ValueChanged, which may already call GoToPattern. The explicit
            // call below also covers an unchanged value and a value equal to Maximum, which
            // ValueChanged skips.
            numericUpDownNumberPattern.Value = numberPattern;
            GoToPattern(numberPattern);
        }

        #region RePaint
        /// <summary>
        /// Reapplies ColorKeeper colours both to the candles and to the form's backgrounds.
        /// </summary>
        void ColorKeeper_NeedToRePaintFormEvent()
        {
            RePaintCandle();
            RePaintColorForm();
        }
        /// <summary>
        /// Changes only the Tracker min/max setting through SetMaxMinFromString; unlike the other
        /// combos, it calls neither Save nor SetPattern.
        /// </summary>
        void comboBoxMinMaxIntro_TextChanged(object sender, EventArgs e)
        {
            if (comboBoxMinMaxIntro.Text != "")
                Tracker.SetMaxMinFromString(comboBoxMinMaxIntro.Text);
        }
        /// <summary>
        /// Spinner navigation through the back-test patterns, from 1 to the number of deals.
        /// </summary>
        void numericUpDownNumberPattern_ValueChanged(object sender, EventArgs e)
        {
            // No navigation takes place while Maximum still equals 100000000.
            if (numericUpDownNumberPattern.Maximum == 100000000)
                return;
            // Reaching Maximum does not move the view; buttonTuPattern still navigates to that
            // number through GoToPattern.
            if (numericUpDownNumberPattern.Value == numericUpDownNumberPattern.Maximum)
                return;
            GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value));
        }
        /// <summary>
        /// Ends a back test started from Reload or the auto-miner: unlocks the form, recolours
        /// candles, sets the spinner range, shows the report and resets the auto-miner controls.
        /// </summary>
        private void Tracker_BackTestIsOverEvent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(Tracker_BackTestIsOverEvent));
                return;
            }
            // Undoes the this.Enabled = false that buttonReLoad_Click_1 applies when a run starts.
            this.Enabled = true;
            RePaintCandle();
            // With no deals the spinner is left as it is and only the report and miner controls
            // update.
            if (Tracker.MyStrateg._Deal != 0)
            {
                // Maximum is set before Value, since Value must lie between Minimum, which is 1
                // from the designer, and Maximum.
                numericUpDownNumberPattern.Maximum = Convert.ToInt32(Tracker.MyStrateg._Deal);
                TrendPattern[] find = Tracker.MyStrateg.FindInTest;
                if (find == null)
                    return;
                // Stays 1 when the current pattern's first statistics candle matches nothing in
                // FindInTest.
                int numberForShow = 1;
                for (int i = 0; i < find.Length; i++)
                {
                    // Compares candles by numberInArray; if several entries match, the last one
                    // wins. For example, a match at i = 1 in a three-element array gives 2.
                    if (find[i].candleForStatistic[0].numberInArray == Tracker.MyStrateg.Pat.candleForStatistic[0].numberInArray)
                        numberForShow = i + 1;
                }
                // When FindInTest is null the method has already returned, so the report and
                // StopAutoMiner below are reached only when _Deal is zero or the array exists.
                numericUpDownNumberPattern.Value = numberForShow;
            }
            // Shows the report text from the strategy.
            textBoxReport.Text = Tracker.MyStrateg.report;
            StopAutoMiner();
        }
        /// <summary>
        /// Draws the trend lines of pattern number (1-based) from FindInTest, then, on a zoomed
        /// chart with at least 210 candles, resizes and scrolls the view step by step with redraws
        /// so the move is animated.
        /// </summary>
        void GoToPattern(int number)
        {
            TrendPattern[] find = Tracker.MyStrateg.FindInTest;
            // Numbers above _Deal are ignored, so find[number - 1] stays within the deal count.
            if (find == null || Tracker.MyStrateg._Deal < number)
                return;
            // Creates the two overlay line series on the secondary Y axis, the same axis the
            // candles use, so that they share one price scale.
            if (chart.Series.FindByName("UpTrend") == null || chart.Series.FindByName("DownTrend") == null)
            {
                chart.Series.Add("UpTrend");
                chart.Series.Add("DownTrend");
                chart.Series.FindByName("UpTrend").ChartType = SeriesChartType.Line;
                chart.Series.FindByName("UpTrend").Color = ColorKeeper.PatternCandleColor;
                chart.Series.FindByName("UpTrend").YAxisType = AxisType.Secondary;
                chart.Series.FindByName("UpTrend").BorderWidth = 3;
                chart.Series.FindByName("DownTrend").ChartType = SeriesChartType.Line;
                chart.Series.FindByName("DownTrend").Color = ColorKeeper.PatternCandleColor;
                chart.Series.FindByName("DownTrend").YAxisType = AxisType.Secondary;
                chart.Series.FindByName("DownTrend").BorderWidth = 3;
            }
            chart.Series.FindByName("DownTrend").Points.Clear();
            chart.Series.FindByName("UpTrend").Points.Clear();
            // A pattern needs at least two up and two down fractals, because indexes [0] and [1]
            // are read below.
            TrendPattern pattern = find[number - 1];
            Fractal[] fracUp = pattern.UpFractal;
            Fractal[] fracDown = pattern.DownFractal;
            chart.Series.FindByName("UpTrend").Points.AddXY(fracUp[0].index, Math.Round(fracUp[0].Hiprise, 5));
            // Extends the line from the first up fractal back to X = 0 along slope
            // StepCornerUpTrend. For example, Hiprise 1.2 at index 100 with slope 0.001 gives 1.2
            // − 0.1 = 1.1 at X = 0.
            double stepUpToZero = fracUp[0].Hiprise - pattern.StepCornerUpTrend * fracUp[0].index;
            chart.Series.FindByName("UpTrend").Points.AddXY(0, Math.Round(stepUpToZero, 5));
            chart.Series.FindByName("DownTrend").Points.AddXY(fracDown[0].index, Math.Round(fracDown[0].LowPrise, 5));
            double stepDownToZero = fracDown[0].LowPrise - pattern.StepCornerDownTrend * fracDown[0].index;
            chart.Series.FindByName("DownTrend").Points.AddXY(0, Math.Round(stepDownToZero, 5));
            // maxForFind takes the smaller index of the two second fractals and is used below as
            // the scroll target.
            int maxForFind;
            if (fracDown[1].index < fracUp[1].index)
                maxForFind = fracDown[1].index;
            else
                maxForFind = fracUp[1].index;
            // minForFind takes the larger index of the two first fractals.
            int minForFind;
            if (fracDown[0].index > fracUp[0].index)
                minForFind = fracDown[0].index;
            else
                minForFind = fracUp[0].index;
            // On short histories the lines are drawn but the view is not moved.
            if (chart.Series[0].Points.Count < 210)
                return;

            int Counter = 0;
            // The target view width is twice the span between minForFind and maxForFind, clamped
            // to [50, candle count]. A span of 40 gives 80; a span of 10, or a negative span,
            // gives 50.
            int Period = (minForFind - maxForFind)*2;
            int goTo=int.MinValue;
            if (Period < 50)
                Period = 50;
            if (Period > chart.Series[0].Points.Count)
                Period = chart.Series[0].Points.Count;
            // A zoomed view has a numeric ScaleView.Size; without zoom the animation below has
            // nothing to step.
            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                return;
            int counter;
            // counter is the number of one-unit size steps needed, |Size − Period|, and it sets
            // how often the view redraws.
            if (chart.ChartAreas[0].AxisX.ScaleView.Size > Period)
                counter = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Size) - Period;
            else
                counter = Period - Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Size);
            // The first phase moves Size toward Period one unit at a time. Once they are within 1,
            // the second phase pans Position one unit at a time until it lies strictly between
            // maxForFind − 11 and maxForFind − 9.
            while (true)
            {
                if (Math.Abs(chart.ChartAreas[0].AxisX.ScaleView.Size - Period) >= 1)
                {
                    Counter++;
                    if (chart.ChartAreas[0].AxisX.ScaleView.Size > Period)
                        chart.ChartAreas[0].AxisX.ScaleView.Size -= 1;
                    else
                        chart.ChartAreas[0].AxisX.ScaleView.Size += 1;
                    // Redraws after every counter/30 + 1 steps. For example, Size 200 and Period
                    // 80 give counter 120, so a redraw comes every 5th step; below 30 steps it
                    // redraws on each step.
                    if (Counter > counter/30)
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        chart.Refresh();
                        Counter = 0;
                    }
                }
                else
                {
                    Counter++;
                    double lastPosition = chart.ChartAreas[0].AxisX.ScaleView.Position;
                    // With maxForFind 300 and Position 250, the view moves right, goTo becomes 300
                    // − 10 − 250 = 40, and a redraw comes every 2 steps until Position reaches
                    // 290.
                    if (chart.ChartAreas[0].AxisX.ScaleView.Position <= maxForFind - 11)
                    {
                        if(goTo == int.MinValue)
                            goTo= maxForFind - 10 - Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position);
                        chart.ChartAreas[0].AxisX.ScaleView.Position += 1;
                    }
                    else if (chart.ChartAreas[0].AxisX.ScaleView.Position >= maxForFind - 9)
                    {
                        if (goTo == int.MinValue)
                            goTo = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position) - maxForFind + 10;
                        chart.ChartAreas[0].AxisX.ScaleView.Position -= 1;
                    }
                    else
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        return;
                    }
                    // If the chart clamps Position at an axis end, the position stops changing and
                    // the loop ends here.
                    if (chart.ChartAreas[0].AxisX.ScaleView.Position == lastPosition)
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        return;
                    }
                    // goTo is the first measured pan distance and paces the redraws as counter
                    // does in the size phase.
                    if (Counter > goTo/30)
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        chart.Refresh();
                        Counter = 0;
                    }
                }
            }
        }
        /// <summary>
        /// методы для отрисовки фракталов на графике
        /// </summary>
        private void ShowPatternInTracker()
        {
            // Draws the current MyStrateg.Pat lines the way GoToPattern does for a found pattern,
            // but without moving the view.
            if (Tracker.MyStrateg.Pat == null || Tracker.MyStrateg.Pat.UpFractal == null)
                return;
            Fractal[] fracUp = Tracker.MyStrateg.Pat.UpFractal;
            Fractal[] fracDown = Tracker.MyStrateg.Pat.DownFractal;
            // Only the first fractal of each side is read here.
            if (fracUp[0] == null || fracDown[0] == null)
            {
                return;
            }
            // The series are created when either one is missing or is not on the secondary axis
            // used by the candles.
            if (chart.Series.FindByName("UpTrend") == null || chart.Series.FindByName("DownTrend") == null || chart.Series.FindByName("UpTrend").YAxisType != AxisType.Secondary || chart.Series.FindByName("DownTrend").YAxisType != AxisType.Secondary)
            {
                chart.Series.Add("UpTrend");
                chart.Series.Add("DownTrend");
                chart.Series.FindByName("UpTrend").ChartType = SeriesChartType.Line;
                chart.Series.FindByName("UpTrend").Color = ColorKeeper.PatternCandleColor;
                chart.Series.FindByName("UpTrend").YAxisType = AxisType.Secondary;
                chart.Series.FindByName("UpTrend").BorderWidth = 3;
                chart.Series.FindByName("DownTrend").ChartType = SeriesChartType.Line;
                chart.Series.FindByName("DownTrend").Color = ColorKeeper.PatternCandleColor;
                chart.Series.FindByName("DownTrend").YAxisType = AxisType.Secondary;
                chart.Series.FindByName("DownTrend").BorderWidth = 3;
            }
            chart.Series.FindByName("DownTrend").Points.Clear();
            chart.Series.FindByName("UpTrend").Points.Clear();
            //UpFractals
            chart.Series.FindByName("UpTrend").Points.AddXY(fracUp[0].index, Math.Round(fracUp[0].Hiprise, 5));
            // Same back-projection to X = 0 as in GoToPattern: y0 = Hiprise − StepCornerUpTrend ×
            // index.
            double stepUpToZero = fracUp[0].Hiprise - Tracker.MyStrateg.Pat.StepCornerUpTrend * fracUp[0].index;
            chart.Series.FindByName("UpTrend").Points.AddXY(0, Math.Round(stepUpToZero, 5));
            //DownFractals
            chart.Series.FindByName("DownTrend").Points.AddXY(fracDown[0].index, Math.Round(fracDown[0].LowPrise, 5));
            double stepDownToZero = fracDown[0].LowPrise - Tracker.MyStrateg.Pat.StepCornerDownTrend * fracDown[0].index;
            chart.Series.FindByName("DownTrend").Points.AddXY(0, Math.Round(stepDownToZero, 5));
        }
        /// <summary>
        /// Recolours candles by the Book flags and numbers each run of pattern candles through the
        /// point Tag. Book is indexed by chart point index, so it must have at least as many
        /// entries as the candle series.
        /// </summary>
        private void RePaintCandle()
        {
            Indikators[] innerBook = Tracker.MyStrateg.Book;
            if (innerBook == null)
                return;
            // j counts runs. With pattern flags at indexes 3, 4 and 7, Tag "1" goes on 3 and Tag
            // "2" on 7, and every other Tag is cleared.
            for (int j = 1, i = 0; i < chart.Series[0].Points.Count; i++)
            {
                chart.Series[0].Points[i].Tag = null;
                if (innerBook[i].isPatternCandle)
                {
                    chart.Series[0].Points[i].Color = ColorKeeper.PatternCandleColor;
                    // The previous point has already been recoloured in this pass, so its colour
                    // tells whether a new run starts here.
                    if (i == 0 || chart.Series[0].Points[i - 1].Color != ColorKeeper.PatternCandleColor)
                    {
                        chart.Series[0].Points[i].Tag = j.ToString();
                        j++;
                    }
                }
                else
                {
                    // Candles with open equal to close get the down colour.
                    if (innerBook[i].CandleSimple.open < innerBook[i].CandleSimple.close)
                        chart.Series[0].Points[i].Color = ColorKeeper.UpCandleColor;
                    else
                        chart.Series[0].Points[i].Color = ColorKeeper.DownCandleColor;
                }
            }
        }
        /// <summary>
        /// Applies ColorKeeper.BackColor to the form, its panels, both charts and their first chart
        /// areas.
        /// </summary>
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
        #endregion

        /// <summary>
        /// Redraws the small pattern chart through Tracker.ReloadMyChart whenever the strategy sets
        /// a new pattern.
        /// </summary>
        private void MyStrateg_NewPatternSetEvent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(MyStrateg_NewPatternSetEvent));
                return;
            }
            ReloadPattern();
        }
        private void Tracker_NeadToReloadPathEvent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(Tracker_NeadToReloadPathEvent));
                return;
            }
            textBoxPath.Text = Tracker.pathToHistory;
        }
        /// <summary>
        /// Rebuilds the candle chart from Book. It clears the points, resets the zoom, loads each
        /// candle, fits the view and redraws the fractal markers.
        /// </summary>
        private void Tracker_NeadToRelaodEvent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(Tracker_NeadToRelaodEvent));
                return;
            }
            chart.Series[0].Points.Clear();
            // Repeats until IsZoomed is false, so every stacked zoom level is undone before
            // loading.
            while (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
            {
                chart.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            }
            Indikators[] innerBook = Tracker.MyStrateg.Book;
            for (int i = 0; i < innerBook.Length; i++)
            {
                LoadNewSimpleCandle(innerBook[i]);
            }
            this.Refresh();
            // LoadNewSimpleCandle zooms to a 200-wide view at position 0 once the 200th candle
            // arrives, so larger books open on their first 200 candles.
            if (chart.Series[0].Points.Count > 200)
                ReSize(0, 200);
            else if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                ReSize(0, chart.Series[0].Points.Count);
            else
                ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), chart.Series[0].Points.Count);
            RePaintFractal();
        }
        /// <summary>
        /// Appends one candle with its time as the axis label. X is numberInArray, not the point's
        /// index.
        /// </summary>
        private void LoadNewSimpleCandle(Indikators newCandle)
        {
            chart.Series[0].Points.AddXY(newCandle.numberInArray, newCandle.CandleSimple.low, newCandle.CandleSimple.high, newCandle.CandleSimple.open, newCandle.CandleSimple.close);
            chart.Series[0].Points[chart.Series[0].Points.Count - 1].AxisLabel = newCandle.CandleSimple.time.ToString();
            // When moveSimple is zero the point keeps the series colour, which is black in the
            // designer.
            if (newCandle.moveSimple > 0)
                chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorKeeper.UpCandleColor;
            else if (newCandle.moveSimple < 0)
                chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorKeeper.DownCandleColor;
            // Zooms once to a 200-candle window at the start, at the moment the count reaches
            // exactly 200 while unzoomed.
            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && chart.Series[0].Points.Count == 200)
            {
                chart.ChartAreas[0].AxisX.ScaleView.Size = 200;
                chart.ChartAreas[0].AxisX.ScaleView.Position = 0;
            }
        }
        /// <summary>
        /// Rebuilds the SeriesFractal markers: green above the high for up fractals and red below
        /// the low for down fractals. A candle can carry both, and X is the Book index i.
        /// </summary>
        private void RePaintFractal()
        {
            Series fractals = chart.Series.FindByName("SeriesFractal");
            fractals.Points.Clear();
            Indikators[] innerBook = Tracker.MyStrateg.Book;
            for (int i = 0; i < innerBook.Length; i++)
            {
                if (innerBook[i].Fractal == null)
                    continue;
                if (innerBook[i].Fractal.IsUp == true)
                {
                    // The offset scales with the price: 0.5% under 100, 0.2% under 10000,
                    // otherwise 0.02%. A high of 50 puts the marker at 50.25.
                    if (innerBook[i].CandleSimple.high < 100)
                        fractals.Points.AddXY(i, innerBook[i].CandleSimple.high * 1.005);
                    else if (innerBook[i].CandleSimple.high < 10000)
                        fractals.Points.AddXY(i, innerBook[i].CandleSimple.high * 1.002);
                    else
                        fractals.Points.AddXY(i, innerBook[i].CandleSimple.high * 1.0002);
                    fractals.Points[fractals.Points.Count - 1].Color = Color.Green;
                }
                // Checked independently of IsUp, so a candle can get two markers.
                if (innerBook[i].Fractal.IsDown == true)
                {
                    if (innerBook[i].CandleSimple.low < 100)
                        fractals.Points.AddXY(i, innerBook[i].CandleSimple.low * 0.995);
                    else if (innerBook[i].CandleSimple.low < 10000)
                        fractals.Points.AddXY(i, innerBook[i].CandleSimple.low * 0.998);
                    else
                        fractals.Points.AddXY(i, innerBook[i].CandleSimple.low * 0.9998);
                    fractals.Points[fractals.Points.Count - 1].Color = Color.Red;
                }
            }
        }


        #region ReSize
        /// <summary>
        /// Fits the secondary price axis to the candles in [start, end] of Book and adjusts candle
        /// thickness and X label spacing to the visible width.
        /// </summary>
        void ReSize(int start,int end)
        {
            // Empty, negative or reversed ranges leave the axes unchanged.
            if (Tracker.MyStrateg.Book == null)
                return;
            if (start == end)
                return;
            if (start < 0 || end < 0)
                return;
            if (start > end)
                return;
            Double min=Indikators.GetMinForSimple(Tracker.MyStrateg.Book, start, end);
            Double max = Indikators.GetMaxForSimple(Tracker.MyStrateg.Book, start, end);
            // Zero or Double.MaxValue from the min and max helpers leaves the previous axis range
            // in place.
            if (min != Double.MaxValue && min != 0 && max != 0 && max != Double.MaxValue)
            {
                // The padding tier is chosen by min alone. For example, min 1.1 and max 1.2 give
                // an axis from 1.0945 to 1.206.
                if (min < 100)
                {
                    chart.ChartAreas[0].AxisY2.Minimum = min * 0.995;
                    chart.ChartAreas[0].AxisY2.Maximum = max * 1.005;
                }
                else if(min<10000)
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

            // Without zoom ScaleView.Size is NaN, every comparison here is false, and the candles
            // get width 1.
            if (chart.ChartAreas[0].AxisX.ScaleView.Size < 20)
            {
                chart.Series[0].BorderWidth = 5;
            }
            else if (chart.ChartAreas[0].AxisX.ScaleView.Size < 50)
            {
                chart.Series[0].BorderWidth = 3;
            }
            else if (chart.ChartAreas[0].AxisX.ScaleView.Size < 200)
                chart.Series[0].BorderWidth = 2;
            else
            {
                chart.Series[0].BorderWidth = 1;
            }
            // Labels show about 20 per view; Size 200 gives an interval of 10. Without zoom the
            // NaN size falls through to the point-count branch.
            if (chart.ChartAreas[0].AxisX.ScaleView.Size > 10)
                chart.ChartAreas[0].AxisX.Interval = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Size/20);
            else if (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed == false && chart.Series[0].Points.Count > 10)
                chart.ChartAreas[0].AxisX.Interval = chart.Series[0].Points.Count / 20;
        }
        /// <summary>
        /// Without zoom the whole axis up to ViewMaximum is fitted; with zoom, the visible window
        /// is fitted.
        /// </summary>
        private void chart1_AxisViewChanged(object sender, System.Windows.Forms.DataVisualization.Charting.ViewEventArgs e)
        {
            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                ReSize(0, Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.ViewMaximum));
            else
                ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
        }
        /// <summary>
        /// Refits the price axis to the window after scrollbar clicks.
        /// </summary>
        private void chart1_AxisScrollBarClicked(object sender, ScrollBarEventArgs e)
        {
            ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
        }
        #endregion
        /// <summary>
        /// Устанавливает границы паттерна при помете на график
        /// </summary>
        double lastCursorPosition = Double.MinValue;
        /// <summary>
        /// The user placed the X cursor: the pattern is rebuilt at that candle, then its trend
        /// lines are drawn.
        /// </summary>
        private void chart1_CursorPositionChanged(object sender, CursorEventArgs e)
        {
            SetPatternFromCursorCharge();
            ShowPatternInTracker();
        }
        /// <summary>
        /// A NaN X cursor, meaning none is placed, does nothing and keeps lastCursorPosition.
        /// </summary>
        private void SetPatternFromCursorCharge()
        {
            // Otherwise the position is remembered so SetPattern can reuse it after the cursor is
            // gone.
            if (Double.IsNaN(chart.ChartAreas[0].CursorX.Position))
                return;
            lastCursorPosition = chart.ChartAreas[0].CursorX.Position;
            Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Book, Convert.ToInt32(lastCursorPosition), Tracker.FractalCount, Tracker.expand, Tracker.TrendMethod, Tracker.WatchMethod);

        }
        /// <summary>
        /// Rebuilds the pattern after a settings change. It uses the live cursor, or the last
        /// remembered cursor, or, with neither, the existing pattern.
        /// </summary>
        private void SetPattern()
        {
            // Reaching the final SetPattern call with a NaN cursor means lastCursorPosition holds
            // an earlier position.
            if (Double.IsNaN(chart.ChartAreas[0].CursorX.Position))
            {
                if (lastCursorPosition == Double.MinValue)
                {
                    if (Tracker.MyStrateg.Pat != null)
                    {
                        // With no cursor ever placed, it rebuilds Pat from its own candleForReload
                        // at the last index, using its own lenght instead of Tracker.FractalCount.
                        Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Pat.candleForReload, Tracker.MyStrateg.Pat.candleForReload.Length - 1, Tracker.MyStrateg.Pat.lenght, Tracker.expand, Tracker.TrendMethod, Tracker.WatchMethod);
                    }
                    return;
                }
            }
            else
            {
                lastCursorPosition = chart.ChartAreas[0].CursorX.Position;
            }
            Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Book, Convert.ToInt32(lastCursorPosition), Tracker.FractalCount, Tracker.expand, Tracker.TrendMethod, Tracker.WatchMethod);
        }
        /// <summary>
        /// Save runs first so that SetPattern reads the updated Tracker.FractalCount, expand,
        /// TrendMethod and WatchMethod; the other four combo handlers follow the same order.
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
        private void comboBoxClose_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }
        private void comboBoxMethodTrend_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }
        private void comboBoxWatchMethod_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }
        /// <summary>
        /// Renders the current pattern on chart4Candle through Tracker.
        /// </summary>
        void ReloadPattern()
        {
            Tracker.ReloadMyChart(chart4Candle);
        }
        /// <summary>
        /// Copies the settings controls into Tracker and calls Tracker.Save.
        /// </summary>
        void Save()
        {
            // Any empty field leaves Tracker unchanged, which is the case during TrendUI_Load
            // until the last combo is filled.
            if (comboBoxClose.Text == "" || comboBoxExpand.Text == "" || comboBoxLenght.Text == "" || textBoxPath.Text == "" || comboBoxMethodTrend.Text == "" || comboBoxWatchMethod.Text == "")
                return;
            int timeOut;
            double expand;
            short fractalCount;
            // All three values are parsed before any is assigned, so a failure changes nothing.
            // The expand items use a comma decimal separator and are read with the current
            // culture's rules.
            if (!int.TryParse(comboBoxClose.Text, out timeOut) || !double.TryParse(comboBoxExpand.Text, out expand) || !short.TryParse(comboBoxLenght.Text, out fractalCount))
                return;
            // For example, comboBoxClose "12" sets timeOut to 12 and comboBoxLenght "8" sets
            // FractalCount to 8.
            Tracker.timeOut = timeOut;
            Tracker.expand = expand;
            Tracker.FractalCount = fractalCount;
            Tracker.pathToHistory = textBoxPath.Text;
            Tracker.TrendMethod = comboBoxMethodTrend.Text;
            Tracker.WatchMethod = comboBoxWatchMethod.Text;
            Tracker.Save();
        }

        /// <summary>
        /// One button toggles the run, keyed on Tracker.AutoMinerWork.
        /// </summary>
        private void buttonStartAutoMiner_Click(object sender, EventArgs e)
        {
            if (Tracker.AutoMinerWork)
                StopAutoMiner();
            else
                StartAutoMiner();
        }
        /// <summary>
        /// Passes the direction, MO threshold, profit threshold and deal count to Tracker, then
        /// locks the input controls only if the run actually starts.
        /// </summary>
        private void StartAutoMiner()
        {
            Tracker.SetSettings(comboBoxLS.Text, Convert.ToDouble(comboBoxLMO.Text), Convert.ToDouble(comboBoxProfit.Text), Convert.ToInt32(comboBoxDeal.Text));
            // buttonStartAutoMiner stays enabled and shows "| |", so the same button can stop the
            // run.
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
        /// Also called when a back test ends, so the controls unlock even without a button press.
        /// </summary>
        void StopAutoMiner()
        {
            // Flags Tracker to stop, then re-enables every control that StartAutoMiner disabled
            // and restores ">>>".
            Tracker.IsStoped = true;
            panelSettings.Enabled = true;
            buttonStartAutoMiner.Text = ">>>";
            panelButtons.Enabled = true;
            buttonPlusOne.Enabled = true;
            panelFindPattern.Enabled = true;
            panelTrackerSettings.Enabled = true;
            chart.Enabled = true;
        }
        /// <summary>
        /// Asks Tracker for the next cycle; the button is disabled while the auto-miner runs.
        /// </summary>
        private void buttonPlusOne_Click(object sender, EventArgs e)
        {
            Tracker.StartNewCicleForNext();
        }

        /// <summary>
        /// panelSettings and panelAutoTracker share one location and size, so switching Visible
        /// swaps them in place.
        /// </summary>
        private void buttonAutoParse_Click(object sender, EventArgs e)
        {
            // The miner panel opens only when Tracker.prefics is "TrendAnalizer"; otherwise a
            // message box is shown.
            if (Tracker.prefics == "TrendAnalizer")
            {
                panelSettings.Visible = false;
                panelAutoTracker.Visible = true;
            }
            else
                MessageBox.Show("В данном режиме панель не доступна");
        }

        /// <summary>
        /// Runs on each Long/Short change after construction.
        /// </summary>
        private void comboBoxLS_TextChanged(object sender, EventArgs e)
        {
            SetLongShortSet();
        }
        /// <summary>
        /// Refills the MO and profit lists for the chosen direction and replaces the designer's
        /// items. Long uses positive thresholds with "&gt;"; Short uses negated ones with "&lt;".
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
				{
					comboBoxProfit.Items.Add(i.ToString());
				}
                // Profit choices are 1 through 500, with 5 as the default.
                comboBoxProfit.Text = "5";
            }
            else
            {
                // Short mirrors Long with negated values: MO " -0,007" down to " -0,9" and profit
                // -1 to -500, with defaults -0,1 and -5.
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
            // Gives the deal count a starting value so that Convert.ToInt32 in StartAutoMiner has
            // text to read.
            if (comboBoxDeal.Text == "")
                comboBoxDeal.Text = "0";
        }

        /// <summary>
        /// Moves the X cursor to a position that Tracker reports and scrolls a zoomed view so that
        /// the position stays visible.
        /// </summary>
        private void Tracker_NewCursorPozitionEvent(int newPozition)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(Tracker_NewCursorPozitionEvent), newPozition);
                return;
            }
            // The handler is detached while the cursor is set here, so this move does not run
            // SetPatternFromCursorCharge and ShowPatternInTracker.
            chart.CursorPositionChanged-=new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);
            chart.ChartAreas[0].CursorX.Position = newPozition;
            chart.CursorPositionChanged += new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);
            lastCursorPosition = newPozition;
            // Only moves past the right edge scroll. For example, Position 100, Size 50 and
            // newPozition 160 give Position 160 − 50 + 1 = 111.
            if (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && newPozition > chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size)
            {
                chart.ChartAreas[0].AxisX.ScaleView.Position = newPozition - chart.ChartAreas[0].AxisX.ScaleView.Size+1;
                ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
            }
        }

        /// <summary>
        /// Swaps back from the auto-tracker panel to the settings panel.
        /// </summary>
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            panelSettings.Visible = true;
            panelAutoTracker.Visible = false;
        }

        /// <summary>
        /// Opens the strategy's kliringFilter as a modal dialog.
        /// </summary>
        private void buttonFilterKliring_Click_1(object sender, EventArgs e)
        {
            Tracker.MyStrateg.kliringFilter.ShowDialog();
        }

        private void buttonEquity_Click_1(object sender, EventArgs e)
        {
            Tracker.MyStrateg.equityMaster.ShowEquity();
        }

        private void buttonSendHistory_Click_1(object sender, EventArgs e)
        {
            Tracker.SetPathToHistory();
        }

        private void buttonColor_Click_1(object sender, EventArgs e)
        {
            ColorKeeper.ShowDialog();
        }

        /// <summary>
        /// Starts a user run through Tracker.
        /// </summary>
        private void buttonReLoad_Click_1(object sender, EventArgs e)
        {
            // The whole form stays disabled until Tracker_BackTestIsOverEvent re-enables it.
            if (Tracker.StartNewCicleForUser())
                this.Enabled = false;
        }

        /// <summary>
        /// Navigates to the spinner's number, including Maximum, which the spinner's own handler
        /// skips.
        /// </summary>
        private void buttonTuPattern_Click_1(object sender, EventArgs e)
        {
            GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value));
        }

        /// <summary>
        /// Opens the same kliringFilter dialog as buttonFilterKliring_Click_1.
        /// </summary>
        private void buttonTimeOut_Click(object sender, EventArgs e)
        {
            Tracker.MyStrateg.kliringFilter.ShowDialog();
        }
    }
}
