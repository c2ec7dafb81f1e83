/*
 * Holds one pattern tracker, chosen by the string in tipePattern, and forwards candle arrays,
 * new-cycle requests, drawing, dialogs and report requests to it. The constructor reads the type
 * from a per-prefics settings file and applies it through SetNewPattern. SetNewPattern deletes
 * every existing tracker, builds the matching one, subscribes to its strategy's
 * NewPatternSetEvent, saves the type and raises StatusChageEvent. Each dispatch method compares
 * tipePattern against the same eight tracker names. "none" gets its own handling in some methods,
 * and a name outside the list matches no branch.
 */
using System;
using System.Windows.Forms;

namespace Bot
{
    public class PatternTrackerTamplete
    {
        /// <summary>
        /// At most one of these tracker fields is set at a time, because SetNewPattern clears all
        /// of them before building the one named by tipePattern.
        /// </summary>
        private CandleTracker CandleTracker;
        private WaveTracker WaveTracker;
        private FractalTracker FractalTracker;
        private FractalCandleTracker FractalCandleTracker;
        private TrendTracker TrendTracker;
        private VolumeViewerTracker VolumeTracker;
        private Volume_CandleViewerTracker VolumeCandleTracker;

        private TDWTracker TDWTracker;

        /// <summary>
        /// последняя итерация цикла
        /// в режиме вычерчивания - базовая машина инкрементирует номер паттерна до появления метода GoNewCicle
        /// </summary>
        public bool lastCicleisOver;

        /// <summary>
        /// Passed to every tracker and used in the settings file name
        /// Engine\{prefics}PatternTempleteSettings.wsxt.
        /// </summary>
        private string prefics;

        /// <summary>
        /// Selects the active tracker. The recognised names are "none", "Candle", "Wave",
        /// "Fractal", "Fractal+Candle", "Trend", "Volume", "Volume+Candle" and "TDW". Assigning it
        /// directly builds no tracker; SetNewPattern does that.
        /// </summary>
        public string tipePattern;

        /// <summary>
        /// Index given at construction; StatusChageEvent reports it plus one, so an instance built
        /// with 0 reports 1.
        /// </summary>
        private int number;

        /// <summary>
        /// Raised with number + 1 after a pattern type is applied and whenever the active tracker's
        /// strategy reports a new pattern.
        /// </summary>
        public event Action<int> StatusChageEvent;

        /// <summary>
        /// Starts from "none", which the saved type replaces if the settings file exists and reads
        /// without error. SetNewPattern then builds the tracker and rewrites the file.
        /// </summary>
        public PatternTrackerTamplete(string _prefics, int _number)
        {
            tipePattern = "none";

            number = _number;
            prefics = _prefics;

            Load();
            SetNewPattern(tipePattern);
        }

        /// <summary>
        /// Switching type calls Delete on every existing tracker, not only the one being replaced.
        /// A name outside the list leaves all tracker fields null but is still stored and saved.
        /// </summary>
        public void SetNewPattern(string _typePattern)
        {
            DeleteAllPatterns();

            tipePattern = _typePattern;

            if (_typePattern == "Candle")
            {
                CandleTracker = new CandleTracker(prefics);
                CandleTracker.MyStrateg.NewPatternSetEvent += MyStrateg_NewPatternSetEvent;
            }
            else if (_typePattern == "Wave")
            {
                WaveTracker = new WaveTracker(prefics);
                WaveTracker.MyStrateg.NewPatternSetEvent += MyStrateg_NewPatternSetEvent;
            }
            else if (_typePattern == "Fractal")
            {
                FractalTracker = new FractalTracker(prefics);
                FractalTracker.MyStrateg.NewPatternSetEvent += MyStrateg_NewPatternSetEvent;
            }
            else if (_typePattern == "Fractal+Candle")
            {
                FractalCandleTracker = new FractalCandleTracker(prefics);
                FractalCandleTracker.MyStrateg.NewPatternSetEvent += MyStrateg_NewPatternSetEvent;
            }
            else if (_typePattern == "Trend")
            {
                TrendTracker = new TrendTracker(prefics);
                TrendTracker.MyStrateg.NewPatternSetEvent += MyStrateg_NewPatternSetEvent;
            }
            else if (_typePattern == "Volume")
            {
                VolumeTracker = new VolumeViewerTracker(prefics); 
                VolumeTracker.MyStrateg.NewPatternSetEvent += MyStrateg_NewPatternSetEvent;              
            }
            else if (_typePattern == "Volume+Candle")
            {
                VolumeCandleTracker = new Volume_CandleViewerTracker(prefics);
                VolumeCandleTracker.MyStrateg.NewPatternSetEvent += MyStrateg_NewPatternSetEvent;
            }
            else if (_typePattern == "TDW")
            {
                TDWTracker = new TDWTracker(prefics);
                TDWTracker.MyStrateg.NewPatternSetEvent += MyStrateg_NewPatternSetEvent;
            }
            // Persists the new type before StatusChageEvent is raised.
            Save();

            if (StatusChageEvent != null)
            {
                StatusChageEvent(number + 1);
            }
        }

