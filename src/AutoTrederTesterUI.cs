/*
 * Manual test window for the trading robots. Each button forwards to one AutoTesterTrader command:
 * buying or selling ten positions for every bot, closing all positions, moving stops everywhere,
 * or switching the tilt mode and the endless ID request on and off. The tester is built from the
 * robot panel's Keeper, so every command acts on what that keeper holds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Bot
{
    public class AutoTrederTesterUI : Form
    {
        /// <summary>
        /// Created once in the constructor and shared by every click handler.
        /// </summary>
        AutoTesterTrader Tester;
        private Button buttonBuy;
        private Button buttonSell;
        private Button buttonCloseAll;
        private Button buttonAllStopMove;
        private Button buttonTiltOn;
        private Button buttonTiltOff;
        private Button buttonIDON;
        private Button buttonIDOff;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The tester takes the panel's Keeper at construction, so this window stays tied to that
        /// one panel.
        /// </summary>
        public AutoTrederTesterUI(RobotUI _RobotPanel)
        {
            Tester = new AutoTesterTrader(_RobotPanel.Keeper);
            InitializeComponent();
        }

        private void buttonBuy_Click(object sender, EventArgs e)
        {
            Tester.Buy10();
        }

        private void buttonSell_Click(object sender, EventArgs e)
        {
            Tester.Sell10();
        }

        private void buttonCloseAll_Click(object sender, EventArgs e)
        {
            Tester.CloseAllPozition();
        }

        private void buttonAllStopMove_Click(object sender, EventArgs e)
        {
            Tester.StopMove();
        }

        /// <summary>
        /// Tilt is switched by a pair of buttons, one starting the aggressive trading mode and one
        /// stopping it.
        /// </summary>
        private void buttonTiltOn_Click(object sender, EventArgs e)
        {
            Tester.AgressiveTradeStart();
        }
        
        private void buttonTiltOff_Click(object sender, EventArgs e)
        {
            Tester.AgressiveTradeStop();
        }

        /// <summary>
        /// This button starts the repeated ID request and the next handler stops it; repeated
        /// clicks on start are passed straight to the tester.
        /// </summary>
        private void buttonIDON_Click(object sender, EventArgs e)
        {
            Tester.GetIDInWhile();
        }

        private void buttonIDOff_Click(object sender, EventArgs e)
        {
            Tester.GeterIDStop();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && Tester != null)
            {
                Tester.AgressiveTradeStop();
                Tester.GeterIDStop();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonBuy = new System.Windows.Forms.Button();
            this.buttonSell = new System.Windows.Forms.Button();
            this.buttonCloseAll = new System.Windows.Forms.Button();
            this.buttonAllStopMove = new System.Windows.Forms.Button();
            this.buttonTiltOn = new System.Windows.Forms.Button();
            this.buttonTiltOff = new System.Windows.Forms.Button();
            this.buttonIDON = new System.Windows.Forms.Button();
            this.buttonIDOff = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonBuy
            // 
            this.buttonBuy.Location = new System.Drawing.Point(12, 12);
            this.buttonBuy.Name = "buttonBuy";
            this.buttonBuy.Size = new System.Drawing.Size(332, 23);
            this.buttonBuy.TabIndex = 0;
            this.buttonBuy.Text = "Купить всем ботам по 10 позиций";
            this.buttonBuy.UseVisualStyleBackColor = true;
            this.buttonBuy.Click += new System.EventHandler(this.buttonBuy_Click);
            // 
            // buttonSell
            // 
            this.buttonSell.Location = new System.Drawing.Point(12, 41);
            this.buttonSell.Name = "buttonSell";
            this.buttonSell.Size = new System.Drawing.Size(332, 23);
            this.buttonSell.TabIndex = 1;
            this.buttonSell.Text = "Продать всем ботам по 10 позиций";
            this.buttonSell.UseVisualStyleBackColor = true;
            this.buttonSell.Click += new System.EventHandler(this.buttonSell_Click);
            // 
            // buttonCloseAll
            // 
            this.buttonCloseAll.Location = new System.Drawing.Point(12, 70);
            this.buttonCloseAll.Name = "buttonCloseAll";
            this.buttonCloseAll.Size = new System.Drawing.Size(332, 23);
            this.buttonCloseAll.TabIndex = 2;
            this.buttonCloseAll.Text = "Закрыть все позиции";
            this.buttonCloseAll.UseVisualStyleBackColor = true;
            this.buttonCloseAll.Click += new System.EventHandler(this.buttonCloseAll_Click);
            // 
            // buttonAllStopMove
            // 
            this.buttonAllStopMove.Location = new System.Drawing.Point(12, 99);
            this.buttonAllStopMove.Name = "buttonAllStopMove";
            this.buttonAllStopMove.Size = new System.Drawing.Size(332, 23);
            this.buttonAllStopMove.TabIndex = 3;
            this.buttonAllStopMove.Text = "Переставить везде стопы";
            this.buttonAllStopMove.UseVisualStyleBackColor = true;
            this.buttonAllStopMove.Click += new System.EventHandler(this.buttonAllStopMove_Click);
            // 
            // buttonTiltOn
            // 
            this.buttonTiltOn.Location = new System.Drawing.Point(12, 128);
            this.buttonTiltOn.Name = "buttonTiltOn";
            this.buttonTiltOn.Size = new System.Drawing.Size(161, 23);
            this.buttonTiltOn.TabIndex = 4;
            this.buttonTiltOn.Text = "Включить Тильт";
            this.buttonTiltOn.UseVisualStyleBackColor = true;
            this.buttonTiltOn.Click += new System.EventHandler(this.buttonTiltOn_Click);
            // 
            // buttonTiltOff
            // 
            this.buttonTiltOff.Location = new System.Drawing.Point(183, 128);
            this.buttonTiltOff.Name = "buttonTiltOff";
            this.buttonTiltOff.Size = new System.Drawing.Size(161, 23);
            this.buttonTiltOff.TabIndex = 5;
            this.buttonTiltOff.Text = "Выключить Тильт";
            this.buttonTiltOff.UseVisualStyleBackColor = true;
            this.buttonTiltOff.Click += new System.EventHandler(this.buttonTiltOff_Click);
            // 
            // buttonIDON
            // 
            this.buttonIDON.Location = new System.Drawing.Point(12, 157);
            this.buttonIDON.Name = "buttonIDON";
            this.buttonIDON.Size = new System.Drawing.Size(161, 35);
            this.buttonIDON.TabIndex = 6;
            this.buttonIDON.Text = "Безконечный запрос ID ВКЛ";
            this.buttonIDON.UseVisualStyleBackColor = true;
            this.buttonIDON.Click += new System.EventHandler(this.buttonIDON_Click);
            // 
            // buttonIDOff
            // 
            this.buttonIDOff.Location = new System.Drawing.Point(183, 157);
            this.buttonIDOff.Name = "buttonIDOff";
            this.buttonIDOff.Size = new System.Drawing.Size(161, 35);
            this.buttonIDOff.TabIndex = 7;
            this.buttonIDOff.Text = "Безконечный запрос ID ВЫКЛ";
            this.buttonIDOff.UseVisualStyleBackColor = true;
            this.buttonIDOff.Click += new System.EventHandler(this.buttonIDOff_Click);
            // 
            // AutoTrederTesterUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(356, 259);
            this.Controls.Add(this.buttonIDOff);
            this.Controls.Add(this.buttonIDON);
            this.Controls.Add(this.buttonTiltOff);
            this.Controls.Add(this.buttonTiltOn);
            this.Controls.Add(this.buttonAllStopMove);
            this.Controls.Add(this.buttonCloseAll);
            this.Controls.Add(this.buttonSell);
            this.Controls.Add(this.buttonBuy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "AutoTrederTesterUI";
            this.Text = "AutoTrederTesterUI";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
