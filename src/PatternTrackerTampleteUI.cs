/*
 * Lets the user choose the pattern indicator for one slot of a PatternTrackerTamplete and sends
 * the choice back to it. The constructor reads Master.tipePattern into the combo box and into
 * lastText, which holds the value last applied. Each text change compares the combo text with
 * lastText to show or hide the apply button. Applying maps the display text to a pattern name,
 * stores "Отсутствует" as "none", calls Master.SetNewPattern and updates lastText.
 */
using System;
using System.Windows.Forms;

namespace Bot
{
    public partial class PatternTrackerTampleteUI : Form
    {
        private PatternTrackerTamplete Master;
        private string lastText;
        public PatternTrackerTampleteUI(PatternTrackerTamplete _Master)
        {
            InitializeComponent();
            Master = _Master;
            // Subscribed after InitializeComponent so designer setup raises no event; during the
            // first load lastText is still null when the text is set, so the handler returns early
            // there too.
            comboBoxIndikatorSelect.SelectedIndexChanged += new EventHandler(comboBoxIndikatorSelect_TextChanged);
            LoadFromMaster();
        }

        void comboBoxIndikatorSelect_TextChanged(object sender, EventArgs e)
        {
            if (lastText == null ) return;
            // Example: with "Trend" applied, picking "Volume" shows the button and picking "Trend"
            // again hides it.
            if (lastText != comboBoxIndikatorSelect.Text) { buttonAccept.Visible = true; }
            else { buttonAccept.Visible = false; }
        }

        void LoadFromMaster()
        {
            if (Master.tipePattern == "none") {comboBoxIndikatorSelect.Text = "Отсутствует"; lastText = "Отсутствует";}
            else { comboBoxIndikatorSelect.Text = Master.tipePattern; lastText = Master.tipePattern; }
        }

        private void buttonShowIndikator_Click(object sender, EventArgs e)
        {
            Master.ShowTrackerDialog();
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            // Text that matches no branch leaves this empty, and the empty name is still passed to
            // SetNewPattern.
            string _tipePattern = "";
            if (comboBoxIndikatorSelect.Text == "Отсутствует") { _tipePattern = "none"; lastText = "Отсутствует"; }
            if (comboBoxIndikatorSelect.Text == "Candle") { _tipePattern = "Candle"; lastText = "Candle"; }
            if (comboBoxIndikatorSelect.Text == "Wave") { _tipePattern = "Wave"; lastText = "Wave"; }
            if (comboBoxIndikatorSelect.Text == "Fractal") { _tipePattern = "Fractal"; lastText = "Fractal"; }
            if (comboBoxIndikatorSelect.Text == "Fractal+Candle") { _tipePattern = "Fractal+Candle"; lastText = "Fractal+Candle"; }
            if (comboBoxIndikatorSelect.Text == "Trend") { _tipePattern = "Trend"; lastText = "Trend"; }
            if (comboBoxIndikatorSelect.Text == "Volume") { _tipePattern = "Volume"; lastText = "Volume"; }
            if (comboBoxIndikatorSelect.Text == "Volume+Candle") { _tipePattern = "Volume+Candle"; lastText = "Volume+Candle"; }
            if (comboBoxIndikatorSelect.Text == "TDW") { _tipePattern = "TDW"; lastText = "TDW"; }
            Master.SetNewPattern(_tipePattern);
            buttonAccept.Visible = false;
        }

        private void PatternTrackerTampleteUI_Load(object sender, EventArgs e)
        {

        }





    }
}
