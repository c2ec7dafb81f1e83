/*
 * Dialog that passes five pairs of start and end time pickers to a FilterKliring object by slot
 * index 0 to 4. On opening each pair is filled from its slot, and Save writes every pair back to
 * the same slot, then calls Save on that object and closes.
 */
using System;
using System.Windows.Forms;

namespace Bot
{
    public partial class FilterKliringUI : Form
    {
        private FilterKliring Master;

        public FilterKliringUI(FilterKliring _Master)
        {
            InitializeComponent();
            Master = _Master;
            // Runs after InitializeComponent, because the pickers it fills are created there.
            LoadOnForm();
        }

        private void LoadOnForm()
        {
            Master.SetThisBoxFromModel(dateTimePickerStart1, dateTimePickerEnd1, 0);
            Master.SetThisBoxFromModel(dateTimePickerStart2, dateTimePickerEnd2, 1);
            Master.SetThisBoxFromModel(dateTimePickerStart3, dateTimePickerEnd3, 2);
            Master.SetThisBoxFromModel(dateTimePickerStart4, dateTimePickerEnd4, 3);
            Master.SetThisBoxFromModel(dateTimePickerStart5, dateTimePickerEnd5, 4);
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Closes without handing picker values to Master, so edits made in the dialog are
            // dropped.
            this.Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // All five slots are written before Master.Save, so the saved state always holds the
            // whole set.
            Master.SetModelFromThisPiker(dateTimePickerStart1,dateTimePickerEnd1, 0);
            Master.SetModelFromThisPiker(dateTimePickerStart2, dateTimePickerEnd2, 1);
            Master.SetModelFromThisPiker(dateTimePickerStart3, dateTimePickerEnd3, 2);
            Master.SetModelFromThisPiker(dateTimePickerStart4, dateTimePickerEnd4, 3);
            Master.SetModelFromThisPiker(dateTimePickerStart5, dateTimePickerEnd5, 4);
            Master.Save();
            this.Close();
        }
    }
}
