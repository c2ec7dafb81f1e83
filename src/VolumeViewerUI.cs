/*
 * Shows the candles and volumes of Tracker.MyStrateg.Book on two chart areas, marks pattern
 * candles, moves the view to numbered patterns, and passes user settings and miner commands to the
 * tracker. Tracker_NeadToRelaodEvent fills both series from Book. RePaintCandle then writes a
 * sequential number into the Tag of the first candle of each pattern run. GoToPattern and
 * Tracker_BackTestIsOverEvent find patterns by reading those Tags back. ReSize rescales the price
 * and volume axes to whichever candle window is visible. Tracker events can be raised off the UI
 * thread, so those handlers re-enter themselves through Invoke before touching any control.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Bot
{
    public partial class VolumeViewerUI : Form
    {
        /********************************************************************/
        #region Поля и свойства: общие, настройки, управление

        private void VolumeViewerUI_Load(object sender, EventArgs e)
        {
            // The settings combos are already subscribed by the constructor, so each assignment
            // here fires its handler and Save. Save returns early until all four fields are
            // filled: setting comboBoxClose finds comboBoxExpand still empty, and setting
            // comboBoxLenght finds textBoxPath still empty. No settings are written during load,
            // but SetPattern runs each time.
            comboBoxClose.Text = Tracker.timeOut.ToString();
            comboBoxExpand.Text = Tracker.expand.ToString();
            comboBoxLenght.Text = Tracker.lenght.ToString();
            textBoxPath.Text = Tracker.pathToHistory;
            comboBoxMinMaxIntro.Text = Tracker.GetMaxMinString();
        }

        /// <summary>
        /// InitializeComponent must come first because every later line uses the designer's
        /// controls. RePaintColorForm only reads ColorKeeper, so it can run before Tracker is
        /// assigned.
        /// </summary>
        public VolumeViewerUI(VolumeViewerTracker _Tracker)//VolumeViewerUI
        {
            InitializeComponent();

            // ColorKeeper
            RePaintColorForm();
            
            // Main Tracker
            Tracker = _Tracker;

            // Settings события
            comboBoxClose.SelectedIndexChanged += comboBoxClose_TextChanged;
            comboBoxExpand.SelectedIndexChanged += comboBoxExpand_TextChanged;
            comboBoxLenght.SelectedIndexChanged += comboBoxLenght_TextChanged;
            comboBoxMinMaxIntro.SelectedIndexChanged += comboBoxMinMaxIntro_TextChanged;

            // Tracker События
            Tracker.NeadToRelaodCandleEvent += Tracker_NeadToRelaodEvent;
            // These tracker events drive the form. The candle event refills the charts, the path
            // event refreshes textBoxPath, a new pattern redraws chart4Candle, and the end of a
            // backtest unlocks the form.
            Tracker.NeadToReloadPathEvent += Tracker_NeadToReloadPathEvent;
            Tracker.MyStrateg.NewPatternSetEvent += MyStrateg_NewPatternSetEvent;
            Tracker.BackTestIsOverEvent += Tracker_BackTestIsOverEvent;

            // onSizeChanger chart
            chart.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            // ChartAreas[0] is the candle area. The horizontal cursor reads the secondary Y axis
            // because the candle series is plotted on AxisType.Secondary.
            chart.ChartAreas[0].CursorX.IsUserEnabled = true;
            chart.ChartAreas[0].CursorY.AxisType = AxisType.Secondary;
            chart.ChartAreas[0].CursorY.IsUserEnabled = true;
            chart.ChartAreas[0].CursorY.LineColor = System.Drawing.Color.Blue;
            chart.ChartAreas[0].CursorY.LineDashStyle = ChartDashStyle.Dot;
            chart.ChartAreas[0].CursorX.LineColor = System.Drawing.Color.Blue; 
            chart.ChartAreas[0].CursorX.LineDashStyle = ChartDashStyle.Dot;
            chart.AxisScrollBarClicked += chart1_AxisScrollBarClicked;
            chart.AxisViewChanged += chart1_AxisViewChanged;
            chart.CursorPositionChanged += chart1_CursorPositionChanged;
            numericUpDownNumberPattern.ValueChanged += numericUpDownNumberPattern_ValueChanged;

            // ColorKeeper.ShowDialog, opened by buttonColor, leads to this repaint event.
            ColorKeeper.NeedToRePaintFormEvent += ColorKeeper_NeedToRePaintFormEvent;
            Tracker.MyStrateg.equityMaster.GoTooPatternEvent += equityMaster_GoTooPatternEvent;
            // Long is selected and its lists are built before SelectedIndexChanged is subscribed,
            // so this first fill runs only once.
            comboBoxLS.Text = "Long";
            SetLongShortSet();
            comboBoxLS.SelectedIndexChanged += comboBoxLS_TextChanged;
            Tracker.NewCursorPozitionEvent += Tracker_NewCursorPozitionEvent;
        }

        #region События равлечения

        void equityMaster_GoTooPatternEvent(int numberPattern)
        {
            // An event raised on another thread re-posts this same call to the UI thread and
            // returns.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(equityMaster_GoTooPatternEvent),numberPattern);
                return;
            }
            this.Activate();
            this.Refresh();
            // Setting Value raises ValueChanged when the number differs, and that already
            // navigates unless Maximum holds the 100000000 marker. The explicit call below runs in
            // either case.
            numericUpDownNumberPattern.Value = numberPattern;
            GoToPattern(numberPattern);
        }

        void ColorKeeper_NeedToRePaintFormEvent()
        {
            // Candles are recoloured first, then the backgrounds, so both pick up the new
            // ColorKeeper values.
            RePaintCandle();
            RePaintColorForm();
        }

        private void comboBoxMinMaxIntro_TextChanged(object sender, EventArgs e)
        {
            // An empty text, when nothing is selected, is not passed to the tracker.
            if(comboBoxMinMaxIntro.Text != "")
                Tracker.SetMaxMinFromString(comboBoxMinMaxIntro.Text);
        }

        private void numericUpDownNumberPattern_ValueChanged(object sender, EventArgs e)
        {
            // A Maximum of 100000000 is the marker set by Tracker_BackTestIsOverEvent while it
            // loads a number into Value. While that marker is set, the change does not scroll the
            // chart.
            if (numericUpDownNumberPattern.Maximum ==  100000000)
            { }
            else GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value));
        }

        void Tracker_BackTestIsOverEvent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(Tracker_BackTestIsOverEvent), null);
                return;
            }
            // This re-enables the form that buttonReLoad_Click disabled while the cycle ran.
            this.Enabled = true;
            textBoxReport.Text = Tracker.MyStrateg.allReport;
            RePaintCandle();
            if(Tracker.MyStrateg._Deal != 0)
            {
                // The marker Maximum keeps the Value assignment below from both navigating and
                // being limited by the old maximum. Maximum is lowered to _Deal afterwards.
                numericUpDownNumberPattern.Maximum = 100000000;
                int lastPattern = 1;
                int j = 0;
                try
                {
                    // Starts from the right edge of the zoomed window and walks left to the
                    // nearest tagged candle. For example, Position 300 and Size 200 give j = 500.
                    // With 450 points j becomes 449, and a Tag "7" at index 430 yields 7. Index 0
                    // is never checked.
                    j = Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Position +
                                        chart.ChartAreas[0].AxisX.ScaleView.Size);
                    if(j >= chart.Series[0].Points.Count)
                        j = chart.Series[0].Points.Count - 1;
                    for (int i = j; i > 0; i--)
                        if (chart.Series[0].Points[i].Tag != null)
                        {
                            lastPattern = Convert.ToInt16(chart.Series[0].Points[i].Tag);
                            break;
                        }
                }
                catch 
                {

                    // When the view is not zoomed, Position and Size are NaN and Convert.ToInt32
                    // throws. The search then starts from the cursor instead, and lastPattern
                    // stays 1 if that fails too.
                    try
                    {
                       // без увеличения (меньше 200 свечей) окна нет: номер формации на курсоре или до него
                       for (int i = Convert.ToInt32(chart.ChartAreas[0].CursorX.Position); i > 0; i--)
                           if (chart.Series[0].Points[i].Tag != null)
                           {
                               lastPattern = Convert.ToInt32(chart.Series[0].Points[i].Tag);
                               break;
                           }
                    }
                    catch
                    {
                        
                    }
                }
                    
                numericUpDownNumberPattern.Value = lastPattern;
                numericUpDownNumberPattern.Maximum = Convert.ToInt32(Tracker.MyStrateg._Deal);
            }
            // Runs whether or not any deals were found, so the miner controls are always unlocked
            // once a backtest ends.
            StopAutoMiner();
        }

        /// <summary>
        /// хай на шаблон таки полюбицца
        /// </summary>
        /// <param name="number"></param>
        private void GoToPattern(int number)
        {

            // Returns when there is no Book or the requested number is above the deal count.
            Indikators[] book = Tracker.MyStrateg.Book;
            if (book == null || Tracker.MyStrateg._Deal < number)
                return;
            int pozition = -1;
            // The candle index is found by the pattern number that RePaintCandle stored as a Tag.
            for (int i = 0; i < chart.Series[0].Points.Count; i++)
            {
                if (chart.Series[0].Points[i].Tag != null)
                    if (Convert.ToInt16(chart.Series[0].Points[i].Tag) == number)
                    {
                        pozition = i;
                        break;
                    }
            }

            if (pozition == -1)
                return;
            // With fewer than 210 candles the view is left as it is.
            if (chart.Series[0].Points.Count < 210)
                return;

            // The animation works in two phases. First ScaleView.Size moves one candle at a time
            // toward limit (50). Then Position moves one candle at a time until the pattern start
            // sits 10 candles from the left edge. A view that is not zoomed ends the loop at once.
            int step = 0;
            int limit = 50;
            int potensial = int.MinValue;
            while (true)
            {
                if (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                {
                    if (chart.ChartAreas[0].AxisX.ScaleView.Size != limit)
                    {
                        step++;
                        if (chart.ChartAreas[0].AxisX.ScaleView.Size > limit)
                        chart.ChartAreas[0].AxisX.ScaleView.Size -= 1;
                        else chart.ChartAreas[0].AxisX.ScaleView.Size += 1;
                        
                        // limit / 50 is 1, so the chart is rescaled and redrawn on every second
                        // resize step.
                        if (step > limit / 50)
                        {
                            ReSize(Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position)),
                                Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position) + chart.ChartAreas[0].AxisX.ScaleView.Size));
                            chart.Refresh();
                            step = 0;
                        }
                        
                    }
                    else 
                    {
                        step++;
                        double lastPosition = chart.ChartAreas[0].AxisX.ScaleView.Position;
                        if (chart.ChartAreas[0].AxisX.ScaleView.Position < pozition - 10)
                        {
                            if(potensial == int.MinValue)
                            {
                                // potensial is the distance still to scroll, measured once. For
                                // example, from Position 100 to a target of 400 it is 300.
                                potensial = pozition - 10 - Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position));
                            }
                            chart.ChartAreas[0].AxisX.ScaleView.Position += 1;
                        }
                        else if (chart.ChartAreas[0].AxisX.ScaleView.Position > pozition - 10)
                        {
                            if (potensial == int.MinValue)
                            {
                                potensial = Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position)) - (pozition - 10);
                            }
                            chart.ChartAreas[0].AxisX.ScaleView.Position -= 1;
                        }
                        else
                        {
                            ReSize(Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position)),
                                Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position) + chart.ChartAreas[0].AxisX.ScaleView.Size));
                            break;
                        }

                        // If Position did not move, the scroll limit has been reached, so the loop
                        // stops there.
                        if (chart.ChartAreas[0].AxisX.ScaleView.Position == lastPosition)
                        {
                            ReSize(Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position)),
                                Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position) + chart.ChartAreas[0].AxisX.ScaleView.Size));
                            break;
                        }

                        // The chart is redrawn about 30 times over the whole scroll. With
                        // potensial 300 that is every 11 steps. Below 30 the quotient is 0, so it
                        // redraws on every step.
                        if (step > potensial / 30)
                        {
                            ReSize(Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position)),
                                Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position) + chart.ChartAreas[0].AxisX.ScaleView.Size));
                            chart.Refresh();
                            step = 0;
                        }
                    }
                }
                else return;
            }
        }

        /// <summary>
        /// КРасим поптерн свечи в серый цвет
        /// </summary>
        private void RePaintCandle()
        {
            // Series[0] and Series[1] must hold at least Book.Length points, as filled by
            // Tracker_NeadToRelaodEvent.
            Indikators[] book = Tracker.MyStrateg.Book;
            if (book == null)
                return;
            int numberPattern = 1;
            for (int i = 0; i < book.Length; i++)
            {
                // Tags are cleared on every candle so that numbering restarts from 1 on each
                // repaint.
                chart.Series[0].Points[i].Tag = null;
                if (book[i].isPatternCandle)
                {
                    chart.Series[0].Points[i].Color = ColorKeeper.PatternCandleColor;
                    chart.Series[1].Points[i].Color = ColorKeeper.PatternCandleColor;
                    // A new pattern starts where the previous point is not already
                    // pattern-coloured. This relies on PatternCandleColor differing from the up
                    // and down colours. For example, pattern candles at 3, 4, 5 and 9 get Tag "1"
                    // at index 3 and Tag "2" at index 9.
                    if (i == 0 || chart.Series[0].Points[i - 1].Color != ColorKeeper.PatternCandleColor)
                    {
                        chart.Series[0].Points[i].Tag = numberPattern.ToString();
                        numberPattern++;
                    }
                    
                }
                else
                {
                    // A candle with open equal to close is drawn as a down candle.
                    if (book[i].CandleSimple.open < book[i].CandleSimple.close)
                        chart.Series[0].Points[i].Color = ColorKeeper.UpCandleColor;
                    else chart.Series[0].Points[i].Color = ColorKeeper.DownCandleColor;
                    // volume
                    if (i == 0)
                        chart.Series[1].Points[i].Color = System.Drawing.Color.Black;
                    else
                    {
                        // Volume is coloured up only when it strictly exceeds the previous
                        // candle's volume. The first volume bar is always black.
                        if (book[i].CandleSimple.volume > book[i - 1].CandleSimple.volume)
                            chart.Series[1].Points[i].Color = ColorKeeper.UpCandleColor;
                        else chart.Series[1].Points[i].Color = ColorKeeper.DownCandleColor;
                    }
                }
            }
        }

        /// <summary>
        /// КРасим цвета
        /// </summary>
        private void RePaintColorForm()
        {
            // The secondary colours are set as well, so the chart areas stay a single flat colour.
            this.BackColor = ColorKeeper.BackColor;
            panel1.BackColor = ColorKeeper.BackColor;
            panelFindPattern.BackColor = ColorKeeper.BackColor;
            // chart1
            chart.BackColor = ColorKeeper.BackColor;
            chart.ChartAreas[0].BackColor = ColorKeeper.BackColor;
            chart.ChartAreas[0].BackSecondaryColor = ColorKeeper.BackColor;
            chart.ChartAreas[1].BackColor = ColorKeeper.BackColor;
            chart.ChartAreas[1].BackSecondaryColor = ColorKeeper.BackColor;
            // chart2
            chart4Candle.BackColor = ColorKeeper.BackColor;
            chart4Candle.ChartAreas[0].BackColor = ColorKeeper.BackColor;
            chart4Candle.ChartAreas[0].BackSecondaryColor = ColorKeeper.BackColor;
        }

        void MyStrateg_NewPatternSetEvent()
        {
            if (this.InvokeRequired)
            {
                // Re-posts itself to the UI thread before redrawing chart4Candle.
                this.Invoke(new Action(MyStrateg_NewPatternSetEvent), null);
                return;
            }
            ReloadPattern();
        }

        /// <summary>
        /// Обработка обновления пути  до папки
        /// </summary>
        void Tracker_NeadToReloadPathEvent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(Tracker_NeadToReloadPathEvent), null);
                return;
            }
            // The path is read from the tracker after SetPathToHistory, started by
            // buttonSendHistory, changes it.
            textBoxPath.Text = Tracker.pathToHistory;
        }

        /// <summary>
        /// Обработка обновления графиков
        /// </summary>
        void Tracker_NeadToRelaodEvent()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(Tracker_NeadToRelaodEvent), null);
                return;
            }
            // Both series are cleared together so candle and volume indexes stay aligned with
            // Book.
            chart.Series[0].Points.Clear();
            chart.Series[1].Points.Clear();
            // ZoomReset undoes one zoom level per call, so it is repeated until the full range is
            // shown.
            while (chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                chart.ChartAreas[0].AxisX.ScaleView.ZoomReset();

            // Перезаполнение свечей. Уже без основной колекции
            Indikators[] book = Tracker.MyStrateg.Book;
            for (int i = 0; i < book.Length; i++)
            {
                LoadNewSimpleCandle(book[i]);
            }

            // After the refill, LoadNewSimpleCandle has already zoomed the view to candles 0
            // through 200 if the 200th point was reached. Exactly 200 points therefore takes the
            // last branch as ReSize(0, 200).
            this.Refresh();

            if (chart.Series[0].Points.Count > 200)
                ReSize(0, 200);
            else if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                ReSize(0, chart.Series[0].Points.Count);
            else
                ReSize(Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position)),
                   chart.Series[0].Points.Count);
        }

        /// <summary>
        /// Отрисовка отредактированной свечи в chart *ПРОКСИ*
        /// </summary>
        private void LoadNewSimpleCandle(Indikators newCandle)
        {
            // X is the candle's numberInArray. The four Y values are passed in the order low,
            // high, open, close.
            chart.Series[0].Points.AddXY(newCandle.numberInArray,
                                                                     newCandle.CandleSimple.low,
                                                                     newCandle.CandleSimple.high,
                                                                     newCandle.CandleSimple.open,
                                                                     newCandle.CandleSimple.close);
            chart.Series[0].Points[chart.Series[0].Points.Count - 1].AxisLabel = newCandle.CandleSimple.time.ToString();
            chart.Series[1].Points.AddXY(newCandle.numberInArray,
                                                                     newCandle.CandleSimple.volume);
            // A moveSimple of zero leaves the series default colour.
            if (newCandle.moveSimple > 0)
            {
                chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorKeeper.UpCandleColor;
            }
            else
                if (newCandle.moveSimple < 0)
                {
                    chart.Series[0].Points[chart.Series[0].Points.Count - 1].Color = ColorKeeper.DownCandleColor;
                }

            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
            {
                // When the 200th point arrives on a view that is not zoomed, the view opens on the
                // first 200 candles. Every later candle then finds IsZoomed true.
                if (chart.Series[0].Points.Count == 200)
                {
                    chart.ChartAreas[0].AxisX.ScaleView.Size = 200;
                    chart.ChartAreas[0].AxisX.ScaleView.Position = 0;
                }
            }
            if (newCandle.numberInArray != 0)
            {
                // Volume is compared with the previous chart point. A smaller volume is drawn
                // down, and an equal or larger one up.
                if (chart.Series[1].Points[chart.Series[1].Points.Count - 1].YValues[0] <
                    chart.Series[1].Points[chart.Series[1].Points.Count - 2].YValues[0])
                    chart.Series[1].Points[chart.Series[1].Points.Count - 1].Color = ColorKeeper.DownCandleColor;
                else chart.Series[1].Points[chart.Series[1].Points.Count - 1].Color = ColorKeeper.UpCandleColor;
            }
        }

        /// <summary>
        /// Расчет котировок и занчмых объемов
        /// </summary>
        private void ReSize(int start, int end)
        {
            // The bounds must be non-negative with start below end; anything else leaves the axes
            // unchanged.
            if (Tracker.MyStrateg.Book == null) return;
            if (start == end) return;
            if (start < 0 || end < 0) return;
            if (start > end) return;
            double min = Indikators.GetMinForSimple(Tracker.MyStrateg.Book, start, end);
            double max = Indikators.GetMaxForSimple(Tracker.MyStrateg.Book, start, end);
            double volume = Indikators.GetMaxVolume(Tracker.MyStrateg.Book, start, end);
            // Results of 0 or double.MaxValue are ignored. Otherwise the price axis gets 0.1%
            // padding, so min 100 and max 200 give a range of 99.9 to 200.2. The range goes on
            // AxisY2 because the candles use the secondary axis.
            if (min != double.MaxValue && min != 0 && max != 0 && max != double.MaxValue)
            { chart.ChartAreas[0].AxisY2.Minimum = min * 0.999; chart.ChartAreas[0].AxisY2.Maximum = max * 1.001; }
            if (volume != 0 && volume != double.MaxValue)
                chart.ChartAreas[1].AxisY.Maximum = volume * 1.001;

            /******************************************************************/
            if (chart.ChartAreas[0].AxisX.ScaleView.Size >= 200)
            {
                // Candle width depends on how many candles are visible. An unzoomed view has a NaN
                // Size, fails every test and gets width 1.
                chart.Series[0].BorderWidth = 2;
            }
            else if (chart.ChartAreas[0].AxisX.ScaleView.Size >= 50)
            {
                chart.Series[0].BorderWidth = 3;
            }
            else if (chart.ChartAreas[0].AxisX.ScaleView.Size >= 20)
            {
                chart.Series[0].BorderWidth = 5;
            }
            else
            {
                chart.Series[0].BorderWidth = 1;
            }

            if (chart.ChartAreas[0].AxisX.ScaleView.Size > 10)
            {
                // A window of 200 candles gives a label every 10. Windows of 1 to 10 candles keep
                // the previous interval.
                chart.ChartAreas[0].AxisX.Interval =
                    Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.Size / 20);
            }
            else if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed
                            && chart.Series[0].Points.Count > 10)
            {
                // An unzoomed view has a NaN Size, so the interval comes from the point count
                // instead: 150 points give 7.
                chart.ChartAreas[0].AxisX.Interval =
                    chart.Series[0].Points.Count / 20;
            }
        }

        void chart1_AxisViewChanged(object sender, ViewEventArgs e)
        {
            // An unzoomed view is scaled over the whole axis; a zoomed one over just its visible
            // window.
            if (!chart.ChartAreas[0].AxisX.ScaleView.IsZoomed)
                ReSize(0, Convert.ToInt32(chart.ChartAreas[0].AxisX.ScaleView.ViewMaximum));
            else ReSize(Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position)),
                   Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position) + chart.ChartAreas[0].AxisX.ScaleView.Size));
        }

        void chart1_AxisScrollBarClicked(object sender, ScrollBarEventArgs e)
        {
            ReSize(Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position)),
                   Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position) + chart.ChartAreas[0].AxisX.ScaleView.Size));
        }

        void chart1_CursorPositionChanged(object sender, CursorEventArgs e)
        {
            // Each cursor move rebuilds the pattern through the tracker.
            SetPattern();
        }

        /// <summary>
        /// Установка и перестроение паттерна
        /// </summary>
        private void SetPattern()
        {
            // With no cursor placed, the stored pattern is rebuilt from its own last index and
            // length, provided it has a length.
            if (double.IsNaN(chart.ChartAreas[0].CursorX.Position))
            {
                if (Tracker.MyStrateg.Pat._lenght != 0)
                    Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Pat.pattern, Tracker.MyStrateg.Pat.pattern.Length - 1, Tracker.MyStrateg.Pat._lenght, Tracker.expand);
            }
            else
            {
                // At least Tracker.lenght candles must remain from the cursor to the end. With 500
                // candles and lenght 5, cursor 495 passes but 496 is skipped. Any exception from
                // SetPattern is swallowed.
                if (Tracker.MyStrateg.Book != null &&
               Tracker.MyStrateg.Book.Length - chart.ChartAreas[0].CursorX.Position >= Tracker.lenght)
                {
                    try
                    {
                        Tracker.MyStrateg.SetPattern(Tracker.MyStrateg.Book,
                            Convert.ToInt32(chart.ChartAreas[0].CursorX.Position),
                                        Tracker.lenght,
                                        Tracker.expand);
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Проблемы с наборами 
        /// </summary>
        private void comboBoxLenght_TextChanged(object sender, EventArgs e)
        {            
            // Save runs first so SetPattern picks up the new lenght and expand from the tracker.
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

        private void checkBoxOnOff_CheckedChanged(object sender, EventArgs e)
        {
            Save();
        }

        #endregion

        #region Паттерны

        /// <summary>
        /// Обновить паттерны
        /// </summary>
        private void ReloadPattern()
        {
            // The tracker draws the current pattern into the small candle chart.
            Tracker.ReloadMyChart(chart4Candle);
        }

        #endregion

        #region Запись и чтение общих настроек

        /// <summary>
        /// Сохранить настройки!
        /// </summary>
        private void Save()
        {
            // Nothing is saved while any field is empty. The path comes only from the read-only
            // box, which the tracker fills.
            if (comboBoxClose.Text == "" ||
                comboBoxExpand.Text == "" ||
                comboBoxLenght.Text == "" ||
                textBoxPath.Text == "")
            {
                return;
            }
            short timeOut, lenght;
            double expand;
            // Parsing uses the current culture, so comma-decimal items such as "0,001" parse only
            // under a culture that uses a comma separator. A single failed parse leaves every
            // tracker field unchanged.
            if (!short.TryParse(comboBoxClose.Text, out timeOut) ||
                !double.TryParse(comboBoxExpand.Text, out expand) ||
                !short.TryParse(comboBoxLenght.Text, out lenght))
            {
                return;
            }
            Tracker.timeOut = timeOut;
            Tracker.expand = expand;
            Tracker.lenght = lenght;
            Tracker.pathToHistory = textBoxPath.Text;
            // All four fields are assigned before Tracker.Save persists them together.
            Tracker.Save();
        }

        #endregion

        #region Действия с паттерном и свечами

        private void buttonTuPattern_Click_1(object sender, EventArgs e)
        {
            GoToPattern(Convert.ToInt32(numericUpDownNumberPattern.Value));
        }

        /// <summary>
        /// Показать файл с фильтром кирингов 
        /// </summary>
        private void buttonFilterKliring_Click_1(object sender, EventArgs e)
        {
            // Opens the tracker's filter window as a modal dialog.
            Tracker.MyStrateg.kliringFilter.ShowDialog();
        }
        #endregion
        #region AutoParse

        private void StartAutoMiner()
        {
            // The Long/Short choice, thresholds and deal count are handed over before the cycle
            // starts.
            Tracker.SetSettings(comboBoxLS.Text,
                            Convert.ToDouble(comboBoxLMO.Text),
                            Convert.ToDouble(comboBoxProfit.Text),
                            Convert.ToInt32(comboBoxDeal.Text));
            // Controls are locked only when the tracker reports that the cycle started. While it
            // runs, the "| |" caption marks the button as the stop control.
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
        
        private void buttonStartAutoMiner_Click(object sender, EventArgs e)
        {
            // Whether this click stops or starts the miner follows the tracker's AutoMinerWork
            // flag, not the button caption.
            if (Tracker.AutoMinerWork)
            {
                StopAutoMiner();
            }
            else
            {
                StartAutoMiner();
            }
        }        

        private void StopAutoMiner()
        {
            // Stopping only raises the tracker's IsStoped flag and unlocks every control that
            // StartAutoMiner locked.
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

        #region Панель с Миннином

        /// <summary>
        /// Шаг пошагового майнера 
        /// </summary>
        private void buttonPlusOne_Click(object sender, EventArgs e)
        {
            // Runs one more step of the miner cycle.
            Tracker.StartNewCicleForNext();
        }

        #endregion

        #region Переключение панелей

        private void buttonAutoParse_Click_1(object sender, EventArgs e)
        {
            // panelSettings and panelAutoTracker sit at almost the same spot, so the swap is done
            // by visibility. It is allowed only when the tracker prefix is "VolumeAnalizer".
            if (Tracker.prefics == "VolumeAnalizer")
            {
                panelSettings.Visible = false;
                panelAutoTracker.Visible = true;
            }
            else System.Windows.Forms.MessageBox.Show("В данном режиме панель не доступна");
        }

        #endregion

        #region Trgerkz

        private void comboBoxLS_TextChanged(object sender, EventArgs e)
        {
            SetLongShortSet();
        }
        private void SetLongShortSet()
        {
            // Long uses positive thresholds with profits from 1 to 500. Short mirrors them with
            // negative values from -1 to -500. The items carry a leading space, so each default
            // Text must match one of them exactly to select it.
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

            // The deal count defaults to "0" only when nothing is chosen yet, so switching
            // direction keeps an existing choice.
            if (comboBoxDeal.Text == "")
                comboBoxDeal.Text = "0";
        }

        void Tracker_NewCursorPozitionEvent(int newPozition)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action<int>(Tracker_NewCursorPozitionEvent), newPozition);
                return;
            }

            // The handler is detached while the cursor is moved, so this programmatic move does
            // not call SetPattern.
            chart.CursorPositionChanged -= chart1_CursorPositionChanged;
            chart.ChartAreas[0].CursorX.Position = newPozition;
            chart.CursorPositionChanged += chart1_CursorPositionChanged;
            // If the new position is past the right edge of the zoomed window, the window scrolls
            // so that candle becomes the last visible one. With Position 100, Size 50 and
            // newPozition 160, the window moves to start at 111.
            if(chart.ChartAreas[0].AxisX.ScaleView.IsZoomed && 
                newPozition > chart.ChartAreas[0].AxisX.ScaleView.Position + chart.ChartAreas[0].AxisX.ScaleView.Size)
            {
                chart.ChartAreas[0].AxisX.ScaleView.Position = newPozition - chart.ChartAreas[0].AxisX.ScaleView.Size + 1;
                ReSize(Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position)),
                   Convert.ToInt32((chart.ChartAreas[0].AxisX.ScaleView.Position) + chart.ChartAreas[0].AxisX.ScaleView.Size));
            }
        }
        #endregion

        private void buttonReLoad_Click(object sender, EventArgs e)
        {
            // The whole form stays disabled until Tracker_BackTestIsOverEvent re-enables it.
            if (Tracker.StartNewCicleForUser())
            {
                this.Enabled = false;
            }
            
        }

        private void buttonEquity_Click(object sender, EventArgs e)
        {
            // Opens the equity view. Its pattern jump event leads back into
            // equityMaster_GoTooPatternEvent.
            Tracker.MyStrateg.equityMaster.ShowEquity();
        }
        #endregion

        /// <summary>
        /// Показать панелен с нстройками
        /// </summary>
        private void buttonSettings_Click_1(object sender, EventArgs e)
        {
            // This reverses buttonAutoParse_Click_1 and shows the settings panel again.
            panelSettings.Visible = true;
            panelAutoTracker.Visible = false;
        }

        private void buttonColor_Click_1(object sender, EventArgs e)
        {
            ColorKeeper.ShowDialog();
        }

        private void buttonSendHistory_Click_1(object sender, EventArgs e)
        {
            // The new path reaches textBoxPath through the tracker's NeadToReloadPathEvent.
            Tracker.SetPathToHistory();
        }
    }
}
