/*
 * Holds one daily clearing window as a start and end hour and minute plus an on flag. It loads the
 * window from a pair of time pickers, writes it back to them, and saves it as a
 * semicolon-separated string. IsKliringTime answers whether a time of day falls strictly inside
 * the window.
 */
using System;
using System.Windows.Forms;

namespace Bot
{
    class FilterKliringQuant
    {
        int HourStart;
        int MinuteStart;
        int HourEnd;
        int MinuteEnd;
        /// <summary>
        /// While off, IsKliringTime always returns false; the start picker's check box sets this
        /// flag.
        /// </summary>
        bool IsOn = false;

        public void  SetFromForm(DateTimePicker StartKliring, DateTimePicker EndKliring)
        {
            IsOn = StartKliring.Checked;
            HourStart = StartKliring.Value.Hour;
            MinuteStart = StartKliring.Value.Minute;
            HourEnd = EndKliring.Value.Hour;
            MinuteEnd = EndKliring.Value.Minute;
        }

        public void SetThisPickerFromModel(DateTimePicker Start, DateTimePicker End)
        {
            // Only the time of day is used, so a fixed date is enough.
            DateTime time = new DateTime(2000, 1, 1, HourStart, MinuteStart, 0);
            Start.Value = time;
            time = new DateTime(2000, 1, 1, HourEnd, MinuteEnd, 0);
            End.Value = time;
            Start.Checked = IsOn;
        }

        public bool IsKliringTime(DateTime time)
        {
            if (IsOn == false)
            {
                return false;
            }
            // Both bounds are excluded and the window must lie within one day: with 14:00 to
            // 14:05, 14:03 is inside, while 14:00 and 14:05 are not.
            if (time.Hour > HourStart && time.Hour < HourEnd ||
                time.Hour == HourStart && time.Hour == HourEnd && time.Minute > MinuteStart && time.Minute < MinuteEnd ||
                time.Hour == HourStart && time.Hour < HourEnd && time.Minute > MinuteStart ||
                time.Hour > HourStart && time.Hour == HourEnd && time.Minute < MinuteEnd)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Produces "hour;minute;hour;minute;flag;", the same order SetFromString reads back.
        /// </summary>
        public string GetSaveString()
        {
            string str = "";
            str += HourStart + ";";
            str += MinuteStart + ";";
            str += HourEnd + ";";
            str += MinuteEnd + ";";
            str += IsOn + ";";
            return str;
        }

        public void SetFromString(string settings)
        {
            // The trailing separator gives an empty last element, which is ignored; fewer than
            // five fields, or text that does not parse, makes the conversion throw.
            string[] collectStr = settings.Split(';');
            HourStart = Convert.ToInt16(collectStr[0]);
            MinuteStart = Convert.ToInt16(collectStr[1]);
            HourEnd = Convert.ToInt16(collectStr[2]);
            MinuteEnd = Convert.ToInt16(collectStr[3]);
            IsOn = Convert.ToBoolean(collectStr[4]);
        }
    }
}
