/*
 * Edits one watcher robot's name and data-source settings. The constructor fills the controls from
 * Bot.Market through LoadSettings and the per-source loaders, and PanelReload brings the matching
 * overlapping panel to the front. buttonSave_Click checks the name, then Save compares the form
 * with the stored source, clears history when they differ, writes the source-specific values and
 * reconnects. Bot and Keeper belong to the caller and are changed in place. For SmartCom, the
 * instrument list is requested from the shared server and rebuilt row by row by the AddSymbol
 * callback.
 */
using System;
using System.Windows.Forms;

namespace Bot
{
    /// <summary>
    /// Окно для ввода настроек робота
    /// </summary>
    public partial class WatcherBotSettingsUI : Form
    {
        /// <summary>
        /// InitializeComponent runs first because LoadSettings writes to the controls it creates.
        /// </summary>
        public WatcherBotSettingsUI(WatcherBot _Bot, WatcherKeeper _Keeper)
        {
            Bot = _Bot;
            Keeper = _Keeper;

            InitializeComponent();

            if (Bot._namePrefics != null && Bot._namePrefics != "")
            {
                // A robot that already has a name keeps it: the box is locked, and
                // buttonSave_Click skips the duplicate-name check for it.
                textBoxName.Enabled = false;
            }

            LoadSettings();

            // The handler is attached only after LoadSettings, so setting the data source text
            // while loading does not trigger PanelReload a second time; LoadSettings calls it once
            // itself.
            comboBoxDataSource.SelectedIndexChanged += new EventHandler(comboBoxDataSource_TextChanged);
        }



        /// <summary>
        /// Robot being edited; its Market is read when the form opens and written on save.
        /// </summary>
        private WatcherBot Bot;

        /// <summary>
        /// Used only to reject a new robot's name that another robot already has.
        /// </summary>
        private WatcherKeeper Keeper;

        /// <summary>
        /// загрузка контрола
        /// </summary>
        private void WatcherBotSettingsUI_Load(object sender, EventArgs e)
        {
            // Load fires after the constructor, so this overwrites the name box. A null prefix
            // shows as an empty string in the TextBox and is then replaced by the default name.
            textBoxName.Text = Bot._namePrefics;
            if (textBoxName.Text == "")
            {
                textBoxName.Text = "NewBot";
            }

            // The Quik fields get fixed defaults each time the form opens; they are not loaded
            // from the robot here.
            comboBoxQuikTime.Text = "1";
            comboBoxQuikPrecise.Text = "3";
    

        }

        void comboBoxDataSource_TextChanged(object sender, EventArgs e)
        {
            PanelReload();
        }

        /// <summary>
        /// показывает панель настроек выбранной платформы
        /// </summary>
        private void PanelReload()
        {
            // The three panels share one position and size, so sending the other two back leaves
            // the chosen one in front; any other text leaves the stacking unchanged.
            if (comboBoxDataSource.Text == "txt")
            {
                panelQuik.SendToBack();
                panelSmartCom.SendToBack();
                return;
            }
            if (comboBoxDataSource.Text == "Quik")
            {
                panelTxtSet.SendToBack();
                panelSmartCom.SendToBack();
                return;
            }
            if (comboBoxDataSource.Text == "SmartCom")
            {
                panelTxtSet.SendToBack();
                panelQuik.SendToBack();
                return;
            }
        }

        /// <summary>
        /// загружает в контрол текущие настройки бота
        /// </summary>
        private void LoadSettings()
        {
            // The _whereGetData codes are 1 for txt, 2 for SmartCom and 3 for Quik. A robot
            // without a Market is shown as txt, and any other code leaves the data source box as
            // it was.
            int platform = 1;
            if (Bot.Market != null)
            {
                platform = Bot.Market._whereGetData;
            }

            if (platform == 1)
            {
                comboBoxDataSource.Text = "txt";
                LoadTxtSettings();
            }
            else if (platform == 3)
            {
                comboBoxDataSource.Text = "Quik";
                LoadQuikSettings();
            }
            else if (platform == 2)
            {
                comboBoxDataSource.Text = "SmartCom";
                LoadSmartComSettings();
            }

            PanelReload();
        }

        /// <summary>
        /// загружает в контрол настройки с cog файла
        /// </summary>
        private void LoadTxtSettings()
        {
            // With no Market yet, the path box stays empty.
            if (Bot.Market == null)
            {
                return;
            }

            textBoxPathToCogFile.Text = Bot.Market.CogConnector.pathToFile;
        }

