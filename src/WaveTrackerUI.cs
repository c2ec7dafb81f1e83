/*
 * Connects a WaveTracker to a candlestick chart and its settings panels. The constructor
 * subscribes to events from the tracker, its strategy, the equity view and ColorKeeper, and to
 * events from the form's own controls. Tracker events may arrive off the UI thread, so each
 * handler passes itself back through Invoke before it touches controls. Chart series 0 holds the
 * candles, with one point per Book entry, and series 1 holds the zigzag wave line. A "patternWave"
 * series is created on first use. Settings edits are written to Tracker and saved, then SetPattern
 * runs again at the last cursor position.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Bot
{
    public partial class WaveTrackerUI : Form
    { 
        /// <summary>
        /// Holds the last cursor X, in candle units. double.MinValue means no position has been
        /// recorded yet, and in that case SetPattern does nothing.
        /// </summary>
        double lastCursorPosition = double.MinValue;
        /// <summary>
        /// InitializeComponent has to run before RePaintColorForm, because that method reads
        /// chart.ChartAreas[0]. Tracker has to be assigned before any of its events are subscribed.
        /// </summary>
        public WaveTrackerUI(WaveTracker _Tracker)
        {
            InitializeComponent();
            RePaintColorForm();
            Tracker = _Tracker;
            // These handlers are attached only after the designer has filled the lists. When the
            // Load handler later sets the Text of a drop-down list to one of its items, the
            // selection changes and these handlers run. Save returns early while any of its fields
            // is still empty.
            comboBoxExpand.SelectedIndexChanged += new EventHandler(comboBoxExpand_TextChanged);
            comboBoxLenght.SelectedIndexChanged += new EventHandler(comboBoxLenght_TextChanged);
            comboBoxMinMaxIntro.SelectedIndexChanged +=new EventHandler(comboBoxMinMaxIntro_TextChanged);
            textBoxWaveLenght.TextChanged+=new EventHandler(textBoxWaveLenght_TextChanged);
            comboBoxClose.SelectedIndexChanged += new EventHandler(comboBoxClose_TextChanged);

            // Each of these handlers checks InvokeRequired, so the tracker can raise these events
            // from a worker thread.
            Tracker.NeadToRelaodCandleEvent += new Action(Tracker_NeadToRelaodEvent);
            Tracker.NeadToReloadPathEvent += new Action(Tracker_NeadToReloadPathEvent);
            Tracker.MyStrateg.NewPatternSetEvent += new Action(MyStrateg_NewPatternSetEvent);

            Tracker.BackTestIsOverEvent += new Action(Tracker_BackTestIsOverEvent);

            // User selection on CursorX lets the user drag-zoom the X axis. CursorY is bound to
            // the secondary axis because every designer series plots against AxisType.Secondary.
            chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chart.ChartAreas[0].CursorX.IsUserEnabled = true;
            chart.ChartAreas[0].CursorY.AxisType = AxisType.Secondary;
            chart.ChartAreas[0].CursorY.IsUserEnabled = true;
            chart.ChartAreas[0].CursorY.LineColor = Color.Blue;
            chart.ChartAreas[0].CursorY.LineDashStyle = ChartDashStyle.Dot;
            chart.ChartAreas[0].CursorX.LineColor = Color.Blue;
            chart.ChartAreas[0].CursorX.LineDashStyle = ChartDashStyle.Dot;

            chart.AxisScrollBarClicked += new EventHandler<ScrollBarEventArgs>(chart1_AxisScrollBarClicked);
            chart.AxisViewChanged += new EventHandler<ViewEventArgs>(chart1_AxisViewChanged);
            // A click that moves the cursor picks a new pattern anchored at the clicked candle,
            // through SetPatternFromCursorCharge.
            chart.CursorPositionChanged += new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);
            numericUpDownNumberPattern.ValueChanged += new EventHandler(numericUpDownNumberPattern_ValueChanged);
            ColorKeeper.NeedToRePaintFormEvent += new Action(ColorKeeper_NeedToRePaintFormEvent);
            // The equity view asks to jump to a pattern by its 1-based number.
            Tracker.MyStrateg.Equity.GoTooPatternEvent += new Action<int>(Equity_GoTooPatternEvent);
            // The list is set to "Long" and filled before SelectedIndexChanged is subscribed, so
            // SetLongShortSet runs once here and not a second time through the handler.
            comboBoxLS.Text = "Long";
            SetLongShortSet();
            comboBoxLS.SelectedIndexChanged += new EventHandler(comboBoxLS_TextChanged);
            Tracker.NewCursorPozitionEvent += new Action<int>(Tracker_NewCursorPozitionEvent);
        }

        
        /// <summary>
        /// Setting Value raises ValueChanged, and that handler already calls GoToPattern. When
        /// Value already equals number, no event fires, which is why GoToPattern is also called
        /// directly. Value must lie between Minimum (1) and Maximum, or the setter throws.
        /// </summary>
        void Equity_GoTooPatternEvent(int number)
        {
            if (this.InvokeRequired)
                this.Invoke(new Action<int>(Equity_GoTooPatternEvent), new object[] { number });
            else
            {
                this.Activate();
                this.Refresh();
                numericUpDownNumberPattern.Value = number;
                GoToPattern(number);
            }
        }
        /// <summary>
        /// Ignores empty or unparsable text. double.TryParse uses the current culture. On a real
        /// change, the wave marks for the old length are removed from Book, the new length is
        /// stored and saved, the waves are recomputed up to the last Book index and the wave line
        /// is redrawn. Typing "15" one key at a time therefore recomputes twice, once for "1" and
        /// once for "15".
        /// </summary>
        void textBoxWaveLenght_TextChanged(object sender, EventArgs e)
        {
            double daty;
            if (textBoxWaveLenght.Text == "") return;
            if (!double.TryParse(textBoxWaveLenght.Text, out daty)) return;
            if (daty != Tracker.WaveLengnt)
            {
                WaveController.DeleteThisWave(Tracker.MyStrateg.Book, Tracker.WaveLengnt);
                Tracker.WaveLengnt = daty;
                Tracker.Save();
                WaveController.SetWaveInThisArray(Tracker.MyStrateg.Book, Tracker.WaveLengnt, Tracker.MyStrateg.Book.Length - 1);
                RePaintWaves();
            }
        }

        /// <summary>
        /// A color change recolors each candle by its type, then the backgrounds.
        /// </summary>
        void ColorKeeper_NeedToRePaintFormEvent()
        {
            RePaintCandle();
            RePaintColorForm();
        }
        void comboBoxMinMaxIntro_TextChanged(object sender, EventArgs e)
        {
            if (comboBoxMinMaxIntro.Text != "")
            {
                Tracker.SetMaxMinFromString(comboBoxMinMaxIntro.Text);
            }
        }
        /// <summary>
        /// While Maximum is exactly 100000000, value changes are ignored. Otherwise each change
        /// jumps to the pattern with that number.
        /// </summary>
        void numericUpDownNumberPattern_ValueChanged(object sender, EventArgs e)
        {        
            if (numericUpDownNumberPattern.Maximum == 100000000)
            { 
            
            }
            else GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value));
        }
        /// <summary>
        /// Runs when a backtest ends. It re-enables the form, which buttonReLoad disabled, and
        /// recolors the candles.
        /// </summary>
        void Tracker_BackTestIsOverEvent()
        {
            if (this.InvokeRequired)
                this.Invoke(new Action(Tracker_BackTestIsOverEvent));
            else
            {
                this.Enabled = true;
                RePaintCandle();
                if (Tracker.MyStrateg._Deal != 0)
                {
                    // The spinner's range is capped at the deal count.
                    numericUpDownNumberPattern.Maximum = Convert.ToInt32(Tracker.MyStrateg._Deal);
                    WavePattern[] compare = Tracker.MyStrateg.FindInTest;
                    // Scans FindInTest for the first entry whose last candle index equals or
                    // passes the current pattern's last candle. An exact match gives i+1, a
                    // 1-based number. Passing the index gives i, the number of the entry before
                    // it. No hit leaves 1. Example: last indices 40, 90, 150 with Pat ending at 90
                    // give 2; Pat ending at 100 also gives 2; Pat ending at 30 gives 0, and then
                    // no jump happens.
                    int daty = 1;
                    for (int i = 0; i < compare.Length; i++)
                    {
                       if (compare[i].candle[compare[i].candle.Length-1].numberInArray == Tracker.MyStrateg.Pat.candle[Tracker.MyStrateg.Pat.candle.Length - 1].numberInArray)
                        {
                            daty = i+1;
                            break;
                        }
                        else if (compare[i].candle[compare[i].candle.Length - 1].numberInArray > Tracker.MyStrateg.Pat.candle[Tracker.MyStrateg.Pat.candle.Length - 1].numberInArray)
                        {
                            daty = i;
                            break;
                        }
                    }
                    if (daty != 0)
                    {
                        //компенсируем отсутствия одного первого мина
                        if (numericUpDownNumberPattern.Value != daty) numericUpDownNumberPattern.Value = daty;
                        else GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value));
                    }
                }
                // The report is shown and the miner UI is reset after every backtest, whether or
                // not any deals were found.
                textBoxReport.Text = Tracker.MyStrateg.report;
                StopAutoMiner();
            }
        }
        /// <summary>
        /// Draws FindInTest[number-1], so number is 1-based. It returns when there are no results
        /// or number exceeds _Deal. The view is then animated toward the pattern one axis unit per
        /// step. First ScaleView.Size is moved toward twice the pattern's candle count, at least 50
        /// and at most the point count. Then Position is moved toward the first pattern candle
        /// minus 10, so that candle does not sit on the left edge. ReSize and Refresh run every few
        /// steps so the intermediate frames are drawn.
        /// </summary>
        void GoToPattern(int number)
        {
            WavePattern[] compare = Tracker.MyStrateg.FindInTest;
            if (compare == null || Tracker.MyStrateg._Deal<number )  return;
            // The series is created once and afterwards only cleared and recolored, so repeated
            // jumps do not stack lines.
            if (chart.Series.FindByName("patternWave") == null)
            {
                chart.Series.Add("patternWave");
                chart.Series.FindByName("patternWave").ChartType = SeriesChartType.Line;
                chart.Series.FindByName("patternWave").YAxisType = AxisType.Secondary;
                chart.Series.FindByName("patternWave").Color = ColorKeeper.PatternCandleColor;
                chart.Series.FindByName("patternWave").BorderWidth = 3;
            }
            else
            {
                chart.Series.FindByName("patternWave").Points.Clear();
                chart.Series.FindByName("patternWave").Color = ColorKeeper.PatternCandleColor;
            }
            WavePattern data = compare[number - 1];
            // Plots _lenght vertices from the pattern array at their own index and prise values.
            for (int i = 0; i < data._lenght; i++)
            {
                chart.Series.FindByName("patternWave").Points.AddXY(data.pattern[i].index, data.pattern[i].prise);
            }
            // Candles use numberInArray as their X value, so this index lines up with ScaleView
            // positions.
            int finderIndex = data.candle[0].numberInArray;
            // With fewer than 210 candles the view is not moved at all.
            if (chart.Series[0].Points.Count < 210) return;
            int deltaToZoom = 0;
            int size = data.candle.Length*2;
            int startPoss = int.MinValue;
            // Example: a 20-candle pattern gives size 40, which is raised to 50. Then size/50 is
            // 1, so a redraw happens after every second resize step.
            if (size < 50) size = 50;//минимальная длинна при текущем максимуме
            if (size > chart.Series[0].Points.Count) size = chart.Series[0].Points.Count;
            while (true)
            { 
                // Each step first checks that the axis is still zoomed. If it is not, the
                // animation stops where it is.
                if(!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)return;
                  if (Math.Abs(chart.ChartAreas[0].AxisX.ScaleView.Size - size) >= 1)
                    {
                        deltaToZoom ++;
                        if (chart.ChartAreas[0].AxisX.ScaleView.Size > size) chart.ChartAreas[0].AxisX.ScaleView.Size -= 1;
                         else chart.ChartAreas[0].AxisX.ScaleView.Size += 1;

                        if (deltaToZoom > (size/50))
                        {
                            ReSize (Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                            chart.Refresh();
                            deltaToZoom = 0;
                        }
                    }

                    else
                    {
                        deltaToZoom ++;
                        double lastPoss = chart.ChartAreas[0].AxisX.ScaleView.Position;
                        // Example: first candle 500 and Position 100 give a target of 490 and
                        // startPoss 390. Position then rises one unit per step, with a redraw each
                        // time the step counter passes 13 (390/30).
                        if (finderIndex - 10 - chart.ChartAreas[0].AxisX.ScaleView.Position >= 1)
                        {
                               if (startPoss == int.MinValue) startPoss = finderIndex -10 - Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position);
                               chart.ChartAreas[0].AxisX.ScaleView.Position += 1;
                        }
                        else   if (chart.ChartAreas[0].AxisX.ScaleView.Position - (finderIndex - 10) >= 1)
                        {
                               if (startPoss == int.MinValue) startPoss = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position) - (finderIndex - 10);   
                               chart.ChartAreas[0].AxisX.ScaleView.Position -= 1;
                         }
                        else
                        {
                            ReSize (Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                            return;
                        }
                        // If Position did not move, it was clamped at a view limit. The loop ends
                        // there so it cannot spin forever.
                        if (chart.ChartAreas[0].AxisX.ScaleView.Position == lastPoss)
                        {
                            ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                            return;
                        }
                        if (deltaToZoom > (startPoss / 30))
                        {
                            ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                            chart.Refresh();
                            deltaToZoom = 0;
                        }
                    }
            }
        }
        /// <summary>
        /// Assumes chart point i belongs to Book[i], which the reload handler ensures by loading
        /// one point per entry. Each Tag is cleared first so old run numbers do not stay behind.
        /// </summary>
        void RePaintCandle()
        {
           Indikators[] daty = Tracker.MyStrateg.Book;
           if (daty == null) return;
           int counter = 1;
            for (int i = 0; i < daty.Length; i++)
            {
                chart.Series[0].Points[i].Tag = null;
                if (daty[i].isPatternCandle)
                {
                    chart.Series[0].Points[i].Color = ColorKeeper.PatternCandleColor;
                    // A pattern candle whose previous point is not pattern-colored starts a new
                    // run and gets the next number. Example: flags F T T F T tag index 1 with "1"
                    // and index 4 with "2". This test relies on point i-1 having already been
                    // recolored in this same loop.
                    if (i == 0 || chart.Series[0].Points[i - 1].Color != ColorKeeper.PatternCandleColor)
                    {
                      chart.Series[0].Points[i].Tag =  counter.ToString();
                      counter++;
                    }                  
                }
                else if (daty[i].CandleSimple.open < daty[i].CandleSimple.close) chart.Series[0].Points[i].Color = ColorKeeper.UpCandleColor;
                else chart.Series[0].Points[i].Color = ColorKeeper.DownCandleColor;
            }
        }
        /// <summary>
        /// Applies ColorKeeper.BackColor to the form, both panels that carry charts, both charts
        /// and their chart areas.
        /// </summary>
        void RePaintColorForm()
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
        void MyStrateg_NewPatternSetEvent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(MyStrateg_NewPatternSetEvent));
            }
            else
            {
                ReloadPattern();
            }
        }
        void Tracker_NeadToReloadPathEvent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(Tracker_NeadToReloadPathEvent));
            }
            else
            {
                textBoxPath.Text = Tracker.pathToHistory;
            }
        }
        /// <summary>
        /// Rebuilds the candle series from Book. ZoomReset undoes one zoom level per call, so it is
        /// repeated until the axis is no longer zoomed.
        /// </summary>
        void Tracker_NeadToRelaodEvent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(Tracker_NeadToRelaodEvent));
            }
            else
            {
                chart.Series[0].Points.Clear();
                while (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed) chart.ChartAreas[0].AxisX.ScaleView.ZoomReset();  
                Indikators[] books = Tracker.MyStrateg.Book;
                for (int i = 0; i < books.Length; i++)
                {
                    LoadNewSimpleCandle(books[i]);
                }
                this.Refresh();
                // With more than 200 candles, loading has already set a 200-unit view, so the Y
                // range is fitted to that window. Otherwise it is fitted to every point.
                if (chart.Series[0].Points.Count > 200) ReSize(0, 200);
                else if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed) ReSize(0, chart.Series[0].Points.Count);
                else ReSize(Convert.ToInt32 (chart.ChartAreas[0].AxisX.ScaleView.Position), chart.Series[0].Points.Count);
                RePaintWaves();
            }
        }
        /// <summary>
        /// Adds one candlestick. X is numberInArray, followed by four Y values in the order low,
        /// high, open, close, with the time as the axis label. A moveSimple of zero leaves the
        /// point in the series color.
        /// </summary>
        void LoadNewSimpleCandle(Indikators newCandle)
        {
           chart.Series[0].Points.AddXY(newCandle.numberInArray, newCandle.CandleSimple.low, newCandle.CandleSimple.high, newCandle.CandleSimple.open, newCandle.CandleSimple.close);
           chart.Series[0].Points[chart.Series[0].Points.Count - 1].AxisLabel = newCandle.CandleSimple.time.ToString();
           if (newCandle.moveSimple > 0) chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorKeeper.UpCandleColor;
           else if (newCandle.moveSimple < 0) chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorKeeper.DownCandleColor;
           // When the 200th point arrives on an unzoomed axis, the view is narrowed to the first
           // 200 units, and that view counts as zoomed from then on.
           if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && chart.Series[0].Points.Count == 200)
           {
               chart.ChartAreas[0].AxisX.ScaleView.Size = 200;
               chart.ChartAreas[0].AxisX.ScaleView.Position = 0;
           }
        }
        /// <summary>
        /// Redraws the wave line through every Book entry flagged as a zigzag top or bottom, using
        /// Waves[0].prise. X here is the array index i. The last two entries are not checked.
        /// </summary>
        void RePaintWaves()
        {
            chart.Series[1].Points.Clear();
            Indikators[] book = Tracker.MyStrateg.Book;
            for (int i = 0; i < book.Length - 2; i++)
            {
                if (book[i].WaveMaster.Waves[0].isWaveZigZagDown || book[i].WaveMaster.Waves[0].isWaveZigZagUp) chart.Series[1].Points.AddXY(i, book[i].WaveMaster.Waves[0].prise);                 
            }
        }
        /// <summary>
        /// Fits the secondary Y axis to the candles between start and end, padded by 0.1% on each
        /// side. Example: min 100 and max 200 give 99.9 to 200.2. Empty, reversed or negative
        /// ranges are skipped. A min or max of 0 or double.MaxValue keeps the old Y range.
        /// </summary>
        void ReSize(int start, int end)
        {
            if (Tracker.MyStrateg.Book == null) return;
            if (start == end) return;
            if (start < 0 || end < 0) return;
            if (start > end) return;
            double min = Indikators.GetMinForSimple(Tracker.MyStrateg.Book,start,end);
            double max = Indikators.GetMaxForSimple(Tracker.MyStrateg.Book, start, end);
            if (min != double.MaxValue && min != 0 && max != 0 && max!= double .MaxValue)
            {
                chart.ChartAreas[0].AxisY2.Minimum = min*0.999;
                chart.ChartAreas[0].AxisY2.Maximum = max*1.001;
            }
            // Candle borders get thicker as fewer candles are in view. Fewer than 20 gives width
            // 5, and 200 or more gives width 1.
            if (chart.ChartAreas[0].AxisX.ScaleView.Size < 20) chart.Series[0].BorderWidth = 5;
            else if (chart.ChartAreas[0].AxisX.ScaleView.Size < 50) chart.Series[0].BorderWidth = 3;
            else if (chart.ChartAreas[0].AxisX.ScaleView.Size < 200) chart.Series[0].BorderWidth = 2;
            else chart.Series[0].BorderWidth = 1;
            // About 20 X labels are shown: a view of 200 gives interval 10. Convert.ToInt32 rounds
            // halves to even, so a view of 50 gives 2.5, which becomes 2.
            if (chart.ChartAreas[0].AxisX.ScaleView.Size > 10) chart.ChartAreas[0].AxisX.Interval = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Size/20); 
             else  if (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && chart.Series[0].Points.Count > 10) chart.ChartAreas[0].AxisX.Interval = chart.Series[0].Points.Count / 20;
        }

        /// <summary>
        /// When the axis is not zoomed, the range runs from 0 to the view maximum. Otherwise it
        /// covers the visible window.
        /// </summary>
        void chart1_AxisViewChanged(object sender, ViewEventArgs e)
        {
            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed) ReSize(0, Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.ViewMaximum));
            else ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
        }
        void chart1_AxisScrollBarClicked(object sender, ScrollBarEventArgs e)
        {
            ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
        }
        void chart1_CursorPositionChanged(object sender, CursorEventArgs e)
        {
            SetPatternFromCursorCharge();
        }
        /// <summary>
        /// A NaN cursor means there is no position, so nothing happens. Otherwise the position is
        /// rounded to a candle index and the pattern is rebuilt with the current count, expand and
        /// wave length.
        /// </summary>
        void SetPatternFromCursorCharge()
        {
            if (double.IsNaN(chart.ChartAreas[0].CursorX.Position))
            {
                return;
            }
            lastCursorPosition = chart.ChartAreas[0].CursorX.Position;
            Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Book, Convert.ToInt32(lastCursorPosition), Tracker.WaveCount, Tracker.expand, Tracker.WaveLengnt);
        }
        /// <summary>
        /// Unlike the cursor handler, this falls back to the last stored position, so settings
        /// changes re-run the pattern even when the cursor is cleared.
        /// </summary>
        void SetPattern()
        {
            if (double.IsNaN(chart.ChartAreas[0].CursorX.Position))
            {
                if (lastCursorPosition == double.MinValue) return;
            }
            else lastCursorPosition = chart.ChartAreas[0].CursorX.Position;
            Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Book, Convert.ToInt32(lastCursorPosition), Tracker.WaveCount, Tracker.expand, Tracker.WaveLengnt);
        }   
        /// <summary>
        /// Each settings change is saved first, so SetPattern reads the new values from Tracker.
        /// </summary>
        void comboBoxLenght_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }
        void comboBoxExpand_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }
        void comboBoxClose_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }
        void checkBoxOnOff_CheckedChanged(object sender, EventArgs e)
        {
            Save();
        }

        void ReloadPattern()
        {
            Tracker.ReloadMyChart(chart4Candle);
        }
        void Save()
        {
            if (comboBoxClose.Text == "" || comboBoxExpand.Text == "" || comboBoxLenght.Text == "" || textBoxPath.Text == "") return;
            Tracker.timeOut = Convert.ToInt32(comboBoxClose.Text);
            Tracker.expand = Convert.ToDouble(comboBoxExpand.Text);
            Tracker.WaveCount=Convert.ToInt16(comboBoxLenght.Text);
            Tracker.pathToHistory = textBoxPath.Text;
            Tracker.Save();
        }
        private void buttonPlusOne_Click_1(object sender, EventArgs e)
        {
            Tracker.StartNewCicleForNext();
        }

        /// <summary>
        /// The two panels share the same place on the form, so showing one hides the other. The
        /// miner panel opens only when prefics is "WaveAnalizer".
        /// </summary>
        private void buttonAutoParse_Click_1(object sender, EventArgs e)
        {
            if (Tracker.prefics == "WaveAnalizer")
            {
                panelSettings.Visible = false;
                panelAutoTracker.Visible = true;
            }
            else MessageBox.Show("В данном режиме панель не доступна");
        }

        /// <summary>
        /// The same button starts and stops the miner, depending on Tracker.AutoMinerWork.
        /// </summary>
        private void buttonStartAutoMiner_Click_1(object sender, EventArgs e)
        {
            if (Tracker.AutoMinerWork == false) StartAutoMiner();
            else StopAutoMiner();
        }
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
        /// Sets IsStoped on the tracker and unlocks every control that StartAutoMiner disabled. It
        /// also runs at the end of every backtest.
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

        void comboBoxLS_TextChanged(object sender, EventArgs e)
        {
            SetLongShortSet();
        }
         /// <summary>
         /// Replaces the designer lists. Long offers positive MO thresholds and profits from 1 to
         /// 500 with a "&gt;" label. Short offers the negated values from -1 to -500 with "&lt;".
         /// The default Text must match an item exactly, leading space included, for a drop-down
         /// list to select it.
         /// </summary>
         void SetLongShortSet()
        {
            if (comboBoxLS.Text == "Long")
            {
                labelMO.Text = "МО       > ";
                labelProfit.Text = "Profit     > ";
             
                comboBoxLMO.Items.Clear();
                comboBoxLMO.Items.Add( " 0,007");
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
            if (comboBoxDeal.Text == "") comboBoxDeal.Text = "0";      
        }
        /// <summary>
        /// Returns right after passing itself back through Invoke, so the rest of the method only
        /// runs on the UI thread.
        /// </summary>
        void Tracker_NewCursorPozitionEvent(int newPozition)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(Tracker_NewCursorPozitionEvent), newPozition);
                return;
            }

            // The cursor handler is detached while the position is set, so this programmatic move
            // cannot call back into SetPattern.
            chart.CursorPositionChanged -= new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);
            chart.ChartAreas[0].CursorX.Position = newPozition;
            chart.CursorPositionChanged += new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);
            lastCursorPosition = newPozition;

            // When zoomed and the new position lies past the right edge, the view scrolls so that
            // position becomes the last visible unit. Example: Position 100, Size 200 and new
            // position 350 give Position 151.
            if (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && newPozition > chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size)
            {
                chart.ChartAreas[0].AxisX.ScaleView.Position = newPozition - chart.ChartAreas[0].AxisX.ScaleView.Size + 1;
                ReSize(Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
            }
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            panelSettings.Visible = true;
            panelAutoTracker.Visible = false;
        }

        private void buttonSendHistory_Click_1(object sender, EventArgs e)
        {
            Tracker.SetPathToHistory();
        }

        private void buttonColor_Click_1(object sender, EventArgs e)
        {
            ColorKeeper.ShowDialog();
        }

        private void buttonFilterKliring_Click_1(object sender, EventArgs e)
        {
            Tracker.MyStrateg.kliringFilter.ShowDialog();
        }
        
        private void buttonTuPattern_Click_1(object sender, EventArgs e)
        {
            GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value)); 
        }

        /// <summary>
        /// The form stays disabled until BackTestIsOverEvent enables it again, and only if the
        /// tracker reports that the cycle started.
        /// </summary>
        private void buttonReLoad_Click(object sender, EventArgs e)
        {
            if (Tracker.StartNewCicleForUser()) this.Enabled = false;
        }

        private void buttonEquity_Click_1(object sender, EventArgs e)
        {
            Tracker.MyStrateg.Equity.ShowEquity();
        }

        private void buttonTimeOut_Click(object sender, EventArgs e)
        {
            Tracker.MyStrateg.kliringFilter.ShowDialog();
        }

    }
}