        /// <summary>
        /// Hands a new candle array to the active tracker; null arrays and the "none" type are
        /// ignored.
        /// </summary>
        public void SetNewArrayIndikator(Indikators[] Array)
        {
            if (Array == null || tipePattern == "none") return;

            if (tipePattern == "Candle")
            {
                CandleTracker.SetNewPatternInStrateg(Array);
            }
            else if (tipePattern == "Wave")
            {
                // Wave, Fractal, Fractal+Candle and Trend first pass the array through
                // FractailSeparator.SetFractailInThisArray. Wave then also passes it to
                // WaveController, with the tracker's WaveLengnt and the full array length, before
                // the tracker gets it.
                FractailSeparator.SetFractailInThisArray(Array);
                WaveController.SetWaveInThisArray(Array, WaveTracker.WaveLengnt, Array.Length);
                WaveTracker.SetNewPatternInStrateg(Array);
            }
            else if (tipePattern == "Fractal")
            {
                FractailSeparator.SetFractailInThisArray(Array);
                FractalTracker.SetNewPatternInStrateg(Array);
            }
            else if (tipePattern == "Fractal+Candle")
            {
                FractailSeparator.SetFractailInThisArray(Array);
                FractalCandleTracker.SetNewPatternInStrateg(Array);
            }
            else if (tipePattern == "Trend")
            {
                FractailSeparator.SetFractailInThisArray(Array);
                TrendTracker.SetNewPatternInStrateg(Array);
            }
            else if (tipePattern == "Volume")
            {
                // Volume, Volume+Candle and TDW, like Candle, get the array without that
                // preprocessing.
                VolumeTracker.SetNewPatternInStrateg(Array);
            }
            else if (tipePattern == "Volume+Candle")
            {
                VolumeCandleTracker.SetNewPatternInStrateg(Array);
            }
            else if (tipePattern == "TDW")
            {
                TDWTracker.SetNewPatternInStrateg(Array);
            }
        }

        /// <summary>
        /// lastCicleisOver is false while the active tracker runs StartNewCicleForAutomatic and
        /// becomes true when it returns. With "none" or an unknown type it goes straight from false
        /// to true.
        /// </summary>
        public void GoNewCicle()
        {
            lastCicleisOver = false;
            if (tipePattern == "Candle")
            {
                CandleTracker.StartNewCicleForAutomatic();
            }
            else if (tipePattern == "Wave")
            {
                WaveTracker.StartNewCicleForAutomatic();
            }
            else if (tipePattern == "Fractal")
            {
                FractalTracker.StartNewCicleForAutomatic();
            }
            else if (tipePattern == "Fractal+Candle")
            {
                FractalCandleTracker.StartNewCicleForAutomatic();
            }
            else if (tipePattern == "Trend")
            {
                TrendTracker.StartNewCicleForAutomatic();
            }
            else if (tipePattern == "Volume")
            {
                VolumeTracker.StartNewCicleForAutomatic();
            }
            else if (tipePattern == "Volume+Candle")
            {
                VolumeCandleTracker.StartNewCicleForAutomatic();
            }
            else if (tipePattern == "TDW")
            {
                TDWTracker.StartNewCicleForAutomatic();
            }
            lastCicleisOver = true;
        }

