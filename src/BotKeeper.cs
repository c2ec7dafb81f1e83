/*
 * Keeps the robots named one per line in Engine\\BotNames.glbtxt and tracks which one is active.
 * Construction loads the names, has each robot start listening, then connects the SmartCom server.
 * Creating, activating and deleting keep a single robot flagged active, save what changed and
 * raise BotChange so listeners can refresh. The array is rebuilt on each add or delete and is
 * null, not empty, when no robots exist.
 */
using System;
using System.IO;
using System.Threading;

namespace Bot
{
    public class BotKeeper
    {
        public RoBot[] MyBot;

        public BotKeeper() 
        {
            Load();
            ActivateListen();
            StartServers();
        }

        private void Load()
        {
            if (!File.Exists("Engine\\BotNames.glbtxt")) return;

            StreamReader reader = new StreamReader("Engine\\BotNames.glbtxt");

            while (!reader.EndOfStream)
            {
                RoBot bot2 = new RoBot(reader.ReadLine());
                SetNewBot(bot2);
            }
            reader.Close();
        }

        private void Save()
        {
            StreamWriter writer = new StreamWriter("Engine\\BotNames.glbtxt", false);

            if (MyBot == null)
            {
                // With no robots the file is truncated to empty, so a later Load leaves the list
                // null.
                writer.Write("");
            }
            else
            {
                for (int i = 0; i < MyBot.Length; i++)
                {
                    writer.WriteLine(MyBot[i]._namePrefics);
                }
            }
            writer.Close();
        }

        public void CreateNewBot()
        {
            RoBot bot = new RoBot();
            bot.SettingsPanelUI(this);
            // If SettingsPanelUI leaves the name empty or null, creation stops before anything is
            // added, activated or saved.
            if (bot._namePrefics == "" || bot._namePrefics == null) return;
            SetNewBot(bot);
            SetNewActivBot(bot._namePrefics);
            Save();
            ActivateListen();
        }

        public void SetNewActivBot(string BotName)
        {
            // Walks the whole list so the named robot ends up active and every other one inactive,
            // calling Save only on robots whose flag actually changed. A name not in the list
            // leaves every robot inactive.
            for (int i = 0; i < MyBot.Length; i++)
            {
                if (MyBot[i]._namePrefics == BotName)
                {
                    if (MyBot[i].IsActiv == false)
                    {
                        MyBot[i].IsActiv = true;
                        MyBot[i].Save();
                    }
                }
                else
                {
                    if (MyBot[i].IsActiv == true)
                    {
                        MyBot[i].IsActiv = false;
                        MyBot[i].Save();
                    }
                }
            }
            if (BotChange != null) BotChange();
        }

        public event Action BotChange;

        private void SetNewBot(RoBot newbot)
        {
            if (MyBot == null)
            {
                MyBot = new RoBot[1];
                MyBot[0] = newbot;
            }
            else
            {
                // Grows the array by one and copies the old entries, so the order of addition is
                // kept and matches the order Save writes.
                RoBot[] _new = new RoBot[MyBot.Length + 1];
                for (int i = 0; i < MyBot.Length; i++)
                {
                    _new[i] = MyBot[i];
                }
                _new[_new.Length-1] = newbot;
                MyBot = _new;
            }
        }

        private void ActivateListen()
        {
            if (MyBot == null) return;
            for (int i = 0; i < MyBot.Length; i++)
            {
                MyBot[i].ActivateListen();
            }
        }

        public void StartServers()
        {
            SmartComSingleServer.GetServer().Connect();
        }

        public RoBot GetActivBot()
        {
            if (MyBot == null || MyBot.Length == 0) return null;
            // A single robot is returned whether or not its flag is set.
            if (MyBot.Length == 1) return MyBot[0];

            for (int i = 0; i < MyBot.Length; i++)
            {
                if (MyBot[i].IsActiv == true) return MyBot[i];
            }

            // When no robot is flagged, the first one is made active, which saves it and raises
            // BotChange, so callers with a non-empty list always get a robot.
            SetNewActivBot(MyBot[0]._namePrefics);
            return MyBot[0];
        }

        public void Delete(string BotName)
        {
            if (MyBot == null || MyBot.Length == 0) return;
            if (!ThisNameExist(BotName)) return;
            if (MyBot.Length == 1)
            {
                MyBot[0].Delete();
                MyBot = null;
            }
            else
            {
                // The named robot has Delete called and is left out, while the rest keep their
                // order in an array one shorter.
                RoBot[] NewRoBot = new RoBot[MyBot.Length - 1];
                int lengthNew = 0;
                for (int i = 0; i < MyBot.Length; i++)
                {
                    if (MyBot[i]._namePrefics == BotName) { MyBot[i].Delete(); }
                    else
                    {
                        NewRoBot[lengthNew] = MyBot[i];
                        lengthNew++;
                    }
                }
                MyBot = NewRoBot;
            }

            // Called for its side effect: if the removed robot was the active one, the first
            // remaining robot becomes active.
            GetActivBot();
            Save();
            if (BotChange != null) BotChange();
        }

        public bool ThisNameExist(string BotName)
        {
            if (MyBot != null && MyBot.Length != 0)
            {
                for (int i = 0; i < MyBot.Length; i++)
                {
                    // The string == operator compares ordinally, so names match case-sensitively.
                    if (MyBot[i]._namePrefics == BotName) return true;
                }
            }
            return false;
        }

        public void Abort() 
        {
            SysLog.SetMessage(DateTime.Now.ToString() + "\t" + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Завершение работы БотМастера");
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
