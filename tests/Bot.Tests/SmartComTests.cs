/*
 * Tests SmartComSingleServer with a server on localhost that answers from the SBER.txt history
 * written under SmartComData, as the asserted prices show. Connect writes that history and the
 * server settings, then uses Restart to build the shared server anew and waits for the link. The
 * feed and robot tests then read history, quotes, order fills and journal lines through it.
 * Restart alone serves the offline and settings cases. Every wait is a Pump on the UI thread,
 * because server events arrive through it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SmartCOM3Lib;
using Xunit;

namespace Bot.Tests
{
    public class SmartComTests : WorkFolder
    {
        /// <summary>
        /// Base time of the generated bars; bar i starts i minutes later.
        /// </summary>
        static readonly DateTime Start = new DateTime(2014, 1, 3, 10, 0, 0);

        /// <summary>
        /// A program start: the shared server object is made anew from the settings file.
        /// </summary>
        static SmartComSingleServer Restart()
        {
            // Clears the private static SingleTon so GetServer cannot hand back the previous
            // instance and must read Engine\SmartComServer.wsxt again; if the field were missing,
            // GetField would return null and this line would throw.
            typeof(SmartComSingleServer).GetField("SingleTon", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return SmartComSingleServer.GetServer();
        }

        /// <summary>
        /// The stand-in's data (SBER, closes 100.5 .. 119.5 a minute apart) and a connected server.
        /// </summary>
        SmartComSingleServer Connect()
        {
            Directory.CreateDirectory("SmartComData");
            // Twenty bars, i = 0..19, so the newest close is 100.5 + 19 = 119.5, the price the
            // tests wait for.
            WriteHistory(Path.Combine("SmartComData", "SBER.txt"),
                Enumerable.Range(0, 20).Select(i => Line(Start.AddMinutes(i), 100 + i, 101 + i, 99 + i, 100.5 + i, 1000 + i)));
            // Order of lines: host, login, password, port, auto-connect flag; the dialog test
            // reads the same five back.
            File.WriteAllLines("Engine\\SmartComServer.wsxt", new[] { "localhost", "trader", "secret", "8443", "False" });
            SmartComSingleServer server = Restart();
            server.Connect();
            // Connect returns before the link is up, so this waits up to 20 s for both the
            // connection and an account.
            Assert.True(Pump(() => server.IsConnected && server.accaunt != null, 20000));
            return server;
        }

        [Fact]
        public void FeedGivesHistoryNewestLastAndQuotes()
        {
            SmartComSingleServer server = Connect();
            // Feed settings: symbol, bar interval, account.
            File.WriteAllLines("Engine\\FeedSmartCom.wsxt", new[] { "SBER", "StBarInterval_1Min", "trader" });
            MarketModel market = new MarketModel("Feed");
            // 2 picks the server feed; the file feeds in ViewerTests use 1.
            market._whereGetData = 2;
            market.ReConnect();
            // Waits for history and a quote; the bid equals the newest close, 119.5.
            Assert.True(Pump(() => market.History != null && market.lastBid == 119.5, 40000));
            // the newest bar is still forming: the history ends one bar before it
            Assert.Equal(19, market.History.Length);
            Assert.Equal(Start, market.History[0].CandleSimple.time);
            // Bar 18 starts 18 minutes after Start and closes at 100.5 + 18 = 118.5.
            Assert.Equal(Start.AddMinutes(18), market.History[18].CandleSimple.time);
            Assert.Equal(118.5, market.History[18].CandleSimple.close);
            Assert.Equal(119.5, market.lastAsk);

            // a server made anew reconnects the feed once, however often it was connected
            market.ReConnect();
            // Counting starts only after the test's own ReConnect, so that call is not counted.
            int reconnects = 0;
            market.ReConnectEvent += () => reconnects++;
            server.ReConnect();
            Assert.True(Pump(() => reconnects > 0, 20000));
            // Keeps pumping for a further second so that a second reconnect, if one came, would be
            // counted before the check.
            Pump(() => false, 1000);
            Assert.Equal(1, reconnects);
            // Stops the connector that ReConnect started, before the next test begins.
            market.ITConnector.Abort();
        }

        /// <summary>
        /// A SmartCom robot on SBER with the given 16 strategy settings, listening.
        /// </summary>
        static RoBot Robot(string strategSettings)
        {
            // Load reads these three files; the strategy file gets one value per line from the
            // space-separated string.
            File.WriteAllLines("Engine\\BotSettings.wsxt", new[] { "Connect", "2" });
            File.WriteAllLines("Engine\\BotSmartCom.wsxt", new[] { "SBER", "StBarInterval_1Min", "trader" });
            File.WriteAllLines("Engine\\BotStrateg.glbtxt", strategSettings.Split(' '));
            RoBot robot = new RoBot();
            robot.Load("Bot");
            robot.ActivateListen();
            return robot;
        }

        [Fact]
        public void RobotBuyIsRefusedOfflineAndFilledOnline()
        {
            // Only a fresh, unconnected server exists, so the first order cannot reach a market.
            Restart();
            RoBot robot = Robot("1 0 0 0 False False False 3 50 0 0 50 0 100 20 1");
            Jornal journal = robot.Strateg.Journal;

            robot.Strateg.FastBuy();
            // The refused order still reaches the journal, with result 6.
            Assert.True(Pump(() => journal.AllOpenDial != null && journal.AllOpenDial[0].result == 6));

            // The robot is already listening; connecting now must bring its market to the 119.5
            // quote.
            Connect();
            Assert.True(Pump(() => robot.Market.lastBid == 119.5, 40000));
            robot.Strateg.FastBuy();
            Assert.True(Pump(() => journal.AllOpenDial.Length == 2 && journal.AllOpenDial[1].result == 2));
            Transaction open = journal.AllOpenDial[1].Open;
            // Filled at the last close, 119.5, with an executed volume of 3.0.
            Assert.Equal(new object[] { 1, 119.5, 3.0 }, new object[] { open._WTF, open._priseExe, open._valueExe });
            // journaled with the server's order number
            DialOpen saved = new DialOpen();
            // The journal file is written on its own schedule; a missing or unparsable second line
            // counts as not yet written, and polling goes on.
            Assert.True(Pump(() =>
            {
                string[] lines = File.ReadAllLines("Engine\\BotOpenDealJornal.glbtxt");
                try { saved.FromString(lines[1]); } catch (Exception) { return false; }
                return saved.result == 2 && saved.Open._priseExe == 119.5 && saved.Open._IdTransOnServer != "";
            }));
            // The order number in the file and in memory must agree.
            Assert.Equal(saved.Open._IdTransOnServer, open._IdTransOnServer);
            robot.Market.ITConnector.Abort();
        }

        [Fact]
        public void UnfilledLimitIsCancelledAndResentAtMarket()
        {
            SmartComSingleServer server = Connect();
            // limit orders 5 under the price, 1 second to fill, then "Открыть по рынку"
            RoBot robot = Robot("1 0 0 1 False False False 3 50 0 -5 50 0 100 1 1");
            Jornal journal = robot.Strateg.Journal;
            Assert.True(Pump(() => robot.Market.lastBid == 119.5, 40000));
            robot.Strateg.FastBuy();
            // With one second to fill, the deal ends filled, but through the resent order.
            Assert.True(Pump(() => journal.AllOpenDial != null && journal.AllOpenDial[0].result == 2));
            Transaction open = journal.AllOpenDial[0].Open;
            Assert.Equal(119.5, open._priseExe);

            List<object[]> orders = new List<object[]>();
            server.SmartServer.SetMyOrder += (row, n, portfolio, symbol, state, action, type, validity, price, amount, stop, filled, time, id, no, cookie) =>
                orders.Add(new object[] { state, action, type, price, cookie });
            server.SmartServer.GetMyOrders(0, "trader");
            // Both orders arrive through the event while pumping.
            Assert.True(Pump(() => orders.Count == 2));
            // The first order was a limit at 119.5 − 5 = 114.5; it was cancelled, then a market
            // order filled at 119.5 under the same cookie.
            Assert.Equal(new object[] { StOrder_State.StOrder_State_Cancel, StOrder_Action.StOrder_Action_Buy, StOrder_Type.StOrder_Type_Limit, 114.5, open._IdTransaction }, orders[0]);
            Assert.Equal(new object[] { StOrder_State.StOrder_State_Filled, StOrder_Action.StOrder_Action_Buy, StOrder_Type.StOrder_Type_Market, 119.5, open._IdTransaction }, orders[1]);
            robot.Market.ITConnector.Abort();
        }

        [Fact]
        public void SettingsDialogSavesFiveLinesThatReadBack()
        {
            SmartComSingleServer server = Restart();
            SmartComServerUI form = new SmartComServerUI(server);
            // The controls are looked up by name, so the form must exist before they are filled
            // in.
            form.Show();
            form.Controls["textBoxServer"].Text = "broker.host";
            form.Controls["textBoxLogin"].Text = "trader";
            form.Controls["textBoxPassword"].Text = "secret";
            form.Controls["textBoxPort"].Text = "8443";
            ((CheckBox)form.Controls["checkBoxAutoConnect"]).Checked = true;
            ((Button)form.Controls["buttonAccept"]).PerformClick();
            // Accept saves the settings and closes the form.
            Assert.True(form.IsDisposed);
            // The checked box is saved as the text True.
            Assert.Equal(new[] { "broker.host", "trader", "secret", "8443", "True" }, File.ReadAllLines("Engine\\SmartComServer.wsxt"));
            server.AutoWatcherOn = false;
            server = Restart();
            // On reading back, the port becomes an unsigned 8443 and the flag becomes a bool.
            Assert.Equal(new object[] { "broker.host", "trader", "secret", 8443u, true },
                new object[] { server.serverName, server.userName, server.userPassword, server.Port, server.AutoWatcherOn });
        }
    }
}
