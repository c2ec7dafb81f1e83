/*
 * Tests the static helpers: the history-line and file checks, the ID counters kept in Engine
 * files, capital saving, and the log window. Each test runs in its own WorkFolder, so the counters
 * start from no file.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Bot.Tests
{
    public class StaticTests : WorkFolder
    {
        [Theory]
        [InlineData("20140103,100000,100.00,100.53,99.99,100.39,4158", true)]
        [InlineData("20141303,100000,100.00,100.53,99.99,100.39,4158", false)]
        [InlineData("20140103,100000,100.00,100.53,99.99,100.39", false)]
        [InlineData("20140103,100000,100,00,100.53,99.99,100.39,4158", false)]
        [InlineData("20140103,100000,100.00,100.53,99.99,100.39,n/a", false)]
        public void LineCheck(string line, bool good)
        {
            Assert.Equal(good, Static.IsCandleDrasatroe(line));
        }

        [Fact]
        public void FileCheckRefusesBadEmptyAndMissingFiles()
        {
            string good = Line(new DateTime(2014, 1, 3, 10, 0, 0), 100, 100.53, 99.99, 100.39, 4158);
            Assert.True(Static.IsSaveDrasatroeApdater(WriteHistory("good.txt", new[] { good, good })));
            // One short line among good ones is enough to reject the whole file.
            Assert.False(Static.IsSaveDrasatroeApdater(WriteHistory("bad.txt", new[] { good, "20140103,110000,100", good })));
            Assert.False(Static.IsSaveDrasatroeApdater(WriteHistory("empty.txt", new string[0])));
            // A path that was never written must be refused.
            Assert.False(Static.IsSaveDrasatroeApdater(Path.Combine(Folder, "none.txt")));
        }

        [Fact]
        public void CountersGoOnFromTheirFilesAndCapitalReadsBack()
        {
            // With no file, the counter starts at 1 and saves each new value, so the file holds 2
            // after two calls.
            Assert.Equal(new[] { 1, 2 }, new[] { Static.GetIDTrans(), Static.GetIDTrans() });
            Assert.Equal(1, Static.GetIDDealGlobe());
            Assert.Equal("2", File.ReadAllLines("Engine\\IDTrans.glbtxt").Single());
            // the file a previous run left behind
            File.WriteAllText("Engine\\IDDealGlobe.glbtxt", "41\n");
            // Each counter continues from its own file: 41 gives 42, and the transaction counter
            // goes on to 3.
            Assert.Equal(42, Static.GetIDDealGlobe());
            Assert.Equal(3, Static.GetIDTrans());

            // Capital reads as 0 until SaveGeneralSet writes it.
            Assert.Equal(0, Static.GetCapital());
            Static.SaveGeneralSet(1500.5);
            Assert.Equal(1500.5, Static.GetCapital());
        }

        [Fact]
        public void SysLogWindowShowsNewLines()
        {
            SysLog.SetIsWorked(true);
            try
            {
                using (SysLogUI window = new SysLogUI())
                {
                    window.Show();
                    TextBox box = window.Controls.OfType<TextBox>().Single();
                    // The message comes from another thread; the window has to marshal it to its
                    // TextBox, which only shows up while pumping.
                    Thread writer = new Thread(() => SysLog.SetMessage("строка из потока"));
                    writer.Start();
                    Assert.True(Pump(() => box.Text.Contains("строка из потока")));
                    window.Close();
                }
            }
            finally
            {
                // Turned off in finally so that later tests do not log.
                SysLog.SetIsWorked(false);
            }
        }
    }
}
