/*
 * Holds per-class switches for sending log messages by mail and SMS, loading them from a
 * prefix-named file under the Engine folder when constructed and writing them back after the
 * settings dialog closes. Load and Save use the same fourteen-line order: the two regime integers,
 * then six mail flags, then six SMS flags. SendMessage takes a star-separated log line and reads
 * its second field as the message class. It passes the whole line to the shared SMS sender only
 * when regimeSMS is 1 and the SMS flag for that class is set.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Bot
{
    /// <summary>
    /// Хранит настройки отсылки сообщений по sms и email для разных классов сообщений
    /// </summary>
    public class JournalMessageController
    {
        /// <summary>
        /// SendMessage forwards anything only when regimeSMS equals 1. Both regimes are set to 0
        /// when no settings file exists.
        /// </summary>
        public int regimeMail;
        public int regimeSMS;
        /// <summary>
        /// Each flag enables one message class for one channel. The Transact flags cover both
        /// "TransExe" and "TR". Flags keep their default false when the settings file is missing.
        /// </summary>
        public bool SignalMailGo;
        public bool StrategMailGo;
        public bool TransactMailGo;
        public bool SystemMailGo;
        public bool SignalSmsGo;
        public bool StrategSmsGo;
        public bool TransactSmsGo;
        public bool SystemSmsGo;
        public bool FailSmsGo;
        public bool FailMailGo;
        public bool ConnectSmsGo;
        public bool ConnectMailGo;

        /// <summary>
        /// Inserted between "Engine\\" and the file name, so each prefix reads and writes its own
        /// settings file. It is also handed to the SMS sender with every message.
        /// </summary>
        public string prefiks;

         /// <summary>
        /// из какой префиксной папки читать-записывать настройки
        /// </summary>
        /// <param name="_Prefiks"></param>
        public JournalMessageController(string _Prefiks)
        {
            prefiks = _Prefiks;
            // Loading in the constructor gives the fields their stored values before any
            // SendMessage call.
            Load();
        }

        /// <summary>
        /// показать машине настроек
        /// </summary>
        public void ShowUISettings()
        {
            JournalMessangerControllerUI MessengerUI = new JournalMessangerControllerUI(this);
            MessengerUI.ShowDialog();
            // ShowDialog blocks until the form closes, so saving here persists whatever the dialog
            // changed, however it was closed.
            Save();
        }
        /// <summary>
        /// прочитать настройки
        /// </summary>
        private void Load()
        {
            // The path is relative to the working directory. Lines must follow the order Save
            // writes. If the file ends early, ReadLine returns null, and Convert turns that into 0
            // or false. A line that does not parse throws FormatException.
            if (File.Exists("Engine\\"+ prefiks +"MessangerSet.glbtxt"))
            {
                StreamReader reader = new StreamReader("Engine\\" + prefiks + "MessangerSet.glbtxt");
                regimeMail = Convert.ToInt32(reader.ReadLine());
                regimeSMS = Convert.ToInt32(reader.ReadLine());
                SignalMailGo = Convert.ToBoolean(reader.ReadLine());
                StrategMailGo = Convert.ToBoolean(reader.ReadLine());
                TransactMailGo = Convert.ToBoolean(reader.ReadLine());
                SystemMailGo = Convert.ToBoolean(reader.ReadLine());
                FailMailGo = Convert.ToBoolean(reader.ReadLine());
                ConnectMailGo = Convert.ToBoolean(reader.ReadLine());
                SignalSmsGo = Convert.ToBoolean(reader.ReadLine());
                StrategSmsGo = Convert.ToBoolean(reader.ReadLine());
                TransactSmsGo = Convert.ToBoolean(reader.ReadLine());
                SystemSmsGo = Convert.ToBoolean(reader.ReadLine());
                FailSmsGo = Convert.ToBoolean(reader.ReadLine());
                ConnectSmsGo = Convert.ToBoolean(reader.ReadLine());
                reader.Close();
            }
            else
            {
                regimeSMS = 0;
                regimeMail = 0;
            }
        }
        /// <summary>
        /// сохранить настройки
        /// </summary>
        public void Save()
        {
            // Passing false overwrites the file rather than appending. Booleans are written as
            // "True" or "False", which Convert.ToBoolean reads back in Load.
            StreamWriter writer = new StreamWriter("Engine\\" + prefiks + "MessangerSet.glbtxt",false);
            writer.WriteLine(regimeMail.ToString());
            writer.WriteLine(regimeSMS.ToString());
            writer.WriteLine(SignalMailGo.ToString());
            writer.WriteLine(StrategMailGo.ToString());
            writer.WriteLine(TransactMailGo.ToString());
            writer.WriteLine(SystemMailGo.ToString());
            writer.WriteLine(FailMailGo.ToString());
            writer.WriteLine(ConnectMailGo.ToString());
            writer.WriteLine(SignalSmsGo.ToString());
            writer.WriteLine(StrategSmsGo.ToString());
            writer.WriteLine(TransactSmsGo.ToString());
            writer.WriteLine(SystemSmsGo.ToString());
            writer.WriteLine(FailSmsGo.ToString());
            writer.WriteLine(ConnectSmsGo.ToString());
            writer.Close();
        }
        /// <summary>
        /// Разрешено ли отсылать письма по заданному классу сообщений
        /// </summary>
        /// <param name="info">Полное сообщение лога: Date*UserName*Strateg*Info*GotInfo</param>
        /// <returns></returns>
        bool IsUserSelectToSendMail(string info)
        {
            // Index 1 is the second star-separated field. For example, "12:00*Sys*..." gives
            // "Sys". A line without a star would throw here, which is why SendMessage checks the
            // field count first.
            string type = info.Split('*')[1];

            if ((type == "TransExe" || type == "TR") && TransactMailGo)
            {
                return true;
            }
            if (type == "Sign" && SignalMailGo)
            {
                return true;
            }
            if (type == "Strateg" && StrategMailGo)
            {
                return true;
            }
            if (type == "Sys" && SystemMailGo)
            {
                return true;
            }
            if (type == "Fail" && FailMailGo)
            {
                return true;
            }
            if (type == "Connect" && ConnectMailGo)
            {
                return true;
            }
            // Any class not listed, or a listed class whose flag is off, is not mailed.
            return false;
        }
        /// <summary>
        /// Разрешено ли отсылать смс по заданному классу сообщений
        /// </summary>
        /// <param name="info">Полное сообщение лога: Date*UserName*Strateg*Info*GotInfo</param>
        /// <returns></returns>
        bool IsUserSelectToSendSms(string info)
        {
            // Same class lookup as the mail check, but it tests the SMS flags.
            string type = info.Split('*')[1];

            if ((type == "TransExe" || type == "TR") && TransactSmsGo)
            {
                return true;
            }
            if (type == "Sign" && SignalSmsGo)
            {
                return true;
            }
            if (type == "Strateg" && StrategSmsGo)
            {
                return true;
            }
            if (type == "Sys" && SystemSmsGo)
            {
                return true;
            }
            if (type == "Fail" && FailSmsGo)
            {
                return true;
            }
            if (type == "Connect" && ConnectSmsGo)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// отсылка сообщения по смс, если смс включены и выбран класс сообщения
        /// </summary>
        /// <param name="info">Полное сообщение лога: Date*UserName*Strateg*Info*GotInfo</param>
        public void SendMessage(string info)
        {
            // Null lines and lines with fewer than three star-separated fields are dropped
            // silently. This guarantees that field 1 exists for the class check.
            if (info == null || info.Split('*').Length < 3) return;
            // Because of short-circuiting, the flag check and the send happen only when the SMS
            // regime is 1.
            if (regimeSMS == 1 && IsUserSelectToSendSms(info)) Static.GetSmsMessanger().SendSMS(info, prefiks);
        }
    }
}
