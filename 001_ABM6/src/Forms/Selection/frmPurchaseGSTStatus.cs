/*
 * A small modal dialog that picks one of six GST status values with radio buttons. The caller can
 * set SelectedStatusFlag before showing it so that Load checks the matching button, and reads the
 * same field after the dialog closes. The field then holds the chosen status text, or "Cancel"
 * when the dialog is cancelled. Save with no button checked shows a message and keeps the dialog
 * open.
 */
using System;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Selection
{
    public partial class frmPurchaseGSTStatus : Form
    {
        /// <summary>
        /// Serves as both input and output. The text must match one of the six values exactly,
        /// including the capital B in "Rejected By GST". An empty or unmatched value leaves every
        /// button unchecked on load.
        /// </summary>
        public string SelectedStatusFlag = "";


        public frmPurchaseGSTStatus()
        {
            InitializeComponent();
        }

        private void frmPurchaseGSTStatus_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            AmiTheme2016.ApplyTheme(this);
            if (SelectedStatusFlag == "Accepted")
            {
                rdAccepted.Checked = true;
            }
            else if (SelectedStatusFlag == "Modified")
            {
                rdModified.Checked = true;
            }
            else if (SelectedStatusFlag == "New")
            {
                rdNew.Checked = true;
            }
            else if (SelectedStatusFlag == "Pending")
            {
                rdPending.Checked = true;
            }
            else if (SelectedStatusFlag == "Rejected")
            {
                rdRejected.Checked = true;
            }
            else if (SelectedStatusFlag == "Rejected By GST")
            {
                rdRejectedbyGst.Checked = true;
            }
        }

        /// <summary>
        /// Escape also ends up here, because Load makes btnCancel the form's CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.SelectedStatusFlag = "Cancel";
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (rdAccepted.Checked)
            {
                this.SelectedStatusFlag = "Accepted";
            }
            else if (rdModified.Checked)
            {
                this.SelectedStatusFlag = "Modified";
            }
            else if (rdNew.Checked)
            {
                this.SelectedStatusFlag = "New";
            }
            else if (rdPending.Checked)
            {
                this.SelectedStatusFlag = "Pending";
            }
            else if (rdRejected.Checked)
            {
                this.SelectedStatusFlag = "Rejected";
            }
            else if (rdRejectedbyGst.Checked)
            {
                this.SelectedStatusFlag = "Rejected By GST";
            }
            else
            {
                // Returning here skips Close, so the flag keeps the value it had when the dialog
                // loaded.
                MessageBox.Show("Select any one");
                return;
            }
            this.Close();
        }

        private void frmPurchaseGSTStatus_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (character 13) is turned into a Tab so it moves focus to the next control.
            // KeyPreview lets the form see the key before the focused control does.
            if (e.KeyChar == 13)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }
    }
}
