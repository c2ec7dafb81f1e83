/*
 * Keeps the mail account for text alerts in Engine\\SmsSender.glbtxt as two lines, mail then
 * password, the password protected for the current Windows user (DPAPI, base64); a password
 * stored in plain text by an earlier version is still read. Loading rewrites the file through
 * Save, which enables sending once both values are non-empty, and SendSMS runs each message on
 * its own background thread.
 */
using System;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace Bot
{
    public class SmsMessanger
    {
        public string UserMail;
        public string UserPassword;
        private bool IsWork;
        public object Locker = new object();

        public SmsMessanger () 
        {
            this.Load();
        }

        public void SendSMS(string message,string botName)
        {
            if (UserMail == null || UserMail == "" || UserPassword == null || UserPassword == "") return;
            // IsWork is only ever set by Save, so nothing is sent until a save has seen both
            // credentials.
            if (IsWork == true)
            {
                SMSThreadSaveSender sender = new SMSThreadSaveSender(this);
                sender.prefics = botName;
                sender.message = message;
                Thread sendSMS = new Thread(sender.Send);
                sendSMS.CurrentCulture = new CultureInfo("ru-RU", false);
                // A background thread does not keep the process alive, so a send still running
                // when the application exits is cut off.
                sendSMS.IsBackground = true;
                sendSMS.Start();
            }
        }

        public void Load()
        {
            if (!File.Exists("Engine\\SmsSender.glbtxt")) return;
            StreamReader reader = new StreamReader("Engine\\SmsSender.glbtxt");
            if (reader.EndOfStream == true)
            {
                reader.Close();
                return;
            }
            UserMail = reader.ReadLine();
            UserPassword = Unprotect(reader.ReadLine());
            reader.Close();
            Save();
        }

        public void Save()
        {
            StreamWriter writer = new StreamWriter("Engine\\SmsSender.glbtxt");
            writer.WriteLine(UserMail);
            writer.WriteLine(Protect(UserPassword));
            writer.Close();

            if (UserMail != null && UserMail != "" && UserPassword != null && UserPassword != "")
            {
                IsWork = true;
            }
        }

        private static string Protect(string password)
        {
            if (password == null || password == "") return password;
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        private static string Unprotect(string stored)
        {
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stored), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception)
            {
                return stored; // пароль прежней версии, записанный открытым текстом
            }
        }

        public void ShowSettingsDialog()
        {
            SmsMessangerUI smsMessangerUI = new SmsMessangerUI(this);
            smsMessangerUI.ShowDialog();
            this.Save();
        }
    }
}
