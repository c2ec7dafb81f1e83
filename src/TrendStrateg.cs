/*
 * Searches candle history for positions matching a template and summarises what price did after
 * each one. SetPattern builds Pat from one history point. BeckTest then scans Book, which must
 * already be assigned, for matches outside the kliringFilter times. For each match it records an
 * entry/exit price pair and per-pattern statistics, and GetReport turns these into report,
 * shortReport, _Deal, _Math and profit. NewPatternSetEvent fires after both steps.
 */
using System;

namespace Bot
{
	public class TrendStrateg
	{
		public EquityController equityMaster = new EquityController();
		public Indikators[] Book;
		public FilterKliring kliringFilter;

		/// <summary>
		/// Паттерн по котоҧому строится прогноз для рынка сегодня
		/// </summary>
		public TrendPattern Pat;

		/// <summary>
		/// Массив точек, найденых в истории котоҧые похожи на паттерн
		/// </summary>
		public TrendPattern[] FindInTest;
		/// <summary>
		/// Fixed 50000-slot buffer filled by BeckTest; FindInTest is a copy trimmed to its filled
		/// part.
		/// </summary>
		private TrendPattern[] FindInTestLockal;

		public string report;
		public string shortReport;
		public double _Deal;
		public double _Math;
		public double profit;

		public TrendStrateg(string _prefics)
		{
			kliringFilter = new FilterKliring(_prefics);
			_Deal = 0;
			_Math = 0;
			profit = 0;
		}

		/// <summary>
		/// находит в истории паттерны и АВТОМАТИЧЕСКИ тестит
		/// </summary>
		public void SetPattern(Indikators[] NewHistory, int numberPattern, int lenghtPattern, double expand, string trendmethod, string watchMethod)
		{
			if (Pat == null)
			{
				Pat = new TrendPattern();
			}
			// If the template cannot be built, the earlier reports stay and no event fires.
			if (!Pat.SetFromBook(NewHistory, numberPattern, lenghtPattern, expand, trendmethod, watchMethod))
			{
				return;
			}
			report = "Не исследован";
			shortReport = "Не исследован";
			_Deal = 0;
			if (NewPatternSetEvent != null)
			{
				NewPatternSetEvent();
			}
		}

		public event Action NewPatternSetEvent;

		/// <summary>
		/// Тестор
		/// </summary>
		public void BeckTest(int outTime)
		{
			// After this decrement the trade spans outTime candles: with outTime 5 and a match at
			// i = 100, entry is the open of candle 103 and exit the close of candle 107.
			outTime--;
			FindInTest = null;
			FindInTestLockal = new TrendPattern[50000];
			int k = 0;
			int i = 0;
			int alldeal = -1;
			double[][] alldealT = new double[50000][];

			string[][] arrayDealForReport = new string[50000][];

			for (int j = 0; j < Book.Length; j++)
			{
				Book[j].isPatternCandle = false;
			}
			// Any missing fractal in Pat ends the test with no report, leaving FindInTest null.
			for (int j = 0; j < Pat.UpFractal.Length; j++)
			{
				if (Pat.UpFractal[j] == null || Pat.DownFractal[j] == null)
				{
					return;
				}
			}
			do
			{
				// i is incremented first, so index 0 is never tested; the loop stops before the
				// exit candle i + 3 + outTime would pass the end of Book.
				i++;
				if (i == Book.Length)
				{
					break;
				}

				if (i + 3 + outTime >= Book.Length)
				{
					break;
				}

				// Both the match candle and candle i + outTime must lie outside the kliringFilter
				// times.
				if (Pat.ThisIsIt(Book, i) && !kliringFilter.IsKliring(Book[i].CandleSimple.time)
					&& !kliringFilter.IsKliring(Book[i + outTime].CandleSimple.time))
				{
					if (i + outTime < Book.Length)
					{
						alldeal++;
						alldealT[alldeal] = new double[2];
						alldealT[alldeal][0] = Book[i + 3].CandleSimple.open;
						alldealT[alldeal][1] = Book[i + 3 + outTime].CandleSimple.close;
					}
                    
                    TrendPattern tp = new TrendPattern();
                    tp.SetFromBook(Book, i, Pat.lenght, Pat.expand, Pat.trendmethod, Pat.watchmethod);
					//statistic
                    PatternStatic.GetOutStatisticFromOnePattern(tp.candleForStatistic, Book, arrayDealForReport);
                    for (int j = 0; j < tp.candleForStatistic.Length; j++)
                    {
                        Book[tp.candleForStatistic[j].numberInArray].isPatternCandle = true;
                    }

					FindInTestLockal[k] = tp;
					k++;
					// Capped at 49999 matches, so the slot after the last one stays null, which
					// the trimming loop below relies on.
					if (k == 49999)
					{
						break;
					}
				}
			} while (true);

			// With no matches FindInTest stays null, which GetReport turns into a no-match report.
			if (FindInTestLockal[0] != null)
			{
				int y = 0;

				for (int j = 0; j < FindInTestLockal.Length; j++)
				{
					if (FindInTestLockal[j] == null)
					{
						y = j;
						break;
					}
				}

				FindInTest = new TrendPattern[y];
				for (int j = 0; j < FindInTest.Length; j++)
				{
					FindInTest[j] = FindInTestLockal[j];
				}
			}
			// The whole 50000-entry array is passed on, with null entries after the last deal.
			equityMaster.AllOpenAndClose = alldealT;
			GetReport(FindInTest, alldealT, outTime, arrayDealForReport);
			if (NewPatternSetEvent != null)
			{
				NewPatternSetEvent();
			}
		}

