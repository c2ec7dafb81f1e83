/*
 * Dialog that moves the protective stop of one open deal. On load it reads the deal from the
 * journal under the journal lock and fills in default prices from the last price and the
 * strategy's offset. On confirm it parses both prices into fields and hands them to the strategy
 * on a background thread, then closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;


namespace Bot
{
    public class StopUI : Form
    {
        private Label labelStatus;
        private TextBox textBoxRedLine;
        private Label label1;
        private TextBox textBoxStopPrise;
        private Button buttonAccept;
        private Button buttonAbort;
        private Strategos Strateg;
        private int IdDeal;
        private double lastPrise;

        /// <summary>
        /// Set on the UI thread before the worker starts and read by SetStop on that worker.
        /// </summary>
        private double redLine;
        private double stopPrise;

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
            this.labelStatus = new System.Windows.Forms.Label();
            this.textBoxRedLine = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxStopPrise = new System.Windows.Forms.TextBox();
            this.buttonAccept = new System.Windows.Forms.Button();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Location = new System.Drawing.Point(12, 33);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new System.Drawing.Size(35, 13);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.Text = "label1";
            // 
            // textBoxRedLine
            // 
            this.textBoxRedLine.Location = new System.Drawing.Point(142, 26);
            this.textBoxRedLine.Name = "textBoxRedLine";
            this.textBoxRedLine.Size = new System.Drawing.Size(100, 20);
            this.textBoxRedLine.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Стоп Цена";
            // 
            // textBoxStopPrise
            // 
            this.textBoxStopPrise.Location = new System.Drawing.Point(142, 68);
            this.textBoxStopPrise.Name = "textBoxStopPrise";
            this.textBoxStopPrise.Size = new System.Drawing.Size(100, 20);
            this.textBoxStopPrise.TabIndex = 3;
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new System.Drawing.Point(12, 117);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new System.Drawing.Size(105, 23);
            this.buttonAccept.TabIndex = 4;
            this.buttonAccept.Text = "Выставить";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
            // 
            // buttonAbort
            // 
            this.buttonAbort.Location = new System.Drawing.Point(166, 117);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(105, 23);
            this.buttonAbort.TabIndex = 5;
            this.buttonAbort.Text = "Отмена";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            // 
            // StopUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(283, 152);
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.buttonAccept);
            this.Controls.Add(this.textBoxStopPrise);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxRedLine);
            this.Controls.Add(this.labelStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "StopUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "StopUI";
            this.Load += new System.EventHandler(this.StopUI_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only stores its arguments. The deal is looked up later, when the form loads.
        /// </summary>
        public StopUI(Strategos _Strateg, int numberDeal, double LastPrise)
        {
            InitializeComponent();
            Strateg = _Strateg;
            IdDeal = numberDeal;
            lastPrise = LastPrise;

        }
        private void StopUI_Load(object sender, EventArgs e)
        {
            Reload();
        }

        /// <summary>
        /// Holds lockerDeal during the lookup and the reads from the deal. If the deal is no longer
        /// open, the form closes at once. For _WTF == 1, with lastPrise 100 and stopRedLine 5, both
        /// boxes get 95; for any other value they get 105.
        /// </summary>
        void Reload()
        {
            lock (Strateg.Journal.lockerDeal)
            {
                DialOpen Deal = Strateg.Journal.GetOpenDealFromNumber(IdDeal);
                if (Deal == null || Deal.Open == null)
                {
                    Close();
                    return;
                }

                if (Deal.Open._WTF == 1)
                {
                    labelStatus.Text = "Продажа, если цена <=";
                    textBoxRedLine.Text = (lastPrise - Strateg.stopRedLine).ToString();
                    textBoxStopPrise.Text = (lastPrise - Strateg.stopRedLine).ToString();
                }
                else
                {
                    labelStatus.Text = "Покупка, если цена >=";
                    textBoxRedLine.Text = (lastPrise + Strateg.stopRedLine).ToString();
                    textBoxStopPrise.Text = (lastPrise + Strateg.stopRedLine).ToString();
                }
            }
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            // Parsed with the UI thread's current culture. Text that cannot be parsed is reported
            // here, before any thread starts.
            if (!double.TryParse(textBoxRedLine.Text, out redLine) || !double.TryParse(textBoxStopPrise.Text, out stopPrise))
            {
                MessageBox.Show("Введены не корректные данные для переноса стопа");
                return;
            }

            // Rejected only when both values are zero; a single zero still passes.
            if (redLine == 0 && stopPrise == 0)
            {
                MessageBox.Show("Введены не корректные данные для переноса стопа");
                return;
            }

            Thread TreadSetStop = new Thread(SetStop);
            // Sets the culture the worker thread uses for any formatting it does inside
            // SetStopForDeal.
            TreadSetStop.CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
            // As a background thread, it does not keep the process alive after the main window
            // exits.
            TreadSetStop.IsBackground = true;
            TreadSetStop.Start();
            // The form then closes after this fixed half-second pause and does not wait for
            // SetStop to finish.
            Thread.Sleep(500);

            Close();
        }

        private void SetStop()
        {
            Strateg.SetStopForDeal(IdDeal, redLine, stopPrise);
        }
    }
}
