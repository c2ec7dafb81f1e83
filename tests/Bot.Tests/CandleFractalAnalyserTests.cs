using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

namespace Bot.Tests
{
    /// <summary>
    /// The Candle and Fractal analysers started from Main: a made-up history in which the pattern repeats a known number of times.
    /// </summary>
    public class CandleFractalAnalyserTests : WorkFolder
    {
        static readonly DateTime T0 = new DateTime(2014, 1, 6, 6, 0, 0);

        static DateTime Time(int k) { return T0.AddMinutes(5 * k); }

        // ---------- Candle ----------

        /// <summary>Three-candle motif (open, high, low, close as parts of the base) followed by two deal candles.</summary>
        static readonly double[][] Motif =
        {
            new[] { 1.00, 1.03, 0.99, 1.02 }, new[] { 1.02, 1.025, 0.97, 0.98 }, new[] { 0.98, 1.05, 0.975, 1.04 },
            new[] { 1.04, 1.07, 1.03, 1.06 }, new[] { 1.06, 1.065, 1.04, 1.05 },
        };

        /// <summary>Flat candles with the motif (scaled to base) starting at each given index; returns the lines.</summary>
        static List<string> CandleHistory(int length, params (int start, double b)[] motifs)
        {
            var lines = new List<string>();
            for (int k = 0; k < length; k++)
            {
                var m = motifs.FirstOrDefault(x => k >= x.start && k < x.start + Motif.Length);
                double[] c = m.b == 0 ? new[] { 100, 100.3, 99.7, 100.1 } : Motif[k - m.start].Select(v => v * m.b).ToArray();
                lines.Add(Line(Time(k), c[0], c[1], c[2], c[3], 100));
            }
            return lines;
        }

        [Fact]
        public void CandleAnalyserFindsEveryRepeatOfTheClickedPattern()
        {
            var starts = new[] { 20, 60, 100, 140 };
            string path = WriteHistory("candle.txt", CandleHistory(200, (20, 100), (60, 100), (100, 200), (140, 100)));
            // path, timeOut, expand, lenght, min/max off, max, min, tipeWatch: as Save writes them
            File.WriteAllLines("Engine\\CandleAnalizerPatternCandleSettings.wsxt",
                new[] { path, "2", 0.0005.ToString(), "3", "False", "3000", "2000", "shadow+body" });

            var tracker = new CandleTracker("CandleAnalizer");
            CandelStrategos s = tracker.MyStrateg;
            Modal(tracker.ShowUi, form =>
            {
                Assert.True(Pump(() => s.Book != null));
                // a click on candle 22, the motif's last candle, as CandleUI.SetPattern passes it on
                s.SetPattern(s.Book, 22, tracker.lenght, tracker.expand, tracker.tipeWatch);
                Find<Button>(form, "buttonReLoad").PerformClick();
                Assert.True(Pump(() => form.Enabled && s._Deal != 0));
                Assert.Equal(s.allReport, Find<TextBox>(form, "textBoxReport").Text);
            });

            Assert.Equal(4, s._Deal);
            Assert.Contains("Всего найдено формаций: 4", s.allReport);
            Assert.Contains("Движений в плюс: 4", s.allReport);
            Assert.Contains("All: 4;", s.shortReport);
            // entry at the open after the pattern, exit at the close timeOut candles later
            for (int n = 0; n < starts.Length; n++)
            {
                Assert.Equal(s.Book[starts[n] + 3].CandleSimple.open, s.equityMaster.AllOpenAndClose[n][0]);
                Assert.Equal(s.Book[starts[n] + 4].CandleSimple.close, s.equityMaster.AllOpenAndClose[n][1]);
            }
            Assert.Null(s.equityMaster.AllOpenAndClose[4]);
            Assert.Equal(starts.SelectMany(x => new[] { x, x + 1, x + 2 }), s.Book.Where(b => b.isPatternCandle).Select(b => b.numberInArray));
        }

        static Indikators[] Book(params double[][] candles)
        {
            return candles.Select((c, k) => new Indikators(new Candle { time = Time(k), open = c[0], high = c[1], low = c[2], close = c[3] }, k)).ToArray();
        }

        [Theory]
        [InlineData("body", true, false)]
        [InlineData("shadow", false, true)]
        [InlineData("shadow+body", false, false)]
        public void CandlePatternComparesWhatTipeWatchNames(string tipeWatch, bool matchesOtherShadows, bool matchesOtherBodies)
        {
            double[] a = { 100, 103, 99, 102 }, b = { 102, 104, 101, 101 };
            double[] aHigh = { 100, 104, 99, 102 }, aLow = { 100, 103, 98, 102 }, bOpen = { 103, 104, 101, 101 }, aClose = { 100, 103, 99, 101 };
            Indikators[] book = Book(a, a, b, a, b, aHigh, b, aLow, b, a, bOpen, aClose, b);
            var pat = new CandlePattern();
            pat.SetFromBook(book, 2, 2, 0.001, tipeWatch);
            Assert.True(pat.ThisIsIt(book, 4));
            Assert.Equal(new[] { matchesOtherShadows, matchesOtherShadows, matchesOtherBodies, matchesOtherBodies },
                new[] { 6, 8, 10, 12 }.Select(k => pat.ThisIsIt(book, k)));
        }

