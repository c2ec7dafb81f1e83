/*
 * Keeps five daily clearing windows in a fixed array of FilterKliringQuant slots, filled once in
 * the constructor and then reloaded from a text file named by the prefix. The file holds one line
 * per slot in slot order, so Load and Save must keep the same count and order. A settings dialog
 * moves values between the slots and pairs of date pickers by slot index. IsKliring asks each slot
 * in turn and reports a hit if any window matches.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace Bot
{    
    public class FilterKliring
    {
        /// <summary>
        /// Always exactly five slots, created before Load so every slot exists even when the file
        /// is missing or unreadable.
        /// </summary>
        FilterKliringQuant[] filterArray;
        /// <summary>
        /// Prepended to the file name, so different prefixes keep separate window sets in the same
        /// Engine folder.
        /// </summary>
        string prefics;
        public FilterKliring(string _prefics)
        {
            prefics = _prefics;
            filterArray = new FilterKliringQuant[5];
            for (int i = 0; i < 5; i++ )
            {
                filterArray[i] = new FilterKliringQuant();
                
            }
            // Runs last, after all slots exist, so a missing file leaves the slots at their
            // default state.
            Load();
        }

        /// <summary>
        /// The path is relative to the working directory. Each of the five lines goes to the slot
        /// with the same index. Any exception is logged and swallowed, so slots read before the
        /// failure keep their new values and the rest keep their old ones.
        /// </summary>
        public void Load() //загрузить из файла.
        {
            if (System.IO.File.Exists("Engine\\" + prefics + "FilterKliring.wsxt"))
            {
                try
                {
                    using (System.IO.StreamReader reader = new System.IO.StreamReader("Engine\\" + prefics + "FilterKliring.wsxt"))
                    {
                        for (int i = 0; i < 5; i++) 
                        {
                            filterArray[i].SetFromString(reader.ReadLine()); 
                        }
                        reader.Close();
                    }

                }
                catch (Exception ex)
                {
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " " + "Генератор Паттернов загрузка Ошибка");
                    SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
                }
            }

        }

        /// <summary>
        /// Overwrites the whole file with five lines in slot order, which is the layout Load
        /// expects. Errors are only logged.
        /// </summary>
        public void Save() //сохранить в файл.
        {
            try
            {
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter("Engine\\" + prefics + "FilterKliring.wsxt"))
                {
                    for (int i = 0; i < 5; i++)
                    {
                        writer.WriteLine(filterArray[i].GetSaveString());
                    }    
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(DateTime.Now.ToString() + "*Sys* Поток" + Thread.CurrentThread.ManagedThreadId + " " + "Генератор Сигналов сохранение Ошибка");
                SysLog.SetMessage(DateTime.Now.ToString() + "*Fail*" + ex.ToString());
            }
        }

        public void ShowDialog()
        {
            using (FilterKliringUI filterKliringUI = new FilterKliringUI(this))
            {
                filterKliringUI.ShowDialog();
            }
        }

        /// <summary>
        /// number is the slot index and must be 0 to 4, or the array access throws.
        /// </summary>
        public void SetThisBoxFromModel(DateTimePicker Start, DateTimePicker End, int number)
        {
            filterArray[number].SetThisPickerFromModel(Start, End);
        }

        public void SetModelFromThisPiker(DateTimePicker Start, DateTimePicker End, int number)
        {
            filterArray[number].SetFromForm(Start, End);
        }

        /// <summary>
        /// Stops at the first slot that reports a match. With no matching window, including
        /// all-default slots, it returns false.
        /// </summary>
        public bool IsKliring(DateTime time)
        {
            for (int i = 0; i < filterArray.Length; i++)
            {
                if(filterArray[i].IsKliringTime(time))
                {
                    return true;
                }
            }
            return false;
        }


    }
}
