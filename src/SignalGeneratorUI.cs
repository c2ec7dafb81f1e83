/*
 * Dialog for a SignalGenerator: six long and six short rows, one per pattern slot, each with an
 * on/off box and the Deal, MO and Profit limits of that slot's rule atom, and the four vote
 * thresholds. The rows are filled through GetThis on open. "Сохранить" writes every row back through
 * SaveThis, which saves each atom's file and throws on text that is not a number; then the
 * thresholds are set and SaveAll writes them.
 */
using System;
using System.Windows.Forms;

namespace Bot
{
    public class SignalGeneratorUI : Form
    {
        /// <summary>
        /// Each of the four arrays has 12 rows: row = side * 6 + slot, with long on side 0 and
        /// short on side 1.
        /// </summary>
        private CheckBox[] checkBoxOn;
        private ComboBox[] comboBoxDeal;
        private ComboBox[] comboBoxMO;
        private ComboBox[] comboBoxProfit;
        private NumericUpDown numericUpDownLongMinSignal;
        private NumericUpDown numericUpDownLongMaxAntiSignal;
        private NumericUpDown numericUpDownShortMinSignal;
        private NumericUpDown numericUpDownShortMaxAntiSignal;
        private Button buttonSave;
        private Button buttonAbort;
        private SignalGenerator SignalGen;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows 0 to 5 are the long atoms of slots 1 to 6, rows 6 to 11 the short atoms.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxOn = new System.Windows.Forms.CheckBox[12];
            this.comboBoxDeal = new System.Windows.Forms.ComboBox[12];
            this.comboBoxMO = new System.Windows.Forms.ComboBox[12];
            this.comboBoxProfit = new System.Windows.Forms.ComboBox[12];
            this.SuspendLayout();

            string[] headers = { "Паттерн", "Сделок", "МО", "Профит" };
            for (int side = 0; side < 2; side++)
            {
                int top = 12 + side * 200;
                AddLabel(side == 0 ? "Лонг" : "Шорт", 12, top);
                for (int c = 0; c < headers.Length; c++)
                {
                    AddLabel(headers[c], 12 + c * 110, top + 20);
                }
                for (int i = 0; i < 6; i++)
                {
                    int row = side * 6 + i;
                    int y = top + 40 + i * 25;

                    this.checkBoxOn[row] = new System.Windows.Forms.CheckBox();
                    this.checkBoxOn[row].AutoSize = true;
                    this.checkBoxOn[row].Location = new System.Drawing.Point(12, y);
                    this.checkBoxOn[row].Name = "checkBoxOn" + row;
                    this.checkBoxOn[row].Text = (i + 1).ToString();
                    this.Controls.Add(this.checkBoxOn[row]);

                    this.comboBoxDeal[row] = AddComboBox("comboBoxDeal" + row, 122, y);
                    this.comboBoxMO[row] = AddComboBox("comboBoxMO" + row, 232, y);
                    this.comboBoxProfit[row] = AddComboBox("comboBoxProfit" + row, 342, y);
                }
            }

            AddLabel("Лонг: минимум сигналов для входа", 12, 412);
            this.numericUpDownLongMinSignal = AddNumber("numericUpDownLongMinSignal", 342, 410);
            AddLabel("Лонг: максимум антисигналов для отмены", 12, 438);
            this.numericUpDownLongMaxAntiSignal = AddNumber("numericUpDownLongMaxAntiSignal", 342, 436);
            AddLabel("Шорт: минимум сигналов для входа", 12, 464);
            this.numericUpDownShortMinSignal = AddNumber("numericUpDownShortMinSignal", 342, 462);
            AddLabel("Шорт: максимум антисигналов для отмены", 12, 490);
            this.numericUpDownShortMaxAntiSignal = AddNumber("numericUpDownShortMaxAntiSignal", 342, 488);
            // 
            // buttonSave
            // 
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonSave.Location = new System.Drawing.Point(12, 525);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(141, 23);
            this.buttonSave.Text = "Сохранить";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.Controls.Add(this.buttonSave);
            // 
            // buttonAbort
            // 
            this.buttonAbort = new System.Windows.Forms.Button();
            this.buttonAbort.Location = new System.Drawing.Point(301, 525);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(141, 23);
            this.buttonAbort.Text = "Отмена";
            this.buttonAbort.UseVisualStyleBackColor = true;
            this.buttonAbort.Click += new System.EventHandler(this.buttonAbort_Click);
            this.Controls.Add(this.buttonAbort);
            // 
            // SignalGeneratorUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 560);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SignalGeneratorUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки сигналов";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The label is added to Controls without a field, since it is never read back.
        /// </summary>
        private void AddLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(x, y);
            label.Text = text;
            this.Controls.Add(label);
        }

