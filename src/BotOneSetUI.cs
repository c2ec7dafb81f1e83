/*
 * Lets the user edit one RoBot's settings. On Load the controls are filled either with defaults
 * (when the bot has no _namePrefics yet) or from the bot's Strateg, Market and Messanger objects.
 * Only after that are the change handlers attached, so HideShit can enable, disable or hide panels
 * from the chosen data source, work mode and order type. Accept first validates the fields. If the
 * data-source settings changed, it clears the stored history, then calls Save, which writes the
 * controls back and reconnects the market. The SmartCom instrument list is requested on a
 * background thread, and its AddSymbol callbacks are passed to the UI thread under a lock.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using SmartCOM3Lib;

namespace Bot
{
    /// <summary>
    /// Форма управления одним ботом
    /// </summary>
    public partial class BotOneSetUI : Form
    {
        /// <summary>
        /// Основной класс робота
        /// </summary>
        RoBot Master;

        /// <summary>
        /// Основной класс программы
        /// </summary>
        BotKeeper Keeper;

        /// <summary>
        /// блокировка при заполнении списка инструментов
        /// </summary>
        object SimbolIntroLocker = new object();

        /// <summary>
        /// конструктор
        /// </summary>
        public BotOneSetUI(RoBot _Master, BotKeeper _Keeper)
        {
            // InitializeComponent must run before anything touches the controls. It creates every
            // control and hooks the Load handler, so nothing is read from the bot until the form
            // loads.
            InitializeComponent();

            Master = _Master;
            Keeper = _Keeper;
        }

        /// <summary>
        /// загрузка формы
        /// </summary>
        void BotOneSetUI_Load(object sender, EventArgs e)
        {
            // After this call the data-source combo must hold a selection, because HideShit and
            // the handlers attached below call SelectedItem.ToString() on it.
            LoadDataFromForm();

            // подписываемся после загрузки, чтобы заполнение полей не вызывало HideShit повторно
            comboBoxTransTipe.SelectedIndexChanged += new EventHandler(comboBoxTransTipe_SelectedIndexChanged);
            comboBoxDataSource.SelectedValueChanged += new EventHandler(comboBoxDataSource_SelectedValueChanged);
            // The handlers are attached only here, so they stay attached for the life of this form
            // instance.
            comboBoxRegime.SelectedIndexChanged += new EventHandler(comboBoxRegime_SelectedIndexChanged);

            // шаг цены Quik в роботе не хранится
            textBoxQuikPriseStep.Text = "0";

            // The AddSymbol subscription is made only if the server is ready when the form loads.
            // If it becomes ready later, this form receives no AddSymbol callbacks, so
            // LoadSimbol's request cannot fill the instrument list.
            if (SmartComSingleServer.GetServer().IsReady)
            {
                // AddSymbol fires once per row of the instrument list that GetSymbols returns, on
                // the server's thread rather than the UI thread, which is why
                // SmartServer_AddSymbol passes itself back to the UI.
                SmartComSingleServer.GetServer().SmartServer.AddSymbol += new _IStClient_AddSymbolEventHandler(SmartServer_AddSymbol);
            }
        }

        /// <summary>
        /// изменился режим транзакций
        /// </summary>
        void comboBoxTransTipe_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every change handler funnels into HideShit. HideShit recomputes the whole enabled
            // and visible state from the current values, so the order in which the user changes
            // fields does not matter.
            HideShit();
        }

        /// <summary>
        /// изменился источник данных
        /// </summary>
        void comboBoxDataSource_SelectedValueChanged(object sender, EventArgs e)
        {
            HideShit();
        }

        /// <summary>
        /// изменился метод подключения к серверу
        /// </summary>
        void comboBoxMethod_SelectedValueChanged(object sender, EventArgs e)
        {
            HideShit();
        }

        /// <summary>
        /// режим изменился
        /// </summary>
        void comboBoxRegime_SelectedIndexChanged(object sender, EventArgs e)
        {
            HideShit();
        }

        /// <summary>
        /// скрывает определенные поля
        /// </summary>
        void HideShit()
        {
            // First stage: choose panels and the allowed work modes from the data source. Second
            // stage (below): narrow the enabled state by work mode. Third stage: the limit-order
            // fields, by order type.
            if (comboBoxDataSource.SelectedItem.ToString() == "DrasatroUpdater")
            {
                // Setting Text on a DropDownList combo selects the matching item. This forces
                // market orders here, and the last stage of this method then disables the
                // limit-only fields.
                comboBoxTransTipe.Text = "Рыночные";
                comboBoxTransTipe.Enabled = false;

                panelDrasatroSet.Visible = true;
                panelSmartCom.Visible = false;
                panelQuik.Visible = false;

                panel2.Enabled = false;
                panel3.Enabled = false;
                panel4.Enabled = false;

                panel7.Enabled = false;
                panel8.Enabled = false;

                comboBoxRegimeLongShort.Enabled = false;
                comboBoxRegimeTrade.Enabled = false;
                comboBoxPiramiding.Enabled = false;

                // The mode combo is usable only once a file path exists. buttonPathtoFile_Click
                // enables it in the same way when it accepts a file.
                if (textBoxPathToCogFile.Text == "")
                {
                    comboBoxRegime.Enabled = false;
                }
                else
                {
                    comboBoxRegime.Enabled = true;
                }

                // The current mode text is captured before Items.Clear, which drops the selection,
                // so it can be restored on the trimmed list.
                string temStr = comboBoxRegime.Text;

                // Example: LoadStandart leaves two items. The count 2 is not 3, so the list is
                // rebuilt with the three modes this source allows, and "Отключен" is selected
                // again.
                if (comboBoxRegime.Items.Count != 3)
                {
                    comboBoxRegime.Items.Clear();
                    comboBoxRegime.Items.Add("Отключен");
                    comboBoxRegime.Items.Add("Документирование сигналов");
                    comboBoxRegime.Items.Add("Эмуляция торгов");

                    comboBoxRegime.Text = temStr;

                    // If the previous mode is not among the three (for example "Торговля"), the
                    // Text assignment finds no match. The mode then falls back to disabled.
                    if (comboBoxRegime.Text == "")
                    {
                        comboBoxRegime.Text = "Отключен";
                    }
                }
            }
            else if (comboBoxDataSource.SelectedItem.ToString() == "SmartCom")
            {
                // SmartCom is the only source that leaves the order-type combo editable, so limit
                // orders can only be chosen here.
                comboBoxTransTipe.Enabled = true;

                panelQuik.Visible = false;
                panelDrasatroSet.Visible = false;
                panelSmartCom.Visible = true;
                
                comboBoxRegime.Enabled = true;

                panel2.Enabled = true;
                panel3.Enabled = true;
                panel4.Enabled = true;

                panel7.Enabled = true;
                panel8.Enabled = true;

                // The full five-item list is rebuilt only when fewer items are present, that is
                // after the Drasatro branch or LoadStandart trimmed it. Items are matched by text
                // on load and save, so the new order of the items does not matter.
                if (comboBoxRegime.Items.Count < 5)
                {
                    string temStr = comboBoxRegime.Text;

                    comboBoxRegime.Items.Clear();

                    comboBoxRegime.Items.Add("Отключен");
                    comboBoxRegime.Items.Add("Документирование сигналов");
                    comboBoxRegime.Items.Add("Торговля");
                    comboBoxRegime.Items.Add("Торговля и Документирование");
                    comboBoxRegime.Items.Add("Эмуляция торгов");

                    // The saved text is reselected if it exists in the rebuilt list.
                    comboBoxRegime.Text = temStr;
                }
            }
            else if (comboBoxDataSource.SelectedItem.ToString() == "Quik")
            {
                // Quik, like Drasatro, forces market orders and locks the order-type choice.
                comboBoxTransTipe.Text = "Рыночные";
                comboBoxTransTipe.Enabled = false;

                panelDrasatroSet.Visible = false;
                panelSmartCom.Visible = false;
                panelQuik.Visible = true;

                comboBoxRegime.Enabled = true;

                panel2.Enabled = true;
                panel3.Enabled = true;
                panel4.Enabled = true;

                panel7.Enabled = true;
                panel8.Enabled = true;

                if (comboBoxRegime.Items.Count < 5)
                {
                    string temStr = comboBoxRegime.Text;

                    comboBoxRegime.Items.Clear();

                    comboBoxRegime.Items.Add("Отключен");
                    comboBoxRegime.Items.Add("Документирование сигналов");
                    comboBoxRegime.Items.Add("Торговля");
                    comboBoxRegime.Items.Add("Торговля и Документирование");
                    comboBoxRegime.Items.Add("Эмуляция торгов");

                    comboBoxRegime.Text = temStr;
                }
            }

            // This stage overrides the panel flags set above. Example: SmartCom with
            // "Документирование сигналов" ends with the notification panels (7, 8) enabled and the
            // order, stop and size panels (2, 3, 4) disabled.
            if (comboBoxRegime.SelectedItem != null)
            {
                if (comboBoxRegime.SelectedItem.ToString() == "Отключен")
                {
                    // In disabled mode everything below the mode combo is locked, whatever the
                    // data source allowed.
                    comboBoxRegimeLongShort.Enabled = false;
                    comboBoxRegimeTrade.Enabled = false;
                    comboBoxPiramiding.Enabled = false;

                    panel7.Enabled = false;

                    panel8.Enabled = false;

                    panel2.Enabled = false;
                    panel3.Enabled = false;
                    panel4.Enabled = false;
                }
                else if (comboBoxRegime.SelectedItem.ToString() == "Документирование сигналов")
                {
                    // Signal documenting turns the notification panels back on even for Drasatro,
                    // whose branch above had disabled them.
                    panel7.Enabled = true;

                    panel8.Enabled = true;

                    panel2.Enabled = false;
                    panel3.Enabled = false;
                    panel4.Enabled = false;

                    comboBoxRegimeLongShort.Enabled = false;
                    comboBoxRegimeTrade.Enabled = false;
                    comboBoxPiramiding.Enabled = false;
                }
                else if (comboBoxRegime.SelectedItem.ToString() == "Торговля" ||
                    comboBoxRegime.SelectedItem.ToString() == "Эмуляция торгов")
                {
                    // Trading and emulation enable every strategy panel, including for Drasatro
                    // when emulation is chosen.
                    panel7.Enabled = true;

                    panel8.Enabled = true;

                    panel2.Enabled = true;
                    panel3.Enabled = true;
                    panel4.Enabled = true;

                    comboBoxRegimeLongShort.Enabled = true;
                    comboBoxRegimeTrade.Enabled = true;
                    comboBoxPiramiding.Enabled = true;
                }
                else if (comboBoxRegime.SelectedItem.ToString() == "Торговля и Документирование")
                {
                    panel7.Enabled = true;

                    panel8.Enabled = true;

                    panel2.Enabled = true;
                    panel3.Enabled = true;
                    panel4.Enabled = true;

                    comboBoxRegimeLongShort.Enabled = true;
                    comboBoxRegimeTrade.Enabled = true;
                    comboBoxPiramiding.Enabled = true;
                }
            }

            // The offset, seconds and not-filled action fields apply only to limit orders, so they
            // are enabled only when another order type is chosen.
            if (comboBoxTransTipe.Text == "Рыночные")
            {
                textBoxLimitSlipAnti.Enabled = false;
                comboBoxLimitDoNotOpen.Enabled = false;
                comboBoxLimitSecond.Enabled = false;
            }
            else
            {
                textBoxLimitSlipAnti.Enabled = true;
                comboBoxLimitDoNotOpen.Enabled = true;
                comboBoxLimitSecond.Enabled = true;
            }
        }

        /// <summary>
        /// загрузить данные из класса бота в форму
        /// </summary>
        void LoadDataFromForm()
        {
            // A null _namePrefics marks a bot that was never saved. Save uses the same test to
            // create its Market and Strateg.
            if (Master._namePrefics == null)
            {
                LoadStandart();
            }
            else
            {
                // For an existing bot the symbol refresh starts on a background thread, and its
                // results arrive later through SmartServer_AddSymbol.
                LoadFromBot();
                LoadSimbol();
                LoadPortfolio();
            }
        }

        /// <summary>
        /// загрузить стандартные данные по умолчанию
        /// </summary>
        void LoadStandart()
        {
            textBoxBotName.Text = "MyNewBot";
            // The default data source is DrasatroUpdater, so HideShit at the end applies the
            // Drasatro layout.
            comboBoxDataSource.Text = "DrasatroUpdater";

            panel2.Enabled = false;
            panel3.Enabled = false;
            panel4.Enabled = false;

            panel7.Enabled = false;
            panel8.Enabled = false;

            comboBoxRegimeLongShort.Enabled = false;
            comboBoxRegimeTrade.Enabled = false;
            comboBoxPiramiding.Enabled = false;

            comboBoxRegime.Enabled = false;

            // Only two modes are added here. HideShit then sees a count other than 3 and rebuilds
            // the list to the Drasatro set.
            comboBoxRegime.Items.Clear();
            comboBoxRegime.Items.Add("Отключен");
            comboBoxRegime.Items.Add("Документирование сигналов");

            comboBoxRegime.SelectedItem = "Отключен";
            comboBoxRegimeTrade.SelectedItem = "Рэйндж";
            comboBoxRegimeLongShort.SelectedItem = "И Лонг и Шорт";
            comboBoxPiramiding.SelectedItem = "Нет";

            comboBoxModeMail.SelectedItem = "Отключен";
            comboBoxModeSMS.SelectedItem = "Отключен";

            comboBoxMaxPersent.SelectedItem = "100";
            comboBoxTransTipe.SelectedItem = "Рыночные";

            comboBoxLotStandart.SelectedItem = "1";
            textBoxOneLotPrise.Text = "0";

            // вкл/выкл автостоп
            comboBoxAutoBU.SelectedItem = "ВКЛ";
            comboBoxAutoStop.SelectedItem = "ВКЛ";

            comboBoxStickVolume.SelectedItem = "0";

            // подгружаем список инструментов
            if (comboBoxSimbol.Items.Count == 0)
            {
                // The placeholder symbol is added only to an empty list, so a list already filled
                // by AddSymbol is kept.
                comboBoxSimbol.Items.Add("SBER");
            }

            comboBoxSimbol.Text = "SBER";

            comboBoxTimeFrame.SelectedItem = "StBarInterval_60Min";

            // подгружаем список счетов
            if (SmartComSingleServer.GetServer().accaunt == null)
            {
                // Without server accounts a single "0" entry stands in, so the DropDownList
                // portfolio combo still has a selection.
                comboBoxPortfolio.Items.Add("0");
                comboBoxPortfolio.Text = "0";
            }
            else
            {
                LoadPortfolio();
            }

            textBoxBuLevel.Text = "50";
            textBoxStopLenght.Text = "50";
            textBoxLimitSlipAnti.Text = "0";
            textBoxBUDistanse.Text = "0";

            // The pickers use Format Time, so only the time of day in these values is shown and
            // edited.
            DateTime timeKliring1 = new DateTime(2014, 1, 1, 0, 0, 1);
            DateTime timeKliring2 = new DateTime(2014, 1, 1, 17, 0, 0);
            DateTime timeKliring3 = new DateTime(2014, 1, 1, 21, 45, 0);
            DateTime timeKliring4 = new DateTime(2014, 1, 1, 2, 50, 0);

            DateTime timeKliringEnd1 = new DateTime(2014, 1, 1, 0, 0, 2);
            DateTime timeKliringEnd2 = new DateTime(2014, 1, 1, 17, 3, 0);
            DateTime timeKliringEnd3 = new DateTime(2014, 1, 1, 22, 0, 0);
            DateTime timeKliringEnd4 = new DateTime(2014, 1, 1, 10, 0, 0);

            dateTimePickerKliring1.Value = timeKliring1;
            dateTimePickerKliring2.Value = timeKliring2;
            dateTimePickerKliring3.Value = timeKliring3;
            dateTimePickerKliring4.Value = timeKliring4;

            dateTimePickerKliringEnd1.Value = timeKliringEnd1;
            dateTimePickerKliringEnd2.Value = timeKliringEnd2;
            dateTimePickerKliringEnd3.Value = timeKliringEnd3;
            dateTimePickerKliringEnd4.Value = timeKliringEnd4;

            // The Checked box of each start picker is what SaveMarket stores as that window's Work
            // flag. The first window starts switched off.
            dateTimePickerKliring1.Checked = false;
            dateTimePickerKliring2.Checked = true;
            dateTimePickerKliring3.Checked = true;
            dateTimePickerKliring4.Checked = true;

            comboBoxLimitSecond.Text = "20";
            comboBoxLimitDoNotOpen.Text = "Открыть по рынку";

            comboBoxQuikPrecise.Text = "2";
            comboBoxQuikTime.Text = "5";
            textBoxQuikAccaunt.Text = "0";
            textBoxQuikCodePaper.Text = "0";
            textBoxQuikNameClass.Text = "0";
            textBoxQuikPriseStep.Text = "0";

            // HideShit runs last, after all values are set, because it reads the source, mode and
            // order-type selections.
            HideShit();
        }

        /// <summary>
        /// загрузить данные из робота
        /// </summary>
        void LoadFromBot()
        {
            // The name box is disabled for an existing bot. buttonAccept_Click relies on that to
            // skip the duplicate-name check, so the bot is not compared against its own name.
            textBoxBotName.Text = Master._namePrefics;
            textBoxBotName.Enabled = false;

            // The codes 1, 2 and 3 must match the ones SaveMarket writes. Any other value leaves
            // the source combo without a selection.
            if (Master.Market._whereGetData == 1)
            {
                comboBoxDataSource.SelectedItem = "DrasatroUpdater";
            }
            else if (Master.Market._whereGetData == 2)
            {
                comboBoxDataSource.SelectedItem = "SmartCom";
            }
            else if (Master.Market._whereGetData == 3)
            {
                comboBoxDataSource.SelectedItem = "Quik";
            }

            textBoxPathToCogFile.Text = Master.Market.CogConnector.pathToFile;

            // The strategy and market values are loaded before HideShit, since HideShit decides
            // visibility from the selections they make.
            LoadStrateg();
            LoadMarket();
            LoadSmsAndMail();
            HideShit();
        }

        /// <summary>
        /// загрузить данные о смс/почте
        /// </summary>
        void LoadSmsAndMail()
        {
            // Any non-zero code shows "Включен". SaveSmsAndMail writes only 0 or 1 back.
            if (Master.Strateg.Journal.Messanger.regimeMail == 0)
            {
                comboBoxModeMail.SelectedItem = "Отключен";
            }
            else
            {
                comboBoxModeMail.SelectedItem = "Включен";
            }

            if (Master.Strateg.Journal.Messanger.regimeSMS == 0)
            {
                comboBoxModeSMS.SelectedItem = "Отключен";
            }
            else
            {
                comboBoxModeSMS.SelectedItem = "Включен";
            }

            checkBoxMailSignal.Checked = Master.Strateg.Journal.Messanger.SignalMailGo;
            checkBoxMailStrateg.Checked = Master.Strateg.Journal.Messanger.StrategMailGo;
            checkBoxMailSystem.Checked = Master.Strateg.Journal.Messanger.SystemMailGo;
            checkBoxMailTransGo.Checked = Master.Strateg.Journal.Messanger.TransactMailGo;

            checkBoxSMSSignal.Checked = Master.Strateg.Journal.Messanger.SignalSmsGo;
            checkBoxSmsStrateg.Checked = Master.Strateg.Journal.Messanger.StrategSmsGo;
            checkBoxSmsSystem.Checked = Master.Strateg.Journal.Messanger.SystemSmsGo;
            checkBoxSmsTransGo.Checked = Master.Strateg.Journal.Messanger.TransactSmsGo;
        }

        /// <summary>
        /// загрузить данные о рынке
        /// </summary>
        void LoadMarket()
        {
            // The stored string must equal one of "0", "2", "4" or "Дни". Otherwise the selection
            // stays as the designer left it.
            comboBoxStickVolume.SelectedItem = Master.Market.stickVolume;

            // The symbol combo is editable, so its Text can hold any paper name. The stored name
            // is added only when the list is still empty.
            if (comboBoxSimbol.Items.Count == 0)
            {
                comboBoxSimbol.Items.Add(Master.Market.ITConnector.namePaper);
            }

            comboBoxSimbol.Text = Master.Market.ITConnector.namePaper;

            comboBoxTimeFrame.SelectedItem = Master.Market.ITConnector.timeFrame;

            // The portfolio combo is a DropDownList, so this text takes effect only if that
            // account is already an item. LoadPortfolio, called next, adds it when needed.
            comboBoxPortfolio.Text = Master.Market.ITConnector.accaunt;

            // временной диапазон
            dateTimePickerKliring1.Value = Master.Market.kliring1Start;
            dateTimePickerKliring2.Value = Master.Market.kliring2Start;
            dateTimePickerKliring3.Value = Master.Market.kliring3Start;
            dateTimePickerKliring4.Value = Master.Market.kliring4Start;

            // временной диапазон окончания
            dateTimePickerKliringEnd1.Value = Master.Market.kliring1End;
            dateTimePickerKliringEnd2.Value = Master.Market.kliring2End;
            dateTimePickerKliringEnd3.Value = Master.Market.kliring3End;
            dateTimePickerKliringEnd4.Value = Master.Market.kliring4End;

            // включен ли
            dateTimePickerKliring1.Checked = Master.Market.kliring1Work;
            dateTimePickerKliring2.Checked = Master.Market.kliring2Work;
            dateTimePickerKliring3.Checked = Master.Market.kliring3Work;
            dateTimePickerKliring4.Checked = Master.Market.kliring4Work;
        }

        /// <summary>
        /// загрузить данные о стратеге
        /// </summary>
        void LoadStrateg()
        {
            #region laod режим управления торгами

            // The codes 0–4 are the same mapping SaveStrateg uses in reverse. The five-item
            // designer list is still in place here, so every code finds its item. HideShit trims
            // the list afterwards for Drasatro.
            if (Master.Strateg.regime == 0)
            {
                comboBoxRegime.SelectedItem = "Отключен";
            }
            if (Master.Strateg.regime == 1)
            {
                comboBoxRegime.SelectedItem = "Торговля";
            }
            if (Master.Strateg.regime == 2)
            {
                comboBoxRegime.SelectedItem = "Документирование сигналов";
            }
            if (Master.Strateg.regime == 3)
            {
                comboBoxRegime.SelectedItem = "Торговля и Документирование";
            }
            if (Master.Strateg.regime == 4)
            {
                comboBoxRegime.SelectedItem = "Эмуляция торгов";
            }
            #endregion

            #region регим торговли

            // 0 selects range trading and 1 selects open/stop/BU only. Other values leave the
            // combo unselected.
            if (Master.Strateg.regimeTrade == 0)
            {
                comboBoxRegimeTrade.SelectedItem = "Рэйндж";
            }
            else if (Master.Strateg.regimeTrade == 1)
            {
                comboBoxRegimeTrade.SelectedItem = "Только открытие, стоп и БУ";
            }

            #endregion

            #region режим настроения

            if (Master.Strateg.regimeLongShort == 0)
            {
                comboBoxRegimeLongShort.SelectedItem = "И Лонг и Шорт";
            }
            else if (Master.Strateg.regimeLongShort == 1)
            {
                comboBoxRegimeLongShort.SelectedItem = "Только Лонг";
            }
            else if (Master.Strateg.regimeLongShort == 2)
            {
                comboBoxRegimeLongShort.SelectedItem = "Только Шорт";
            }
            #endregion

            #region режим входа транзакций

            // 0 means market orders and 1 means limit orders, matching SaveStrateg.
            if (Master.Strateg.regimeTransaktion == 0)
            {
                comboBoxTransTipe.SelectedItem = "Рыночные";
            }
            else if (Master.Strateg.regimeTransaktion == 1)
            {
                comboBoxTransTipe.SelectedItem = "Лимитированные";
            }
            #endregion

            #region закупки позиций

            if (Master.Strateg.piramidingOn)
            {
                comboBoxPiramiding.SelectedItem = "Да";
            }
            else
            {
                comboBoxPiramiding.SelectedItem = "Нет";
            }
            #endregion

            #region включение и выключение автостопов и автобу

            if (Master.Strateg.autoBU)
            {
                comboBoxAutoBU.SelectedItem = "ВКЛ";
            }
            else
            {
                comboBoxAutoBU.SelectedItem = "ВЫКЛ";
            }

            if (Master.Strateg.autoStop)
            {
                comboBoxAutoStop.SelectedItem = "ВКЛ";
            }
            else
            {
                comboBoxAutoStop.SelectedItem = "ВЫКЛ";
            }
            #endregion

            #region объемы торговли

            // Стандартный лот
            comboBoxLotStandart.SelectedItem = Master.Strateg.lotStandart.ToString();

            // Уровень входа в безубыток
            textBoxBuLevel.Text = Master.Strateg.buLevel.ToString();
            textBoxBUDistanse.Text = Master.Strateg.buStop.ToString();

            // Отступ цены лимитных транзакций
            textBoxLimitSlipAnti.Text = Master.Strateg.AntiSlip.ToString();

            // Расстояние до стопа в пунктах
            textBoxStopLenght.Text = Master.Strateg.stopRedLine.ToString();

            // Цена одного контракта
            textBoxOneLotPrise.Text = Master.Strateg.priseOneLot.ToString();

            // Макс размер позиций равен Х% капитала
            comboBoxMaxPersent.SelectedItem = Master.Strateg.MaxPpersentOffAll.ToString();
            #endregion

            #region режим лимитированных транзаций

            // сколько секунд
            comboBoxLimitSecond.Text = Master.Strateg.limitSecondLife.ToString();

            // что делать с не открытой позицией
            if (Master.Strateg.limitDoNotOpenAction == 1)
            {
                // Code 1 shows "Открыть по рынку" and any other code shows "Стереть". SaveStrateg
                // writes 2 for the latter.
                comboBoxLimitDoNotOpen.Text = "Открыть по рынку";
            }
            else
            {
                comboBoxLimitDoNotOpen.Text = "Стереть";
            }
            #endregion
        }

        /// <summary>
        /// сохранить введёные настройки
        /// </summary>
        void Save()
        {
            // For a new bot the name, Market and Strateg are created first, because every Save…
            // step below writes into them.
            if (Master._namePrefics == null)
            {
                Master._namePrefics = textBoxBotName.Text;
                // Market is built before Strateg because the Strategos constructor takes the
                // market instance.
                Master.Market = new MarketModel(textBoxBotName.Text);
                Master.Strateg = new Strategos(Master.Market, Master._namePrefics);
            }

            // SaveStrateg runs first and also sets Market.IsWork. SaveSmsAndMail runs last and
            // requests the form's Close.
            SaveStrateg();
            SaveMarket();
            SaveSmsAndMail();

            // The bot is saved before ReConnect, so the reconnection works from the just-stored
            // source settings.
            Master.Save();
            Master.Market.ReConnect();
        }

        /// <summary>
        /// сохранить данные о смс/почте
        /// </summary>
        void SaveSmsAndMail()
        {
            // SelectedItem.ToString requires a selection. Both mode combos get one in LoadStandart
            // or LoadSmsAndMail.
            if (comboBoxModeSMS.SelectedItem.ToString() == "Отключен")
            {
                Master.Strateg.Journal.Messanger.regimeSMS = 0;
            }
            else
            {
                Master.Strateg.Journal.Messanger.regimeSMS = 1;
            }

            if (comboBoxModeMail.SelectedItem.ToString() == "Отключен")
            {
                Master.Strateg.Journal.Messanger.regimeMail = 0;
            }
            else
            {
                Master.Strateg.Journal.Messanger.regimeMail = 1;
            }

            Master.Strateg.Journal.Messanger.SignalMailGo = checkBoxMailSignal.Checked;
            Master.Strateg.Journal.Messanger.StrategMailGo = checkBoxMailStrateg.Checked;
            Master.Strateg.Journal.Messanger.SystemMailGo = checkBoxMailSystem.Checked;
            Master.Strateg.Journal.Messanger.TransactMailGo = checkBoxMailTransGo.Checked;

            Master.Strateg.Journal.Messanger.SignalSmsGo = checkBoxSMSSignal.Checked;
            Master.Strateg.Journal.Messanger.StrategSmsGo = checkBoxSmsStrateg.Checked;
            Master.Strateg.Journal.Messanger.SystemSmsGo = checkBoxSmsSystem.Checked;
            Master.Strateg.Journal.Messanger.TransactSmsGo = checkBoxSmsTransGo.Checked;

            // Messanger settings are saved on their own here. Close is requested next, and the
            // rest of Save still runs after this method returns.
            Master.Strateg.Journal.Messanger.Save();
            Close();
        }

        /// <summary>
        /// сохранить данные о рынке
        /// </summary>
        void SaveMarket()
        {
            #region сохраняем режим Drasatro

            // 1 stands for Drasatro, 2 for SmartCom and 3 for Quik, the same codes LoadFromBot
            // reads.
            if (comboBoxDataSource.SelectedItem.ToString() == "DrasatroUpdater")
            {
                Master.Market._whereGetData = 1;
            }
            else if (comboBoxDataSource.SelectedItem.ToString() == "SmartCom")
            {
                Master.Market._whereGetData = 2;
            }
            else if (comboBoxDataSource.SelectedItem.ToString() == "Quik")
            {
                Master.Market._whereGetData = 3;
            }

            // The file path and the SmartCom fields below are stored whatever source is chosen, so
            // switching sources later keeps them.
            Master.Market.CogConnector.pathToFile = textBoxPathToCogFile.Text;
            Master.Market.CogConnector.Save();
            #endregion

            #region сохраняем рынок

            Master.Market.Save();

            Master.Market.stickVolume = comboBoxStickVolume.SelectedItem.ToString();

            // временной диапазон
            Master.Market.kliring1Start = dateTimePickerKliring1.Value;
            // The Value of each picker carries the time of day. The Checked flags below switch
            // each window on or off.
            Master.Market.kliring2Start = dateTimePickerKliring2.Value;
            Master.Market.kliring3Start = dateTimePickerKliring3.Value;
            Master.Market.kliring4Start = dateTimePickerKliring4.Value;

            // временной диапазон окончания
            Master.Market.kliring1End = dateTimePickerKliringEnd1.Value;
            Master.Market.kliring2End = dateTimePickerKliringEnd2.Value;
            Master.Market.kliring3End = dateTimePickerKliringEnd3.Value;
            Master.Market.kliring4End = dateTimePickerKliringEnd4.Value;

            // включен ли
            Master.Market.kliring1Work = dateTimePickerKliring1.Checked;
            Master.Market.kliring2Work = dateTimePickerKliring2.Checked;
            Master.Market.kliring3Work = dateTimePickerKliring3.Checked;
            Master.Market.kliring4Work = dateTimePickerKliring4.Checked;

            // A symbol with an '@' suffix keeps only its part before the '@'. For example
            // "ABC@XYZ" is stored as "ABC", and a name without '@' is stored whole.
            string temStr = comboBoxSimbol.Text;
            string[] massStr = temStr.Split('@');

            if (massStr.Length > 1)
            {
                Master.Market.ITConnector.namePaper = massStr[0];
            }
            else
            {
                Master.Market.ITConnector.namePaper = comboBoxSimbol.Text;
            }

            // The time frame is stored as the item text itself, for example "StBarInterval_60Min".
            Master.Market.ITConnector.timeFrame = comboBoxTimeFrame.Text.ToString();

            Master.Market.ITConnector.accaunt = comboBoxPortfolio.Text;
            // The IT connector is saved only after all three of its fields are set.
            Master.Market.ITConnector.Save();
            #endregion
        }

        /// <summary>
        /// сохранить данные о стратеге
        /// </summary>
        void SaveStrateg()
        {
            #region режим управления роботом

            // Disabled mode is the only one that sets Market.IsWork false. Every other mode sets
            // it true.
            if (comboBoxRegime.SelectedItem.ToString() == "Отключен")
            {
                Master.Strateg.regime = 0;
                Master.Market.IsWork = false;
            }
            else if (comboBoxRegime.SelectedItem.ToString() == "Торговля")
            {
                Master.Strateg.regime = 1;
                Master.Market.IsWork = true;
            }
            else if (comboBoxRegime.SelectedItem.ToString() == "Документирование сигналов")
            {
                Master.Strateg.regime = 2;
                Master.Market.IsWork = true;
            }
            else if (comboBoxRegime.SelectedItem.ToString() == "Торговля и Документирование")
            {
                Master.Strateg.regime = 3;
                Master.Market.IsWork = true;
            }
            else if (comboBoxRegime.SelectedItem.ToString() == "Эмуляция торгов")
            {
                // Example: choosing "Эмуляция торгов" stores regime 4 with IsWork true, and
                // LoadStrateg maps 4 back to the same item.
                Master.Strateg.regime = 4;
                Master.Market.IsWork = true;
            }
            #endregion

            #region режим диапазонной торговли

            // These combos keep their selection while disabled, so hidden settings are still
            // saved.
            if (comboBoxRegimeTrade.SelectedItem.ToString() == "Рэйндж")
            {
                Master.Strateg.regimeTrade = 0;
            }
            else if (comboBoxRegimeTrade.SelectedItem.ToString() == "Только открытие, стоп и БУ")
            {
                Master.Strateg.regimeTrade = 1;
            }
            #endregion

            #region режим торговли в лонг или шорт

            if (comboBoxRegimeLongShort.SelectedItem.ToString() == "И Лонг и Шорт")
            {
                Master.Strateg.regimeLongShort = 0;
            }
            else if (comboBoxRegimeLongShort.SelectedItem.ToString() == "Только Лонг")
            {
                Master.Strateg.regimeLongShort = 1;
            }
            else if (comboBoxRegimeLongShort.SelectedItem.ToString() == "Только Шорт")
            {
                Master.Strateg.regimeLongShort = 2;
            }
            #endregion

            #region режим входа транзакций

            // The order-type combo always has a selection on this path. HideShit may force
            // "Рыночные" for Drasatro and Quik.
            if (comboBoxTransTipe.SelectedItem.ToString() == "Рыночные")
            {
                Master.Strateg.regimeTransaktion = 0;
            }
            else if (comboBoxTransTipe.SelectedItem.ToString() == "Лимитированные")
            {
                Master.Strateg.regimeTransaktion = 1;
            }
            #endregion

            #region режим закупки позиций при движении в сторону

            if (comboBoxPiramiding.SelectedItem.ToString() == "Да")
            {
                // Any answer other than "Да" turns pyramiding off.
                Master.Strateg.piramidingOn = true;
            }
            else
            {
                Master.Strateg.piramidingOn = false;
            }
            #endregion

            #region включение и выключение авто стопа и автоБУ

            // Only "ВКЛ" turns auto BU (and, below, auto stop) on.
            if (comboBoxAutoBU.SelectedItem.ToString() == "ВКЛ")
            {
                Master.Strateg.autoBU = true;
            }
            else
            {
                Master.Strateg.autoBU = false;
            }

            if (comboBoxAutoStop.SelectedItem.ToString() == "ВКЛ")
            {
                Master.Strateg.autoStop = true;
            }
            else
            {
                Master.Strateg.autoStop = false;
            }
            #endregion

            #region объем торговли

            // Стандартный лот
            Master.Strateg.lotStandart = Convert.ToInt32(comboBoxLotStandart.SelectedItem);

            // Уровень входа в безубыток
            Master.Strateg.buLevel = Convert.ToDouble(textBoxBuLevel.Text);
            Master.Strateg.buStop = Convert.ToDouble(textBoxBUDistanse.Text);

            // Отступ цены лимитных транзакций
            Master.Strateg.AntiSlip = Convert.ToDouble(textBoxLimitSlipAnti.Text);

            // Расстояние до стопа в пунктах
            Master.Strateg.stopRedLine = Convert.ToDouble(textBoxStopLenght.Text);

            // Цена одного контракта
            Master.Strateg.priseOneLot = Convert.ToDouble(textBoxOneLotPrise.Text);

            // Макс размер позиций равен Х% капитала
            Master.Strateg.MaxPpersentOffAll = Convert.ToDouble(comboBoxMaxPersent.SelectedItem);
            #endregion

            #region режим лимитированных транзакций

            // сколько секунд
            Master.Strateg.limitSecondLife = Convert.ToInt32(comboBoxLimitSecond.Text);

            // что делать с не открытой позицией
            if (comboBoxLimitDoNotOpen.Text == "Открыть по рынку")
            {
                // The not-filled action is 1 for opening at market. Every other choice stores 2.
                Master.Strateg.limitDoNotOpenAction = 1;
            }
            else
            {
                Master.Strateg.limitDoNotOpenAction = 2;
            }
            #endregion

            // The strategy is saved after all of its fields are assigned.
            Master.Strateg.Save();
        }

        /// <summary>
        /// Nothing is written back. The bot keeps its previous settings and history.
        /// </summary>
        void buttonAbort_Click(object sender, EventArgs e)
        {
            // отмена
            Close();
        }

        void buttonAccept_Click(object sender, EventArgs e)
        {
            // приниматель данных

            if (textBoxBotName.Text == "")
            { // проверка заполненности поля имени робота
                // Checks run in order, and the first failing one shows its message and leaves the
                // form open.
                MessageBox.Show("Поле ИМЯ РОБОТА обязательно для заполнения.");
                return;
            }

            // These two names are refused outright.
            if (textBoxBotName.Text == "Tester" ||
                textBoxBotName.Text == "SysLog")
            { // проверка что имя не занято системой
                MessageBox.Show("Робота с именем нельзя создавать.");
                return;
            }

            // The symbol combo is editable, so it can be empty even when the list has items.
            if (comboBoxSimbol.Text == "")
            {
                MessageBox.Show("Поле ИНСТРУМЕНТ обязательно для заполнения.");
                return;
            }

            // The name box is enabled only for a new bot, so only new names are checked against
            // the BotKeeper.
            if (textBoxBotName.Enabled && Keeper.ThisNameExist(textBoxBotName.Text))
            { // проверка что робота с таким именем ещё нет
                MessageBox.Show("Робот с таким именем уже существует. Необходимо заменить поле ИМЯ РОБОТА.");
                return;
            }

            // These conversions mirror the ones in SaveStrateg, so Save cannot fail on parsing. A
            // null SelectedItem converts to 0 instead of throwing.
            try
            {
                // стандартный лот
                Convert.ToInt32(comboBoxLotStandart.SelectedItem);

                // Уровень входа в безубыток
                Convert.ToDouble(textBoxBuLevel.Text);
                Convert.ToDouble(textBoxBUDistanse.Text);

                // Отступ цены лимитных транзакций
                Convert.ToDouble(textBoxLimitSlipAnti.Text);

                // Расстояние до стопа в пунктах
                Convert.ToDouble(textBoxStopLenght.Text);

                // Цена одного контракта
                Convert.ToDouble(textBoxOneLotPrise.Text);

                // The Quik price-step text must also parse as a number.
                Convert.ToDouble(textBoxQuikPriseStep.Text);

                // сколько секунд
                Convert.ToInt32(comboBoxLimitSecond.Text);
            }
            catch (Exception error)
            {
                // The conversion error text is appended directly after the message.
                MessageBox.Show("В одном из полей находится не допустимое значение" + error.Message);
                return;
            }

            // A new bot may have no Market yet. In that case there is no history to reset.
            if (Master.Market != null)
            {
                // The condition is true only when nothing relevant changed. Example: the stored
                // source is 2 (SmartCom) and the combo shows "Quik", so the second clause is
                // false, the negation is true, and the history is reset. A changed SmartCom
                // symbol, time frame or candle setting, or an empty seconds field, also triggers
                // the reset.
                if (!((Master.Market._whereGetData != 1 || comboBoxDataSource.Text == "DrasatroUpdater") &&
                    (Master.Market._whereGetData != 2 || comboBoxDataSource.Text == "SmartCom") &&
                    (Master.Market._whereGetData != 3 || comboBoxDataSource.Text == "Quik") &&

                    (Master.Market._whereGetData != 1 || Master.Market.CogConnector.pathToFile == textBoxPathToCogFile.Text) &&
                    (Master.Market._whereGetData != 2 || Master.Market.ITConnector.namePaper == comboBoxSimbol.Text) &&

                    (Master.Market._whereGetData != 2 || Master.Market.ITConnector.timeFrame == comboBoxTimeFrame.Text) &&
                    comboBoxLimitSecond.Text != "" &&
                    Master.Market.stickVolume == comboBoxStickVolume.Text))
                {
                    // настройки источника данных изменились, сбрасываем накопленную историю
                    bool oldActiv = Master.IsActiv;
                    // The bot is deactivated while its history is cleared, then returned to
                    // whatever active state it had before.
                    Master.IsActiv = false;

                    Master.Market.History = null;
                    Master.Market.ITConnector.Clear();
                    Master.Market.CogConnector.ClearHistory();
                    Master.Market.History = null;

                    Master.IsActiv = oldActiv;
                }
            }

            // Save runs only after every check has passed and any reset is done.
            Save();

            Close();
        }

        void buttonPathtoFile_Click(object sender, EventArgs e)
        {
            // CheckFileExists makes the dialog accept only existing files.
            OpenFileDialog fileOpener = new OpenFileDialog();
            fileOpener.CheckFileExists = true;
            fileOpener.Multiselect = true;
            fileOpener.ShowDialog();

            // FileName is empty when the dialog is cancelled. With Multiselect on it holds the
            // first chosen file. The path is taken only if Static.IsSaveDrasatroeApdater accepts
            // it.
            if (fileOpener.FileName != "" &&
                Static.IsSaveDrasatroeApdater(fileOpener.FileName))
            {
                textBoxPathToCogFile.Text = fileOpener.FileName;
                // The mode combo is unlocked in the same way HideShit does once a path exists.
                comboBoxRegime.Enabled = true;
            }
        }

        void buttonMailGlobeSet_Click(object sender, EventArgs e)
        {
        }

        void buttonSMSGlobeSet_Click(object sender, EventArgs e)
        {
            // This opens the shared SMS messenger's settings dialog from Static, not per-bot
            // settings.
            Static.GetSmsMessanger().ShowSettingsDialog();
        }

        void buttonSmartComSettings_Click(object sender, EventArgs e)
        {
            // The server is a single shared instance, so its settings affect every bot.
            SmartComSingleServer.GetServer().ShowSettingsDialog();
        }

        void buttonQuikGenSet_Click(object sender, EventArgs e)
        {
        }

        void buttonReloadSimbol_Click(object sender, EventArgs e)
        {
            // Both lists refresh. The symbols arrive later through AddSymbol, while the portfolio
            // list fills immediately.
            LoadSimbol();
            LoadPortfolio();
        }

        void LoadPortfolio()
        {
            // Without server accounts the list holds only the bot's stored account, or "0" when no
            // Market exists.
            if (SmartComSingleServer.GetServer().accaunt == null)
            {
                comboBoxPortfolio.Items.Clear();
                comboBoxPortfolio.Items.Add(Master.Market == null ? "0" : Master.Market.ITConnector.accaunt);
                comboBoxPortfolio.Text = Master.Market == null ? "0" : Master.Market.ITConnector.accaunt;
            }
            else
            {
                comboBoxPortfolio.Items.Clear();

                // Every account the server reports is listed.
                for (int i = 0; i < SmartComSingleServer.GetServer().accaunt.Length; i++)
                {
                    comboBoxPortfolio.Items.Add(SmartComSingleServer.GetServer().accaunt[i]);
                }

                if (Master.Strateg != null)
                {
                    comboBoxPortfolio.Text = Master.Market.ITConnector.accaunt;

                    // If assigning the stored account leaves Text empty, that account is not among
                    // the server's entries. It is then appended and selected.
                    if (comboBoxPortfolio.Text == "")
                    {
                        comboBoxPortfolio.Items.Add(Master.Market.ITConnector.accaunt);
                        comboBoxPortfolio.Text =  Master.Market.ITConnector.accaunt;
                    }
                }
                else
                {
                    // Without a Strateg the bot was never saved, so "0" is added and chosen as a
                    // placeholder.
                    comboBoxPortfolio.Items.Add("0");
                    comboBoxPortfolio.Text = "0";
                }
            }
           
        }

        /// <summary>
        /// обновить список инструментов в вижуальном файле
        /// </summary>
        void LoadSimbol()
        {
            // GetSymbols runs off the UI thread so the form does not freeze while the server is
            // called.
            Thread newThread = new Thread(LoadSimbolThreadSafe);
            // The culture applies only to this worker thread, not to the UI thread that parses the
            // form's numbers.
            newThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            // A background thread does not keep the process alive if the app exits mid-request.
            newThread.IsBackground = true;
            newThread.Start();
        }

        /// <summary>
        /// This attribute lets the catch below receive corrupted-state exceptions, such as access
        /// violations from the COM call, which the runtime otherwise does not deliver to catch
        /// blocks.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        private void LoadSimbolThreadSafe()
        {
            try
            {
                // The request is sent only when the server is both ready and connected. Otherwise
                // the user is told to connect first.
                if (SmartComSingleServer.GetServer().IsReady != false &&
                    SmartComSingleServer.GetServer().IsConnected != false)
                {
                    SmartComSingleServer.GetServer().SmartServer.GetSymbols();
                }
                else
                {
                    // Message boxes are posted to the UI thread with BeginInvoke, because this
                    // code runs on the worker thread.
                    BeginInvoke(new Action(() => MessageBox.Show("Для того, чтобы получить список инструментов, необходимо подключиться к серверу SmartCom.")));
                }
            }
            catch
            {
                BeginInvoke(new Action(() => MessageBox.Show("Ошибка при доступе к серверу SmartCom из панели управления " + Master._namePrefics)));
            }
        }

        /// <summary>
        /// SmartServer добавляет новый символ из коллекции символов биржи
        /// </summary>
        void SmartServer_AddSymbol(int row, int nrows, string symbol, string short_name, string long_name, string type, int decimals,
            int lot_size, double punkt, double step, string sec_ext_id, string sec_exch_name, DateTime expiry_date, double days_before_expiry, double strike)
        {
            // The lock keeps overlapping callbacks from interleaving. A call off the UI thread
            // only posts a copy and returns, so it holds the lock briefly.
            lock (SimbolIntroLocker)
            {
                try
                {
                    // Off the UI thread the same arguments are posted back to the UI thread and
                    // handled there. That second call takes the lock again once the first has
                    // released it.
                    if (InvokeRequired)
                    {
                        BeginInvoke((MethodInvoker)delegate
                        {
                            SmartServer_AddSymbol(row, nrows, symbol, short_name, long_name, type, decimals,
                                lot_size, punkt, step, sec_ext_id, sec_exch_name, expiry_date, days_before_expiry, strike);
                        });
                        return;
                    }

                    // The cross-thread check is switched off only for the duration of these edits.
                    // The finally block turns it back on even if an exception is swallowed.
                    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

                    // Row 0 starts a new batch, so the old list is dropped and a refresh does not
                    // duplicate entries.
                    if (row == 0)
                    { // Новый пакет, очищаем рынок
                        comboBoxSimbol.Items.Clear();
                    }

                    // A symbol is skipped only if it expired in an earlier year after the cut-off
                    // year, or earlier in the current year. Symbols with later expiries, or with
                    // expiry years at or below the cut-off, are kept.
                    if (!(expiry_date.Year > 2010 && expiry_date.Year < DateTime.Now.Year ||
                        (expiry_date.Year == DateTime.Now.Year && expiry_date < DateTime.Now)))
                    {
                        comboBoxSimbol.Items.Add(symbol);
                    }

                    // Example: with nrows = 3 the rows are 0, 1 and 2. The list is cleared at row
                    // 0, and at row 2 the bot's stored paper is selected.
                    if (row == (nrows - 1))
                    {
                        // If there is no Market or the stored paper name is empty, "SBER" is
                        // selected instead.
                        if (Master.Market != null && Master.Market.ITConnector.namePaper != "")
                        {
                            comboBoxSimbol.Text = Master.Market.ITConnector.namePaper;
                        }
                        else
                        {
                            comboBoxSimbol.Text = "SBER";
                        }
                    }
                }
                catch { }
                finally
                {
                    System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = true;
                }
            }
        }

        void buttonTableScript_Click(object sender, EventArgs e)
        {
        }
    }
}