		/// <summary>
		/// Получает отчет из исследованного паттерна
		/// </summary>
		/// <param name="FindInTest">паттерны только найденные</param>
		/// <param name="AllDeal">все сделки</param>
		/// <param name="outTime">время удержания позиции</param>
		/// <param name="arrayDealForReport"></param>
		private void GetReport(TrendPattern[] FindInTest, double[][] AllDeal, int outTime, string[][] arrayDealForReport)
		{
			int count = 0;
			double sumAll = 0;
			double matMath = 0;
			double minMove = 0;
			double maxMove = 0;
			double mathPlus = 0;
			double mathMinus = 0;
			double średniMinms = 0;
			double średniPlus = 0;
			int countPlus = 0;
			int countMinus = 0;
			_Deal = 0;
			_Math = 0;
			profit = 0;
			// No deals: the figures are zeroed and report and shortReport get the no-match text.
			if (AllDeal[0] == null || AllDeal[0][1] == 0)
			{
				report = "Не найдено совпадений";
				shortReport = "Не найдено совпадений";
				return ;
			}

			for (int i = 0; i < AllDeal.Length; i++)
			{
				if (AllDeal[i] == null)
				{
					break; 
				}
				if (AllDeal[i][1] == 0)
				{
					break;
				}
				count++;
				// Percentage move from entry to exit: open 200 and close 203 give 1.5.
				double f = AllDeal[i][1] / AllDeal[i][0] * 100 - 100;
				sumAll += f;
				
				// maxMove and minMove start at 0, so maxMove is never negative and minMove never
				// positive.
				if (f > maxMove)
				{
					maxMove = f;
				}
				if (f < minMove)
				{
					minMove = f;
				}
				if (f > 0)
				{
					średniPlus += f;
					countPlus ++;
				}
				else
				{
					// A move of exactly 0 counts as a minus move.
					średniMinms += f;
					countMinus++;
				}
			}

			if (countMinus != 0)
			{
				średniMinms /= countMinus;
			}

			if (countPlus != 0)
			{
				średniPlus /= countPlus;
			}

				// count is at least 1 here because the first deal passed the check above; mathPlus
				// and mathMinus are shares of the deals and add up to 1.
				matMath = sumAll / count;
				mathPlus = ((Convert.ToDouble(countPlus) / Convert.ToDouble(count)));
				mathMinus = ((Convert.ToDouble(countMinus) / Convert.ToDouble(count)));
			if (FindInTest == null)
			{
				report = "Не найдено совпадений";
				shortReport = "Не найдено совпадений";
				_Deal = 0;
				return;
			}

			// From here count is the number of matches found, not the number of deals summed
			// above.
			count = FindInTest.Length;
			report = PatternStatic.GetFirstString(outTime);
			report += "Всего найдено формаций: " + count + "\r\n\r\n";
			report += "Общее движение после всех формаций в %: " + System.Convert.ToString(Math.Round(sumAll, 3)) + ";\r\n";
			profit = Math.Round(sumAll, 3);
			report += "Мат. ожидание: " + System.Convert.ToString(Math.Round(matMath, 5)) + ";\r\n";
			_Math = Math.Round(matMath, 5);
			report += "Шанс движения в плюс: " + System.Convert.ToString(Math.Round(mathPlus, 3)) + ";\r\n";
			report += "Шанс движения в минус: " + System.Convert.ToString(Math.Round(mathMinus, 3)) + ";\r\n";
			report += "Максимальное движение в плюс: " + System.Convert.ToString(Math.Round(maxMove, 3)) + ";\r\n";
			report += "Максимальное движение в минус: " + System.Convert.ToString(Math.Round(minMove, 3)) + ";\r\n";
			report += "Среднее движение в плюс: " + System.Convert.ToString(Math.Round(średniPlus, 3)) + ";\r\n";
			report += "Среднее движение в минус: " + System.Convert.ToString(Math.Round(średniMinms, 3)) + ";\r\n";
			report += "Движений в плюс: " + System.Convert.ToString(countPlus) + ";\r\n";
			report += "Движений в минус: " + System.Convert.ToString(countMinus) + ";\r\n";
			report += "Всего: " + System.Convert.ToString(count) + ";\r\n";

			report += PatternStatic.GetOutStatisticFromAllPatterns(arrayDealForReport);

			// _Deal, _Math and profit carry the rounded figures alongside the text.
			_Deal = count;
			shortReport = "";
			shortReport += "All: " + count + "\r\n";
			shortReport += "Move" + System.Convert.ToString(Math.Round(sumAll, 3)) + ";\r\n";
			shortReport += "Math: " + System.Convert.ToString(Math.Round(matMath, 5)) + ";\r\n";
			shortReport += "Plus: " + System.Convert.ToString(countPlus) + ";\r\n";
			shortReport += "Minus: " + System.Convert.ToString(countMinus) + ";\r\n";


		}
	}
}
