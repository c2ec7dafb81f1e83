/*
 * Runs an emulated robot against a generated hourly history file and checks its deals. Robot
 * writes the history, a settings file, a connector file holding that history's path, and a
 * strategy file with one value per line, all prefixed with "R". It then builds the robot and waits
 * until the market has read the last finished candle. Append adds one finished candle and a new
 * forming one, so the robot sees one new close at a time. The tests trade through Strateg and read
 * the journal's open and closed deals. path and hour are instance fields, and xUnit makes a new
 * class instance for each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Bot.Tests
{
    /// <summary>
    /// The robot's Strategos and Jornal, driven as RobotUI drives them, on an emulating robot
    /// (DrasatroUpdater history file, regime 4) loaded as BotKeeper loads it.
    /// </summary>
    public class RobotTests : WorkFolder
    {
        /// <summary>
        /// Hour 0 of every generated history; candle k is stamped Start plus k hours.
        /// </summary>
        static readonly DateTime Start = new DateTime(2014, 1, 10, 10, 0, 0);
        /// <summary>
        /// Set by Robot and reused by Append, so both write to the file the connector reads.
        /// </summary>
        string path;
        /// <summary>
        /// Count of lines written so far and the hour offset of the next finished candle; Append
        /// advances it by one each time.
        /// </summary>
        int hour = 12;

        /// <summary>
        /// Robot "R" on 12 hourly candles closing at 100 (the last line is the forming candle) with
        /// the 16 strategy settings given, listening.
        /// </summary>
        RoBot Robot(string settings)
        {
            // hour lines from Start to Start+11h, each opening and closing at 100; the last one is
            // the forming candle.
            path = WriteHistory("h.txt", Enumerable.Range(0, hour).Select(i => Line(Start.AddHours(i), 100, 100.5, 99.5, 100, 100)));
            File.WriteAllLines("Engine\\RSettings.wsxt", new[] { "Connect", "1" });
            File.WriteAllLines("Engine\\RFileConnector.wsxt", new[] { path });
            // The space-separated settings become one value per line, in the order they are given.
            File.WriteAllLines("Engine\\RStrateg.glbtxt", settings.Split(' '));
            RoBot bot = new RoBot("R");
            bot.ActivateListen();
            // With hour 12 the newest line is Start+11h and still forming, so the last finished
            // candle expected is Start+10h, that is hour-2.
            Assert.True(Pump(() => bot.Market.lastTime == Start.AddHours(hour - 2) && bot.Market.lastBid == 100));
            return bot;
        }

        /// <summary>
        /// Appends a finished candle closing at close and the next, forming one.
        /// </summary>
        void Append(RoBot bot, double close)
        {
            // The finished candle gets high and low 0.5 either side of close, and the forming one
            // is flat at close. With hour 12 they land at Start+12h and Start+13h.
            File.AppendAllLines(path, new[] { Line(Start.AddHours(hour), close, close + 0.5, close - 0.5, close, 100), Line(Start.AddHours(hour + 1), close, close, close, close, 100) });
            // Reads hour before incrementing it, so the wait targets the finished candle and the
            // next Append starts at the forming one's hour.
            DateTime time = Start.AddHours(hour++);
            Assert.True(Pump(() => bot.Market.lastTime == time && bot.Market.lastBid == close));
        }

        /// <summary>
        /// A journal with no deals yet maps to an empty array, so Length and Pump conditions can be
        /// checked from the start.
        /// </summary>
        static DialOpen[] Open(RoBot bot) { return bot.Strateg.Journal.AllOpenDial ?? new DialOpen[0]; }
        static DialOpen[] Closed(RoBot bot) { return bot.Strateg.Journal.AllCloseDial ?? new DialOpen[0]; }

        [Fact]
        public void BuySellStopAndCloseAreJournaledAndReadBackAfterRestart()
        {
            RoBot bot = Robot("4 0 0 0 False False True 1 50 0 0 1 0 100 20 1");
            bot.Strateg.FastBuy();
            // Waits until the single deal reports result 2, the state the tests take as filled
            // before going on.
            Assert.True(Pump(() => Open(bot).Length == 1 && Open(bot)[0].result == 2));
            bot.Strateg.FastSell();
            Assert.True(Pump(() => Open(bot).Length == 2 && Open(bot)[1].result == 2));
            DialOpen buy = Open(bot)[0], sell = Open(bot)[1];
            // at the last close, the automatic stop 1 away on the losing side
            Assert.Equal(new object[] { 1, 100.0, 1.0, 4, 99.0 }, new object[] { buy.Open._WTF, buy.Open._prise, buy.Open._valueExe, buy.Stop._WTF, buy.Stop._priseStop });
            Assert.Equal(new object[] { 2, 100.0, 1.0, 5, 101.0 }, new object[] { sell.Open._WTF, sell.Open._prise, sell.Open._valueExe, sell.Stop._WTF, sell.Stop._priseStop });

            // Zero for both values leaves the stop where it was, as the next assertion checks.
            bot.Strateg.SetStopForDeal(sell.number, 0, 0);
            Assert.Equal(101.0, sell.Stop._priseStop);
            // Non-zero values replace both the trigger price and the order price of the stop.
            bot.Strateg.SetStopForDeal(sell.number, 103.5, 104);
            Assert.Equal(new[] { 103.5, 104 }, new[] { sell.Stop._priseStop, sell.Stop._prise });

            // Killing the buy closes it at the last close 100 with Close._WTF 2, and leaves the
            // sell open.
            bot.Strateg.KillDeal(buy.number);
            Assert.True(Pump(() => Closed(bot).Length == 1));
            Assert.Equal(new object[] { 0, 2, 100.0 }, new object[] { Closed(bot)[0].result, Closed(bot)[0].Close._WTF, Closed(bot)[0].Close._priseExe });
            Assert.Equal(new[] { sell }, Open(bot));

            string[] before = Open(bot).Concat(Closed(bot)).Select(d => d.ToString()).ToArray();
            string report = bot.Strateg.Journal.GetAllDialReport();
            // The first robot is aborted before a second one with the same prefix is built, so the
            // second reads the deals and report back from the journal files.
            bot.Abort();
            RoBot again = new RoBot("R");
            Assert.Equal(before, Open(again).Concat(Closed(again)).Select(d => d.ToString()).ToArray());
            Assert.Equal(report, again.Strateg.Journal.GetAllDialReport());
            // The strategy file still holds exactly the 16 values it was given.
            Assert.Equal(new[] { "4", "0", "0", "0", "False", "False", "True", "1", "50", "0", "0", "1", "0", "100", "20", "1" }, File.ReadAllLines("Engine\\RStrateg.glbtxt"));
        }

        [Fact]
        public void FillReportedTwiceIsTakenOnce()
        {
            RoBot bot = Robot("4 0 0 0 False False False 1 50 0 0 1 0 100 20 1");
            bot.Strateg.FastBuy();
            Assert.True(Pump(() => Open(bot).Length == 1 && Open(bot)[0].result == 2));
            // the same fill again, as a second order thread of the SmartCom connector reports it
            bot.Strateg.Journal.SetExecuteTranse(Open(bot)[0].Open._IdTransaction, 100, 1, true);
            // The condition never holds, so Pump runs to its limit and the repeated fill has time
            // to be handled.
            Pump(() => false, 500);
            Assert.Single(bot.Strateg.Journal.LentaMessage.lenta, line => line.Contains("*TransExe*"));
            bot.Abort();
        }

        [Fact]
        public void PricePastStopClosesTheDeal()
        {
            RoBot bot = Robot("4 0 0 0 False False True 1 50 0 0 1 0 100 20 1");
            bot.Strateg.FastBuy();
            Assert.True(Pump(() => Open(bot).Length == 1 && Open(bot)[0].result == 2));
            bot.Strateg.FastSell();
            Assert.True(Pump(() => Open(bot).Length == 2 && Open(bot)[1].result == 2));
            DialOpen buy = Open(bot)[0], sell = Open(bot)[1];

            // Close 100.9 stays below the sell's stop at 101; close 101 reaches it.
            Append(bot, 100.9);
            Append(bot, 101);
            Assert.True(Pump(() => Closed(bot).Length == 1));
            // The closed deal is the sell itself, with result 5 and exit at its stop price 101.
            Assert.Equal(new object[] { sell, 5, 101.0 }, new object[] { Closed(bot)[0], sell.result, sell.Close._priseExe });
            Assert.Equal(new[] { buy }, Open(bot));

            // Close 99 reaches the buy's stop at 99.
            Append(bot, 99);
            Assert.True(Pump(() => Closed(bot).Length == 2));
            Assert.Equal(new object[] { 5, 99.0 }, new object[] { buy.result, buy.Close._priseExe });
            bot.Abort();
        }

        [Fact]
        public void CandleSignalOpensReversesAndKeepsToItsSide()
        {
            // range trading, no pyramiding, no stops
            RoBot bot = Robot("4 0 0 0 False False False 1 50 0 0 1 0 100 20 1");
            SignalGenerator signal = bot.Market.SignalGen;
            // A threshold of 0 lets the next candle's signal open a long.
            signal.longMinSignalForAccept = 0;
            Append(bot, 101);
            Assert.True(Pump(() => Open(bot).Length == 1 && Open(bot)[0].result == 2));
            Assert.Equal(1, Open(bot)[0].Open._WTF);

            // a short signal closes the long and opens a short; a second one adds nothing
            signal.longMinSignalForAccept = 1;
            signal.shortMinSignalForAccept = 0;
            Append(bot, 102);
            Assert.True(Pump(() => Closed(bot).Length == 1 && Open(bot).Length == 1 && Open(bot)[0].result == 2));
            Assert.Equal(new[] { 1, 2 }, new[] { Closed(bot)[0].Open._WTF, Open(bot)[0].Open._WTF });
            Append(bot, 103);
            // Waits a full second so that any extra short opened by the repeated signal would show
            // up.
            Pump(() => false, 1000);
            Assert.Single(Open(bot));

            // "Только Шорт": a long signal still closes the short, and opens no long
            bot.Strateg.regimeLongShort = 2;
            signal.shortMinSignalForAccept = 1;
            signal.longMinSignalForAccept = 0;
            Append(bot, 104);
            Assert.True(Pump(() => Closed(bot).Length == 2));
            Pump(() => false, 1000);
            Assert.Empty(Open(bot));
            bot.Abort();
        }

        [Fact]
        public void DeletedRobotTradesNoMore()
        {
            RoBot bot = Robot("4 0 0 0 False False False 1 50 0 0 1 0 100 20 1");
            // Deleted before any signal arrives; the next candle must open nothing and leave no
            // open-deal journal file.
            bot.Delete();
            bot.Market.SignalGen.longMinSignalForAccept = 0;
            Append(bot, 101);
            Pump(() => false, 1000);
            Assert.Empty(Open(bot));
            Assert.False(File.Exists("Engine\\ROpenDealJornal.glbtxt"));
        }

        [Fact]
        public void JournalWindowShowsTheReportsAndClearsThem()
        {
            RoBot bot = Robot("4 0 0 0 False False False 1 50 0 0 1 0 100 20 1");
            bot.Strateg.FastBuy();
            Assert.True(Pump(() => Open(bot).Length == 1 && Open(bot)[0].result == 2));
            Append(bot, 102);
            bot.Strateg.KillDeal(Open(bot)[0].number);
            Assert.True(Pump(() => Closed(bot).Length == 1));

            JornalUI window = new JornalUI(bot.Strateg.Journal);
            window.Show();
            // The report boxes are private fields of JornalUI, so they are read by reflection.
            Func<string, string> text = name => ((TextBox)typeof(JornalUI).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window)).Text;
            // caption words, then all, long, short
            Func<int, string> row = i => string.Join(" ", text("textBoxReport").Split('\n')[i].Split(new[] { ' ', '\r' }, StringSplitOptions.RemoveEmptyEntries));
            // Profit 2 is exit 102 minus entry 100 for one lot, shown under "all" and "long", with
            // "-" for short.
            Assert.Equal(new[] { "Прибыль по всем сделкам 2 2 -", "Количество сделок 1 1 -" }, new[] { row(1), row(3) });
            Assert.Contains("Цена: 102", text("textBoxDeals"));

            // Every 100 ms the timer presses Accept on each open DeleteAcceptUI, so the
            // confirmation that Clear raises is answered without a user.
            Timer yes = new Timer { Interval = 100 };
            yes.Tick += (s, e) => { foreach (DeleteAcceptUI confirm in Application.OpenForms.OfType<DeleteAcceptUI>().ToArray()) { yes.Stop(); ((Button)confirm.Controls["buttonAccept"]).PerformClick(); } };
            yes.Start();
            ((Button)window.Controls["buttonClear"]).PerformClick();
            Assert.Equal("Количество сделок - - -", row(3));
            Assert.Null(bot.Strateg.Journal.AllCloseDial);
            // Clearing empties the closed-deal journal file as well as the in-memory list.
            Assert.Equal("", File.ReadAllText("Engine\\RCloseDealJornal.glbtxt"));
            window.Close();
            bot.Abort();
        }

        [Fact]
        public void BreakEvenMovesTheStopAndCapitalLimitRefusesDeals()
        {
            // break-even 2 points in, 0,5 beyond the entry; stop 5; a lot is 600 of a 2000
            // capital, positions up to 50%
            Static.SaveGeneralSet(2000);
            RoBot bot = Robot("4 0 0 0 False True True 1 2 0,5 0 5 600 50 20 1");
            bot.Strateg.FastBuy();
            Assert.True(Pump(() => Open(bot).Length == 1 && Open(bot)[0].result == 2));
            bot.Strateg.FastBuy();
            // The second buy is refused, and the only trace is a feed line mentioning "лимит
            // капитала".
            Assert.True(Pump(() => (bot.Strateg.Journal.LentaMessage.lenta ?? new string[0]).Any(l => l.Contains("лимит капитала"))));
            DialOpen buy = Assert.Single(Open(bot));
            // The first stop sits 5 below the entry, at 95.
            Assert.Equal(95.0, buy.Stop._priseStop);

            // 101.9 is 1.9 points in, short of the 2 needed, so the stop must stay at 95.
            Append(bot, 101.9);
            Pump(() => false, 500);
            Assert.Equal(95.0, buy.Stop._priseStop);
            Append(bot, 102);
            // At 102, two points in, the stop moves to the entry plus 0.5, which is 100.5.
            Assert.True(Pump(() => buy.Stop2._priseStop == 100.5));
            // Stop and Stop2 are the same object, so the move happened on the deal's own stop.
            Assert.Same(buy.Stop, buy.Stop2);
            // Close 100.5 reaches the moved stop and closes the deal with result 5.
            Append(bot, 100.5);
            Assert.True(Pump(() => Closed(bot).Length == 1));
            Assert.Equal(5, buy.result);
            bot.Abort();
        }
    }
}
