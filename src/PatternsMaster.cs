/*
 * Runs six pattern trackers over one shared candle array, each on its own background thread, and
 * records when a whole cycle has finished. SetNewData stores the array and calls StartCicle.
 * StartCicle hands the array to every tracker, starts GoNewCicle for those whose tipePattern is
 * not "none" and marks the rest finished at once. It then starts a watcher that sets
 * AllCicleIsOver once all six lastCicleisOver flags are true. Tracker status changes are re-raised
 * through PatternTrackerChange with the tracker's index.
 */
using System;
using System.Threading;
using System.Globalization;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;

namespace Bot
{
    public class PatternsMaster
    {
        PatternTrackerTamplete[] TempleteArray;
        Indikators[] Array;
        /// <summary>
        /// False while a cycle runs; StartCicle returns at once in that state, so data passed in
        /// mid-cycle is stored but only processed by a later call.
        /// </summary>
        public bool AllCicleIsOver = true;
        public event Action<int> PatternTrackerChange;
        public PatternsMaster(string _name)
        {
            // Six trackers, indexed 0 to 5; CicleOverWatcherHome checks exactly these six slots by
            // hand, so the count and the watcher must change together.
            TempleteArray = new PatternTrackerTamplete[6];
            for (int i = 0; i < TempleteArray.Length; i++)
            {
                TempleteArray[i] = new PatternTrackerTamplete(_name + i.ToString(), i);
                TempleteArray[i].StatusChageEvent += PatternsMaster_StatusChageEvent;
            }
        }

        void PatternsMaster_StatusChageEvent(int numberPat)
        {
            if (PatternTrackerChange != null) PatternTrackerChange(numberPat);
        }
        /// <summary>
        /// удалить все функции отображения
        /// </summary>
        public void DeleteAllTemplete()
        {
            for (int i = 0; i < TempleteArray.Length; i++)
			{
                TempleteArray[i].Delete();
            }
        }
        /// <summary>
        /// на вход смешанная улитка
        /// </summary>
        public void SetNewData(Indikators[] _Array)
        {
            Array = _Array;
            StartCicle();
        }

        public void StartCicle()
        {
            
            if (!AllCicleIsOver) return;
            AllCicleIsOver = false; 
            //заливаем все колоды драными улитками
            for (int i = 0; i < TempleteArray.Length; i++)
            {
                TempleteArray[i].SetNewArrayIndikator(Array);
            }
            for (int i = 0; i < TempleteArray.Length; i++)
            {
                if (TempleteArray[i].tipePattern != "none")
                {
                    var v = new Thread(TempleteArray[i].GoNewCicle);
                    // Threads run under ru-RU culture, so number formatting and parsing use a
                    // comma decimal separator.
                    v.CurrentCulture = new CultureInfo("ru-RU", false);
                    v.IsBackground = true;
                    v.Start();
                }
                else TempleteArray[i].lastCicleisOver = true;
            }
            var t = new Thread(CicleOverWatcherHome);
            t.CurrentCulture = new CultureInfo("ru-RU", false);
            t.IsBackground = true;
            t.Start();
        }

        private void CicleOverWatcherHome()
        {
            while (true)
            {
                // Polls every 5 ms, and the first unfinished tracker found restarts the wait.
                Thread.Sleep(5);
                if (TempleteArray[0].lastCicleisOver == false) continue;
                if (TempleteArray[1].lastCicleisOver == false) continue;
                if (TempleteArray[2].lastCicleisOver == false) continue;
                if (TempleteArray[3].lastCicleisOver == false) continue;
                if (TempleteArray[4].lastCicleisOver == false) continue;
                if (TempleteArray[5].lastCicleisOver == false) continue;
                AllCicleIsOver = true;
                return;
            }

        }

        /// <summary>
        /// Tracker numbers here are 1-based: 1 selects slot 0 and 6 selects slot 5.
        /// </summary>
        public void ShowDialog(int numberTemplete)
        {
           TempleteArray[numberTemplete - 1].ShowDialog();
        }

        public void PaintThisViewer(TextBox boxPeport, Chart chartPattern,Label StatusLaber, int numberViewer)
        {
            TempleteArray[numberViewer - 1].PaintThisViewer(boxPeport, chartPattern, StatusLaber);
        }

        public void PaintPatternOnThisChart(Chart chartPattern, int numberViewer)
        {
            TempleteArray[numberViewer - 1].PaintPatternOnThisChart(chartPattern);
        }

        public Double[] GetResultPattern(int number)
        {
            // Unlike the display methods, the number here is a 0-based slot.
            return TempleteArray[number].GetReportForGenSignal();
        }
    }
}
