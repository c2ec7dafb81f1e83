/*
 * Hosts the main trading window: one tab per robot, a candle chart for the selected robot with
 * trade markers and stop lines, bid/ask boxes, the message feed and text tables of open and closed
 * deals, plus buttons that act on the selected robot. The form caches the Keeper's active robot in
 * ActivBot and subscribes to that robot's journal and market events, which can fire on other
 * threads and are marshalled back with Invoke. A new candle or deal change ends in RePaintChart,
 * which rebuilds the chart from Market.History under its lock and then overlays deals and stops.
 * The deal tables are rebuilt on a background thread that writes to the text boxes directly.
 * Switching tabs, rebuilding the tab list and deleting a robot all go through ChekActivBot, which
 * moves the event subscriptions from the old robot to the new one.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Bot
{
    public partial class RobotUI : Form
    {
        /// <summary>
        /// Owns the list of robots and which one is active; created in RobotUI_Load, so it is null
        /// until the form has loaded.
        /// </summary>
        public BotKeeper Keeper;
        /// <summary>
        /// Robot whose events this form is currently subscribed to. Change it only through
        /// ChekActivBot so the subscriptions move with it.
        /// </summary>
        private RoBot ActivBot;

        /// <summary>
        /// Last mouse position over the chart, kept so PaintY can place the price label at the
        /// mouse's Y when the cursor event arrives.
        /// </summary>
        private MouseEventArgs lastMousePozition;
        /// <summary>
        /// Time of the last crosshair redraw, used to throttle chart1_MouseMove.
        /// </summary>
        private DateTime lastMouseMoveTime;

        /// <summary>
        /// Column titles of both deal tables. The fixed pad targets in DealLineBeginning and
        /// AddProfit (15, 38, 49, 80, 90 characters) line values up beneath these words.
        /// </summary>
        private const string DealTableHeader = "Время  Номер  Сторона   Цена   Объём   Исполнение   Стоп   Цена  Прибыль";

        public RobotUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prefixes the text with the current time and the managed thread id, so log lines from UI
        /// and worker threads can be told apart.
        /// </summary>
        private static void LogThreadMessage(string text)
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + text);
        }

        /// <summary>
        /// The handlers are wired in code here rather than in the designer. The tab selection
        /// handler is attached only at the end, so the tabs that Keeper_BotChange fills in during
        /// load do not start a bot switch.
        /// </summary>
        private void RobotUI_Load(object sender, EventArgs e)
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Загрузка робота начата");

            FormClosing += new FormClosingEventHandler(RobotUI_FormClosing);
            SizeChanged += new EventHandler(RobotUI_SizeChanged);
            LocationChanged += new EventHandler(RobotUI_LocationChanged);

            // Area 0 holds the price candles. Its Y cursor follows the secondary axis because the
            // candle series are plotted on AxisY2.
            chart1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chart1.ChartAreas[0].CursorX.IsUserEnabled = true;
            chart1.ChartAreas[0].CursorY.AxisType = AxisType.Secondary;
            chart1.ChartAreas[0].CursorY.IsUserEnabled = true;
            chart1.ChartAreas[0].CursorY.LineColor = Color.Blue;
            chart1.ChartAreas[0].CursorY.LineDashStyle = ChartDashStyle.Dot;
            chart1.ChartAreas[0].CursorX.LineColor = Color.Blue;
            chart1.ChartAreas[0].CursorX.LineDashStyle = ChartDashStyle.Dot;
            chart1.ChartAreas[1].CursorX.LineColor = Color.Blue;
            chart1.ChartAreas[1].CursorX.LineDashStyle = ChartDashStyle.Dot;
            chart1.ChartAreas[2].CursorX.LineColor = Color.Blue;
            chart1.ChartAreas[2].CursorX.LineDashStyle = ChartDashStyle.Dot;

            chart1.Click += new EventHandler(chart1_Click);
            chart1.AxisScrollBarClicked += new EventHandler<ScrollBarEventArgs>(chart1_AxisScrollBarClicked);
            chart1.AxisViewChanged += new EventHandler<ViewEventArgs>(chart1_AxisViewChanged);
            chart1.CursorPositionChanged += new EventHandler<CursorEventArgs>(chart1_CursorPositionChanged);
            chart1.MouseMove += new MouseEventHandler(chart1_MouseMove);

            // The server status event may come from a non-UI thread; ReloadStatServer marshals it.
            SmartComSingleServer.GetServer().ServerStatChangeEvent += new Action(RobotUI_ServerStatChangeEvent);
            textBoxOpenDial.MouseClick += new MouseEventHandler(textBoxOpenDial_MouseClick);
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* События загружены");

            // The Keeper must exist before ChekActivBot and Keeper_BotChange run, since both read
            // it.
            Keeper = new BotKeeper();
            Keeper.BotChange += new Action(Keeper_BotChange);
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* БотМастер запущен");

            ChekActivBot();

            // With no active robot this is treated as a first run: a welcome box and the
            // create-robot flow appear, then the active robot is read again.
            if (ActivBot == null)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Первая загрузка. Запуск меню создания робота");
                MessageBox.Show("Добро пожаловать! \n\r Во время первого запуска вам предложено создать экземпляр первого робота. \n\r Единственный обязательный параметр это его имя.");
                CreateNewBot();
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Первая загрузка. Выход из меню создания первого робота");
                ChekActivBot();
            }

            if (ActivBot != null)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Обнаружен активный бот. Прогрузка...");
                PaintStrategStat();
                PaintPozitionThreadSaveMethod();
                // Called directly to build the tab strip once, because BotChange may not have
                // fired during construction.
                Keeper_BotChange();
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Обнаружен активный бот. Прогрузка завершена.");
            }
            else
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Активный бот не обнаружен и не создан");
            }

            tabControlBot.SelectedIndexChanged += new EventHandler(tabControlBot_SelectedIndexChanged);
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Загрузка робота прошла успешно");
        }

        private void RobotUI_ServerStatChangeEvent()
        {
            ReloadStatServer();
        }

        /// <summary>
        /// When called off the UI thread it re-enters itself through Invoke. Any failure of Invoke
        /// (for example after the form is gone) is swallowed, leaving the label unchanged.
        /// </summary>
        private void ReloadStatServer()
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action(ReloadStatServer));
                }
                catch { }
            }
            else
            {
                if (SmartComSingleServer.GetServer().IsConnected)
                {
                    labelSmartComStat.Text = "Connect";
                }
                else
                {
                    labelSmartComStat.Text = "Disconnect";
                }
            }
        }

        /// <summary>
        /// Closing needs confirmation from AcceptUI. An empty flag means it was not confirmed and
        /// the close is cancelled; any other value stops all robots through Keeper.Abort and lets
        /// the form close.
        /// </summary>
        private void RobotUI_FormClosing(object sender, FormClosingEventArgs e)
        {
            AcceptUI acceptUI = new AcceptUI();
            acceptUI.ShowDialog();

            if (acceptUI.flag == "")
            {
                e.Cancel = true;
            }
            else
            {
                Keeper.Abort();
            }
        }

        private void tabControlBot_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeper_BotChange clears the tabs and adds them one by one, and selection changes can
            // fire midway. The count check skips those partial states and acts only once every
            // robot has a tab.
            if (Keeper.MyBot != null && tabControlBot.TabCount == Keeper.MyBot.Length)
            {
                // The chart is hidden during the switch. PaintPozitionOnTextBox also returns early
                // while it is hidden, so the deal tables are not filled in from a half-switched
                // state.
                chart1.Visible = false;
                // Zoom from the previous robot's chart is cleared so the new history starts
                // unzoomed.
                ClearZoom();
                // SetNewActivBot raises BotChange, whose tab rebuild raises this event again, so it
                // is called only when the selected tab is not already the active robot. The rebuild
                // raises it before its own ChekActivBot, so the subscriptions are moved here first.
                if (Keeper.GetActivBot()._namePrefics != tabControlBot.SelectedTab.Text) Keeper.SetNewActivBot(tabControlBot.SelectedTab.Text);
                ChekActivBot();
                RePaintChart();
                PaintStrategStat();
                PaintPozitionThreadSaveMethod();
                Market_LastPriseChangeEvent();
                chart1.Visible = true;
            }
        }

        /// <summary>
        /// Robots are matched by _namePrefics rather than by reference. Subscriptions are rebuilt
        /// only when the name changes, so repeated calls for the same robot do not subscribe twice.
        /// </summary>
        private void ChekActivBot()
        {
            RoBot keeperBot = Keeper.GetActivBot();

            if (keeperBot == null)
            {
                ResetEvent();
                ActivBot = null;
            }
            else if (ActivBot == null || keeperBot._namePrefics != ActivBot._namePrefics)
            {
                // Unsubscribes while ActivBot still points at the old robot. Assigning first would
                // leave the old robot's handlers attached.
                ResetEvent();
                ActivBot = keeperBot;
                SetEvent();
                PaintStrategStat();
            }
        }

        /// <summary>
        /// Four events drive the form: new feed messages, changes to open positions, a finished
        /// candle and a new last price.
        /// </summary>
        private void SetEvent()
        {
            if (ActivBot == null) return;

            ActivBot.Strateg.Journal.LentaMessage.newMessageInLentaEvent += new Action(LentaMessage_newMessageInLentaEvent);
            ActivBot.Strateg.Journal.OpenPozitionChangeEvent += new Action(Strateg_PozitionChangeEvent);
            ActivBot.Market.newCandleReadyEvent += new Action<bool>(Market_newCandleReadyEvent);
            ActivBot.Market.LastPriseChangeEvent += new Action(Market_LastPriseChangeEvent);
        }

        /// <summary>
        /// Removing a newly built delegate works because C# delegates are equal when target and
        /// method match, so each -= detaches the subscription SetEvent added.
        /// </summary>
        private void ResetEvent()
        {
            if (ActivBot == null) return;

            ActivBot.Strateg.Journal.LentaMessage.newMessageInLentaEvent -= new Action(LentaMessage_newMessageInLentaEvent);
            ActivBot.Strateg.Journal.OpenPozitionChangeEvent -= new Action(Strateg_PozitionChangeEvent);
            ActivBot.Market.newCandleReadyEvent -= new Action<bool>(Market_newCandleReadyEvent);
            ActivBot.Market.LastPriseChangeEvent -= new Action(Market_LastPriseChangeEvent);
        }

        /// <summary>
        /// Copies the robot's last bid and ask into the two read-only boxes. Off the UI thread it
        /// re-invokes itself; Invoke failures are ignored, and errors while reading the robot are
        /// shown in a message box.
        /// </summary>
        private void Market_LastPriseChangeEvent()
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action(Market_LastPriseChangeEvent));
                }
                catch { }
            }
            else
            {
                try
                {
                    textBoxBid.Text = ActivBot.Market.lastBid.ToString();
                    textBoxAsk.Text = ActivBot.Market.lastAsk.ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// The isFirstTime flag is passed through Invoke but not used; every finished candle
        /// redraws the whole chart.
        /// </summary>
        private void Market_newCandleReadyEvent(bool isFirstTime)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<bool>(Market_newCandleReadyEvent), isFirstTime);
            }
            else
            {
                RePaintChart();
            }
        }

        /// <summary>
        /// Shows up to nine of the newest feed entries, newest first. With 20 entries the loop
        /// visits indexes 19 down to 11; with 3 it visits 2, 1, 0. Errors, including ones from
        /// Invoke, are logged rather than shown.
        /// </summary>
        private void LentaMessage_newMessageInLentaEvent()
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Action(LentaMessage_newMessageInLentaEvent));
                }
                else
                {
                    // The box is emptied before the null check, so a robot with no feed ends up
                    // showing an empty box.
                    textBoxLenta.Text = "";

                    if (ActivBot.Strateg.Journal.LentaMessage.lenta == null) return;

                    string[] lenta = ActivBot.Strateg.Journal.LentaMessage.lenta;

                    for (int i = lenta.Length - 1; i > lenta.Length - 10 && i > -1; i--)
                    {
                        textBoxLenta.Text = textBoxLenta.Text + lenta[i] + "\r\n";
                    }
                }
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
            }
        }

        /// <summary>
        /// A position change affects both the chart markers and the text tables, so both are
        /// redrawn.
        /// </summary>
        private void Strateg_PozitionChangeEvent()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(Strateg_PozitionChangeEvent));
            }
            else
            {
                RePaintChart();
                PaintPozitionThreadSaveMethod();
            }
        }

        /// <summary>
        /// Rebuilds the tab strip in Keeper.MyBot order, with each tab titled by the robot's
        /// _namePrefics. It then refreshes ActivBot and selects the tab with the same name.
        /// </summary>
        private void Keeper_BotChange()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(Keeper_BotChange));
                return;
            }

            tabControlBot.TabPages.Clear();

            // With no robots the strip stays empty and ActivBot is not refreshed.
            if (Keeper.MyBot == null) return;

            for (int i = 0; i < Keeper.MyBot.Length; i++)
            {
                tabControlBot.TabPages.Add(Keeper.MyBot[i]._namePrefics);
            }

            ChekActivBot();

            if (ActivBot != null)
            {
                for (int i = 0; i < tabControlBot.TabPages.Count; i++)
                {
                    // The SelectedIndex check avoids setting the tab that is already selected, so
                    // the selection event is not raised again.
                    if (tabControlBot.TabPages[i].Text == ActivBot._namePrefics && tabControlBot.SelectedIndex != i)
                    {
                        tabControlBot.SelectedTab = tabControlBot.TabPages[i];
                    }
                }
            }
        }

        /// <summary>
        /// Clears and reloads every candle while holding Market.lockerHistory, so the history
        /// cannot change while it is being copied into the chart. Deal markers and the feed are
        /// added after the lock is released. Any exception shows a message and leaves the chart
        /// cleared and unzoomed.
        /// </summary>
        private void RePaintChart()
        {
            try
            {
                lock (ActivBot.Market.lockerHistory)
                {
                    chart1.Visible = false;
                    ClearChart();

                    // A robot without history returns here while still inside the lock and with
                    // the chart still hidden.
                    if (ActivBot.Market.History == null) return;

                    for (int i = 0; i < ActivBot.Market.History.Length; i++)
                    {
                        LoadNewSimpleCandle(ActivBot.Market.History[i]);
                    }

                    // Fixes the Y range and candle style before the X maximum is set below.
                    ResizeNewSimpleCandle();

                    // All three areas get the same X maximum, count + 1, so they stay aligned. For
                    // 200 candles the maximum is 201, and area 0 then scrolls to its right end so
                    // the newest candle is in view.
                    chart1.ChartAreas[0].AxisX.Maximum = chart1.Series[0].Points.Count + 1;
                    chart1.ChartAreas[1].AxisX.Maximum = chart1.Series[0].Points.Count + 1;
                    chart1.ChartAreas[2].AxisX.Maximum = chart1.Series[0].Points.Count + 1;
                    chart1.ChartAreas[0].AxisX.ScaleView.Scroll(chart1.ChartAreas[0].AxisX.Maximum);

                    chart1.Visible = true;
                }

                PaintPozitionOnChart();
                LentaMessage_newMessageInLentaEvent();
            }
            catch
            {
                MessageBox.Show("Перехвачено недопустимое значение для Chart");
                ClearZoom();
                ClearChart();
            }
        }

        /// <summary>
        /// Starts the table fill on a background thread, which hands it to the UI thread; both have
        /// ru-RU culture, so numbers in the tables use that culture's format, for example a decimal
        /// comma. A failure to start the thread is only logged.
        /// </summary>
        private void PaintPozitionThreadSaveMethod()
        {
            if (ActivBot == null) return;

            Thread paintThread = new Thread(new ThreadStart(PaintPozitionOnTextBox));
            paintThread.CurrentCulture = new CultureInfo("ru-RU", false);
            paintThread.IsBackground = true;

            try
            {
                paintThread.Start();
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(ex.ToString());
            }
        }

        /// <summary>
        /// Pads with spaces on the right up to width. Text that is already at least that long is
        /// returned unchanged, so a long value pushes later columns to the right instead of being
        /// cut.
        /// </summary>
        private static string PadTo(string text, int width)
        {
            while (text.Length < width)
            {
                text += " ";
            }
            return text;
        }

        /// <summary>
        /// Gives the stop column text: the caller's text when the first stop price is 0, one fixed
        /// text when there is no second stop or its price is 0, and another when a second stop is
        /// set.
        /// </summary>
        private static string StopStateText(DialOpen deal, string noStopText)
        {
            if (deal.Stop._prise == 0)
            {
                return noStopText;
            }
            if (deal.Stop2 == null || deal.Stop2._prise == 0)
            {
                return "   Да";
            }
            return "   БУ";
        }

        /// <summary>
        /// Each line starts with "\r\n", so lines stack under the header and the click handler can
        /// find a line start at its '\n'. The deal number is wrapped in '#' so
        /// textBoxOpenDial_MouseClick can split it out.
        /// </summary>
        private static string DealLineBeginning(DialOpen deal, string sideText)
        {
            string line = "\r\n " + deal.Open.Time.ToShortTimeString();
            // The time column is padded to 15 minus the length of the stop price text, so a longer
            // stop price shifts the '#' column left.
            line = PadTo(line, 15 - deal.Stop._priseStop.ToString().Length);
            line = line + "#" + deal.number + "#";
            line += sideText;
            // Right-aligns the open price to end at column 38. For "1234.5" (6 characters) the
            // line is padded to 32, and the price then fills positions 33 to 38.
            line = PadTo(line, 38 - deal.Open._prise.ToString().Length);
            line += deal.Open._prise.ToString();
            line = PadTo(line, 49 - deal.Open._paperValue.ToString().Length);
            line += deal.Open._paperValue.ToString();
            line += "    ";
            line += deal.GetResultInString();
            return line;
        }

        /// <summary>
        /// Rounds to two decimals and right-aligns the profit to end at column 90. A profit of 12.5
        /// is padded to 86 and then appended.
        /// </summary>
        private static string AddProfit(string line, double profit)
        {
            profit = Math.Round(profit, 2);
            line = PadTo(line, 90 - profit.ToString().Length);
            return line + Math.Round(profit, 2);
        }

        /// <summary>
        /// Called on the worker thread started by PaintPozitionThreadSaveMethod, it re-invokes itself
        /// on the UI thread; Invoke failures are ignored. There it holds the journal's lockerDeal so
        /// the deal arrays stay steady, and rewrites both deal tables from scratch.
        /// </summary>
        private void PaintPozitionOnTextBox()
        {
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action(PaintPozitionOnTextBox));
                }
                catch { }
                return;
            }
            lock (ActivBot.Strateg.Journal.lockerDeal)
            {
                try
                {
                    DialOpen[] openDeals = ActivBot.Strateg.Journal.AllOpenDial;
                    DialOpen[] closeDeals = ActivBot.Strateg.Journal.AllCloseDial;

                    // Returns while a repaint or tab switch has the chart hidden. The tables then
                    // keep their old text until the next call.
                    if (!chart1.Visible) return;

                    textBoxOpenDial.Text = "";

                    if (openDeals != null)
                    {
                        textBoxOpenDial.Text += DealTableHeader;

                        for (int i = 0; openDeals != null && i < openDeals.Length; i++)
                        {
                            DialOpen deal = openDeals[i];

                            // In the open table only _WTF 1 is labelled as the first side; every
                            // other value gets the second side's text.
                            string line = DealLineBeginning(deal, deal.Open._WTF == 1 ? "       Лонг" : "       Шорт");
                            line += StopStateText(deal, "   Нет");
                            line = PadTo(line, 80 - deal.Stop._priseStop.ToString().Length);
                            line += deal.Stop._priseStop.ToString();

                            // Profit is shown only once a bid has arrived. For _WTF 2 it is open
                            // minus last bid; otherwise it is last ask minus open. For example,
                            // open 100 and ask 101.5 gives 1.5.
                            if (ActivBot.Market.lastBid != 0)
                            {
                                double profit;
                                if (deal.Open._WTF == 2)
                                {
                                    profit = deal.Open._prise - ActivBot.Market.lastBid;
                                }
                                else
                                {
                                    profit = ActivBot.Market.lastAsk - deal.Open._prise;
                                }
                                line = AddProfit(line, profit);
                            }

                            textBoxOpenDial.Text += line;
                        }
                    }
                    else
                    {
                        textBoxOpenDial.Text = "";
                    }

                    if (closeDeals != null)
                    {
                        textBoxCloseDial.Text = DealTableHeader;

                        // Shows up to nine of the newest closed deals, newest first, following the
                        // same index rule as the feed.
                        for (int i = closeDeals.Length - 1; i > -1 && i > closeDeals.Length - 10; i--)
                        {
                            DialOpen deal = closeDeals[i];

                            // In the closed table, _WTF 1, 7 and 8 count as the first side. The
                            // same three values pick blue markers in PaintPozitionPoint.
                            bool isLong = deal.Open._WTF == 1 || deal.Open._WTF == 8 || deal.Open._WTF == 7;

                            string line = DealLineBeginning(deal, isLong ? "     Лонг" : "     Шорт");
                            line += StopStateText(deal, "    Нет");
                            line = PadTo(line, 80 - deal.Stop._priseStop.ToString().Length);
                            line += deal.Stop._priseStop.ToString();

                            // Closed profit uses the recorded close price, not the market. It is
                            // still shown only when a last bid exists. For _WTF 2 the sign is open
                            // minus close; otherwise close minus open.
                            if (ActivBot.Market.lastBid != 0)
                            {
                                double profit;
                                if (deal.Open._WTF == 2)
                                {
                                    profit = deal.Open._prise - deal.Close._prise;
                                }
                                else
                                {
                                    profit = deal.Close._prise - deal.Open._prise;
                                }
                                line = AddProfit(line, profit);
                            }

                            textBoxCloseDial.Text += line;
                        }
                    }
                    else
                    {
                        textBoxCloseDial.Text = "";
                    }
                }
                catch (Exception ex)
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Draws stop lines and execution markers on top of the candles RePaintChart has just
        /// loaded. For open deals, a stop is drawn only if its transaction id is non-zero and its
        /// _WTF is 4 (red line) or 5 (green line). The entry marker is drawn only when result is 2.
        /// </summary>
        private void PaintPozitionOnChart()
        {
            if (ActivBot == null || ActivBot.Strateg == null || ActivBot.Strateg.Journal == null) return;

            DialOpen[] openDeals = ActivBot.Strateg.Journal.AllOpenDial;

            if (openDeals != null)
            {
                for (int i = 0; i < openDeals.Length; i++)
                {
                    if (openDeals[i].Stop._IdTransaction != 0)
                    {
                        if (openDeals[i].Stop._WTF == 4)
                        {
                            PaintNewStop(true, openDeals[i].Stop);
                        }
                        else if (openDeals[i].Stop._WTF == 5)
                        {
                            PaintNewStop(false, openDeals[i].Stop);
                        }
                    }

                    if (openDeals[i].result == 2)
                    {
                        PaintPozitionPoint(openDeals[i].Open);
                    }
                }
            }

            DialOpen[] closeDeals = ActivBot.Strateg.Journal.AllCloseDial;

            if (closeDeals != null)
            {
                for (int i = 0; i < closeDeals.Length; i++)
                {
                    // Every closed deal gets its entry marker. Its exit marker comes from the Stop
                    // transaction when result is 5, and from Close otherwise.
                    PaintPozitionPoint(closeDeals[i].Open);

                    if (closeDeals[i].result == 5)
                    {
                        PaintPozitionPoint(closeDeals[i].Stop);
                    }
                    else
                    {
                        PaintPozitionPoint(closeDeals[i].Close);
                    }
                }
            }
        }

        /// <summary>
        /// Fits the price axis to candles start to end and picks candle style and label spacing
        /// from the visible width. Empty, reversed or negative ranges leave the chart untouched.
        /// </summary>
        private void ReSize(int start, int end)
        {
            if (ActivBot == null || ActivBot.Market == null) return;
            if (ActivBot.Market.History == null) return;
            if (start == end) return;
            if (start < 0 || end < 0) return;
            if (start > end) return;

            double min = ActivBot.Market.GetMinFromSimple(start, end);
            double max = ActivBot.Market.GetMaxFromSimple(start, end);

            // The Y range changes only when both extremes are real values rather than 0 or
            // double.MaxValue. A 0.01% margin is added on each side, so min 100 and max 200 become
            // 99.99 and 200.02.
            if (min != double.MaxValue && min != 0 && max != 0 && max != double.MaxValue)
            {
                chart1.ChartAreas[0].AxisY2.Minimum = min * 0.9999;
                chart1.ChartAreas[0].AxisY2.Maximum = max * 1.0001;
            }

            AxisScaleView view = chart1.ChartAreas[0].AxisX.ScaleView;

            // Under 200 visible candles, bodies are drawn as candlesticks with thicker borders:
            // width 5 under 20 candles, 3 under 50, otherwise 2. At 200 or more, thin stock bars
            // are used.
            if (view.Size < 200)
            {
                chart1.Series[0].ChartType = SeriesChartType.Candlestick;
                chart1.Series[1].ChartType = SeriesChartType.Candlestick;

                int borderWidth = 2;
                if (view.Size < 20)
                {
                    borderWidth = 5;
                }
                else if (view.Size < 50)
                {
                    borderWidth = 3;
                }

                chart1.Series[0].BorderWidth = borderWidth;
                chart1.Series[1].BorderWidth = borderWidth;
            }
            else
            {
                chart1.Series[0].ChartType = SeriesChartType.Stock;
                chart1.Series[1].ChartType = SeriesChartType.Stock;
                chart1.Series[0].BorderWidth = 1;
                chart1.Series[1].BorderWidth = 1;
            }

            // Aims for about 20 X labels. A view 100 wide gets interval 5. Integer division
            // applies in the unzoomed branch, so 60 points gives interval 3.
            if (view.Size > 10)
            {
                chart1.ChartAreas[0].AxisX.Interval = Convert.ToInt32(view.Size / 20);
            }
            else if (!view.IsZoomed && chart1.Series[0].Points.Count > 10)
            {
                chart1.ChartAreas[0].AxisX.Interval = chart1.Series[0].Points.Count / 20;
            }
        }

        /// <summary>
        /// Shows the robot's mode, data source and name. regime 0 is shown in red and regimes 1 to
        /// 4 in green with their own texts. Values outside the mapped ones leave the previous text
        /// in place.
        /// </summary>
        private void PaintStrategStat()
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Прорисовка статуса активного бота");

            if (ActivBot == null)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Прорисовка статуса активного бота прекращена. Бот = Null");
                return;
            }

            if (ActivBot.Strateg.regime == 0)
            {
                labelStrategStat.Text = "Отключен";
                labelStrategStat.ForeColor = Color.Red;
            }
            else if (ActivBot.Strateg.regime == 1)
            {
                labelStrategStat.ForeColor = Color.Green;
                labelStrategStat.Text = "Торговля";
            }
            else if (ActivBot.Strateg.regime == 2)
            {
                labelStrategStat.ForeColor = Color.Green;
                labelStrategStat.Text = "Документирование";
            }
            else if (ActivBot.Strateg.regime == 3)
            {
                labelStrategStat.ForeColor = Color.Green;
                labelStrategStat.Text = "Торговля и журналирование";
            }
            else if (ActivBot.Strateg.regime == 4)
            {
                labelStrategStat.ForeColor = Color.Green;
                labelStrategStat.Text = "Эмуляция торгов";
            }

            if (ActivBot.Market._whereGetData == 1)
            {
                labelPlatform.Text = "DrasatroUpdater";
            }
            else if (ActivBot.Market._whereGetData == 2)
            {
                labelPlatform.Text = "SmatrCom";
            }
            else if (ActivBot.Market._whereGetData == 3)
            {
                labelPlatform.Text = "Quik";
            }

            labelBotName.Text = ActivBot._namePrefics;
            labelBotName.Visible = true;

            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Прорисовка статуса активного бота завершена");
        }

        /// <summary>
        /// Empties every series, including stop lines added at runtime, so PaintNewStop can reuse
        /// them. The price label is hidden because its value belongs to the old data.
        /// </summary>
        private void ClearChart()
        {
            for (int i = 0; i < chart1.Series.Count; i++)
            {
                chart1.Series[i].Points.Clear();
            }
            labelYValue.Visible = false;
        }

        /// <summary>
        /// ZoomReset undoes one level of stacked zoom per call, so it loops until no zoom remains.
        /// </summary>
        private void ClearZoom()
        {
            while (chart1.ChartAreas[0].AxisX.ScaleView.IsZoomed)
            {
                chart1.ChartAreas[0].AxisX.ScaleView.ZoomReset();
            }
        }

        /// <summary>
        /// Reuses the first empty series from index 4 upward; indexes 0 to 3 are the candle, second
        /// candle, signal and deal series from the designer. A new series named after the
        /// transaction id is added only when none is free.
        /// </summary>
        private void PaintNewStop(bool IsLong, Transaction TransStop)
        {
            int freeSeriesIndex = -1;

            for (int i = 4; i < chart1.Series.Count; i++)
            {
                if (chart1.Series[i].Points.Count == 0)
                {
                    freeSeriesIndex = i;
                    break;
                }
            }

            Series stopSeries;

            if (freeSeriesIndex == -1)
            {
                chart1.Series.Add(TransStop._IdTransaction.ToString());
                stopSeries = chart1.Series[chart1.Series.Count - 1];
            }
            else
            {
                stopSeries = chart1.Series[freeSeriesIndex];
            }

            stopSeries.ChartType = SeriesChartType.Line;
            stopSeries.YAxisType = AxisType.Secondary;
            stopSeries.Color = IsLong ? Color.Red : Color.Green;
            // The line runs from x 0 to 1000 past the last candle, so it crosses the whole chart
            // at the stop price.
            stopSeries.Points.AddXY(0d, TransStop._priseStop);
            stopSeries.Points.AddXY((double)(chart1.Series[0].Points.Count + 1000), TransStop._priseStop);
        }

        /// <summary>
        /// Finds the candle whose stored AxisLabel parses back to exactly the transaction time; if
        /// several match, the last one wins. Index 0 is handled like no match, so nothing is drawn.
        /// The marker goes half a step right of that candle index, in blue or dark red by _WTF;
        /// other _WTF values draw nothing.
        /// </summary>
        private void PaintPozitionPoint(Transaction TransExe)
        {
            int candleIndex = 0;

            for (int i = 0; i < chart1.Series[0].Points.Count; i++)
            {
                if (TransExe.Time == Convert.ToDateTime(chart1.Series[0].Points[i].AxisLabel))
                {
                    candleIndex = i;
                }
            }

            if (candleIndex == 0) return;

            Series dealSeries = chart1.Series[3];

            if (TransExe._WTF == 1 || TransExe._WTF == 8 || TransExe._WTF == 7)
            {
                dealSeries.Points.AddXY(candleIndex + 0.5, TransExe._prise);
                dealSeries.Points[dealSeries.Points.Count - 1].Color = Color.Blue;
            }
            else if (TransExe._WTF == 2 || TransExe._WTF == 10 || TransExe._WTF == 9)
            {
                dealSeries.Points.AddXY(candleIndex + 0.5, TransExe._prise);
                dealSeries.Points[dealSeries.Points.Count - 1].Color = Color.DarkRed;
            }
        }

        /// <summary>
        /// Adds one candle with its four Y values (the designer sets YValuesPerPoint to 4). The
        /// candle time is stored as the label text, which PaintPozitionPoint later converts back to
        /// a DateTime. A positive moveSimple colours the candle green, a negative one red, and zero
        /// keeps the series colour.
        /// </summary>
        private void LoadNewSimpleCandle(Indikators newCandle)
        {
            DataPointCollection points = chart1.Series[0].Points;

            points.AddXY(newCandle.numberInArray, newCandle.CandleSimple.low, newCandle.CandleSimple.high, newCandle.CandleSimple.open, newCandle.CandleSimple.close);
            points[points.Count - 1].AxisLabel = newCandle.CandleSimple.time.ToString();

            if (newCandle.moveSimple > 0)
            {
                points[points.Count - 1].Color = Color.Green;
            }
            else if (newCandle.moveSimple < 0)
            {
                points[points.Count - 1].Color = Color.Red;
            }
        }

        private void ResizeNewSimpleCandle()
        {
            AxisScaleView view = chart1.ChartAreas[0].AxisX.ScaleView;

            // When exactly 200 candles are loaded and there is no zoom, a 200-wide view is opened
            // at position 0.
            if (!view.IsZoomed && ActivBot.Market.History.Length == 200)
            {
                view.Size = 200;
                view.Position = 0;
            }

            if (!view.IsZoomed)
            {
                // Unzoomed, the Y range is fitted to all candles; zoomed, it runs from the view's
                // left edge to the last candle.
                ReSize(0, chart1.Series[0].Points.Count);
            }
            else
            {
                ReSize(Convert.ToInt32(view.Position), chart1.Series[0].Points.Count);
            }
        }

        /// <summary>
        /// Draws a red crosshair straight onto the chart surface. Refresh first erases the previous
        /// lines, and any later repaint removes these too. Nothing is drawn when more than 300
        /// candles are in view.
        /// </summary>
        private void chart1_MouseMove(object sender, MouseEventArgs e)
        {
            lastMousePozition = e;

            AxisScaleView view = chart1.ChartAreas[0].AxisX.ScaleView;

            if (!view.IsZoomed && view.ViewMaximum > 300) return;
            if (view.Size > 300) return;

            // Throttles redraws by the Milliseconds part of the time since the last draw, so
            // redraws happen only when that part exceeds 5.
            if ((DateTime.Now - lastMouseMoveTime).Milliseconds > 5)
            {
                chart1.Refresh();

                using (Pen pen = new Pen(Color.Red))
                using (Graphics graphics = chart1.CreateGraphics())
                {
                    graphics.DrawLine(pen, e.X, 0, e.X, Size.Height);
                    graphics.DrawLine(pen, 0, e.Y, Size.Width, e.Y);
                }

                lastMouseMoveTime = DateTime.Now;
                RePaintCandleLabel();
                PaintY(0, false);
            }
        }

        /// <summary>
        /// Keeps the candle labels attached to their chart areas after a resize. The price label is
        /// hidden because its position no longer matches.
        /// </summary>
        private void RobotUI_SizeChanged(object sender, EventArgs e)
        {
            if (labelHACandleData.Visible)
            {
                RePaintCandleLabel();
            }

            if (labelYValue.Visible)
            {
                labelYValue.Visible = false;
            }
        }

        /// <summary>
        /// Places the two candle labels at the chart's left edge, at the top of areas 0 and 1. Area
        /// Y positions are percentages of the chart height, so with the chart at Y 3 and height
        /// 616, area 1 (Y 50) gives 3 + 308 = 311. Convert.ToInt16 fails above 32767; that error
        /// and any other is logged.
        /// </summary>
        private void RePaintCandleLabel()
        {
            try
            {
                int x = Convert.ToInt16(chart1.Bounds.Location.X);

                int y = Convert.ToInt16(chart1.Bounds.Location.Y + chart1.Bounds.Height * (chart1.ChartAreas[0].Position.Y / 100f));
                labelSimpleCandleData.Location = new Point(x, y);
                labelSimpleCandleData.Refresh();

                y = Convert.ToInt16(chart1.Bounds.Location.Y + chart1.Bounds.Height * (chart1.ChartAreas[1].Position.Y / 100f));
                labelHACandleData.Location = new Point(x, y);
                labelHACandleData.Refresh();
            }
            catch (Exception ex)
            {
                LogThreadMessage(" Ошибка в прорисовке прозрачных Лэйблов");
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
            }
        }

        /// <summary>
        /// With IsPozitionSelect true, shows the price at the mouse's last Y near the right edge of
        /// area 0. With the designer sizes (chart X 3, width 820, area width 100) x = 823 × 1 ×
        /// 0.97 = 798. With false it only repaints the label.
        /// </summary>
        private void PaintY(double prise, bool IsPozitionSelect)
        {
            if (IsPozitionSelect)
            {
                int x = Convert.ToInt32((chart1.Location.X + chart1.ChartAreas[0].Position.X + chart1.Width) * (chart1.ChartAreas[0].Position.Width / 100f) * 0.97);

                labelYValue.Text = prise.ToString();
                labelYValue.Location = new Point(x, lastMousePozition.Y);
                labelYValue.Refresh();

                if (!labelYValue.Visible)
                {
                    labelYValue.Visible = true;
                }
            }
            else
            {
                labelYValue.Refresh();
            }
        }

        private void RobotUI_LocationChanged(object sender, EventArgs e)
        {
            labelYValue.Visible = false;
        }

        /// <summary>
        /// Fits the Y range to what is visible. Unzoomed this is 0 to ViewMaximum; zoomed it is
        /// Position to Position + Size, so Position 150.4 and Size 50 give 150 to 200 after
        /// rounding.
        /// </summary>
        private void ReSizeToView()
        {
            AxisScaleView view = chart1.ChartAreas[0].AxisX.ScaleView;

            if (!view.IsZoomed)
            {
                ReSize(0, Convert.ToInt32(view.ViewMaximum));
            }
            else
            {
                ReSize(Convert.ToInt32(view.Position), Convert.ToInt32(view.Position + view.Size));
            }
        }

        private void chart1_Click(object sender, EventArgs e)
        {
            ReSizeToView();
        }

        /// <summary>
        /// Uses the view's position and size even when unzoomed, unlike ReSizeToView.
        /// </summary>
        private void chart1_AxisScrollBarClicked(object sender, ScrollBarEventArgs e)
        {
            AxisScaleView view = chart1.ChartAreas[0].AxisX.ScaleView;
            ReSize(Convert.ToInt32(view.Position), Convert.ToInt32(view.Position + view.Size));
        }

        private void chart1_AxisViewChanged(object sender, ViewEventArgs e)
        {
            ReSizeToView();
        }

        /// <summary>
        /// Fills the candle label from Market.History at the rounded cursor X, after clearing the
        /// point labels of the first History.Length chart points. Any exception, such as a cursor
        /// index outside History, is swallowed, and the labels keep their old text.
        /// </summary>
        private void chart1_CursorPositionChanged(object sender, CursorEventArgs e)
        {
            if (ActivBot == null || ActivBot.Market == null) return;
            if (ActivBot.Market.History == null) return;
            if (double.IsNaN(chart1.ChartAreas[0].CursorX.Position)) return;

            try
            {
                for (int i = 0; i < ActivBot.Market.History.Length; i++)
                {
                    chart1.Series[0].Points[i].Label = null;
                }

                Candle candle = ActivBot.Market.History[Convert.ToInt32(chart1.ChartAreas[0].CursorX.Position)].CandleSimple;

                string text = candle.time.ToShortDateString() + "\r\n";
                text = text + candle.time.ToShortTimeString() + "\r\n";
                text = text + "Open " + candle.open.ToString() + "\r\n";
                text = text + "High " + candle.high.ToString() + "\r\n";
                text = text + "Low " + candle.low.ToString() + "\r\n";
                text = text + "Close " + candle.close.ToString() + "\r\n";

                labelSimpleCandleData.Text = text;

                if (!labelSimpleCandleData.Visible)
                {
                    labelSimpleCandleData.Visible = true;
                }

                PaintY(chart1.ChartAreas[0].CursorY.Position, true);
                RePaintCandleLabel();
            }
            catch { }
        }

        /// <summary>
        /// Turns a click in the open-deal table into a deal number. It scans forward from just
        /// before the caret to the next '\n' or the end of the text. It then scans back to a '\n'
        /// at least 5 characters before that end, which marks the line start.
        /// </summary>
        private void textBoxOpenDial_MouseClick(object sender, MouseEventArgs e)
        {
            if (textBoxOpenDial.Text == "") return;

            int lineStart = 0;
            int lineEnd = 0;

            for (int i = textBoxOpenDial.SelectionStart - 1; i > 0 && i < textBoxOpenDial.TextLength; i++)
            {
                if (textBoxOpenDial.Text[i] == '\n')
                {
                    lineEnd = i;
                    break;
                }
                if (i + 1 == textBoxOpenDial.TextLength)
                {
                    lineEnd = i + 1;
                    break;
                }
            }

            for (int i = textBoxOpenDial.SelectionStart - 1; i > 0 && i < textBoxOpenDial.TextLength; i--)
            {
                if (textBoxOpenDial.Text[i] == '\n' && lineEnd - i >= 5)
                {
                    lineStart = i + 1;
                    break;
                }
            }

            // A line starting before index 2 is not taken, so the header line, which begins at 0,
            // is never selected.
            if (lineStart < 2) return;

            textBoxOpenDial.Select(lineStart, lineEnd - lineStart);

            if (textBoxOpenDial.SelectedText == "") return;
            // Only a line with exactly two '#' is used, as DealLineBeginning writes them. For
            // "\r\n 10:15 #42# ..." the middle part "42" goes into the deal number box.
            if (textBoxOpenDial.SelectedText.Split('#').Length != 3) return;

            try
            {
                int number = Convert.ToInt32(textBoxOpenDial.SelectedText.Split('#')[1]);
                textBoxNumberDeal.Text = number.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void buttonBotAdd_Click(object sender, EventArgs e)
        {
            LogThreadMessage(" Меню создание робота вызов");
            CreateNewBot();
        }

        /// <summary>
        /// Creation itself is done by the Keeper. The form's tabs update when the Keeper raises
        /// BotChange.
        /// </summary>
        private void CreateNewBot()
        {
            Keeper.CreateNewBot();
        }

        private void buttonBotDelete_Click(object sender, EventArgs e)
        {
            LogThreadMessage(" Удаление Активного бота Вызов");

            // With no active robot there is nothing to delete; the name and status labels are just
            // emptied.
            if (ActivBot == null)
            {
                labelBotName.Text = "";
                labelStrategStat.Text = "";
                labelStrategStat.Text = "";
                return;
            }

            AcceptUI acceptUI = new AcceptUI();
            acceptUI.ShowDialog();

            if (acceptUI.flag != "")
            {
                // Deletes by name, then reads the active robot again. If no robot is left, the
                // chart, feed and labels are cleared.
                Keeper.Delete(ActivBot._namePrefics);
                ChekActivBot();

                if (ActivBot == null)
                {
                    ClearChart();
                    textBoxLenta.Text = "";
                    labelBotName.Text = "";
                    labelStrategStat.Text = "";
                    labelPlatform.Text = "";
                }
            }
        }

        private void buttonJornal_Click(object sender, EventArgs e)
        {
            LogThreadMessage(" Журнал Активного бота Вызов");

            if (ActivBot != null)
            {
                ActivBot.Strateg.JornalShow();
            }
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            LogThreadMessage(" Отключение Активного бота Вызов");

            if (ActivBot == null) return;

            // Turning off sets regime 0 and stops market data work, then saves the strategy so the
            // disabled state is kept. A robot already at regime 0 is left alone.
            if (ActivBot.Strateg.regime != 0)
            {
                ActivBot.Strateg.regime = 0;
                ActivBot.Market.IsWork = false;
                ActivBot.Strateg.Save();
                PaintStrategStat();
            }
        }

        private void buttonSetAll_Click(object sender, EventArgs e)
        {
            LogThreadMessage(" Меню общих настроек. Вызов");

            GeneralSetUI generalSetUI = new GeneralSetUI();
            generalSetUI.ShowDialog();
        }

        private void buttonSettings_Click(object sender, EventArgs e)
        {
            LogThreadMessage(" Редактирование Активного бота Вызов");

            if (ActivBot != null)
            {
                // Opens the robot's settings with the Keeper. After it returns, the status and
                // chart are redrawn, since mode, data source or history may have changed.
                ActivBot.SettingsPanelUI(Keeper);
                PaintStrategStat();
                RePaintChart();
            }
        }

        private void buttonAbortAll_Click(object sender, EventArgs e)
        {
            LogThreadMessage(" Удаление всех ботов Вызов");

            if (Keeper.MyBot == null || Keeper.MyBot.Length == 0) return;

            AcceptUI acceptUI = new AcceptUI();
            acceptUI.ShowDialog();

            // After one confirmation, every robot is switched to regime 0, its market work is
            // stopped and its strategy is saved. Only the active robot's status and chart are
            // redrawn.
            if (acceptUI.flag != "")
            {
                for (int i = 0; i < Keeper.MyBot.Length; i++)
                {
                    Keeper.MyBot[i].Strateg.regime = 0;
                    Keeper.MyBot[i].Market.IsWork = false;
                    Keeper.MyBot[i].Strateg.Save();
                }

                PaintStrategStat();
                RePaintChart();
            }
        }

        private void buttonBuyFast_Click(object sender, EventArgs e)
        {
            LogThreadMessage(" Быстрая покупка Вызов");

            if (ActivBot != null && ActivBot.Strateg != null)
            {
                // The order is placed on a background thread with ru-RU culture, so the window
                // stays responsive while FastBuy runs.
                Thread buyThread = new Thread(new ThreadStart(ActivBot.Strateg.FastBuy));
                buyThread.CurrentCulture = new CultureInfo("ru-RU", false);
                buyThread.IsBackground = true;
                buyThread.Start();
            }
        }

        private void buttonSallFast_Click(object sender, EventArgs e)
        {
            LogThreadMessage(" Быстрая продажа Вызов");

            if (ActivBot != null && ActivBot.Strateg != null)
            {
                Thread sellThread = new Thread(new ThreadStart(ActivBot.Strateg.FastSell));
                sellThread.CurrentCulture = new CultureInfo("ru-RU", false);
                sellThread.IsBackground = true;
                sellThread.Start();
            }
        }

        private void buttonErase_Click(object sender, EventArgs e)
        {
            LogThreadMessage(" Стереть сделку Вызов");

            // Acts only when the number in the box belongs to an open deal. After marking that
            // deal, the deal tables are rebuilt.
            int number;
            if (ActivBot != null && textBoxNumberDeal.Text != "" && int.TryParse(textBoxNumberDeal.Text, out number) && ActivBot.Strateg.Journal.IsOpenDeal(number))
            {
                ActivBot.Strateg.Journal.SetEraseDial(number);
                PaintPozitionThreadSaveMethod();
            }
        }

        /// <summary>
        /// Closing runs KillDeal on a background thread with ru-RU culture.
        /// </summary>
        private void buttonClosePoz_Click(object sender, EventArgs e)
        {
            Thread killThread = new Thread(new ThreadStart(KillDeal));
            killThread.CurrentCulture = new CultureInfo("ru-RU", false);
            killThread.IsBackground = true;
            killThread.Start();
        }

        /// <summary>
        /// Runs on the worker thread and reads the deal number box from there. TryParse drops
        /// non-numeric input, and only a number found among open deals is sent to the strategy.
        /// </summary>
        private void KillDeal()
        {
            LogThreadMessage(" Закрыть сделку Вызов");

            int number;
            if (ActivBot != null && textBoxNumberDeal.Text != "" && int.TryParse(textBoxNumberDeal.Text, out number) && ActivBot.Strateg.Journal.IsOpenDeal(number))
            {
                ActivBot.Strateg.KillDeal(number);
            }
        }

        private void buttonStopCreate_Click(object sender, EventArgs e)
        {
            LogThreadMessage(" Выставление Стопа Вызов");

            // Opens the stop dialog for the chosen open deal, passing the strategy, the deal
            // number and the last bid.
            int number;
            if (ActivBot != null && textBoxNumberDeal.Text != "" && int.TryParse(textBoxNumberDeal.Text, out number) && ActivBot.Strateg.Journal.IsOpenDeal(number))
            {
                StopUI stopUI = new StopUI(ActivBot.Strateg, number, ActivBot.Market.lastBid);
                stopUI.ShowDialog();
            }
        }

        private void buttonSysLogDialog_Click(object sender, EventArgs e)
        {
            LogThreadMessage(" Системный Лог Вызов");
            SysLog.ShowDialog();
        }

        private void buttonAutoTester_Click(object sender, EventArgs e)
        {
            // Opened without blocking and given this form, so this window stays usable while the
            // tester is open.
            AutoTesterGeneralUI autoTesterUI = new AutoTesterGeneralUI(this);
            autoTesterUI.Show();
        }
    }
}
