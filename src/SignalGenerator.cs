/*
 * Combines six long and six short rule atoms into a trade signal on the newest candle, and keeps
 * the vote thresholds in a text file named by prefix. Load creates the atoms and reads the
 * thresholds, and SaveAll and DeleteAll write or remove that file. SaveThis and GetThis move one
 * atom's settings to and from dialog controls. SetSignalInThisArray counts the atoms that fire.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Bot
{
	public class SignalGenerator 
	{
		private string prefics;
		private SignalGenAtom[] LongAtom;
		private SignalGenAtom[] ShortAtom;

		public int longMinSignalForAccept;
		public int shortMinSignalForAccept;
		public int longMaxAntiSignalForAbort;
		public int shortMaxAntiSignalForAbort;

		public void ShowDialog()
		{
			SignalGeneratorUI a = new SignalGeneratorUI(this);
			a.ShowDialog();
		}

		public SignalGenerator(string _prefics)
		{
			prefics = _prefics;
			Load();
		}

		public void Load()
		{
			LongAtom = new SignalGenAtom[6];
			ShortAtom = new SignalGenAtom[6];

			for (int i = 0; i < 6; i++)
			{
				LongAtom[i] = new SignalGenAtom(prefics, i.ToString(), "long");
				ShortAtom[i] = new SignalGenAtom(prefics, i.ToString(), "short");
			}

			// Four lines in the order long min, long max anti, short min, short max anti, matching
			// SaveAll; a missing line reads as 0 and a non-number throws.
			if (File.Exists("Engine\\" + prefics + "SignalGen.wsxt"))
			{
				using (StreamReader a = new StreamReader("Engine\\" + prefics + "SignalGen.wsxt"))
				{
					longMinSignalForAccept = Convert.ToInt32(a.ReadLine());
					longMaxAntiSignalForAbort = Convert.ToInt32(a.ReadLine());
					shortMinSignalForAccept = Convert.ToInt32(a.ReadLine());
					shortMaxAntiSignalForAbort = Convert.ToInt32(a.ReadLine());
				}
			}
			else
			{
				// Without the file every threshold is 1.
				longMinSignalForAccept=longMaxAntiSignalForAbort=shortMinSignalForAccept=shortMaxAntiSignalForAbort=1;
			}
		}

		public void SaveAll()
		{
			using (StreamWriter save = new StreamWriter("Engine\\" + prefics + "SignalGen.wsxt", false))
			{
				save.WriteLine(longMinSignalForAccept.ToString());
				save.WriteLine(longMaxAntiSignalForAbort.ToString());
				save.WriteLine(shortMinSignalForAccept.ToString());
				save.WriteLine(shortMaxAntiSignalForAbort.ToString());
			}
		}

		public void DeleteAll()
		{
			for (int i = 0; i < 6; i++)
			{
				LongAtom[i].Delete();
				ShortAtom[i].Delete();
			}
			if (File.Exists("Engine\\" + prefics + "SignalGen.wsxt"))
			{
				File.Delete("Engine\\" + prefics + "SignalGen.wsxt");
			}
		}

		public void SaveThis(int number, string side, CheckBox OnOffBox, ComboBox DealBox, ComboBox MOBox, ComboBox ProfitBox)
		{
			// Any side other than "long" goes to the short atoms; number must be 0 to 5.
			if (side == "long")
			{
				LongAtom[number].GetSettingsFromThisControls(OnOffBox, DealBox, MOBox, ProfitBox);
			}
			else
			{
				ShortAtom[number].GetSettingsFromThisControls(OnOffBox, DealBox, MOBox, ProfitBox);
			}
		}

		public void GetThis(int number, string side, CheckBox OnOffBox, ComboBox DealBox, ComboBox MOBox, ComboBox ProfitBox)
		{
			if (side == "long")
			{
			LongAtom[number].SetSettingsOnThisControls(OnOffBox, DealBox, MOBox, ProfitBox);
			}
			else
			{
			ShortAtom[number].SetSettingsOnThisControls(OnOffBox, DealBox, MOBox, ProfitBox);
			}
		}
		public void SetSignalInThisArray(Indikators[] History, PatternsMaster PatMaster)
		{
			// Needs at least 10 candles; only the last one is written.
			if (History == null || PatMaster==null || History.Length<10)
			{
				return;
			}
			int longSignal = 0;
			int shortSignal = 0;
			for (int i = 0; i < LongAtom.Length; i++)
			{
				if (LongAtom[i].isWork)
				{
					if (LongAtom[i].CheckMaster(PatMaster))
					{
						longSignal++;
					}
				}
				if (ShortAtom[i].isWork)
				{
					if (ShortAtom[i].CheckMaster(PatMaster))
					{
						shortSignal++;
					}
				}
			}

			// With all thresholds 1: long 2 and short 0 sets 1; long 1 and short 1 sets nothing,
			// because neither count is below the other side's abort limit.
			if (longSignal >= longMinSignalForAccept)
			{
				if (shortSignal < longMaxAntiSignalForAbort)
				{
					History[History.Length - 1].Signal = 1;
				}
			}

			// Checked after long, so if both sides qualify, 2 overwrites 1; if neither does,
			// Signal keeps its earlier value.
			if (shortSignal >= shortMinSignalForAccept)
			{
				if (longSignal < shortMaxAntiSignalForAbort)
				{
					History[History.Length - 1].Signal = 2;
				}
			}

		}
	}
}
