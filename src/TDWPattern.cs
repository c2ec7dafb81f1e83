/*
 * TDWPattern records the day of week, hour and/or minute of one candle in a book and later tests
 * whether another candle matches that time filter. Parts not watched hold null for Day and -1 for
 * Hour and Minute. ThisIsIt also looks at the previous candle, so a day-only or hour-only filter
 * matches just the first candle of the matching period.
 */
using System;


namespace Bot
{
        public struct TDWPattern
        {
            public Indikators[] pattern;

            public bool watchDay;
            public bool watchHour;
            public bool watchMinute;


            public string Day;
            public int Hour;
            public int Minute;
             public string GetStringTDW()
            {
                // Only the set parts are included, each ending in "\n\r"; Day "Monday" with Hour
                // 14 gives "Day: Monday\n\rHour: 14\n\r".
                string str = "";
                if (Day != null)
                {
                    str += "Day: " + Day + "\n\r";
                }
                if (Hour != -1)
                {

                    str += "Hour: " + Hour + "\n\r";
                }
                if (Minute != -1)
                {
                    str += "Min: " + Minute + "\n\r";
                }
                return str;


            }
            public void SetFromBook(Indikators[] Book, int numberPattern, bool WatchDay, bool WatchHour, bool WatchMinute)
            {
                watchDay = WatchDay;
                watchHour = WatchHour;
                watchMinute = WatchMinute;
                // Resets to the not-watched values so nothing from an earlier call survives when a
                // flag is now false.
                Day =  null;
                Hour =  -1;
                Minute = -1;


                pattern = new Indikators[1];
                // Indikators is a struct, so this stores a copy of the book entry.
                pattern[0] = Book[numberPattern];

                if (watchDay == true)
                {
                    // DayOfWeek.ToString gives the English name, such as "Friday", which ThisIsIt
                    // compares as a string.
                    Day = Book[numberPattern].CandleSimple.time.DayOfWeek.ToString();
                }
                if (watchHour == true)
                {

                    Hour = Book[numberPattern].CandleSimple.time.Hour;
                }
                if (watchMinute == true)
                {
                    Minute = Book[numberPattern].CandleSimple.time.Minute;
                }
            }
            public void SetFromString(string str)
            {


            }
          
            public bool ThisIsIt(Indikators[] Book, int numberPattern)
            {
                
                // Needs a previous candle, so index 0 never matches.
                if (numberPattern - 1 < 0)
                {
                    return false;
                }
                if (Day != null)
                {
                    // With only Day set, a previous candle on the same day rejects the match. For
                    // candles Thu 23:55, Fri 00:00 and Fri 00:05 with Day "Friday", only Fri 00:00
                    // returns true.
                    if (Hour == -1 && Minute ==-1)
                    {
                        if (Book[numberPattern-1].CandleSimple.time.DayOfWeek.ToString() == Day)
                        {
                            return false;
                        }
                    }
                    if (Book[numberPattern].CandleSimple.time.DayOfWeek.ToString() != Day)
                    {
                        return false;
                    }
                }
                if (Hour != -1)
                {
                    // With Hour set and Minute not set, only the first candle of that hour passes.
                    // When Day is also set, this hour edge replaces the day edge.
                    if (Minute == -1)
                    {
                        if (Book[numberPattern - 1].CandleSimple.time.Hour == Hour)
                        {
                            return false;
                        }
                    }
                    if (Book[numberPattern].CandleSimple.time.Hour != Hour)
                    {
                        return false;
                    }
                }
                // A watched minute needs an exact match and no previous-candle check.
                if (Minute != -1)
                {
                    if (Book[numberPattern].CandleSimple.time.Minute != Minute)
                    {
                        return false;
                    }
                }
     
                return true;
            }
        }
}
