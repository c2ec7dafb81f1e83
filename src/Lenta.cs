/*
 * Lenta keeps an in-memory feed of text lines and mirrors it to the file
 * Engine\<prefix>LentaJornal.glbtxt, which is read once in the constructor. LoadNewString can
 * append the line to that file on the caller's thread, depending on Master.regime. It then queues
 * the line and starts a background thread. That thread appends the line to lenta under locker,
 * raises newMessageInLentaEvent and passes the line to Master.Journal's messenger. Delete clears
 * the array and empties the file. Because lenta is replaced rather than changed in place, readers
 * should take locker.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace Bot
{
    public class Lenta
    {
        string prefics;
        public string[] lenta;

        Strategos Master;


        /// <summary>
        /// Backing delegate for newMessageInLentaEvent; Load and SenderFhreadHome invoke it
        /// directly.
        /// </summary>
        Action av;
        public event Action newMessageInLentaEvent
        {
            // Lock-free add: builds a combined delegate from the list just read and publishes it
            // with CompareExchange only if av is still that list; if another thread changed av
            // first, it retries with the newer value.
            add
            {
                Action av1 = av;
                Action av2;
                do
                {
                    av2 = av1;
                    Action av3 = (Action)Delegate.Combine(av2, value);
                    av1 = Interlocked.CompareExchange(ref av, av3, av2);
                } while (av1 != av2);
            }
            remove
            {
                // Same retry loop as add, using Delegate.Remove.
                Action av1 = av;
                Action av2;
                do
                {
                    av2 = av1;
                    Action av3 = (Action)Delegate.Remove(av2, value);
                    av1 = Interlocked.CompareExchange(ref av, av3, av2);
                } while (av1 != av2);
            }
        }

        /// <summary>
        /// Guards every replacement of lenta; it is public so outside readers can lock on the same
        /// object.
        /// </summary>
        public object locker = new object();
        /// <summary>
        /// Each LoadNewString call enqueues one line and starts one thread that dequeues one.
        /// Dequeues happen under locker, so lines reach lenta in enqueue order whichever thread
        /// runs first.
        /// </summary>
        Queue<string> pending = new Queue<string>();

        public Lenta(string _prefics, Strategos _Master)
        {
            prefics = _prefics;
            SysLog.SetMessage(DateTime.Now + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Лента создание начато" + prefics);
            Master = _Master;
            Load();
        }
        /// <summary>
        /// Удаление файла
        /// </summary>
        public void Delete()
        {
            // After this, the next appended line starts a new one-element array.
            lock (locker) { lenta = null; }
            // Opening with append set to false truncates the file, and closing at once leaves it
            // empty.
            var sv = new StreamWriter("Engine\\"+ prefics + "LentaJornal.glbtxt", false);
            sv.Close();
        }
        private void Load()
        {
            SysLog.SetMessage(DateTime.Now + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Лента загрузка начата" + prefics);
            if (File.Exists("Engine\\" + prefics + "LentaJornal.glbtxt"))
            {
                try
                {
                    using (StreamReader sv = new StreamReader("Engine\\" + prefics + "LentaJornal.glbtxt"))
                    {

                        List<string> lines = new List<string>();
                        while (!sv.EndOfStream)
                        {
                            lines.Add(sv.ReadLine());
                        }
                        lock (locker)
                        {
                            // The whole array is swapped under the lock, so a reader sees either
                            // the old contents or the complete new contents.
                            lenta = lines.ToArray();
                        }
                        if (av != null)
                        {
                            av();
                        }

                        sv.Close();
                    }
                }
                catch (Exception Exeption)
                {
                    // On any read error, the method logs and returns before the completion
                    // message, and lenta keeps its previous value.
                    SysLog.SetMessage(DateTime.Now + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Лента загрузка ошибка" + prefics);
                    SysLog.SetMessage(DateTime.Now + "*Fail*" + Exeption.ToString());
                    return;
                }
            }
            else
            {
                // With no file, lenta stays as it was, which is null for a new instance.
                SysLog.SetMessage(DateTime.Now + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Лента загрузка не возможна. Нет файла" + prefics);
                return;
            }
            SysLog.SetMessage(DateTime.Now + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Лента загрузка завершена" + prefics);
            
        }
        private void SaveAll()
        {
            try
            {
                // Opening with append set to false rewrites the file from the current array.
                using (StreamWriter sv = new StreamWriter("Engine\\" + prefics + "LentaJornal.glbtxt", false))
                {

                    for (int i = 0; i < lenta.Length; i++)
                    {
                        sv.WriteLine(lenta[i]);
                    }

                    sv.Close();
                }
            }
            catch (Exception Exeption)
            {
                SysLog.SetMessage(DateTime.Now + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Лента сохранение ошибка" + prefics);
                SysLog.SetMessage(DateTime.Now + "*Fail*" + Exeption.ToString());
            }
        }
        private void SaveThis(string  info)
        {
            try
            {
                // Opening with append set to true adds one line and creates the file if it is
                // absent.
                using (StreamWriter sv = new StreamWriter("Engine\\" + prefics + "LentaJornal.glbtxt", true))
                {

                    sv.WriteLine(info);

                    sv.Close();
                }
            }
            catch (Exception Exeption)
            {
                SysLog.SetMessage(DateTime.Now + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " Лента сохранение ошибка" + prefics);
                SysLog.SetMessage(DateTime.Now + "*Fail*" + Exeption.ToString());
            }
        }
        public void LoadNewString(string info,bool SaveInFile)
        {
            // The line is persisted only in regimes 2 and 3, and synchronously, before the
            // in-memory append. In other regimes it lives only in lenta.
            if (SaveInFile && (Master.regime == 3 || Master.regime == 2))
            { SaveThis(info); }
            // pending has its own lock so the caller never waits on locker, which a worker may
            // hold while handlers run.
            lock (pending) { pending.Enqueue(info); }
            Thread abv = new Thread(SenderFhreadHome);
            abv.Name = info;
            // A background thread does not keep the process alive at exit, so a line still pending
            // then may never be appended.
            abv.IsBackground = true;
            abv.Start();
        }
        private void SenderFhreadHome()
        {
            // Holding locker across the append, the event and Send serializes the workers. Event
            // handlers therefore run on this worker thread with the lock held.
            lock (locker)
            {
                string info;
                lock (pending) { info = pending.Dequeue(); }
                if (lenta == null)
                {
                    lenta = new string[1];
                    lenta[0] = info;
                }
                else
                {
                    // Copies into an array one longer, so each message costs time proportional to
                    // the feed length; with length 3 the new array has length 4 and info goes to
                    // index 3.
                    string[] lenta1 = new string[lenta.Length + 1];
                    for (int i = 0; i < lenta.Length; i++)
                    {
                        lenta1[i] = lenta[i];
                    }
                    lenta1[lenta.Length] = info;
                    lenta = lenta1;
                }
                if (av != null)
                {
                    av();
                }
                Send(info);
            }
        }

        private void Send(string info)
        {
            // Without a journal the line stays only in the feed and, if saved, in the file.
            if (Master.Journal == null)
            {
                return;
            }
            Master.Journal.Messanger.SendMessage(info);
        }

    }
}