        /// <summary>
        /// загружает в контрол настройки Quik
        /// </summary>
        private void LoadQuikSettings()
        {
            if (Bot.Market == null)
            {
                return;
            }

        }
        
        /// <summary>
        /// загружает в контрол настройки SmartCom
        /// </summary>
        private void LoadSmartComSettings()
        {
          
        }
                
        /// <summary>
        /// сохраняет настройки
        /// </summary>
        private void Save()
        {
            // A new robot has no Market, so Load is called with the entered name; the change check
            // below runs only if Market is set afterwards.
            if (Bot.Market == null)
            {
                Bot.Load(textBoxName.Text);
            }

            if (Bot.Market != null) // если это новый бот. или старый, но значения новые
            {
                // History is reset when the stored source differs from the chosen one, or when the
                // source is the same but a key setting changed: the file path for txt, or the
                // symbol or timeframe for SmartCom. Because && binds tighter than ||, each line is
                // one pair. Example: stored code 2, symbol SBER, and the box now showing GAZP
                // matches the fifth line.
                if (Bot.Market._whereGetData == 1 && comboBoxDataSource.Text != "txt" ||
                    Bot.Market._whereGetData == 2 && comboBoxDataSource.Text != "SmartCom" ||
                    Bot.Market._whereGetData == 3 && comboBoxDataSource.Text != "Quik" ||
                    Bot.Market._whereGetData == 1 && Bot.Market.CogConnector.pathToFile != textBoxPathToCogFile.Text ||
                    Bot.Market._whereGetData == 2 && Bot.Market.ITConnector.namePaper != comboBoxSimbol.Text ||
                    Bot.Market._whereGetData == 2 && Bot.Market.ITConnector.timeFrame != comboBoxTimeFrame.Text)
                {
                    // The robot is switched off while its history and both connectors' data are
                    // cleared, then set back to its previous state, so a running robot stays
                    // running.
                    bool wasActive = Bot.IsActiv;
                    Bot.IsActiv = false;

                    Bot.Market.History = null;
                    Bot.Market.ITConnector.Clear();
                    Bot.Market.CogConnector.ClearHistory();

                    Bot.Market.History = null;

                    Bot.IsActiv = wasActive;
                }
            }


            // Only the branch for the chosen source writes its settings; SaveTxt also stores code
            // 1.
            if (comboBoxDataSource.Text == "txt")
            {
                SaveTxt();
            }
            else if (comboBoxDataSource.Text == "Quik")
            {
                SaveQuik();
            }
            else if (comboBoxDataSource.Text == "SmartCom")
            {
                SaveSmartCom();
            }

            // ReConnect comes last, after the new settings have been written to Market and saved.
            Bot.Save();
            Bot.Market.Save();
            Bot.Market.ReConnect();
        }

        /// <summary>
        /// сохраняет настройки, когда данные считываются с exel файла
        /// </summary>
        private void SaveTxt()
        {
            // The path comes from the read-only box, which only LoadTxtSettings and
            // buttonPathtoFile_Click fill.
            Bot.Market.CogConnector.pathToFile = textBoxPathToCogFile.Text;
            Bot.Market._whereGetData = 1;

            Bot.Market.CogConnector.Save();
        }
        /// <summary>
        /// сохраняет настройки, когда данные считываются из квика
        /// </summary>
        private void SaveQuik()
        {
        }
        /// <summary>
        /// сохраняет настройки, когда данные считываются из смарт компа
        /// </summary>
        private void SaveSmartCom()
        {
        }

        // отмена
        private void buttonAbort_Click(object sender, EventArgs e)
        {
            Close();
        }


        // принять
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // An empty name is rejected. The duplicate check through Keeper applies only to a
            // robot with no prefix yet, that is, a new one, because renaming is blocked in the
            // constructor.
            if (textBoxName.Text == "")
            {
                MessageBox.Show("Чтобы сохранить робота, надо дать ему имя");
                return;
            }
            if (Bot._namePrefics == null && Keeper.ThisNameExist(textBoxName.Text))
            {
                MessageBox.Show("Робот с именем " + textBoxName.Text + " существует");
                return;
            }

            // The name is assigned before Save, so the robot already carries it when Save and
            // Bot.Save run.
            Bot._namePrefics = textBoxName.Text;

            Save();
            Close();
        }

