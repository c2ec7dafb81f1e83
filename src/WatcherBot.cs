/*
 * Represents one named bot whose state lives in files under Engine, each prefixed by its name. The
 * named constructor calls Load, which builds a MarketModel for that name and reads the active flag
 * from the General file. Save writes the flag back and then saves the market. Delete removes the
 * bot's prefixed files and asks the market to delete its own data, while Abort saves before
 * stopping the market.
 */
using System;
using System.IO;
using System.Threading;

namespace Bot
{
    /// <summary>
    /// Бот, следящий за одной ценной бумагой
    /// </summary>
    public class WatcherBot
    {
        /// <summary>
        /// Prefix of every file name this bot owns; it is null for a bot made with the
        /// parameterless constructor until something assigns it.
        /// </summary>
        public string _namePrefics;

        public MarketModel Market;

        /// <summary>
        /// Stored as the single line of the General file; WatcherKeeper reads it to pick the active
        /// bot.
        /// </summary>
        public bool IsActiv = false;

        public WatcherBot(string Name)
        {
            _namePrefics = Name;
            Load(_namePrefics);
        }

        /// <summary>
        /// Leaves both the name and Market null.
        /// </summary>
        public WatcherBot()
        {
        }

        /// <summary>
        /// Отображение окна настроек бота
        /// </summary>
        public void SettingsPanelUI(WatcherKeeper _Keeper)
        {
            WatcherBotSettingsUI ui = new WatcherBotSettingsUI(this, _Keeper);
            ui.ShowDialog();
        }

        /// <summary>
        /// Загрузка бота
        /// </summary>
        public void Load(string name)
        {
            _namePrefics = name;

            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Загрузка бота " + _namePrefics);

            Market = new MarketModel(name);

            // If the file is missing or reading it fails, IsActiv keeps its current value (false
            // for a new bot), and a failure is only logged.
            if (File.Exists("Engine\\" + _namePrefics + "General.wsxt"))
            {
                try
                {
                    using (StreamReader SR = new StreamReader("Engine\\" + _namePrefics + "General.wsxt"))
                    {
                        IsActiv = Convert.ToBoolean(SR.ReadLine());
                        SR.Close();
                    }
                }
                catch (Exception error)
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Ошибка при загрузке бота");
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + error.ToString());
                }
            }
        }

        /// <summary>
        /// Сохранение бота
        /// </summary>
        public void Save()
        {
            try
            {
                // Passing false overwrites the file, and bool.ToString gives True or False, which
                // Convert.ToBoolean in Load reads back.
                using (StreamWriter SW = new StreamWriter("Engine\\" + _namePrefics + "General.wsxt", false))
                {
                    SW.WriteLine(IsActiv);
                    SW.Close();
                }
            }
            catch (Exception error)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + error.ToString());
            }

            // A bot made with the parameterless constructor has no Market yet, so one is created
            // for the current name before it is saved.
            if (Market == null)
            {
                Market = new MarketModel(_namePrefics);
            }
            Market.Save();
        }

        /// <summary>
        /// Удаление всех файлов бота
        /// </summary>
        public void Delete()
        {
            if (_namePrefics == null)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Удаление всех файлов бота не возможно. Бот Null");
            }
            else
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Удаление всех файлов бота. " + _namePrefics);
                // Market must already exist here, as it does after Load or Save; the connector is
                // stopped before the files are removed.
                Market.CogConnector.Abort();

                // File.Delete does nothing for a missing file, so every prefixed file can be
                // listed whether or not this bot ever created it.
                File.Delete("Engine\\" + _namePrefics + "General.wsxt");
                File.Delete("Engine\\" + _namePrefics + "Strateg.wsxt");
                File.Delete("Engine\\" + _namePrefics + "OpenDealJornal.wsxt");
                File.Delete("Engine\\" + _namePrefics + "CloseDealJornal.wsxt");
                File.Delete("Engine\\" + _namePrefics + "LentaJornal.wsxt");
                File.Delete("Engine\\" + _namePrefics + "MessangerSet.wsxt");
                File.Delete("Engine\\" + _namePrefics + "Settings.wsxt");
                File.Delete("Engine\\" + _namePrefics + "FileConnector.wsxt");
                File.Delete("Engine\\" + _namePrefics + "SmartCom.wsxt");
                File.Delete("Engine\\" + _namePrefics + "Quik.wsxt");

                Market.PattMaster.DeleteAllTemplete();
                Market.Delete();
            }
        }

        public void Abort()
        {
            // Saving first also makes Market non-null before Market.Abort is called.
            Save();
            Market.Abort();
        }

        /// <summary>
        /// Запуск прослушивания ленты котировок
        /// </summary>
        public void ActivateListen()
        {
            Market.ReConnect();
        }
    }
}
