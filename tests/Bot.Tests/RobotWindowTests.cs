/*
 * Drives the robot windows from a WinForms timer while the test thread is blocked inside a click
 * that opens a modal dialog. Every 50 ms the timer takes the newest open form. Message boxes are
 * counted and closed, and other forms are offered the step at the head of a queue. A step queued
 * by Step runs only once a form of its type is on top, so steps must be queued in the order the
 * forms appear. The remaining tests check the SMS outbox file, the stored message feed, and the
 * signal carried by the newest candle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Bot.Tests
{
    /// <summary>
    /// The robot window's joins: Main's "Robot" button behind the password dialog, the robot tabs,
    /// feed lines sent as SMS, the stored feed, and the live signal on the newest candle.
    /// </summary>
    public class RobotWindowTests : WorkFolder
    {
        /// <summary>
        /// File the tests read to see which feed lines went out as SMS; each line is tab-separated.
        /// </summary>
        private const string Outbox = "GDataOutbox.txt";
        /// <summary>
        /// Only the head step is ever tried, so a step for a form that never appears blocks every
        /// step behind it.
        /// </summary>
        private readonly Queue<Func<Form, bool>> steps = new Queue<Func<Form, bool>>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        /// <summary>
        /// Incremented once for each message box the timer closes, so tests can assert how many
        /// warnings a window showed.
        /// </summary>
        private int messageBoxes;

        public RobotWindowTests()
        {
            // Modal dialogs block the test thread, so a timer acts on the newest open form: message
            // boxes are counted and closed, other forms take the next queued step, and a dialog no
            // step expects is disposed so that a broken join fails instead of hanging.
            timer.Tick += delegate
            {
                // The newest open form is taken as the one on top, the one a modal click is
                // waiting on.
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
                if (top == null) return;
                // The message box window is matched by its type name.
                if (top.GetType().Name == "MessageBoxForm") { messageBoxes++; top.Close(); }
                else if (steps.Count > 0) steps.Peek()(top);
                else if (top.Modal) top.BeginInvoke(new Action(top.Dispose));
            };
            timer.Start();
        }

        /// <summary>
        /// The timer is disposed before the base class cleans up.
        /// </summary>
        public override void Dispose()
        {
            timer.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// The step returns false and stays queued while the top form is of another type; once a
        /// matching form is on top, the step leaves the queue before its action is posted.
        /// </summary>
        private void Step<T>(Action<T> act) where T : Form
        {
            // Posted rather than run inside the tick, so a message box it raises still gets closed.
            steps.Enqueue(f => { if (!(f is T)) return false; steps.Dequeue(); f.BeginInvoke(new Action(() => act((T)f))); return true; });
        }

        /// <summary>
        /// Reads an instance field by name, public or not; an unknown name leaves GetField
        /// returning null, and the call then throws.
        /// </summary>
        private static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        private static void Click(Form f, string button)
        {
            Get<Button>(f, button).PerformClick();
        }

        /// <summary>
        /// Fills the robot setup dialog for an emulating robot on the DrasatroUpdater history at
        /// history, then accepts it.
        /// </summary>
        private void CreateRobotStep(string name, string history)
        {
            Step<BotOneSetUI>(f =>
            {
                Get<TextBox>(f, "textBoxBotName").Text = name;
                Get<ComboBox>(f, "comboBoxDataSource").SelectedItem = "DrasatroUpdater";
                Get<TextBox>(f, "textBoxPathToCogFile").Text = history;
                Get<ComboBox>(f, "comboBoxRegime").SelectedItem = "Эмуляция торгов";
                Get<ComboBox>(f, "comboBoxSimbol").Text = "SBER";
                Click(f, "buttonAccept");
            });
        }

        /// <summary>
        /// Five-minute candles, each one point above the last. Candle 0 is open 100, high 101, low
        /// 99, close 100.5, volume 1000.
        /// </summary>
        private string History(string name, int count)
        {
            DateTime t = new DateTime(2014, 1, 3, 10, 0, 0);
            return WriteHistory(name, Enumerable.Range(0, count).Select(i => Line(t.AddMinutes(5 * i), 100 + i, 101 + i, 99 + i, 100.5 + i, 1000 + i)));
        }

        /// <summary>
        /// Saves an SMS account so that sending is possible in the tests that use it.
        /// </summary>
        private static void SmsAccount()
        {
            SmsMessanger sms = Static.GetSmsMessanger();
            sms.UserMail = "bot@example.com";
            sms.UserPassword = "secret";
            sms.Save();
        }

        private static string[] OutboxLines()
        {
            // A missing outbox counts as no lines sent.
            return File.Exists(Outbox) ? File.ReadAllLines(Outbox) : new string[0];
        }

        [Fact]
        public void RobotButton_OpensRobotWindowOnlyAfterRightPassword()
        {
            Main main = new Main();
            main.Show();
            PasswordUi refused = null;
            Step<PasswordUi>(p =>
            {
                refused = p;
                // One character more than the stored password, so it is refused and one message
                // box is expected.
                Get<TextBox>(p, "textBoxPassword").Text = Get<string>(p, "PassWord") + "1";
                Click(p, "buttonAccept");
            });
            Step<PasswordUi>(p => Click(p, "buttonCancel"));
            Get<Button>(main, "buttonRobot").PerformClick();

            // An empty queue shows that every queued dialog appeared and was handled in order.
            Assert.Equal(0, steps.Count);
            Assert.Equal(1, messageBoxes);
            Assert.False(refused.PasswordGood);
            Assert.False(main.IsDisposed);

            bool robotWindow = false;
            Step<PasswordUi>(p =>
            {
                Get<TextBox>(p, "textBoxPassword").Text = Get<string>(p, "PassWord");
                Click(p, "buttonAccept");
            });
            Step<BotOneSetUI>(f => Click(f, "buttonAbort"));
            // RobotUI must open after the setup dialog is aborted; it is closed right away.
            Step<RobotUI>(r => { robotWindow = true; r.Close(); });
            Step<AcceptUI>(a => Click(a, "buttonAccept"));
            Get<Button>(main, "buttonRobot").PerformClick();

            Assert.True(robotWindow);
            // After the right password and the robot window, Main ends up disposed.
            Assert.True(main.IsDisposed);
        }

        [Fact]
        public void PasswordChange_IsStoredAndReplacesTheOldPassword()
        {
            PasswordUi first = new PasswordUi();
            first.Show();
            string code = Get<string>(first, "PassWord");
            // Wrong old password, then an empty new one, then a valid change. Only the third
            // creates the stored password file.
            foreach (string[] oldNew in new[] { new[] { code + "1", "Новый7" }, new[] { code, "" }, new[] { code, "Новый7" } })
            {
                Get<TextBox>(first, "textBoxOldPass").Text = oldNew[0];
                Get<TextBox>(first, "textBoxNewPass").Text = oldNew[1];
                Click(first, "buttonChange");
                Assert.Equal(oldNew[1] != "" && oldNew[0] == code, File.Exists("Engine\\Obj.gltxt"));
            }
            // Each of the three change attempts shows one message box.
            Assert.Equal(3, messageBoxes);
            // The stored line is not the new password written as typed.
            Assert.NotEqual("Новый7", File.ReadAllLines("Engine\\Obj.gltxt")[0]);
            first.Close();

            PasswordUi second = new PasswordUi();
            second.Show();
            Get<TextBox>(second, "textBoxPassword").Text = code;
            Click(second, "buttonAccept");
            // After the change the old password is refused and the new one accepted, and the
            // dialog then disposes itself.
            Assert.False(second.PasswordGood);
            Get<TextBox>(second, "textBoxPassword").Text = "Новый7";
            Click(second, "buttonAccept");
            Assert.True(second.PasswordGood);
            Assert.True(second.IsDisposed);
        }

        [Fact]
        public void Tabs_SwitchAndDeleteRobotsShowingTheirCandles()
        {
            // The newest line of a history file is the candle still forming, so it is not shown.
            RobotUI ui = new RobotUI();
            CreateRobotStep("Альфа", History("a.txt", 12));
            ui.Show();
            var chart = Get<System.Windows.Forms.DataVisualization.Charting.Chart>(ui, "chart1");
            // 12 lines give 11 chart points, because the newest line is still forming.
            Assert.True(Pump(() => chart.Series[0].Points.Count == 11));
            CreateRobotStep("Бета", History("b.txt", 15));
            Click(ui, "buttonBotAdd");
            TabControl tabs = Get<TabControl>(ui, "tabControlBot");
            Assert.Equal(new[] { "Альфа", "Бета" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
            // Adding a robot selects its new tab.
            Assert.Equal(1, tabs.SelectedIndex);

            int changes = 0;
            ui.Keeper.BotChange += () => changes++;
            tabs.SelectedIndex = 0;
            // Switching tabs raises BotChange once.
            Assert.Equal(1, changes);
            Assert.Equal("Альфа", ui.Keeper.GetActivBot()._namePrefics);
            Assert.Equal(0, tabs.SelectedIndex);
            Assert.True(Pump(() => chart.Series[0].Points.Count == 11));
            tabs.SelectedIndex = 1;
            Assert.Equal("Бета", ui.Keeper.GetActivBot()._namePrefics);
            // 15 lines give 14 chart points, which shows the chart followed the switch.
            Assert.True(Pump(() => chart.Series[0].Points.Count == 14));

            // Deleting the active robot shows the one left.
            Step<AcceptUI>(a => Click(a, "buttonAccept"));
            Click(ui, "buttonBotDelete");
            Assert.Equal(new[] { "Альфа" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
            Assert.True(Pump(() => chart.Series[0].Points.Count == 11));
            // Queued for the confirmation that closing the window asks for.
            Step<AcceptUI>(a => Click(a, "buttonAccept"));
            ui.Close();
        }

        [Fact]
        public void DealNumber_ThatIsNoNumberErasesAndStopsNothing()
        {
            RobotUI ui = new RobotUI();
            CreateRobotStep("Альфа", History("a.txt", 12));
            ui.Show();
            // "1a" does not parse as a deal number; Erase and Stop must then do nothing and raise
            // no error.
            Get<TextBox>(ui, "textBoxNumberDeal").Text = "1a";
            Click(ui, "buttonErase");
            Click(ui, "buttonStopCreate");
            Step<AcceptUI>(a => Click(a, "buttonAccept"));
            ui.Close();
        }

        [Fact]
        public void FeedLine_IsSentAsSmsWhenSmsIsOnForItsType()
        {
            // the password is stored protected and reads back; one stored in plain text still reads
            File.WriteAllLines("Engine\\SmsSender.glbtxt", new[] { "bot@example.com", "plain" });
            // A password stored as plain text still reads back as given.
            Assert.Equal("plain", new SmsMessanger().UserPassword);
            SmsAccount();
            // After Save the file no longer holds the password as typed, yet a new messenger reads
            // it back.
            Assert.DoesNotContain("secret", File.ReadAllText("Engine\\SmsSender.glbtxt"));
            Assert.Equal("secret", new SmsMessanger().UserPassword);
            RoBot bot = new RoBot("Смс");
            JournalMessageController messanger = bot.Strateg.Journal.Messanger;
            Lenta lenta = bot.Strateg.Journal.LentaMessage;
            messanger.regimeSMS = 1;
            messanger.SignalSmsGo = true;
            // With SMS on, the *Sign* line is sent and the *TR* line is not.
            lenta.LoadNewString("10.01.2014 14:00:00*TR*Покупка", false);
            lenta.LoadNewString("10.01.2014 14:05:00*Sign*Long", false);
            Assert.True(Pump(() => OutboxLines().Length > 0));
            messanger.regimeSMS = 0;
            // With regimeSMS 0 this short signal is added to the feed but not sent.
            lenta.LoadNewString("10.01.2014 14:10:00*Sign*Short", false);
            Assert.True(Pump(() => lenta.lenta.Length == 3));
            // Leaves time for a late send to reach the outbox before it is checked.
            Thread.Sleep(300);
            // The third field of the single outbox line is the robot name, an underscore, and the
            // text after the line's type tag.
            Assert.Equal("Смс_Long", OutboxLines().Single().Split('\t')[2]);
        }

        [Fact]
        public void StoredFeed_LoadsInOrderWithoutSending()
        {
            SmsAccount();
            // Saves SMS settings under the "Лента" prefix, so the robot built below starts with
            // sending on.
            new JournalMessageController("Лента") { regimeSMS = 1, SignalSmsGo = true }.Save();
            string[] stored = Enumerable.Range(0, 40).Select(i => "10.01.2014 14:00:00*Sign*Long" + i).ToArray();
            File.WriteAllLines("Engine\\ЛентаLentaJornal.glbtxt", stored);

            RoBot bot = new RoBot("Лента");
            // All 40 stored lines load in file order.
            Assert.Equal(stored, bot.Strateg.Journal.LentaMessage.lenta);
            Thread.Sleep(500);
            // Lines loaded from the stored feed are not sent, even with sending on.
            Assert.Empty(OutboxLines());
        }

        [Fact]
        public void LiveCandle_CarriesTheSignalWhenItsEventIsRaised()
        {
            MarketModel market = new MarketModel("Сигнал");
            // Together with the connector's pathToFile, this makes the market read the generated
            // history file.
            market._whereGetData = 1;
            market.CogConnector.pathToFile = History("s.txt", 20);
            market.SignalGen.longMinSignalForAccept = 0;
            int signal = -1;
            // When the event fires, the newest candle in History is read; its Signal is 1 here
            // because the long threshold is 0.
            market.newCandleReadyEvent += first => signal = market.History[market.History.Length - 1].Signal;
            market.ReConnect();
            Assert.True(Pump(() => signal != -1));
            Assert.Equal(1, signal);
            market.Abort();
        }
    }
}
