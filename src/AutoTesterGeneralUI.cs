/*
 * A small fixed-size launcher window whose buttons open further tester windows, passing each one
 * the RobotUI received by the constructor. The SmartCom button opens AutoTesterSmartComUI and the
 * trading-algorithm button opens AutoTrederTesterUI, each as a non-modal window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Bot
{
    public class AutoTesterGeneralUI : Form
    {
        private Button buttonSmartCom;
        private Button buttonTrader;
        private Button buttonQuik;
        private RobotUI RobotPanel;
        private IContainer components = null;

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
            this.buttonSmartCom = new Button();
            this.buttonTrader = new Button();
            this.buttonQuik = new Button();
            this.SuspendLayout();
            // 
            // buttonSmartCom
            // 
            this.buttonSmartCom.Location = new Point(12, 12);
            this.buttonSmartCom.Name = "buttonSmartCom";
            this.buttonSmartCom.Size = new Size(137, 23);
            this.buttonSmartCom.TabIndex = 0;
            this.buttonSmartCom.Text = "SmartCom";
            this.buttonSmartCom.UseVisualStyleBackColor = true;
            this.buttonSmartCom.Click += new EventHandler(this.buttonSmartCom_Click);
            // 
            // buttonTrader
            // 
            this.buttonTrader.Location = new Point(12, 70);
            this.buttonTrader.Name = "buttonTrader";
            this.buttonTrader.Size = new Size(137, 23);
            this.buttonTrader.TabIndex = 1;
            this.buttonTrader.Text = "Торговый алгоритм";
            this.buttonTrader.UseVisualStyleBackColor = true;
            this.buttonTrader.Click += new EventHandler(this.buttonTrader_Click);
            // 
            // buttonQuik
            // 
            this.buttonQuik.Location = new Point(12, 41);
            this.buttonQuik.Name = "buttonQuik";
            this.buttonQuik.Size = new Size(137, 23);
            this.buttonQuik.TabIndex = 2;
            this.buttonQuik.Text = "Quik";
            this.buttonQuik.UseVisualStyleBackColor = true;
            // 
            // AutoTesterGeneralUI
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(435, 110);
            this.Controls.Add(this.buttonQuik);
            this.Controls.Add(this.buttonTrader);
            this.Controls.Add(this.buttonSmartCom);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "AutoTesterGeneralUI";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "AutoTesterUI";
            this.Load += new EventHandler(this.AutoTesterUI_Load);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The panel is kept only so it can be handed to the windows the buttons open.
        /// </summary>
        public AutoTesterGeneralUI(RobotUI _RobotPanel)
        {
            RobotPanel = _RobotPanel;
            InitializeComponent();
        }

        private void AutoTesterUI_Load(object sender, EventArgs e)
        {

        }

        private void buttonSmartCom_Click(object sender, EventArgs e)
        {
            // Each click builds a new window, so repeated clicks leave several open at once.
            var v = new AutoTesterSmartComUI(RobotPanel);
            v.Show();
        }

        private void buttonTrader_Click(object sender, EventArgs e)
        {
            var v = new AutoTrederTesterUI(RobotPanel);
            v.Show();

        }
    }
}
