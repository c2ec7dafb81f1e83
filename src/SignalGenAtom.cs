/*
 * Keeps one threshold rule for a pattern, identified by prefix, side and pattern number, and
 * persists it in a small text file under Engine. The constructor loads the file if it exists. The
 * settings form fills its controls from the rule and reads them back, which saves the rule at
 * once. CheckMaster then tests a pattern's results from PatternsMaster against the stored minimum
 * deal count, expectation and profit.
 */
using System;

using System.IO;
using System.Windows.Forms;

namespace Bot
{
    public class SignalGenAtom
    {
        string number;
        string prefics;
        string side;

        public bool isWork;
        double MO;
        double profit;
        int Deal;

        public SignalGenAtom(string _prefics, string _number, string _side)
        {
            number = _number;
            prefics = _prefics;
            side = _side;

            Load();
        }


        /// <summary>
        /// For prefics "A", side "long" and number "3", the file is Engine\Along3SigAtom.wsxt.
        /// Lines are read in the order Save writes them: isWork, MO, profit, Deal. A missing file
        /// resets all four to off and zero.
        /// </summary>
        void Load()
        {
            if (File.Exists(@"Engine\" + prefics + side + number + "SigAtom.wsxt"))
            {
                using (StreamReader reader = new StreamReader(@"Engine\" + prefics + side + number + "SigAtom.wsxt"))
                {
                    isWork = Convert.ToBoolean(reader.ReadLine());
                    MO = Convert.ToDouble(reader.ReadLine());
                    profit = Convert.ToDouble(reader.ReadLine());
                    Deal = Convert.ToInt16(reader.ReadLine());
                }
            }
            else
            {
                isWork = false;
                MO = 0;
                profit = 0;
                Deal = 0;
            }
        }

        public void Save()
        {
            using (StreamWriter writer = new StreamWriter(@"Engine\" + prefics + side + number + "SigAtom.wsxt", false))
            {
                writer.WriteLine(isWork);
                writer.WriteLine(MO);
                writer.WriteLine(profit);
                writer.WriteLine(Deal);
            }
        }

        public void Delete()
        {
            if (File.Exists(@"Engine\" + prefics + side + number + "SigAtom.wsxt")) File.Delete(@"Engine\" + prefics + side + number + "SigAtom.wsxt");
        }

        public void SetSettingsOnThisControls(CheckBox OnOffBox, ComboBox DealBox, ComboBox MOBox, ComboBox ProfitBox)
        {
            OnOffBox.Checked = isWork;
            DealBox.Text = Deal.ToString();
            MOBox.Text = MO.ToString();
            ProfitBox.Text = profit.ToString();
        }

        public void GetSettingsFromThisControls(CheckBox OnOffBox, ComboBox DealBox, ComboBox MOBox, ComboBox ProfitBox)
        {
            isWork = OnOffBox.Checked;
            // Save runs after parsing, so the file is rewritten on every call.
            Deal = Convert.ToInt16(DealBox.Text);
            MO = Convert.ToDouble(MOBox.Text);
            profit = Convert.ToDouble(ProfitBox.Text);

            Save();
        }

        public bool CheckMaster(PatternsMaster PatMaster)
        {
            // number must be numeric text. The result is read as res[0] deal count, res[1] profit
            // and res[2] expectation; a null result or zero deals never passes.
            double[] res = PatMaster.GetResultPattern(Convert.ToInt32(number));

            if (res == null || res[0] == 0)
            {
                return false;
            }
            else
            {
                double deal = res[0];
                double prof = res[1];
                double mo = res[2];

                // Any side other than "long" is treated as the opposite direction: deals still
                // need at least Deal, but expectation and profit must be at or below the
                // thresholds. For example, with Deal 10, MO -5 and profit -100, results {12, -150,
                // -6} pass. On "long" with MO 5 and profit 100, results {12, 150, 6} pass.
                if (side == "long")
                {
                    if (deal >= Deal && mo >= MO && prof >= profit)
                    {
                        return true;
                    }
                }
                else
                {
                    if (deal >= Deal && mo <= MO && prof <= profit)
                    {
                        return true;
                    }
                }

                return false;
            }
          
        }
    }
}
