using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Selection
{
    /// <summary>
    /// Asks which pictures of each item to copy or share: option "1" is the item's own picture
    /// (ItemId.jpeg), option n the picture ItemId_n.jpeg. After the dialog closes, lststr holds the
    /// ticked options and SelectedStatusFlag is "OK", or "Cancel" when the user backed out.
    /// </summary>
    public partial class frmSelectionOption : Form
    {
        public List<string> lststr = new List<string>();
        public string SelectedStatusFlag = "Cancel";

        public frmSelectionOption()
        {
            InitializeComponent();
        }

        private void frmSelectionOption_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            AmiTheme2016.ApplyTheme(this);
            chkOptions.SetItemChecked(0, true);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            lststr.Clear();
            foreach (object option in chkOptions.CheckedItems)
            {
                lststr.Add(option.ToString());
            }
            SelectedStatusFlag = "OK";
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The caller can tell a cancel apart from a choice by this value.
            SelectedStatusFlag = "Cancel";
            this.Close();
        }
    }
}
