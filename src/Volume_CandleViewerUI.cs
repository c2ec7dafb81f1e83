/*
 * Windows Forms window that draws a candle history with volume bars, lets the user pick a pattern
 * on it, and starts and reviews the tracker's back-test and mining runs. When the tracker asks for
 * a reload, every entry of the strategy's Book becomes one point in series 0 (candles) and series
 * 1 (volume), and the view is fixed to the first 200 candles. After each zoom or scroll, ReSize
 * fits the Y axes to the visible slice. A cursor move or a settings change runs Save, which writes
 * the settings into the tracker, and then SetPattern, which asks the strategy to cut a pattern;
 * the strategy's new-pattern event redraws the small chart. When a back test ends, RePaintCandle
 * colours the pattern candles and numbers the start of each run in point Tags, and GoToPattern and
 * the number spinner use those Tags to scroll to a match.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Bot
{
    public partial class Volume_CandleViewerUI : Form
    {
        /// <summary>
        /// Shared state for the whole window: it holds the settings that Save writes and the
        /// strategy whose Book backs both chart series index for index. It also raises the events
        /// this form listens to.
        /// </summary>
        public Volume_CandleViewerTracker Tracker; 
        /// <summary>
        /// InitializeComponent must run before RePaintColorForm, because that method paints
        /// controls the designer creates. RePaintColorForm reads only ColorKeeper, so it is safe to
        /// call before Tracker is assigned.
        /// </summary>
        public Volume_CandleViewerUI(Volume_CandleViewerTracker _Tracker)
        {
            InitializeComponent();
            RePaintColorForm();

            Tracker = _Tracker;

            // The settings boxes are wired only after InitializeComponent, so the designer's setup
            // raises no saves. The Load handler later sets them one by one, and Save ignores those
            // calls until every box has a value.
            comboBoxClose.SelectedIndexChanged += new EventHandler(comboBoxClose_TextChanged);
            comboBoxExpand.SelectedIndexChanged += new EventHandler(comboBoxExpand_TextChanged);
            comboBoxLenght.SelectedIndexChanged += new EventHandler(comboBoxLenght_TextChanged);
            comboBoxMinMaxIntro.SelectedIndexChanged += new EventHandler(comboBoxMinMaxIntro_TextChanged);
            comboBoxExpandCandle.SelectedIndexChanged += new EventHandler(comboBoxExpandCandle_TextChanged);
            comboBoxTipeWatch.SelectedIndexChanged += new EventHandler(comboBoxTipeWatch_TextChanged);

            // These tracker and strategy events may be raised off the UI thread, so each handler
            // re-invokes itself through Invoke before it touches controls.
            Tracker.NeadToRelaodCandleEvent +=new Action(Tracker_NeadToRelaodEvent);
            Tracker.NeadToReloadPathEvent += new Action(Tracker_NeadToReloadPathEvent);
            Tracker.MyStrateg.NewPatternSetEvent += new Action(MyStrateg_NewPatternSetEvent);
            Tracker.BackTestIsOverEvent += new Action(Tracker_BackTestIsOverEvent);
 

            // Dragging with the X cursor zooms the candle area. The Y cursor follows the secondary
            // axis because the candle series is plotted on that axis.
            chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chart.ChartAreas[0].CursorX.IsUserEnabled = true;     
            chart.ChartAreas[0].CursorY.AxisType = AxisType.Secondary;
            chart.ChartAreas[0].CursorY.IsUserEnabled = true;
            chart.ChartAreas[0].CursorY.LineColor = Color.Blue;
            chart.ChartAreas[0].CursorY.LineDashStyle = ChartDashStyle.Dot; 
            chart.ChartAreas[0].CursorX.LineColor = Color.Blue;
            chart.ChartAreas[0].CursorX.LineDashStyle = ChartDashStyle.Dot;

            // Every view change or scrollbar click re-fits the axes through ReSize. Every cursor
            // move picks a new pattern through SetPattern.
            chart.AxisScrollBarClicked += new EventHandler<ScrollBarEventArgs>(chart1_AxisScrollBarClicked);
            chart.AxisViewChanged += new EventHandler<ViewEventArgs>(chart1_AxisViewChanged);
            chart.CursorPositionChanged +=new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);
            


            // While Maximum holds the 100000000 sentinel, this handler does nothing.
            numericUpDownNumberPattern.ValueChanged += new EventHandler(numericUpDownNumberPattern_ValueChanged);

            // A change in ColorKeeper repaints this window without reloading the data.
            ColorKeeper.NeedToRePaintFormEvent += new Action(ColorKeeper_NeedToRePaintFormEvent);


            Tracker.MyStrateg.equityMaster.GoTooPatternEvent +=new Action<int>(equityMaster_GoTooPatternEvent);


            // The direction box is filled before its handler is attached, so the lists are built
            // once, here, and not a second time by the event.
            comboBoxLS.Text = "Long";
            SetLongShortSet();
            comboBoxLS.SelectedIndexChanged += new EventHandler(comboBoxLS_TextChanged);

            // Lets the tracker move the X cursor as it steps through history; see
            // Tracker_NewCursorPozitionEvent.
            Tracker.NewCursorPozitionEvent += new Action<int>(Tracker_NewCursorPozitionEvent);
        }

        /// <summary>
        /// Raised from the equity view to jump to a pattern number. It brings this window forward
        /// and scrolls the candle chart so that pattern is in view.
        /// </summary>
        void equityMaster_GoTooPatternEvent(int numberPattern)
        {
            if (this.InvokeRequired)
                this.Invoke(new Action<int>(equityMaster_GoTooPatternEvent), numberPattern);
            else
            {
                this.Activate();
                this.Refresh();
                // Setting Value raises ValueChanged, which also calls GoToPattern unless Maximum
                // holds the sentinel.
                numericUpDownNumberPattern.Value = (Decimal)numberPattern;

                GoToPattern(numberPattern);


            }

        }

        /// <summary>
        /// Candle colours are reapplied first, then the background colours of the form and the
        /// charts.
        /// </summary>
        void ColorKeeper_NeedToRePaintFormEvent()
        {
            RePaintCandle();
            RePaintColorForm();
        }

        /// <summary>
        /// An empty text means nothing is selected yet, so the tracker's range is left unchanged.
        /// </summary>
        void comboBoxMinMaxIntro_TextChanged(object sender, EventArgs e)
        {
            if (comboBoxMinMaxIntro.Text != "")
                Tracker.SetMaxMinFromString(comboBoxMinMaxIntro.Text);
        
        }

        void numericUpDownNumberPattern_ValueChanged(object sender, EventArgs e)
        {
            // 100000000 is set only while Tracker_BackTestIsOverEvent assigns Value itself, so
            // that assignment does not trigger navigation.
            if (numericUpDownNumberPattern.Maximum == 100000000)
                return;

            GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value));
        }

        /// <summary>
        /// End of a back-test run. It re-enables the form that buttonReLoad_Click_1 disabled, shows
        /// the report, renumbers the pattern candles, and sets the spinner to the last pattern at
        /// or before the right edge of the view.
        /// </summary>
        void Tracker_BackTestIsOverEvent()
        {
            if (this.InvokeRequired)
            {            
                this.Invoke(new Action(Tracker_BackTestIsOverEvent));
                return;
            }
            
            // buttonReLoad_Click_1 disabled the whole form; this is the point where it is
            // released.
            this.Enabled = true;

            textBoxReport.Text = Tracker.MyStrateg.allReport;


           // This must run before the Tag scan below, because RePaintCandle is what writes the
           // pattern numbers into the Tags.
           RePaintCandle();

           if (Tracker.MyStrateg._Deal != 0)
           {
               // Maximum is raised to the sentinel so that any found number can be assigned, and
               // so that ValueChanged skips GoToPattern during the assignment.
               numericUpDownNumberPattern.Maximum = 100000000;

               int numberOut = 1;

               int endNumberReverce=0;

               try
               {

                   // Right edge of the view, clamped to the last point. For example, Position 100
                   // and Size 200 with 250 points gives 300 >= 250, so the scan starts at 249.
                   if (Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size) >= chart.Series[0].Points.Count)
                   {
                       endNumberReverce = chart.Series[0].Points.Count-1;
                   }
                   else
                   {
                       endNumberReverce = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size);
                   }

                   // The scan walks left to the nearest tagged point, which is the start of a
                   // pattern run. The loop stops at i > 0, so point 0 is never checked.
                   for (int i = endNumberReverce; i > 0; i--)
                   {
                       if (chart.Series[0].Points[i].Tag != null)
                       {
                           numberOut = Convert.ToInt16(chart.Series[0].Points[i].Tag); ;
                           break;
                       }
                   }
               }
               catch
               {
                   // Fallback when the view position cannot be read. If neither scan finds a Tag,
                   // numberOut stays 1.
                   try
                   {
                       // без увеличения (меньше 200 свечей) окна нет: номер формации на курсоре или до него
                       for (int i = Convert.ToInt32(chart.ChartAreas[0].CursorX.Position); i > 0; i--)
                           if (chart.Series[0].Points[i].Tag != null)
                           {
                               numberOut = Convert.ToInt32(chart.Series[0].Points[i].Tag);
                               break;
                           }
                   }
                   catch
                   { }
               }
               
               
               // The real limit is applied only after Value is set. The spinner then runs from 1
               // to the number of deals.
               numericUpDownNumberPattern.Value = numberOut;

               // ставим ограничение
               numericUpDownNumberPattern.Maximum = Convert.ToInt32(Tracker.MyStrateg._Deal);
            
           }

           // A finished run also resets the mining buttons and panels, even if mining was not
           // running.
           StopAutoMiner(); //стоп
                        
        }

        /// <summary>
        /// Scrolls the candle view so that the start of pattern number leaves 10 candles on the
        /// left. The window is first eased to 50 candles wide, then slid one candle per step, with
        /// a redraw every few steps so the move is visible.
        /// </summary>
        void GoToPattern(int number)
        {
            Indikators[] book = Tracker.MyStrateg.Book;

            // Numbers above the strategy's deal count do not exist among the Tags, so the method
            // returns at once.
            if (book == null || Tracker.MyStrateg._Deal < number)
                return;

            // пробигаем по точкам в поисках нужного индекс
            int indexLocal = -1;
            // The first point whose Tag equals number is the first candle of that pattern run, as
            // numbered by RePaintCandle.
            for (int i = 0; i < chart.Series[0].Points.Count; i++)
            {
                if (chart.Series[0].Points[i].Tag != null)
                {
                    if (Convert.ToInt16(chart.Series[0].Points[i].Tag) == number)
                    {
                        indexLocal = i;
                        break;
                    }
                }
            }

            if (indexLocal == -1)
                return;

            // With fewer than 210 candles there is no zoomed window to move, so the method does
            // nothing.
            if (chart.Series[0].Points.Count < 210)
                return; // ограничение снизу


            //////////////////////////////////////////////////////////
            //Поехали центровать по мере сил и по циклам
            int counter = 0;
            // Target window width in candles. Despite its name, this is not the exit setting
            // Tracker.timeOut.
            int timeOut = 50;

            int differentPossitionCounter = int.MinValue;

            while (true)
            {

                // Checked on every pass: if the zoom is gone, there is no window to move and the
                // loop stops.
                if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                    return;

                // выбор ширины окна
                if (chart.ChartAreas[0].AxisX.ScaleView.Size != timeOut)
                {
                    counter++;
                    // The width moves one candle per pass toward 50. With timeOut 50, counter > 1
                    // redraws on every second step.
                    if (chart.ChartAreas[0].AxisX.ScaleView.Size > timeOut)
                        chart.ChartAreas[0].AxisX.ScaleView.Size--;
                    else
                        chart.ChartAreas[0].AxisX.ScaleView.Size++;

                    if (counter > timeOut / 50)
                    {
                        ReSize(
                        Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                        Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        chart.Refresh();
                        counter = 0;
                    }
                    
                    continue;
                }

                // выбор позиции окна
                counter++;
                double lastPosition = chart.ChartAreas[0].AxisX.ScaleView.Position;
                // The goal is Position == indexLocal - 10. For example, indexLocal 510 makes 500
                // the target, so the window moves right one candle per pass while Position is
                // below it.
                if (chart.ChartAreas[0].AxisX.ScaleView.Position < indexLocal - 10) // если отображаемая величина меньше хвоста
                {
                    if (differentPossitionCounter == int.MinValue)
                    {
                        // The starting distance is recorded once and sets the redraw rate below.
                        // For example, Position 100 against target 500 gives 400.
                        differentPossitionCounter = indexLocal - 10 - Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position);
                    }

                    chart.ChartAreas[0].AxisX.ScaleView.Position += 1;
                }
                else
                {
                    if (chart.ChartAreas[0].AxisX.ScaleView.Position > indexLocal - 10) // если отображаемая величина больше хвоста
                    {
                        if (differentPossitionCounter == int.MinValue)
                        {
                            differentPossitionCounter = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position) - indexLocal + 10;
                        }

                        chart.ChartAreas[0].AxisX.ScaleView.Position -= 1;
                    }
                    else
                    {
                        ReSize(
                            Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                            Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                        return;
                    }
                }

                // If a step did not change Position, the chart has clamped the view at a data
                // edge, so the method stops there instead of looping forever.
                if (chart.ChartAreas[0].AxisX.ScaleView.Position == lastPosition) // окно дальше не сдвигается
                {
                    ReSize(
                        Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                        Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                    return;
                }

                // The view is redrawn once every distance/30 steps. A distance of 400 gives a
                // redraw when counter > 13, that is about 29 redraws in total.
                if (counter > differentPossitionCounter / 30)
                {
                    ReSize(
                        Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                        Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                    chart.Refresh();
                    counter = 0;
                }


            }
            /////////////////////////////////////////////////////////

        }

        /// <summary>
        /// Recolours every candle and volume bar from the Book and numbers the pattern runs in the
        /// Tags of series 0. It assumes both series already hold one point per Book entry.
        /// </summary>
        void RePaintCandle()
        {

            Indikators[] book = Tracker.MyStrateg.Book;

            if (book == null)
                return;

            int p = 1;

            for (int i = 0; i < book.Length; i++)
            {
                // Old numbers are cleared first, so a run that is no longer a pattern keeps no
                // stale Tag.
                chart.Series[0].Points[i].Tag = null;
                if (book[i].isPatternCandle)
                {
                    chart.Series[0].Points[i].Color = ColorKeeper.PatternCandleColor;
                    chart.Series[1].Points[i].Color = ColorKeeper.PatternCandleColor;

                    // Only the first candle of each run of consecutive pattern candles is
                    // numbered. The check reads the colour painted one step earlier in this same
                    // pass. For example, flags at 3, 4, 5 and 9 give Tag "1" at 3 and "2" at 9.
                    if (i == 0 || chart.Series[0].Points[i - 1].Color != ColorKeeper.PatternCandleColor)
                    {
                        chart.Series[0].Points[i].Tag = p.ToString();
                        p++;
                    }

                    continue;
                }


                // A candle with open equal to close is painted with the down colour.
                if (book[i].CandleSimple.open < book[i].CandleSimple.close)
                {
                    chart.Series[0].Points[i].Color = ColorKeeper.UpCandleColor;
                }
                else
                {
                    chart.Series[0].Points[i].Color = ColorKeeper.DownCandleColor;
                }

                //volume
                if (i == 0)
                {
                    chart.Series[1].Points[i].Color = Color.Black;
                    continue;
                }

                // The volume bar is compared with the previous bar: a strictly larger volume gets
                // the up colour, and an equal or smaller one gets the down colour.
                if (book[i].CandleSimple.volume > book[i - 1].CandleSimple.volume)
                {
                    
                    chart.Series[1].Points[i].Color = ColorKeeper.UpCandleColor;
                }
                else
                {
                   
                    chart.Series[1].Points[i].Color = ColorKeeper.DownCandleColor;
                }

            }


        }

        /// <summary>
        /// Applies ColorKeeper.BackColor to the form, its panels, both areas of the main chart and
        /// every area of the small pattern chart.
        /// </summary>
        void RePaintColorForm()
        {
            BackColor = ColorKeeper.BackColor;
            panel1.BackColor = ColorKeeper.BackColor;
            panelFindPattern.BackColor = ColorKeeper.BackColor;
            
            chart.BackColor = ColorKeeper.BackColor;
            chart.ChartAreas[0].BackColor = ColorKeeper.BackColor;
            chart.ChartAreas[0].BackSecondaryColor = ColorKeeper.BackColor;
            chart.ChartAreas[1].BackColor = ColorKeeper.BackColor;
            chart.ChartAreas[1].BackSecondaryColor = ColorKeeper.BackColor;

            chart4Candle.BackColor = ColorKeeper.BackColor;
            for (int i = 0; i < chart4Candle.ChartAreas.Count; i++)
            {
                chart4Candle.ChartAreas[i].BackColor = ColorKeeper.BackColor;
                chart4Candle.ChartAreas[i].BackSecondaryColor=ColorKeeper.BackColor;
            }
        }

        /// <summary>
        /// A new pattern from the strategy is drawn into the small chart on the UI thread.
        /// </summary>
        private void MyStrateg_NewPatternSetEvent()
        {
            if (this.InvokeRequired)
                this.Invoke(new Action(MyStrateg_NewPatternSetEvent));
            else
            {
                ReloadPattern();
            }
        }

        /// <summary>
        /// Shows the history path the tracker now holds, for example after buttonSendHistory_Click.
        /// </summary>
        void Tracker_NeadToReloadPathEvent()
        {
            if (this.InvokeRequired)
                this.Invoke(new Action(Tracker_NeadToReloadPathEvent));
            else
            {
                textBoxPath.Text = Tracker.pathToHistory;
            }
        }

        /// <summary>
        /// Rebuilds both series from the Book, then fits the axes to the first 200 candles, or to
        /// all of them if there are fewer.
        /// </summary>
        void Tracker_NeadToRelaodEvent()
        {
            if (this.InvokeRequired)
                this.Invoke(new Action(Tracker_NeadToRelaodEvent));
            else
            {
                chart.Series[0].Points.Clear();
                chart.Series[1].Points.Clear();

                // Every zoom is undone before loading, so LoadNewSimpleCandle sees an unzoomed
                // view and can fix the 200-candle window.
                while (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                    chart.ChartAreas[0].AxisX.ScaleView.ZoomReset();

                Indikators[] book = Tracker.MyStrateg.Book;

                // проливка книги свечь
                for (int i = 0; i < book.Length; i++)
                {
                    LoadNewSimpleCandle(book[i]);
                }

                this.Refresh();

                // LoadNewSimpleCandle already set the view to 0..200 when the 200th point came in,
                // so only the axes need fitting here.
                if (chart.Series[0].Points.Count > 200)
                {
                    ReSize(
                    0,
                    200);
                    return;
                }

                // With 200 points or fewer, the whole series is visible and the axes are fitted to
                // all of it.
                if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                {
                    ReSize(
                        0,
                        chart.Series[0].Points.Count);
                    return;
                }
                else
                {
                    ReSize(
                       Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                       chart.Series[0].Points.Count);
                    return;
                }

            
            }
        }

        /// <summary>
        /// Appends one Book entry as a volume point and a candle point, both at X = numberInArray.
        /// It colours them as it goes, so the point index equals the Book index only when the Book
        /// is loaded in order from 0.
        /// </summary>
        void LoadNewSimpleCandle(Indikators newCandle)
        {

            chart.Series[1].Points.AddXY(newCandle.numberInArray, newCandle.CandleSimple.volume);

            // The four Y values are passed in the order low, high, open, close.
            chart.Series[0].Points.AddXY(newCandle.numberInArray,
                newCandle.CandleSimple.low, newCandle.CandleSimple.high, newCandle.CandleSimple.open,
                newCandle.CandleSimple.close);
            
            chart.Series[0].Points[chart.Series[0].Points.Count - 1].AxisLabel = newCandle.CandleSimple.time.ToString();

            // раскрас хвоста-тела
            if (newCandle.moveSimple > 0)
            {
                // A moveSimple of zero leaves the series' default colour.
                chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorKeeper.UpCandleColor;
            }
            else if (newCandle.moveSimple < 0)
            {
                chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorKeeper.DownCandleColor;
 
            }
       
            // стабилизируем вначале окно
            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && chart.Series[0].Points.Count  == 200)
            {
                // As soon as the 200th point arrives, both areas are fixed to the same 0..200
                // window, which keeps later candles from squeezing the view.
                chart.ChartAreas[0].AxisX.ScaleView.Size = 200;
                chart.ChartAreas[0].AxisX.ScaleView.Position = 0;
                chart.ChartAreas[1].AxisX.ScaleView.Size = 200;
                chart.ChartAreas[1].AxisX.ScaleView.Position = 0;
            }

            // покраска объёма
            if (newCandle.numberInArray != 0)
            {
                // Compared with the previous volume point: a lower volume gets the down colour,
                // and an equal or higher one gets the up colour.
                if(chart.Series[1].Points[chart.Series[1].Points.Count-1].YValues[0] <chart.Series[1].Points[chart.Series[1].Points.Count-2].YValues[0])
                    chart.Series[1].Points[chart.Series[1].Points.Count-1].Color=ColorKeeper.DownCandleColor;
                else 
                    chart.Series[1].Points[chart.Series[1].Points.Count-1].Color=ColorKeeper.UpCandleColor;

            }
        }

        /// <summary>
        /// Fits the price axis and volume axis to the Book slice from start to end. It also sets
        /// the wick width and the label interval from the visible width. Empty, negative or
        /// reversed ranges are ignored.
        /// </summary>
        void ReSize(int start, int end)
        {
           
            if (Tracker.MyStrateg.Book == null)
                return;
            if (start ==  end)
                return;
            if (start <0 || end <0)
                return;
            if (start >end)
                return;

            double minY = Indikators.GetMinForSimple(Tracker.MyStrateg.Book, start, end); // min и max по видимой части
            double maxY = Indikators.GetMaxForSimple(Tracker.MyStrateg.Book, start, end);
            double maxVolume = Indikators.GetMaxVolume(Tracker.MyStrateg.Book, start, end);

            // 0 and double.MaxValue returned by the helpers are treated as no data, and in that
            // case the previous bounds are kept.
            if (minY != double.MaxValue && minY !=0 && maxY !=0 && maxY!=double.MaxValue)
            {
                // The bounds are padded by 0.1%. For example, a slice from 100 to 110 gives an
                // axis from 99.9 to 110.11.
                chart.ChartAreas[0].AxisY2.Minimum = minY * .999; // обрезаем график
                chart.ChartAreas[0].AxisY2.Maximum = maxY * 1.001; // как можно ближе к свечам
            }
            if(maxVolume != 0 && maxVolume != double.MaxValue)
                chart.ChartAreas[1].AxisY2.Maximum = maxVolume * 1.001; // обрезаем графи объёма

            // толщина хвоста
            if (chart.ChartAreas[0].AxisX.ScaleView.Size < 20)
                chart.Series[0].BorderWidth = 5;
            else if (chart.ChartAreas[0].AxisX.ScaleView.Size < 50)
                chart.Series[0].BorderWidth = 3;
            else if (chart.ChartAreas[0].AxisX.ScaleView.Size < 200)
                chart.Series[0].BorderWidth = 2;
            else
                chart.Series[0].BorderWidth = 1;

            // минимально возможный интервал
            if (chart.ChartAreas[0].AxisX.ScaleView.Size > 10)
            {
                // This aims at about 20 labels. Size 200 gives an interval of 10. Convert.ToInt32
                // rounds half to even, so Size 50 gives 2.
                chart.ChartAreas[0].AxisX.Interval = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Size / 20);
                chart.ChartAreas[1].AxisX.Interval = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Size / 20);
            }
            else
               if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && chart.Series[0].Points.Count > 10)
               {
                   // Without a zoom, Size is not above 10, so the interval comes from the point
                   // count, using integer division. For example, 150 points give 7.
                   chart.ChartAreas[0].AxisX.Interval = chart.Series[0].Points.Count / 20;
                   chart.ChartAreas[1].AxisX.Interval = chart.Series[0].Points.Count / 20;
               }
        }

        /// <summary>
        /// Without a zoom, the range runs from 0 to the axis view maximum. With a zoom, it is the
        /// visible window.
        /// </summary>
        void chart1_AxisViewChanged(object sender, ViewEventArgs e)
        {
            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
            {
                ReSize(
                    0,
                    Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.ViewMaximum));
            }
            else
            {
                ReSize(
                    Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                    Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
            }
        }   

        /// <summary>
        /// A scrollbar click moves the view, so the axes are refitted to the new slice.
        /// </summary>
        void chart1_AxisScrollBarClicked(object sender, ScrollBarEventArgs e)
        {
            ReSize(
                Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
        }

        private void chart1_CursorPositionChanged(object sender, System.Windows.Forms.DataVisualization.Charting.CursorEventArgs e)
        {
            SetPattern();
        }

        /// <summary>
        /// Asks the strategy to select a pattern. With no cursor placed, it reapplies the current
        /// settings to the pattern already held. Otherwise it cuts lenght candles from the Book
        /// starting at the cursor.
        /// </summary>
        void SetPattern()
        {

            // Position is NaN when no cursor has been placed on the chart.
            if (double.IsNaN(chart.ChartAreas[0].CursorX.Position))
            {
                // фильтрация каринок на длинну
                if (Tracker.MyStrateg.Pat._lenght != 0)// если есть паттерн в памяти
                {

                    // The stored pattern is passed with its last index and its stored length, so
                    // only the volume, candle and recognition settings change.
                    Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Pat.pattern, Tracker.MyStrateg.Pat.pattern.Length - 1, Tracker.MyStrateg.Pat._lenght, // выделяем паттерн перебиванием из памяти
                    Tracker.expandVolume, Tracker.expandCandle, Tracker.tipeWatch);

                }

            }
            else
            {
                if (Tracker.MyStrateg.Book == null)
                return;

            // Enough candles must remain after the cursor. With 500 candles and lenght 5, cursor
            // 496 gives 4 and returns, while cursor 495 gives 5 and proceeds.
            if (Tracker.MyStrateg.Book.Length - chart.ChartAreas[0].CursorX.Position < Tracker.lenght) //  вырезаем паттерн с текущей точки и далее длиной lenght                
                return;


            // Any exception from the strategy is swallowed, so a bad cursor position leaves the
            // current pattern in place.
            try
            {
                Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Book,  // паттерн из истории чётко до конца
                Convert.ToInt32(chart.ChartAreas[0].CursorX.Position), Tracker.lenght,
                Tracker.expandVolume, Tracker.expandCandle, Tracker.tipeWatch);
            }
            catch
            { }
            }
        }

        /// <summary>
        /// Each settings box stores first and then reselects, so SetPattern sees the new value in
        /// the tracker at once.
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

        void comboBoxExpandCandle_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }

        void comboBoxTipeWatch_TextChanged(object sender, EventArgs e)
        {
            Save();
            SetPattern();
        }

        /// <summary>
        /// This only stores the settings; it does not reselect a pattern.
        /// </summary>
        private void checkBoxOnOff_CheckedChanged(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// The tracker draws the current pattern into the small chart.
        /// </summary>
        void ReloadPattern()
        {
            Tracker.ReloadMyChart(chart4Candle);
        }

        /// <summary>
        /// Copies all settings boxes into the tracker as a single set, then persists them through
        /// Tracker.Save.
        /// </summary>
        void Save()
        {
            // While any box is still empty, for example while the Load handler is filling them one
            // by one, nothing is written.
            if (comboBoxClose.Text == "" ||
                comboBoxExpand.Text == "" ||
                comboBoxLenght.Text == "" ||
                textBoxPath.Text == "" ||
                comboBoxTipeWatch.Text == "" ||
                comboBoxExpandCandle.Text =="")
                return;

            short timeOut, lenght;
            double expandVolume, expandCandle;
            // Numbers are parsed with the current culture. If any parse fails, every tracker field
            // is left as it was.
            if (!short.TryParse(comboBoxClose.Text, out timeOut) ||
                !double.TryParse(comboBoxExpand.Text, out expandVolume) ||
                !short.TryParse(comboBoxLenght.Text, out lenght) ||
                !double.TryParse(comboBoxExpandCandle.Text, out expandCandle))
                return;

            // The tracker fields are assigned only after every parse has succeeded, so they never
            // hold a mix of old and new values.
            Tracker.timeOut = timeOut;
            Tracker.expandVolume = expandVolume;
            Tracker.lenght = lenght;
            Tracker.pathToHistory = textBoxPath.Text;
            Tracker.expandCandle = expandCandle;
            Tracker.tipeWatch = comboBoxTipeWatch.Text;

            Tracker.Save();
        }

        #region анализатор

        /// <summary>
        /// Sends the direction, the threshold, the profit and the deal filter to the tracker, then
        /// starts a mining cycle. The controls are locked only if the tracker accepts the start.
        /// </summary>
        void StartAutoMiner()
        {
            // Convert throws if a box holds no number. SetLongShortSet fills these boxes with
            // numeric defaults.
            Tracker.SetSettings(comboBoxLS.Text, Convert.ToDouble(comboBoxLMO.Text), Convert.ToDouble(comboBoxProfit.Text), Convert.ToInt32(comboBoxDeal.Text));
            if (Tracker.StartNewCicleForomPatternParams())
            {

                panelSettings.Enabled = false; // кнопки паттерна
                buttonPlusOne.Enabled = false;
                // The start button stays enabled and now acts as a stop button. Its text switches
                // back in StopAutoMiner.
                buttonStartAutoMiner.Text = "| |";

                panelButtons.Enabled = false; // панель кнопок запускает анализ
                panelFindPattern.Enabled = false; // таблица просмотра
                panelTrackerSettings.Enabled = false; // панель настроек
                chart.Enabled = false; // окно просмотра графика
            }
            
        }

        /// <summary>
        /// The tracker's AutoMinerWork flag decides whether this click stops or starts mining.
        /// </summary>
        private void buttonStartAutoMiner_Click_1(object sender, EventArgs e)
        {
            if (Tracker.AutoMinerWork)
                StopAutoMiner();

            else
                StartAutoMiner();

            
        }

        /// <summary>
        /// Sets the tracker's stop flag and unlocks every control that StartAutoMiner locked. It is
        /// also called at the end of each back test.
        /// </summary>
        void StopAutoMiner()
        {
            Tracker.IsStoped = true; // стоп

            panelSettings.Enabled = true; // кнопки паттерна
            buttonStartAutoMiner.Text = ">>>";

            panelButtons.Enabled = true; // панель кнопок запускает анализ
            buttonPlusOne.Enabled = true;
            panelFindPattern.Enabled = true; // таблица просмотра
            panelTrackerSettings.Enabled = true; // панель настроек
            chart.Enabled = true; // окно просмотра графика
        }

        /// <summary>
        /// Asks the tracker to run its next cycle.
        /// </summary>
        private void buttonPlusOne_Click_1(object sender, EventArgs e)
        {
            Tracker.StartNewCicleForNext();
        }
     

        /// <summary>
        /// The mining panel appears only when the tracker's prefics equals "VolumeCandleAnalizer".
        /// It takes the place of the settings panel, which sits at the same spot.
        /// </summary>
        private void buttonAutoParse_Click(object sender, EventArgs e)
        {
            if (Tracker.prefics == "VolumeCandleAnalizer")
            {
                panelSettings.Visible = false;
                panelAutoTracker.Visible = true;
            }
            else
            {
                MessageBox.Show("В данном режиме панель не доступна");
            
            }
               
        }

        void comboBoxLS_TextChanged(object sender, EventArgs e)
        {
            SetLongShortSet();
        }

        /// <summary>
        /// Rebuilds the threshold and profit lists for the chosen direction. Long uses positive
        /// values with "&gt;" labels. Short uses negative values with "&lt;" labels.
        /// </summary>
        void SetLongShortSet()
        {
            if (comboBoxLS.Text == "Long")
            {
                labelMO.Text = "МО       > ";
                labelProfit.Text = "Profit     > ";

                comboBoxLMO.Items.Clear();
                // The items carry a leading space, and the default text below must match one item
                // exactly because the list is drop-down only.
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

                // Profit choices run from 1 to 500 for Long. The Short branch mirrors them from -1
                // to -500.
                for (int i = 1; i < 501; i++)
                {
                    comboBoxProfit.Items.Add((i).ToString());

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
                    comboBoxProfit.Items.Add((i).ToString());

                }
                comboBoxProfit.Text = "-5";
            }

            // A deal filter of 0 is filled in when none is chosen, so StartAutoMiner always has a
            // number to convert.
            if (comboBoxDeal.Text == "")
                comboBoxDeal.Text = "0";
        }

        /// <summary>
        /// Moves the X cursor to the tracker's current candle and, when zoomed, scrolls the view so
        /// that candle stays visible.
        /// </summary>
        void Tracker_NewCursorPozitionEvent(int newPozition)
        {
            if (this.InvokeRequired)
                this.Invoke(new Action<int>(Tracker_NewCursorPozitionEvent),newPozition);
            else
            {
                // The cursor handler is detached during the move, so this programmatic position is
                // not treated as a user pick and does not call SetPattern.
                chart.CursorPositionChanged -= new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);
                chart.ChartAreas[0].CursorX.Position = (double)newPozition;
                chart.CursorPositionChanged += new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);

                if (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && //вообще то не будем трогать ScreenView если он не зумлен
                    newPozition > chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size)
                {
                    // Puts the new candle at the right edge of the view. For example, Position
                    // 100, Size 200 and newPozition 305 give 305 > 300, so Position becomes 106.
                    chart.ChartAreas[0].AxisX.ScaleView.Position = newPozition - chart.ChartAreas[0].AxisX.ScaleView.Size + 1;

                    ReSize(
                            Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position),
                            Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size));
                }
            }
        
        }

        #endregion

        /// <summary>
        /// The form stays disabled while the tracker runs. Tracker_BackTestIsOverEvent enables it
        /// again.
        /// </summary>
        private void buttonReLoad_Click_1(object sender, EventArgs e)
        {

            if (Tracker.StartNewCicleForUser())
            {
                Enabled = false;

            }
            
        }

        private void buttonEquity_Click_1(object sender, EventArgs e)
        {
            Tracker.MyStrateg.equityMaster.ShowEquity();
        }

        /// <summary>
        /// Swaps the mining panel back for the settings panel.
        /// </summary>
        private void buttonSettings_Click(object sender, EventArgs e)
        {
            panelSettings.Visible = true;
            panelAutoTracker.Visible = false;
        }

        private void buttonFilterKliring_Click(object sender, EventArgs e)
        {
            Tracker.MyStrateg.kliringFilter.ShowDialog();
        }

        /// <summary>
        /// ColorKeeper raises NeedToRePaintFormEvent after a change, and that event repaints this
        /// window.
        /// </summary>
        private void buttonColor_Click(object sender, EventArgs e)
        {
            ColorKeeper.ShowDialog();
        }

        /// <summary>
        /// The new path reaches textBoxPath through the tracker's NeadToReloadPathEvent.
        /// </summary>
        private void buttonSendHistory_Click(object sender, EventArgs e)
        {
            Tracker.SetPathToHistory();
        }

        /// <summary>
        /// Jumps to the pattern number in the spinner without changing the spinner's value.
        /// </summary>
        private void buttonTuPattern_Click(object sender, EventArgs e)
        {
            GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value));
        }



    }
}
