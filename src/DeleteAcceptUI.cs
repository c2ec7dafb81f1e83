/*
 * Confirmation dialog for clearing a journal: Yes calls DeleteAll and then Reload on the journal
 * passed to the constructor, then closes, while No closes without touching it.
 */
using System;
using System.Windows.Forms;

namespace Bot
{
    public partial class DeleteAcceptUI : Form
    {
        private Jornal Journal;

        public DeleteAcceptUI(Jornal _Strateg)
        {
            Journal = _Strateg;
            InitializeComponent();
        }

        private void buttonAccept_Click(object sender, EventArgs e)
        {
            Journal.DeleteAll();
            Journal.Reload();
            this.Close();
        }

        private void buttonAbort_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void DeleteAcceptUI_Load(object sender, EventArgs e)
        {

        }
    }
}
