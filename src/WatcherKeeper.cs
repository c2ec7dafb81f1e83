/*
 * Keeps the list of all WatcherBot instances and the name list file Engine\BotNames.wsxt that
 * rebuilds them. The constructor creates one bot per line of that file, then starts listening on
 * each bot. SetNewActivBot sets the active flag on the named bot, clears it on the others and
 * saves each bot it changed. GetActivBot picks the first bot when none is flagged. Creating or
 * deleting a bot rewrites the name list, and BotChange tells views to refresh.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Bot;
using System.Threading;

namespace Bot
{
    public class WatcherKeeper
    {
        /// <summary>
        /// Список всех существующих Ботов
        /// </summary>
        public WatcherBot[] MyBot;

        /// <summary>
        /// Raised after the active bot changes and after a deletion.
        /// </summary>
        public event Action BotChange;

        /// <summary>
        /// Конструктор
        /// </summary>
        public WatcherKeeper()
        {
            // Bots must be loaded before ActivateListen can reconnect them.
            Load();

            ActivateListen();
            
            StartServers();
        }

        /// <summary>
        /// Полная загрузка данных по всем Ботам
        /// </summary>
        private void Load()
        {
            //загрузка имен ботов и их генеральной информации
            if (File.Exists("Engine\\BotNames.wsxt"))
            {
                StreamReader SR = new StreamReader(@"Engine\BotNames.wsxt");

                while (!SR.EndOfStream)
                {
                    // Each name line creates a bot whose constructor immediately reads its own
                    // files.
                    WatcherBot NewBot = new WatcherBot(SR.ReadLine());

                    SetNewBot(NewBot);
                }
                SR.Close();
            }
        }
        
        /// <summary>
        /// Сохранение списочного состава ботов
        /// </summary>
        private void Save()
        {
            StreamWriter SW = new StreamWriter(@"Engine\BotNames.wsxt");

            if (MyBot == null)
            {
                // With no bots the file is truncated to empty, so the next Load creates none.
                SW.Write("");
            }
            else
            {
                for (int i = 0; i < MyBot.Length; i++)
                {
                    SW.WriteLine(MyBot[i]._namePrefics);
                }
            }
            SW.Close();
        }

        /// <summary>
        /// Создание нового бота
        /// </summary>
        public void CreateNewBot()
        {
            //запуск UI
            WatcherBot NewBot = new WatcherBot();
            NewBot.SettingsPanelUI(this);

            // If the name is still empty or null after the dialog, nothing is added or saved.
            if (NewBot._namePrefics == "" || NewBot._namePrefics == null)
            {
            }
            else
            {
                SetNewBot(NewBot);
                SetNewActivBot(NewBot._namePrefics);
                // Rewrites the name list; listening is then restarted on every bot, not just the
                // new one.
                Save();

                //запускаем
                ActivateListen();
            }
        }

        /// <summary>
        /// Expects MyBot to be non-null and compares names exactly. With bots A (active) and B and
        /// the name B, A is cleared and saved, B is set and saved, and the event fires even when
        /// nothing changed.
        /// </summary>
        public void SetNewActivBot(string BotName)
        {
            //ищем ботов и снимаем признак активности и ставим признак активного бота
            for (int i = 0; i < MyBot.Length; i++)
            {
                if (MyBot[i]._namePrefics != BotName)
                {
                    if (MyBot[i].IsActiv == true)
                    {
                        MyBot[i].IsActiv = false;
                        MyBot[i].Save();
                    }
                }
                else
                {
                    if (MyBot[i].IsActiv == false)
                    {
                        MyBot[i].IsActiv = true;
                        MyBot[i].Save();
                    }
                }
            }
            if (BotChange != null)
            {
                BotChange();
            }
        }

        /// <summary>
        /// Ввод уже упакованного бота
        /// </summary>
        /// <param name="newbot"></param>
        private void SetNewBot(WatcherBot newbot)
        {
            if (MyBot == null)
            {
                MyBot = new WatcherBot[1];
                MyBot[0] = newbot;
            }
            else
            {
                // Grows the list by one: with two bots a three-slot array is made, the two are
                // copied to slots 0 and 1, and the new bot goes to slot 2.
                WatcherBot[] NewBotes = new WatcherBot[MyBot.Length + 1];

                for (int i = 0; i < MyBot.Length; i++)
                {
                    NewBotes[i] = MyBot[i];
                }

                NewBotes[NewBotes.Length - 1] = newbot;

                MyBot = NewBotes;
            }
        }
        
        /// <summary>
        /// Запуск прослушивания ленты котировок
        /// </summary>
        private void ActivateListen()
        {
            if (MyBot == null)
            {
            }
            else
            {
                for (int i = 0; i < MyBot.Length; i++)
                {
                    MyBot[i].ActivateListen();
                }
            }
        }

        /// <summary>
        /// Запуск вспомогательных серверов
        /// </summary>
        public void StartServers()
        {
        }

        public WatcherBot GetActivBot()
        {
            if (MyBot == null|| MyBot.Length == 0)
            {
                return null;
            }

            // A lone bot is returned whatever its IsActiv flag says, and the flag is left
            // unchanged.
            if (MyBot.Length == 1)
            {
                return MyBot[0];
            }

            for (int i = 0; i < MyBot.Length; i++)
            {
                if (MyBot[i].IsActiv == true)
                {
                    return MyBot[i];
                }
            }

            // With several bots and none flagged, the first becomes active and is saved before it
            // is returned.
            SetNewActivBot(MyBot[0]._namePrefics);

            return MyBot[0];
        }

        /// <summary>
        /// Полное удаление бота
        /// </summary>
        public void Delete(string BotName)
        {
            // When the list is empty or the name is unknown, nothing happens and no event is
            // raised.
            if (MyBot != null && MyBot.Length != 0 && ThisNameExist(BotName))
            {
                if (MyBot.Length == 1)
                {
                    MyBot[0].Delete();
                    MyBot = null;
                }
                else
                {
                    // Copies every other bot in order: deleting B from A, B, C gives A at slot 0
                    // and C at slot 1.
                    WatcherBot[] NewBotList = new WatcherBot[MyBot.Length - 1];

                    for (int i = 0, NewCountPos = 0; i < MyBot.Length; i++)
                    {
                        if (MyBot[i]._namePrefics == BotName)
                        {
                            MyBot[i].Delete();
                        }
                        else
                        {
                            NewBotList[NewCountPos] = MyBot[i];
                            NewCountPos++;
                        }
                    }

                    MyBot = NewBotList;
                }
                // Called for its side effect: if two or more bots remain and none is active, the
                // first is flagged and saved.
                GetActivBot();
                Save();

                if (BotChange != null)
                {
                    BotChange();
                }
            }
        }

        /// <summary>
        /// Проверка на наличие такого имени бота
        /// </summary>
        /// <param name="BotName"></param>
        /// <returns></returns>
        public bool ThisNameExist(string BotName)
        {

            if (MyBot != null && MyBot.Length != 0)
            {
                for (int i = 0; i < MyBot.Length; i++)
                {
                    if (MyBot[i]._namePrefics == BotName)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Logs, then aborts every bot; each bot saves its state before its market stops.
        /// </summary>
        public void Abort()
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Завершение работы БотМастера");
           

            if (MyBot != null)
            {
                for (int i = 0; i < MyBot.Length; i++)
                {
                    MyBot[i].Abort();
                }
            }

        }
    }
}
