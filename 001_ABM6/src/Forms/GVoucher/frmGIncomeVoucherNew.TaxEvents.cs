/*
 * Handles the voucher form's tax and lookup events. Entering CGST, SGST or IGST amounts recomputes
 * the total GST and net amount. Focusing a lookup list sets the shared Program.FormTypeFlag. A
 * keystroke in the remarks box can open a keyword picker. TDS selection writes the TDS account and
 * rate into rows counted from the bottom of dataGridView1, then runs the shared GST grid
 * calculation. Errors are built into LogMessage and written to the exception log.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
using Weldano;
using ABM6_Item;
using ABM6_Account;
using LorraTor;

#endregion

namespace ABM_6.Forms.GVoucher
{
    public partial class frmGIncomeVoucherNew : Form
    {
        #region Events

        /// <summary>
        /// Blank boxes count as zero. Non-numeric text makes double.Parse throw, which lands in the
        /// catch and shows the error. Example: CGST 9, SGST 9, IGST blank, taxable 100 gives total
        /// GST 18 and net 118.
        /// </summary>
        private void txtcgstAmt_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                double cgstamt = 0;
                double sgstamt = 0;
                double igstamt = 0;
                double totGst = 0;
                double TotalAmt = 0;
                double txtTaxableAmount = 0;


                // The blank check keeps double.Parse from throwing on an empty box.
                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cgstamt = double.Parse(txtcgstAmt.Text.ToString());
                }

                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgstamt = double.Parse(txtsgstAmt.Text.ToString());
                }

                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    igstamt = double.Parse(txtigstAmt.Text.ToString());
                }

                totGst = cgstamt + sgstamt + igstamt;

                txtTotalGST.Text = totGst.ToString();


                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    txtTaxableAmount = double.Parse(txtTaxableAmt.Text.ToString());
                }

                // The net amount is the taxable amount plus all three GST parts, with no rounding
                // before display.
                TotalAmt = txtTaxableAmount + totGst;

                txtNetAmt.Text = TotalAmt.ToString();

            }
            catch (Exception ex)
            {
                // The message carries the form name and the current method name, so the log shows
                // where the failure happened.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }     
        /// <summary>
        /// Tags the HSN code list as the active lookup in the shared static flag. The item and
        /// customer handlers below overwrite it with their own values.
        /// </summary>
        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "HC";
        }
        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }
        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "A";
        }
       private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The match is on exact display text, so renaming the "Cash Sale" entry stops the
            // auto-fill.
            if (cmbCashCredit.Text == "Cash Sale")
            {
                // The cash account comes from global settings, and its name is read back through
                // the account data layer. Any other choice clears the customer so one must be
                // picked.
                alstcustomerNew.SelId = int.Parse(Program.oGlobal.cashAcc.ToString());
                alstcustomerNew.SelText = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.cashAcc);
            }
            else
            {
                alstcustomerNew.SelId = 0;
                alstcustomerNew.SelText = "";
            }
        }
        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The default "F" means the picker stays off when the INI key is missing as well
                // as when it is set to "F".
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "IncomeGInvoiceNew", "MiniMaster", "F") == "F")
                {
                    return;
                }
                AmisysItem Selitem;
                ABM_6.MDI.frmList myList = new ABM_6.MDI.frmList();
                myList.strKeyCode = "ExpRemarks";
                myList.intKeyNo = 998;
                // Key values 65–90 are the letters A–Z. Pressing K, for example, seeds the list's
                // search text with "K". Other keys open the list unfiltered.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    myList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> clist = new List<Keyword>();
                // The keywords are loaded by the same intKeyNo the dialog was given, so both stay
                // tied to one list.
                clist = Program.ObjKeywordDL.FillList(myList.intKeyNo);

                List<AmisysItem> obbenix = new List<AmisysItem>();
                for (int i = 0; i < clist.Count; i++)
                {
                    obbenix.Add(new AmisysItem(clist[i].KeyValue__Z_KeyValue, clist[i].GrpNo__Z_GrpNo));
                }
                myList.Myitems = obbenix;
                // The dialog is placed relative to gbWork, so moving that group box moves the
                // popup.
                myList.X_Axis = this.gbWork.Location.X + 370;
                myList.Y_Axis = this.gbWork.Location.Y + 460;
                myList.W_Width = 300;
                myList.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    myList.EnterKeyPressed = true;
                else
                    myList.EnterKeyPressed = false;

                myList.ShowDialog();
                // SelItem is read before Dispose. A null selection makes the next line throw,
                // which is caught and reported.
                Selitem = myList.SelItem;
                myList.Dispose();
                txtItemRemarks.Text = Selitem.Text;
                // Moves focus to the next control once a remark is chosen.
                SendKeys.Send("{TAB}");
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }
        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            // Both GST recalculations run again, form fields first and then the grid, so that the
            // reverse-charge state takes effect.
            GST_Fuction();
            GST_Fuction_Grid();
        }
        private void cmbVoucherType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();

            lblAccName1.Text = cmbVoucherType.Text.ToString();
        }
     
        #endregion

        #region Functions

        /// <summary>
        /// An error is only suppressed when its message matches one of these exact English texts
        /// and the offending cell's value is null. All other errors keep the grid's default
        /// handling. The Boolean branch returns early, while the first and third checks are
        /// independent.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            Object err;
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                err = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (err == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                err = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (err == null)
                {
                    e.ThrowException = false;
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                err = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (err == null)
                {
                    e.ThrowException = false;
                }
            }
        }
        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_TDSPer();
        }
        /// <summary>
        /// The rate comes from the selected TDS item's Text2, and the account value from its Value.
        /// A customer whose AD_TDSPer is above zero overrides the rate. Example: Text2 "2" with
        /// AD_TDSPer 1 gives "1", while AD_TDSPer blank or 0 keeps "2".
        /// </summary>
        public void fill_TDSPer()
        {
            try
            {
                String TDSPer = "";
                String TDS_Percentage = "";
                double TDS_Account_Per = 0;
                string TDSAccPer = "";
                // The flag is false while the fixed rows are written and set back to true just
                // before the grid calculation.
                blnGridChanged = false;
                // An empty combo skips the cast. If items exist but none is selected, SelectedItem
                // is null and the cast throws into the catch, which only logs.
                if (this.cmbTDS.Items.Count > 0)
                {
                    TDS_Percentage = ((Weldano.AmisysItem)this.cmbTDS.SelectedItem).Text2.ToString();
                    TDSAccPer = ((Weldano.AmisysItem)this.cmbTDS.SelectedItem).Value.ToString();
                }
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dtLastEEntry = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dtLastEEntry);
                    if (dtLastEEntry.Rows.Count > 0)
                    {
                        if (dtLastEEntry.Rows[0]["AD_TDSPer"] != null && dtLastEEntry.Rows[0]["AD_TDSPer"].ToString() != "")
                        {
                            TDS_Account_Per = Convert.ToDouble(dtLastEEntry.Rows[0]["AD_TDSPer"].ToString());

                        }
                    }

                }
                
                TDSPer = TDS_Percentage;
                if (TDS_Account_Per > 0)
                {
                    TDSPer = TDS_Account_Per.ToString();
                }
               
                // Rows are addressed from the bottom, so with 30 rows these are rows 16 and 2.
                // Fewer than 28 rows gives a negative index, which throws and is logged. Column 4
                // of both rows receives the account value.
                dataGridView1[4, dataGridView1.Rows.Count - 14].Value = TDSAccPer.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 28].Value = TDSAccPer.ToString();
                //Visible or Not
                if (dataGridView1.Rows[dataGridView1.Rows.Count - 28].Visible)
                {
                    dataGridView1[34, dataGridView1.Rows.Count - 28].Value = TDSPer;
                }
                blnGridChanged = true;
                // The totals are recalculated from the registration text, the reverse-charge state
                // and TDSRoundOffFlag after the rows are filled.
                Weldano.AmiGridView.ExpenseIncomeGridCalculate_GST(ref dataGridView1,cmbRegisterd.Text,chkReverseCharge.Checked,TDSRoundOffFlag);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is only released on an explicit dispose, before the base form cleans
            // up.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
