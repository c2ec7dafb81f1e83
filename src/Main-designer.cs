namespace Bot
{
    partial class Main
    {
		/// <summary>
		/// Создание и настройка элементов управления формы
		/// <![CDATA[Создание]]> и <![CDATA[настройка]]> элементов управления формы
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.buttonCandleSimple = new System.Windows.Forms.Button();
            this.buttonWave = new System.Windows.Forms.Button();
            this.buttonFractal = new System.Windows.Forms.Button();
            this.buttonFractalCandle = new System.Windows.Forms.Button();
            this.buttonTrend = new System.Windows.Forms.Button();
            this.buttonVolume = new System.Windows.Forms.Button();
            this.buttonVolumeCandle = new System.Windows.Forms.Button();
            this.buttonMiner = new System.Windows.Forms.Button();
            this.buttonTDW = new System.Windows.Forms.Button();
            this.buttonRobot = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonCandleSimple
            // 
            this.buttonCandleSimple.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCandleSimple.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCandleSimple.Location = new System.Drawing.Point(43, 25);
            this.buttonCandleSimple.Name = "buttonCandleSimple";
            this.buttonCandleSimple.Size = new System.Drawing.Size(143, 23);
            this.buttonCandleSimple.TabIndex = 3;
            this.buttonCandleSimple.Text = "Candle";
            this.buttonCandleSimple.UseVisualStyleBackColor = false;
            this.buttonCandleSimple.Click += new System.EventHandler(this.buttonGoose_Click);
            // 
            // buttonWave
            // 
            this.buttonWave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonWave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonWave.Location = new System.Drawing.Point(43, 54);
            this.buttonWave.Name = "buttonWave";
            this.buttonWave.Size = new System.Drawing.Size(143, 23);
            this.buttonWave.TabIndex = 4;
            this.buttonWave.Text = "Wave";
            this.buttonWave.UseVisualStyleBackColor = false;
            this.buttonWave.Click += new System.EventHandler(this.buttonWave_Click);
            // 
            // buttonFractal
            // 
            this.buttonFractal.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFractal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFractal.Location = new System.Drawing.Point(43, 112);
            this.buttonFractal.Name = "buttonFractal";
            this.buttonFractal.Size = new System.Drawing.Size(143, 23);
            this.buttonFractal.TabIndex = 5;
            this.buttonFractal.Text = "Fractal";
            this.buttonFractal.UseVisualStyleBackColor = false;
            this.buttonFractal.Click += new System.EventHandler(this.buttonFractal_Click);
            // 
            // buttonFractalCandle
            // 
            this.buttonFractalCandle.BackColor = System.Drawing.SystemColors.Control;
            this.buttonFractalCandle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFractalCandle.Location = new System.Drawing.Point(43, 141);
            this.buttonFractalCandle.Name = "buttonFractalCandle";
            this.buttonFractalCandle.Size = new System.Drawing.Size(143, 23);
            this.buttonFractalCandle.TabIndex = 6;
            this.buttonFractalCandle.Text = "Fractal+Candle";
            this.buttonFractalCandle.UseVisualStyleBackColor = false;
            this.buttonFractalCandle.Click += new System.EventHandler(this.buttonFractalCandle_Click);
            // 
            // buttonTrend
            // 
            this.buttonTrend.BackColor = System.Drawing.SystemColors.Control;
            this.buttonTrend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTrend.Location = new System.Drawing.Point(43, 83);
            this.buttonTrend.Name = "buttonTrend";
            this.buttonTrend.Size = new System.Drawing.Size(143, 23);
            this.buttonTrend.TabIndex = 7;
            this.buttonTrend.Text = "Trend";
            this.buttonTrend.UseVisualStyleBackColor = false;
            this.buttonTrend.Click += new System.EventHandler(this.buttonTrend_Click);
            // 
            // buttonVolume
            // 
            this.buttonVolume.BackColor = System.Drawing.SystemColors.Control;
            this.buttonVolume.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonVolume.Location = new System.Drawing.Point(43, 170);
            this.buttonVolume.Name = "buttonVolume";
            this.buttonVolume.Size = new System.Drawing.Size(143, 23);
            this.buttonVolume.TabIndex = 8;
            this.buttonVolume.Text = "Volume";
            this.buttonVolume.UseVisualStyleBackColor = false;
            this.buttonVolume.Click += new System.EventHandler(this.buttonVolume_Click);
            // 
            // buttonVolumeCandle
            // 
            this.buttonVolumeCandle.BackColor = System.Drawing.SystemColors.Control;
            this.buttonVolumeCandle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonVolumeCandle.Location = new System.Drawing.Point(210, 25);
            this.buttonVolumeCandle.Name = "buttonVolumeCandle";
            this.buttonVolumeCandle.Size = new System.Drawing.Size(143, 23);
            this.buttonVolumeCandle.TabIndex = 9;
            this.buttonVolumeCandle.Text = "Volume+Candle";
            this.buttonVolumeCandle.UseVisualStyleBackColor = false;
            this.buttonVolumeCandle.Click += new System.EventHandler(this.buttonVolumeCandle_Click);
            // 
            // buttonMiner
            // 
            this.buttonMiner.BackColor = System.Drawing.Color.LawnGreen;
            this.buttonMiner.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonMiner.Location = new System.Drawing.Point(128, 212);
            this.buttonMiner.Name = "buttonMiner";
            this.buttonMiner.Size = new System.Drawing.Size(143, 23);
            this.buttonMiner.TabIndex = 10;
            this.buttonMiner.Text = "Viewer";
            this.buttonMiner.UseVisualStyleBackColor = false;
            this.buttonMiner.Click += new System.EventHandler(this.buttonMiner_Click);
            // 
            // buttonTDW
            // 
            this.buttonTDW.BackColor = System.Drawing.SystemColors.Control;
            this.buttonTDW.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTDW.Location = new System.Drawing.Point(210, 54);
            this.buttonTDW.Name = "buttonTDW";
            this.buttonTDW.Size = new System.Drawing.Size(143, 23);
            this.buttonTDW.TabIndex = 11;
            this.buttonTDW.Text = "TDW";
            this.buttonTDW.UseVisualStyleBackColor = false;
            this.buttonTDW.Click += new System.EventHandler(this.buttonTDW_Click);
            // 
            // buttonRobot
            // 
            this.buttonRobot.BackColor = System.Drawing.SystemColors.Control;
            this.buttonRobot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRobot.Location = new System.Drawing.Point(210, 83);
            this.buttonRobot.Name = "buttonRobot";
            this.buttonRobot.Size = new System.Drawing.Size(143, 23);
            this.buttonRobot.TabIndex = 12;
            this.buttonRobot.Text = "Robot";
            this.buttonRobot.UseVisualStyleBackColor = false;
            this.buttonRobot.Click += new System.EventHandler(this.buttonRobotGo_Click);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(402, 258);
            this.Controls.Add(this.buttonRobot);
            this.Controls.Add(this.buttonTDW);
            this.Controls.Add(this.buttonMiner);
            this.Controls.Add(this.buttonVolumeCandle);
            this.Controls.Add(this.buttonVolume);
            this.Controls.Add(this.buttonTrend);
            this.Controls.Add(this.buttonFractalCandle);
            this.Controls.Add(this.buttonFractal);
            this.Controls.Add(this.buttonWave);
            this.Controls.Add(this.buttonCandleSimple);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stock Pattern Viewer";
            this.Load += new System.EventHandler(this.Main_Load);
            this.ResumeLayout(false);

		}
	}
}