        /// <summary>
        /// Forwards a strategy's pattern-set notification as a status change, with the same number
        /// + 1 value that SetNewPattern sends.
        /// </summary>
        private void MyStrateg_NewPatternSetEvent()
        {
            if (StatusChageEvent != null)
            {
                StatusChageEvent(number + 1);
            }
        }

        /// <summary>
        /// Unsubscribes before deleting each tracker, so a discarded strategy can no longer raise
        /// status changes through this object, then nulls the field.
        /// </summary>
        private void DeleteAllPatterns()
        {
            if (CandleTracker != null)
            {
                CandleTracker.MyStrateg.NewPatternSetEvent -= MyStrateg_NewPatternSetEvent;
                CandleTracker.Delete();
                CandleTracker = null;
            }
            if (WaveTracker != null)
            {
                WaveTracker.MyStrateg.NewPatternSetEvent -= MyStrateg_NewPatternSetEvent;
                WaveTracker.Delete();
                WaveTracker = null;
            }
            if (FractalTracker != null)
            {
                FractalTracker.MyStrateg.NewPatternSetEvent -= MyStrateg_NewPatternSetEvent;
                FractalTracker.Delete();
                FractalTracker = null;
            }
            if (FractalCandleTracker != null)
            {
                FractalCandleTracker.MyStrateg.NewPatternSetEvent -= MyStrateg_NewPatternSetEvent;
                FractalCandleTracker.Delete();
                FractalCandleTracker = null;
            }
            if (TrendTracker != null)
            {
                TrendTracker.MyStrateg.NewPatternSetEvent -= MyStrateg_NewPatternSetEvent;
                TrendTracker.Delete();
                TrendTracker = null;
            }
            if (VolumeTracker != null)
            {
                VolumeTracker.MyStrateg.NewPatternSetEvent -= MyStrateg_NewPatternSetEvent;
                VolumeTracker.Delete();
                VolumeTracker = null;
            }
            if (VolumeCandleTracker != null)
            {
                VolumeCandleTracker.MyStrateg.NewPatternSetEvent -= MyStrateg_NewPatternSetEvent;
                VolumeCandleTracker.Delete();
                VolumeCandleTracker = null;
            }
            if (TDWTracker != null)
            {
                TDWTracker.MyStrateg.NewPatternSetEvent -= MyStrateg_NewPatternSetEvent;
                TDWTracker.Delete();
                TDWTracker = null;
            }
        }
        /// <summary>
        /// Writes tipePattern as the only line of the settings file, replacing its content. Errors
        /// are logged, not thrown.
        /// </summary>
        public void Save()
        {
            try
            {
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter("Engine\\" + prefics + "PatternTempleteSettings.wsxt"))
                {
                    writer.WriteLine(tipePattern);
                    writer.Close();
                }
            }
            catch (Exception reportSys)
            {
                SysLog.SetMessage(DateTime.Now + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Генератор Сигналов сохранение Ошибка");
                SysLog.SetMessage(DateTime.Now + "*Fail*" + reportSys.ToString());
            }
        }
        /// <summary>
        /// Replaces tipePattern with the file's first line; an empty file yields null, which
        /// matches no tracker name. Read errors are logged and keep the previous value.
        /// </summary>
        public void Load()
        {
            if (System.IO.File.Exists("Engine\\" + prefics + "PatternTempleteSettings.wsxt") == true)
            {
                try
                {
                    using (System.IO.StreamReader reader = new System.IO.StreamReader("Engine\\" + prefics + "PatternTempleteSettings.wsxt"))
                    {
                        tipePattern = reader.ReadLine();
                        reader.Close();
                    }
                }
                catch (Exception reportSys)
                {
                    SysLog.SetMessage(DateTime.Now + "*Sys* Поток" + System.Threading.Thread.CurrentThread.ManagedThreadId + " Генератор Паттернов загрузка Ошибка");
                    SysLog.SetMessage(DateTime.Now + "*Fail*" + reportSys.ToString());
                }
            }
        }
        /// <summary>
        /// Removes the settings file and calls Delete on the active tracker. Unlike
        /// DeleteAllPatterns, it neither unsubscribes from the tracker nor clears its field.
        /// </summary>
        public void Delete()
        {
            if (System.IO.File.Exists("Engine\\" + prefics + "PatternTempleteSettings.wsxt") == true)
            {
                System.IO.File.Delete("Engine\\" + prefics + "PatternTempleteSettings.wsxt");
            }

            if (tipePattern == "Candle")
            {
                CandleTracker.Delete();
            }
            else if (tipePattern == "none")
            {
                return;
            }
            else if (tipePattern == "Wave")
            {
                WaveTracker.Delete();
            }
            else if (tipePattern == "Fractal")
            {
                FractalTracker.Delete();
            }
            else if (tipePattern == "Fractal+Candle")
            {
                FractalCandleTracker.Delete();
            }
            else if (tipePattern == "Trend")
            {
                TrendTracker.Delete();
            }
            else if (tipePattern == "Volume")
            {
                VolumeTracker.Delete();
            }
            else if (tipePattern == "Volume+Candle")
            {
                VolumeCandleTracker.Delete();
            }
            else if (tipePattern == "TDW")
            {
                TDWTracker.Delete();
            }
        }

