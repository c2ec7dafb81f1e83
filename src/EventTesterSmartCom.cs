/*
 * A small window starts and stops stress loops against the SmartCom connection layer. Its
 * constructor builds an AutoTesterSmartCom from the panel's BotKeeper. The Reconnect and Activate
 * buttons and their pause buttons call that object's start and stop methods. AutoTesterSmartCom
 * fills two arrays of ten threads each. Every thread repeats its call every 10 ms until its name
 * becomes "del", which is how the stop methods and a repeated start end the old threads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Bot
{
    public class AutoTesterSmartComUI : Form 
    {
        #region Designer

        /// <summary>
        /// This releases the designer components, then lets the base Form dispose the buttons held
        /// in Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonReconnect = new System.Windows.Forms.Button();
            this.buttonActivate = new System.Windows.Forms.Button();
            this.buttonCandle = new System.Windows.Forms.Button();
            this.buttonGlass = new System.Windows.Forms.Button();
            this.buttonOrder = new System.Windows.Forms.Button();
            this.buttonPauseReconnect = new System.Windows.Forms.Button();
            this.buttonPauseOrder = new System.Windows.Forms.Button();
            this.buttonPauseGlass = new System.Windows.Forms.Button();
            this.buttonPauseCandle = new System.Windows.Forms.Button();
            this.buttonPauseActivate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonReconnect
            // 
            this.buttonReconnect.Location = new System.Drawing.Point(12, 12);
            this.buttonReconnect.Name = "buttonReconnect";
            this.buttonReconnect.Size = new System.Drawing.Size(296, 23);
            this.buttonReconnect.TabIndex = 0;
            this.buttonReconnect.Text = "Бесконечный вызов Reconnect";
            this.buttonReconnect.UseVisualStyleBackColor = true;
            this.buttonReconnect.Click += new System.EventHandler(this.buttonReconnect_Click);
            // 
            // buttonActivate
            // 
            this.buttonActivate.Location = new System.Drawing.Point(12, 41);
            this.buttonActivate.Name = "buttonActivate";
            this.buttonActivate.Size = new System.Drawing.Size(296, 23);
            this.buttonActivate.TabIndex = 1;
            this.buttonActivate.Text = "Бесконечный вызов Activate у всех ботов";
            this.buttonActivate.UseVisualStyleBackColor = true;
            this.buttonActivate.Click += new System.EventHandler(this.buttonActivate_Click);
            // 
            // buttonCandle
            // 
            this.buttonCandle.Location = new System.Drawing.Point(12, 70);
            this.buttonCandle.Name = "buttonCandle";
            this.buttonCandle.Size = new System.Drawing.Size(296, 23);
            this.buttonCandle.TabIndex = 2;
            this.buttonCandle.Text = "Подать на вход свечей Каку";
            this.buttonCandle.UseVisualStyleBackColor = true;
            // 
            // buttonGlass
            // 
            this.buttonGlass.Location = new System.Drawing.Point(12, 99);
            this.buttonGlass.Name = "buttonGlass";
            this.buttonGlass.Size = new System.Drawing.Size(296, 23);
            this.buttonGlass.TabIndex = 4;
            this.buttonGlass.Text = "Подать на вход стаканов Каку";
            this.buttonGlass.UseVisualStyleBackColor = true;
            // 
            // buttonOrder
            // 
            this.buttonOrder.Location = new System.Drawing.Point(12, 128);
            this.buttonOrder.Name = "buttonOrder";
            this.buttonOrder.Size = new System.Drawing.Size(296, 23);
            this.buttonOrder.TabIndex = 5;
            this.buttonOrder.Text = "Подать на вход ордеров Каку";
            this.buttonOrder.UseVisualStyleBackColor = true;
            // 
            // buttonPauseReconnect
            // 
            this.buttonPauseReconnect.Location = new System.Drawing.Point(314, 12);
            this.buttonPauseReconnect.Name = "buttonPauseReconnect";
            this.buttonPauseReconnect.Size = new System.Drawing.Size(42, 23);
            this.buttonPauseReconnect.TabIndex = 6;
            this.buttonPauseReconnect.Text = "| |";
            this.buttonPauseReconnect.UseVisualStyleBackColor = true;
            this.buttonPauseReconnect.Click += new System.EventHandler(this.buttonPauseReconnect_Click);
            // 
            // buttonPauseOrder
            // 
            this.buttonPauseOrder.Location = new System.Drawing.Point(314, 128);
            this.buttonPauseOrder.Name = "buttonPauseOrder";
            this.buttonPauseOrder.Size = new System.Drawing.Size(42, 23);
            this.buttonPauseOrder.TabIndex = 7;
            this.buttonPauseOrder.Text = "| |";
            this.buttonPauseOrder.UseVisualStyleBackColor = true;
            // 
            // buttonPauseGlass
            // 
            this.buttonPauseGlass.Location = new System.Drawing.Point(314, 99);
            this.buttonPauseGlass.Name = "buttonPauseGlass";
            this.buttonPauseGlass.Size = new System.Drawing.Size(42, 23);
            this.buttonPauseGlass.TabIndex = 8;
            this.buttonPauseGlass.Text = "| |";
            this.buttonPauseGlass.UseVisualStyleBackColor = true;
            // 
            // buttonPauseCandle
            // 
            this.buttonPauseCandle.Location = new System.Drawing.Point(314, 70);
            this.buttonPauseCandle.Name = "buttonPauseCandle";
            this.buttonPauseCandle.Size = new System.Drawing.Size(42, 23);
            this.buttonPauseCandle.TabIndex = 9;
            this.buttonPauseCandle.Text = "| |";
            this.buttonPauseCandle.UseVisualStyleBackColor = true;
            // 
            // buttonPauseActivate
            // 
            this.buttonPauseActivate.Location = new System.Drawing.Point(314, 41);
            this.buttonPauseActivate.Name = "buttonPauseActivate";
            this.buttonPauseActivate.Size = new System.Drawing.Size(42, 23);
            this.buttonPauseActivate.TabIndex = 10;
            this.buttonPauseActivate.Text = "| |";
            this.buttonPauseActivate.UseVisualStyleBackColor = true;
            this.buttonPauseActivate.Click += new System.EventHandler(this.buttonPauseActivate_Click);
            // 
            // AutoTesterSmartComUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 323);
            this.Controls.Add(this.buttonPauseActivate);
            this.Controls.Add(this.buttonPauseCandle);
            this.Controls.Add(this.buttonPauseGlass);
            this.Controls.Add(this.buttonPauseOrder);
            this.Controls.Add(this.buttonPauseReconnect);
            this.Controls.Add(this.buttonOrder);
            this.Controls.Add(this.buttonGlass);
            this.Controls.Add(this.buttonCandle);
            this.Controls.Add(this.buttonActivate);
            this.Controls.Add(this.buttonReconnect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "AutoTesterSmartComUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AutoTesterSmartComUI";
            this.ResumeLayout(false);

        }

        #endregion


        private System.ComponentModel.IContainer components = null;
        private Button buttonReconnect;
        private Button buttonActivate;
        private Button buttonCandle;
        private Button buttonGlass;
        private Button buttonOrder;
        private Button buttonPauseReconnect;
        private Button buttonPauseOrder;
        private Button buttonPauseGlass;
        private Button buttonPauseCandle;
        private Button buttonPauseActivate;
        #endregion

        /// <summary>
        /// TesterSmart is created before InitializeComponent, so it already exists by the time any
        /// button handler can run.
        /// </summary>
        public AutoTesterSmartComUI(RobotUI _RobotPanel)
        {
            TesterSmart = new AutoTesterSmartCom(_RobotPanel.Keeper);
            InitializeComponent();
        }

        private void buttonReconnect_Click(object sender, EventArgs e)
        {
            TesterSmart.ReconnectStart();
        }

        private void buttonPauseReconnect_Click(object sender, EventArgs e)
        {
            TesterSmart.ReconnectStop();
        }

        private void buttonActivate_Click(object sender, EventArgs e)
        {
            TesterSmart.ActivateStart();
        }

        private void buttonPauseActivate_Click(object sender, EventArgs e)
        {
            TesterSmart.ActivateStop();
        }

        private AutoTesterSmartCom TesterSmart;



        
    }

    public class AutoTesterSmartCom
    {
        public AutoTesterSmartCom(BotKeeper _Keeper)
        {
            Keeper = _Keeper;
        }

        public void ReconnectStart()
        {
            for (int i = 0; i < ReconnectThread.Length; i++)
            {
                // An earlier thread in this slot whose name is still unset is marked "del" before
                // the slot is overwritten, so its loop ends on its next check. A repeated start
                // therefore replaces the ten threads rather than adding ten more.
                if (ReconnectThread[i] != null && ReconnectThread[i].Name == null) ReconnectThread[i].Name = "del";
                ReconnectThread[i] = new Thread(ReconnectThreadHome);
                ReconnectThread[i].CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
                ReconnectThread[i].IsBackground = true;
                ReconnectThread[i].Start();
            }
        }

        public void ReconnectStop()
        {
            for (int i = 0; i < ReconnectThread.Length; i++)
            {
                // Only threads whose name is still unset are renamed; a slot already marked "del"
                // is left as it is.
                if (ReconnectThread[i] != null && ReconnectThread[i].Name == null) ReconnectThread[i].Name = "del";
            }
        }

        private void ReconnectThreadHome()
        {
            // Each of the ten threads calls ReConnect on the shared server object about every 10
            // ms, so together they make on the order of a thousand calls a second.
            while (System.Threading.Thread.CurrentThread.Name != "del")
            {
                SmartComSingleServer.GetServer().ReConnect();
                System.Threading.Thread.Sleep(10);
            }
        }

        public void ActivateStart()
        {
            for (int i = 0; i < ActivateThread.Length; i++)
            {
                if (ActivateThread[i] != null && ActivateThread[i].Name == null) ActivateThread[i].Name = "del";
                ActivateThread[i] = new Thread(ActivateThreadHome);
                ActivateThread[i].CurrentCulture = new System.Globalization.CultureInfo("ru-RU", false);
                ActivateThread[i].IsBackground = true;
                ActivateThread[i].Start();
            }
        }

        public void ActivateStop()
        {
            for (int i = 0; i < ActivateThread.Length; i++)
            {
                if (ActivateThread[i] != null && ActivateThread[i].Name == null) ActivateThread[i].Name = "del";
            }
        }

        /// <summary>
        /// Every thread walks all bots on each pass, so ten threads activate the same connectors
        /// concurrently.
        /// </summary>
        private void ActivateThreadHome()
        {
            while (System.Threading.Thread.CurrentThread.Name != "del")
            {
                for (int i = 0; i < Keeper.MyBot.Length; i++)
                {
                    // Only bots whose Market._whereGetData equals 2 are activated; the others are
                    // passed over on every pass.
                    if (Keeper.MyBot[i].Market._whereGetData == 2)
                    {
                        Keeper.MyBot[i].Market.ITConnector.Activate();
                    }
                }
                System.Threading.Thread.Sleep(10);
            }
        }



        private BotKeeper Keeper;

        /// <summary>
        /// Each action has ten slots, and each start fills all ten with new threads.
        /// </summary>
        private Thread[] ReconnectThread = new Thread[10];
        private Thread[] ActivateThread = new Thread[10];
    }

}