        /// <summary>
        /// указать файл лога
        /// </summary>
        private void buttonPathtoFile_Click(object sender, EventArgs e)
        {
            // Multiselect is on, but only FileName, the first selected file, is used. A cancelled
            // dialog leaves FileName empty and the box unchanged, and a file is accepted only if
            // Static.IsSaveDrasatroeApdater returns true for it.
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.CheckFileExists = true;
            dialog.Multiselect = true;
            dialog.ShowDialog();

            if (dialog.FileName != "" && Static.IsSaveDrasatroeApdater(dialog.FileName))
            {
                textBoxPathToCogFile.Text = dialog.FileName;
            }

        }

        /// <summary>
        /// SmartCom. общие настройки
        /// </summary>
        private void buttonSmartComSettings_Click(object sender, EventArgs e)
        {
            SmartComSingleServer.GetServer().ShowSettingsDialog();
        }

        /// <summary>
        /// SmartCom. обновления списка инструментов
        /// </summary>
        private void buttonReloadSimbol_Click(object sender, EventArgs e)
        {
            LoadSimbol();
        }

        private void LoadSimbol()
        {
        }
         

        /// <summary>
        /// The attribute lets the catch below receive corrupted-state exceptions from the SmartCom
        /// call, which .NET 4 otherwise does not pass to managed catch blocks, so they appear as a
        /// message instead.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        private void LoadSimbolThreadSafe()
        {
            try
            {
                // Symbols are requested only from a shared server that is both ready and
                // connected; the answers arrive later through SmartServer_AddSymbol.
                if (SmartComSingleServer.GetServer().IsReady == true && SmartComSingleServer.GetServer().IsConnected == true)
                {
                    SmartComSingleServer.GetServer().SmartServer.GetSymbols();
                }
                else
                {
                    MessageBox.Show("Для того, чтобы получить список инструментов, необходимо подключиться к серверу SmartCom.");
                }
            }
            catch
            {
                MessageBox.Show("Ошибка при доступе к серверу SmartCom из панели управления ");
            }
        }

        /// <summary>
        /// Serializes SmartServer_AddSymbol calls so that rows reach the combo box one at a time.
        /// </summary>
        object SimbolIntroLocker = new object(); // locker переменная для lock

        /// <summary>
        /// обработчик запросов о списках имеющихся сейчас инструментов в SmartCom.
        /// Используется только чтобы получить список имеющихся инструментов.
        /// Не предполагает, что мы будем заказывать сервер о цене и истории по какому либо инструменту 
        /// </summary>
        private void SmartServer_AddSymbol(
            int row, int nrows, string symbol, string short_name,
            string long_name, string type, int decimals, int lot_size,
            double punkt, double step, string sec_ext_id,
            string sec_exch_name, DateTime expiry_date,
            double days_before_expiry, double strike)
        {
            // Callbacks arrive one per row, and the lock keeps the clearing, adding and final
            // selection from interleaving.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(() => SmartServer_AddSymbol(row, nrows, symbol, short_name,
                    long_name, type, decimals, lot_size, punkt, step, sec_ext_id,
                    sec_exch_name, expiry_date, days_before_expiry, strike)));
                return;
            }
            lock (SimbolIntroLocker)
            {
                try
                {
                    // Cross-thread checks are off while the combo box is updated from the
                    // callback, and finally turns them back on for every path.
                    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
                    // Row 0 starts a new listing, so earlier items are dropped. With nrows = 3,
                    // rows 0, 1 and 2 each add a symbol, and row 2 also sets the selection.
                    if (row == 0)
                    {
                        comboBoxSimbol.Items.Clear();
                    }
                    // Rows whose expiry year is 2011 to last year, or whose expiry date falls
                    // earlier in the current year, are not added.
                    //Что так же похоже на фьючерс
                    if (!(expiry_date.Year > 2010 && expiry_date.Year < DateTime.Now.Year ||
                        (expiry_date.Year == DateTime.Now.Year && expiry_date < DateTime.Now)))
                    {
                        comboBoxSimbol.Items.Add(symbol);
                    }

                    if (row == nrows - 1)
                    {
                        // The saved instrument is selected again; when none is saved, SBER is
                        // shown.
                        if (Bot.Market != null && Bot.Market.ITConnector.namePaper != null &&
                            Bot.Market.ITConnector.namePaper != "")
                        {
                            comboBoxSimbol.Text = Bot.Market.ITConnector.namePaper;
                        }
                        else
                        {
                            comboBoxSimbol.Text = "SBER";
                        }
                    }
                }
                catch (Exception)
                {                        
                }
                finally
                {
                    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = true;
                }
            }
        }

        private void buttonQuikGenSet_Click(object sender, EventArgs e)
        {
        }

        private void buttonTableScript_Click(object sender, EventArgs e)
        {
        }
    }
}
