/*
 * Journal window of one robot. On load it shows the reports of all, long and short finished deals
 * side by side under one caption column, and the finished deals as text. The clear button asks
 * for confirmation in DeleteAcceptUI, which empties the journal, and then fills the window again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Bot
{
    public class JornalUI : Form
    {
        /// <summary>
        /// Shows the caption table in a monospaced font so the padded columns line up.
        /// </summary>
        private TextBox textBoxReport;
        private TextBox textBoxDeals;
        private Button buttonClear;
        private Jornal Journal;

        /// <summary>
        /// Captions of the 19 values of DialKeeper.GetReport, in its order.
        /// </summary>
        private static readonly string[] Captions =
        {
            "Прибыль по всем сделкам",
            "Прибыль в процентах",
            "Количество сделок",
            "Средняя прибыль",
            "Средняя прибыль в процентах",
            "Количество прибыльных сделок",
            "Процент прибыльных сделок",
            "Сумма всех прибыльных сделок",
            "Средняя прибыльная сделка",
            "Средняя прибыльная сделка в процентах",
            "Макс. прибыльных сделок подряд",
            "Количество убыточных сделок",
            "Процент убыточных сделок",
            "Сумма всех убыточных сделок",
            "Средняя убыточная сделка",
            "Средняя убыточная сделка в процентах",
            "Макс. убыточных сделок подряд",
            "Максимальная просадка в процентах",
            "Коэффициент Шарпа"
        };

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
            this.textBoxReport = new System.Windows.Forms.TextBox();
            this.textBoxDeals = new System.Windows.Forms.TextBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxReport
            // 
            this.textBoxReport.Font = new System.Drawing.Font("Courier New", 9F);
            this.textBoxReport.Location = new System.Drawing.Point(12, 12);
            this.textBoxReport.Multiline = true;
            this.textBoxReport.Name = "textBoxReport";
            this.textBoxReport.ReadOnly = true;
            this.textBoxReport.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxReport.Size = new System.Drawing.Size(580, 300);
            this.textBoxReport.TabIndex = 1;
            // 
            // textBoxDeals
            // 
            this.textBoxDeals.Location = new System.Drawing.Point(12, 318);
            this.textBoxDeals.Multiline = true;
            this.textBoxDeals.Name = "textBoxDeals";
            this.textBoxDeals.ReadOnly = true;
            this.textBoxDeals.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxDeals.Size = new System.Drawing.Size(580, 150);
            this.textBoxDeals.TabIndex = 2;
            this.textBoxDeals.WordWrap = false;
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(12, 476);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(150, 23);
            this.buttonClear.TabIndex = 0;
            this.buttonClear.Text = "Очистить журнал";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // JornalUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 511);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.textBoxDeals);
            this.Controls.Add(this.textBoxReport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "JornalUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Журнал";
            this.Load += new System.EventHandler(this.JornalUI_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        public JornalUI(Jornal _Journal)
        {
            InitializeComponent();
            // Reload runs only on Load, so the journal is in place before the window can show.
            Journal = _Journal;
        }

        private void JornalUI_Load(object sender, EventArgs e)
        {
            Reload();
        }

        /// <summary>
        /// Each report is 19 values split by blank lines; a report of no deals is null and shows "-".
        /// </summary>
        void Reload()
        {
            // The order All, Long, Short must match the column headers built below.
            string[][] reports =
            {
                Split(Journal.GetAllDialReport()),
                Split(Journal.GetLongDialReport()),
                Split(Journal.GetShortDialReport())
            };

            // A 40-character caption column followed by three 12-character value columns.
            string text = "".PadRight(40) + "Все".PadLeft(12) + "Лонг".PadLeft(12) + "Шорт".PadLeft(12);

            for (int i = 0; i < Captions.Length; i++)
            {
                text += "\r\n" + Captions[i].PadRight(40);
                for (int j = 0; j < reports.Length; j++)
                {
                    // Reads part i of each report, so each non-null report must split into at
                    // least 19 parts.
                    text += (reports[j] == null ? "-" : reports[j][i]).PadLeft(12);
                }
            }

            textBoxReport.Text = text;
            textBoxDeals.Text = Journal.GetAllDialInString();
        }

        private static string[] Split(string report)
        {
            if (report == null) return null;
            // StringSplitOptions.None keeps empty parts, so each value keeps its position even
            // when blank.
            return report.Split(new string[] { "\r\n\r\n" }, StringSplitOptions.None);
        }

        private void buttonClear_Click(object sender, EventArgs e)
        {
            DeleteAcceptUI deleteAcceptUI = new DeleteAcceptUI(Journal);
            // ShowDialog blocks until the confirmation window closes. Reload then shows the
            // journal whether or not it was cleared.
            deleteAcceptUI.ShowDialog();
            Reload();
        }
    }
}
