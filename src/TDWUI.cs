/*
 * Binds a candlestick chart and a set of controls to a TDWTracker and its strategy, drawing the
 * strategy's candle book and letting the user move between numbered pattern groups. Tracker and
 * strategy events may arrive on any thread; each handler marshals itself with Invoke and then
 * rebuilds the main chart, recolours candles, reloads the small pattern chart or fills the report.
 * User actions flow the other way: cursor moves and filter changes call SetPattern on the
 * strategy, Save copies settings into the tracker, and the buttons start back tests or the
 * auto-miner. Pattern numbers live in chart point Tags written by RePaintCandle, and both
 * GoToPattern and the back-test handler search those Tags, so they depend on a repaint having run.
 * The form, or most of its panels for the auto-miner, is disabled when a run starts and re-enabled
 * when the tracker reports the back test is over.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using SmartCOM3Lib;
  

namespace Bot
{
    public partial class TDWUI : Form
    {
        #region public members
        /// <summary>
        /// Supplies the strategy, its candle book and the settings this form reads and writes;
        /// every handler reaches its data through it.
        /// </summary>
        public TDWTracker Tracker;
        #endregion

        #region constructor
        /// <summary>
        /// Wires the form to the given tracker. The handlers are attached to tracker and strategy
        /// events, so those objects hold references to this form.
        /// </summary>
        public TDWUI(TDWTracker _Tracker)
        {
            InitializeComponent();
            // RePaintColorForm reads only ColorKeeper, so it can run before Tracker is assigned.
            RePaintColorForm();

            Tracker = _Tracker;

            #region adding event
            // A DropDownList changes only through selection, so SelectedIndexChanged covers every
            // timeout change; it also fires when TDWUI_Load writes the stored value.
            comboBoxClose.SelectedIndexChanged += new EventHandler(comboBoxClose_TextChanged);

            // Each filter checkbox goes through CheckOneCheckBoxOn, Save and SetPattern.
            checkBoxDay.CheckedChanged += new EventHandler(checkBoxDay_EnabledChanged);
            checkBoxHour.CheckedChanged += new EventHandler(checkBoxHour_EnabledChanged);
            checkBoxMinute.CheckedChanged += new EventHandler(checkBoxMinute_EnabledChanged);

            // The reload event rebuilds the whole candle series; the path event only refreshes the
            // read-only path box.
            Tracker.NeadToRelaodCandleEvent += new Action(Tracker_NeadToRelaodEvent);
            Tracker.NeadToReloadPathEvent += new Action(Tracker_NeadToReloadPathEvent);

            Tracker.MyStrateg.NewPatternSetEvent += new Action(MyStrateg_NewPatternSetEvent);

            Tracker.BackTestIsOverEvent += new Action(Tracker_BackTestIsOverEvent);

            chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chart.ChartAreas[0].CursorX.IsUserEnabled = true;
            // The cursor reads the secondary Y axis because the candle series is plotted on
            // AxisY2.
            chart.ChartAreas[0].CursorY.AxisType = AxisType.Secondary;
            chart.ChartAreas[0].CursorY.IsUserEnabled = true;
            chart.ChartAreas[0].CursorY.LineColor = Color.Blue;
            chart.ChartAreas[0].CursorY.LineDashStyle = ChartDashStyle.Dot;
            chart.ChartAreas[0].CursorX.LineColor = Color.Blue;
            chart.ChartAreas[0].CursorX.LineDashStyle = ChartDashStyle.Dot;
            // Scrolling and zooming re-fit the Y range; cursor moves re-evaluate the pattern.
            chart.AxisScrollBarClicked += new EventHandler<ScrollBarEventArgs>(chart1_AxisScrollBarClicked);
            chart.AxisViewChanged += new EventHandler<ViewEventArgs>(chart1_AxisViewChanged);
            chart.CursorPositionChanged += new EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(chart1_CursorPositionChanged);

            numericUpDownNumberPattern.ValueChanged += new EventHandler(numericUpDownNumberPattern_ValueChanged);

            ColorKeeper.NeedToRePaintFormEvent += new Action(ColorKeeper_NeedToRePaintFormEvent);

            Tracker.MyStrateg.equityMaster.GoTooPatternEvent += new Action<int>(equityMaster_GoTooPatternEvent);

            // The side is chosen and the lists filled before the SelectedIndexChanged handler is
            // attached, so this setup does not run SetLongShortSet a second time.
            comboBoxLS.Text = "Long";
            SetLongShortSet();
            comboBoxLS.SelectedIndexChanged += new EventHandler(comboBoxLS_TextChanged);

            // Lets the tracker move the chart cursor from outside the form.
            Tracker.NewCursorPozitionEvent += new Action<int>(Tracker_NewCursorPozitionEvent);
            #endregion
        }
        #endregion

        #region public methods
        #endregion

        #region private methods
        /// <summary>
        /// Shows the requested pattern; Invoke re-enters this method on the UI thread. Setting the
        /// spinner raises ValueChanged, which already calls GoToPattern unless Maximum holds the
        /// 100000000 marker; the explicit call then finds the view in place and returns after one
        /// re-fit. The value must lie between the spinner's Minimum of 1 and its current Maximum,
        /// or the control rejects it.
        /// </summary>
        private void equityMaster_GoTooPatternEvent(int numberPattern)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<int>(equityMaster_GoTooPatternEvent), new object[1]{numberPattern});
                return;
            }
            // Brings the form forward and redraws it before the chart animation starts.
            Activate();
            Refresh();
            numericUpDownNumberPattern.Value = numberPattern;
            GoToPattern(numberPattern);
        }

        private void ColorKeeper_NeedToRePaintFormEvent()
        {
            RePaintCandle();
            RePaintColorForm();
        }

        /// <summary>
        /// A Maximum of 100000000 is the marker Tracker_BackTestIsOverEvent sets while writing the
        /// spinner, so that write does not scroll the chart.
        /// </summary>
        private void numericUpDownNumberPattern_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDownNumberPattern.Maximum == 100000000) { return; }
            GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value));
        }
        #region Tracker handle event
        /// <summary>
        /// Runs when a back test ends: re-enables the form disabled by buttonReLoad_Click, shows
        /// the report and recolours candles, which also renumbers the pattern Tags searched below.
        /// </summary>
        private void Tracker_BackTestIsOverEvent()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(Tracker_BackTestIsOverEvent));
                return;
            }
            Enabled = true;
            textBoxReport.Text = Tracker.MyStrateg.allReport;
            RePaintCandle();

            // With at least one deal, the spinner is pointed at the last pattern starting at or
            // left of the visible right edge, then its limit is set to the deal count.
            if (Tracker.MyStrateg._Deal != 0)
            {
                // Raising the limit to the marker lets the value written below be accepted and
                // ignored by numericUpDownNumberPattern_ValueChanged.
                numericUpDownNumberPattern.Maximum = 100000000;

                // Pattern 1 is used when no tagged point is found.
                int cp = 1;
                int n;
                try
                {
                    // The right edge is Position plus Size, clamped to the last point. Example:
                    // Position 300, Size 200 and 450 points give n = 449; walking down to a Tag of
                    // "7" at index 430 sets cp to 7.
                    if (Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size) >= chart.Series[0].Points.Count)
                    {
                        n = chart.Series[0].Points.Count - 1;
                    }
                    else
                    {
                        n = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size);
                    }
                    // Index 0 is never checked, since the loop stops at i > 0.
                    for (int i = n; i > 0; i--)
                    {
                        if (chart.Series[0].Points[i].Tag != null)
                        {
                            cp = Convert.ToInt16(chart.Series[0].Points[i].Tag);
                            break;
                        }
                    }
                }
                catch
                {
                    // Reached when the view lookup throws; Convert.ToInt32 throws on a NaN cursor
                    // position, and any failure here is swallowed so cp keeps 1.
                    try
                    {
                        // без увеличения (меньше 200 свечей) окна нет: номер формации на курсоре или до него
                        for (int i = Convert.ToInt32(chart.ChartAreas[0].CursorX.Position); i > 0; i--)
                            if (chart.Series[0].Points[i].Tag != null)
                            {
                                cp = Convert.ToInt32(chart.Series[0].Points[i].Tag);
                                break;
                            }
                    }
                    catch
                    {
                    }
                }
                
                // The value is written while Maximum is still the marker; only afterwards is the
                // limit lowered to the deal count.
                numericUpDownNumberPattern.Value = cp;
                numericUpDownNumberPattern.Maximum = Convert.ToInt32(Tracker.MyStrateg._Deal);
            }

            // Restores the controls disabled by StartAutoMiner and sets Tracker.IsStoped.
            StopAutoMiner();
        }
        #endregion
        /// <summary>
        /// переход к сигналу с указанным номером
        /// </summary>
        private void GoToPattern(int number)
        {
            // Without a book, or with a number beyond the deal count, there is nothing to show.
            if (Tracker.MyStrateg.Book == null) return;
            if (Tracker.MyStrateg._Deal < number) return;
            int number_in_serial = -1;
            // Finds the first point whose Tag equals the number; RePaintCandle writes Tags only on
            // the first candle of each pattern run.
            for (int i = 0; i < chart.Series[0].Points.Count; i++)
            {
                if (chart.Series[0].Points[i].Tag != null)
                    if (Convert.ToInt16(chart.Series[0].Points[i].Tag) == number)
                    {
                        number_in_serial = i;
                        break;
                    }
            }
            if (number_in_serial == -1)
            {
                return;
            }
            // Series under 210 points are left as they are; the animation only runs on longer
            // charts.
            if (chart.Series[0].Points.Count < 210) return;

            // Animates in two phases: first the visible width steps by one candle toward m = 50,
            // then the view slides one candle at a time until the pattern sits 10 candles from the
            // left edge. i1 counts steps since the last redraw; max keeps the first measured slide
            // distance.
            int i1 = 0;
            int m = 50;
            int max = int.MinValue;
            while (true)
            {
                // An unzoomed view has no Size or Position to move, so the loop stops; the returns
                // inside this loop are its only exits.
                if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                {
                    return;
                }
                if (chart.ChartAreas[0].AxisX.ScaleView.Size != m)
                {
                    i1++;
                    if (chart.ChartAreas[0].AxisX.ScaleView.Size > m)
                    {
                        chart.ChartAreas[0].AxisX.ScaleView.Size -= 1;
                    }
                    else
                    {
                        chart.ChartAreas[0].AxisX.ScaleView.Size += 1;
                    }
                    // With m = 50, m / 50 is 1, so the chart is re-fitted and repainted every
                    // second width step.
                    if (i1 > m / 50)
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        chart.Refresh();
                        i1 = 0;
                    }
                }
                else
                {
                    i1++;
                    double lastPosition = chart.ChartAreas[0].AxisX.ScaleView.Position;
                    // The target left edge is number_in_serial - 10. Example: a pattern at index
                    // 1000 with Position 500 gives target 990 and max 490.
                    if (chart.ChartAreas[0].AxisX.ScaleView.Position < number_in_serial - 10)
                    {
                        {
                            if (max == int.MinValue)
                            {
                                max = number_in_serial - 10 - Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position);
                            }
                        }
                        chart.ChartAreas[0].AxisX.ScaleView.Position += 1;
                    }
                    else if (chart.ChartAreas[0].AxisX.ScaleView.Position > number_in_serial - 10)
                    {  
                        {
                            if (max == int.MinValue)
                            {
                                max = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position) - (number_in_serial - 10);
                            }
                        }
                        chart.ChartAreas[0].AxisX.ScaleView.Position -= 1;
                    }
                    else
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        return;
                    }
                    // If Position did not move, the axis is at its limit and the target cannot be
                    // reached, so the slide ends where it is.
                    if (chart.ChartAreas[0].AxisX.ScaleView.Position == lastPosition)
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        return;
                    }
                    // Repaints every max / 30 + 1 steps, about 30 frames for any distance; with
                    // max 490 that is every 17 steps.
                    if (i1 > max / 30)
                    {
                        ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        chart.Refresh();
                        i1 = 0;
                    }
                }

            }

        }
        #region Rebulult chart
        /// <summary>
        /// Colours every point from the book and numbers pattern groups. The book and the series
        /// are walked by the same index, so they must hold the same candles in the same order, as
        /// Tracker_NeadToRelaodEvent builds them.
        /// </summary>
        private void RePaintCandle()
        {
            Indikators[] book = Tracker.MyStrateg.Book;

            if (book == null)
            { return; }
            int p = 1;
            for (int i = 0; i < book.Length; i++)
            {
                // Old numbers are cleared so Tags reflect only the current book.
                chart.Series[0].Points[i].Tag = null;
                if (book[i].isPatternCandle)
                {
                    chart.Series[0].Points[i].Color = ColorKeeper.PatternCandleColor;
                    // The previous point was coloured earlier in this pass, so a colour change
                    // marks the start of a run of pattern candles. Example: flags at indexes 5, 6,
                    // 7 and 12 give Tag "1" at 5 and Tag "2" at 12.
                    if (chart.Series[0].Points[i - 1].Color != ColorKeeper.PatternCandleColor)
                    {
                        chart.Series[0].Points[i].Tag = p.ToString();
                        p++;
                    }
                }
                else
                {
                    // Equal open and close counts as a down candle here.
                    if (book[i].CandleSimple.open < book[i].CandleSimple.close)
                    {
                        chart.Series[0].Points[i].Color = ColorKeeper.UpCandleColor;
                    }
                    else
                    {
                        chart.Series[0].Points[i].Color = ColorKeeper.DownCandleColor;
                    }
                }
            }
        }

        /// <summary>
        /// Applies ColorKeeper's background colour to the form, panels and both charts; candle
        /// colours are set by RePaintCandle.
        /// </summary>
        private void RePaintColorForm()
        {
            BackColor = ColorKeeper.BackColor;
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
        /// Redraws the small pattern chart when the strategy reports a new pattern set.
        /// </summary>
        private void MyStrateg_NewPatternSetEvent()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(MyStrateg_NewPatternSetEvent));
                return;
            }
            ReloadPattern();
        }

        private void Tracker_NeadToReloadPathEvent()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(Tracker_NeadToReloadPathEvent));
                return;
            }
            textBoxPath.Text = Tracker.pathToHistory;
        }
        /// <summary>
        /// перестраивает свечной массив
        /// т.е. этот метод и есть релоад
        /// </summary>
        private void Tracker_NeadToRelaodEvent()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(Tracker_NeadToRelaodEvent));
                return;
            }
            // Clears the points and pops zoom levels until none remain, so every candle is
            // re-added to an unzoomed axis and LoadNewSimpleCandle can set the first view.
            chart.Series[0].Points.Clear();
            while (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
            {
                chart.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            }
            // Point i matches book index i, which RePaintCandle and ReSize rely on.
            Indikators[] candles = Tracker.MyStrateg.Book;
            for (int i = 0; i < candles.Length; i++)
            {
                LoadNewSimpleCandle(candles[i]);
            }
            Refresh();
            // Over 200 points, LoadNewSimpleCandle has already zoomed to the first 200 candles, so
            // only the Y range is fitted here.
            if (chart.Series[0].Points.Count > 200)
            {
                ReSize(0, 200);
            }
            else if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
            {
                ReSize(0, chart.Series[0].Points.Count);
            }
            else
            {
                ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), chart.Series[0].Points.Count);
            }
        }
        /// <summary>
        /// Appends one candle with X set to its array number, Y values low, high, open, close, and
        /// its time as label. Colour follows the sign of moveSimple; zero keeps the series default.
        /// When the 200th point arrives on an unzoomed axis, the view is zoomed to the first 200
        /// candles.
        /// </summary>
        private void LoadNewSimpleCandle(Indikators newCandle)
        {

            chart.Series[0].Points.AddXY(newCandle.numberInArray, newCandle.CandleSimple.low, newCandle.CandleSimple.high, newCandle.CandleSimple.open, newCandle.CandleSimple.close);
            chart.Series[0].Points[chart.Series[0].Points.Count - 1].AxisLabel = newCandle.CandleSimple.time.ToString();
            if (newCandle.moveSimple > 0)
            {
                chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorKeeper.UpCandleColor;
            }
            else if (newCandle.moveSimple < 0)
            {
                chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorKeeper.DownCandleColor;
            }
            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && chart.Series[0].Points.Count == 200)
            {
                chart.ChartAreas[0].AxisX.ScaleView.Size = 200;
                chart.ChartAreas[0].AxisX.ScaleView.Position = 0;
            }
        }

        /// <summary>
        /// Fits AxisY2 to the book's low and high over start to end and sets candle width and label
        /// spacing from the current view width. Empty, negative or reversed ranges are ignored.
        /// </summary>
        void ReSize(int start, int end)
        {
            if (Tracker.MyStrateg.Book == null)
            { return; }
            if (start == end) { return; }
            if (start < 0 || end < 0) { return; }
            if (start > end) { return; }
            double minOnScreen = Indikators.GetMinForSimple(Tracker.MyStrateg.Book, start, end);
            double maxOnScreen = Indikators.GetMaxForSimple(Tracker.MyStrateg.Book, start, end);
            // A min or max of double.MaxValue or 0 leaves the axis unchanged. Otherwise 0.1%
            // padding is added: min 100 and max 200 give an axis from 99.9 to 200.2.
            if (!(minOnScreen == double.MaxValue || minOnScreen == 0 || maxOnScreen == 0 || maxOnScreen == double.MaxValue))
            {
                chart.ChartAreas[0].AxisY2.Minimum = minOnScreen * 0.999;
                chart.ChartAreas[0].AxisY2.Maximum = maxOnScreen * 1.001;
            }
            // Any view under 200 candles gets border width 2; 200 or wider gets 1.
            if (chart.ChartAreas[0].AxisX.ScaleView.Size < 200)
            {
                chart.Series[0].BorderWidth = 2;
            }
            else if (chart.ChartAreas[0].AxisX.ScaleView.Size < 50)
            {
                chart.Series[0].BorderWidth = 3;
            }
            else if (chart.ChartAreas[0].AxisX.ScaleView.Size < 20)
            {
                chart.Series[0].BorderWidth = 5;
            }
            else
            {
                chart.Series[0].BorderWidth = 1;
            }
            // Aims at about 20 labels: a 200-wide view gives interval 10, and a 50-wide one gives
            // 2, since Convert.ToInt32 rounds 2.5 to the even 2.
            if (chart.ChartAreas[0].AxisX.ScaleView.Size > 10)
            {
                chart.ChartAreas[0].AxisX.Interval = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Size / 20);
            }
            else if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && chart.Series[0].Points.Count > 10)
            {
                chart.ChartAreas[0].AxisX.Interval = chart.Series[0].Points.Count / 20;
            }
        }
        #region new candle exepting
        #region new scalevived
        /// <summary>
        /// Re-fits the Y range after a user zoom or scroll; an unzoomed view spans 0 to the axis
        /// view maximum.
        /// </summary>
        private void chart1_AxisViewChanged(object sender, ViewEventArgs e)
        {
            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
            {
                ReSize(0, Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.ViewMaximum));
            }
            else
            {

                ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
            }
        }
        private void chart1_AxisScrollBarClicked(object sender, ScrollBarEventArgs e)
        {
            ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
        }
        /// <summary>
        /// Each cursor move asks the strategy to evaluate the pattern at the new point.
        /// </summary>
        private void chart1_CursorPositionChanged(object sender, System.Windows.Forms.DataVisualization.Charting.CursorEventArgs e)
        {
            SetPattern();
        }
        #endregion

        #region set pattern
        /// <summary>
        /// Sends the strategy a source array, the index to end at and the day, hour and minute
        /// filters. With no cursor placed (NaN), the stored pattern is evaluated again at its last
        /// index if it has any candles; otherwise the book is evaluated at the cursor's candle, and
        /// any failure is swallowed.
        /// </summary>
        private void SetPattern()
        {
            if (double.IsNaN(chart.ChartAreas[0].CursorX.Position))
            {
                if (Tracker.MyStrateg.Pat.pattern != null && Tracker.MyStrateg.Pat.pattern.Length!=0)
                {
                    Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Pat.pattern, Tracker.MyStrateg.Pat.pattern.Length - 1, Tracker.WatchDay, Tracker.WatchHour, Tracker.WatchMinute);
                }
            }
            else
            {
                if (Tracker.MyStrateg.Book == null) return;
                try
                {
                    Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Book, Convert.ToInt32(chart.ChartAreas[0].CursorX.Position), Tracker.WatchDay, Tracker.WatchHour, Tracker.WatchMinute);
                }
                catch
                {
                }
            }
        }
        #endregion
        #endregion

        #region Setting
        /// <summary>
        /// Stores the new timeout, then re-evaluates the pattern at the cursor.
        /// </summary>
        private void comboBoxClose_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }

        private void checkBoxMinute_EnabledChanged(object sender, EventArgs e)
        {
            CheckOneCheckBoxOn();
            Save();
            SetPattern();
        }

        private void checkBoxHour_EnabledChanged(object sender, EventArgs e)
        {
            CheckOneCheckBoxOn();
            Save();
            SetPattern();
        }

        private void checkBoxDay_EnabledChanged(object sender, EventArgs e)
        {
            CheckOneCheckBoxOn();
            Save();
            SetPattern();
        }

        /// <summary>
        /// Keeps at least one filter on by checking Minute. That assignment raises checkBoxMinute's
        /// CheckedChanged, so its Save and SetPattern run inside the caller's handler, and the
        /// caller then repeats them.
        /// </summary>
        private void CheckOneCheckBoxOn()
        {
            if ((!checkBoxDay.Checked) && (!checkBoxHour.Checked) && (!checkBoxMinute.Checked))
            {
                checkBoxMinute.Checked = true;
            }
        }

        /// <summary>
        /// The tracker redraws the small candle chart.
        /// </summary>
        private void ReloadPattern()
        {
            Tracker.ReloadMyChart(chart4Candle);
        }

        /// <summary>
        /// Copies the settings controls into the tracker and persists them. It does nothing while
        /// the timeout or path box is empty, which holds during TDWUI_Load until the path is
        /// written last, so values being loaded are not saved back.
        /// </summary>
        private void Save()
        {
            if (comboBoxClose.Text == "" || textBoxPath.Text == "")
            { return; }
            // Timeout items run from 1 to 10, so the Int16 conversion fits.
            Tracker.timeOut = Convert.ToInt16(comboBoxClose.Text);
            Tracker.pathToHistory = textBoxPath.Text;
            Tracker.WatchDay = checkBoxDay.Checked;
            Tracker.WatchHour = checkBoxHour.Checked;
            Tracker.WatchMinute = checkBoxMinute.Checked;

            Tracker.Save();
        }
        #endregion

        #region bottuns

        /// <summary>
        /// Passes side, threshold, profit and deal limit to the tracker, parsed with the current
        /// culture from combo texts that carry leading spaces and comma decimals. If the tracker
        /// accepts the cycle, everything but the start button is disabled, and that button shows "|
        /// |".
        /// </summary>
        private void StartAutoMiner()
        {
            Tracker.SetSettings(comboBoxLS.Text,(Convert.ToDouble(comboBoxLMO.Text)), Convert.ToDouble(comboBoxProfit.Text), Convert.ToInt32(comboBoxDeal.Text));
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
        /// Undoes each Enabled change made by StartAutoMiner and asks the tracker to stop through
        /// IsStoped; it also runs whenever a back test ends.
        /// </summary>
        private void StopAutoMiner()
        {
            Tracker.IsStoped = true;
            panelSettings.Enabled = true;
            buttonStartAutoMiner.Text = ">>>";
            panelButtons.Enabled = true;
            panelFindPattern.Enabled = true;
            panelTrackerSettings.Enabled = true;
            buttonPlusOne.Enabled = true;
            chart.Enabled = true;
        }

        /// <summary>
        /// Asks the tracker for its next cycle.
        /// </summary>
        private void buttonPlusOne_Click(object sender, EventArgs e)
        {
            Tracker.StartNewCicleForNext();
        }

        /// <summary>
        /// panelSettings and panelAutoTracker share one spot, so one is hidden when the other is
        /// shown; the auto-miner panel is offered only when the tracker's prefix is "TDWAnalizer".
        /// </summary>
        private void buttonAutoParse_Click_1(object sender, EventArgs e)
        {
            if (Tracker.prefics == "TDWAnalizer")
            {
                panelSettings.Visible = false;
                panelAutoTracker.Visible = true;
            }
            else
            {
                MessageBox.Show("В данном режиме панель не доступна");
            }
        }

        /// <summary>
        /// Tracker.AutoMinerWork decides whether this one button stops or starts.
        /// </summary>
        private void buttonStartAutoMiner_Click(object sender, EventArgs e)
        {
            if (Tracker.AutoMinerWork)
            {
                StopAutoMiner();
            }
            else
            {
                StartAutoMiner();
            }
        }

        private void comboBoxLS_TextChanged(object sender, EventArgs e)
        {
            SetLongShortSet();
        }

        /// <summary>
        /// Fills the threshold and profit lists for the chosen side: Long uses positive values with
        /// "&gt;" labels, Short negatives with "&lt;". The designer's items are replaced; profit
        /// becomes 1 to 500 or -1 to -500, with defaults 0,1 and 5 or their negatives.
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

                // On a DropDownList this text selects the matching item, so it must equal an added
                // string, leading space included.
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
            // Deal keeps its choice across side changes and defaults to 0.
            if (comboBoxDeal.Text == "")
            {
                comboBoxDeal.Text = "0";
            }
        }

        /// <summary>
        /// Moves the chart cursor to a position sent by the tracker. The handler is detached around
        /// the move so this programmatic move does not call SetPattern.
        /// </summary>
        private void Tracker_NewCursorPozitionEvent(int newPozition)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<int>(Tracker_NewCursorPozitionEvent), new object[] {newPozition});
                return;
            }

            chart.CursorPositionChanged -= new EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(chart1_CursorPositionChanged);
            chart.ChartAreas[0].CursorX.Position = newPozition;
            chart.CursorPositionChanged += new EventHandler<System.Windows.Forms.DataVisualization.Charting.CursorEventArgs>(chart1_CursorPositionChanged);
            // If the point lies right of the zoomed view, the view scrolls so it becomes the last
            // candle: Position 100, Size 200 and point 305 give Position 106.
            if (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && (newPozition > chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size))
            {
                chart.ChartAreas[0].AxisX.ScaleView.Position = newPozition - chart.ChartAreas[0].AxisX.ScaleView.Size + 1;
                ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
            }
            
        }

        private void buttonFilterKliring_Click(object sender, EventArgs e)
        {
            Tracker.MyStrateg.kliringFilter.ShowDialog();
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            ColorKeeper.ShowDialog();
        }

        /// <summary>
        /// The whole form stays disabled until Tracker_BackTestIsOverEvent re-enables it.
        /// </summary>
        private void buttonReLoad_Click(object sender, EventArgs e)
        {
            if (Tracker.StartNewCicleForUser())
            {
                Enabled = false;
            }
        }

        private void buttonEquity_Click(object sender, EventArgs e)
        {
            Tracker.MyStrateg.equityMaster.ShowEquity();
        }

        private void buttonSettings_Click_1(object sender, EventArgs e)
        {
            panelSettings.Visible = true;
            panelAutoTracker.Visible = false;
        }

        /// <summary>
        /// Same path as changing the spinner, for its current value.
        /// </summary>
        private void buttonTuPattern_Click_1(object sender, EventArgs e)
        {
            GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value));
        }

        /// <summary>
        /// Delegates choosing the history path to the tracker; textBoxPath is read-only and is
        /// written only from Tracker.pathToHistory.
        /// </summary>
        private void buttonSendHistory_Click_1(object sender, EventArgs e)
        {
            Tracker.SetPathToHistory();
        }
        #endregion
        #endregion

    }
}
