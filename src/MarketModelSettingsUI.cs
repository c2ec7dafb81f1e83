/*
 * Dialog for the market fields of one MarketModel: the candle stacking volume and four clearing
 * windows, each a start and end time with the start picker's check box as its on/off flag. On load
 * the stored times are brought to today and shown; "Сохранить" writes them back to the model and
 * closes. The caller (MarketModel.ShowDialogSettings) saves the model after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bot
{
    public class MarketModelSettingsUI : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Offers the strings "0", "2", "4" and "Дни" only, and typing is not allowed.
        /// </summary>
        private ComboBox comboBoxStickVolume;
        /// <summary>
        /// Index 0 to 3 is clearing window 1 to 4. The start picker's check box holds the window's
        /// on/off flag.
        /// </summary>
        private DateTimePicker[] dateTimePickerKliring;
        /// <summary>
        /// End pickers have no check box, so an end time is kept even for a disabled window.
        /// </summary>
        private DateTimePicker[] dateTimePickerKliringEnd;
        private Button buttonSave;
        private Button buttonAbort;
        private MarketModel Market;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxStickVolume = new System.Windows.Forms.ComboBox();
            this.dateTimePickerKliring = new System.Windows.Forms.DateTimePicker[4];
            this.dateTimePickerKliringEnd = new System.Windows.Forms.DateTimePicker[4];
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Сжимать свечи";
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
            this.comboBoxStickVolume.Location = new System.Drawing.Point(12, 33);
            this.comboBoxStickVolume.Name = "comboBoxStickVolume";
            this.comboBoxStickVolume.Size = new System.Drawing.Size(203, 21);
            this.comboBoxStickVolume.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 70);
            this.label2.Name = "label2";
            this.label2.Text = "Начало клиринга по времени компьютера";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(257, 70);
            this.label3.Name = "label3";
            this.label3.Text = "Конец клиринга";
            // 
            // dateTimePickerKliring1..4, dateTimePickerKliringEnd1..4
            // 
            for (int i = 0; i < 4; i++)
            {
                this.dateTimePickerKliring[i] = new System.Windows.Forms.DateTimePicker();
                this.dateTimePickerKliring[i].Format = System.Windows.Forms.DateTimePickerFormat.Time;
                this.dateTimePickerKliring[i].Location = new System.Drawing.Point(12, 90 + 26 * i);
                this.dateTimePickerKliring[i].Name = "dateTimePickerKliring" + (i + 1);
                this.dateTimePickerKliring[i].ShowCheckBox = true;
                this.dateTimePickerKliring[i].ShowUpDown = true;
                this.dateTimePickerKliring[i].Size = new System.Drawing.Size(203, 20);
                this.dateTimePickerKliring[i].TabIndex = 1 + i * 2;

                this.dateTimePickerKliringEnd[i] = new System.Windows.Forms.DateTimePicker();
                this.dateTimePickerKliringEnd[i].Format = System.Windows.Forms.DateTimePickerFormat.Time;
                this.dateTimePickerKliringEnd[i].Location = new System.Drawing.Point(232, 90 + 26 * i);
                this.dateTimePickerKliringEnd[i].Name = "dateTimePickerKliringEnd" + (i + 1);
                this.dateTimePickerKliringEnd[i].ShowUpDown = true;
                this.dateTimePickerKliringEnd[i].Size = new System.Drawing.Size(187, 20);
                this.dateTimePickerKliringEnd[i].TabIndex = 2 + i * 2;

                this.Controls.Add(this.dateTimePickerKliring[i]);
                this.Controls.Add(this.dateTimePickerKliringEnd[i]);
            }
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(12, 205);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(141, 23);
            this.buttonSave.TabIndex = 9;
            this.buttonSave.Text = "Сохранить";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(278, 205);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(141, 23);
            this.buttonAbort.TabIndex = 10;
            this.buttonAbort.Text = "Отмена";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // MarketModelSettingsUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 240);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxStickVolume);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonAbort);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MarketModelSettingsUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки рынка";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public MarketModelSettingsUI(MarketModel _Market)
        {
            InitializeComponent();
            Market = _Market;
            // Values are read when the dialog is constructed, not when it is shown.
            LoadMarket();
        }

        /// <summary>
        /// загрузить данные о рынке
        /// </summary>
        private void LoadMarket()
        {
            // Selection matches stickVolume against the item strings. Saving reads SelectedItem,
            // so one of the four items must be selected by then.
            comboBoxStickVolume.SelectedItem = Market.stickVolume;

            // A new model stores DateTime.MinValue, which a DateTimePicker refuses; IsKliringTime
            // moves all eight times to today, keeping their time of day.
            Market.IsKliringTime();

            // временной диапазон
            dateTimePickerKliring[0].Value = Market.kliring1Start;
            dateTimePickerKliring[1].Value = Market.kliring2Start;
            dateTimePickerKliring[2].Value = Market.kliring3Start;
            dateTimePickerKliring[3].Value = Market.kliring4Start;

            // временной диапазон окончания
            dateTimePickerKliringEnd[0].Value = Market.kliring1End;
            dateTimePickerKliringEnd[1].Value = Market.kliring2End;
            dateTimePickerKliringEnd[2].Value = Market.kliring3End;
            dateTimePickerKliringEnd[3].Value = Market.kliring4End;

            // включен ли
            dateTimePickerKliring[0].Checked = Market.kliring1Work;
            dateTimePickerKliring[1].Checked = Market.kliring2Work;
            dateTimePickerKliring[2].Checked = Market.kliring3Work;
            dateTimePickerKliring[3].Checked = Market.kliring4Work;
        }

        // сохранить
        private void buttonSave_Click(object sender, EventArgs e)
        {
            Market.stickVolume = comboBoxStickVolume.SelectedItem.ToString();

            // временной диапазон
            Market.kliring1Start = dateTimePickerKliring[0].Value;
            Market.kliring2Start = dateTimePickerKliring[1].Value;
            Market.kliring3Start = dateTimePickerKliring[2].Value;
            Market.kliring4Start = dateTimePickerKliring[3].Value;

            // временной диапазон окончания
            Market.kliring1End = dateTimePickerKliringEnd[0].Value;
            Market.kliring2End = dateTimePickerKliringEnd[1].Value;
            Market.kliring3End = dateTimePickerKliringEnd[2].Value;
            Market.kliring4End = dateTimePickerKliringEnd[3].Value;

            // включен ли
            Market.kliring1Work = dateTimePickerKliring[0].Checked;
            Market.kliring2Work = dateTimePickerKliring[1].Checked;
            Market.kliring3Work = dateTimePickerKliring[2].Checked;
            Market.kliring4Work = dateTimePickerKliring[3].Checked;

            // Only the in-memory model is changed here; nothing is written to disk by this dialog.
            Close();
        }

        // отмена
        private void buttonAbort_Click(object sender, EventArgs e)
        {
            // Writes no dialog value to the model. The times LoadMarket already moved to today
            // stay moved.
            Close();
        }
    }
}
