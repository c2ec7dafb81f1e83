/*
 * Shows a candle chart built from the tracker's strategy Book, marks fractals on it, highlights
 * the selected pattern, and lets the user browse back-test matches and run an automatic search.
 * The constructor subscribes to tracker, strategy, equity-master and ColorKeeper events. Their
 * handlers marshal onto the UI thread with Invoke before touching controls. Settings combo boxes
 * push their values into the tracker through Save, then re-select the pattern at the chart cursor
 * through SetPattern. Every zoom, scroll and reload path ends in ReSize, which fits the secondary
 * Y axis to the visible candles. Dispose removes every subscription the constructor made.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;




namespace Bot
{
    /// <summary>
    /// Series 0 of chart holds one candle per Book entry, added in Book order, so a candle's
    /// numberInArray or Book index is used directly as a point index. Series 1 holds fractal
    /// markers, and a lazily created "patternWave" series holds the selected pattern's pivot line.
    /// </summary>
    public class FractalCandleUi : Form
    {
        /// <summary>
        /// Source of all settings and of MyStrateg, whose Book, Pat, FindInTest and _Deal this form
        /// reads. It is assigned once in the constructor and also raises the events the form
        /// listens to.
        /// </summary>
        FractalCandleTracker Tracker;

        /// <summary>
        /// Double.MinValue is the sentinel for "no cursor position chosen yet". SetPattern checks
        /// it before falling back to the current Pat. User cursor moves and
        /// Tracker_NewCursorPozitionEvent overwrite it.
        /// </summary>
        double lastCursorPosition = Double.MinValue;

        /// <summary>
        /// Disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label label4;
        private ComboBox comboBoxClose;
        private Button buttonColor;
        private Label label5;
        private ComboBox comboBoxMinMaxIntro;
        private Panel panelFindPattern;
        private Button buttonTuPattern;
        private NumericUpDown numericUpDownNumberPattern;
        private Chart chartFractal;
        private TextBox textBoxReport;
        private Panel panel1;
        private Chart chart;
        private Label label2;
        private ComboBox comboBoxLenghtFractal;
        private Label label3;
        private ComboBox comboBoxExpandFractal;
        private TextBox textBoxPath;
        private Button buttonSendHistory;
        private Label label1;
        private ComboBox comboBoxCandleCount;
        private Label label7;
        private ComboBox comboBoxExpandCandle;
        private Panel panelButtons;
        private Button buttonReLoad;
        private Button buttonEquity;
        private Button buttonAutoParse;
        private Button buttonSettings;
        private Panel panelSettings;
        private Button buttonTimeOut;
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

        /// <summary>
        /// InitializeComponent must run first, because RePaintColorForm and the subscriptions below
        /// touch controls that it creates.
        /// </summary>
        public FractalCandleUi(FractalCandleTracker _Tracker)
        {
            this.InitializeComponent();
            RePaintColorForm();
            
            Tracker = _Tracker;

            // These handlers are attached after InitializeComponent, so they can fire when the
            // Load handler assigns Text to the boxes one by one. While any of the six boxes Save
            // checks is still empty, Save returns without writing, but SetPattern still runs.
            comboBoxExpandFractal.SelectedIndexChanged += new EventHandler(comboBoxExpand_TextChanged);
            comboBoxLenghtFractal.SelectedIndexChanged += new EventHandler(comboBoxLenght_TextChanged);
            comboBoxMinMaxIntro.SelectedIndexChanged += new EventHandler(comboBoxMinMaxIntro_TextChanged);
            comboBoxClose.SelectedIndexChanged += new EventHandler(comboBoxClose_TextChanged);
            this.comboBoxExpandCandle.SelectedIndexChanged += new System.EventHandler(this.comboBoxExpandCandle_TextChanged);
            this.comboBoxCandleCount.SelectedIndexChanged += new System.EventHandler(this.comboBoxCandleCount_TextChanged);


            // Tracker and strategy events may be raised off the UI thread, so each handler checks
            // InvokeRequired and re-invokes itself on the form's thread.
            Tracker.NeadToRelaodCandleEvent += Tracker_NeadToRelaodEvent;
            Tracker.NeadToReloadPathEvent += Tracker_NeadToReloadPathEvent;

            Tracker.MyStrateg.NewPatternSetEvent += MyStrateg_NewPatternSetEvent;
            Tracker.BackTestIsOverEvent += Tracker_BackTestIsOverEvent;


            // Drag selection on X zooms the view. The Y cursor is bound to the secondary axis
            // because every series here plots against AxisY2.
            this.chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            this.chart.ChartAreas[0].CursorX.IsUserEnabled = true;
            this.chart.ChartAreas[0].CursorY.AxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chart.ChartAreas[0].CursorY.IsUserEnabled = true;

            chart.ChartAreas[0].CursorY.LineColor = Color.Blue;
            chart.ChartAreas[0].CursorY.LineDashStyle = ChartDashStyle.Dot;

            chart.ChartAreas[0].CursorX.LineColor = Color.Blue;
            chart.ChartAreas[0].CursorX.LineDashStyle = ChartDashStyle.Dot;
            //изменить масштаб
            this.chart.AxisScrollBarClicked += new EventHandler<ScrollBarEventArgs>(chart1_AxisScrollBarClicked);
            // Both scroll-bar clicks and view changes route into ReSize, so the Y range follows
            // whatever X window is visible.
            this.chart.AxisViewChanged += new EventHandler<ViewEventArgs>(chart1_AxisViewChanged);
            //курсор
            this.chart.CursorPositionChanged += new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);


            // Moving the pattern number drives GoToPattern.
            this.numericUpDownNumberPattern.ValueChanged += new System.EventHandler(this.numericUpDownNumberPattern_ValueChanged);

            // ColorKeeper's event is reached through the type, not an instance, so the form stays
            // subscribed until Dispose removes the handler.
            ColorKeeper.NeedToRePaintFormEvent += ColorKeeper_NeedToRePaintFormEvent;

            Tracker.MyStrateg.equityMaster.GoTooPatternEvent += equityMaster_GoTooPatternEvent;

            // Text is set and SetLongShortSet is called before the SelectedIndexChanged handler is
            // attached, so the list setup runs once here and not a second time through the
            // handler.
            comboBoxLS.Text = "Long";
            this.SetLongShortSet();
            comboBoxLS.SelectedIndexChanged += new EventHandler(comboBoxLS_TextChanged);
            Tracker.NewCursorPozitionEvent += Tracker_NewCursorPozitionEvent;
        }

        /// <summary>
        /// Called when the equity view asks to jump to a match. Setting Value raises ValueChanged
        /// and navigates only when the number actually changes. The explicit GoToPattern call that
        /// follows covers the case where the number is already shown.
        /// </summary>
        void equityMaster_GoTooPatternEvent(int numberPattern)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(this.equityMaster_GoTooPatternEvent),numberPattern);
                return;
            }

            // Brings the form to the front and repaints it before the chart is redrawn and zoomed.
            this.Activate();
            this.Refresh();

            numericUpDownNumberPattern.Value = numberPattern;
            GoToPattern(numberPattern);
           
        }

        /// <summary>
        /// Copies the tracker's stored settings into the controls when the form first loads. The
        /// assignments may fire the selection handlers attached in the constructor.
        /// </summary>
        private void PatternFractalCandleUi_Load(object sender, EventArgs e)
        {
            comboBoxExpandFractal.Text = Tracker.expandFractal.ToString();
            comboBoxLenghtFractal.Text = Tracker.FractalCount.ToString();
            textBoxPath.Text = Tracker.pathToHistory;
            comboBoxMinMaxIntro.Text = Tracker.GetMaxMinString();
            comboBoxClose.Text = Tracker.timeOut.ToString();
            this.comboBoxCandleCount.Text = Tracker.CandleCount.ToString();
            this.comboBoxExpandCandle.Text = Tracker.expandCandle.ToString();
        }

        /// <summary>
        /// A colour change requires both the candle colours and the backgrounds to be reapplied.
        /// </summary>
        void ColorKeeper_NeedToRePaintFormEvent()
        {
            RePaintCandle();
            RePaintColorForm();
        }

        /// <summary>
        /// Empty text is ignored, so clearing the box never reaches SetMaxMinFromString.
        /// </summary>
        private void comboBoxMinMaxIntro_TextChanged(object sender, EventArgs e)
        { 
            if (comboBoxMinMaxIntro.Text != "")
            {
                Tracker.SetMaxMinFromString(comboBoxMinMaxIntro.Text);
            }
        }

        /// <summary>
        /// при изменении шаблона
        /// </summary>
        private void numericUpDownNumberPattern_ValueChanged(object sender, EventArgs e)
        {

            // Navigation is skipped while Maximum equals 100000000. Tracker_BackTestIsOverEvent
            // replaces Maximum with the back-test deal count.
            if (numericUpDownNumberPattern.Maximum == 100000000)
            {
                return;
            }

            GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value));
        }   

        /// <summary>
        /// Finishes a run started by Reload or by the auto-miner. It re-enables the form that
        /// buttonReLoad_Click disabled and recolours the candles. It then selects the match that
        /// contains the current Pat, shows the report, and restores the miner controls.
        /// </summary>
        void Tracker_BackTestIsOverEvent()
        {
        
            // Если не можем обратиться непосредственно
            if (this.InvokeRequired)
            {
                // Вызываем этот же метод в потоке-владельце элемента
                this.Invoke(new Action(Tracker_BackTestIsOverEvent));
                return;
            }

            this.Enabled = true;
            RePaintCandle();

            // With no deals, the number box is left untouched, and only the report and controls
            // are updated.
            if (Tracker.MyStrateg._Deal != 0)
            {
                // узнаем какое количество сделок бекТест
                numericUpDownNumberPattern.Maximum = Convert.ToInt32(Tracker.MyStrateg._Deal);

                // The scan compares the first candleFromFractal index of each match with that of
                // Pat. The last equal match wins, and the result is 1-based. Example: if matches 2
                // and 5 both start at Pat's candle, numberTest ends as 5. If none match, it stays
                // 1.
                FractalCandlePattern[] test = Tracker.MyStrateg.FindInTest;
                int numberTest = 1;

                for (int i = 0; i < test.Length; i++)
                {
                    if (test[i].candleFromFractal[0].numberInArray == Tracker.MyStrateg.Pat.candleFromFractal[0].numberInArray)
                    {
                        numberTest = i + 1;
                    }
                }


                // Maximum is set before Value because NumericUpDown rejects a Value outside its
                // range. Changing Value raises ValueChanged, which calls GoToPattern.
                numericUpDownNumberPattern.Value = numberTest;

            }


            textBoxReport.Text = Tracker.MyStrateg.report;


            StopAutoMiner();
            
        }

        /// <summary>
        /// number is 1-based and must not exceed _Deal. The method draws the match's pivot line,
        /// recolours every candle and then highlights the match's candles. When the chart already
        /// has at least 210 points and is zoomed, it animates the X view toward the match.
        /// </summary>
        private void GoToPattern(int number)
        {

            FractalCandlePattern[] findPaternCollection = Tracker.MyStrateg.FindInTest;

            if (findPaternCollection == null)
            {
                return;
            }

            if (Tracker.MyStrateg._Deal < number)
            {
                return;
            }

            // The wave series is created on first use and reused afterwards. Its colour is
            // reapplied each time so that a ColorKeeper change takes effect.
            if (this.chart.Series.FindByName("patternWave") == null)
            {
                this.chart.Series.Add("patternWave");
                this.chart.Series.FindByName("patternWave").ChartType = SeriesChartType.Line;
                this.chart.Series.FindByName("patternWave").YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
                this.chart.Series.FindByName("patternWave").Color = ColorKeeper.PatternCandleColor;
                this.chart.Series.FindByName("patternWave").BorderWidth = 3;
            }
            else
            {
                this.chart.Series.FindByName("patternWave").Points.Clear();
                this.chart.Series.FindByName("patternWave").Color = ColorKeeper.PatternCandleColor;
            }

            // Converts the 1-based number shown in the box into an array index.
            FractalCandlePattern concretForSoh = findPaternCollection[number - 1];

            // Each pivot is plotted at its index, at the low for a down pivot and at the high
            // otherwise, which gives a zig-zag line over the candles.
            for (int i = 0; i < concretForSoh._lenghtFractal; i++)
            {
                if (concretForSoh.pattern[i].IsDown)
                {
                    chart.Series.FindByName("patternWave").Points.AddXY(concretForSoh.pattern[i].index, concretForSoh.pattern[i].LowPrise);
                }
                else
                {
                    chart.Series.FindByName("patternWave").Points.AddXY(concretForSoh.pattern[i].index, concretForSoh.pattern[i].Hiprise);
                }
            }

            // Recolouring every candle first removes the highlight left by a previously shown
            // match.
            RePaintCandle();

            Indikators[] candlesCollection = concretForSoh.candleFromCandle;
 
            for (int i = 0; i < candlesCollection.Length; i++)
            {
                // numberInArray doubles as the series-0 point index, because LoadNewSimpleCandle
                // adds one point per Book entry in order.
                this.chart.Series[0].Points[candlesCollection[i].numberInArray].Color = ColorKeeper.PatternCandleColor;
            }


// приближаем область
            int endNumbePatternInTracker = concretForSoh.candleFromFractal[0].numberInArray;
            // With fewer than 210 points, the whole series is considered visible enough, and no
            // zoom animation runs.
            if (this.chart.Series[0].Points.Count < 210)
            {
                return;
            }

            // Target view width is twice the number of pattern candles, at least 50 and at most
            // the point count. Example: 12 candles gives 24, raised to 50. 40 candles gives 80.
            int coontForSoft = 0;
            int endSize = concretForSoh.candleFromFractal.Length * 2;
            int plus = int.MinValue;
            if (endSize < 50)
                endSize = 50;

            if (endSize > this.chart.Series[0].Points.Count)
                endSize = this.chart.Series[0].Points.Count;


            // The animation only adjusts an existing zoom. An unzoomed chart is left as is.
            if (this.chart.ChartAreas[0].AxisX.ScaleView.IsZoomed == false)
                return;
            // delta is the absolute width change needed, and it throttles redraws to one every
            // delta/40+1 steps. Example: size 200 with target 50 gives delta 150, so the view
            // redraws after every 4 one-point steps.
            int delta;
            if (this.chart.ChartAreas[0].AxisX.ScaleView.Size > endSize)
                delta = Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Size) - endSize;
            else
                delta = endSize - Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Size);

            // First phase: Size moves one point at a time until it equals endSize. Second phase:
            // Position moves one point at a time toward 10 points before the pattern's first
            // candle. The loop exits only through the returns in the second phase.
            while (2 > 1)
            {
                if (this.chart.ChartAreas[0].AxisX.ScaleView.Size != endSize)
                {
                    coontForSoft++;
                    if (this.chart.ChartAreas[0].AxisX.ScaleView.Size > endSize)
                    {
                        this.chart.ChartAreas[0].AxisX.ScaleView.Size -= 1;
                    }
                    else
                    {
                        this.chart.ChartAreas[0].AxisX.ScaleView.Size += 1;
                    }

                    if (coontForSoft > delta / 40)
                    {
                        ReSize(Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position + this.chart.ChartAreas[0].AxisX.ScaleView.Size));
                        this.chart.Refresh();
                        coontForSoft = 0;
                    }
                }
                else
                {
                    coontForSoft++;
                    // Remembered so that a step which leaves Position unchanged can be detected
                    // below.
                    double lastPosition = this.chart.ChartAreas[0].AxisX.ScaleView.Position;
                    if (this.chart.ChartAreas[0].AxisX.ScaleView.Position < endNumbePatternInTracker - 10)
                    {
                        if (plus == int.MinValue)
                        {
                            // plus records the initial distance to travel only once. It sets the
                            // redraw rhythm to one refresh every plus/30+1 steps.
                            plus = endNumbePatternInTracker - 10 - Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position);
                        }
                        this.chart.ChartAreas[0].AxisX.ScaleView.Position += 1;
                    }
                    else
                    {
                        if (this.chart.ChartAreas[0].AxisX.ScaleView.Position > endNumbePatternInTracker - 10)
                        {
                            if (plus == int.MinValue)
                            {
                                plus = Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position) - (endNumbePatternInTracker - 10);
                            }
                            this.chart.ChartAreas[0].AxisX.ScaleView.Position -= 1;
                        }
                        else
                        {
                            // Position has reached its target, so the Y axis is fitted one last
                            // time and the animation ends.
                            ReSize(Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position + this.chart.ChartAreas[0].AxisX.ScaleView.Size));
                            return;
                        }
                    }

                    // If the step did not move Position, for example because it is held at an axis
                    // edge, the target cannot be reached and the loop stops here.
                    if (this.chart.ChartAreas[0].AxisX.ScaleView.Position == lastPosition)
                    {
                        ReSize(Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position + this.chart.ChartAreas[0].AxisX.ScaleView.Size));
                        return;
                    }

                    if (coontForSoft > plus / 30)
                    {
                        ReSize(Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position + this.chart.ChartAreas[0].AxisX.ScaleView.Size));
                        this.chart.Refresh();
                        coontForSoft = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Draws only the pivot line of the strategy's current Pat. Unlike GoToPattern, it neither
        /// recolours candles nor zooms. It does nothing when Pat is null.
        /// </summary>
        private void PaintPatternInTracker()
        {
            FractalCandlePattern concretForSoh = Tracker.MyStrateg.Pat;

            if (concretForSoh == null)
            {
                return;
            }


            if (this.chart.Series.FindByName("patternWave") == null)
            {
                this.chart.Series.Add("patternWave");
                this.chart.Series.FindByName("patternWave").ChartType = SeriesChartType.Line;
                this.chart.Series.FindByName("patternWave").YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
                this.chart.Series.FindByName("patternWave").Color = ColorKeeper.PatternCandleColor;
                this.chart.Series.FindByName("patternWave").BorderWidth = 3;
            }
            else
            {
                this.chart.Series.FindByName("patternWave").Points.Clear();
                this.chart.Series.FindByName("patternWave").Color = ColorKeeper.PatternCandleColor;
            }

            for (int i = 0; i < concretForSoh._lenghtFractal; i++)
            {
                if (concretForSoh.pattern[i].IsDown)
                {
                    chart.Series.FindByName("patternWave").Points.AddXY(concretForSoh.pattern[i].index, concretForSoh.pattern[i].LowPrise);
                }
                else
                {
                    chart.Series.FindByName("patternWave").Points.AddXY(concretForSoh.pattern[i].index, concretForSoh.pattern[i].Hiprise);
                }
            }

           
        }
        //перерисовка свечек
        private void RePaintCandle()
        {

            // Series 0 is assumed to hold at least as many points as Book has entries. Every
            // point's Tag is cleared and then set only on the first candle of each run of pattern
            // candles.
            Indikators[] newCandleBook = Tracker.MyStrateg.Book;

            if (newCandleBook ==  null)
            {
                return;
            }

            int startPainted = 1;
            for (int i = 0; i < newCandleBook.Length; i++)
            {
                chart.Series[0].Points[i].Tag = null;

                if (newCandleBook[i].isPatternCandle)
                {
                   chart.Series[0].Points[i].Color = ColorKeeper.PatternCandleColor;
                   // A run starts at index 0 or where the previous point is not in the pattern
                   // colour. Runs are numbered 1, 2, 3 in Tag. Example: pattern flags F,T,T,F,T
                   // tag index 1 with "1" and index 4 with "2".
                   if (i == 0 || chart.Series[0].Points[i - 1].Color != ColorKeeper.PatternCandleColor)
                   {
                       chart.Series[0].Points[i].Tag = startPainted.ToString();
                       startPainted++;
                   }
                }
                else
                {
                    // Non-pattern candles take the up colour only when close is above open, so a
                    // candle with open equal to close gets the down colour.
                    if (newCandleBook[i].CandleSimple.open < newCandleBook[i].CandleSimple.close)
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
        /// Applies ColorKeeper's background to the form, both panels, both charts and their chart
        /// areas. Candle colours are handled separately by RePaintCandle.
        /// </summary>
        private void RePaintColorForm()
        {
            this.BackColor = ColorKeeper.BackColor;
            this.panel1.BackColor = ColorKeeper.BackColor;
            this.panelFindPattern.BackColor = ColorKeeper.BackColor;

            this.chart.BackColor = ColorKeeper.BackColor;
            this.chart.ChartAreas[0].BackColor = ColorKeeper.BackColor;
            this.chart.ChartAreas[0].BackSecondaryColor = ColorKeeper.BackColor;

            this.chartFractal.BackColor = ColorKeeper.BackColor;
            this.chartFractal.ChartAreas[0].BackColor = ColorKeeper.BackColor;
            this.chartFractal.ChartAreas[0].BackSecondaryColor = ColorKeeper.BackColor;

        }  

        /// <summary>
        /// The strategy announced a new pattern, so the small fractal chart is redrawn on the UI
        /// thread.
        /// </summary>
        void MyStrateg_NewPatternSetEvent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.MyStrateg_NewPatternSetEvent)); ;
                return;
            }

            ReloadPattern();
        }

        /// <summary>
        /// Shows the tracker's current history path in the read-only box.
        /// </summary>
        void Tracker_NeadToReloadPathEvent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.Tracker_NeadToReloadPathEvent)); ;
                return;
            }

            textBoxPath.Text = Tracker.pathToHistory;
        }


        //райсущки перелистывание
        void Tracker_NeadToRelaodEvent()
        {
            // Если не можем обратиться непосредственно
            if (this.InvokeRequired)
            {
                // Вызываем этот же метод в потоке-владельце элемента
                this.Invoke(new Action(this.Tracker_NeadToRelaodEvent)); ;
                return;
            }

            // очищаем все
            this.chart.Series[0].Points.Clear();

            // ZoomReset undoes one level of zoom history per call, so the loop repeats until no
            // zoom remains.
            while (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
            {
                this.chart.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            }
//производим установку баров

            Indikators[] newBook = Tracker.MyStrateg.Book;
            for (int i = 0; i < newBook.Length; i++)
            {
                // While candles are added, LoadNewSimpleCandle sets a 200-point view from position
                // 0 when the 200th point arrives.
                LoadNewSimpleCandle(newBook[i]);
            }

            this.Refresh();
            // With more than 200 points, only the first 200 are visible (see LoadNewSimpleCandle),
            // so the Y axis is fitted to candles 0 to 200.
            if (this.chart.Series[0].Points.Count > 200)
            {
                ReSize(0, 200);
            }
            else
            {
                // With 200 or fewer points, the Y fit runs to the last point, starting at 0 when
                // unzoomed or at the view position otherwise.
                if (this.chart.ChartAreas[0].AxisX.ScaleView.IsZoomed == false)
                {
                    ReSize(0, this.chart.Series[0].Points.Count);
                }
                else
                {
                    ReSize(Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position), this.chart.Series[0].Points.Count);
                }
            }


            // Fractal markers are rebuilt only after every candle exists.
            RePaintFractal();
        }


        /// <summary>
        /// загрузить новую свечу в график
        /// </summary>
        private void LoadNewSimpleCandle(Indikators newCandle)
        {
            // X is the candle's numberInArray, and the four Y values are passed as low, high,
            // open, close. The axis label shows the candle time.
            this.chart.Series[0].Points.AddXY(newCandle.numberInArray, newCandle.CandleSimple.low, newCandle.CandleSimple.high, newCandle.CandleSimple.open, newCandle.CandleSimple.close);
            this.chart.Series[0].Points[(this.chart.Series[0].Points.Count - 1)].AxisLabel = newCandle.CandleSimple.time.ToString();
            // A positive moveSimple gives the up colour and a negative one the down colour. Zero
            // leaves the series' default colour, which the designer sets to black.
            if (newCandle.moveSimple > 0)
            {
                this.chart.Series[0].Points[this.chart.Series[0].Points.Count - 1].Color = ColorKeeper.UpCandleColor;
            }
            else
            {
                if (newCandle.moveSimple < 0)
                {
                    this.chart.Series[0].Points[this.chart.Series[0].Points.Count - 1].Color = ColorKeeper.DownCandleColor;
                }
            }

            // The first 200-point window is set only on the unzoomed pass when exactly the 200th
            // point is added. Later points do not move it.
            if (this.chart.ChartAreas[0].AxisX.ScaleView.IsZoomed == false && this.chart.Series[0].Points.Count == 200)
            {
                this.chart.ChartAreas[0].AxisX.ScaleView.Size = 200;
                this.chart.ChartAreas[0].AxisX.ScaleView.Position = 0;
            }
        }



        /// <summary>
        /// Series 1 is rebuilt from Book with X equal to the Book index. A green marker goes above
        /// an up fractal and a red marker below a down fractal. A candle with both flags gets both
        /// markers.
        /// </summary>
        private void RePaintFractal()
        {
            this.chart.Series[1].Points.Clear();

            Indikators[] newBook = Tracker.MyStrateg.Book;
            for (int i = 0; i < newBook.Length; i++)
            {
                if (newBook[i].Fractal != null)
                {
                    if (newBook[i].Fractal.IsUp == true)
                    {
                        // The offset shrinks as price grows: 0.5% below 100, 0.2% below 10000,
                        // 0.02% above. Example: a high of 50 puts the marker at 50.25, and a high
                        // of 20000 puts it at 20004.
                        if (newBook[i].CandleSimple.high < 100)
                        {
                            this.chart.Series[1].Points.AddXY(i, newBook[i].CandleSimple.high * 1.005);
                        }
                        else
                        {
                            if (newBook[i].CandleSimple.high < 10000)
                            {
                                this.chart.Series[1].Points.AddXY(i, newBook[i].CandleSimple.high * 1.002);
                            }
                            else
                            {
                                this.chart.Series[1].Points.AddXY(i, newBook[i].CandleSimple.high * 1.0002);
                            }
                        }

                        this.chart.Series[1].Points[this.chart.Series[1].Points.Count - 1].Color = Color.Green;
                    }
                }

                // This is checked separately from the up case, so one candle can add two points to
                // series 1.
                if (newBook[i].Fractal != null)
                {
                    if (newBook[i].Fractal.IsDown == true)
                    {
                        if (newBook[i].CandleSimple.low < 100)
                        {
                            this.chart.Series[1].Points.AddXY(i, newBook[i].CandleSimple.low * 0.995);
                        }
                        else
                        {
                            if (newBook[i].CandleSimple.low < 10000)
                            {
                                this.chart.Series[1].Points.AddXY(i, newBook[i].CandleSimple.low * 0.998);
                            }
                            else
                            {
                                this.chart.Series[1].Points.AddXY(i, newBook[i].CandleSimple.low * 0.9998);
                            }
                        }
                        this.chart.Series[1].Points[this.chart.Series[1].Points.Count - 1].Color = Color.Red;
                    }
                }
            }
        }

        // изменить размер шкалы
        private void ReSize(int start, int end)
        {
            if (Tracker.MyStrateg.Book == null)
            {
                return;
            }

            if (start == end)
                return;
            if (start < 0 || end < 0)
                return;
            if (start > end)
                return;

            double min = Indikators.GetMinForSimple(Tracker.MyStrateg.Book, start, end);
            double max = Indikators.GetMaxForSimple(Tracker.MyStrateg.Book, start, end);

            // The Y axis is updated only when neither extreme is zero or double.MaxValue.
            // Otherwise the previous range stays.
            if (min != double.MaxValue && min != 0 && max != 0 && max != double.MaxValue)
            {
                // The padding band is chosen from min alone. Example: min 95 and max 105 give an
                // axis from 94.525 to 105.525.
                if (min < 100)
                {
                    this.chart.ChartAreas[0].AxisY2.Minimum = min * 0.995;
                    this.chart.ChartAreas[0].AxisY2.Maximum = max * 1.005;
                }
                else
                {
                    if (min < 10000)
                    {
                        this.chart.ChartAreas[0].AxisY2.Minimum = min * 0.998;
                        this.chart.ChartAreas[0].AxisY2.Maximum = max * 1.002;
                    }
                    else
                    {
                        this.chart.ChartAreas[0].AxisY2.Minimum = min * 0.9998;
                        this.chart.ChartAreas[0].AxisY2.Maximum = max * 1.0002;
                    }
                }
            }

            // Candle outline width grows as fewer candles are visible: 5 under 20, 3 under 50, 2
            // under 200, otherwise 1. When the view is not zoomed, Size is NaN, every comparison
            // is false, and the width becomes 1.
            if (this.chart.ChartAreas[0].AxisX.ScaleView.Size < 20)
            {
                this.chart.Series[0].BorderWidth = 5;
            }
            else
            {
                if (this.chart.ChartAreas[0].AxisX.ScaleView.Size < 50)
                {
                    this.chart.Series[0].BorderWidth = 3;
                }
                else
                {
                    if (this.chart.ChartAreas[0].AxisX.ScaleView.Size < 200)
                    {
                        this.chart.Series[0].BorderWidth = 2;
                    }
                    else
                    {
                        this.chart.Series[0].BorderWidth = 1;
                    }
                }
            }

            // About 20 labels span the view. Example: a view of 200 gives an interval of 10. When
            // unzoomed (Size NaN), the interval comes from the total point count instead, and only
            // when there are more than 10 points.
            if (this.chart.ChartAreas[0].AxisX.ScaleView.Size > 10)
            {
                this.chart.ChartAreas[0].AxisX.Interval = Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Size / 20);
            }
            else
            {
                if (this.chart.ChartAreas[0].AxisX.ScaleView.IsZoomed == false && this.chart.Series[0].Points.Count > 10)
                {
                    this.chart.ChartAreas[0].AxisX.Interval = this.chart.Series[0].Points.Count / 20;
                }
            }
        }

        /// <summary>
        /// Unzoomed, the fit spans 0 to the view maximum. Zoomed, it spans the current window.
        /// </summary>
        private void chart1_AxisViewChanged(object sender, ViewEventArgs e)
        {
            if (this.chart.ChartAreas[0].AxisX.ScaleView.IsZoomed == false)
            {

                ReSize(0, Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.ViewMaximum));
            }
            else
            {
                ReSize(Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position + this.chart.ChartAreas[0].AxisX.ScaleView.Size));
            }
        }

        /// <summary>
        /// Refits the Y axis to the current window.
        /// </summary>
        private void chart1_AxisScrollBarClicked(object sender, ScrollBarEventArgs e)
        {
            ReSize(Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position + this.chart.ChartAreas[0].AxisX.ScaleView.Size));
        }

        //выбор сетапа вручную
        private void chart1_CursorPositionChanged(object sender, CursorEventArgs e)
        {
            SetPatternFromCursorCharge();
            PaintPatternInTracker();
        }

        /// <summary>
        /// выбрать сетап по положению курсора
        /// </summary>
        private void SetPatternFromCursorCharge()
        {
            if (double.IsNaN(this.chart.ChartAreas[0].CursorX.Position))
            {
                return;
            }

            lastCursorPosition = chart.ChartAreas[0].CursorX.Position;
            // Uses the live length, expansion and candle settings from the tracker together with
            // the cursor's candle index.
            Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Book, Convert.ToInt32(lastCursorPosition), Tracker.FractalCount, Tracker.expandFractal, this.Tracker.CandleCount, this.Tracker.expandCandle);
        }

        /// <summary>
        /// Re-selects a pattern after a setting changes. It uses the cursor if one is set,
        /// otherwise the last remembered position. With neither, it rebuilds the current Pat at its
        /// own last candle and its own _lenghtFractal.
        /// </summary>
        private void SetPattern()
        {
            if (double.IsNaN(this.chart.ChartAreas[0].CursorX.Position) == true)
            {
                if (lastCursorPosition == Double.MinValue)
                {
                    if (Tracker.MyStrateg.Pat != null)
                    {
                        // This fallback keeps Pat's length instead of FractalCount. Only the
                        // expansion and candle settings come from the tracker.
                        Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Book, Tracker.MyStrateg.Pat.candleFromFractal[Tracker.MyStrateg.Pat.candleFromFractal.Length - 1].numberInArray, Tracker.MyStrateg.Pat._lenghtFractal, Tracker.expandFractal, Tracker.CandleCount, Tracker.expandCandle);
                    }
                    return;
                }
            }
            else
            {
                lastCursorPosition = chart.ChartAreas[0].CursorX.Position;
            }
            // Reached with either a fresh cursor position or a previously remembered one, always
            // with the tracker's current FractalCount.
            Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Book, Convert.ToInt32(lastCursorPosition), Tracker.FractalCount, Tracker.expandFractal, this.Tracker.CandleCount, this.Tracker.expandCandle);
        }

        /// <summary>
        /// Each settings box persists all settings and then re-selects the pattern with the new
        /// values.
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

        private void comboBoxCandleCount_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }

        private void comboBoxExpandCandle_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }

        /// <summary>
        /// Persists settings only. No pattern is re-selected.
        /// </summary>
        private void checkBoxOnOff_CheckedChanged(object sender, EventArgs e)
        {
            Save();
        }    

        /// <summary>
        /// The tracker draws the current pattern into the small fractal chart.
        /// </summary>
        private void ReloadPattern()
        {
            Tracker.ReloadMyChart(chartFractal);
        }

        private void Save()
        {
            if (comboBoxClose.Text == "" || comboBoxExpandFractal.Text == "" || comboBoxLenghtFractal.Text == "" || textBoxPath.Text == "" || this.comboBoxCandleCount.Text == "" || this.comboBoxExpandCandle.Text == "")
            {
                return;
            }

            Tracker.timeOut = Convert.ToInt32(comboBoxClose.Text);
            Tracker.expandFractal = Convert.ToDouble(comboBoxExpandFractal.Text);
            Tracker.FractalCount = Convert.ToInt16(comboBoxLenghtFractal.Text);
            Tracker.pathToHistory = textBoxPath.Text;
            Tracker.expandCandle = Convert.ToDouble(this.comboBoxExpandCandle.Text);
            Tracker.CandleCount = Convert.ToInt32(this.comboBoxCandleCount.Text);
            // The tracker persists the values just assigned.
            Tracker.Save();
        }

        /// <summary>
        /// Tracker.AutoMinerWork decides whether the same button stops or starts the search.
        /// </summary>
        private void buttonStartAutoMiner_Click_1(object sender, EventArgs e)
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

        /// <summary>
        /// The miner panel shares its location with the settings panel, so toggling Visible swaps
        /// them. It opens only when Tracker.prefics equals that exact string.
        /// </summary>
        private void buttonAutoParse_Click_1(object sender, EventArgs e)
        {
            if (Tracker.prefics == "FractalCandleAnalizer")
            {
                panelSettings.Visible = false;
                panelAutoTracker.Visible = true;
            }
            else
            {
                MessageBox.Show("В данном режиме панель не доступна");
            }
            
        }

        private void StartAutoMiner()
        {
            // проводим запись параметров
            Tracker.SetSettings(comboBoxLS.Text, Convert.ToDouble(comboBoxLMO.Text), Convert.ToDouble(comboBoxProfit.Text),
                                                                                Convert.ToInt32(comboBoxDeal.Text));

            // The controls are locked only if the tracker reports that a cycle actually started.
            // "| |" on the button shows that the search is running.
            if (Tracker.StartNewCicleForomPatternParams())
            {
                panelSettings.Enabled = false;
                this.buttonPlusOne.Enabled = false;
                buttonStartAutoMiner.Text = "| |";
                panelButtons.Enabled = false;
                panelFindPattern.Enabled = false;
                panelTrackerSettings.Enabled = false;
                this.chart.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the tracker's stop flag and unlocks every control that StartAutoMiner disabled.
        /// Tracker_BackTestIsOverEvent also calls it at the end of every back-test.
        /// </summary>
        private void StopAutoMiner()
        {
            Tracker.IsStoped = true;

            panelSettings.Enabled = true;
            buttonStartAutoMiner.Text = ">>>";
            panelButtons.Enabled = true;
            this.buttonPlusOne.Enabled = true;
            this.panelFindPattern.Enabled = true;
            panelTrackerSettings.Enabled = true; 
            this.chart.Enabled = true;
 
        }

        /// <summary>
        /// Asks the tracker to start its next cycle.
        /// </summary>
        private void buttonPlusOne_Click_1(object sender, EventArgs e)
        {
            Tracker.StartNewCicleForNext();
        }

        private void comboBoxLS_TextChanged(object sender, EventArgs e)
        {
            SetLongShortSet();
        }

        /// <summary>
        /// Rebuilds the LMO and Profit lists for the chosen side, which replaces the designer's
        /// items. Long gets positive thresholds with defaults 0,1 and 5. Any other value gets the
        /// negated lists with defaults -0,1 and -5.
        /// </summary>
        private void SetLongShortSet()
        {
            // типо, нажали на кнопку LONG
            if (this.comboBoxLS.Text == "Long")
            {
                labelMO.Text = "МО       > ";
                labelProfit.Text = "Profit     > ";

                comboBoxLMO.Items.Clear();

                this.comboBoxLMO.Items.Add(" 0,007");
                this.comboBoxLMO.Items.Add(" 0,008");
                this.comboBoxLMO.Items.Add(" 0,009");
                this.comboBoxLMO.Items.Add(" 0,01");
                this.comboBoxLMO.Items.Add(" 0,02");
                this.comboBoxLMO.Items.Add(" 0,03");
                this.comboBoxLMO.Items.Add(" 0,04");
                this.comboBoxLMO.Items.Add(" 0,05");
                this.comboBoxLMO.Items.Add(" 0,06");
                this.comboBoxLMO.Items.Add(" 0,07");
                this.comboBoxLMO.Items.Add(" 0,08");
                this.comboBoxLMO.Items.Add(" 0,09");
                this.comboBoxLMO.Items.Add(" 0,1");
                this.comboBoxLMO.Items.Add(" 0,2");
                this.comboBoxLMO.Items.Add(" 0,3");
                this.comboBoxLMO.Items.Add(" 0,4");
                this.comboBoxLMO.Items.Add(" 0,5");
                this.comboBoxLMO.Items.Add(" 0,6");
                this.comboBoxLMO.Items.Add(" 0,7");
                this.comboBoxLMO.Items.Add(" 0,8");
                this.comboBoxLMO.Items.Add(" 0,9");

                this.comboBoxLMO.Text = " 0,1";

                comboBoxProfit.Items.Clear();

                // Profit choices run from 1 to 500 in steps of 1, so the default "5" is always
                // present in the list.
                for (int i = 1; i < 501; i++)
                {
                    this.comboBoxProfit.Items.Add(i.ToString());
                }
                this.comboBoxProfit.Text = "5";
            }

            // типо, нажали на кнопку Shorts
            else
            {
                labelMO.Text = "МО       < ";
                labelProfit.Text = "Profit     < ";

                comboBoxLMO.Items.Clear();

                this.comboBoxLMO.Items.Add(" -0,007");
                this.comboBoxLMO.Items.Add(" -0,008");
                this.comboBoxLMO.Items.Add(" -0,009");
                this.comboBoxLMO.Items.Add(" -0,01");
                this.comboBoxLMO.Items.Add(" -0,02");
                this.comboBoxLMO.Items.Add(" -0,03");
                this.comboBoxLMO.Items.Add(" -0,04");
                this.comboBoxLMO.Items.Add(" -0,05");
                this.comboBoxLMO.Items.Add(" -0,06");
                this.comboBoxLMO.Items.Add(" -0,07");
                this.comboBoxLMO.Items.Add(" -0,08");
                this.comboBoxLMO.Items.Add(" -0,09");
                this.comboBoxLMO.Items.Add(" -0,1");
                this.comboBoxLMO.Items.Add(" -0,2");
                this.comboBoxLMO.Items.Add(" -0,3");
                this.comboBoxLMO.Items.Add(" -0,4");
                this.comboBoxLMO.Items.Add(" -0,5");
                this.comboBoxLMO.Items.Add(" -0,6");
                this.comboBoxLMO.Items.Add(" -0,7");
                this.comboBoxLMO.Items.Add(" -0,8");
                this.comboBoxLMO.Items.Add(" -0,9");

                this.comboBoxLMO.Text = " -0,1";

                comboBoxProfit.Items.Clear();

                // Mirrors the Long list: -1 down to -500.
                for (int i = -1; i > -501; i--)
                {
                    this.comboBoxProfit.Items.Add(i.ToString());
                }
                this.comboBoxProfit.Text = "-5";
            }

            // Deal defaults to "0" only when nothing is chosen, so a chosen deal count survives a
            // side switch.
            if (this.comboBoxDeal.Text == "")
            {
                this.comboBoxDeal.Text = "0";
            }


        }

        /// <summary>
        /// The tracker moves the cursor to a candle index. The view scrolls right if that candle
        /// lies past the visible window.
        /// </summary>
        void Tracker_NewCursorPozitionEvent(int newPozition)
        {

            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(this.Tracker_NewCursorPozitionEvent),newPozition);
                return;
            }

            // The cursor handler is detached around the assignment, so this move cannot re-enter
            // pattern selection.
            this.chart.CursorPositionChanged -= new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);
            this.chart.ChartAreas[0].CursorX.Position = newPozition;
            this.chart.CursorPositionChanged += new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);

            lastCursorPosition = newPozition;
            // Only a zoomed view scrolls, and only forward. Example: Position 100, Size 50 and a
            // new position of 160 move Position to 111, so the window covers 111 to 161.
            if (this.chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && newPozition > this.chart.ChartAreas[0].AxisX.ScaleView.Position + this.chart.ChartAreas[0].AxisX.ScaleView.Size)
            {
                this.chart.ChartAreas[0].AxisX.ScaleView.Position = newPozition - this.chart.ChartAreas[0].AxisX.ScaleView.Size + 1;
                ReSize(Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position), Convert.ToInt32(this.chart.ChartAreas[0].AxisX.ScaleView.Position + this.chart.ChartAreas[0].AxisX.ScaleView.Size));
            }


            
        }

        /// <summary>
        /// Shows the settings panel in place of the miner panel.
        /// </summary>
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            panelSettings.Visible = true;
            panelAutoTracker.Visible = false;
        }

        /// <summary>
        /// Opens the strategy's kliringFilter dialog modally.
        /// </summary>
        private void buttonFilterKliring_Click_1(object sender, EventArgs e)
        {
            Tracker.MyStrateg.kliringFilter.ShowDialog();
        }

        private void buttonColor_Click_1(object sender, EventArgs e)
        {
            ColorKeeper.ShowDialog();
        }

        private void buttonSendHistory_Click_1(object sender, EventArgs e)
        {
            Tracker.SetPathToHistory();
        }

        /// <summary>
        /// Jumps to the match number currently in the box, even if it did not change.
        /// </summary>
        private void buttonTuPattern_Click_1(object sender, EventArgs e)
        {
            GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value));
        }

        private void buttonEquity_Click_1(object sender, EventArgs e)
        {
            Tracker.MyStrateg.equityMaster.ShowEquity();
        }

        /// <summary>
        /// The form stays disabled until Tracker_BackTestIsOverEvent re-enables it, so the user
        /// cannot act while a run is in progress.
        /// </summary>
        private void buttonReLoad_Click(object sender, EventArgs e)
        {
            if (Tracker.StartNewCicleForUser())
            {
                this.Enabled = false;
            }
        }

        /// <summary>
        /// Opens the same kliringFilter dialog as buttonFilterKliring_Click_1.
        /// </summary>
        private void buttonTimeOut_Click(object sender, EventArgs e)
        {
            this.Tracker.MyStrateg.kliringFilter.ShowDialog();
        }


        protected override void Dispose(bool disposing)
        {
            // Removes every handler the constructor added, including the one on ColorKeeper's
            // event, which is reached through the type, so the tracker and ColorKeeper no longer
            // reference a disposed form.
            if (disposing)
            {
                Tracker.NeadToRelaodCandleEvent -= Tracker_NeadToRelaodEvent;
                Tracker.NeadToReloadPathEvent -= Tracker_NeadToReloadPathEvent;
                Tracker.MyStrateg.NewPatternSetEvent -= MyStrateg_NewPatternSetEvent;
                Tracker.BackTestIsOverEvent -= Tracker_BackTestIsOverEvent;
                ColorKeeper.NeedToRePaintFormEvent -= ColorKeeper_NeedToRePaintFormEvent;
                Tracker.MyStrateg.equityMaster.GoTooPatternEvent -= equityMaster_GoTooPatternEvent;
                Tracker.NewCursorPozitionEvent -= Tracker_NewCursorPozitionEvent;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        //дизайн 
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FractalCandleUi));
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxClose = new System.Windows.Forms.ComboBox();
            this.buttonColor = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxMinMaxIntro = new System.Windows.Forms.ComboBox();
            this.panelFindPattern = new System.Windows.Forms.Panel();
            this.buttonTuPattern = new System.Windows.Forms.Button();
            this.numericUpDownNumberPattern = new System.Windows.Forms.NumericUpDown();
            this.chartFractal = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.textBoxReport = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxLenghtFractal = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxExpandFractal = new System.Windows.Forms.ComboBox();
            this.textBoxPath = new System.Windows.Forms.TextBox();
            this.buttonSendHistory = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxCandleCount = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxExpandCandle = new System.Windows.Forms.ComboBox();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.buttonReLoad = new System.Windows.Forms.Button();
            this.buttonEquity = new System.Windows.Forms.Button();
            this.buttonAutoParse = new System.Windows.Forms.Button();
            this.buttonSettings = new System.Windows.Forms.Button();
            this.panelSettings = new System.Windows.Forms.Panel();
            this.buttonTimeOut = new System.Windows.Forms.Button();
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
            ((System.ComponentModel.ISupportInitialize)(this.chartFractal)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
            this.panelButtons.SuspendLayout();
            this.panelSettings.SuspendLayout();
            this.panelAutoTracker.SuspendLayout();
            this.panelTrackerSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 88;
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
            this.comboBoxClose.Location = new System.Drawing.Point(17, 109);
            this.comboBoxClose.Name = "comboBoxClose";
            this.comboBoxClose.Size = new System.Drawing.Size(121, 21);
            this.comboBoxClose.TabIndex = 87;
            // 
            // buttonColor
            // 
            this.buttonColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonColor.Location = new System.Drawing.Point(17, 61);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(121, 23);
            this.buttonColor.TabIndex = 86;
            this.buttonColor.Text = "Цвет";
            this.buttonColor.UseVisualStyleBackColor = true;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click_1);
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(180, 5);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(144, 13);
            this.label5.TabIndex = 85;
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
            this.comboBoxMinMaxIntro.Location = new System.Drawing.Point(183, 23);
            this.comboBoxMinMaxIntro.Name = "comboBoxMinMaxIntro";
            this.comboBoxMinMaxIntro.Size = new System.Drawing.Size(121, 21);
            this.comboBoxMinMaxIntro.TabIndex = 84;
            // 
            // panelFindPattern
            // 
            this.panelFindPattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFindPattern.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelFindPattern.Controls.Add(this.buttonTuPattern);
            this.panelFindPattern.Controls.Add(this.numericUpDownNumberPattern);
            this.panelFindPattern.Controls.Add(this.chartFractal);
            this.panelFindPattern.Controls.Add(this.textBoxReport);
            this.panelFindPattern.Location = new System.Drawing.Point(687, 9);
            this.panelFindPattern.Name = "panelFindPattern";
            this.panelFindPattern.Size = new System.Drawing.Size(541, 366);
            this.panelFindPattern.TabIndex = 83;
            // 
            // buttonTuPattern
            // 
            this.buttonTuPattern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTuPattern.Location = new System.Drawing.Point(376, 320);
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
            this.numericUpDownNumberPattern.Location = new System.Drawing.Point(414, 320);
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
            // chartFractal
            // 
            this.chartFractal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.chartFractal.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.AxisY2.Enabled = System.Windows.Forms.DataVisualization.Charting.AxisEnabled.False;
            chartArea1.BackColor = System.Drawing.Color.WhiteSmoke;
            chartArea1.Name = "ChartArea1";
            this.chartFractal.ChartAreas.Add(chartArea1);
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chartFractal.Legends.Add(legend1);
            this.chartFractal.Location = new System.Drawing.Point(3, 9);
            this.chartFractal.Name = "chartFractal";
            series1.BorderWidth = 3;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Color = System.Drawing.Color.Blue;
            series1.LabelBorderWidth = 3;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            series1.YValuesPerPoint = 4;
            this.chartFractal.Series.Add(series1);
            this.chartFractal.Size = new System.Drawing.Size(270, 354);
            this.chartFractal.TabIndex = 5;
            this.chartFractal.Text = "chart3";
            // 
            // textBoxReport
            // 
            this.textBoxReport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxReport.Location = new System.Drawing.Point(279, 32);
            this.textBoxReport.Multiline = true;
            this.textBoxReport.Name = "textBoxReport";
            this.textBoxReport.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxReport.Size = new System.Drawing.Size(255, 286);
            this.textBoxReport.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.Controls.Add(this.chart);
            this.panel1.Location = new System.Drawing.Point(6, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(688, 584);
            this.panel1.TabIndex = 82;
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
            series3.BorderWidth = 3;
            series3.ChartArea = "ChartAreaCandle";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Point;
            series3.Color = System.Drawing.Color.Black;
            series3.Legend = "Legend1";
            series3.Name = "SeriesFractal";
            series3.YAxisType = System.Windows.Forms.DataVisualization.Charting.AxisType.Secondary;
            this.chart.Series.Add(series2);
            this.chart.Series.Add(series3);
            this.chart.Size = new System.Drawing.Size(682, 581);
            this.chart.TabIndex = 2;
            this.chart.Text = "chartMarket";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(180, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 13);
            this.label2.TabIndex = 81;
            this.label2.Text = "Количество фракталов";
            // 
            // comboBoxLenghtFractal
            // 
            this.comboBoxLenghtFractal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLenghtFractal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLenghtFractal.FormattingEnabled = true;
            this.comboBoxLenghtFractal.Items.AddRange(new object[] {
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
            this.comboBoxLenghtFractal.Location = new System.Drawing.Point(182, 109);
            this.comboBoxLenghtFractal.Name = "comboBoxLenghtFractal";
            this.comboBoxLenghtFractal.Size = new System.Drawing.Size(121, 21);
            this.comboBoxLenghtFractal.TabIndex = 80;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(180, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 13);
            this.label3.TabIndex = 79;
            this.label3.Text = "Коэффициент узнаваимости";
            // 
            // comboBoxExpandFractal
            // 
            this.comboBoxExpandFractal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxExpandFractal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExpandFractal.FormattingEnabled = true;
            this.comboBoxExpandFractal.Items.AddRange(new object[] {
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
            this.comboBoxExpandFractal.Location = new System.Drawing.Point(183, 63);
            this.comboBoxExpandFractal.Name = "comboBoxExpandFractal";
            this.comboBoxExpandFractal.Size = new System.Drawing.Size(121, 21);
            this.comboBoxExpandFractal.TabIndex = 78;
            // 
            // textBoxPath
            // 
            this.textBoxPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPath.Location = new System.Drawing.Point(9, 142);
            this.textBoxPath.Name = "textBoxPath";
            this.textBoxPath.ReadOnly = true;
            this.textBoxPath.Size = new System.Drawing.Size(329, 20);
            this.textBoxPath.TabIndex = 77;
            // 
            // buttonSendHistory
            // 
            this.buttonSendHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSendHistory.Location = new System.Drawing.Point(369, 142);
            this.buttonSendHistory.Name = "buttonSendHistory";
            this.buttonSendHistory.Size = new System.Drawing.Size(121, 23);
            this.buttonSendHistory.TabIndex = 76;
            this.buttonSendHistory.Text = "Указать";
            this.buttonSendHistory.UseVisualStyleBackColor = true;
            this.buttonSendHistory.Click += new System.EventHandler(this.buttonSendHistory_Click_1);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(366, 92);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 13);
            this.label1.TabIndex = 90;
            this.label1.Text = "Количество свечей";
            // 
            // comboBoxCandleCount
            // 
            this.comboBoxCandleCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCandleCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCandleCount.FormattingEnabled = true;
            this.comboBoxCandleCount.Items.AddRange(new object[] {
            "1",
            "2",
            "3"});
            this.comboBoxCandleCount.Location = new System.Drawing.Point(369, 108);
            this.comboBoxCandleCount.Name = "comboBoxCandleCount";
            this.comboBoxCandleCount.Size = new System.Drawing.Size(121, 21);
            this.comboBoxCandleCount.TabIndex = 89;
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(366, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(152, 13);
            this.label7.TabIndex = 92;
            this.label7.Text = "Коэффициент узнаваимости";
            // 
            // comboBoxExpandCandle
            // 
            this.comboBoxExpandCandle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxExpandCandle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExpandCandle.FormattingEnabled = true;
            this.comboBoxExpandCandle.Items.AddRange(new object[] {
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
            this.comboBoxExpandCandle.Location = new System.Drawing.Point(369, 59);
            this.comboBoxExpandCandle.Name = "comboBoxExpandCandle";
            this.comboBoxExpandCandle.Size = new System.Drawing.Size(121, 21);
            this.comboBoxExpandCandle.TabIndex = 91;
            // 
            // panelButtons
            // 
            this.panelButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelButtons.Controls.Add(this.buttonReLoad);
            this.panelButtons.Controls.Add(this.buttonEquity);
            this.panelButtons.Controls.Add(this.buttonAutoParse);
            this.panelButtons.Controls.Add(this.buttonSettings);
            this.panelButtons.Location = new System.Drawing.Point(710, 381);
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
            // panelSettings
            // 
            this.panelSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSettings.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelSettings.Controls.Add(this.buttonTimeOut);
            this.panelSettings.Controls.Add(this.comboBoxMinMaxIntro);
            this.panelSettings.Controls.Add(this.buttonSendHistory);
            this.panelSettings.Controls.Add(this.label7);
            this.panelSettings.Controls.Add(this.buttonColor);
            this.panelSettings.Controls.Add(this.textBoxPath);
            this.panelSettings.Controls.Add(this.comboBoxExpandCandle);
            this.panelSettings.Controls.Add(this.comboBoxExpandFractal);
            this.panelSettings.Controls.Add(this.label1);
            this.panelSettings.Controls.Add(this.label3);
            this.panelSettings.Controls.Add(this.comboBoxCandleCount);
            this.panelSettings.Controls.Add(this.comboBoxLenghtFractal);
            this.panelSettings.Controls.Add(this.label4);
            this.panelSettings.Controls.Add(this.label2);
            this.panelSettings.Controls.Add(this.comboBoxClose);
            this.panelSettings.Controls.Add(this.label5);
            this.panelSettings.Location = new System.Drawing.Point(710, 415);
            this.panelSettings.Name = "panelSettings";
            this.panelSettings.Size = new System.Drawing.Size(511, 175);
            this.panelSettings.TabIndex = 101;
            // 
            // buttonTimeOut
            // 
            this.buttonTimeOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTimeOut.Location = new System.Drawing.Point(17, 21);
            this.buttonTimeOut.Name = "buttonTimeOut";
            this.buttonTimeOut.Size = new System.Drawing.Size(121, 23);
            this.buttonTimeOut.TabIndex = 96;
            this.buttonTimeOut.Text = "Перерывы";
            this.buttonTimeOut.UseVisualStyleBackColor = true;
            this.buttonTimeOut.Click += new System.EventHandler(this.buttonTimeOut_Click);
            // 
            // panelAutoTracker
            // 
            this.panelAutoTracker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAutoTracker.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelAutoTracker.Controls.Add(this.panelTrackerSettings);
            this.panelAutoTracker.Controls.Add(this.buttonPlusOne);
            this.panelAutoTracker.Controls.Add(this.buttonStartAutoMiner);
            this.panelAutoTracker.Location = new System.Drawing.Point(710, 415);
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
            // FractalCandleUi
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
            this.Name = "FractalCandleUi";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fractal + Candle Pattern Viewer";
            this.Load += new System.EventHandler(this.PatternFractalCandleUi_Load);
            this.panelFindPattern.ResumeLayout(false);
            this.panelFindPattern.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumberPattern)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartFractal)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
            this.panelButtons.ResumeLayout(false);
            this.panelSettings.ResumeLayout(false);
            this.panelSettings.PerformLayout();
            this.panelAutoTracker.ResumeLayout(false);
            this.panelTrackerSettings.ResumeLayout(false);
            this.panelTrackerSettings.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