        /// <summary>
        /// Opens the settings form for this object modally; the call returns when the form closes.
        /// </summary>
        public void ShowDialog()
        {
            PatternTrackerTampleteUI ui = new PatternTrackerTampleteUI(this);
            ui.ShowDialog();
        }

        /// <summary>
        /// Opens the active tracker's own window. For "none" a message box is shown instead, and an
        /// unknown type does nothing.
        /// </summary>
        public void ShowTrackerDialog()
        {
            if (tipePattern == "Candle")
            {
                CandleTracker.ShowUi();
            }
            else if (tipePattern == "none")
            {
                System.Windows.Forms.MessageBox.Show("Индикатор не выбран");
                return;
            }
            else if (tipePattern == "Wave")
            {
                WaveTracker.ShowUi();
            }
            else if (tipePattern == "Fractal")
            {
                FractalTracker.ShowUi();
            }
            else if (tipePattern == "Fractal+Candle")
            {
                FractalCandleTracker.ShowUi();
            }
            else if (tipePattern == "Trend")
            {
                TrendTracker.ShowUi();
            }
            else if (tipePattern == "Volume")
            {
                VolumeTracker.ShowUi();
            }
            else if (tipePattern == "Volume+Candle")
            {
                VolumeCandleTracker.ShowUi();
            }
            else if (tipePattern == "TDW")
            {
                TDWTracker.ShowUi();
            }
        }

        /// <summary>
        /// Removes every series whose name is one of the six pattern names below, then lets the
        /// active tracker redraw on the chart.
        /// </summary>
        public void PaintPatternOnThisChart(System.Windows.Forms.DataVisualization.Charting.Chart chartPattern)
        {
            if (chartPattern.Series == null) return;

            for (int i = 0; i < chartPattern.Series.Count; i++)
            {
                if (chartPattern.Series[i].Name == "CandlePattern" ||
                    chartPattern.Series[i].Name == "FractalPattern" ||
                    chartPattern.Series[i].Name == "TrendPattern" ||
                    chartPattern.Series[i].Name == "WavePattern" ||
                    chartPattern.Series[i].Name == "UpTrendPattern" ||
                    chartPattern.Series[i].Name == "DownTrendPattern")
                {
                    chartPattern.Series.RemoveAt(i);
                    // Steps back after a removal so the series that moved into slot i is still
                    // checked; e.g. with CandlePattern at 1 and WavePattern at 2, both are
                    // removed.
                    i--;
                }
            }

            if (tipePattern == "Candle")
            {
                CandleTracker.ReloadPatternOnMainChart(chartPattern);
            }
            else if (tipePattern == "Wave")
            {
                WaveTracker.ReloadPatternOnMainChart(chartPattern);
            }
            else if (tipePattern == "Fractal")
            {
                FractalTracker.ReloadPatternOnMainChart(chartPattern);
            }
            else if (tipePattern == "Fractal+Candle")
            {
                FractalCandleTracker.ReloadPatternOnMainChart(chartPattern);
            }
            else if (tipePattern == "Trend")
            {
                TrendTracker.ReloadPatternOnMainChart(chartPattern);
            }
            else if (tipePattern == "Volume")
            {
                VolumeTracker.ReloadPatternOnMainChart(chartPattern);
            }
            else if (tipePattern == "Volume+Candle")
            {
                VolumeCandleTracker.ReloadPatternOnMainChart(chartPattern);
            }
            else if (tipePattern == "TDW")
            {
                TDWTracker.ReloadPatternOnMainChart(chartPattern);
            }
        }

