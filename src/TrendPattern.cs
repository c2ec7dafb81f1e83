/*
 * Describes a trend template built from recent fractals in a candle array and tests whether a
 * later point in the array matches it. SetFromBook scans backward for up and down fractals and
 * reduces each side to a pair: the newest plus a chosen older one. From these pairs it derives
 * per-candle slopes, then stores either price bands or slope bands, depending on the watch method.
 * Price bands are expressed as percentages of the older fractal and widened by expand. ThisIsIt
 * needs SetFromBook to have run on this instance first: it builds a second instance at the tested
 * point with expand zero and the same settings, then checks that the candidate's values fall
 * inside this instance's bands.
 */
using System;

namespace Bot
{
    public class TrendPattern
    {
        /// <summary>
        /// Maximum number of up fractals, and of down fractals, collected per scan before they are
        /// reduced to pairs.
        /// </summary>
        public Int32 lenght;
        /// <summary>
        /// Two bands, [newest, older or average], each stored as {upper, lower} in percent of the
        /// older up fractal's price.
        /// </summary>
        public Double[][] SequenceUp;
        public Double[][] SequenceDown;
        public Double[][] SequenseAverage;
        public Double[] SequenseAngleUp;
        public Double[] SequenseAngleDown;
        public Double[] SequenseCorner;
        public Fractal[] UpFractal;
        public Fractal[] DownFractal;
        public Indikators[] candleForStatistic;
        public Indikators[] candleForReload;
        /// <summary>
        /// Price change per candle between the two chosen fractals, used for the LineAngle bands
        /// and the sign checks.
        /// </summary>
        public Double StepCornerUpTrend;
        public Double StepCornerDownTrend;
        public Double expand;
        public String wereExit;
        public Int32 lenghtcandleFromExit;
        public String trendmethod;
        /// <summary>
        /// The code branches on the values "Fractal" and "LineAngle"; any other value skips both
        /// band blocks.
        /// </summary>
        public String watchmethod;//fractal, corner, line
        public Double priseDownAverage;
        public Double priseUpAverage;

