/*
 * Hosts the Viewer window: one tab per watcher, a candle chart of the selected watcher's market
 * history and six pattern slots, each with a small pattern chart, a status label, a report box
 * and a button that opens the slot's settings. The form caches the Keeper's active watcher in
 * ActivBot and subscribes to its market's new-candle event and its pattern master's slot-change
 * event; both fire on worker threads and are marshalled back with Invoke. Switching tabs,
 * rebuilding the tab list and deleting a watcher all go through ChekActivBot, which moves the
 * subscriptions from the old watcher to the new one and repaints.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Bot
{
    public partial class WatcherUI : Form
    {
        /// <summary>
        /// Owns the list of watchers and which one is active; created in WatcherUI_Load.
        /// </summary>
        public WatcherKeeper Keeper;
        /// <summary>
        /// Watcher whose events this form is currently subscribed to. Change it only through
        /// ChekActivBot so the subscriptions move with it.
        /// </summary>
        private WatcherBot ActivBot;

        /// <summary>
        /// Controls of the six pattern slots; index 0 is slot 1.
        /// </summary>
        private Chart[] chartPattern;
        private TextBox[] textBoxReport;
        private Label[] labelStatus;

        public WatcherUI()
        {
            CreatePatternSlots();
            InitializeComponent();
        }

        /// <summary>
        /// Six groups side by side under the market chart. Each pattern chart has one area named
        /// "Simple", which PaintThisViewer expects, and one series that the trackers replace. They
        /// are added before InitializeComponent so that its font scaling moves them with the
        /// designer's controls.
        /// </summary>
        private void CreatePatternSlots()
        {
            chartPattern = new Chart[6];
            textBoxReport = new TextBox[6];
            labelStatus = new Label[6];

            for (int i = 0; i < 6; i++)
            {
                GroupBox groupPattern = new GroupBox();
                groupPattern.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                groupPattern.Location = new Point(3 + i * 211, 364);
                groupPattern.Size = new Size(207, 392);
                groupPattern.Text = "Паттерн " + (i + 1);

                chartPattern[i] = new Chart();
                chartPattern[i].ChartAreas.Add("Simple");
                chartPattern[i].Series.Add("Pattern");
                chartPattern[i].BackColor = SystemColors.Control;
                chartPattern[i].Location = new Point(5, 18);
                chartPattern[i].Size = new Size(197, 150);
                chartPattern[i].Click += new EventHandler(chartPattern_Click);

                labelStatus[i] = new Label();
                labelStatus[i].AutoSize = true;
                labelStatus[i].Location = new Point(5, 172);
                labelStatus[i].Text = "none";

                textBoxReport[i] = new TextBox();
                textBoxReport[i].Multiline = true;
                textBoxReport[i].ReadOnly = true;
                textBoxReport[i].ScrollBars = ScrollBars.Vertical;
                textBoxReport[i].Location = new Point(5, 192);
                textBoxReport[i].Size = new Size(197, 162);

                Button buttonPattern = new Button();
                buttonPattern.Location = new Point(5, 360);
                buttonPattern.Size = new Size(197, 23);
                buttonPattern.Tag = i + 1;
                buttonPattern.Text = "Выбор индикатора";
                buttonPattern.UseVisualStyleBackColor = true;
                buttonPattern.Click += new EventHandler(buttonPattern_Click);

                groupPattern.Controls.Add(chartPattern[i]);
                groupPattern.Controls.Add(labelStatus[i]);
                groupPattern.Controls.Add(textBoxReport[i]);
                groupPattern.Controls.Add(buttonPattern);
                Controls.Add(groupPattern);
            }
        }

        /// <summary>
        /// The tab selection handler is attached only at the end, so the tabs that
        /// Keeper_BotChange fills in during load do not start a switch.
        /// </summary>
        private void WatcherUI_Load(object sender, EventArgs e)
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Загрузка наблюдателя начата");

            FormClosing += new FormClosingEventHandler(WatcherUI_FormClosing);

            Keeper = new WatcherKeeper();
            Keeper.BotChange += new Action(Keeper_BotChange);

            Keeper_BotChange();

            tabControlBot.SelectedIndexChanged += new EventHandler(tabControlBot_SelectedIndexChanged);
        }

        private void WatcherUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            Keeper.Abort();
        }

        private void tabControlBot_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeper_BotChange clears the tabs and adds them one by one; the count check skips
            // those partial states. SetNewActivBot raises BotChange, whose tab rebuild raises this
            // event again, so it is called only when the selected tab is not the active watcher.
            if (Keeper.MyBot != null && tabControlBot.TabCount == Keeper.MyBot.Length &&
                tabControlBot.SelectedTab != null &&
                Keeper.GetActivBot()._namePrefics != tabControlBot.SelectedTab.Text)
            {
                Keeper.SetNewActivBot(tabControlBot.SelectedTab.Text);
            }
        }

        /// <summary>
        /// Subscriptions are rebuilt only when the Keeper's active watcher is another object, so
        /// repeated calls for the same watcher do not subscribe twice.
        /// </summary>
        private void ChekActivBot()
        {
            WatcherBot keeperBot = Keeper.GetActivBot();

            if (keeperBot == ActivBot) return;

            ResetEvent();
            ActivBot = keeperBot;
            SetEvent();

            RePaintChart();
            for (int i = 1; i < 7; i++)
            {
                PattMaster_PatternTrackerChange(i);
            }
        }

        private void SetEvent()
        {
            if (ActivBot == null) return;

            ActivBot.Market.newCandleReadyEvent += new Action<bool>(Market_newCandleReadyEvent);
            ActivBot.Market.PattMaster.PatternTrackerChange += new Action<int>(PattMaster_PatternTrackerChange);
        }

        private void ResetEvent()
        {
            if (ActivBot == null) return;

            ActivBot.Market.newCandleReadyEvent -= new Action<bool>(Market_newCandleReadyEvent);
            ActivBot.Market.PattMaster.PatternTrackerChange -= new Action<int>(PattMaster_PatternTrackerChange);
        }

        /// <summary>
        /// Every finished candle redraws the whole chart. Invoke failures (the form is gone) are
        /// ignored.
        /// </summary>
        private void Market_newCandleReadyEvent(bool isFirstTime)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<bool>(Market_newCandleReadyEvent), isFirstTime);
                }
                catch { }
            }
            else
            {
                RePaintChart();
            }
        }

        /// <summary>
        /// Repaints slot numberPattern (1 to 6); with no active watcher the slot is emptied.
        /// </summary>
        private void PattMaster_PatternTrackerChange(int numberPattern)
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action<int>(PattMaster_PatternTrackerChange), numberPattern);
                }
                catch { }
                return;
            }

            int i = numberPattern - 1;

            if (ActivBot == null)
            {
                labelStatus[i].Text = "none";
                textBoxReport[i].Clear();
                for (int j = 0; j < chartPattern[i].Series.Count; j++)
                {
                    chartPattern[i].Series[j].Points.Clear();
                }
                return;
            }

            ActivBot.Market.PattMaster.PaintThisViewer(textBoxReport[i], chartPattern[i], labelStatus[i], numberPattern);
        }

        /// <summary>
        /// Rebuilds the tab strip in Keeper.MyBot order, each tab titled by the watcher's
        /// _namePrefics, then refreshes ActivBot and selects its tab.
        /// </summary>
        private void Keeper_BotChange()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(Keeper_BotChange));
                return;
            }

            tabControlBot.TabPages.Clear();

            if (Keeper.MyBot != null)
            {
                for (int i = 0; i < Keeper.MyBot.Length; i++)
                {
                    tabControlBot.TabPages.Add(Keeper.MyBot[i]._namePrefics);
                }
            }

            ChekActivBot();

            if (ActivBot != null)
            {
                for (int i = 0; i < tabControlBot.TabPages.Count; i++)
                {
                    if (tabControlBot.TabPages[i].Text == ActivBot._namePrefics && tabControlBot.SelectedIndex != i)
                    {
                        tabControlBot.SelectedTab = tabControlBot.TabPages[i];
                    }
                }
            }
        }

        /// <summary>
        /// Clears the chart and reloads every candle while holding Market.lockerHistory, so the
        /// history cannot change while it is copied. A pattern painted on the chart is cleared with
        /// it and comes back on the next click on its slot.
        /// </summary>
        private void RePaintChart()
        {
            for (int i = 0; i < chartMarket.Series.Count; i++)
            {
                chartMarket.Series[i].Points.Clear();
            }

            if (ActivBot == null) return;

            lock (ActivBot.Market.lockerHistory)
            {
                Indikators[] history = ActivBot.Market.History;

                if (history == null) return;

                for (int i = 0; i < history.Length; i++)
                {
                    chartMarket.Series[0].Points.AddXY(history[i].numberInArray, history[i].CandleSimple.low, history[i].CandleSimple.high, history[i].CandleSimple.open, history[i].CandleSimple.close);
                    chartMarket.Series[0].Points[i].AxisLabel = history[i].CandleSimple.time.ToString();

                    // Coloured as RobotUI does, so that a pattern painted in black stands out.
                    if (history[i].moveSimple > 0)
                    {
                        chartMarket.Series[0].Points[i].Color = Color.Green;
                    }
                    else if (history[i].moveSimple < 0)
                    {
                        chartMarket.Series[0].Points[i].Color = Color.Red;
                    }
                }

                double min = ActivBot.Market.GetMinFromSimple(0, history.Length);
                double max = ActivBot.Market.GetMaxFromSimple(0, history.Length);

                if (min != double.MaxValue && min != 0 && max != 0)
                {
                    chartMarket.ChartAreas[0].AxisY2.Minimum = min * 0.9999;
                    chartMarket.ChartAreas[0].AxisY2.Maximum = max * 1.0001;
                }
                chartMarket.ChartAreas[0].AxisX.Maximum = history.Length + 1;
            }
        }

        /// <summary>
        /// A click on a slot's chart paints that slot's pattern on the market chart.
        /// </summary>
        private void chartPattern_Click(object sender, EventArgs e)
        {
            if (ActivBot == null) return;

            ActivBot.Market.PattMaster.PaintPatternOnThisChart(chartMarket, Array.IndexOf(chartPattern, sender) + 1);
        }

        private void buttonPattern_Click(object sender, EventArgs e)
        {
            if (ActivBot == null) return;

            ActivBot.Market.PattMaster.ShowDialog((int)((Button)sender).Tag);
        }

        private void buttonBotAdd_Click(object sender, EventArgs e)
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Меню создание наблюдателя вызов");
            Keeper.CreateNewBot();
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            if (ActivBot == null) return;

            Keeper.GetActivBot().SettingsPanelUI(Keeper);
        }

        private void buttonBotDelete_Click(object sender, EventArgs e)
        {
            if (ActivBot == null) return;

            AcceptUI acceptUI = new AcceptUI();
            acceptUI.ShowDialog();

            if (acceptUI.flag != "")
            {
                // Keeper.Delete raises BotChange, which rebuilds the tabs and moves to the next
                // watcher or to none.
                Keeper.Delete(ActivBot._namePrefics);
            }
        }

        private void buttonMarketSettings_Click(object sender, EventArgs e)
        {
            if (ActivBot == null) return;

            ActivBot.Market.ShowDialogSettings();
        }

        private void buttonSignalSettings_Click(object sender, EventArgs e)
        {
            if (ActivBot == null) return;

            ActivBot.Market.SignalGen.ShowDialog();
        }
    }
}
