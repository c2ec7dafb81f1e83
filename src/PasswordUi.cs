/*
 * A fixed-size dialog checks an entered password against one stored in a file in the Engine folder
 * and lets the user replace it. On Load the file's first line is read and each character shifted
 * back, replacing the in-memory default. Accept compares the text box with that value and records
 * success in PasswordGood before closing. Change demands the current password and a non-empty new
 * one, then writes the shifted form back to the same file.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Bot
{
    public class PasswordUi : Form
    {
        private Button buttonAccept;
        private TextBox textBoxPassword;
        private Button buttonCancel;
        private Button buttonChange;
        private Label label1;
        private Label label2;
        private TextBox textBoxOldPass;
        private Label label3;
        private TextBox textBoxNewPass;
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
            this.buttonAccept = new Button();
            this.textBoxPassword = new TextBox();
            this.buttonCancel = new Button();
            this.buttonChange = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.textBoxOldPass = new TextBox();
            this.label3 = new Label();
            this.textBoxNewPass = new TextBox();
            this.SuspendLayout();
            // 
            // buttonAccept
            // 
            this.buttonAccept.Location = new Point(12, 65);
            this.buttonAccept.Name = "buttonAccept";
            this.buttonAccept.Size = new Size(194, 23);
            this.buttonAccept.TabIndex = 0;
            this.buttonAccept.Text = "Принять";
            this.buttonAccept.UseVisualStyleBackColor = true;
            this.buttonAccept.Click += new EventHandler(this.buttonAccept_Click);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new Point(12, 12);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new Size(194, 20);
            this.textBoxPassword.TabIndex = 1;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new Point(12, 94);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(194, 23);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            // 
            // buttonChange
            // 
            this.buttonChange.Location = new Point(240, 90);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new Size(194, 23);
            this.buttonChange.TabIndex = 3;
            this.buttonChange.Text = "Изменить";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new EventHandler(this.buttonChange_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 35);
            this.label1.Name = "label1";
            this.label1.Size = new Size(45, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Пароль";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(240, 35);
            this.label2.Name = "label2";
            this.label2.Size = new Size(45, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Старый";
            // 
            // textBoxOldPass
            // 
            this.textBoxOldPass.Location = new Point(240, 12);
            this.textBoxOldPass.Name = "textBoxOldPass";
            this.textBoxOldPass.Size = new Size(194, 20);
            this.textBoxOldPass.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(240, 74);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Новый";
            // 
            // textBoxNewPass
            // 
            this.textBoxNewPass.Location = new Point(240, 51);
            this.textBoxNewPass.Name = "textBoxNewPass";
            this.textBoxNewPass.Size = new Size(194, 20);
            this.textBoxNewPass.TabIndex = 7;
            // 
            // PasswordUi
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(469, 125);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxNewPass);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxOldPass);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonChange);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonAccept);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "PasswordUi";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "PasswordUi";
            this.Load += new EventHandler(this.PasswordUi_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Holds the value Accept compares against, and stays at the initializer when the file does
        /// not exist.
        /// </summary>
        private String PassWord = "<password>";
        /// <summary>
        /// Set only by a matching Accept, so a caller can read it after the dialog closes to see
        /// whether entry succeeded; Cancel leaves it false.
        /// </summary>
        public Boolean PasswordGood = false;

        public PasswordUi()
        {
            InitializeComponent();
        }

        private void LoadPass()
        {
            if (!File.Exists("Engine\\Obj.gltxt")) return;
            try
            {
                using (StreamReader reader = new StreamReader("Engine\\Obj.gltxt"))
                {
                    PassWord = reader.ReadLine();
                    String decoded = "";
                    for (int i = 0; i < PassWord.Length; i++)
                    {
                        // Adds position plus 10 to each character code, undoing SavePass: a stored
                        // code 55 at position 0 becomes 65.
                        decoded += Convert.ToChar(Convert.ToInt32(PassWord[i]) + i + 10);
                    }
                    PassWord = decoded;
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                SysLog.SetMessage(ex.ToString());
            }
        }

        private void SavePass()
        {
            // Opens with append false, so the file is overwritten and holds just the one encoded
            // line.
            using (StreamWriter writer = new StreamWriter("Engine\\Obj.gltxt", false))
            {
                try
                {
                    String encoded = "";
                    for (int i = 0; i < PassWord.Length; i++)
                    {
                        // Subtracts position plus 10: code 65 at position 2 is written as 53,
                        // which LoadPass turns back into 53+2+10 = 65.
                        encoded += Convert.ToChar(Convert.ToInt32(PassWord[i]) - i - 10);
                    }
                    writer.WriteLine(encoded);
                    writer.Close();
                }
                catch (Exception ex)
                {
                    SysLog.SetMessage("Ошибка во время сохранения номера транзакции в файл " + ex.Message);
                }
            }
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            // Exact, case-sensitive string comparison; on a mismatch the dialog stays open for
            // another try.
            if (PassWord == textBoxPassword.Text)
            {
                PasswordGood = true;
                Close();
            }
            else
            {
                MessageBox.Show("Введён не правильный пароль");
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonChange_Click(object sender, EventArgs e)
        {
            // The in-memory value and the file change only when the old password matches and the
            // new one is non-empty; either failure just shows a message.
            if (!(PassWord == textBoxOldPass.Text)) MessageBox.Show("Текущий пароль введён не правильно");
            else
            {
                if (textBoxNewPass.Text == "") MessageBox.Show("Новый пароль не может быть пустым");
                else
                {
                    PassWord = textBoxNewPass.Text;
                    SavePass();
                    MessageBox.Show("Новый пароль успешно сохранён");
                }
            }
        }

        private void PasswordUi_Load(object sender, EventArgs e)
        {
            LoadPass();
        }
    }
}
