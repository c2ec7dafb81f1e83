/*
 * Generated history files feed MarketModel through its file source, and the tests wait with Pump
 * for History, charts or reports. Settings dialogs are opened modally. A UI timer set up in the
 * constructor hands each new modal form to the next Action queued in steps, so a test queues its
 * steps before opening a dialog. The steps reach private controls by field name through Get and
 * Click. Saved settings are checked by building a new object with the same name, which reads the
 * files back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace Bot.Tests
{
    /// <summary>
    /// The Viewer: a watcher's MarketModel fed from a history file through to a pattern slot, the
    /// file feed, the market and signal settings dialogs, and WatcherUI creating and deleting a watcher.
    /// </summary>
    public class ViewerTests : WorkFolder
    {
        /// <summary>
        /// One step per modal form, taken in the order the forms appear.
        /// </summary>
        private readonly Queue<Action<Form>> steps = new Queue<Action<Form>>();
        /// <summary>
        /// A WinForms timer ticks on the test thread, and only while that thread pumps messages, as
        /// Pump and ShowDialog do.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Counts the message boxes closed by the timer, for example the one a bad number brings
        /// up.
        /// </summary>
        private int messageBoxes;

        public ViewerTests()
        {
            // Modal dialogs block the test thread: a timer closes message boxes and hands any other
            // new modal form to the next queued step (posted, so that its own dialogs are served too).
            Form served = null;
            timer.Tick += delegate
            {
                // The form opened last is taken as the top one.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
                // served keeps a form from being handed a second step while its first step is
                // still running.
                if (top == null || top == served) return;
                if (top.GetType().Name == "MessageBoxForm") { messageBoxes++; top.Close(); return; }
                if (!top.Modal) return;
                served = top;
                // When no step is queued, the dialog is closed, so an unexpected dialog cannot
                // block the test.
                Action<Form> step = steps.Count > 0 ? steps.Dequeue() : f => f.Close();
                // Posted rather than run inside the tick, so the step runs from the dialog's own
                // message loop and later ticks can serve dialogs that the step opens.
                top.BeginInvoke(new Action(() => step(top)));
            };
            timer.Start();
        }

        public override void Dispose()
        {
            timer.Dispose();
            base.Dispose();
        }

        private static T Get<T>(object o, string name)
        {
            // Reads public or private instance fields; an unknown name makes GetField return null,
            // and this throws.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static void Click(Form f, string button)
        {
            Get<Button>(f, button).PerformClick();
        }

        /// <summary>
        /// Candle i of a history that repeats every five candles, so the newest pattern recurs.
        /// </summary>
        private static string CandleLine(int i)
        {
            // Prices repeat with i % 5: i = 0 gives 100, open 100, high 100.6, low 99.6, close
            // 100.3; i = 4 gives the highest open, 102, and the highest high, 102.6.
            double p = 100 + (i % 5) * 0.5;
            // The candles are five minutes apart.
            return Line(new DateTime(2014, 1, 3, 10, 0, 0).AddMinutes(5 * i), p, p + 0.6, p - 0.4, p + (i % 2 == 0 ? 0.3 : -0.2), 1000);
        }

        private string History(string name, int count)
        {
            return WriteHistory(name, Enumerable.Range(0, count).Select(CandleLine));
        }

        private static MarketModel FileMarket(string name, string path)
        {
            MarketModel market = new MarketModel(name);
            market.CogConnector.pathToFile = path;
            // 1 selects the file at pathToFile as the data source.
            market._whereGetData = 1;
            market.ReConnect();
            return market;
        }

        [Fact]
        public void HistoryFile_ReachesTheSlotsReport()
        {
            string path = History("h.txt", 120);
            // Slot 1 ("W0") holds the Candle analyser, back-testing over the same file.
            CandleTracker candle = new CandleTracker("W0");
            candle.pathToHistory = path;
            candle.Save();
            new PatternTrackerTamplete("W0", 0).SetNewPattern("Candle");

            MarketModel market = FileMarket("W", path);
            TextBox report = new TextBox();
            Chart chart = new Chart();
            chart.ChartAreas.Add("Simple");
            Label status = new Label();
            // Repainting on every poll until the report has its "All:" total shows that the
            // analysis has finished.
            Assert.True(Pump(() =>
            {
                market.PattMaster.PaintThisViewer(report, chart, status, 1);
                return report.Text.Contains("All:");
            }));

            // 120 lines give 119 candles, because the newest one is held back.
            Assert.Equal(119, market.History.Length);
            Assert.Equal("CandleViewer", status.Text);
            Assert.Equal(4, chart.Series[0].Points.Count);
            // The newest four candles recur every five candles of the file: the signal rules read
            // the deal count that the report shows.
            double[] result = market.PattMaster.GetResultPattern(0);
            // A four-candle pattern that repeats every five candles recurs about 120 / 5 times, so
            // at least 20 deals are expected.
            Assert.True(result[0] >= 20);
            // The report's total must be the same number that GetResultPattern returns.
            Assert.Contains("All: " + result[0] + ";", report.Text);
            market.Abort();
        }

        [Fact]
        public void FileFeed_PicksUpAppendedLinesAlsoAfterTheFileMoves()
        {
            // The newest line is the candle still forming: it is held back until the next one comes.
            string path = History("f.txt", 30);
            MarketModel market = FileMarket("F", path);
            // 30 lines give 29 candles.
            Assert.True(Pump(() => market.History != null && market.History.Length == 29));
            Thread.Sleep(1100);
            File.AppendAllLines(path, new[] { CandleLine(30) });
            // The appended line completes candle 29, so history reaches 30.
            Assert.True(Pump(() => market.History.Length == 30));
            // Candle 29 starts 5 × 29 minutes after the first one.
            Assert.Equal(new DateTime(2014, 1, 3, 10, 0, 0).AddMinutes(5 * 29), market.History[29].CandleSimple.time);

            // Moved to another folder, as WatcherBotSettingsUI saves a new path: the watch follows.
            Directory.CreateDirectory("moved");
            string moved = Path.Combine(Folder, "moved", "m.txt");
            File.Copy(History("m.txt", 40), moved);
            // Clearing both the model's history and the connector's history makes the new file
            // start from empty rather than adding to the old candles.
            market.History = null;
            market.CogConnector.ClearHistory();
            market.CogConnector.pathToFile = moved;
            market.ReConnect();
            // 40 lines give 39 candles.
            Assert.True(Pump(() => market.History != null && market.History.Length == 39));
            Thread.Sleep(1100);
            File.AppendAllLines(moved, new[] { CandleLine(40) });
            Assert.True(Pump(() => market.History.Length == 40));
            market.Abort();
        }

        [Fact]
        public void MarketSettings_AreSavedAndReadBack()
        {
            // A new model's clearing times are DateTime.MinValue, which the time pickers refuse.
            MarketModel market = new MarketModel("M");
            DateTime start = DateTime.Today.AddHours(18).AddMinutes(45);
            steps.Enqueue(f =>
            {
                // Switching the stick volume to days is part of what gets saved.
                Get<ComboBox>(f, "comboBoxStickVolume").SelectedItem = "Дни";
                DateTimePicker[] starts = Get<DateTimePicker[]>(f, "dateTimePickerKliring");
                starts[1].Value = start;
                // Only the second clearing window is switched on, so only kliring2Work reads back
                // as true.
                starts[1].Checked = true;
                Get<DateTimePicker[]>(f, "dateTimePickerKliringEnd")[1].Value = start.AddMinutes(15);
                Click(f, "buttonSave");
            });
            market.ShowDialogSettings();

            // A new model with the same name loads what was just saved.
            MarketModel read = new MarketModel("M");
            Assert.Equal("Дни", read.stickVolume);
            Assert.Equal(start.TimeOfDay, read.kliring2Start.TimeOfDay);
            Assert.Equal(start.AddMinutes(15).TimeOfDay, read.kliring2End.TimeOfDay);
            Assert.Equal(new[] { false, true, false, false }, new[] { read.kliring1Work, read.kliring2Work, read.kliring3Work, read.kliring4Work });

            bool[] shown = null;
            steps.Enqueue(f =>
            {
                // The second dialog must show what was saved; Abort leaves the files unchanged.
                shown = Get<DateTimePicker[]>(f, "dateTimePickerKliring").Select(p => p.Checked).ToArray();
                Assert.Equal(start.TimeOfDay, Get<DateTimePicker[]>(f, "dateTimePickerKliring")[1].Value.TimeOfDay);
                Assert.Equal("Дни", Get<ComboBox>(f, "comboBoxStickVolume").SelectedItem);
                Click(f, "buttonAbort");
            });
            read.ShowDialogSettings();
            Assert.Equal(new[] { false, true, false, false }, shown);
        }

        [Fact]
        public void DayCandles_BeginWithTheDaysFirstLine()
        {
            // lines 0-167 fall on 3 January, the rest on the 4th, the day still forming
            MarketModel market = new MarketModel("D");
            market.stickVolume = "Дни";
            market.CogConnector.pathToFile = History("d.txt", 200);
            market._whereGetData = 1;
            market.ReConnect();
            Assert.True(Pump(() => market.History != null));
            Candle day = market.History[0].CandleSimple;
            Assert.Equal(new object[] { 1, new DateTime(2014, 1, 3, 10, 0, 0), 100.0, 102.6, 99.6 },
                new object[] { market.History.Length, day.time, day.open, day.high, day.low });
            market.Abort();
        }

        [Fact]
        public void SignalSettings_AreSavedAndReadBackButNotWithBadNumbers()
        {
            SignalGenerator gen = new SignalGenerator("S");
            // Rows 0-5 are the long atoms of slots 1-6, rows 6-11 the short ones.
            Action<Form, string> fill = (f, profit) =>
            {
                Get<CheckBox[]>(f, "checkBoxOn")[1].Checked = true;
                Get<ComboBox[]>(f, "comboBoxDeal")[1].Text = "5";
                // The numbers use comma decimals.
                Get<ComboBox[]>(f, "comboBoxMO")[1].Text = "0,5";
                Get<ComboBox[]>(f, "comboBoxProfit")[8].Text = profit;
                Get<NumericUpDown>(f, "numericUpDownShortMinSignal").Value = 3;
                Click(f, "buttonSave");
            };
            bool stayedOpen = false;
            steps.Enqueue(f =>
            {
                // abc is not a number, so Save shows a message box and the form stays open; the
                // valid -1,5 then saves it.
                fill(f, "abc");
                stayedOpen = !f.IsDisposed && f.Visible;
                fill(f, "-1,5");
            });
            gen.ShowDialog();
            Assert.True(stayedOpen);
            // Only the bad number raised a message box.
            Assert.Equal(1, messageBoxes);

            SignalGenerator read = new SignalGenerator("S");
            // Only the short minimum signal was changed, to 3; the other three keep 1.
            Assert.Equal(new[] { 1, 1, 3, 1 }, new[] { read.longMinSignalForAccept, read.longMaxAntiSignalForAbort, read.shortMinSignalForAccept, read.shortMaxAntiSignalForAbort });
            string[] shown = null;
            steps.Enqueue(f =>
            {
                shown = new[] { Get<CheckBox[]>(f, "checkBoxOn")[1].Checked.ToString(), Get<ComboBox[]>(f, "comboBoxDeal")[1].Text,
                    Get<ComboBox[]>(f, "comboBoxMO")[1].Text, Get<ComboBox[]>(f, "comboBoxProfit")[8].Text, Get<CheckBox[]>(f, "checkBoxOn")[0].Checked.ToString() };
                f.Close();
            });
            read.ShowDialog();
            Assert.Equal(new[] { "True", "5", "0,5", "-1,5", "False" }, shown);
        }

        private void CreateStep(string name, string path)
        {
            // Fills the create dialog that buttonBotAdd opens: a name and a history path, then
            // Save.
            steps.Enqueue(f =>
            {
                Get<TextBox>(f, "textBoxName").Text = name;
                Get<TextBox>(f, "textBoxPathToCogFile").Text = path;
                Click(f, "buttonSave");
            });
        }

        [Fact]
        public void Watchers_CreatedShownSwitchedReadBackAndDeletedWithTheirFiles()
        {
            string path = History("w.txt", 25);
            WatcherUI ui = new WatcherUI();
            ui.Show();
            CreateStep("Первый", path);
            Click(ui, "buttonBotAdd");
            CreateStep("Второй", History("v.txt", 20));
            Click(ui, "buttonBotAdd");
            TabControl tabs = Get<TabControl>(ui, "tabControlBot");
            Assert.Equal(new[] { "Первый", "Второй" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
            // The watcher added last becomes the selected tab.
            Assert.Equal(1, tabs.SelectedIndex);
            Chart chart = Get<Chart>(ui, "chartMarket");
            // v.txt has 20 lines, which give 19 candles.
            Assert.True(Pump(() => chart.Series[0].Points.Count == 19));

            int changes = 0;
            ui.Keeper.BotChange += () => changes++;
            tabs.SelectedIndex = 0;
            // One tab switch raises BotChange once.
            Assert.Equal(1, changes);
            Assert.Equal("Первый", ui.Keeper.GetActivBot()._namePrefics);
            // w.txt has 25 lines, which give 24 candles.
            Assert.True(Pump(() => chart.Series[0].Points.Count == 24));

            // A new keeper reads the files: two watchers, with the switched-to one active, and its
            // file source and path kept.
            WatcherKeeper keeper = new WatcherKeeper();
            WatcherBot bot = keeper.GetActivBot();
            Assert.Equal(new object[] { "Первый", path, 1, 2 },
                new object[] { bot._namePrefics, bot.Market.CogConnector.pathToFile, bot.Market._whereGetData, keeper.MyBot.Length });
            keeper.Abort();

            // Deleting the active watcher removes its tab and files and shows the one left.
            steps.Enqueue(f => Click(f, "buttonAccept"));
            Click(ui, "buttonBotDelete");
            Assert.Equal(new[] { "Второй" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
            Assert.True(Pump(() => chart.Series[0].Points.Count == 19));
            // The deleted watcher's files are found by its name in the working folder.
            Assert.DoesNotContain(Directory.GetFiles("."), f => f.Contains("Первый"));
            Assert.Contains(Directory.GetFiles("."), f => f.Contains("Второй"));
            Assert.Equal(new[] { "Второй" }, File.ReadAllLines("Engine\\BotNames.wsxt"));
            ui.Close();
        }

        [Fact]
        public void DeletedWatcher_FollowsItsFileNoMore()
        {
            string path = History("d.txt", 25);
            WatcherUI ui = new WatcherUI();
            ui.Show();
            CreateStep("Удаляемый", path);
            Click(ui, "buttonBotAdd");
            MarketModel market = ui.Keeper.GetActivBot().Market;
            Assert.True(Pump(() => market.History != null && market.History.Length == 24));
            steps.Enqueue(f => Click(f, "buttonAccept"));
            Click(ui, "buttonBotDelete");
            // Appends two new lines after the delete; a feed still watching the file would grow
            // past 24.
            Thread.Sleep(1100);
            File.AppendAllLines(path, new[] { CandleLine(25), CandleLine(26) });
            // Pumps for 1.5 s so that a live feed would have had time to read the new lines.
            Pump(() => false, 1500);
            Assert.Equal(24, market.History.Length);
            ui.Close();
        }
    }
}
