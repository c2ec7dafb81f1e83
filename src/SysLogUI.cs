/*
 * Window of the system log. On load it shows the lines SysLog holds, read under the log's lock,
 * and refreshes whenever SysLog raises NewMessageEvent (from any thread, so the refresh goes
 * through the form's thread). The check box switches logging on and off, the erase button hands
 * over to SysLog.Erase, which asks for confirmation itself, and the last button opens the log's
 * message settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Bot
{
    public class SysLogUI : Form
    {
        private TextBox textBoxLog;
        private CheckBox checkBoxIsWork;
        private Button buttonErase;
        private Button buttonMessanger;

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
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.checkBoxIsWork = new System.Windows.Forms.CheckBox();
            this.buttonErase = new System.Windows.Forms.Button();
            this.buttonMessanger = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxLog
            // 
            this.textBoxLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLog.Location = new System.Drawing.Point(12, 12);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLog.Size = new System.Drawing.Size(660, 380);
            this.textBoxLog.TabIndex = 0;
            this.textBoxLog.WordWrap = false;
            // 
            // checkBoxIsWork
            // 
            this.checkBoxIsWork.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxIsWork.AutoSize = true;
            this.checkBoxIsWork.Location = new System.Drawing.Point(12, 405);
            this.checkBoxIsWork.Name = "checkBoxIsWork";
            this.checkBoxIsWork.Size = new System.Drawing.Size(80, 17);
            this.checkBoxIsWork.TabIndex = 1;
            this.checkBoxIsWork.Text = "Вести лог";
            this.checkBoxIsWork.UseVisualStyleBackColor = true;
            // 
            // buttonErase
            // 
            this.buttonErase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonErase.Location = new System.Drawing.Point(386, 401);
            this.buttonErase.Name = "buttonErase";
            this.buttonErase.Size = new System.Drawing.Size(105, 23);
            this.buttonErase.TabIndex = 2;
            this.buttonErase.Text = "Стереть";
            this.buttonErase.UseVisualStyleBackColor = true;
            this.buttonErase.Click += new System.EventHandler(this.buttonErase_Click);
            // 
            // buttonMessanger
            // 
            this.buttonMessanger.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonMessanger.Location = new System.Drawing.Point(497, 401);
            this.buttonMessanger.Name = "buttonMessanger";
            this.buttonMessanger.Size = new System.Drawing.Size(175, 23);
            this.buttonMessanger.TabIndex = 3;
            this.buttonMessanger.Text = "Настройки сообщений";
            this.buttonMessanger.UseVisualStyleBackColor = true;
            this.buttonMessanger.Click += new System.EventHandler(this.buttonMessanger_Click);
            // 
            // SysLogUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 436);
            this.Controls.Add(this.buttonMessanger);
            this.Controls.Add(this.buttonErase);
            this.Controls.Add(this.checkBoxIsWork);
            this.Controls.Add(this.textBoxLog);
            this.Name = "SysLogUI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Системный лог";
            this.Load += new System.EventHandler(this.SysLogUI_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SysLogUI_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Subscriptions are made in Load, not here, so a window that is built but never shown does
        /// not listen to the log.
        /// </summary>
        public SysLogUI()
        {
            InitializeComponent();
        }

        private void SysLogUI_Load(object sender, EventArgs e)
        {
            checkBoxIsWork.Checked = SysLog.IsWorked();
            // The handler is attached after the box is set, so loading does not write the flag back.
            checkBoxIsWork.CheckedChanged += new System.EventHandler(this.checkBoxIsWork_CheckedChanged);
            // Subscribing before the first Reload means a line written in between still triggers a
            // refresh instead of being missed.
            SysLog.NewMessageEvent += SysLog_NewMessageEvent;
            Reload();
        }

        /// <summary>
        /// Detaches from the log, so a closed window is not refreshed.
        /// </summary>
        private void SysLogUI_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The event is static, so without this the log would keep the closed form alive and
            // call BeginInvoke on a form whose handle is gone.
            SysLog.NewMessageEvent -= SysLog_NewMessageEvent;
        }

        /// <summary>
        /// Raised by SysLog.SetMessage on the thread that wrote the line.
        /// </summary>
        private void SysLog_NewMessageEvent()
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the refresh and returns, so the writing thread never waits
                // for the UI; a burst of lines queues one full Reload each.
                BeginInvoke(new Action(Reload));
                return;
            }
            Reload();
        }

        /// <summary>
        /// Shows every line of the log, the newest last, and scrolls to it.
        /// </summary>
        void Reload()
        {
            string[] log;
            // Only fetching the lines is done under the log's lock; joining and drawing happen
            // outside it, so writers are not held up by the UI.
            lock (SysLog.GetLocker())
            {
                log = SysLog.GetLog();
            }

            if (log == null)
            {
                textBoxLog.Text = "";
                return;
            }

            // A multiline TextBox breaks lines only on CRLF; e.g. {"a","b"} becomes "a\r\nb", and
            // SelectionStart 4 then puts the caret at the end.
            textBoxLog.Text = string.Join("\r\n", log);
            textBoxLog.SelectionStart = textBoxLog.Text.Length;
            textBoxLog.ScrollToCaret();
        }

        private void checkBoxIsWork_CheckedChanged(object sender, EventArgs e)
        {
            SysLog.SetIsWorked(checkBoxIsWork.Checked);
        }

        private void buttonErase_Click(object sender, EventArgs e)
        {
            SysLog.Erase();
            // Runs whether or not the user confirmed, so the box matches the log either way.
            Reload();
        }

        private void buttonMessanger_Click(object sender, EventArgs e)
        {
            SysLog.GetMessanger().ShowUISettings();
        }
    }
}
