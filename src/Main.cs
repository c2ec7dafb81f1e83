/*
 * Serves as the launcher window: on load it creates the Engine folder if absent and then calls
 * ColorKeeper.FirstLoad, so the folder exists before that call runs. Each analyser button builds
 * its tracker with a fixed name string, hides this form, calls ShowUi, and closes this form only
 * after ShowUi returns. The Viewer button follows the same order but opens WatcherUI with the
 * modal ShowDialog. The Robot button first asks for the password in PasswordUi and opens
 * RobotUI the same way only when it was accepted. The Click and Load wiring lives in
 * InitializeComponent, which is how the Candle button reaches buttonGoose_Click.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

namespace Bot
{
	public partial class Main : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCandleSimple;
		private System.Windows.Forms.Button buttonWave;
		private System.Windows.Forms.Button buttonFractal;
		private System.Windows.Forms.Button buttonFractalCandle;
		private System.Windows.Forms.Button buttonTrend;
		private System.Windows.Forms.Button buttonVolume;
		private System.Windows.Forms.Button buttonVolumeCandle;
		private System.Windows.Forms.Button buttonMiner;
		private System.Windows.Forms.Button buttonTDW;
		private System.Windows.Forms.Button buttonRobot;
		
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run before the form is shown, because it creates the buttons
        /// and attaches every Click handler and the Load handler.
        /// </summary>
        public Main()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();			
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Owned components are released only on an explicit Dispose call, not on the finalizer
			// path.
			if (disposing) {
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

        private void buttonModelGo_Click(object sender, EventArgs e)
        {
           
        }
      
        private void buttonTesterGo_Click(object sender, EventArgs e)
        {
           
        }
       
        private void buttonRobotGo_Click(object sender, EventArgs e)
        {
            PasswordUi password = new PasswordUi();
            password.ShowDialog();
            if (!password.PasswordGood) return;
            RobotUI begin = new RobotUI();
            this.Hide();
            begin.ShowDialog();
            this.Close();
        }

		private void buttonGoose_Click(object sender, EventArgs e)
		{
            CandleTracker begin = new CandleTracker("CandleAnalizer");
            // Hiding first keeps the menu off screen while the tracker UI runs, and Close ends
            // this form once ShowUi has returned.
            this.Hide();
            begin.ShowUi();
            this.Close();
		}

        private void buttonWave_Click(object sender, EventArgs e)
        {
            WaveTracker begin = new WaveTracker("WaveAnalizer");
            this.Hide();
            begin.ShowUi();
            this.Close();
        }
        
        private void Main_Load(object sender, EventArgs e)
        {
            // The path is relative, so the folder is checked and created under the process's
            // current working directory.
            if (Directory.Exists("Engine") == false)
            {
                Directory.CreateDirectory("Engine");
            }

            // Runs after the folder check, so the Engine directory is present before FirstLoad is
            // called.
            ColorKeeper.FirstLoad();
        }

        private void buttonFractal_Click(object sender, EventArgs e)
        {
            FractalTracker begin = new FractalTracker("FractalAnalizer");
            this.Hide();
            begin.ShowUi();
            this.Close();
        }

        private void buttonFractalCandle_Click(object sender, EventArgs e)
        {
            FractalCandleTracker begin = new FractalCandleTracker("FractalCandleAnalizer");
            this.Hide();
            begin.ShowUi();
            this.Close();
        }

        private void buttonTrend_Click(object sender, EventArgs e)
        {
            TrendTracker begin = new TrendTracker("TrendAnalizer");
            this.Hide();
            begin.ShowUi();
            this.Close();
        }

        private void buttonMiner_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks until WatcherUI is closed, so the Close below runs only
            // afterwards.
            WatcherUI begin = new WatcherUI();
            this.Hide();
            begin.ShowDialog();
            this.Close();
        }

        private void buttonVolume_Click(object sender, EventArgs e)
        {
            VolumeViewerTracker begin = new VolumeViewerTracker("VolumeAnalizer");
            this.Hide();
            begin.ShowUi();
            this.Close();
        }

        private void buttonVolumeCandle_Click(object sender, EventArgs e)
        {
            Volume_CandleViewerTracker begin = new Volume_CandleViewerTracker("VolumeCandleAnalizer");
            this.Hide();
            begin.ShowUi();
            this.Close();
        }

        private void buttonTDW_Click(object sender, EventArgs e)
        {
            TDWTracker begin = new TDWTracker("TDWAnalizer");
            this.Hide();
            begin.ShowUi();
            this.Close();
        }
	}
}
