/*
 * Sends a message as a Google Calendar event whose SMS reminder delivers it, using the GData
 * client with the credentials held by Master. Send locks Master.Locker, so senders that share one
 * SmsMessanger run one at a time; prefics and message must be set first.
 */
using System;
using System.Windows.Forms;
using Google.GData.Client;
using Google.GData.Calendar;
using Google.GData.Extensions;

namespace Bot
{
    public class SMSThreadSaveSender
    {
        public string prefics;
        public string message;
        private SmsMessanger Master;
        public SMSThreadSaveSender(SmsMessanger _Master)
        {
            Master = _Master;
        }
        public void Send()
        {
            lock (Master.Locker)
            {
                CalendarEntry calendarEntry = new CalendarEntry();
                CalendarService service = new CalendarService("Trader");
                try
                {
                    service.setUserCredentials(Master.UserMail, Master.UserPassword);
                    // Instantiate a EventEntry object to be inserted.
                    EventEntry entry = new EventEntry();
                    // Set the title and content of the entry.
                    entry.Service = service;

                    // The title uses the third '*'-separated field: prefix "P" and message "a*b*c"
                    // give "P_c". A message with fewer fields throws and ends in the catch below.
                    entry.Title.Text = prefics + "_" + message.Split('*')[2];
                    entry.Content.Content = message;
                    EventEntry eventEntry = entry;
                    eventEntry.Authors.Add(new AtomPerson(AtomPersonType.Author));
                    DateTime startTime = DateTime.Now.AddHours(0);
                    // The event starts two minutes from now and lasts one minute. The one-minute
                    // SMS reminder therefore falls about one minute from now.
                    eventEntry.Times.Add(new When(startTime.AddMinutes(2), startTime.AddMinutes(3)));
                    eventEntry.Reminder = new Reminder { Minutes = 1, Method = Reminder.ReminderMethod.sms };
                    // Send the request and receive the response:
                    Uri url = new Uri("http://www.google.com/calendar/feeds/default/private/full");
                    service.Insert(url, eventEntry);
                }
                catch
                {
                    // Any failure, whether login, network or message format, is swallowed and
                    // shown as this message box.
                    MessageBox.Show("SMS не было отправлено. Проверте настройки. ");
                }
            }
        }
    }
}