        /// <summary>
        /// Default DropDown style, so any text can be typed; SaveThis parses it as a number.
        /// </summary>
        private ComboBox AddComboBox(string name, int x, int y)
        {
            ComboBox box = new ComboBox();
            box.Location = new System.Drawing.Point(x, y);
            box.Name = name;
            box.Size = new System.Drawing.Size(100, 21);
            this.Controls.Add(box);
            return box;
        }

        /// <summary>
        /// Uses the NumericUpDown defaults: 0 to 100 with no decimal places.
        /// </summary>
        private NumericUpDown AddNumber(string name, int x, int y)
        {
            NumericUpDown box = new NumericUpDown();
            box.Location = new System.Drawing.Point(x, y);
            box.Name = name;
            box.Size = new System.Drawing.Size(100, 20);
            this.Controls.Add(box);
            return box;
        }

        public SignalGeneratorUI(SignalGenerator _SignalGen)
        {
            InitializeComponent();
            SignalGen = _SignalGen;

            // Slot i fills row i for long and row i + 6 for short, the same pairing SaveThis uses.
            for (int i = 0; i < 6; i++)
            {
                SignalGen.GetThis(i, "long", checkBoxOn[i], comboBoxDeal[i], comboBoxMO[i], comboBoxProfit[i]);
                SignalGen.GetThis(i, "short", checkBoxOn[i + 6], comboBoxDeal[i + 6], comboBoxMO[i + 6], comboBoxProfit[i + 6]);
            }

            // A threshold outside the default 0 to 100 range makes the Value setter throw while
            // the dialog is being built.
            numericUpDownLongMinSignal.Value = SignalGen.longMinSignalForAccept;
            numericUpDownLongMaxAntiSignal.Value = SignalGen.longMaxAntiSignalForAbort;
            numericUpDownShortMinSignal.Value = SignalGen.shortMinSignalForAccept;
            numericUpDownShortMaxAntiSignal.Value = SignalGen.shortMaxAntiSignalForAbort;
        }

        // сохранить
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // If one row throws, rows saved before it keep their new values. The thresholds and
            // SaveAll are skipped, and the dialog stays open.
            try
            {
                for (int i = 0; i < 6; i++)
                {
                    SignalGen.SaveThis(i, "long", checkBoxOn[i], comboBoxDeal[i], comboBoxMO[i], comboBoxProfit[i]);
                    SignalGen.SaveThis(i, "short", checkBoxOn[i + 6], comboBoxDeal[i + 6], comboBoxMO[i + 6], comboBoxProfit[i + 6]);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Значения Сделок, МО и Профит должны быть числами");
                return;
            }

            // The cast drops nothing, because the boxes allow no decimal places.
            SignalGen.longMinSignalForAccept = (int)numericUpDownLongMinSignal.Value;
            SignalGen.longMaxAntiSignalForAbort = (int)numericUpDownLongMaxAntiSignal.Value;
            SignalGen.shortMinSignalForAccept = (int)numericUpDownShortMinSignal.Value;
            SignalGen.shortMaxAntiSignalForAbort = (int)numericUpDownShortMaxAntiSignal.Value;
            // Runs after all four thresholds are set, so the saved state includes them.
            SignalGen.SaveAll();

            Close();
        }

        // отмена
        private void buttonAbort_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
