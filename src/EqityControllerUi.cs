/*
 * Shows a list of closed trades as two charts: the top area draws the running sum of per-trade
 * percent changes as a red line, and the bottom area draws each trade's own percent change as a
 * coloured column. On load the form reads `Master.AllOpenAndClose` into two arrays and the chart
 * series. Cursor, zoom and scrollbar events then rescale both secondary Y axes to the visible
 * range. Picking a point or typing a number and pressing the button calls `Master.GoTooPattern` on
 * a background thread. Closing the form clears `Master.IsOneGo`.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Threading;
using System.Globalization;

namespace Bot
{
    /// <summary>
    /// Both chart areas plot on the secondary Y axis, so all rescaling works on `AxisY2`.
    /// </summary>
    public class EqityControllerUi : Form
    {
        /// <summary>
        /// Элемент интерфейса - график
        /// </summary>
        private Chart chartEquity;
        /// <summary>
        /// Элемент интерфейса - кнопка перехода
        /// </summary>
        private Button buttonGo;
        /// <summary>
        /// Элемент интерфейса - подпись к номеру паттерна
        /// </summary>
        private Label label1;
        /// <summary>
        /// Элемент интерфейса - номер выбранного паттерна
        /// </summary>
        private TextBox textBoxNumber;
        /// <summary>
        /// Ссылка на контроллер
        /// </summary>
        private EquityController Master;
        /// <summary>
        /// Массив приращний
        /// </summary>
        private double[] profitArray;
        /// <summary>
        /// Массив изменения доходности депозита
        /// </summary>
        private double[] profitEquity;

        /// <summary>
        /// Контейнер компонентов формы
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Освобождает ресурсы формы
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // `components` is never assigned in `InitializeComponent`, so this branch is skipped
            // and only the base disposal runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Создание элементов интерфейса
        /// </summary>
        private void InitializeComponent()
        {
            ChartArea chartArea1 = new ChartArea();
            ChartArea chartArea2 = new ChartArea();
            Legend legend1 = new Legend();
            Series series1 = new Series();
            Series series2 = new Series();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EqityControllerUi));
            this.chartEquity = new Chart();
            this.buttonGo = new Button();
            this.label1 = new Label();
            this.textBoxNumber = new TextBox();
            ((ISupportInitialize)this.chartEquity).BeginInit();
            this.SuspendLayout();
            // 
            // chartEquity
            // 
            this.chartEquity.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            chartArea1.AxisX.Enabled = AxisEnabled.True;
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 73F;
            chartArea1.Position.Width = 94F;
            chartArea1.Position.X = 3F;
            chartArea1.Position.Y = 3F;
            chartArea2.AlignWithChartArea = "ChartArea1";
            chartArea2.Name = "ChartArea2";
            chartArea2.Position.Auto = false;
            chartArea2.Position.Height = 25F;
            chartArea2.Position.Width = 94F;
            chartArea2.Position.X = 3F;
            chartArea2.Position.Y = 75F;
            this.chartEquity.ChartAreas.Add(chartArea1);
            this.chartEquity.ChartAreas.Add(chartArea2);
            legend1.Enabled = false;
            legend1.Name = "Legend1";
            this.chartEquity.Legends.Add(legend1);
            this.chartEquity.Location = new Point(12, 12);
            this.chartEquity.Name = "chartEquity";
            series1.BorderWidth = 3;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Line;
            series1.Color = Color.Red;
            series1.Legend = "Legend1";
            series1.Name = "Series1";
            series1.YAxisType = AxisType.Secondary;
            series2.ChartArea = "ChartArea2";
            series2.Color = Color.Black;
            series2.Legend = "Legend1";
            series2.Name = "SeriesDay";
            series2.YAxisType = AxisType.Secondary;
            this.chartEquity.Series.Add(series1);
            this.chartEquity.Series.Add(series2);
            this.chartEquity.Size = new Size(1030, 539);
            this.chartEquity.TabIndex = 0;
            this.chartEquity.Text = "chartEqity";
            // 
            // buttonGo
            // 
            this.buttonGo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonGo.Location = new Point(784, 557);
            this.buttonGo.Name = "buttonGo";
            this.buttonGo.Size = new Size(182, 23);
            this.buttonGo.TabIndex = 1;
            this.buttonGo.Text = "Перейти";
            this.buttonGo.UseVisualStyleBackColor = true;
            this.buttonGo.Click += new EventHandler(this.buttonGo_Click);
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(541, 562);
            this.label1.Name = "label1";
            this.label1.Size = new Size(109, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Выбранный паттерн";
            // 
            // textBoxNumber
            // 
            this.textBoxNumber.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.textBoxNumber.Location = new Point(665, 557);
            this.textBoxNumber.Name = "textBoxNumber";
            this.textBoxNumber.Size = new Size(100, 20);
            this.textBoxNumber.TabIndex = 3;
            // 
            // EqityControllerUi
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1054, 582);
            this.Controls.Add(this.textBoxNumber);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonGo);
            this.Controls.Add(this.chartEquity);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "EqityControllerUi";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "График приращений";
            this.Load += new EventHandler(this.EqityControllerUi_Load);
            ((ISupportInitialize)this.chartEquity).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Положение курсора, последнее
        /// </summary>
        private int lastCursorPozition = 0;

        /// <summary>
        /// Конструктор окна графика приращений.
        /// </summary>
        public EqityControllerUi(EquityController _Master)
        {
            // запоминаем
            this.Master = _Master;
            // `Master` is stored before the controls are built, because the `Load` handler wired
            // up inside `InitializeComponent` reads it.
            this.InitializeComponent();

            // подписываемся на закрытие формы
            this.FormClosing += new FormClosingEventHandler(EqityControllerUi_FormClosing);
        }

        /// <summary>
        /// Clears the controller's `IsOneGo` flag whenever the window closes, whatever the close
        /// reason.
        /// </summary>
        void EqityControllerUi_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Master.IsOneGo = false;
        }

        private void EqityControllerUi_Load(object sender, EventArgs e)
        {
            // если список нулевой, ничего грузить не будем
            if (this.Master.AllOpenAndClose == null)
            {
                // Returning here leaves the chart empty and attaches no cursor or view handlers,
                // so `ReSize` never runs while `profitArray` is still null.
                return;
            }

            // присваиваем цвета
            this.BackColor = ColorKeeper.BackColor;
            this.chartEquity.BackColor = ColorKeeper.BackColor;
            this.chartEquity.ChartAreas[0].BackColor = ColorKeeper.BackColor;
            this.chartEquity.ChartAreas[1].BackColor = ColorKeeper.BackColor;

            // присваиваем параметры интерфейсу управления графиком
            this.chartEquity.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            this.chartEquity.ChartAreas[0].CursorX.IsUserEnabled = true;
            this.chartEquity.ChartAreas[0].CursorY.AxisType = AxisType.Secondary;
            this.chartEquity.ChartAreas[0].CursorY.IsUserEnabled = true;
            this.chartEquity.ChartAreas[0].CursorY.LineColor = Color.Blue;
            this.chartEquity.ChartAreas[0].CursorY.LineDashStyle = ChartDashStyle.Dot;
            this.chartEquity.ChartAreas[0].CursorX.LineColor = Color.Blue;
            this.chartEquity.ChartAreas[0].CursorX.LineDashStyle = ChartDashStyle.Dot;
            // These handlers are attached only after the data check, and `LoadData` fills the
            // arrays before any user interaction can fire them.
            this.chartEquity.AxisScrollBarClicked += new EventHandler<ScrollBarEventArgs>(chartEquity_AxisScrollBarClicked);
            this.chartEquity.AxisViewChanged += new EventHandler<ViewEventArgs>(chartEquity_AxisViewChanged);
            this.chartEquity.CursorPositionChanged += new EventHandler<CursorEventArgs>(chartEquity_CursorPositionChanged);
            // грузим данные
            this.LoadData();
        }
        /// <summary>
        /// Срабатывания курсора
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void chartEquity_CursorPositionChanged(object sender, CursorEventArgs e)
        {
            this.ReSize();
            // The cursor sits on a zero-based point X, while `lastCursorPozition` holds a
            // one-based number. Comparing against `lastCursorPozition - 1` skips repeated events
            // on the same point. For example, a click on X=4 stores 5 and shows "5"; a second
            // event at 4 changes nothing.
            if(!(Double.IsNaN(this.chartEquity.ChartAreas[0].CursorX.Position) || this.chartEquity.ChartAreas[0].CursorX.Position == lastCursorPozition - 1))
            {
                this.lastCursorPozition = Convert.ToInt32(this.chartEquity.ChartAreas[0].CursorX.Position) + 1;
                this.textBoxNumber.Text = this.lastCursorPozition.ToString();
            }
        }

        /// <summary>
        /// Изменены размеры области видимости
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void chartEquity_AxisViewChanged(object sender, ViewEventArgs e)
        {
            this.ReSize();
        }

        /// <summary>
        /// Двинули ползунок
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void chartEquity_AxisScrollBarClicked(object sender, ScrollBarEventArgs e)
        {
            this.ReSize();
        }
        /// <summary>
        /// Меняет размер первого плана в соответствии с видимой областью
        /// </summary>
        private void ReSize()
        {
            // теперь нам нужно определить, какие индексы видны, и перенастроить по этим индексам графики
            if (this.chartEquity.ChartAreas[0].AxisX.ScaleView.IsZoomed)
            {
                // When zoomed, the visible range runs from `ScaleView.Position` to `Position +
                // Size`, clipped to the array length. For example, position 10 and size 30 over 35
                // points gives the range 10 to 35. `Convert.ToInt32` rounds a fractional position
                // to the nearest integer rather than truncating it.
                this.ResizeFromPoza(Convert.ToInt32(this.chartEquity.ChartAreas[0].AxisX.ScaleView.Position), 
                    Math.Min(Convert.ToInt32(this.chartEquity.ChartAreas[0].AxisX.ScaleView.Position + this.chartEquity.ChartAreas[0].AxisX.ScaleView.Size), this.profitArray.Length));
            }
            else
            {
                // When not zoomed, the whole series is used, and its point count equals the array
                // length.
                this.ResizeFromPoza(0, this.chartEquity.Series[0].Points.Count);
            }
        }
        /// <summary>
        /// Перенастраиваем оси, основываясь на переданном интеравале
        /// </summary>
        /// <param name="startPozition"></param>
        /// <param name="lastPoz"></param>
        private void ResizeFromPoza(int startPozition, int lastPoz)
        {
            // если позиции совпадают, ничего не делаем
            if (startPozition == lastPoz)
            {
                // An empty range would leave the bounds at their starting extremes, so the axes
                // are left unchanged.
                return;
            }
            // Starting from the opposite extremes lets the first element in the range replace each
            // bound.
            double Min = Double.MaxValue;
            double Max = Double.MinValue;
            double MinPr = Double.MaxValue;
            double MaxPr = Double.MinValue;
            for (int i = startPozition; i < lastPoz; i++)
            {
                if (profitArray[i] > MaxPr)
                {
                    MaxPr = profitArray[i];
                }
                if (profitArray[i] < MinPr)
                {
                    MinPr = profitArray[i];
                }
                if (profitEquity[i] > Max)
                {
                    Max = profitEquity[i];
                }
                if (profitEquity[i] < Min)
                {
                    Min = profitEquity[i];
                }
            }
            // If the equity line is flat across the range, both axes keep their previous limits,
            // including the column axis, even if the columns vary.
            if (Min == Max)
            {
                return;
            }
            // Limits are rounded to three decimals.
            this.chartEquity.ChartAreas[0].AxisY2.Maximum = Math.Round(Max, 3);
            this.chartEquity.ChartAreas[0].AxisY2.Minimum = Math.Round(Min, 3);

            this.chartEquity.ChartAreas[1].AxisY2.Maximum = Math.Round(MaxPr, 3);
            this.chartEquity.ChartAreas[1].AxisY2.Minimum = Math.Round(MinPr, 3);
        }
        /// <summary>
        /// Грузим данные
        /// </summary>
        private void LoadData()
        {
            // узнаем нулевой индекс
            int index = 0;
            // The loop counts entries up to the first null element, so the array must hold a null
            // after its last entry.
            int i = 0;
            while (this.Master.AllOpenAndClose[i] != null)
            {
                index++;
                i++;
            }
            // создаем массивы под наши нужды
            this.profitArray = new double[index];
            this.profitEquity = new double[index];
            // `slef` is a plain running sum of percentages, not compounded. For example, changes
            // of +2 and -1 give equity points 2 and 1.
            double slef = 0;
            i = 0;
            while (this.Master.AllOpenAndClose[i] != null)
            {
                // This is the percent change from element 0 to element 1 of an entry. For example,
                // 100 and 102 give 2.
                double one = (this.Master.AllOpenAndClose[i][1] / this.Master.AllOpenAndClose[i][0] * 100) - 100;
                this.profitArray[i] = one;
                slef = slef + one;
                this.profitEquity[i] = slef;
                // The X value is the array index, which keeps chart positions and the indices used
                // by `ResizeFromPoza` the same.
                this.chartEquity.Series[0].Points.AddXY(i, slef);
                this.chartEquity.Series[1].Points.AddXY(i, one);
                // A change of exactly zero falls into the else branch and gets the down colour.
                if (one > 0)
                {
                    this.chartEquity.Series[1].Points[this.chartEquity.Series[1].Points.Count - 1].Color = ColorKeeper.UpCandleColor;
                }
                else
                {
                    this.chartEquity.Series[1].Points[this.chartEquity.Series[1].Points.Count - 1].Color = ColorKeeper.DownCandleColor;
                }
                i++;
            }
        }

        /// <summary>
        /// Переходим к нужному анализу по указанному номеру
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonGo_Click(object sender, EventArgs e)
        {
            int number;
            // A number typed in the box overrides the cursor choice. Text that cannot be parsed
            // keeps the last cursor value.
            if (int.TryParse(this.textBoxNumber.Text, out number))
            {
                this.lastCursorPozition = number;
            }
            // Zero means nothing has been chosen yet, since cursor-derived numbers start at 1.
            if (this.lastCursorPozition == 0)
            {
                return;
            }
            // `GoTooPattern` runs off the UI thread. As a background thread it does not keep the
            // process alive, and the ru-RU culture governs number and date formatting inside that
            // call.
            Thread tr = new Thread(this.Go);
            tr.IsBackground = true;
            tr.CurrentCulture = new CultureInfo("ru-RU", false);
            tr.Start();
        }
        private void Go()
        {
            // The number passed is one-based: the chart index plus one, or the value typed by the
            // user.
            this.Master.GoTooPattern(this.lastCursorPozition);
        }
    }
}
