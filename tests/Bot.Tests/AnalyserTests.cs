/*
 * xUnit tests that drive each analyser tracker the way its window would, using deterministic
 * synthetic history and reflection on the trackers' private UI fields and event handlers. History
 * writes the candle file, Click moves the chart cursor and runs the window's cursor handler, and
 * Ends subscribes to BackTestIsOverEvent before starting a run and waits for it. Most tests follow
 * the same order: set pathToHistory, LoadBook, set a tolerance, Click a candle, then start Reload,
 * "+1" or Mining through Ends. The static ColorKeeper colours are shared by every tracker, so the
 * constructor resets them before each test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace Bot.Tests
{
    /// <summary>
    /// The analysers as Main opens them: history, a click on a candle, Reload, "+1", Mining, auto-fit.
    /// </summary>
    public class AnalyserTests : WorkFolder
    {
        /// <summary>
        /// Instance members only, public or not, so Field and Call never find static members.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// xUnit builds a new instance of the class for every test, so these static colours are
        /// reset each time. This matters because NumbersFirstCandles compares marked candles
        /// against PatternCandleColor, and the colour test overwrites all four colours.
        /// </summary>
        public AnalyserTests()
        {
            // what ColorKeeper.FirstLoad sets when there is no colour file (Main_Load calls it)
            ColorKeeper.UpCandleColor = Color.Green;
            ColorKeeper.DownCandleColor = Color.Red;
            ColorKeeper.PatternCandleColor = Color.Black;
            ColorKeeper.BackColor = Color.WhiteSmoke;
        }

        // five-minute candles 10:00-19:00: a slow wave with noise, volumes repeating every six candles
        string History(int count = 300)
        {
            // The fixed seed gives the same candles on every call. The fixed candle indices (100,
            // 150, 200, 280) and the exact single-match counts in the tests therefore always land
            // on the same data.
            Random r = new Random(7);
            double p = 100;
            DateTime t = new DateTime(2014, 1, 3, 10, 0, 0);
            List<string> lines = new List<string>();
            for (int i = 0; i < count; i++)
            {
                // Each open is the previous close, so the candles chain. Sin(i/6.0) repeats about
                // every 37.7 candles with an amplitude of 0.3, and the noise adds up to ±0.3.
                double o = p, c = o + 0.3 * Math.Sin(i / 6.0) + (r.NextDouble() - 0.5) * 0.6;
                // The wick reaches up to 0.2 beyond the body on each side. Volume is 1000 plus (i
                // % 6) * 10 plus 0-4. For example, i = 8 gives 8 % 6 = 2, so the volume is 1020 to
                // 1024.
                lines.Add(Line(t, o, Math.Max(o, c) + r.NextDouble() * 0.2, Math.Min(o, c) - r.NextDouble() * 0.2, c, 1000 + i % 6 * 10 + r.Next(5)));
                p = c;
                t = t.AddMinutes(5);
                // At 18:55 plus five minutes the hour becomes 19, so the time jumps to 10:00 the
                // next day. That gives 108 candles a day, and the default 300 candles span 108 +
                // 108 + 84.
                if (t.Hour >= 19)
                    t = t.Date.AddDays(1).AddHours(10);
            }
            // The returned path is what every test assigns to pathToHistory.
            return WriteHistory("hist.txt", lines);
        }

        static T Field<T>(object o, string name)
        {
            // GetType().GetField does not return private fields declared in a base class. If the
            // name is not found on the runtime type, GetValue is called on null and throws.
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        static void Call(object o, string method, params object[] args)
        {
            // GetMethod throws AmbiguousMatchException when the name is overloaded. Any exception
            // from the invoked method arrives wrapped in TargetInvocationException.
            o.GetType().GetMethod(method, Any).Invoke(o, args);
        }

        // a click on a candle of the analyser's chart
        static void Click(object tracker, int candle)
        {
            // UI is the tracker's analyser window, and chart is the chart inside that window.
            Form ui = Field<Form>(tracker, "UI");
            Chart chart = Field<Chart>(ui, "chart");
            chart.ChartAreas[0].CursorX.Position = candle;
            // The handler is invoked directly with empty event arguments, so the test depends on
            // the handler reading the position from the chart area set just above.
            Call(ui, "chart1_CursorPositionChanged", chart, new CursorEventArgs());
        }

        // starts a back-test (Reload, "+1", Mining) and waits for the tracker's BackTestIsOverEvent
        static void Ends(object tracker, Func<bool> start)
        {
            // The handler is attached before start runs, so an event raised during start is not
            // lost. Each call adds another handler, and handlers from earlier calls only set their
            // own captured flags.
            bool over = false;
            tracker.GetType().GetEvent("BackTestIsOverEvent").AddEventHandler(tracker, new Action(() => over = true));
            // The start delegate must report success. Methods that return void are wrapped in a
            // lambda that returns true.
            Assert.True(start());
            // The run gets up to 30000 as the wait limit passed to Pump.
            Assert.True(Pump(() => over, 30000), "no BackTestIsOverEvent");
        }

        [Fact]
        public void WaveReloadReportsAndPlusOneTakesTheNextPattern()
        {
            WaveTracker t = new WaveTracker("WaveAnalizer");
            t.pathToHistory = History();
            t.LoadBook();
            t.expand = 0.01;
            Click(t, 150);
            Ends(t, t.StartNewCicleForUser);
            Assert.True(t.MyStrateg._Deal > 0);
            Assert.Contains("Всего найдено формаций: " + t.MyStrateg._Deal, t.MyStrateg.report);

            // This is the index of the current pattern's last candle, which "+1" must move
            // forward.
            int last = t.MyStrateg.Pat.candle.Last().numberInArray;
            Ends(t, () => { t.StartNewCicleForNext(); return true; });
            Assert.True(t.MyStrateg.Pat.candle.Last().numberInArray > last);
        }

        [Fact]
        public void WaveAutoFitKeepsThePickedTolerance()
        {
            WaveTracker t = new WaveTracker("WaveAnalizer");
            t.pathToHistory = History();
            t.LoadBook();
            t.expand = 0.0002;
            Click(t, 150);
            // The two numbers are the lowest and highest acceptable deal counts. The later
            // auto-fit tests assert results within exactly these ranges.
            t.SetMaxMinFromString("10_50");
            Ends(t, t.StartNewCicleForUser);
            Click(t, 200);
            // After the auto-fit run, a fresh click at 200 must still build its pattern with the
            // 0.0002 tolerance picked above.
            Assert.Equal(0.0002, t.MyStrateg.Pat.expand);
        }

        [Fact]
        public void TrendReloadReportsAndTheChartShowsFractals()
        {
            TrendTracker t = new TrendTracker("TrendAnalizer");
            t.pathToHistory = History();
            t.LoadBook();
            Series fractals = Field<Chart>(Field<Form>(t, "UI"), "chart").Series.FindByName("SeriesFractal");
            // A candle that is both an up and a down fractal counts as two points. The series must
            // hold exactly that many points, and more than 10 of them.
            Assert.Equal(t.MyStrateg.Book.Sum(c => c.Fractal == null ? 0 : (c.Fractal.IsUp ? 1 : 0) + (c.Fractal.IsDown ? 1 : 0)), fractals.Points.Count);
            Assert.True(fractals.Points.Count > 10);

            t.expand = 0.02;
            Click(t, 150);
            Ends(t, t.StartNewCicleForUser);
            Assert.True(t.MyStrateg._Deal > 0);
            Assert.Contains("Всего найдено формаций", t.MyStrateg.report);
        }

        [Fact]
        public void TrendMiningStopsOnAPatternWithEnoughDeals()
        {
            TrendTracker t = new TrendTracker("TrendAnalizer");
            t.pathToHistory = History();
            t.LoadBook();
            t.expand = 0.005;
            Click(t, 100);
            // The test then expects at least 3 deals and a profit above -0.3, which matches the
            // last two arguments.
            t.SetSettings("Long", -100, -0.3, 3);
            // Mining runs until a pattern meets the settings, so its own _Deal and profit are what
            // the test checks.
            Ends(t, t.StartNewCicleForomPatternParams);
            Assert.True(t.MyStrateg._Deal >= 3);
            Assert.True(t.MyStrateg.profit > -0.3);
        }

        [Fact]
        public void FractalCandleReloadsAndAutoFitWidensTheTolerance()
        {
            FractalCandleTracker t = new FractalCandleTracker("FractalCandleAnalizer");
            t.pathToHistory = History();
            t.LoadBook();
            t.expandFractal = 0.01;
            t.expandCandle = 0.1;
            Click(t, 150);
            Ends(t, t.StartNewCicleForUser);
            // With these narrow tolerances, the only formation found is the clicked one itself.
            Assert.Equal(1, t.MyStrateg._Deal);
            Assert.Contains("Всего найдено формаций: 1", t.MyStrateg.report);

            t.SetMaxMinFromString("2_50");
            Ends(t, t.StartNewCicleForUser);
            Assert.InRange(t.MyStrateg._Deal, 2, 50);
            // Reaching 2-50 deals required widening the fractal tolerance above the 0.01 it
            // started from.
            Assert.True(t.MyStrateg.Pat.expandFractal > 0.01);
        }

        [Fact]
        public void FractalCandleDrawsItsZigZagAtTheFractalExtremes()
        {
            FractalCandleTracker t = new FractalCandleTracker("FractalCandleAnalizer");
            t.pathToHistory = History();
            t.LoadBook();
            Click(t, 150);
            // This is a separate bare chart, not the analyser's own. Its single series has X =
            // numberInArray and Y = close, which ReloadPatternOnMainChart draws against.
            Chart chart = new Chart();
            chart.ChartAreas.Add(new ChartArea());
            chart.Series.Add(new Series());
            foreach (Indikators c in t.MyStrateg.Book)
                chart.Series[0].Points.AddXY(c.numberInArray, c.CandleSimple.close);
            t.ReloadPatternOnMainChart(chart);
            Fractal[] pattern = t.MyStrateg.Pat.pattern;
            // Point i of "WavePattern" must sit at fractal i's low when IsDown is set, and at its
            // high otherwise. A fractal that is both up and down is drawn at its low.
            Assert.Equal(pattern.Select(f => f.IsDown ? f.LowPrise : f.Hiprise),
                Enumerable.Range(0, pattern.Length).Select(i => chart.Series.FindByName("WavePattern").Points[i].YValues[0]));
        }

        [Fact]
        public void VolumeReloadReports()
        {
            VolumeViewerTracker t = new VolumeViewerTracker("VolumeAnalizer");
            t.pathToHistory = History();
            t.LoadBook();
            t.expand = 0.005;
            Click(t, 150);
            Ends(t, t.StartNewCicleForUser);
            Assert.True(t.MyStrateg._Deal > 1);
            Assert.Contains("Всего найдено формаций: " + t.MyStrateg._Deal, t.MyStrateg.allReport);

            // the pattern restored from its text finds what it found
            VolumeViewerPattern again = new VolumeViewerPattern();
            // The pattern is round-tripped through ToString and SetFromString into a fresh
            // instance.
            again.SetFromString(t.MyStrateg.Pat.ToString());
            Indikators[] book = t.MyStrateg.Book;
            Assert.Equal(t.MyStrateg.Pat._lenght, again._lenght);
            // The second argument of ThisIsIt is a book index. Both patterns must accept exactly
            // the same indices over the whole book.
            Assert.Equal(Enumerable.Range(0, book.Length).Where(i => t.MyStrateg.Pat.ThisIsIt(book, i)), Enumerable.Range(0, book.Length).Where(i => again.ThisIsIt(book, i)));
        }

        [Fact]
        public void VolumeCandleReloadsAndAutoFitWidensTheTolerance()
        {
            Volume_CandleViewerTracker t = new Volume_CandleViewerTracker("VolumeCandleAnalizer");
            t.pathToHistory = History();
            t.LoadBook();
            t.expandCandle = 0.05;
            Click(t, 150);
            Ends(t, t.StartNewCicleForUser);
            Assert.Equal(1, t.MyStrateg._Deal);
            Assert.Contains("Всего найдено формаций: 1", t.MyStrateg.allReport);

            // the candle corridors and the kind of check come back from the text with the volumes
            Volume_CandleViewerPattern again = new Volume_CandleViewerPattern();
            again.SetFromString(t.MyStrateg.Pat.ToString());
            Indikators[] book = t.MyStrateg.Book;
            Assert.Equal(t.MyStrateg.Pat._lenght, again._lenght);
            // Only the clicked candle 150 matches, so ThisIsIt anchors the pattern at the clicked
            // index.
            Assert.Equal(new[] { 150 }, Enumerable.Range(0, book.Length).Where(i => again.ThisIsIt(book, i)));

            t.SetMaxMinFromString("10_50");
            Ends(t, t.StartNewCicleForUser);
            Assert.InRange(t.MyStrateg._Deal, 10, 50);
        }

        [Fact]
        public void TdwReloadReportsAndSkipsClearingWindows()
        {
            TDWTracker t = new TDWTracker("TDWAnalizer");
            t.pathToHistory = History();
            t.LoadBook();
            Click(t, 150);
            Ends(t, t.StartNewCicleForUser);
            Assert.True(t.MyStrateg._Deal > 1);
            Assert.Contains("Всего найдено формаций: " + t.MyStrateg._Deal, t.MyStrateg.allReport);

            // "Перерывы": a window over the whole trading day leaves nothing to test
            t.MyStrateg.kliringFilter.SetModelFromThisPiker(Picker(9, 0, true), Picker(20, 0, false), 0);
            Ends(t, t.StartNewCicleForUser);
            Assert.Equal(0, t.MyStrateg._Deal);
        }

        static DateTimePicker Picker(int hour, int minute, bool on)
        {
            // Only the time of day matters: the clearing test checks these 2000-01-01 pickers
            // against times on 2014 dates.
            return new DateTimePicker { ShowCheckBox = true, Value = new DateTime(2000, 1, 1, hour, minute, 0), Checked = on };
        }

        [Fact]
        public void TdwFiltersSurviveAReopenAndItsButtonsOpenColoursAndClearingWindows()
        {
            TDWTracker t = new TDWTracker("TDWAnalizer");
            t.pathToHistory = History();
            t.WatchDay = true;
            t.WatchHour = true;
            t.WatchMinute = false;
            // Save stores the Watch flags and the history path. The next tracker shows 300 points
            // without a LoadBook call.
            t.Save();

            t = new TDWTracker("TDWAnalizer");
            Form ui = Field<Form>(t, "UI");
            ui.Show();
            // Show starts loading the saved history, and the test waits until all 300 candles are
            // on the chart.
            Assert.True(Pump(() => Field<Chart>(ui, "chart").Series[0].Points.Count == 300));
            List<string> opened = new List<string>();
            // This is a Windows Forms timer, so it ticks only while a message loop runs. The two
            // clicks open their windows modally; otherwise the timer would be stopped before any
            // tick and the list would stay empty.
            Timer close = new Timer { Interval = 100 };
            close.Tick += (s, e) =>
            {
                foreach (Form window in Application.OpenForms.OfType<Form>().Where(w => w is ColorKeeperUI || w is FilterKliringUI).ToList())
                {
                    opened.Add(window.GetType().Name);
                    window.Close();
                }
            };
            close.Start();
            Field<Button>(ui, "buttonColor").PerformClick();
            Field<Button>(ui, "buttonFilterKliring").PerformClick();
            close.Stop();
            ui.Close();
            // Both windows must have opened, colours first, in the order of the clicks.
            Assert.Equal(new[] { "ColorKeeperUI", "FilterKliringUI" }, opened);

            t = new TDWTracker("TDWAnalizer");
            // The test waits for the background load before reading the flags, so the loading
            // thread does not outlive the test.
            Assert.True(Pump(() => t.MyStrateg.Book != null));
            Assert.Equal(new[] { true, true, false }, new[] { t.WatchDay, t.WatchHour, t.WatchMinute });
        }

        [Fact]
        public void DropDownPicksReachTheirHandlers()
        {
            // Mono raises no TextChanged when an item of a drop-down list is picked
            CandleTracker t = new CandleTracker("CandleAnalizer");
            t.pathToHistory = History();
            t.Save();
            t = new CandleTracker("CandleAnalizer");
            // the history loads on a thread of its own, which must not outlive this test's folder
            Assert.True(Pump(() => t.MyStrateg.Book != null));
            Form ui = Field<Form>(t, "UI");
            ui.Show();
            ComboBox length = Field<ComboBox>(ui, "comboBoxLenght");
            // The value picked always differs from the current length, so a handler that never ran
            // would leave the assertion failing.
            length.SelectedItem = t.lenght == 4 ? "3" : "4";
            Assert.Equal(Convert.ToInt32(length.SelectedItem), t.lenght);
            ui.Close();

            PatternTrackerTampleteUI slot = new PatternTrackerTampleteUI(new PatternTrackerTamplete("W", 1));
            slot.Show();
            Field<ComboBox>(slot, "comboBoxIndikatorSelect").SelectedItem = "Candle";
            // Picking "Candle" is what must reveal the accept button.
            Assert.True(Field<Button>(slot, "buttonAccept").Visible);
            slot.Close();
        }

        [Fact]
        public void AnalyserWindowClosedAfterShowUiStillTakesItsTrackersEvents()
        {
            // a Viewer slot goes on feeding its tracker from a worker thread after "Настроить"
            CandleTracker t = new CandleTracker("CandleAnalizer");
            t.pathToHistory = History();
            t.LoadBook();
            Form ui = Field<Form>(t, "UI");
            // The window is closed 100 ms after ShowUi, so the call below reaches a tracker whose
            // window is already gone.
            Timer close = new Timer { Interval = 100 };
            close.Tick += (s, e) => { close.Stop(); ui.Close(); };
            close.Start();
            t.ShowUi();
            Exception error = null;
            bool done = false;
            new System.Threading.Thread(() =>
            {
                // An exception left unhandled on a plain thread would end the test process, so it
                // is caught and checked on the test thread.
                try { t.SetNewPatternInStrateg(t.MyStrateg.Book); }
                catch (Exception e) { error = e; }
                // done is set whether or not the call threw, so the wait always finishes.
                done = true;
            }).Start();
            Assert.True(Pump(() => done));
            Assert.Null(error);
        }

        [Fact]
        public void HistoryWithAHeaderLoadsAndAMovedHistoryIsLeftOut()
        {
            string path = History();
            // This adds a column header line in front of the 300 candle lines. Both loaders must
            // skip it and still read exactly 300 candles.
            System.IO.File.WriteAllLines(path, new[] { "<DATE>,<TIME>,<OPEN>,<HIGH>,<LOW>,<CLOSE>,<VOL>" }.Concat(System.IO.File.ReadAllLines(path)));
            WaveTracker wave = new WaveTracker("WaveAnalizer");
            FractalCandleTracker fractalCandle = new FractalCandleTracker("FractalCandleAnalizer");
            wave.pathToHistory = fractalCandle.pathToHistory = path;
            wave.LoadBook();
            fractalCandle.LoadBook();
            Assert.Equal(300, wave.MyStrateg.Book.Length);
            Assert.Equal(300, fractalCandle.MyStrateg.Book.Length);

            // the saved path of a file moved away since: the load at the tracker's start keeps the book
            wave.pathToHistory = fractalCandle.pathToHistory = System.IO.Path.Combine(Folder, "moved.txt");
            wave.LoadBook();
            fractalCandle.LoadBook();
            Assert.Equal(300, wave.MyStrateg.Book.Length);
        }

        [Fact]
        public void MiningThatMeetsNoThresholdStopsAtTheEndOfTheHistory()
        {
            string path = History();
            // The eight trackers share no type visible here, so every call goes through
            // reflection.
            foreach (object t in new object[] { new CandleTracker("CandleAnalizer"), new WaveTracker("WaveAnalizer"),
                new FractalTracker("FractalAnalizer"), new FractalCandleTracker("FractalCandleAnalizer"), new TrendTracker("TrendAnalizer"),
                new VolumeViewerTracker("VolumeAnalizer"), new Volume_CandleViewerTracker("VolumeCandleAnalizer"), new TDWTracker("TDWAnalizer") })
            {
                t.GetType().GetField("pathToHistory").SetValue(t, path);
                Call(t, "LoadBook");
                // Candle 280 leaves only 20 candles after the pattern.
                Click(t, 280);
                // No pattern can reach these thresholds, so Mining must end when the history runs
                // out and still raise BackTestIsOverEvent within each run's wait limit.
                Call(t, "SetSettings", "Long", 100.0, 100.0, 100000);
                Ends(t, () => (bool)t.GetType().GetMethod("StartNewCicleForomPatternParams").Invoke(t, null));
            }
        }

        [Fact]
        public void CandleMatchNumbersStandOnTheFirstCandleOfEachMatch()
        {
            CandleTracker t = new CandleTracker("CandleAnalizer");
            t.pathToHistory = History();
            t.LoadBook();
            // Two-candle patterns with a tight tolerance give several separate matches.
            t.lenght = 2;
            t.expand = 0.003;
            Click(t, 150);
            Ends(t, t.StartNewCicleForUser);
            Indikators[] book = t.MyStrateg.Book;
            DataPointCollection points = Field<Chart>(Field<Form>(t, "UI"), "chart").Series[0].Points;
            // A run of marked candles counts once. For example, marks at 40, 41, 150 and 151 give
            // starts 40 and 150.
            List<int> starts = Enumerable.Range(0, book.Length).Where(i => book[i].isPatternCandle && (i == 0 || !book[i - 1].isPatternCandle)).ToList();
            Assert.True(starts.Count > 1);
            // Only the first candle of each run carries a tag, numbered from 1 in history order.
            // The example above expects "40:1" and "150:2" and no other tags.
            Assert.Equal(starts.Select((i, n) => i + ":" + (n + 1)),
                Enumerable.Range(0, book.Length).Where(i => points[i].Tag != null).Select(i => i + ":" + points[i].Tag));
        }

        [Fact]
        public void ReloadOnAShortHistoryNumbersAMatchAtOrBeforeTheCursor()
        {
            // under 200 candles the chart is not zoomed
            string path = History(150);
            // The same 150-candle file is loaded by four trackers in turn.
            CandleTracker candle = new CandleTracker("CandleAnalizer");
            candle.pathToHistory = path;
            candle.LoadBook();
            candle.lenght = 2;
            candle.expand = 0.003;
            NumbersFromTheCursor(candle);
            VolumeViewerTracker volume = new VolumeViewerTracker("VolumeAnalizer");
            volume.pathToHistory = path;
            volume.LoadBook();
            volume.expand = 0.005;
            NumbersFromTheCursor(volume);
            Volume_CandleViewerTracker volumeCandle = new Volume_CandleViewerTracker("VolumeCandleAnalizer");
            volumeCandle.pathToHistory = path;
            volumeCandle.LoadBook();
            volumeCandle.expandCandle = 0.05;
            NumbersFromTheCursor(volumeCandle);
            TDWTracker tdw = new TDWTracker("TDWAnalizer");
            tdw.pathToHistory = path;
            tdw.LoadBook();
            NumbersFromTheCursor(tdw);
        }

        // a click on candle 140 and Reload: the number box shows the last match starting at or before it
        static void NumbersFromTheCursor(object tracker)
        {
            Click(tracker, 140);
            Ends(tracker, () => (bool)tracker.GetType().GetMethod("StartNewCicleForUser").Invoke(tracker, null));
            Form ui = Field<Form>(tracker, "UI");
            DataPointCollection points = Field<Chart>(ui, "chart").Series[0].Points;
            // Range(0, 141) covers candles 0-140. With tags at 30 ("1"), 120 ("2") and 145 ("3"),
            // the expected value is 2. With no tag up to 140, LastOrDefault gives 0.
            int match = Enumerable.Range(0, 141).Where(i => points[i].Tag != null).Select(i => Convert.ToInt32(points[i].Tag)).LastOrDefault();
            Assert.Equal(match, Field<NumericUpDown>(ui, "numericUpDownNumberPattern").Value);
        }

        [Fact]
        public void WaveFractalCandleAndTrendNumberTheFirstCandleOfEachMatch()
        {
            string path = History();
            WaveTracker wave = new WaveTracker("WaveAnalizer");
            wave.pathToHistory = path;
            wave.LoadBook();
            wave.expand = 0.01;
            Click(wave, 150);
            Ends(wave, wave.StartNewCicleForUser);
            // Each analyser names its matched candles differently: candle, candleFromFractal and
            // candleForStatistic.
            NumbersFirstCandles(wave, wave.MyStrateg.FindInTest.Select(m => m.candle));
            FractalCandleTracker fractalCandle = new FractalCandleTracker("FractalCandleAnalizer");
            fractalCandle.pathToHistory = path;
            fractalCandle.LoadBook();
            fractalCandle.expandFractal = 0.05;
            fractalCandle.expandCandle = 0.5;
            Click(fractalCandle, 150);
            Ends(fractalCandle, fractalCandle.StartNewCicleForUser);
            NumbersFirstCandles(fractalCandle, fractalCandle.MyStrateg.FindInTest.Select(m => m.candleFromFractal));
            TrendTracker trend = new TrendTracker("TrendAnalizer");
            trend.pathToHistory = path;
            trend.LoadBook();
            trend.expand = 0.02;
            Click(trend, 150);
            Ends(trend, trend.StartNewCicleForUser);
            NumbersFirstCandles(trend, trend.MyStrateg.FindInTest.Select(m => m.candleForStatistic));
        }

        // the matches' candles are coloured, and each coloured run is numbered on its first candle
        static void NumbersFirstCandles(object tracker, IEnumerable<Indikators[]> matches)
        {
            // A candle in several matches is counted once. Point indices are assumed to equal
            // numberInArray.
            HashSet<int> marked = new HashSet<int>(matches.SelectMany(m => m.Select(c => c.numberInArray)));
            // For example, marks {10, 11, 12, 40, 41} give starts 10 and 40, so the tags "10:1"
            // and "40:2" are expected.
            List<int> starts = marked.Where(i => !marked.Contains(i - 1)).OrderBy(i => i).ToList();
            Assert.True(starts.Count > 1);
            DataPointCollection points = Field<Chart>(Field<Form>(tracker, "UI"), "chart").Series[0].Points;
            Assert.Equal(starts.Select((i, n) => i + ":" + (n + 1)),
                Enumerable.Range(0, points.Count).Where(i => points[i].Tag != null).Select(i => i + ":" + points[i].Tag));
            // Every marked candle must take the pattern colour, which the constructor sets to
            // black.
            Assert.All(marked, i => Assert.Equal(ColorKeeper.PatternCandleColor, points[i].Color));
        }

        [Fact]
        public void ChangedSettingsReSetAPatternTakenWithoutTheCursor()
        {
            string path = History();
            CandleTracker candle = new CandleTracker("CandleAnalizer");
            candle.pathToHistory = path;
            candle.LoadBook();
            ReSetsWithoutCursor(candle, () => candle.MyStrateg.shortReport);
            VolumeViewerTracker volume = new VolumeViewerTracker("VolumeAnalizer");
            volume.pathToHistory = path;
            volume.LoadBook();
            ReSetsWithoutCursor(volume, () => volume.MyStrateg.shortReport);
            Volume_CandleViewerTracker volumeCandle = new Volume_CandleViewerTracker("VolumeCandleAnalizer");
            volumeCandle.pathToHistory = path;
            volumeCandle.LoadBook();
            ReSetsWithoutCursor(volumeCandle, () => volumeCandle.MyStrateg.shortReport);
            FractalCandleTracker fractalCandle = new FractalCandleTracker("FractalCandleAnalizer");
            fractalCandle.pathToHistory = path;
            fractalCandle.LoadBook();
            ReSetsWithoutCursor(fractalCandle, () => fractalCandle.MyStrateg.shortReport);
        }

        // "+1" with no candle clicked, Reload, then a new tolerance: the pattern is set again, untested
        static void ReSetsWithoutCursor(object tracker, Func<string> report)
        {
            // No candle has been clicked, so the pattern comes from "+1" alone.
            Call(tracker, "SetNextPatternInStrateg");
            Ends(tracker, () => (bool)tracker.GetType().GetMethod("StartNewCicleForUser").Invoke(tracker, null));
            Assert.NotEqual("Не исследован", report());
            // The handler gets a null sender, so it must not depend on the control that raised it.
            Call(Field<Form>(tracker, "UI"), "comboBoxExpand_TextChanged", null, EventArgs.Empty);
            // A new tolerance must drop the tested result back to the untested text.
            Assert.Equal("Не исследован", report());
        }

        [Fact]
        public void ClearingWindowsReadBackAndCoverTheirInsideOnly()
        {
            FilterKliring filter = new FilterKliring("WaveAnalizer");
            // Slot 0 runs 13:50-15:10 and is switched on through the start picker's box. The end
            // box is left off, and the window still applies.
            filter.SetModelFromThisPiker(Picker(13, 50, true), Picker(15, 10, false), 0);
            // Slot 1 is off. The 11:00 check below falls inside its 10:00-18:00 span and must not
            // count as clearing.
            filter.SetModelFromThisPiker(Picker(10, 0, false), Picker(18, 0, false), 1);
            filter.Save();
            filter = new FilterKliring("WaveAnalizer");
            // Only the start picker shows a checkbox, so its Checked state can carry the slot's on
            // flag back.
            DateTimePicker start = new DateTimePicker { ShowCheckBox = true }, end = new DateTimePicker();
            filter.SetThisBoxFromModel(start, end, 0);
            Assert.Equal(new[] { "13:50", "15:10", "True" }, new[] { start.Value.ToString("HH:mm"), end.Value.ToString("HH:mm"), start.Checked.ToString() });

            Func<int, int, bool> at = (h, m) => filter.IsKliring(new DateTime(2014, 1, 3, h, m, 0));
            // The edges lie outside the window: 13:50 and 15:10 are false, while 13:51 through
            // 15:09 are true.
            Assert.Equal(new[] { false, true, true, true, true, false, false },
                new[] { at(13, 50), at(13, 51), at(14, 0), at(14, 59), at(15, 9), at(15, 10), at(11, 0) });
        }

        [Fact]
        public void ColoursReadBackAndWaveWithoutHistoryTakesTheirChange()
        {
            // A wave tracker is created with no history before the colours change, and the change
            // must still reach it.
            new WaveTracker("WaveAnalizer");
            ColorKeeper.UpCandleColor = Color.Blue;
            ColorKeeper.DownCandleColor = Color.Orange;
            ColorKeeper.PatternCandleColor = Color.Purple;
            ColorKeeper.BackColor = Color.Ivory;
            ColorKeeper.Save();

            // Clearing all four colours makes sure the values checked next come from the saved
            // file.
            ColorKeeper.UpCandleColor = ColorKeeper.DownCandleColor = ColorKeeper.PatternCandleColor = ColorKeeper.BackColor = Color.Empty;
            // Windows of earlier tests stay subscribed to the repaint event: wait for the last colour read instead.
            ColorKeeper.FirstLoad();
            Assert.True(Pump(() => ColorKeeper.BackColor.ToArgb() == Color.Ivory.ToArgb()));
            // The colours are compared by ARGB, because Color equality also compares whether a
            // colour is a named one.
            Assert.Equal(new[] { Color.Blue, Color.Orange, Color.Purple, Color.Ivory }.Select(c => c.ToArgb()),
                new[] { ColorKeeper.UpCandleColor, ColorKeeper.DownCandleColor, ColorKeeper.PatternCandleColor, ColorKeeper.BackColor }.Select(c => c.ToArgb()));
        }
    }
}