        public Boolean SetFromBook(Indikators[] Book, Int32 numberPattern, Int32 _lenghtPattern, Double _expand,String _trendMethod,String _watchMethod) 
        {
            // Returns false for a missing array or a start index past its end; numberPattern is
            // the index the backward scan starts from.
            if (Book == null) return false;
            if (numberPattern >= Book.Length) return false;
            expand = _expand;
            // The fractal search and slope computation run only when these checks find the stored
            // state differs from the inputs; otherwise the cached pairs are reused and only the
            // bands below are rebuilt.
            if (!(this.candleForReload != null && Book[0].numberInArray == this.candleForReload[0].numberInArray && Book.Length == this.candleForReload.Length && _lenghtPattern == this.lenght && _trendMethod==trendmethod && _trendMethod == this.watchmethod))
            {
                watchmethod = _watchMethod;
                lenght = _lenghtPattern;
                trendmethod = _trendMethod;
                UpFractal = new Fractal[_lenghtPattern];
                DownFractal = new Fractal[_lenghtPattern];
                            Int32 i = numberPattern; Int32 indexUp = 0; Int32 indexDown = 0;
                            // Walks from numberPattern back toward index 0, so slot 0 of each
                            // array holds the most recent fractal; a fractal flagged both up and
                            // down fills both arrays.
                            while (i != -1)
                            {
                               

                                if (Book[i].Fractal != null)
                                {
                                    if (Book[i].Fractal.IsUp == true)
                                    {
                                        if (indexUp < UpFractal.Length)
                                        {
                                            UpFractal[indexUp] = Book[i].Fractal;
                                            indexUp++;
                                        }
                                    }
                                    if (Book[i].Fractal.IsDown == true)
                                    {
                                        if (indexDown < DownFractal.Length)
                                        {
                                            DownFractal[indexDown] = Book[i].Fractal; indexDown++;
                                        }
                                    }

                                    // Stops early once both arrays are full.
                                    if (!((indexUp < UpFractal.Length) || (indexDown < DownFractal.Length))){ break;}
                                }
                                i--; 
                            }

                            Int32 countup = 0; Int32 countdown = 0;
                            for (Int32 j = 0; j < _lenghtPattern; j++)
                            {
                                if (UpFractal[j] != null) countup++;
                                if (DownFractal[j] != null) countdown++;
                            }
                            // At least two fractals per side are needed to form a pair.
                            if (countup < 2) { return false; }
                            if (countdown < 2) { return false; }
            Fractal[] UpFractalNew = new Fractal[2];Fractal[] DownFractalNew = new Fractal[2];
//формируем паттерны по лучшей паре фракталов
                            if (_trendMethod == "MinMax")
                            {
                                // MinMax keeps the newest fractal and replaces the older one with
                                // the highest high (up side) or lowest low (down side) among the
                                // rest; for example, older highs 100, 108, 103 yield 108.
                                DownFractalNew[0] = DownFractal[0]; DownFractalNew[1] = DownFractal[1];
                                UpFractalNew[0] = UpFractal[0]; UpFractalNew[1] = UpFractal[1];

                                i = 1;
                                while (i<UpFractal.Length && UpFractal[i] != null)
                                {
                                    if (UpFractal[i].Hiprise > UpFractalNew[1].Hiprise) { UpFractalNew[1] = UpFractal[i]; }
                                    i++;
                                }
                                i = 1;
                                while (i < DownFractal.Length && DownFractal[i] != null)
                                {
                                    if (DownFractal[i].LowPrise < DownFractalNew[1].LowPrise) { DownFractalNew[1] = DownFractal[i]; }
                                    i++;
                                }
                               
                            }

                            if (_trendMethod == "Average")
                            {
                                // Average keeps the newest fractal, takes the oldest collected one
                                // as the second, and averages the prices of all collected fractals
                                // including the newest; for example, highs 105, 100, 98 give 101.
                                DownFractalNew[0] = DownFractal[0]; UpFractalNew[0] = UpFractal[0];
                                Double d = 0; Int32 c = 0;
                                for (i = 0; i < UpFractal.Length && UpFractal[i] != null; i++)
                                {
                                    d = d + UpFractal[i].Hiprise; c++;
                                }
                                UpFractalNew[1] = UpFractal[c-1];
                                priseUpAverage = d / c;

                                Double d2 = 0; Int32 c2 = 0;
                                for (i = 0; i < DownFractal.Length && DownFractal[i] != null; i++)
                                {
                                    d2 = d2 + DownFractal[i].LowPrise; c2++;
                                }
                                DownFractalNew[1] = DownFractal[c2-1];
                                priseDownAverage = d2 / c2;
                            }

                            // From here each side holds exactly two fractals: index 0 the newest,
                            // index 1 the chosen older one.
                            DownFractal = DownFractalNew; UpFractal = UpFractalNew;
                            Int32 pervpaterndown;
                            Int32 pervpaternup;
                            // Orders the indexes of the two newest fractals so candleForStatistic
                            // copies Book inclusively from the earlier to the later one; for
                            // example, indexes 40 and 43 give four candles.
                            if (DownFractal[0].index < UpFractal[0].index) { pervpaterndown = DownFractal[0].index; pervpaternup = UpFractal[0].index;} else { pervpaterndown = UpFractal[0].index; pervpaternup = DownFractal[0].index;}
                            if (pervpaterndown < Book.Length)
                            {
                                candleForStatistic = new Indikators[pervpaternup - pervpaterndown + 1];
                                i = pervpaterndown; Int32 s = 0;
                                while (s < candleForStatistic.Length)
                                {
                                    candleForStatistic[s] = Book[i]; i++; s++;
                                }
                            }

                            

                            Int32 patternlast_1;
                            // Takes the earlier of the two older fractals; candleForReload then
                            // copies Book from there through numberPattern inclusive, so 30 to 45
                            // gives 16 candles.
                            if (UpFractal[1].index > DownFractal[1].index) { patternlast_1 = DownFractal[1].index; }
                            else { patternlast_1 = UpFractal[1].index; }

                            if (numberPattern > patternlast_1)
                            {
                                candleForReload = new Indikators[numberPattern - patternlast_1+1];
                                i = patternlast_1; Int32 s = 0;
                                while (i < numberPattern+1)
                                {
                                    candleForReload[s] = Book[i]; i++; s++;
                                }
                            }


                if (_trendMethod == "MinMax") 
                {
                    // Slope per candle between the newest and older high: 105 at index 20 and 100
                    // at index 10 give 0.5.
                    StepCornerUpTrend = (UpFractal[0].Hiprise - UpFractal[1].Hiprise) / (UpFractal[0].index - UpFractal[1].index);
                    StepCornerDownTrend = (DownFractal[0].LowPrise - DownFractal[1].LowPrise) / (DownFractal[0].index - DownFractal[1].index);
                }
                else
                {
                    if (_trendMethod == "Average")
                    {
                        // Average measures the newest price against the average, still divided by
                        // the index gap to the oldest collected fractal.
                        StepCornerUpTrend = (UpFractal[0].Hiprise - priseUpAverage) / (UpFractal[0].index - UpFractal[1].index);
                        StepCornerDownTrend = (DownFractal[0].LowPrise - priseDownAverage) / (DownFractal[0].index - DownFractal[1].index);
                    }//по скользящей
                }

            }
            
                            // The bands are rebuilt on every call, even when the cached fractals
                            // are reused.
                            SequenceUp = new Double[2][];
                            for (Int32 i = 0; i < SequenceUp.Length; i++)
                            {
                                SequenceUp[i] = new Double[2];
                            }

                            SequenceDown = new Double[2][];
                            for (Int32 i = 0; i < SequenceDown.Length; i++)
                            {
                                SequenceDown[i] = new Double[2];
                            }

                            Double plus;
                            // expand is scaled to percentage points, so 0.01 widens each band by 1
                            // on either side.
                            if (_expand == 0) plus = 0; else plus = 100 * _expand;
                            Double coef;
                            // Prices become percentages of the older fractal: coef is 1% of its
                            // low when the newest up fractal is also flagged down, else 1% of its
                            // high. For example, an older high of 100 gives coef 1, a newest high
                            // of 105 gives 105, and with expand 0.01 the band is {106, 104}.
                            if (UpFractal[0].IsDown) { coef = UpFractal[1].LowPrise / 100; } else { coef = UpFractal[1].Hiprise / 100; }
                            Double prise; prise = UpFractal[0].Hiprise / coef;
                            SequenceUp[0][0] = prise + plus;
                            SequenceUp[0][1] = prise - plus;
                            if (_trendMethod == "Average")
                            {
                                prise = priseUpAverage / coef;
                                SequenceUp[1][0] = prise + plus;
                                SequenceUp[1][1] = prise - plus;
                            }
                            else
                            {
                                prise = UpFractal[1].Hiprise / coef;
                                SequenceUp[1][0] = prise + plus;
                                SequenceUp[1][1] = prise - plus;
                            }
            plus = 0;  if (_expand == 0) plus = 0; else plus = 100 * _expand;
                            // Down bands use the same scale and widening but are filled only when
                            // watchmethod is "Fractal".
                            coef = 0; if (DownFractal[0].IsDown) { coef = DownFractal[1].LowPrise / 100; } else { coef = DownFractal[1].Hiprise / 100; }
                            prise = 0;
                            if (watchmethod == "Fractal")
                            {
                                prise = DownFractal[0].LowPrise / coef;
                                SequenceDown[0][0] = prise + plus;
                                SequenceDown[0][1] = prise - plus;
                                if (_trendMethod == "Average")
                                {
                                    prise = priseDownAverage / coef;
                                    SequenceDown[1][0] = prise + plus;
                                    SequenceDown[1][1] = prise - plus;
                                }
                                else
                                {
                                   if (_trendMethod=="MinMax")
                                    {
                                       prise = DownFractal[1].LowPrise / coef;
                                       SequenceDown[1][0] = prise + plus;
                                       SequenceDown[1][1] = prise - plus;
                                    }
                                }
                            }

                            if (watchmethod == "LineAngle")
                            {
                                // Slope bands are widened by expand times 10 of the slope itself:
                                // slope 0.5 with expand 0.1 gives {1.0, 0}, while a negative slope
                                // gives a band whose first entry is the lower one.
                                Double terk = StepCornerUpTrend * expand * 10;
                                SequenseAngleUp = new Double[2]; SequenseAngleUp[0] = StepCornerUpTrend + terk; SequenseAngleUp[1] = StepCornerUpTrend-terk;
                                terk = StepCornerDownTrend * expand * 10;
                                SequenseAngleDown = new Double[2]; SequenseAngleDown[0] = StepCornerDownTrend + terk; SequenseAngleDown[1] = StepCornerDownTrend - terk;
                            }

            return true;
        }