        [Fact]
        public void CandlePatternBandIsExpandPercentOfTheFirstOpen()
        {
            // prices of each candle as percent of the first open; expand 0.01 gives a band of +-1
            double[] a = { 100, 103, 99, 102 }, b = { 102, 104, 101, 101 };
            Indikators[] book = Book(a, a, b,
                new double[] { 200, 207.8, 198, 204 }, new double[] { 204, 208, 202, 202 },
                new double[] { 200, 208.2, 198, 204 }, new double[] { 204, 208, 202, 202 });
            var pat = new CandlePattern();
            pat.SetFromBook(book, 2, 2, 0.01, "shadow+body");
            Assert.True(pat.ThisIsIt(book, 4));   // high 103.9% of the open: inside 103 +- 1
            Assert.False(pat.ThisIsIt(book, 6));  // 104.1%: outside
            Assert.False(pat.ThisIsIt(book, 2));  // the pattern itself, but too close to the start of the history
            Assert.Equal(new[] { 102.0, 101.0 }, pat.GetInCandle().Select(c => c.close));
        }

        // ---------- Fractal ----------

        /// <summary>
        /// Candles around a path that moves in legs of three steps: a small zig-zag 100-101 with, after each
        /// run of it, the motif of fractals up 106, down 100, up 110, down 103, then up 108 and back down.
        /// Returns the lines and the index of each motif's last fractal (down 103).
        /// </summary>
        static List<string> FractalHistory(int blocks, out List<int> lastFractal)
        {
            var path = new List<double> { 100 };
            lastFractal = new List<int>();
            Action<double> leg = to => { double from = path.Last(); for (int s = 1; s <= 3; s++) path.Add(from + (to - from) * s / 3); };
            for (int n = 0; n <= blocks; n++)
            {
                for (int z = 0; z < 5; z++) { leg(101); leg(100); }
                if (n == blocks)
                    break;
                leg(106); leg(100); leg(110); leg(103);
                lastFractal.Add(path.Count - 1);
                leg(108); leg(100);
            }
            return path.Select((p, k) => Line(Time(k), p * 0.9995, p * 1.002, p * 0.998, p * 1.0005, 100)).ToList();
        }

        [Fact]
        public void FractalAnalyserFindsEveryRepeatOfTheClickedPattern()
        {
            List<int> last;
            string path = WriteHistory("fractal.txt", FractalHistory(4, out last));
            // path, expand, WaveCount, min/max off, max, min, timeOut: as Save writes them
            File.WriteAllLines("Engine\\FractalAnalizerPatternSettings.wsxt",
                new[] { path, 0.0005.ToString(), "4", "False", "3000", "2000", "2" });

            var tracker = new FractalTracker("FractalAnalizer");
            FractalStrateg s = tracker.MyStrateg;
            Modal(tracker.ShowUi, form =>
            {
                Assert.True(Pump(() => s.Book != null));
                // a click one candle after the motif's last fractal, as FractalUI.SetPattern passes it on
                s.SetPattern(s.Book, last[1] + 1, tracker.WaveCount, tracker.expand);
                Find<Button>(form, "buttonReLoad").PerformClick();
                Assert.True(Pump(() => form.Enabled && s._Deal != 0));
                Assert.Equal(s.report, Find<TextBox>(form, "textBoxReport").Text);
            });

            Assert.Equal(4, s._Deal);
            Assert.Equal(last, s.FindInTest.Select(f => f.candle.Last().numberInArray));
            Assert.Contains("Всего найдено формаций: 4", s.report);
            Assert.Contains("Всего: 4;", s.report);
            Assert.Contains("All: 4", s.shortReport);
            // the fractal is known two candles later: entry at the open of the third, exit timeOut candles on
            for (int n = 0; n < last.Count; n++)
            {
                Assert.Equal(s.Book[last[n] + 3].CandleSimple.open, s.equityMaster.AllOpenAndClose[n][0]);
                Assert.Equal(s.Book[last[n] + 4].CandleSimple.close, s.equityMaster.AllOpenAndClose[n][1]);
            }
            Assert.Null(s.equityMaster.AllOpenAndClose[4]);
            Assert.Equal(4 * 10, s.Book.Count(b => b.isPatternCandle));
        }

        /// <summary>A clearing window around one candle drops the match whose own candle or exit check candle it holds.</summary>
        [Theory]
        [InlineData(0, 3)]
        [InlineData(1, 3)]
        [InlineData(3, 4)]
        public void FractalMatchesInClearingTimeAreSkipped(int offset, int expected)
        {
            List<int> last;
            List<string> lines = FractalHistory(4, out last);
            DateTime t = Time(last[2] + offset);
            File.WriteAllLines("Engine\\TestFilterKliring.wsxt", new[]
            {
                t.AddMinutes(-1).ToString("H;m;") + t.AddMinutes(1).ToString("H;m;") + "True;",
                "0;0;0;0;False;", "0;0;0;0;False;", "0;0;0;0;False;", "0;0;0;0;False;",
            });
            var s = new FractalStrateg("Test");
            s.Book = lines.Select((l, k) => { var c = new Candle(); c.SetCandleFromString(l); return new Indikators(c, k); }).ToArray();
            FractailSeparator.SetFractailInThisArray(s.Book);
            s.SetPattern(s.Book, last[0], 4, 0.0005);
            s.BeckTest(2);
            Assert.Equal(expected, s._Deal);
            Assert.Equal(expected == 4, s.FindInTest.Any(f => f.candle.Last().numberInArray == last[2]));
        }

        // ---------- helpers ----------

        /// <summary>Opens a window modally, as Main does, runs the steps on it from the message loop, then closes it.</summary>
        static void Modal(Action show, Action<Form> steps)
        {
            ExceptionDispatchInfo error = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (o, e) =>
            {
                timer.Stop();
                Form form = Application.OpenForms.Cast<Form>().Last();
                try { steps(form); }
                catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
                form.Close();
            };
            timer.Start();
            show();
            timer.Dispose();
            if (error != null)
                error.Throw();
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
