/*
 * Records advance payments against an order: it validates and saves them, loads a saved one back
 * into the entry controls, edits or deletes rows picked in dataGridView2, and keeps date pickers,
 * distance and rate fields in step with the city and customer choices. A save runs the checks,
 * then Set_DataObject_Advance fills ObjAvouchers, then objAVoucherDL.Save, with SaveFlagA choosing
 * insert or update. Editing first sets VoucherId and SaveFlagA to "Edit", then calls
 * Fill_ControlsWithData_Advance, which also stores the record's ids on ObjAvouchers for the later
 * update. VoucherId, SaveFlagA, ObjAvouchers and AccId are the state these methods share.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxveRix.DataLayer;
using IxveRix.Defination;
using ABM6_Account.Defination;
using ABM6_Account.DataLayer;
using LorraTor;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher.Defination;
using ABM6_Voucher;
using Weldano;
using ABM6_Item;

namespace ABM_6.Forms.Order
{
    public partial class frmOrderCALRIVIONew : Form
    {

        #region Button Click

        private void btnSave1_Click(object sender, EventArgs e)
        {
            try
            {
                // The start entry records SaveFlag, which is a different field from the SaveFlagA
                // that picks the save mode below.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start." + "  SaveFlag : " + SaveFlag);
                if (ValidateNew_Advance() == false)
                {
                    return;
                }

                #region To check Header Validation(Amount)
                if (txtAmt.Text.Length > 0)
                {
                    if (Convert.ToDouble(txtAmt.Text.ToString()) <= 0)
                    {
                        MessageBox.Show("Amount must be greater than zero...");
                        txtAmt.Focus();
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("Amount must be greater than zero...");
                    txtAmt.Focus();
                    return;
                }
                #endregion

                #region To check Header Validation(Comp and cust)
                // A SelId of 0 is treated as no broker chosen.
                if (alstAgent.SelId == 0)
                {
                    MessageBox.Show("select broker ");
                    alstAgent.Focus();
                    return;
                }
                if (alstcustomerNew.SelId == 0)
                {
                    MessageBox.Show("select Cusomer ");
                    alstcustomerNew.Focus();
                    return;
                }
                #endregion

                #region To Validate advance RcptNo and Order Number

                // int.Parse throws on empty or non-numeric text, which ends in the catch block.
                // Validate_RcptNo also gets the current VoucherId and the "AP" code; a false
                // result is taken to mean the number is already in use.
                int iVchNo = int.Parse(txtRcptNo.Text.ToString());
                bool blnReturn = objAVoucherDL.Validate_RcptNo(iVchNo, VoucherId, "AP");
                if (blnReturn == false)
                {
                    MessageBox.Show(" Voucher No Already Exist........ ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRcptNo.Focus();
                    return;
                }
                #endregion

                // This must run before Save so that ObjAvouchers carries the values now in the
                // controls.
                Set_DataObject_Advance();


                // A SaveFlagA other than "New" or "Edit" saves nothing, yet the flag and clearing
                // steps below still run.
                if (SaveFlagA == "New")
                {
                    ObjAvouchers.SaveFlag = SaveFlagA;
                    // Save's return value replaces VoucherId.
                    VoucherId = objAVoucherDL.Save(ObjAvouchers);
                    LogMessage = "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
                else if (SaveFlagA == "Edit")
                {
                    ObjAvouchers.SaveFlag = SaveFlagA;
                    // The update is limited to the row whose V_Id was loaded into ObjAvouchers by
                    // Fill_ControlsWithData_Advance.
                    ObjAvouchers.WhereCondition = "  V_Id=" + ObjAvouchers.ID__V_Id;
                    VoucherId = objAVoucherDL.Save(ObjAvouchers);
                    LogMessage = "Record Update Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }

                // Set only after a save completes; the controls are then cleared for the next
                // entry.
                blnFillGv = true;
                Clear_Controls_Advance();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }

            catch (Exception ex)
            {
                // On any failure the controls are left as they were, so the entered values stay
                // for correction.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Advance Payment

        /// <summary>
        /// Reads the voucher matching VoucherId within order AccId and uses only the first row; an
        /// empty result makes Rows[0] throw, which the catch reports. The MacId, Id and RecId kept
        /// on ObjAvouchers are what a later "Edit" save uses to target the same record.
        /// </summary>
        public void Fill_ControlsWithData_Advance()
        {
            try
            {
                DataTable dt = new DataTable();
                ABM6_Voucher.Defination.Filter ObjFilter = new ABM6_Voucher.Defination.Filter();
                ObjFilter.EditId = VoucherId;
                ObjFilter.OrderId = AccId;
                objAVoucherDL.ReadALL_Advance(ObjFilter, ref dt);
                ObjAvouchers.MacId__V_MacId = int.Parse(dt.Rows[0]["V_MacId"].ToString());
                ObjAvouchers.ID__V_Id = long.Parse(dt.Rows[0]["V_Id"].ToString());
                ObjAvouchers.RecordId__V_RecId = long.Parse(dt.Rows[0]["V_RecId"].ToString());
                cmbTypeOfAdvance.Text = dt.Rows[0]["V_EntryType"].ToString();
                txtRcptNo.Text = dt.Rows[0]["V_VchNo"].ToString();
                txtRcptNumber.Text = dt.Rows[0]["V_VoucherNo"].ToString();
                dtpAdvDate.Value = Convert.ToDateTime(dt.Rows[0]["V_Date"].ToString());
                alstExpense.SelId = Convert.ToInt32(dt.Rows[0]["V_AccId"].ToString());
                alstExpense.SelText = dt.Rows[0]["AccName"].ToString();
                // A database null comes back as DBNull.Value rather than null, and its ToString is
                // empty, so in that case the combo gets empty text.
                if (dt.Rows[0]["Acc2Name"] != null)
                {
                    cmbPymtType.Text = dt.Rows[0]["Acc2Name"].ToString();
                }
                txtAmt.Text = dt.Rows[0]["V_Amt"].ToString();
                txtRemarks.Text = dt.Rows[0]["V_Remarks"].ToString();
                txtchqNo.Text = dt.Rows[0]["V_ChqNo"].ToString();
                // The cheque date is loaded only when there is a cheque number and the stored text
                // is not "01/01/0001"; otherwise the picker keeps its current value.
                if (txtchqNo.Text != "")
                {
                    if (dt.Rows[0]["V_ChqDate"] != null)
                    {
                        if (dt.Rows[0]["V_ChqDate"].ToString() != "01/01/0001")
                        {
                            dtpChqDate.Value = Convert.ToDateTime(dt.Rows[0]["V_ChqDate"].ToString());
                        }
                    }
                }
                txtBranch.Text = dt.Rows[0]["V_Branch"].ToString();
                txtDrawnOn.Text = dt.Rows[0]["V_DrawnOn"].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Button Click of DataGridView2

        /// <summary>
        /// A missing current row throws here; errors in this handler are only logged, not shown.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {

                // The grid's last row is excluded by comparing the index with Rows.Count - 1.
                if (dataGridView2.CurrentRow.Index != -1 && (dataGridView2.Rows.Count - 1 != dataGridView2.CurrentRow.Index))
                {
                    int i = dataGridView2.CurrentRow.Index;
                    String vEntryType = dataGridView2["V_EntryType", i].Value.ToString();
                    // Editing is refused when the order's Cleared__IM_Cleared is "T" and the entry
                    // type begins with "7". An empty entry type makes Substring throw, which lands
                    // in the catch.
                    if (objOrder.Cleared__IM_Cleared == "T" && vEntryType.Substring(0, 1) == "7")
                    {
                        MessageBox.Show("You Can not edit this record .. Invoice Generated.");
                    }
                    else
                    {
                        VoucherId = long.Parse(dataGridView2["V_Id", i].Value.ToString());
                        SaveFlagA = "Edit";
                        Fill_ControlsWithData_Advance();
                        // gbWork1 stays disabled while an existing advance is being edited.
                        gbWork1.Enabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // The same row guard as in editing applies; any other dialog result does nothing.
                if (dataGridView2.CurrentRow.Index != -1 && (dataGridView2.Rows.Count - 1 != dataGridView2.CurrentRow.Index))
                {

                    switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            Delete_Function();
                            break;

                        case System.Windows.Forms.DialogResult.No:
                            Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                            break;

                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Acts on the grid's current row, so it relies on the row guard in btnDelete_Click having
        /// passed.
        /// </summary>
        public void Delete_Function()
        {
            try
            {
                int i = dataGridView2.CurrentRow.Index;
                long Id = long.Parse(dataGridView2["V_Id", i].Value.ToString());
                // A true result blocks the delete and leaves the grid unchanged.
                bool exists = ObjOrderDL.Validate_Delete_AdvanceOrder(Id, "AP");

                if (exists == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                objAVoucherDL.Delete_AdvancePayment(Id, AccId, "AP");
                MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The grid is reloaded so the removed advance no longer shows.
                FillGV_New();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region DataGridView2 Events

        private void dataGridView2_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking goes through the same row guard and lock check as the Edit button.
            btnEdit_Click(sender, e);
        }

        #endregion

        #region To Calculate KiloMeters

        /// <summary>
        /// Changing dtpDate sets dtpOrderDate, whose own handler then sets the from and to dates,
        /// so one change reaches four pickers. ValueChanged fires only when the value really
        /// changes.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            dtpOrderDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
        }

        private void dtpOrderDate_ValueChanged(object sender, EventArgs e)
        {
            dtpFromdate.Value = dtpOrderDate.Value;
            dtpToDate.Value = dtpOrderDate.Value;
        }

        public void Read_KM()
        {
            double km = 0;
            // The distance for the typed city pair, looked up with a first argument of 0, is shown
            // in txtKM.
            km = ObjDistanceMasterDL.ReadAll_KM(0, txtFromCity.Text.ToString(), txtToCity.Text.ToString());
            txtKM.Text = km.ToString();
        }
        #endregion

        #region To Read Rate & KM for Fixed And Multiple

        private void txtFromCity_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke in either city box reruns both lookups.
            Read_Rate();
            Read_KM();
        }

        private void txtToCity_TextChanged(object sender, EventArgs e)
        {
            Read_Rate();
            Read_KM();
        }

        /// <summary>
        /// A new customer can have different rates, so only the rate is reread; distance does not
        /// depend on the customer.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            Read_Rate();
        }

        public void Read_Rate()
        {
            string stFromCity = "";
            string stToCity = "";
            string stPCSMTRS = "";
            long custId = 0;
            DataTable dt_Rate = new DataTable();

            stFromCity = txtFromCity.Text.ToString();
            stToCity = txtToCity.Text.ToString();
            stPCSMTRS = cmbPCSMtrs.Text.ToString();
            custId = alstcustomerNew.SelId;

            // The lookup runs only when both cities, the PCS/MTRS choice and a customer are all
            // set; otherwise dt_Rate stays empty and the fields below keep their values.
            if (stFromCity != "" && stToCity != "" && stPCSMTRS != "" && custId > 0)
            {
                ObjOrderDL.Read_Rate_CALRIVIO(ref dt_Rate, stFromCity, stToCity, custId, stPCSMTRS);
            }

            // Every row is written in turn, so the last row wins. Example: rows with R_Rate 100
            // and 120 leave 120 in the field.
            for (int i = 0; i < dt_Rate.Rows.Count; i++)
            {
                // A "FIXED" choice puts the rate into the party total; any other choice puts it
                // into txtRate.
                if (stPCSMTRS == "FIXED")
                {
                    txtPartyTotal.Text = dt_Rate.Rows[i]["R_Rate"].ToString();
                }
                else
                {
                    txtRate.Text = dt_Rate.Rows[i]["R_Rate"].ToString();
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose; the base class is
            // always called.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
