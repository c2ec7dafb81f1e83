/*
 * Lets the user edit four chart colours on swatch panels and hands them to the static ColorKeeper
 * only when saving. Load copies ColorKeeper's current colours into the panels, which then hold the
 * working copy. Each setup button opens a colour picker for its own panel, and the reset button
 * rewrites all four panels. Save copies the panels back and calls ColorKeeper.Save before closing,
 * while Cancel closes without touching ColorKeeper, so any edits are dropped.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Bot
{
	public class ColorKeeperUI : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonUpCandleColor;
		private System.Windows.Forms.Panel panelUpCandleColor;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panelDownCandleColor;
		private System.Windows.Forms.Button buttonDownCandleColor;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panelPatternCandleColor;
		private System.Windows.Forms.Button buttonPatternCandleColor;
		private System.Windows.Forms.Button buttonCansel;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panelBackColor;
		private System.Windows.Forms.Button buttonBackColor;
		private System.Windows.Forms.Button buttonStandart;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ColorKeeperUI()
		{
			// Creates the panels that ColorKeeperUI_Load later fills, so it must run first.
			InitializeComponent();
		}

		private void ColorKeeperUI_Load(object sender, System.EventArgs e)
		{
			this.panelUpCandleColor.BackColor = ColorKeeper.UpCandleColor;
			this.panelDownCandleColor.BackColor = ColorKeeper.DownCandleColor;
			this.panelPatternCandleColor.BackColor = ColorKeeper.PatternCandleColor;
			this.panelBackColor.BackColor = ColorKeeper.BackColor;
			Refresh();
		}

		/// <summary>
		/// The dialog starts on the panel's current colour and its result is not checked; on
		/// Cancel, ColorDialog keeps that preset colour, so the panel ends unchanged.
		/// </summary>
		private void SetThisPanelColor(Panel panel)
		{
			ColorDialog MyDialog = new ColorDialog();
			MyDialog.FullOpen = true;
			MyDialog.AnyColor = true;
			MyDialog.Color = panel.BackColor;
			MyDialog.ShowDialog();
			panel.BackColor = MyDialog.Color;
		}

		private void buttonCansel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void buttonUpCandleColor_Click(object sender, System.EventArgs e)
		{
			SetThisPanelColor(this.panelUpCandleColor);
		}

		private void buttonDownCandleColor_Click(object sender, System.EventArgs e)
		{
			SetThisPanelColor(this.panelDownCandleColor);
		}

		private void buttonPatternCandleColor_Click(object sender, System.EventArgs e)
		{
			SetThisPanelColor(this.panelPatternCandleColor);
		}

		private void buttonBackColor_Click(object sender, System.EventArgs e)
		{
			SetThisPanelColor(this.panelBackColor);
		
		}

		private void buttonStandart_Click(object sender, System.EventArgs e)
		{
			// Only the panels change here; ColorKeeper keeps its old colours until Save, and
			// Cancel still discards this reset.
			this.panelUpCandleColor.BackColor = Color.Green;
			this.panelDownCandleColor.BackColor = Color.Red;
			this.panelPatternCandleColor.BackColor = Color.Black;
			this.panelBackColor.BackColor = Color.WhiteSmoke;
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// All four values are assigned before ColorKeeper.Save runs, so the saved set is the
			// one shown in the panels.
			ColorKeeper.UpCandleColor = panelUpCandleColor.BackColor;
			ColorKeeper.DownCandleColor = panelDownCandleColor.BackColor;
			ColorKeeper.PatternCandleColor = panelPatternCandleColor.BackColor;
			ColorKeeper.BackColor = panelBackColor.BackColor;
			ColorKeeper.Save();
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds and places the controls and wires each button's Click and the form's Load to the
		/// handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorKeeperUI));
			this.buttonUpCandleColor = new System.Windows.Forms.Button();
			this.panelUpCandleColor = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panelDownCandleColor = new System.Windows.Forms.Panel();
			this.buttonDownCandleColor = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.panelPatternCandleColor = new System.Windows.Forms.Panel();
			this.buttonPatternCandleColor = new System.Windows.Forms.Button();
			this.buttonCansel = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.panelBackColor = new System.Windows.Forms.Panel();
			this.buttonBackColor = new System.Windows.Forms.Button();
			this.buttonStandart = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonUpCandleColor
			// 
			this.buttonUpCandleColor.Location = new System.Drawing.Point(231, 26);
			this.buttonUpCandleColor.Name = "buttonUpCandleColor";
			this.buttonUpCandleColor.Size = new System.Drawing.Size(133, 23);
			this.buttonUpCandleColor.TabIndex = 0;
			this.buttonUpCandleColor.Text = "Настроить";
			this.buttonUpCandleColor.UseVisualStyleBackColor = true;
			this.buttonUpCandleColor.Click += new System.EventHandler(this.buttonUpCandleColor_Click);
			// 
			// panelUpCandleColor
			// 
			this.panelUpCandleColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelUpCandleColor.Location = new System.Drawing.Point(134, 28);
			this.panelUpCandleColor.Name = "panelUpCandleColor";
			this.panelUpCandleColor.Size = new System.Drawing.Size(91, 21);
			this.panelUpCandleColor.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 31);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(116, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Цвет растущей свечи";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 58);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Цвет падающей свечи";
			// 
			// panelDownCandleColor
			// 
			this.panelDownCandleColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelDownCandleColor.Location = new System.Drawing.Point(134, 55);
			this.panelDownCandleColor.Name = "panelDownCandleColor";
			this.panelDownCandleColor.Size = new System.Drawing.Size(91, 21);
			this.panelDownCandleColor.TabIndex = 4;
			// 
			// buttonDownCandleColor
			// 
			this.buttonDownCandleColor.Location = new System.Drawing.Point(231, 53);
			this.buttonDownCandleColor.Name = "buttonDownCandleColor";
			this.buttonDownCandleColor.Size = new System.Drawing.Size(133, 23);
			this.buttonDownCandleColor.TabIndex = 3;
			this.buttonDownCandleColor.Text = "Настроить";
			this.buttonDownCandleColor.UseVisualStyleBackColor = true;
			this.buttonDownCandleColor.Click += new System.EventHandler(this.buttonDownCandleColor_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 85);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(143, 13);
			this.label3.TabIndex = 8;
			this.label3.Text = "Цвет найденного паттерна";
			// 
			// panelPatternCandleColor
			// 
			this.panelPatternCandleColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelPatternCandleColor.Location = new System.Drawing.Point(161, 82);
			this.panelPatternCandleColor.Name = "panelPatternCandleColor";
			this.panelPatternCandleColor.Size = new System.Drawing.Size(64, 21);
			this.panelPatternCandleColor.TabIndex = 7;
			// 
			// buttonPatternCandleColor
			// 
			this.buttonPatternCandleColor.Location = new System.Drawing.Point(231, 80);
			this.buttonPatternCandleColor.Name = "buttonPatternCandleColor";
			this.buttonPatternCandleColor.Size = new System.Drawing.Size(133, 23);
			this.buttonPatternCandleColor.TabIndex = 6;
			this.buttonPatternCandleColor.Text = "Настроить";
			this.buttonPatternCandleColor.UseVisualStyleBackColor = true;
			this.buttonPatternCandleColor.Click += new System.EventHandler(this.buttonPatternCandleColor_Click);
			// 
			// buttonCansel
			// 
			this.buttonCansel.Location = new System.Drawing.Point(191, 211);
			this.buttonCansel.Name = "buttonCansel";
			this.buttonCansel.Size = new System.Drawing.Size(133, 23);
			this.buttonCansel.TabIndex = 12;
			this.buttonCansel.Text = "Отмена";
			this.buttonCansel.UseVisualStyleBackColor = true;
			this.buttonCansel.Click += new System.EventHandler(this.buttonCansel_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(52, 211);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(133, 23);
			this.buttonSave.TabIndex = 13;
			this.buttonSave.Text = "Сохранить";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(12, 112);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(61, 13);
			this.label8.TabIndex = 16;
			this.label8.Text = "Цвет фона";
			// 
			// panelBackColor
			// 
			this.panelBackColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelBackColor.Location = new System.Drawing.Point(134, 109);
			this.panelBackColor.Name = "panelBackColor";
			this.panelBackColor.Size = new System.Drawing.Size(91, 21);
			this.panelBackColor.TabIndex = 15;
			// 
			// buttonBackColor
			// 
			this.buttonBackColor.Location = new System.Drawing.Point(231, 107);
			this.buttonBackColor.Name = "buttonBackColor";
			this.buttonBackColor.Size = new System.Drawing.Size(133, 23);
			this.buttonBackColor.TabIndex = 14;
			this.buttonBackColor.Text = "Настроить";
			this.buttonBackColor.UseVisualStyleBackColor = true;
			this.buttonBackColor.Click += new System.EventHandler(this.buttonBackColor_Click);
			// 
			// buttonStandart
			// 
			this.buttonStandart.Location = new System.Drawing.Point(52, 182);
			this.buttonStandart.Name = "buttonStandart";
			this.buttonStandart.Size = new System.Drawing.Size(272, 23);
			this.buttonStandart.TabIndex = 17;
			this.buttonStandart.Text = "Сбросить на стандартные";
			this.buttonStandart.UseVisualStyleBackColor = true;
			this.buttonStandart.Click += new System.EventHandler(this.buttonStandart_Click);
			// 
			// ColorKeeperUI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(376, 258);
			this.Controls.Add(this.buttonStandart);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.panelBackColor);
			this.Controls.Add(this.buttonBackColor);
			this.Controls.Add(this.buttonCansel);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.panelPatternCandleColor);
			this.Controls.Add(this.buttonPatternCandleColor);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.panelDownCandleColor);
			this.Controls.Add(this.buttonDownCandleColor);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panelUpCandleColor);
			this.Controls.Add(this.buttonUpCandleColor);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ColorKeeperUI";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Цветовые настройки";
			this.Load += new System.EventHandler(this.ColorKeeperUI_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
