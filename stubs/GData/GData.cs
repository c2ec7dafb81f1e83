// Stand-in for the Google GData calendar library (the retired Google Calendar service that sent
// SMS reminders). Only the members SMSThreadSaveSender calls. Insert refuses empty credentials, as
// the service refused a login, and otherwise appends the event to an outbox text file in the
// working folder ("GDataOutbox.txt"), so that a sent SMS can be read.
using System;
using System.Collections.Generic;
using System.IO;
using Google.GData.Calendar;
using Google.GData.Extensions;

namespace Google.GData.Client
{
    public enum AtomPersonType { Author }

    public class AtomPerson
    {
        public AtomPersonType Type;
        public AtomPerson(AtomPersonType type) { Type = type; }
    }

    public class AtomTextConstruct
    {
        public string Text { get; set; }
    }

    public class AtomContent
    {
        public string Content { get; set; }
    }
}

namespace Google.GData.Extensions
{
    public class When
    {
        public DateTime StartTime;
        public DateTime EndTime;
        public When(DateTime start, DateTime end) { StartTime = start; EndTime = end; }
    }

    public class Reminder
    {
        public enum ReminderMethod { sms }
        public int Minutes { get; set; }
        public ReminderMethod Method { get; set; }
    }
}

namespace Google.GData.Calendar
{
    using Google.GData.Client;

    public class CalendarEntry { }

    public class EventEntry
    {
        public CalendarService Service { get; set; }
        public AtomTextConstruct Title { get; } = new AtomTextConstruct();
        public AtomContent Content { get; } = new AtomContent();
        public List<AtomPerson> Authors { get; } = new List<AtomPerson>();
        public List<When> Times { get; } = new List<When>();
        public Reminder Reminder { get; set; }
    }

    public class CalendarService
    {
        public const string OutboxFile = "GDataOutbox.txt";
        private static readonly object OutboxLocker = new object();
        private readonly string application;
        private string user;
        private string password;

        public CalendarService(string applicationName) { application = applicationName; }

        public void setUserCredentials(string username, string password)
        {
            user = username;
            this.password = password;
        }

        /// <summary>
        /// feedUri is ignored here. The real service posted the entry to that feed.
        /// </summary>
        public EventEntry Insert(Uri feedUri, EventEntry entry)
        {
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(password))
                throw new InvalidOperationException("No credentials");
            string start = entry.Times.Count > 0 ? entry.Times[0].StartTime.ToString("yyyy-MM-dd HH:mm:ss") : "";
            string reminder = entry.Reminder == null ? "" : entry.Reminder.Method + " " + entry.Reminder.Minutes;
            lock (OutboxLocker)
                File.AppendAllText(OutboxFile, application + "\t" + user + "\t" + entry.Title.Text + "\t" +
                    entry.Content.Content + "\t" + start + "\t" + reminder + Environment.NewLine);
            return entry;
        }
    }
}