        /// <summary>
        /// Needs at least one chart area. If there are several, or the first is not named "Simple",
        /// all series and areas are cleared and a single "Simple" area is created before painting.
        /// </summary>
        public void PaintThisViewer(System.Windows.Forms.TextBox boxPeport, System.Windows.Forms.DataVisualization.Charting.Chart chartPattern, Label StatusLaber)
        {
            if (chartPattern.ChartAreas.Count > 1 ||
                chartPattern.ChartAreas[0].Name != "Simple")
            {
                chartPattern.Series.Clear();
                chartPattern.ChartAreas.Clear();
                chartPattern.ChartAreas.Add("Simple");
            }

            // With no tracker, the label shows "none", the report box is emptied, and every series
            // keeps its settings but loses its points.
            if (tipePattern == "none")
            {
                StatusLaber.Text = "none";
                boxPeport.Clear();
                if (chartPattern.Series != null)
                {
                    for (int i = 0; i < chartPattern.Series.Count; i++)
                    {
                        chartPattern.Series[i].Points.Clear();
                    }
                }

                return;
            }

            // The active tracker fills the report box, the chart and the label itself.
            if (tipePattern == "Candle")
            {
                CandleTracker.PaintThis(boxPeport, chartPattern, StatusLaber);
            }
            else if (tipePattern == "Wave")
            {
                WaveTracker.PaintThis(boxPeport, chartPattern, StatusLaber);
            }
            else if (tipePattern == "Fractal")
            {
                FractalTracker.PaintThis(boxPeport, chartPattern, StatusLaber);
            }
            else if (tipePattern == "Fractal+Candle")
            {
                FractalCandleTracker.PaintThis(boxPeport, chartPattern, StatusLaber);
            }
            else if (tipePattern == "Trend")
            {
                TrendTracker.PaintThis(boxPeport, chartPattern, StatusLaber);
            }
            else if (tipePattern == "Volume")
            {
                VolumeTracker.PaintThis(boxPeport, chartPattern, StatusLaber);
            }
            else if (tipePattern == "Volume+Candle")
            {
                VolumeCandleTracker.PaintThis(boxPeport, chartPattern, StatusLaber);
            }
            else if (tipePattern == "TDW")
            {
                TDWTracker.PaintThis(boxPeport, chartPattern, StatusLaber);
            }
        }

        /// <summary>
        /// Returns the active tracker's short report array for the signal generator, or null for
        /// "none" and for any name outside the list.
        /// </summary>
        public double[] GetReportForGenSignal()
        {
            if (tipePattern == "Candle")
            {
                return CandleTracker.GetShortReportForSignalGenerator();
            }
            if (tipePattern == "none")
            {
                return null;
            }
            if (tipePattern == "Wave")
            {
                return WaveTracker.GetShortReportForSignalGenerator();
            }
            if (tipePattern == "Fractal")
            {
                return FractalTracker.GetShortReportForSignalGenerator();
            }
            if (tipePattern == "Fractal+Candle")
            {
                return FractalCandleTracker.GetShortReportForSignalGenerator();
            }
            if (tipePattern == "Trend")
            {
                return TrendTracker.GetShortReportForSignalGenerator();
            }
            if (tipePattern == "Volume")
            {
                return VolumeTracker.GetShortReportForSignalGenerator();
            }
            if (tipePattern == "Volume+Candle")
            {
                return VolumeCandleTracker.GetShortReportForSignalGenerator();
            }
            if (tipePattern == "TDW")
            {
                return TDWTracker.GetShortReportForSignalGenerator();
            }

            // Reached only for a name outside the list.
            return null;
        }
    }
}
