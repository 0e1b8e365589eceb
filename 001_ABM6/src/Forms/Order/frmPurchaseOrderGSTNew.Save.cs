/*
 * Validates and saves a purchase order entry, closes the form on request, and loads a grid row
 * back into the entry controls for editing. btnSave_Click checks three dates, the required number
 * fields and whether the entry and order numbers already exist. It then calls Set_DataObject to
 * build ObjInvoice, checks item count and amounts, and passes the object to ObjOrderDL.Save with a
 * New or Edit flag taken from SaveFlag. Double-clicking a grid row relabels the add button and
 * calls Fill_Controls_From_GridView, which copies values from fixed column positions into the
 * controls and sets Flag to "E". Each non-empty method catches any exception, shows it and writes
 * it to the exception log.
 */
using System;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using ObbeNix;
using System.Reflection;
using LorraTor;
using ABM6_Item;
using System.Data.SqlClient;
using IxveRix;
using IxveRix.DataLayer;
using IxveRix.Defination;

namespace ABM_6.Forms.Order
{
    public partial class frmPurchaseOrderGSTNew : Form
    {
        /// <summary>
        /// Runs every check in order and stops at the first failure with a message and the focus on
        /// the offending control, so nothing is saved until all checks pass. The tail code after
        /// the New/Edit branches runs only for outcomes that did not already return.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // The start entry records SaveFlag, which decides below whether the record is
            // inserted, updated or not saved at all.
            Program.oGlobal.objLog.WriteLog(this.Name+ " ~  " +System.Reflection.MethodBase.GetCurrentMethod().Name
                +"() ~   Start.  SaveFlag : " +SaveFlag);
            Int64 intRetValue = 0;
            string StrMessage = "";
            try
            {
                // Validate_Date_License fills StrMessage through ref when it rejects a date, and
                // that text is what the user sees.
                if (LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref StrMessage) == false)
                {
                    MessageBox.Show(StrMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpDate.Focus(); return;
                }

                // Cleared before each date check so the ref argument starts empty for the next
                // call.
                StrMessage = "";
                if (LorraTor.MyString.Validate_Date_License(dtpOrderDate.Value, ref StrMessage) == false)
                {
                    MessageBox.Show(StrMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpOrderDate.Focus(); return;
                }

                StrMessage = "";
                if (LorraTor.MyString.Validate_Date_License(dtpcustrefdate.Value, ref StrMessage) == false)
                {
                    MessageBox.Show(StrMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); dtpcustrefdate.Focus(); return;
                }

                // Only an exactly empty box is rejected here. A non-numeric entry number gets past
                // this check, makes Convert.ToInt32 below throw, and ends in the catch block as an
                // error message.
                if (txtInvNo.Text == "")
                { MessageBox.Show("Please Enter Entry Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtInvNo.Focus(); return; }

                if (txtOrderNo.Text == "")
                { MessageBox.Show("Please Enter Order Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtOrderNo.Focus(); return; }

                if (txtPurchaseInvNo.Text == "")
                { MessageBox.Show("Please Enter PurchaseInvoice Number", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); txtPurchaseInvNo.Focus(); return; }


                Int64 SuppID = alstcustomerNew.SelId;
                string Order_PartyNo = txtPurchaseInvNo.Text.ToString();
                int intMonth = 0;
                int intDay = 0;
                if (blnDateWiseNumber == true)
                {
                    intMonth = dtpDate.Value.Month;
                    intDay = dtpDate.Value.Day;
                }
                // The entry number as an integer, for example "25" becomes 25. It is used for the
                // duplicate check and for the "increment" prompt when Save returns 9.
                int Order_SrNo = Convert.ToInt32(txtInvNo.Text.ToString());
                bool boolFalg = false;

                // Prefix, suffix, the number and GvId go to the data layer. A true result ends the
                // save before any data object is built.
                boolFalg = ObjOrderDL.IsDuplicate_InvoiceNo(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), Order_SrNo, GvId);
                if (boolFalg == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                string IM_OrderNo = txtOrderNo.Text.ToString();
                boolFalg = false;
                // The order number is checked as text with the same prefix, suffix and GvId,
                // separately from the entry number.
                boolFalg = ObjOrderDL.IsDuplicate_OrderNo(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), IM_OrderNo, GvId);
                if (boolFalg == true)
                {
                    MessageBox.Show("Order number is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtOrderNo.Focus();
                    return;
                }

                // The checks that follow read ObjInvoice, so Set_DataObject must fill it from the
                // form first. Without this call the item count and amounts would be stale.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus(); return;
                }
                // A zero bill amount is not rejected outright; it is saved only if the user
                // answers Yes.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                        return;
                }
                // Blocks saving when more has been received than billed. For example, bill 1000
                // with received 1200 stops here, while received 1000 passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Only "New" and "Edit" reach ObjOrderDL.Save. Any other SaveFlag skips saving and
                // falls through to the tail code with intRetValue still 0.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    { MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); alstcustomerNew.Focus(); return; }
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition marks an insert. The Edit branch instead limits the
                    // update to one IM_Id.
                    ObjInvoice.WhereCondition = "";
                    intRetValue = ObjOrderDL.Save(ObjInvoice);
                    // A return of 9 is treated as "bill number already exists". On Yes the number
                    // box is set to the next value and the whole handler runs again, repeating
                    // every check. For example, 25 becomes 26, and if 26 is also taken the user is
                    // asked about 27. The outer call then returns, so its tail code does not run a
                    // second time.
                    if (intRetValue == 9)
                    {
                        StrMessage = "Bill No " + Order_SrNo.ToString() + "   Already Exists " + Environment.NewLine;
                        StrMessage = StrMessage + " Do you want to incerement bill no from " + Order_SrNo.ToString() + " to " + (Order_SrNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(StrMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus(); return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (Order_SrNo + 1).ToString();
                                this.btnSave_Click(sender, e);
                                return;
                        }
                    }
                    else if (intRetValue > 0)
                    {
                        // Any positive value other than 9 counts as a successful insert.
                        // Clear_Controls resets the entry, and the tail code below rebuilds the
                        // grid because intRetValue is above 0.
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        // Zero or a negative return means the insert did not happen; the form
                        // keeps its values so the user can retry.
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    { MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning); alstcustomerNew.Focus(); return; }
                    // GvId takes the id of the invoice being edited before the update runs.
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The update is limited to the row whose IM_Id matches the loaded invoice,
                    // built as text such as "IM_Id=120".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    intRetValue = ObjOrderDL.Save(ObjInvoice);
                    // In Edit mode a clash only reports the number; unlike New mode, no next
                    // number is offered.
                    if (intRetValue == 9)
                    {
                        StrMessage = "Bill No " + Order_SrNo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(StrMessage);
                        txtInvNo.Focus();
                        return;
                    }
                    else if (intRetValue > 1)
                    {
                        // Edit success needs a return above 1, not above 0 as in New mode. On
                        // success the form closes and returns at once, skipping the tail code.
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls(); this.Close(); return;
                    }
                    else
                    {
                        // A return of 1 or less lands here. A return of exactly 1 still passes the
                        // tail's greater-than-zero test, so the grid is rebuilt.
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // The tail runs after both New outcomes and after a failed Edit. When intRetValue
                // is positive the grid's rows and columns are removed and AddColumns recreates the
                // empty layout.
                this.blnGridChanged = false;
                if (intRetValue > 0) { dataGridView1.Rows.Clear(); dataGridView1.Columns.Clear(); AddColumns(); }
                alstcustomerNew.Focus();
                Int64 intLastSave_Id = intRetValue;
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name+ " ~  " +System.Reflection.MethodBase.GetCurrentMethod().Name
                    +"() ~   End.");
                // DirectFlag "T" closes the form whatever outcome reached this point, including a
                // failed save.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                // The message names the form, the method, the exception text and its source. It is
                // both shown and written to the exception log, the same pattern used by the other
                // handlers.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name 
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        /// <summary>
        /// Asks before closing only when CloseWindowProbing in the Common section of the company
        /// INI reads exactly "T", with "T" passed as the default. Any other value closes straight
        /// away.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                        return;
                }

                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name 
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the current grid row into the entry controls by fixed column index: 3 group, 4 and
        /// 5 item id and name, 8 unit, 11 and 12 HSN text and id, 28 and 29 pieces and metres, 31
        /// measure type, 34 rate, and 40 to 55 discount, taxable amount, GST and net amount.
        /// Columns 28, 29, 31 and 34 are read without null checks, so an empty cell there throws
        /// into the catch block.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // With no current row, dr is null and the next line throws, which ends in the
                // catch block.
                dr = dataGridView1.CurrentRow;
                // Column 10 acts as a row-type marker. Only rows marked "I" are loaded; any other
                // row is ignored without a message.
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                    {
                        // IntRow keeps the index of the row now shown in the controls.
                        IntRow = dr.Index;
                        string strValue = dataGridView1[3, dr.Index].Value.ToString();// Item Group

                        cmbGroup.Text = strValue.ToString();
                        alstItem.SelGroup = strValue.ToString();
                        // The group id comes from the form's GrpId as it stands, not from the row,
                        // while the group text comes from column 3.
                        alstItem.SelGroupId = GrpId;

                        // int.Parse throws on a blank or non-numeric item id, ending in the catch
                        // block.
                        int intIt_ID = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                        string strIt_Name = dataGridView1[5, dr.Index].Value.ToString();

                        alstItem.SelText = strIt_Name.ToString();
                        alstItem.SelId = intIt_ID;

                        // The unit defaults to 0 when column 8 is empty. The loop sets cmbUnit to
                        // each item whose Value matches, so the last match wins, and no match
                        // leaves the combo text unchanged.
                        int intunit = 0;
                        if (dataGridView1[8, dr.Index].Value != null && dataGridView1[8, dr.Index].Value.ToString() != "")
                        {
                            intunit = int.Parse(dataGridView1[8, dr.Index].Value.ToString());
                        }

                        for (int i = 0; i < cmbUnit.Items.Count; i++)
                        {
                            AmisysItem aItem = new AmisysItem();
                            aItem = (AmisysItem)cmbUnit.Items[i];

                            if (aItem.Value == intunit)
                            {
                                cmbUnit.Text = aItem.Text;
                            }
                        }

                        // These optional columns overwrite a control only when non-empty. An empty
                        // cell leaves whatever the control already showed.
                        if (dataGridView1[16, dr.Index].Value != null && dataGridView1[16, dr.Index].Value.ToString() != "")
                        {
                            txtpartyname.Text = dataGridView1[16, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[17, dr.Index].Value != null && dataGridView1[17, dr.Index].Value.ToString() != "")
                        {
                            txtCustPONoT.Text = dataGridView1[17, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[18, dr.Index].Value != null && dataGridView1[18, dr.Index].Value.ToString() != "")
                        {
                            // Convert.ToDateTime parses the cell's text with the current culture,
                            // so a text the culture cannot read throws.
                            dtpCustPOdateT.Value = Convert.ToDateTime(dataGridView1[18, dr.Index].Value.ToString());
                        }
                        if (dataGridView1[19, dr.Index].Value != null && dataGridView1[19, dr.Index].Value.ToString() != "")
                        {
                            txtDeliveryschedule.Text = dataGridView1[19, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[22, dr.Index].Value != null && dataGridView1[22, dr.Index].Value.ToString() != "")
                        {
                            dateTimePicker1.Value = Convert.ToDateTime(dataGridView1[22, dr.Index].Value.ToString());
                        }
                        if (dataGridView1[23, dr.Index].Value != null && dataGridView1[23, dr.Index].Value.ToString() != "")
                        {
                            txtPartNo.Text = dataGridView1[23, dr.Index].Value.ToString();
                        }

                        txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();//Pcs
                        txtMtrs.Text = dataGridView1[29, dr.Index].Value.ToString();//mtrs

                        // "P" selects PCS; any other non-null value, including an empty string,
                        // selects MTRS.
                        if (dataGridView1[31, dr.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }

                        txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();//Rate

                       
                        // The HSN selector gets its id from column 12 and its text from column 11,
                        // each only when present.
                        if (dataGridView1[12, dr.Index].Value != null && dataGridView1[12, dr.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelId = long.Parse(dataGridView1[12, dr.Index].Value.ToString());
                        }
                        if (dataGridView1[11, dr.Index].Value != null && dataGridView1[11, dr.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[40, dr.Index].Value != null && dataGridView1[40, dr.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[46, dr.Index].Value != null && dataGridView1[46, dr.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[48, dr.Index].Value != null && dataGridView1[48, dr.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[50, dr.Index].Value != null && dataGridView1[50, dr.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[42, dr.Index].Value != null && dataGridView1[42, dr.Index].Value.ToString() != "")
                        {
                            txtDiscAmt.Text = dataGridView1[42, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[45, dr.Index].Value != null && dataGridView1[45, dr.Index].Value.ToString() != "")
                        {
                            txtTaxableAmt.Text = dataGridView1[45, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[47, dr.Index].Value != null && dataGridView1[47, dr.Index].Value.ToString() != "")
                        {
                            txtcgstAmt.Text = dataGridView1[47, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[49, dr.Index].Value != null && dataGridView1[49, dr.Index].Value.ToString() != "")
                        {
                            txtsgstAmt.Text = dataGridView1[49, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[51, dr.Index].Value != null && dataGridView1[51, dr.Index].Value.ToString() != "")
                        {
                            txtigstAmt.Text = dataGridView1[51, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[52, dr.Index].Value != null && dataGridView1[52, dr.Index].Value.ToString() != "")
                        {
                            txtTotalGST.Text = dataGridView1[52, dr.Index].Value.ToString();
                        }

                        if (dataGridView1[55, dr.Index].Value != null && dataGridView1[55, dr.Index].Value.ToString() != "")
                        {
                            txtNetAmt.Text = dataGridView1[55, dr.Index].Value.ToString();
                        }

                        // Flag becomes "E" only after every read above succeeded; an exception
                        // earlier leaves Flag unchanged.
                        Flag = "E";
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name 
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The add button reads "Edit" even when the row is not an "I" row or loading fails,
        /// because Fill_Controls_From_GridView handles its own errors.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name 
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty handler: the Load event of alstTrasport runs no code here.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler: changes to the challan number text trigger nothing here.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
