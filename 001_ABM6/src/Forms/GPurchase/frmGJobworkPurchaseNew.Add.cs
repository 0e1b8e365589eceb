/*
 * Sets up the worker and agent pick lists and adds or updates one item row in the purchase grid
 * from the entry boxes. SetAddItemNew checks the item, quantity and rate, then warns on a
 * duplicate item. It then inserts a row after the existing item rows (Flag "N") or overwrites row
 * IntRow. Last, it recalculates the grid through PurchaseGridCalculate_GST and clears the entry
 * boxes. btnAdd_Click calls it and then moves focus as the company INI file says, and every method
 * here shows and logs its errors instead of rethrowing them.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.GPurchase
{
    /// <summary>
    /// The worker and agent pickers' lists and the Add of the GST jobwork purchase bill, which its
    /// designer names and no piece holds, as its twin frmGJobworkPurchaseProcessNew has them
    /// (same grid layout, same fields).
    /// </summary>
    public partial class frmGJobworkPurchaseNew : Form
    {
        /// <summary>
        /// Places the worker list 125 and 90 pixels from gbWork's corner, so it moves with the
        /// group box. GrpNo is a comma-separated pair of group ids, worker then agent.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {   
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;

                alstcustomerNew.objCmp = Program.MyCmp2 ;

                alstcustomerNew.GrpNo = Program.oGlobal.GrpWorker.ToString() + "," + Program.oGlobal.GrpAgent.ToString();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same as the worker list but further right, with a fixed 420 by 350 size, agent and
        /// supplier agent groups, and its own section name.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {

                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;

                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;

                alstAgent.objCmp = Program.MyCmp2;

                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();

                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void SetAddItemNew()
        {

            try
            {
                int i;

                // SelId 0 means no item was picked. It returns before any grid cell is touched.
                if (alstItem.SelId == 0)
                { MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); alstItem.Focus(); return; }

                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (txtMtrs.Text == "" || Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult ddl = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (ddl == DialogResult.No)
                        {
                            txtMtrs.Focus(); return;
                        }
                    }
                }
                else
                {
                    if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult ddl = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (ddl == DialogResult.No)
                        {
                            txtPcs.Focus(); return;
                        }
                    }
                }

                // A blank or non-positive rate needs the same Yes answer. Any No returns with
                // focus on the field, so nothing is written.
                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult ddl = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (ddl == DialogResult.No)
                    {
                        txtRate.Focus(); return;
                    }
                }

                int j = 1;
                string dup = "";
                int dgvCount = dataGridView1.Rows.Count;
                // Scans only rows above the last 34, which leaves out the bottom summary block.
                // Column 10 "I" marks an item row, and IntRow is skipped so an item being edited
                // does not count as its own duplicate.
                for (int k = 0; k < dgvCount - 34; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I" && k != IntRow)
                    {
                        if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                            dup = "T";
                    }
                }
                if (dup.ToString() == "T")
                {
                    DialogResult ddl = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (ddl == DialogResult.No)
                    {
                        alstItem.Focus(); return;
                    }
                }

                blnGridChanged = false;
                // In add mode j starts at 1 and counts item rows. For example, three item rows
                // give j = 4, so the new row goes in at index 4, below the items and above the
                // summary rows.
                if (Flag == "N")
                {
                    for (i = 0; i <= (dataGridView1.Rows.Count - 1); i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            j = j + 1;
                        }
                    }
                    dataGridView1.Rows.Insert(j, 1);
                }
                else
                {
                    // In edit mode the row picked earlier is overwritten in place, and no row is
                    // inserted.
                    j = IntRow;
                }

                // Column 0 gets the row index as a serial number. Metres go into columns 26 and
                // 29, and pieces into 28 and 33.
                dataGridView1[0, j].Value = j;
                dataGridView1[1, j].Value = 0;
                dataGridView1[2, j].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, j].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, j].Value = alstItem.SelId;
                dataGridView1[5, j].Value = alstItem.SelText;
                dataGridView1[7, j].Value = txtDesign.Text;

                dataGridView1[21, j].Value = txtItemRemarks.Text;
                dataGridView1[23, j].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, j].Value = "I";
                dataGridView1[26, j].Value = txtMtrs.Text.ToString();
                dataGridView1[28, j].Value = txtPcs.Text.ToString();
                dataGridView1[29, j].Value = txtMtrs.Text.ToString();

                // Only the exact text "PCS" gives "P". Any other unit text, including lower case,
                // gives "M".
                if (cmbPCSMtrs.Text == "PCS")
                    dataGridView1[31, j].Value = "P";
                else
                    dataGridView1[31, j].Value = "M";

                dataGridView1[33, j].Value = txtPcs.Text.ToString();
                dataGridView1[34, j].Value = txtRate.Text;
                dataGridView1[35, j].Value = txtTotal1.Text.ToString();

                dataGridView1[11, j].Value = alstHSNCode.SelText;
                dataGridView1[12, j].Value = alstHSNCode.SelId;

                // Column 40 keeps the discount text as typed. Column 41 gets it without "%" or
                // "=", so "5%" becomes "5".
                string stDisPer = txtDiscper.Text.ToString();
                dataGridView1[40, j].Value = stDisPer.ToString();
                stDisPer = stDisPer.Replace("%", string.Empty);
                stDisPer = stDisPer.Replace("=", string.Empty);
                dataGridView1[41, j].Value = stDisPer.Trim();

                dataGridView1[42, j].Value = txtDiscAmt.Text.ToString();
                dataGridView1[45, j].Value = txtTaxableAmt.Text.ToString();
                dataGridView1[46, j].Value = txtcgstper.Text.ToString();
                dataGridView1[47, j].Value = txtcgstAmt.Text.ToString();
                dataGridView1[48, j].Value = txtsgstper.Text.ToString();
                dataGridView1[49, j].Value = txtsgstAmt.Text.ToString();
                dataGridView1[50, j].Value = txtIgstPer.Text.ToString();
                dataGridView1[51, j].Value = txtigstAmt.Text.ToString();
                dataGridView1[52, j].Value = txtTotalGST.Text.ToString();
                dataGridView1[55, j].Value =txtNetAmt.Text.ToString();

                // blnGridChanged stays false while cells are written and turns true just before
                // the whole grid is recalculated from registration type, reverse charge and the
                // TDS round-off flag.
                dataGridView1.CurrentCell = dataGridView1[0, j];
                blnGridChanged = true;

                AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1,cmbRegisterd.Text,chkReverseCharge.Checked, TDSRoundOffFlag);
                
                // After the recalculation, the last grid row holds the totals: column 28 the
                // pieces and column 55 the bill amount.
                txtP.Text =dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text =dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();

                // Returns to add mode, so the next Add inserts a new row even if this one was an
                // edit.
                Flag = "N";
                btnAdd.Text = "&Add";

                Clear_GridTextBoxes();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                // Runs even when SetAddItemNew returned early on a failed check, so the focus it
                // set on that field is replaced here. "Item" focuses the item list, "Barcode"
                // leaves focus where it is, and any other value, including the default "Group",
                // focuses cmbGroup.
                string Setvalue = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");

                if (Setvalue == "Item")
                {
                    alstItem.Focus();
                }
                else if (Setvalue == "Barcode")
                {
                }
                else
                {
                   cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
