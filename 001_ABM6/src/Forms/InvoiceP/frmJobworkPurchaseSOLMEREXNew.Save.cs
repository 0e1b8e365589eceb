/*
 * Loads jobwork records into a purchase invoice form, validates and saves the invoice, and handles
 * the grid and text-box events around it. The two Fill_DirectData methods read jobwork headers and
 * transactions through ObjJobworkDL. They copy header values into the form's controls, add one
 * grid row per transaction, run AmiGridView.InvoiceGridCalculate and copy columns 28 and 35 of the
 * last grid row into txtP and txtTotal. btnSave_Click checks the controls, asks ObjPurchaseDL
 * about duplicates, fills ObjInvoice through Set_DataObject and saves it as a new or edited record
 * according to SaveFlag. The shared blnGridChanged field controls whether grid edits trigger
 * recalculation, and every handler reports exceptions with one message format shown on screen and
 * written to the exception log.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ObbeNix;
using LorraTor;
using ABM6_Item;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using Weldano;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseSOLMEREXNew : System.Windows.Forms.Form
    {
        #region "New /Edit Billing"


        /// <summary>
        /// Fills the header controls and item grid from the jobwork records returned for Id, so a
        /// purchase invoice can be started from existing jobwork.
        /// </summary>
        public void Fill_DirectData_FromJobwork(string Id)
        {
            try
            {
                List<Jobwork> lstJobwork = new List<Jobwork>();
                Jobwork objJobwork = new Jobwork();

                // The first record is read by index on the next line, so an empty result throws
                // there and the catch reports it before any control is changed.
                lstJobwork = ObjJobworkDL.Read_JobworkNewFOrDirect(Id);
                // Only the first record supplies customer, supplier, date, suffix and remarks;
                // later records add only their invoice and bale numbers.
                objJobwork = lstJobwork[0];

                string str = "";
                string strBaleNo = "";

                // Builds comma-separated lists. For invoice numbers 12 and 15 the loop produces
                // "12,15," and the trim below leaves "12,15".
                for (int i = 0; i < lstJobwork.Count; i++)
                {
                    str = str + lstJobwork[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNo = strBaleNo + lstJobwork[i].BaleNo__IM_BaleNo + ",";
                }
                // Removes the trailing comma. The length is zero only when the list is empty, and
                // that case has already thrown at the indexing above.
                if (str.Length > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                }

                txtChallanNo.Text = str.ToString();
                txtBaleNo.Text = strBaleNo.ToString();
                // The id goes through ToString and int.Parse, so a value outside the int range
                // throws and is reported by the catch.
                alstCustomer.SelId = int.Parse(objJobwork.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objJobwork.CustName.ToString();
                alstSupp.SelId = int.Parse(objJobwork.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = objJobwork.SuppName.ToString();
                // In this path the invoice date and the challan date both take the jobwork date.
                dtpDate.Value = objJobwork.Date__IM_Date;
                dtpChallanDate.Value = objJobwork.Date__IM_Date;
                txtSuffix.Text = objJobwork.Suffix__IM_Suffix.ToString();
                // The suffix is also kept in the Suffix field, apart from the text box.
                Suffix = objJobwork.Suffix__IM_Suffix.ToString();

                txtRemarks.Text = objJobwork.Remarks1__IM_Remarks1;

                ItemGroup objItemGroup = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                List<JobworkTransaction> lstTransaction = new List<JobworkTransaction>();
                // The transaction list is read with the form field strJobworkId and an empty
                // second argument, not with the Id parameter of this method.
                lstTransaction = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(strJobworkId, "");
                for (int i = 0; i < lstTransaction.Count; i++)
                {
                    // Rows are inserted at index i+1, so the row already at index 0 stays ahead of
                    // them. At each step the grid must already hold at least i+1 rows for the
                    // index to be valid.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // Column 0 takes a 1-based sequence number, so the first inserted row shows 1.
                    dataGridView1[0, i + 1].Value = (i + 1);
                    int ItemID = Convert.ToInt32(lstTransaction[i].ItemId__IT_ItemId.ToString());

                    // The item master is read once per row to get its group number and group name.
                    objItem = Program.ObjItemDL.ReadItem(ItemID);
                    int ItemGroupID = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());

                    // Every row carries the selected customer's id in column 1.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = ItemGroupID;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTransaction[i].ItemName.ToString();
                    // The "I" in column 10 is the marker that dataGridView1_UserDeletingRow checks
                    // before it lets a row be deleted.
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = lstTransaction[i].Remark1__IT_Remark1;
                    dataGridView1[7, i + 1].Value = lstTransaction[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[8, i + 1].Value = lstTransaction[i].DamagedPCS__IT_DamagedPCS.ToString();
                    dataGridView1[9, i + 1].Value = lstTransaction[i].SortedPcs__IT_SortedPcs.ToString();
                    dataGridView1[31, i + 1].Value = "P";

                    // Column 33 receives a double here and is assigned again below as a string.
                    // The string is the value the cell keeps.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstTransaction[i].RcvdPcs__IT_RcvdPcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstTransaction[i].RcvdPcs__IT_RcvdPcs.ToString());
                    dataGridView1[32, i + 1].Value = lstTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = lstTransaction[i].RcvdPcs__IT_RcvdPcs.ToString();

                    dataGridView1[34, i + 1].Value = lstTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstTransaction[i].SubTotal__IT_SubTotal.ToString();
                }

                // Recomputes the grid with the "F" option before the totals are read from it.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                // Reads the last grid row. With three transactions and one row before them, Count
                // is 4 and row 3 is read.
                int RowCount = dataGridView1.Rows.Count - 1;
                txtP.Text = dataGridView1[28, RowCount].Value.ToString();
                txtTotal.Text = dataGridView1[35, RowCount].Value.ToString();
            }
            catch (Exception ex)
            {
                // Any failure stops the remaining steps, so controls and rows filled before it
                // stay as they are. The message has the form "Err ~ form ~ method() : message
                // Source : source".
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Like Fill_DirectData_FromJobwork, but reads records and transactions by both Id and JID,
        /// records the jobwork ids, and fills quantities from Pcs.
        /// </summary>
        public void Fill_DirectData_FromJobworkNew(string Id, string JID)
        {
            try
            {
                List<Jobwork> lstJobwork = new List<Jobwork>();
                Jobwork objJobwork = new Jobwork();

                // The indexing on the next line throws on an empty result, and the catch reports
                // it.
                lstJobwork = ObjJobworkDL.Read_JobworkNewFOrDirectNew(Id, JID);
                objJobwork = lstJobwork[0];

                string str = "";
                string strBaleNo = "";
                string strJID = "";

                for (int i = 0; i < lstJobwork.Count; i++)
                {
                    str = str + lstJobwork[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNo = strBaleNo + lstJobwork[i].BaleNo__IM_BaleNo + ",";
                    // Collects each record's id in the same comma-joined form as the invoice and
                    // bale numbers.
                    strJID = strJID + lstJobwork[i].Id__IM_Id.ToString() + ",";
                }
                // txtJobID is written only here. Because the indexing above has already succeeded,
                // the list has at least one id, so the text box is always set when this point is
                // reached.
                if (strJID.Length > 0)
                {
                    strJID = strJID.Substring(0, strJID.Length - 1);
                    txtJobID.Text = strJID;
                }
                if (str.Length > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                }

                txtChallanNo.Text = str.ToString();
                txtBaleNo.Text = strBaleNo.ToString();
                alstCustomer.SelId = int.Parse(objJobwork.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objJobwork.CustName.ToString();
                alstSupp.SelId = int.Parse(objJobwork.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = objJobwork.SuppName.ToString();
                // This variant sets only the challan date and leaves dtpDate at its current value.
                dtpChallanDate.Value = objJobwork.Date__IM_Date;
                txtSuffix.Text = objJobwork.Suffix__IM_Suffix.ToString();
                Suffix = objJobwork.Suffix__IM_Suffix.ToString();

                txtRemarks.Text = objJobwork.Remarks1__IM_Remarks1;

                ItemGroup objItemGroup = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                List<JobworkTransaction> lstTransaction = new List<JobworkTransaction>();
                // Transactions are read with the same two arguments passed to this method.
                lstTransaction = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(Id, JID);
                for (int i = 0; i < lstTransaction.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    int ItemID = Convert.ToInt32(lstTransaction[i].ItemId__IT_ItemId.ToString());

                    objItem = Program.ObjItemDL.ReadItem(ItemID);
                    int ItemGroupID = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = ItemGroupID;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTransaction[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = lstTransaction[i].Remark1__IT_Remark1;
                    // Pieces come from Pcs here, where the other fill method uses RcvdPcs. The
                    // value is used for columns 7, 28 and 33.
                    dataGridView1[7, i + 1].Value = lstTransaction[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[8, i + 1].Value = lstTransaction[i].DamagedPCS__IT_DamagedPCS.ToString();
                    dataGridView1[9, i + 1].Value = lstTransaction[i].SortedPcs__IT_SortedPcs.ToString();
                    dataGridView1[31, i + 1].Value = "P";

                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[32, i + 1].Value = lstTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = lstTransaction[i].Pcs__IT_Pcs.ToString();

                    dataGridView1[34, i + 1].Value = lstTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstTransaction[i].SubTotal__IT_SubTotal.ToString();
                }
                // Recomputes the grid before txtP and txtTotal are copied from the last row.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                int RowCount = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RowCount - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #region "Save "
        /// <summary>
        /// Saves the invoice. Validation runs in a fixed order, and each failed check shows a
        /// message, focuses the control concerned where one is named, and returns without saving.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long ItemResult = 0;
            string strMsg = "";
            List<ABM6_Invoice.Defination.Invoice> lstInvoiceMaster = new List<ABM6_Invoice.Defination.Invoice>();
            try
            {
                // Logs the start of the method together with the current SaveFlag.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // Without the account selected in cmbsales the record cannot be saved.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Jobwork Purchase A/C.", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Each date is checked in turn. strMsg is reset between calls so that each failure
                // shows only its own message.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                strMsg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                strMsg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }



                lstInvoiceMaster = new List<ABM6_Invoice.Defination.Invoice>();
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }

                if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // ObjInvoice's id is stored in ItemId and passed as the last argument to both
                // duplicate checks.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());


                long intCustomerId = alstCustomer.SelId;

                string strPurchaseIvoiceNo = txtPurchaseInvNo.Text.ToString();


                 // int.Parse throws on non-numeric or out-of-range text, and the outer catch
                 // reports it, so nothing is saved.
                 int InvNo = (int.Parse(txtInvNo.Text));
                 // Checks whether the invoice number is already taken for the given prefix and
                 // suffix.
                 bool IsInvExist = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text, txtSuffix.Text, InvNo, ItemId);
               

                

                if (IsInvExist)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                // Checks whether this customer's purchase invoice number is already taken under
                // the given prefix.
                bool blnIsExist = ObjPurchaseDL.IsDuplicate_Record(intCustomerId, strPurchaseIvoiceNo.ToString(), txtPrefix.Text, ItemId);
                if (blnIsExist)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Set_DataObject must run before the next three checks, because they read
                // ObjInvoice's item details, bill amount and received amount.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // Blocks bills with a zero or negative amount.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }

                // A bill of 500 with 600 received is refused. Equal amounts are allowed.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // A new record is saved with an empty WhereCondition and the current user and
                // year. A result greater than zero is treated as success.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    ObjInvoice.UserId__IM_UserId = Program.UserId;
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    ItemResult = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);
                    if (ItemResult > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        // Clears the entry controls only after a successful save, so a failed save
                        // leaves the user's input in place.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    // In edit mode the id is read again and the update is targeted with a
                    // WhereCondition. For id 42 this is "IM_Id=42".
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;

                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    // Set_DataObject runs again after SaveFlag, Year and WhereCondition have been
                    // set on ObjInvoice.
                    Set_DataObject();
                    ItemResult = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);
                    if (ItemResult > 0)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        // Close does not end the method, so the steps after this branch still run
                        // after an update.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }


                int intMaxInvNo = 0;

                // The next invoice number is fetched after every path through the branches,
                // including a failed save or a SaveFlag that is neither "New" nor "Edit".
                intMaxInvNo = ObjPurchaseDL.GetInvNo(txtPrefix.Text, txtSuffix.Text);
                // Setting the text raises txtInvNo_TextChanged, which refreshes txtInvoiceNo and
                // overwrites txtBaleNo.
                txtInvNo.Text = intMaxInvNo.ToString();
             
                // Clearing the flag first means the grid event handlers skip recalculation while
                // the grid is emptied below.
                blnGridChanged = false;

                if (ItemResult > 0)
                {
                    // After a successful save the rows and columns are removed and AddColumns
                    // rebuilds the column layout.
                    dataGridView1.Rows.Clear();
					dataGridView1.Columns.Clear();
                    AddColumns();
                }
                long bnlResult = ItemResult;
                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
                // Closes the form only when the save or update returned a positive result.
                if (ItemResult > 0)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    


        public void Direct_Print_AfterSave(long Id,string PrintFlag)
        {
            try
            {
             
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// Asks for confirmation before closing the form. Choosing No leaves the form and its data
        /// unchanged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dlgResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.No)
                {
                    return;
                }
                // The form is closed here in every mode once the user confirms.
                this.Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Keeps the formatted invoice number and the bale number in step with the numeric invoice
        /// number.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvoiceNo=0;
                // Empty text is treated as invoice number 0.
                if (txtInvNo.Text.Length > 0)
                {
                    // Non-numeric text throws here, and the catch reports it, so txtInvoiceNo and
                    // txtBaleNo keep their previous values.
                    InvoiceNo =System.Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber((Int64)InvoiceNo);

                // Replaces any comma-joined bale list that a fill method wrote earlier with the
                // invoice number text.
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region "dataGrid View1"
        /// <summary>
        /// Moving between cells recomputes the grid and totals, but only while blnGridChanged is
        /// set.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                
           
                if(blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    // Totals are read from the last row. On a grid with no rows the index is -1,
                    // and the resulting exception is reported by the catch.
                    int rCnt = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rCnt - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rCnt - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Relabels the add button to "Edit" and then calls Fill_Controls_From_GridView for the
        /// clicked grid.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion


        /// <summary>
        /// Runs for value changes made in code as well as by the user, so whether the fill methods
        /// trigger recalculation for each cell they set depends on blnGridChanged at that time.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if(blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int rCnt = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rCnt - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, rCnt - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
          

        }

        /// <summary>
        /// Lets the user delete only rows marked "I" in column 10, and refuses every deletion while
        /// Flag is "E".
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While an edit is in progress, the deletion is cancelled and the row stays
                // visible.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                long CurrentItemCount = dataGridView1.Rows.Count;


                string strItemTableStatus = "";
                int CurrentRow = e.Row.Index;




                {
                    // A null value in column 10 throws here. The catch does not set e.Cancel, so
                    // in that case the grid goes on to delete the row.
                    if (dataGridView1[10, CurrentRow].Value.ToString() == "I")
                    {
                        strItemTableStatus = "T";
                    }
                }


                if (strItemTableStatus == "T")
                {
                    // The same row-cancel arguments are passed on to Delete_RowFrom_ItemGridView,
                    // and the name logged is taken from the grid's current cell.
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + this.dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    // Rows without the "I" marker are kept by cancelling the deletion.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #region "Delete Controls/ DataGridView"

        /// <summary>
        /// This event fires after the grid has removed the row, so Fill_SequenceNo runs over the
        /// rows that remain.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        /// <summary>
        /// Passes the text box by reference to KeyPressValidation together with the key event.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all text on entry lets the next typed value replace the whole quantity instead
        /// of being appended to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the whole rate on entry so that typing replaces it.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the whole item remark on entry so that typing replaces it.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the whole LR number on entry so that typing replaces it.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When the form handles the key press, Enter (character 13) is turned into a Tab so focus
        /// moves to the next control.
        /// </summary>
        private void frmJobworkPurchaseSOLMEREXNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the customer list also sends a Tab, so pressing Enter after choosing a customer
        /// moves on to the next field.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
