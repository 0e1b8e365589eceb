/*
 * Loads the current grid row back into the entry controls when its column 10 holds "I". Group,
 * item, unit and rate are filled first, then the edit flag is set and the bale list is rebuilt so
 * the row's bale can be checked. Transaction data is then loaded, and pieces and meters are copied
 * last. Any failure is shown and logged, and the rest of the form is left as it was.
 */
using System;
using System.Windows.Forms;
using Weldano;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnVNTNew : Form
    {
        public void Fill_Controls_From_GridView()
        {
            try
            {
                string strchkBaleNo;
                strchkBaleNo = "";
                DataGridViewRow dgvRow = new DataGridViewRow();
                dgvRow = dataGridView1.CurrentRow;
                // A null or empty column 10 skips the row silently, and so does any value other
                // than "I".
                if (dataGridView1[10, dgvRow.Index].Value != null && dataGridView1[10, dgvRow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, dgvRow.Index].Value.ToString() == "I")
                    {
                        // The row index is kept in IntRow for code that runs after this method.
                        IntRow = dgvRow.Index;
                        GrpId = int.Parse(dataGridView1[2, dgvRow.Index].Value.ToString());
                       
                        string strSelGprName = dataGridView1[3, dgvRow.Index].Value.ToString();
                        this.cmbGroup.Text = strSelGprName.ToString();
                        this.alstItem.SelGroup = strSelGprName.ToString();
                        this.alstItem.SelGroupId = GrpId;
                        int intSelTextid = int.Parse(dataGridView1[4, dgvRow.Index].Value.ToString());
                        string strSelText = dataGridView1[5, dgvRow.Index].Value.ToString();
                        this.alstItem.SelText = strSelText.ToString();
                        this.alstItem.SelId = intSelTextid;
                        string strPcsMtr = dataGridView1[31, dgvRow.Index].Value.ToString();
                        // Any value other than "P", even an empty one, selects "Mtrs".
                        if (strPcsMtr == "P")
                        {
                            this.cmbPCSMtrs.Text = "Pcs";
                        }
                        else
                        {
                            this.cmbPCSMtrs.Text = "Mtrs";
                        }
                        this.txtRate.Text = (dataGridView1[34, dgvRow.Index].Value).ToString();
                        // Bale columns 24 and 23 are optional; when empty, the text boxes keep
                        // their earlier text and strchkBaleNo stays "".
                        if (dataGridView1[24, dgvRow.Index].Value != null && dataGridView1[24, dgvRow.Index].Value.ToString() != "")
                        {
                            this.txtNoOfBale.Text = dataGridView1[24, dgvRow.Index].Value.ToString();
                        }
                        if (dataGridView1[23, dgvRow.Index].Value != null && dataGridView1[23, dgvRow.Index].Value.ToString() != "")
                        {
                            this.txtBales.Text = dataGridView1[23, dgvRow.Index].Value.ToString();
                            strchkBaleNo = txtBales.Text;
                        }

                        LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();
                        // Flag is set before Fill_ListBox runs, so that call already sees "E".
                        Flag = "E";
                        this.Fill_ListBox();
                        // Every list item equal to the bale text is checked, so duplicates are all
                        // checked.
                        for (int intBataleCnt = 0; intBataleCnt < lstBaleNo.Items.Count; intBataleCnt++)
                        {
                            if (strchkBaleNo == lstBaleNo.Items[intBataleCnt].ToString())
                            {
                                lstBaleNo.SetItemCheckState(intBataleCnt, CheckState.Checked);
                            }
                        }

                        fill_TransactionData();
                        // These are assigned after fill_TransactionData, so the grid values are
                        // what stay in the boxes.
                        txtPcs.Text = (dataGridView1[28, dgvRow.Index].Value).ToString();
                        txtMeterQty.Text = (dataGridView1[29, dgvRow.Index].Value).ToString();
                       
                    }
                }
            }
            catch (Exception ex)
            {
                // A null cell in a required column, or a non-numeric id in column 2 or 4, ends up
                // here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
