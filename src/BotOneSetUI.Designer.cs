namespace Bot
{
    partial class BotOneSetUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panel4 = new System.Windows.Forms.Panel();
            this.comboBoxMaxPersent = new System.Windows.Forms.ComboBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxOneLotPrise = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.textBoxBUDistanse = new System.Windows.Forms.TextBox();
            this.textBoxBuLevel = new System.Windows.Forms.TextBox();
            this.comboBoxAutoBU = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.textBoxStopLenght = new System.Windows.Forms.TextBox();
            this.comboBoxAutoStop = new System.Windows.Forms.ComboBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBoxLimitSecond = new System.Windows.Forms.ComboBox();
            this.label41 = new System.Windows.Forms.Label();
            this.comboBoxLimitDoNotOpen = new System.Windows.Forms.ComboBox();
            this.label39 = new System.Windows.Forms.Label();
            this.textBoxLimitSlipAnti = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxLotStandart = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxTransTipe = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.comboBoxPiramiding = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxRegime = new System.Windows.Forms.ComboBox();
            this.comboBoxRegimeTrade = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxRegimeLongShort = new System.Windows.Forms.ComboBox();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.panelMarket = new System.Windows.Forms.Panel();
            this.label33 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.dateTimePickerKliringEnd1 = new System.Windows.Forms.DateTimePicker();
            this.comboBoxStickVolume = new System.Windows.Forms.ComboBox();
            this.dateTimePickerKliringEnd2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerKliringEnd3 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerKliringEnd4 = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.dateTimePickerKliring4 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerKliring3 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerKliring2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerKliring1 = new System.Windows.Forms.DateTimePicker();
            this.label21 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.textBoxBotName = new System.Windows.Forms.TextBox();
            this.comboBoxDataSource = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.panelSmartCom = new System.Windows.Forms.Panel();
            this.comboBoxPortfolio = new System.Windows.Forms.ComboBox();
            this.label37 = new System.Windows.Forms.Label();
            this.buttonReloadSimbol = new System.Windows.Forms.Button();
            this.comboBoxSimbol = new System.Windows.Forms.ComboBox();
            this.comboBoxTimeFrame = new System.Windows.Forms.ComboBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.buttonSmartComSettings = new System.Windows.Forms.Button();
            this.panelDrasatroSet = new System.Windows.Forms.Panel();
            this.buttonPathtoFile = new System.Windows.Forms.Button();
            this.textBoxPathToCogFile = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.panelQuik = new System.Windows.Forms.Panel();
            this.textBoxQuikAccaunt = new System.Windows.Forms.TextBox();
            this.buttonTableScript = new System.Windows.Forms.Button();
            this.textBoxQuikCodePaper = new System.Windows.Forms.TextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.textBoxQuikPriseStep = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.buttonQuikGenSet = new System.Windows.Forms.Button();
            this.comboBoxQuikPrecise = new System.Windows.Forms.ComboBox();
            this.textBoxQuikNameClass = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.comboBoxQuikTime = new System.Windows.Forms.ComboBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.checkBoxSmsStrateg = new System.Windows.Forms.CheckBox();
            this.checkBoxSmsSystem = new System.Windows.Forms.CheckBox();
            this.checkBoxSmsTransGo = new System.Windows.Forms.CheckBox();
            this.checkBoxSMSSignal = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.comboBoxModeSMS = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.buttonSMSGlobeSet = new System.Windows.Forms.Button();
            this.panel8 = new System.Windows.Forms.Panel();
            this.checkBoxMailStrateg = new System.Windows.Forms.CheckBox();
            this.checkBoxMailSystem = new System.Windows.Forms.CheckBox();
            this.checkBoxMailTransGo = new System.Windows.Forms.CheckBox();
            this.checkBoxMailSignal = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.comboBoxModeMail = new System.Windows.Forms.ComboBox();
            this.label30 = new System.Windows.Forms.Label();
            this.buttonMailGlobeSet = new System.Windows.Forms.Button();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelMarket.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panelSmartCom.SuspendLayout();
            this.panelDrasatroSet.SuspendLayout();
            this.panelQuik.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel8.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel4
            // 
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel4.Controls.Add(this.comboBoxMaxPersent);
            this.panel4.Controls.Add(this.label16);
            this.panel4.Controls.Add(this.textBoxOneLotPrise);
            this.panel4.Controls.Add(this.label17);
            this.panel4.Location = new System.Drawing.Point(442, 534);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(424, 74);
            this.panel4.TabIndex = 31;
            // 
            // comboBoxMaxPersent
            // 
            this.comboBoxMaxPersent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxMaxPersent.FormattingEnabled = true;
            this.comboBoxMaxPersent.Items.AddRange(new object[] {
            "1", "2", "3", "4", "5", "6", "7", "8", "9", "10",
            "11", "12", "13", "14", "15", "16", "17", "18", "19", "20",
            "21", "22", "23", "24", "25", "26", "27", "28", "29", "30",
            "31", "32", "33", "34", "35", "36", "37", "38", "39", "40",
            "41", "42", "43", "44", "45", "46", "47", "48", "49", "50",
            "51", "52", "53", "54", "55", "56", "57", "58", "59", "60",
            "61", "62", "63", "64", "65", "66", "67", "68", "69", "70",
            "71", "72", "73", "74", "75", "76", "78", "79", "80", "85",
            "90", "95", "100"});
            this.comboBoxMaxPersent.Location = new System.Drawing.Point(12, 36);
            this.comboBoxMaxPersent.Name = "comboBoxMaxPersent";
            this.comboBoxMaxPersent.Size = new System.Drawing.Size(207, 21);
            this.comboBoxMaxPersent.TabIndex = 34;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(235, 39);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(161, 13);
            this.label16.TabIndex = 33;
            this.label16.Text = "Максимальный % от капитала";
            // 
            // textBoxOneLotPrise
            // 
            this.textBoxOneLotPrise.Location = new System.Drawing.Point(13, 10);
            this.textBoxOneLotPrise.Name = "textBoxOneLotPrise";
            this.textBoxOneLotPrise.Size = new System.Drawing.Size(207, 20);
            this.textBoxOneLotPrise.TabIndex = 32;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(236, 13);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(155, 13);
            this.label17.TabIndex = 31;
            this.label17.Text = "Стоимость одного контракта";
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.textBoxBUDistanse);
            this.panel3.Controls.Add(this.textBoxBuLevel);
            this.panel3.Controls.Add(this.comboBoxAutoBU);
            this.panel3.Controls.Add(this.label32);
            this.panel3.Controls.Add(this.textBoxStopLenght);
            this.panel3.Controls.Add(this.comboBoxAutoStop);
            this.panel3.Controls.Add(this.label31);
            this.panel3.Controls.Add(this.label12);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Controls.Add(this.label14);
            this.panel3.Controls.Add(this.label11);
            this.panel3.Location = new System.Drawing.Point(442, 374);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(424, 154);
            this.panel3.TabIndex = 30;
            // 
            // textBoxBUDistanse
            // 
            this.textBoxBUDistanse.Location = new System.Drawing.Point(11, 112);
            this.textBoxBUDistanse.Name = "textBoxBUDistanse";
            this.textBoxBUDistanse.Size = new System.Drawing.Size(209, 20);
            this.textBoxBUDistanse.TabIndex = 44;
            // 
            // textBoxBuLevel
            // 
            this.textBoxBuLevel.Location = new System.Drawing.Point(11, 86);
            this.textBoxBuLevel.Name = "textBoxBuLevel";
            this.textBoxBuLevel.Size = new System.Drawing.Size(209, 20);
            this.textBoxBuLevel.TabIndex = 45;
            // 
            // comboBoxAutoBU
            // 
            this.comboBoxAutoBU.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAutoBU.FormattingEnabled = true;
            this.comboBoxAutoBU.Items.AddRange(new object[] {
            "ВКЛ",
            "ВЫКЛ"});
            this.comboBoxAutoBU.Location = new System.Drawing.Point(11, 57);
            this.comboBoxAutoBU.Name = "comboBoxAutoBU";
            this.comboBoxAutoBU.Size = new System.Drawing.Size(207, 21);
            this.comboBoxAutoBU.TabIndex = 51;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(234, 62);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(46, 13);
            this.label32.TabIndex = 52;
            this.label32.Text = "АвтоБУ";
            // 
            // textBoxStopLenght
            // 
            this.textBoxStopLenght.Location = new System.Drawing.Point(11, 31);
            this.textBoxStopLenght.Name = "textBoxStopLenght";
            this.textBoxStopLenght.Size = new System.Drawing.Size(209, 20);
            this.textBoxStopLenght.TabIndex = 33;
            // 
            // comboBoxAutoStop
            // 
            this.comboBoxAutoStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAutoStop.FormattingEnabled = true;
            this.comboBoxAutoStop.Items.AddRange(new object[] {
            "ВКЛ",
            "ВЫКЛ"});
            this.comboBoxAutoStop.Location = new System.Drawing.Point(12, 3);
            this.comboBoxAutoStop.Name = "comboBoxAutoStop";
            this.comboBoxAutoStop.Size = new System.Drawing.Size(207, 21);
            this.comboBoxAutoStop.TabIndex = 49;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(235, 11);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(55, 13);
            this.label31.TabIndex = 50;
            this.label31.Text = "АвтоСтоп";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(235, 89);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(85, 13);
            this.label12.TabIndex = 35;
            this.label12.Text = "От входа до БУ";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(235, 115);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(151, 13);
            this.label13.TabIndex = 33;
            this.label13.Text = "До переноса в БУ в пунктах";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(234, 34);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(105, 13);
            this.label14.TabIndex = 31;
            this.label14.Text = "До стопа в пунктах";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(9, 137);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 13);
            this.label11.TabIndex = 20;
            this.label11.Text = "Приказы";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.comboBoxLimitSecond);
            this.panel2.Controls.Add(this.label41);
            this.panel2.Controls.Add(this.comboBoxLimitDoNotOpen);
            this.panel2.Controls.Add(this.label39);
            this.panel2.Controls.Add(this.textBoxLimitSlipAnti);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.comboBoxLotStandart);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.comboBoxTransTipe);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Location = new System.Drawing.Point(442, 181);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(424, 186);
            this.panel2.TabIndex = 29;
            // 
            // comboBoxLimitSecond
            // 
            this.comboBoxLimitSecond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLimitSecond.FormattingEnabled = true;
            this.comboBoxLimitSecond.Items.AddRange(new object[] {
            "10", "11", "12", "13", "14", "15", "16", "17", "18", "19",
            "20", "21", "22", "23", "24", "25", "26", "27", "28", "29",
            "30", "31", "32", "33", "34", "35", "36", "37", "38", "39",
            "40", "41", "42", "43", "44", "45", "46", "47", "48", "49",
            "50", "51", "52", "53", "54", "55", "56", "57", "58", "59",
            "60", "61", "62", "63", "64", "65", "66", "67", "68", "69",
            "70", "71", "72", "73", "74", "75", "76", "78", "79", "80",
            "85", "90", "95", "100", "110", "120", "130", "140", "150", "160",
            "170", "180", "190", "200", "220", "240", "260", "280", "300", "320",
            "340", "360", "380", "400", "420", "440", "460", "480", "500"});
            this.comboBoxLimitSecond.Location = new System.Drawing.Point(13, 83);
            this.comboBoxLimitSecond.Name = "comboBoxLimitSecond";
            this.comboBoxLimitSecond.Size = new System.Drawing.Size(207, 21);
            this.comboBoxLimitSecond.TabIndex = 37;
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(236, 91);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(121, 13);
            this.label41.TabIndex = 38;
            this.label41.Text = "Секунд на исполнение";
            // 
            // comboBoxLimitDoNotOpen
            // 
            this.comboBoxLimitDoNotOpen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLimitDoNotOpen.FormattingEnabled = true;
            this.comboBoxLimitDoNotOpen.Items.AddRange(new object[] {
            "Открыть по рынку",
            "Стереть"});
            this.comboBoxLimitDoNotOpen.Location = new System.Drawing.Point(13, 110);
            this.comboBoxLimitDoNotOpen.Name = "comboBoxLimitDoNotOpen";
            this.comboBoxLimitDoNotOpen.Size = new System.Drawing.Size(207, 21);
            this.comboBoxLimitDoNotOpen.TabIndex = 33;
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(236, 118);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(136, 13);
            this.label39.TabIndex = 34;
            this.label39.Text = "Полностью не исполнена";
            // 
            // textBoxLimitSlipAnti
            // 
            this.textBoxLimitSlipAnti.Location = new System.Drawing.Point(13, 57);
            this.textBoxLimitSlipAnti.Name = "textBoxLimitSlipAnti";
            this.textBoxLimitSlipAnti.Size = new System.Drawing.Size(209, 20);
            this.textBoxLimitSlipAnti.TabIndex = 32;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 164);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(68, 13);
            this.label10.TabIndex = 31;
            this.label10.Text = "Транзакции";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(237, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(71, 13);
            this.label7.TabIndex = 25;
            this.label7.Text = "Отступ цены";
            // 
            // comboBoxLotStandart
            // 
            this.comboBoxLotStandart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLotStandart.FormattingEnabled = true;
            this.comboBoxLotStandart.Items.AddRange(new object[] {
            "1", "2", "3", "4", "5", "6", "7", "8", "9", "10",
            "11", "12", "13", "14", "15", "16", "17", "18", "19", "20",
            "21", "22", "23", "24", "25", "26", "27", "28", "29", "30",
            "31", "32", "33", "34", "35", "36", "37", "38", "39", "40",
            "41", "42", "43", "44", "45", "46", "47", "48", "49", "50",
            "51", "52", "53", "54", "55", "56", "57", "58", "59", "60",
            "61", "62", "63", "64", "65", "66", "67", "68", "69", "70",
            "71", "72", "73", "74", "75", "76", "78", "79", "80", "85",
            "90", "95", "100", "110", "120", "130", "140", "150", "160", "170",
            "180", "190", "200", "220", "240", "260", "280", "300", "320", "340",
            "360", "380", "400", "420", "440", "460", "480", "500"});
            this.comboBoxLotStandart.Location = new System.Drawing.Point(13, 3);
            this.comboBoxLotStandart.Name = "comboBoxLotStandart";
            this.comboBoxLotStandart.Size = new System.Drawing.Size(207, 21);
            this.comboBoxLotStandart.TabIndex = 22;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(236, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 13);
            this.label6.TabIndex = 23;
            this.label6.Text = "Стандартный лот";
            // 
            // comboBoxTransTipe
            // 
            this.comboBoxTransTipe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTransTipe.FormattingEnabled = true;
            this.comboBoxTransTipe.Items.AddRange(new object[] {
            "Рыночные",
            "Лимитированные"});
            this.comboBoxTransTipe.Location = new System.Drawing.Point(13, 30);
            this.comboBoxTransTipe.Name = "comboBoxTransTipe";
            this.comboBoxTransTipe.Size = new System.Drawing.Size(207, 21);
            this.comboBoxTransTipe.TabIndex = 20;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(236, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Тип заявок";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.label15);
            this.panel1.Controls.Add(this.comboBoxPiramiding);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.comboBoxRegime);
            this.panel1.Controls.Add(this.comboBoxRegimeTrade);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label19);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.comboBoxRegimeLongShort);
            this.panel1.Location = new System.Drawing.Point(442, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(424, 163);
            this.panel1.TabIndex = 28;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(236, 125);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(59, 13);
            this.label15.TabIndex = 24;
            this.label15.Text = "Докупаем";
            // 
            // comboBoxPiramiding
            // 
            this.comboBoxPiramiding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPiramiding.FormattingEnabled = true;
            this.comboBoxPiramiding.Items.AddRange(new object[] {
            "Да",
            "Нет"});
            this.comboBoxPiramiding.Location = new System.Drawing.Point(13, 117);
            this.comboBoxPiramiding.Name = "comboBoxPiramiding";
            this.comboBoxPiramiding.Size = new System.Drawing.Size(207, 21);
            this.comboBoxPiramiding.TabIndex = 23;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 141);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 13);
            this.label5.TabIndex = 20;
            this.label5.Text = "Управление";
            // 
            // comboBoxRegime
            // 
            this.comboBoxRegime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRegime.FormattingEnabled = true;
            this.comboBoxRegime.Items.AddRange(new object[] {
            "Отключен",
            "Торговля",
            "Документирование сигналов",
            "Торговля и Документирование",
            "Эмуляция торгов"});
            this.comboBoxRegime.Location = new System.Drawing.Point(13, 9);
            this.comboBoxRegime.Name = "comboBoxRegime";
            this.comboBoxRegime.Size = new System.Drawing.Size(207, 21);
            this.comboBoxRegime.TabIndex = 14;
            // 
            // comboBoxRegimeTrade
            // 
            this.comboBoxRegimeTrade.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRegimeTrade.FormattingEnabled = true;
            this.comboBoxRegimeTrade.Items.AddRange(new object[] {
            "Рэйндж",
            "Только открытие, стоп и БУ"});
            this.comboBoxRegimeTrade.Location = new System.Drawing.Point(13, 36);
            this.comboBoxRegimeTrade.Name = "comboBoxRegimeTrade";
            this.comboBoxRegimeTrade.Size = new System.Drawing.Size(207, 21);
            this.comboBoxRegimeTrade.TabIndex = 16;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(236, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(75, 13);
            this.label3.TabIndex = 19;
            this.label3.Text = "Направление";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(236, 12);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(82, 13);
            this.label19.TabIndex = 35;
            this.label19.Text = "Режим работы";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(236, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Режим торговли";
            // 
            // comboBoxRegimeLongShort
            // 
            this.comboBoxRegimeLongShort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRegimeLongShort.FormattingEnabled = true;
            this.comboBoxRegimeLongShort.Items.AddRange(new object[] {
            "И Лонг и Шорт",
            "Только Лонг",
            "Только Шорт"});
            this.comboBoxRegimeLongShort.Location = new System.Drawing.Point(13, 63);
            this.comboBoxRegimeLongShort.Name = "comboBoxRegimeLongShort";
            this.comboBoxRegimeLongShort.Size = new System.Drawing.Size(207, 21);
            this.comboBoxRegimeLongShort.TabIndex = 18;
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(1052, 548);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(141, 47);
            this.buttonAbort.TabIndex = 27;
            this.buttonAbort.Text = "Отмена";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new System.Drawing.Point(876, 548);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(141, 47);
            this.buttonAccept.TabIndex = 26;
            this.buttonAccept.Text = "Принять";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // panelMarket
            // 
            this.panelMarket.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMarket.Controls.Add(this.label33);
            this.panelMarket.Controls.Add(this.label38);
            this.panelMarket.Controls.Add(this.dateTimePickerKliringEnd1);
            this.panelMarket.Controls.Add(this.comboBoxStickVolume);
            this.panelMarket.Controls.Add(this.dateTimePickerKliringEnd2);
            this.panelMarket.Controls.Add(this.dateTimePickerKliringEnd3);
            this.panelMarket.Controls.Add(this.dateTimePickerKliringEnd4);
            this.panelMarket.Controls.Add(this.label8);
            this.panelMarket.Controls.Add(this.dateTimePickerKliring4);
            this.panelMarket.Controls.Add(this.dateTimePickerKliring3);
            this.panelMarket.Controls.Add(this.dateTimePickerKliring2);
            this.panelMarket.Controls.Add(this.dateTimePickerKliring1);
            this.panelMarket.Controls.Add(this.label21);
            this.panelMarket.Location = new System.Drawing.Point(12, 288);
            this.panelMarket.Name = "panelMarket";
            this.panelMarket.Size = new System.Drawing.Size(424, 321);
            this.panelMarket.TabIndex = 41;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(226, 147);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(85, 13);
            this.label33.TabIndex = 24;
            this.label33.Text = "Сжимать свечи";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(257, 183);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(88, 13);
            this.label38.TabIndex = 53;
            this.label38.Text = "Конец клиринга";
            // 
            // dateTimePickerKliringEnd1
            // 
            this.dateTimePickerKliringEnd1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerKliringEnd1.Location = new System.Drawing.Point(227, 204);
            this.dateTimePickerKliringEnd1.Name = "dateTimePickerKliringEnd1";
            this.dateTimePickerKliringEnd1.ShowUpDown = true;
            this.dateTimePickerKliringEnd1.Size = new System.Drawing.Size(187, 20);
            this.dateTimePickerKliringEnd1.TabIndex = 52;
            // 
            // comboBoxStickVolume
            // 
            this.comboBoxStickVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxStickVolume.FormattingEnabled = true;
            this.comboBoxStickVolume.Items.AddRange(new object[] {
            "0",
            "2",
            "4",
            "Дни"});
            this.comboBoxStickVolume.Location = new System.Drawing.Point(7, 140);
            this.comboBoxStickVolume.Name = "comboBoxStickVolume";
            this.comboBoxStickVolume.Size = new System.Drawing.Size(203, 21);
            this.comboBoxStickVolume.TabIndex = 23;
            // 
            // dateTimePickerKliringEnd2
            // 
            this.dateTimePickerKliringEnd2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerKliringEnd2.Location = new System.Drawing.Point(227, 230);
            this.dateTimePickerKliringEnd2.Name = "dateTimePickerKliringEnd2";
            this.dateTimePickerKliringEnd2.ShowUpDown = true;
            this.dateTimePickerKliringEnd2.Size = new System.Drawing.Size(187, 20);
            this.dateTimePickerKliringEnd2.TabIndex = 51;
            // 
            // dateTimePickerKliringEnd3
            // 
            this.dateTimePickerKliringEnd3.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerKliringEnd3.Location = new System.Drawing.Point(229, 256);
            this.dateTimePickerKliringEnd3.Name = "dateTimePickerKliringEnd3";
            this.dateTimePickerKliringEnd3.ShowUpDown = true;
            this.dateTimePickerKliringEnd3.Size = new System.Drawing.Size(187, 20);
            this.dateTimePickerKliringEnd3.TabIndex = 50;
            // 
            // dateTimePickerKliringEnd4
            // 
            this.dateTimePickerKliringEnd4.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerKliringEnd4.Location = new System.Drawing.Point(227, 282);
            this.dateTimePickerKliringEnd4.Name = "dateTimePickerKliringEnd4";
            this.dateTimePickerKliringEnd4.ShowUpDown = true;
            this.dateTimePickerKliringEnd4.Size = new System.Drawing.Size(188, 20);
            this.dateTimePickerKliringEnd4.TabIndex = 49;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(10, 181);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(222, 13);
            this.label8.TabIndex = 48;
            this.label8.Text = "Начало клиринга по времени компьютера";
            // 
            // dateTimePickerKliring4
            // 
            this.dateTimePickerKliring4.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerKliring4.Location = new System.Drawing.Point(7, 282);
            this.dateTimePickerKliring4.Name = "dateTimePickerKliring4";
            this.dateTimePickerKliring4.ShowCheckBox = true;
            this.dateTimePickerKliring4.ShowUpDown = true;
            this.dateTimePickerKliring4.Size = new System.Drawing.Size(203, 20);
            this.dateTimePickerKliring4.TabIndex = 47;
            // 
            // dateTimePickerKliring3
            // 
            this.dateTimePickerKliring3.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerKliring3.Location = new System.Drawing.Point(7, 256);
            this.dateTimePickerKliring3.Name = "dateTimePickerKliring3";
            this.dateTimePickerKliring3.ShowCheckBox = true;
            this.dateTimePickerKliring3.ShowUpDown = true;
            this.dateTimePickerKliring3.Size = new System.Drawing.Size(203, 20);
            this.dateTimePickerKliring3.TabIndex = 46;
            // 
            // dateTimePickerKliring2
            // 
            this.dateTimePickerKliring2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerKliring2.Location = new System.Drawing.Point(7, 230);
            this.dateTimePickerKliring2.Name = "dateTimePickerKliring2";
            this.dateTimePickerKliring2.ShowCheckBox = true;
            this.dateTimePickerKliring2.ShowUpDown = true;
            this.dateTimePickerKliring2.Size = new System.Drawing.Size(203, 20);
            this.dateTimePickerKliring2.TabIndex = 45;
            // 
            // dateTimePickerKliring1
            // 
            this.dateTimePickerKliring1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dateTimePickerKliring1.Location = new System.Drawing.Point(7, 204);
            this.dateTimePickerKliring1.Name = "dateTimePickerKliring1";
            this.dateTimePickerKliring1.ShowCheckBox = true;
            this.dateTimePickerKliring1.ShowUpDown = true;
            this.dateTimePickerKliring1.Size = new System.Drawing.Size(203, 20);
            this.dateTimePickerKliring1.TabIndex = 44;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(304, 306);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(111, 13);
            this.label21.TabIndex = 41;
            this.label21.Text = "Генерация сигналов";
            // 
            // panel6
            // 
            this.panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel6.Controls.Add(this.label23);
            this.panel6.Controls.Add(this.textBoxBotName);
            this.panel6.Controls.Add(this.comboBoxDataSource);
            this.panel6.Controls.Add(this.label22);
            this.panel6.Controls.Add(this.panelQuik);
            this.panel6.Controls.Add(this.panelSmartCom);
            this.panel6.Controls.Add(this.panelDrasatroSet);
            this.panel6.Location = new System.Drawing.Point(12, 12);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(424, 270);
            this.panel6.TabIndex = 42;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(226, 16);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(67, 13);
            this.label23.TabIndex = 19;
            this.label23.Text = "Имя робота";
            // 
            // textBoxBotName
            // 
            this.textBoxBotName.Location = new System.Drawing.Point(3, 9);
            this.textBoxBotName.Name = "textBoxBotName";
            this.textBoxBotName.Size = new System.Drawing.Size(207, 20);
            this.textBoxBotName.TabIndex = 18;
            // 
            // comboBoxDataSource
            // 
            this.comboBoxDataSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDataSource.FormattingEnabled = true;
            this.comboBoxDataSource.Items.AddRange(new object[] {
            "DrasatroUpdater",
            "SmartCom",
            "Quik"});
            this.comboBoxDataSource.Location = new System.Drawing.Point(3, 36);
            this.comboBoxDataSource.Name = "comboBoxDataSource";
            this.comboBoxDataSource.Size = new System.Drawing.Size(207, 21);
            this.comboBoxDataSource.TabIndex = 16;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(226, 44);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(66, 13);
            this.label22.TabIndex = 17;
            this.label22.Text = "Платформа";
            // 
            // panelSmartCom
            // 
            this.panelSmartCom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSmartCom.Controls.Add(this.comboBoxPortfolio);
            this.panelSmartCom.Controls.Add(this.label37);
            this.panelSmartCom.Controls.Add(this.buttonReloadSimbol);
            this.panelSmartCom.Controls.Add(this.comboBoxSimbol);
            this.panelSmartCom.Controls.Add(this.comboBoxTimeFrame);
            this.panelSmartCom.Controls.Add(this.label35);
            this.panelSmartCom.Controls.Add(this.label34);
            this.panelSmartCom.Controls.Add(this.buttonSmartComSettings);
            this.panelSmartCom.Location = new System.Drawing.Point(3, 71);
            this.panelSmartCom.Name = "panelSmartCom";
            this.panelSmartCom.Size = new System.Drawing.Size(416, 194);
            this.panelSmartCom.TabIndex = 25;
            // 
            // comboBoxPortfolio
            // 
            this.comboBoxPortfolio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPortfolio.FormattingEnabled = true;
            this.comboBoxPortfolio.Location = new System.Drawing.Point(3, 3);
            this.comboBoxPortfolio.Name = "comboBoxPortfolio";
            this.comboBoxPortfolio.Size = new System.Drawing.Size(203, 21);
            this.comboBoxPortfolio.TabIndex = 25;
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(222, 11);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(72, 13);
            this.label37.TabIndex = 26;
            this.label37.Text = "Номер счёта";
            // 
            // buttonReloadSimbol
            // 
            this.buttonReloadSimbol.Location = new System.Drawing.Point(298, 15);
            this.buttonReloadSimbol.Name = "buttonReloadSimbol";
            this.buttonReloadSimbol.Size = new System.Drawing.Size(113, 23);
            this.buttonReloadSimbol.TabIndex = 24;
            this.buttonReloadSimbol.Text = "<<< Обновить список";
            this.buttonReloadSimbol.UseVisualStyleBackColor = true;
            this.buttonReloadSimbol.Click += new System.EventHandler(this.buttonReloadSimbol_Click);
            // 
            // comboBoxSimbol
            // 
            this.comboBoxSimbol.FormattingEnabled = true;
            this.comboBoxSimbol.Location = new System.Drawing.Point(3, 26);
            this.comboBoxSimbol.Name = "comboBoxSimbol";
            this.comboBoxSimbol.Size = new System.Drawing.Size(203, 21);
            this.comboBoxSimbol.TabIndex = 23;
            // 
            // comboBoxTimeFrame
            // 
            this.comboBoxTimeFrame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTimeFrame.FormattingEnabled = true;
            this.comboBoxTimeFrame.Items.AddRange(new object[] {
            "StBarInterval_1Min",
            "StBarInterval_5Min",
            "StBarInterval_10Min",
            "StBarInterval_15Min",
            "StBarInterval_30Min",
            "StBarInterval_60Min",
            "StBarInterval_2Hour",
            "StBarInterval_4Hour",
            "StBarInterval_Day",
            "StBarInterval_Week",
            "StBarInterval_Month",
            "StBarInterval_Quarter",
            "StBarInterval_Year"});
            this.comboBoxTimeFrame.Location = new System.Drawing.Point(3, 50);
            this.comboBoxTimeFrame.Name = "comboBoxTimeFrame";
            this.comboBoxTimeFrame.Size = new System.Drawing.Size(203, 21);
            this.comboBoxTimeFrame.TabIndex = 18;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(220, 58);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(68, 13);
            this.label35.TabIndex = 19;
            this.label35.Text = "Таймфрэйм";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(222, 32);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(68, 13);
            this.label34.TabIndex = 2;
            this.label34.Text = "Инструмент";
            // 
            // buttonSmartComSettings
            // 
            this.buttonSmartComSettings.Location = new System.Drawing.Point(199, 166);
            this.buttonSmartComSettings.Name = "buttonSmartComSettings";
            this.buttonSmartComSettings.Size = new System.Drawing.Size(212, 23);
            this.buttonSmartComSettings.TabIndex = 0;
            this.buttonSmartComSettings.Text = "Настройки сервера SmartCom";
            this.buttonSmartComSettings.UseVisualStyleBackColor = true;
            this.buttonSmartComSettings.Click += new System.EventHandler(this.buttonSmartComSettings_Click);
            // 
            // panelDrasatroSet
            // 
            this.panelDrasatroSet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelDrasatroSet.Controls.Add(this.buttonPathtoFile);
            this.panelDrasatroSet.Controls.Add(this.textBoxPathToCogFile);
            this.panelDrasatroSet.Controls.Add(this.label24);
            this.panelDrasatroSet.Location = new System.Drawing.Point(3, 71);
            this.panelDrasatroSet.Name = "panelDrasatroSet";
            this.panelDrasatroSet.Size = new System.Drawing.Size(416, 194);
            this.panelDrasatroSet.TabIndex = 25;
            // 
            // buttonPathtoFile
            // 
            this.buttonPathtoFile.Location = new System.Drawing.Point(94, 13);
            this.buttonPathtoFile.Name = "buttonPathtoFile";
            this.buttonPathtoFile.Size = new System.Drawing.Size(112, 21);
            this.buttonPathtoFile.TabIndex = 22;
            this.buttonPathtoFile.Text = "Указать";
            this.buttonPathtoFile.UseVisualStyleBackColor = true;
            this.buttonPathtoFile.Click += new System.EventHandler(this.buttonPathtoFile_Click);
            // 
            // textBoxPathToCogFile
            // 
            this.textBoxPathToCogFile.Location = new System.Drawing.Point(3, 36);
            this.textBoxPathToCogFile.Name = "textBoxPathToCogFile";
            this.textBoxPathToCogFile.ReadOnly = true;
            this.textBoxPathToCogFile.Size = new System.Drawing.Size(392, 20);
            this.textBoxPathToCogFile.TabIndex = 20;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(14, 20);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(74, 13);
            this.label24.TabIndex = 21;
            this.label24.Text = "Путь к файлу";
            // 
            // panelQuik
            // 
            this.panelQuik.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelQuik.Controls.Add(this.textBoxQuikAccaunt);
            this.panelQuik.Controls.Add(this.buttonTableScript);
            this.panelQuik.Controls.Add(this.textBoxQuikCodePaper);
            this.panelQuik.Controls.Add(this.label43);
            this.panelQuik.Controls.Add(this.label36);
            this.panelQuik.Controls.Add(this.textBoxQuikPriseStep);
            this.panelQuik.Controls.Add(this.label42);
            this.panelQuik.Controls.Add(this.buttonQuikGenSet);
            this.panelQuik.Controls.Add(this.comboBoxQuikPrecise);
            this.panelQuik.Controls.Add(this.textBoxQuikNameClass);
            this.panelQuik.Controls.Add(this.label46);
            this.panelQuik.Controls.Add(this.label44);
            this.panelQuik.Controls.Add(this.label45);
            this.panelQuik.Controls.Add(this.comboBoxQuikTime);
            this.panelQuik.Location = new System.Drawing.Point(3, 71);
            this.panelQuik.Name = "panelQuik";
            this.panelQuik.Size = new System.Drawing.Size(416, 194);
            this.panelQuik.TabIndex = 27;
            // 
            // textBoxQuikAccaunt
            // 
            this.textBoxQuikAccaunt.Location = new System.Drawing.Point(3, 4);
            this.textBoxQuikAccaunt.Name = "textBoxQuikAccaunt";
            this.textBoxQuikAccaunt.Size = new System.Drawing.Size(136, 20);
            this.textBoxQuikAccaunt.TabIndex = 39;
            // 
            // buttonTableScript
            // 
            this.buttonTableScript.Location = new System.Drawing.Point(3, 166);
            this.buttonTableScript.Name = "buttonTableScript";
            this.buttonTableScript.Size = new System.Drawing.Size(203, 23);
            this.buttonTableScript.TabIndex = 38;
            this.buttonTableScript.Text = "Сгенерировать скрипт таблицы";
            this.buttonTableScript.UseVisualStyleBackColor = true;
            this.buttonTableScript.Click += new System.EventHandler(this.buttonTableScript_Click);
            // 
            // textBoxQuikCodePaper
            // 
            this.textBoxQuikCodePaper.Location = new System.Drawing.Point(3, 30);
            this.textBoxQuikCodePaper.Name = "textBoxQuikCodePaper";
            this.textBoxQuikCodePaper.Size = new System.Drawing.Size(136, 20);
            this.textBoxQuikCodePaper.TabIndex = 37;
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(150, 89);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(56, 13);
            this.label43.TabIndex = 36;
            this.label43.Text = "Шаг цены";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(150, 8);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(72, 13);
            this.label36.TabIndex = 26;
            this.label36.Text = "Номер счёта";
            // 
            // textBoxQuikPriseStep
            // 
            this.textBoxQuikPriseStep.Location = new System.Drawing.Point(3, 82);
            this.textBoxQuikPriseStep.Name = "textBoxQuikPriseStep";
            this.textBoxQuikPriseStep.Size = new System.Drawing.Size(136, 20);
            this.textBoxQuikPriseStep.TabIndex = 35;
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(150, 32);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(65, 13);
            this.label42.TabIndex = 2;
            this.label42.Text = "Код бумаги";
            // 
            // buttonQuikGenSet
            // 
            this.buttonQuikGenSet.Location = new System.Drawing.Point(225, 166);
            this.buttonQuikGenSet.Name = "buttonQuikGenSet";
            this.buttonQuikGenSet.Size = new System.Drawing.Size(186, 23);
            this.buttonQuikGenSet.TabIndex = 0;
            this.buttonQuikGenSet.Text = "Настройки сервера Quik";
            this.buttonQuikGenSet.UseVisualStyleBackColor = true;
            this.buttonQuikGenSet.Click += new System.EventHandler(this.buttonQuikGenSet_Click);
            // 
            // comboBoxQuikPrecise
            // 
            this.comboBoxQuikPrecise.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxQuikPrecise.FormattingEnabled = true;
            this.comboBoxQuikPrecise.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.comboBoxQuikPrecise.Location = new System.Drawing.Point(3, 135);
            this.comboBoxQuikPrecise.Name = "comboBoxQuikPrecise";
            this.comboBoxQuikPrecise.Size = new System.Drawing.Size(203, 21);
            this.comboBoxQuikPrecise.TabIndex = 34;
            // 
            // textBoxQuikNameClass
            // 
            this.textBoxQuikNameClass.Location = new System.Drawing.Point(3, 56);
            this.textBoxQuikNameClass.Name = "textBoxQuikNameClass";
            this.textBoxQuikNameClass.Size = new System.Drawing.Size(136, 20);
            this.textBoxQuikNameClass.TabIndex = 29;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(222, 113);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(68, 13);
            this.label46.TabIndex = 28;
            this.label46.Text = "Таймфрейм";
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(222, 138);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(121, 13);
            this.label44.TabIndex = 33;
            this.label44.Text = "Знаков после запятой";
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(150, 59);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(65, 13);
            this.label45.TabIndex = 30;
            this.label45.Text = "Код класса";
            // 
            // comboBoxQuikTime
            // 
            this.comboBoxQuikTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxQuikTime.FormattingEnabled = true;
            this.comboBoxQuikTime.Items.AddRange(new object[] {
            "1",
            "5",
            "10",
            "15",
            "20",
            "30",
            "60"});
            this.comboBoxQuikTime.Location = new System.Drawing.Point(3, 108);
            this.comboBoxQuikTime.Name = "comboBoxQuikTime";
            this.comboBoxQuikTime.Size = new System.Drawing.Size(203, 21);
            this.comboBoxQuikTime.TabIndex = 32;
            // 
            // panel7
            // 
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel7.Controls.Add(this.checkBoxSmsStrateg);
            this.panel7.Controls.Add(this.checkBoxSmsSystem);
            this.panel7.Controls.Add(this.checkBoxSmsTransGo);
            this.panel7.Controls.Add(this.checkBoxSMSSignal);
            this.panel7.Controls.Add(this.label25);
            this.panel7.Controls.Add(this.label26);
            this.panel7.Controls.Add(this.comboBoxModeSMS);
            this.panel7.Controls.Add(this.label27);
            this.panel7.Controls.Add(this.buttonSMSGlobeSet);
            this.panel7.Location = new System.Drawing.Point(872, 181);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(321, 184);
            this.panel7.TabIndex = 44;
            // 
            // checkBoxSmsStrateg
            // 
            this.checkBoxSmsStrateg.AutoSize = true;
            this.checkBoxSmsStrateg.Location = new System.Drawing.Point(166, 79);
            this.checkBoxSmsStrateg.Name = "checkBoxSmsStrateg";
            this.checkBoxSmsStrateg.Size = new System.Drawing.Size(66, 17);
            this.checkBoxSmsStrateg.TabIndex = 15;
            this.checkBoxSmsStrateg.Text = "Стратег";
            this.checkBoxSmsStrateg.UseVisualStyleBackColor = true;
            // 
            // checkBoxSmsSystem
            // 
            this.checkBoxSmsSystem.AutoSize = true;
            this.checkBoxSmsSystem.Location = new System.Drawing.Point(166, 102);
            this.checkBoxSmsSystem.Name = "checkBoxSmsSystem";
            this.checkBoxSmsSystem.Size = new System.Drawing.Size(70, 17);
            this.checkBoxSmsSystem.TabIndex = 14;
            this.checkBoxSmsSystem.Text = "Система";
            this.checkBoxSmsSystem.UseVisualStyleBackColor = true;
            // 
            // checkBoxSmsTransGo
            // 
            this.checkBoxSmsTransGo.AutoSize = true;
            this.checkBoxSmsTransGo.Location = new System.Drawing.Point(16, 102);
            this.checkBoxSmsTransGo.Name = "checkBoxSmsTransGo";
            this.checkBoxSmsTransGo.Size = new System.Drawing.Size(87, 17);
            this.checkBoxSmsTransGo.TabIndex = 12;
            this.checkBoxSmsTransGo.Text = "Транзакции";
            this.checkBoxSmsTransGo.UseVisualStyleBackColor = true;
            // 
            // checkBoxSMSSignal
            // 
            this.checkBoxSMSSignal.AutoSize = true;
            this.checkBoxSMSSignal.Checked = true;
            this.checkBoxSMSSignal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSMSSignal.Location = new System.Drawing.Point(16, 79);
            this.checkBoxSMSSignal.Name = "checkBoxSMSSignal";
            this.checkBoxSMSSignal.Size = new System.Drawing.Size(70, 17);
            this.checkBoxSMSSignal.TabIndex = 11;
            this.checkBoxSMSSignal.Text = "Сигналы";
            this.checkBoxSMSSignal.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(83, 63);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(73, 13);
            this.label25.TabIndex = 10;
            this.label25.Text = "Отправляем:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(13, 12);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(42, 13);
            this.label26.TabIndex = 7;
            this.label26.Text = "Режим";
            // 
            // comboBoxModeSMS
            // 
            this.comboBoxModeSMS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxModeSMS.FormattingEnabled = true;
            this.comboBoxModeSMS.Items.AddRange(new object[] {
            "Отключен",
            "Включен"});
            this.comboBoxModeSMS.Location = new System.Drawing.Point(3, 28);
            this.comboBoxModeSMS.Name = "comboBoxModeSMS";
            this.comboBoxModeSMS.Size = new System.Drawing.Size(313, 21);
            this.comboBoxModeSMS.TabIndex = 6;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label27.Location = new System.Drawing.Point(8, 159);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(47, 20);
            this.label27.TabIndex = 1;
            this.label27.Text = "SMS";
            // 
            // buttonSMSGlobeSet
            // 
            this.buttonSMSGlobeSet.Location = new System.Drawing.Point(131, 151);
            this.buttonSMSGlobeSet.Name = "buttonSMSGlobeSet";
            this.buttonSMSGlobeSet.Size = new System.Drawing.Size(189, 23);
            this.buttonSMSGlobeSet.TabIndex = 0;
            this.buttonSMSGlobeSet.Text = "Настроить сервер рассылки";
            this.buttonSMSGlobeSet.UseVisualStyleBackColor = true;
            this.buttonSMSGlobeSet.Click += new System.EventHandler(this.buttonSMSGlobeSet_Click);
            // 
            // panel8
            // 
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.checkBoxMailStrateg);
            this.panel8.Controls.Add(this.checkBoxMailSystem);
            this.panel8.Controls.Add(this.checkBoxMailTransGo);
            this.panel8.Controls.Add(this.checkBoxMailSignal);
            this.panel8.Controls.Add(this.label28);
            this.panel8.Controls.Add(this.label29);
            this.panel8.Controls.Add(this.comboBoxModeMail);
            this.panel8.Controls.Add(this.label30);
            this.panel8.Controls.Add(this.buttonMailGlobeSet);
            this.panel8.Location = new System.Drawing.Point(872, 12);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(321, 163);
            this.panel8.TabIndex = 43;
            // 
            // checkBoxMailStrateg
            // 
            this.checkBoxMailStrateg.AutoSize = true;
            this.checkBoxMailStrateg.Location = new System.Drawing.Point(166, 79);
            this.checkBoxMailStrateg.Name = "checkBoxMailStrateg";
            this.checkBoxMailStrateg.Size = new System.Drawing.Size(66, 17);
            this.checkBoxMailStrateg.TabIndex = 9;
            this.checkBoxMailStrateg.Text = "Стратег";
            this.checkBoxMailStrateg.UseVisualStyleBackColor = true;
            // 
            // checkBoxMailSystem
            // 
            this.checkBoxMailSystem.AutoSize = true;
            this.checkBoxMailSystem.Location = new System.Drawing.Point(166, 102);
            this.checkBoxMailSystem.Name = "checkBoxMailSystem";
            this.checkBoxMailSystem.Size = new System.Drawing.Size(70, 17);
            this.checkBoxMailSystem.TabIndex = 8;
            this.checkBoxMailSystem.Text = "Система";
            this.checkBoxMailSystem.UseVisualStyleBackColor = true;
            // 
            // checkBoxMailTransGo
            // 
            this.checkBoxMailTransGo.AutoSize = true;
            this.checkBoxMailTransGo.Location = new System.Drawing.Point(16, 102);
            this.checkBoxMailTransGo.Name = "checkBoxMailTransGo";
            this.checkBoxMailTransGo.Size = new System.Drawing.Size(87, 17);
            this.checkBoxMailTransGo.TabIndex = 6;
            this.checkBoxMailTransGo.Text = "Транзакции";
            this.checkBoxMailTransGo.UseVisualStyleBackColor = true;
            // 
            // checkBoxMailSignal
            // 
            this.checkBoxMailSignal.AutoSize = true;
            this.checkBoxMailSignal.Checked = true;
            this.checkBoxMailSignal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMailSignal.Location = new System.Drawing.Point(16, 79);
            this.checkBoxMailSignal.Name = "checkBoxMailSignal";
            this.checkBoxMailSignal.Size = new System.Drawing.Size(70, 17);
            this.checkBoxMailSignal.TabIndex = 5;
            this.checkBoxMailSignal.Text = "Сигналы";
            this.checkBoxMailSignal.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(83, 63);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(73, 13);
            this.label28.TabIndex = 4;
            this.label28.Text = "Отправляем:";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(13, 12);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(42, 13);
            this.label29.TabIndex = 3;
            this.label29.Text = "Режим";
            // 
            // comboBoxModeMail
            // 
            this.comboBoxModeMail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxModeMail.FormattingEnabled = true;
            this.comboBoxModeMail.Items.AddRange(new object[] {
            "Отключен",
            "Включен"});
            this.comboBoxModeMail.Location = new System.Drawing.Point(3, 28);
            this.comboBoxModeMail.Name = "comboBoxModeMail";
            this.comboBoxModeMail.Size = new System.Drawing.Size(313, 21);
            this.comboBoxModeMail.TabIndex = 2;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label30.Location = new System.Drawing.Point(12, 136);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(51, 20);
            this.label30.TabIndex = 1;
            this.label30.Text = "MAIL";
            // 
            // buttonMailGlobeSet
            // 
            this.buttonMailGlobeSet.Location = new System.Drawing.Point(127, 131);
            this.buttonMailGlobeSet.Name = "buttonMailGlobeSet";
            this.buttonMailGlobeSet.Size = new System.Drawing.Size(189, 23);
            this.buttonMailGlobeSet.TabIndex = 0;
            this.buttonMailGlobeSet.Text = "Настроить сервер рассылки";
            this.buttonMailGlobeSet.UseVisualStyleBackColor = true;
            this.buttonMailGlobeSet.Click += new System.EventHandler(this.buttonMailGlobeSet_Click);
            // 
            // BotOneSetUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1205, 618);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panelMarket);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.buttonAccept);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "BotOneSetUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "BotOneSetUI";
            this.Load += new System.EventHandler(this.BotOneSetUI_Load);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelMarket.ResumeLayout(false);
            this.panelMarket.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panelSmartCom.ResumeLayout(false);
            this.panelSmartCom.PerformLayout();
            this.panelDrasatroSet.ResumeLayout(false);
            this.panelDrasatroSet.PerformLayout();
            this.panelQuik.ResumeLayout(false);
            this.panelQuik.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox comboBoxMaxPersent;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxOneLotPrise;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxLotStandart;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxTransTipe;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox comboBoxPiramiding;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBoxRegime;
        private System.Windows.Forms.ComboBox comboBoxRegimeTrade;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxRegimeLongShort;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.Button buttonAccept;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel panelMarket;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button buttonPathtoFile;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox textBoxPathToCogFile;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox textBoxBotName;
        private System.Windows.Forms.ComboBox comboBoxDataSource;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.CheckBox checkBoxSmsStrateg;
        private System.Windows.Forms.CheckBox checkBoxSmsSystem;
        private System.Windows.Forms.CheckBox checkBoxSmsTransGo;
        private System.Windows.Forms.CheckBox checkBoxSMSSignal;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.ComboBox comboBoxModeSMS;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Button buttonSMSGlobeSet;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.CheckBox checkBoxMailStrateg;
        private System.Windows.Forms.CheckBox checkBoxMailSystem;
        private System.Windows.Forms.CheckBox checkBoxMailTransGo;
        private System.Windows.Forms.CheckBox checkBoxMailSignal;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox comboBoxModeMail;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Button buttonMailGlobeSet;
        private System.Windows.Forms.ComboBox comboBoxAutoBU;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.ComboBox comboBoxAutoStop;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.ComboBox comboBoxStickVolume;
        private System.Windows.Forms.Panel panelDrasatroSet;
        private System.Windows.Forms.Panel panelSmartCom;
        private System.Windows.Forms.ComboBox comboBoxTimeFrame;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Button buttonSmartComSettings;
        private System.Windows.Forms.ComboBox comboBoxSimbol;
        private System.Windows.Forms.Button buttonReloadSimbol;
        private System.Windows.Forms.ComboBox comboBoxPortfolio;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox textBoxLimitSlipAnti;
        private System.Windows.Forms.TextBox textBoxBuLevel;
        private System.Windows.Forms.TextBox textBoxStopLenght;
        private System.Windows.Forms.TextBox textBoxBUDistanse;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.DateTimePicker dateTimePickerKliring1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dateTimePickerKliring4;
        private System.Windows.Forms.DateTimePicker dateTimePickerKliring3;
        private System.Windows.Forms.DateTimePicker dateTimePickerKliring2;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.DateTimePicker dateTimePickerKliringEnd1;
        private System.Windows.Forms.DateTimePicker dateTimePickerKliringEnd2;
        private System.Windows.Forms.DateTimePicker dateTimePickerKliringEnd3;
        private System.Windows.Forms.DateTimePicker dateTimePickerKliringEnd4;
        private System.Windows.Forms.ComboBox comboBoxLimitSecond;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.ComboBox comboBoxLimitDoNotOpen;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Panel panelQuik;
        private System.Windows.Forms.TextBox textBoxQuikCodePaper;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox textBoxQuikPriseStep;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Button buttonQuikGenSet;
        private System.Windows.Forms.ComboBox comboBoxQuikPrecise;
        private System.Windows.Forms.TextBox textBoxQuikNameClass;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.ComboBox comboBoxQuikTime;
        private System.Windows.Forms.Button buttonTableScript;
        private System.Windows.Forms.TextBox textBoxQuikAccaunt;
    }
}