        /// <summary>
        /// Returns only the up side; after a successful build this is the two-element pair, newest
        /// first.
        /// </summary>
        public Fractal[] GetFractal()
        {
            return UpFractal;
        }

        /// <summary>
        /// Created on the first test and reused; each ThisIsIt call rebuilds it at the tested index
        /// through SetFromBook.
        /// </summary>
        TrendPattern checkFractals;
        public Boolean ThisIsIt(Indikators[] Book, Int32 numberPattern)
        {
            // Only points from index 5 onward that carry a fractal themselves are tested.
            if (numberPattern < 5) return false;

            Fractal step = Book[numberPattern].Fractal;
            if (step == null) return false;

            if (checkFractals == null) checkFractals = new TrendPattern();
            // The candidate uses this instance's length and methods with expand 0, so each of its
            // bands collapses to a single value in slot 0.
            if (checkFractals.SetFromBook(Book,numberPattern,lenght,0,trendmethod,watchmethod) == false) return false;

            if (checkFractals.UpFractal.Length != UpFractal.Length && checkFractals.SequenceUp.Length != SequenceUp.Length) return false;
            if (UpFractal[0] == null || DownFractal[0] == null) return false;

            if (watchmethod == "Fractal")
            {
                // Rejects the candidate when its newest down fractal comes after its newest up
                // fractal while, in this template, the newest down comes at or before the newest
                // up.
                if (checkFractals.DownFractal[0].index > checkFractals.UpFractal[0].index && DownFractal[0].index <= UpFractal[0].index) return false;

                for (Int32 i = 0; i < UpFractal.Length; i++)
                {
                    // Each candidate percentage must lie within the template band, with the upper
                    // bound in slot 0 and the lower in slot 1; with band {106, 104}, 105 passes
                    // and 107 fails.
                    if (SequenceUp[i][0] < checkFractals.SequenceUp[i][0] || SequenceUp[i][1] > checkFractals.SequenceUp[i][0]) return false;
                }
                for (Int32 i = 0; i < DownFractal.Length; i++)
                {
                    if (SequenceDown[i][0] < checkFractals.SequenceDown[i][0] || SequenceDown[i][1] > checkFractals.SequenceDown[i][0]) return false;
                }
            }
            if (watchmethod == "LineAngle")
            {
                // Slopes must share direction; a zero slope on either side passes these checks.
                if (StepCornerUpTrend > 0 && checkFractals.StepCornerUpTrend < 0) return false;
                if (StepCornerUpTrend < 0 && checkFractals.StepCornerUpTrend > 0) return false;
                if (StepCornerDownTrend > 0 && checkFractals.StepCornerDownTrend < 0) return false;
                if (StepCornerDownTrend < 0 && checkFractals.StepCornerDownTrend > 0) return false;


                // For a positive band slot 0 is the upper bound and for a non-positive one it is
                // the lower, so the candidate slope must lie between the two slots either way; for
                // example, {-1.0, 0} accepts -0.7.
                if (SequenseAngleUp[0] > 0)
                {
                    if (SequenseAngleUp[0] < checkFractals.SequenseAngleUp[0] || SequenseAngleUp[1] > checkFractals.SequenseAngleUp[0]) return false;
                }

                else
                {
                    if (SequenseAngleUp[0] > checkFractals.SequenseAngleUp[0] || SequenseAngleUp[1] < checkFractals.SequenseAngleUp[0]) return false;
                }

                if (SequenseAngleDown[0] > 0)
                {
                    if (SequenseAngleDown[0] < checkFractals.SequenseAngleDown[0] || SequenseAngleDown[1] > checkFractals.SequenseAngleDown[0]) return false;
                }

                else
                {
                    if (SequenseAngleDown[0] > checkFractals.SequenseAngleDown[0] || SequenseAngleDown[1] < checkFractals.SequenseAngleDown[0]) return false;
                }
            }

            return true;
        }

    }
}
