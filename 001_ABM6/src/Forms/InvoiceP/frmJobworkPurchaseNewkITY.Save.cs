/*
 * Code-behind for the jobwork purchase invoice form. It fills the header and item grid from one or
 * more jobwork records, validates and saves the invoice through ObjPurchaseDL, and handles grid,
 * cancel and key events. The two Fill_DirectData methods and the grid handlers share
 * dataGridView1's fixed column layout: column 10 holds a row-type marker, 28 holds pieces and 35
 * holds the amount, and the last row's 28 and 35 feed txtP and txtTotal. The blnGridChanged flag
 * gates recalculation, SaveFlag chooses between insert and update, and Flag "E" blocks row
 * deletion while a row is being edited.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;

using Weldano;

using LorraTor;

using ABM6_Item;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.InvoiceP
{
    using Item = ABM6_Item.Item;
    public partial class frmJobworkPurchaseNewkITY : Form
    {
        /// <summary>
        /// Loads the jobwork records for Id into the form's header and item grid. Only lstJob[0]
        /// supplies customer, supplier, dates, suffix and remarks; every record adds to the challan
        /// and bale lists. An empty result makes lstJob[0] throw, which lands in the catch, so
        /// nothing is filled.
        /// </summary>
        public void Fill_DirectData_FromJobwork(string Id)
        {
            try
            {
                List<Jobwork> lstJob = new List<Jobwork>();
                Jobwork objJob = new Jobwork();
                lstJob = ObjJobworkDL.Read_JobworkNewFOrDirect(Id);
                objJob = lstJob[0];


                string st1 = "";
                string st2 = "";
                // Each record's invoice number and bale number is appended with a trailing comma.
                // For example, invoices 12 and 15 give "12,15,", which the trims below turn into
                // "12,15".
                for (int i = 0; i < lstJob.Count; i++)
                {
                    st1 = st1 + lstJob[i].InvoiceNumber__IM_InvoiceNo + ",";
                    st2 = st2 + lstJob[i].BaleNo__IM_BaleNo + ",";
                }
                // The length guard keeps Substring from getting a negative length when the list is
                // empty.
                if (st1.Length > 0)
                {
                    st1 = st1.Substring(0, st1.Length - 1);
                }
                if (st2.Length > 0)
                {
                    st2 = st2.Substring(0, st2.Length - 1);
                }

                txtChallanNo.Text = st1.ToString();
                txtBaleNo.Text = st2.ToString();

                // Int32.Parse goes through ToString, so a null or non-numeric id throws here and
                // aborts the rest of the fill.
                alstCustomer.SelId = Int32.Parse(objJob.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objJob.CustName.ToString();
                alstSupp.SelId = Int32.Parse(objJob.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = objJob.SuppName.ToString();

                // The invoice date and the challan date both take the first jobwork record's date.
                dtpDate.Value = objJob.Date__IM_Date;
                dtpChallanDate.Value = objJob.Date__IM_Date;

                txtSuffix.Text = objJob.Suffix__IM_Suffix.ToString();
                // Suffix is kept in the form field as well as the text box, so later code can read
                // it without the control.
                Suffix = objJob.Suffix__IM_Suffix.ToString();
                txtRemarks.Text = objJob.Remarks1__IM_Remarks1;

                Item objItem = new Item();
                List<JobworkTransaction> lstJTrans = new List<JobworkTransaction>();
                // The transaction lines are read with strJobworkId and an empty second key, not
                // with the Id parameter used for the header query above.
                lstJTrans = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(strJobworkId, "");
                for (int i = 0; i < lstJTrans.Count; i++)
                {
                    // Rows are inserted from index 1, after row 0. DataGridView rejects an insert
                    // index greater than Rows.Count, so the grid must already hold at least one
                    // row before this loop runs.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    int ItemID = Convert.ToInt32(lstJTrans[i].ItemId__IT_ItemId.ToString());
                    // Each line does its own item lookup to get the group number and group name
                    // for columns 2 and 3.
                    objItem = Program.ObjItemDL.ReadItem(ItemID);
                    int Groupno = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    // Column 1 takes the selected customer id, which was set from the first
                    // jobwork record above.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = Groupno;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstJTrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstJTrans[i].ItemName.ToString();
                    // Column 10 is set to "I". dataGridView1_UserDeletingRow lets the user delete
                    // only rows with this marker.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = lstJTrans[i].Remark1__IT_Remark1;
                    dataGridView1[7, i + 1].Value = lstJTrans[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[8, i + 1].Value = lstJTrans[i].DamagedPCS__IT_DamagedPCS.ToString();
                    dataGridView1[9, i + 1].Value = lstJTrans[i].SortedPcs__IT_SortedPcs.ToString();
                    dataGridView1[31, i + 1].Value = "P";
                    // Column 33 is written twice in this loop, first as a double and then as the
                    // received-pieces string. The later string write is the value the cell keeps.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstJTrans[i].RcvdPcs__IT_RcvdPcs.ToString());
                    // Column 28 holds pieces as a double. The grid total and txtP are read from
                    // this column.
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstJTrans[i].RcvdPcs__IT_RcvdPcs.ToString());
                    dataGridView1[32, i + 1].Value = lstJTrans[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = lstJTrans[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[34, i + 1].Value = lstJTrans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstJTrans[i].SubTotal__IT_SubTotal.ToString();
                }

                // The last grid row's column 28 and 35 values fill txtP and txtTotal. A null Value
                // in either cell throws on ToString and is reported by the catch.
                int Row = dataGridView1.Rows.Count - 1;
                txtP.Text = dataGridView1[28, Row].Value.ToString();
                txtTotal.Text = dataGridView1[35, Row].Value.ToString();
            }
            catch (Exception ex)
            {
                // The catch shows and logs a message in the form "Err ~ <form name> ~ <method>() :
                // <message> Source : <source>". The method then returns normally, leaving the form
                // partly filled. The handlers below use the same pattern.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like Fill_DirectData_FromJobwork, but reads both the records and their lines using
        /// the Id and JID pair. It also collects the jobwork record ids into txtJobID and sets only
        /// the challan date, leaving dtpDate as it was.
        /// </summary>
        public void Fill_DirectData_FromJobworkNew(string Id, string JID)
        {
            try
            {
                List<Jobwork> lstJob = new List<Jobwork>();
                Jobwork objJob = new Jobwork();
                lstJob = ObjJobworkDL.Read_JobworkNewFOrDirectNew(Id, JID);
                objJob = lstJob[0];

                string st1 = "";
                string st2 = "";
                string st3 = "";
                // Three comma lists are built at once: invoice numbers (st1), record ids (st2) and
                // bale numbers (st3). For example, ids 4 and 9 give "4,9" in txtJobID.
                for (int i = 0; i < lstJob.Count; i++)
                {
                    st1 = st1 + lstJob[i].InvoiceNumber__IM_InvoiceNo + ",";
                    st3 = st3 + lstJob[i].BaleNo__IM_BaleNo + ",";
                    st2 = st2 + lstJob[i].Id__IM_Id.ToString() + ",";
                }

                // txtJobID is written only when at least one id was collected, so an earlier value
                // stays if the list is empty. The lstJob[0] access above would already have thrown
                // in that case.
                if (st2.Length > 0)
                {
                    st2 = st2.Substring(0, st2.Length - 1);
                    txtJobID.Text = st2;
                }
                if (st1.Length > 0)
                {
                    st1 = st1.Substring(0, st1.Length - 1);
                }
                if (st3.Length > 0)
                {
                    st3 = st3.Substring(0, st3.Length - 1);
                }
                txtChallanNo.Text = st1.ToString();
                txtBaleNo.Text = st3.ToString();

                alstCustomer.SelId = Int32.Parse(objJob.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objJob.CustName.ToString();
                alstSupp.SelId = Int32.Parse(objJob.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = objJob.SuppName.ToString();

                dtpChallanDate.Value = objJob.Date__IM_Date;

                txtSuffix.Text = objJob.Suffix__IM_Suffix.ToString();
                Suffix = objJob.Suffix__IM_Suffix.ToString();
                txtRemarks.Text = objJob.Remarks1__IM_Remarks1;

                Item objItem = new Item();
                List<JobworkTransaction> lstJTrans = new List<JobworkTransaction>();
                // Unlike the older fill, the lines are queried with the same Id and JID pair as
                // the header.
                lstJTrans = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(Id, JID);
                for (int i = 0; i < lstJTrans.Count; i++)
                {
                    // The same row-0 precondition and column layout apply here as in
                    // Fill_DirectData_FromJobwork.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    int ItemID = Convert.ToInt32(lstJTrans[i].ItemId__IT_ItemId.ToString());
                    objItem = Program.ObjItemDL.ReadItem(ItemID);
                    int Groupno = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = Groupno;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstJTrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstJTrans[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = lstJTrans[i].Remark1__IT_Remark1;
                    dataGridView1[7, i + 1].Value = lstJTrans[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[8, i + 1].Value = lstJTrans[i].DamagedPCS__IT_DamagedPCS.ToString();
                    dataGridView1[9, i + 1].Value = lstJTrans[i].SortedPcs__IT_SortedPcs.ToString();
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstJTrans[i].RcvdPcs__IT_RcvdPcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstJTrans[i].RcvdPcs__IT_RcvdPcs.ToString());
                    dataGridView1[32, i + 1].Value = lstJTrans[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = lstJTrans[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[34, i + 1].Value = lstJTrans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstJTrans[i].SubTotal__IT_SubTotal.ToString();
                }

                int Row = dataGridView1.Rows.Count - 1;
                txtP.Text = dataGridView1[28, Row].Value.ToString();
                txtTotal.Text = dataGridView1[35, Row].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region ---------------------------- Save Click -------------------------------------

        /// <summary>
        /// Saves the invoice after a fixed chain of checks. Each failed check shows a message,
        /// usually focuses the offending control, and returns before anything is written. The order
        /// is: purchase account set, three dates, required fields, duplicate numbers, then
        /// ObjInvoice content.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long SavedId;
            string ErrorMessage;
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // An empty cmbsales means the jobwork purchase account variable was not set, so
                // nothing can be saved.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Jobwork Purchase A/C.", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                //Validation Date
                SavedId = 0;
                ErrorMessage = "";
                // Validate_Date_License fills ErrorMessage on failure. ErrorMessage is reset
                // before each of the three calls so a message from one date does not carry into
                // the next.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref ErrorMessage))
                {
                    MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                ErrorMessage = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref ErrorMessage))// Challan Date
                {
                    MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }
                ErrorMessage = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref ErrorMessage))
                {
                    MessageBox.Show(ErrorMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }

                // The else-if chain reports only the first empty field among invoice number,
                // worker and purchase invoice number.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }
                else if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }
                else if (txtPurchaseInvNo.Text == "")
                {
                    MessageBox.Show("Please Enter PurchaseInvNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                else
                {
                    // ItemId takes the current invoice's own id. It is passed to both duplicate
                    // checks, which also take the prefix.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    long MIAID = alstCustomer.SelId;
                    string PrchInvNo = txtPurchaseInvNo.Text.ToString();
                    // Int32.Parse throws on non-numeric invoice text. The catch reports it and
                    // nothing is saved.
                    int InvNo = Int32.Parse(txtInvNo.Text.ToString());
                    // This rejects an invoice number already used with the same prefix and suffix.
                    bool OK = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo, ItemId);
                    if (OK)
                    {
                        MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtInvNo.Focus();
                        return;
                    }
                    // This rejects a purchase invoice number already recorded for the same worker
                    // and prefix.
                    bool OK1 = ObjPurchaseDL.IsDuplicate_Record(MIAID, PrchInvNo.ToString(), txtPrefix.Text.ToString(), ItemId);
                    if (OK1)
                    {
                        MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtPurchaseInvNo.Focus();
                        return;
                    }



                    // Set_DataObject must run before the content checks below, because they read
                    // ObjInvoice.InvoiceItemDetail, BillAmt and ReceivedAmount.
                    Set_DataObject();
                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        cmbGroup.Focus();
                        return;
                    }
                    // A bill of zero or less is refused outright.
                    if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                    {
                        MessageBox.Show("You Can Not Save Zero Amount Bill ");
                        return;
                    }
                    // The received amount may not exceed the bill. For example, bill 500 with 600
                    // received is refused, while 500 with 500 passes.
                    if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                    {
                        MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }




                    // Only "New" and "Edit" save; any other flag skips saving and returns
                    // before the closing steps below.
                    if (SaveFlag == "New")
                    {
                        // A new record is saved with an empty WhereCondition and is stamped with
                        // the current user and year.
                        ObjInvoice.SaveFlag = "New";
                        ObjInvoice.WhereCondition = "";
                        ObjInvoice.UserId__IM_UserId = Program.UserId;
                        ObjInvoice.Year__IM_Year = Program.CurrentYear;
                        SavedId = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);

                        // A positive return from Save_InJobworkForQuadalio counts as success. Zero
                        // or less is reported as not saved.
                        if (SavedId > 0)
                        {
                            LogMessage = "Record Succesfully Saved ";
                            MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            // Clear_Controls resets the entry controls only after a successful
                            // insert.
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
                        ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                        ObjInvoice.Year__IM_Year = Program.CurrentYear;
                        ObjInvoice.SaveFlag = "Edit";
                        // For an edit, WhereCondition targets the record's own id. For example, id
                        // 42 gives "IM_Id=42".
                        ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                        // Set_DataObject runs again here, after the edit flag, year and
                        // WhereCondition have been set on ObjInvoice.
                        Set_DataObject();
                        SavedId = Convert.ToInt64(ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice));
                        if (SavedId > 0)
                        {
                            LogMessage = "Record Update Successfully";
                            MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            Clear_Controls();
                            // After a successful update the form clears and closes.
                            this.Close();
                        }
                        else
                        {
                            LogMessage = "Record are Not Updated.";
                            MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                        }
                    }

                    // This stops on a failed save, and also when SaveFlag was neither "New" nor
                    // "Edit" and SavedId is still 0.
                    if (SavedId <= 0)
                    {
                        return;
                    }

                    // After a successful save, the form closes and the next invoice number for the
                    // current prefix and suffix is fetched into txtInvNo.
                    int InvoiceNo = 0;

                    this.Close();
                    InvoiceNo = ObjPurchaseDL.GetInvNo(txtPrefix.Text, txtSuffix.Text.ToString());
                    txtInvNo.Text = InvoiceNo.ToString();


                    // blnGridChanged is cleared before the grid is emptied. The CurrentCellChanged
                    // and CellValueChanged handlers then skip recalculation and the last-row reads
                    // while rows and columns are removed.
                    blnGridChanged = false;
                    if (SavedId > 0)
                    {
                        // Columns are cleared along with rows, so AddColumns must rebuild the
                        // layout that the fill methods and grid handlers index into.
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        AddColumns();
                    }

                    alstCustomer.Focus();
                    Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~  End.");
                } //End of All Validation
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion ------------------------------- End of Save ------------------------------------

        /// <summary>
        /// Prints after a save, given a record id and a print flag. Any exception raised inside is
        /// shown and logged the same way as the other handlers.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region ----------- On Form Event ----------------
        /// <summary>
        /// Asks for confirmation before closing. Only an explicit No keeps the form open; a Yes or
        /// any other result closes it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                {
                    DialogResult dlgResult = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult != DialogResult.No)
                    {
                    }
                    else
                        return;
                }
                this.Close();
                // Edit and View modes reach a second Close call after the one above.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Looks up the formatted invoice number for the typed number and copies the raw text into
        /// txtBaleNo.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int Inv = 0;
                // Empty text sends 0 to GetInvoiceNumber. Non-numeric text makes Convert.ToInt32
                // throw, so the error message appears on that keystroke.
                if (txtInvNo.Text.Length > 0)
                {
                    Inv = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Inv);
                // The bale number follows the invoice number text on every change, replacing what
                // the fill methods wrote.
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the grid with mode "F" and refreshes the pieces and total boxes from the
        /// last row. This runs only while blnGridChanged is set, which keeps the form's own bulk
        /// changes from triggering it.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    // Rows.Count - 1 is the last row. Its column 28 and 35 values become the
                    // displayed pieces and total.
                    int i = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }





        /// <summary>
        /// Switches the add button to "Edit" before Fill_Controls_From_GridView copies the current
        /// row into the entry controls.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Uses the same recalculation as dataGridView1_CurrentCellChanged, so a changed cell value
        /// updates txtP and txtTotal right away.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    int i = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Decides whether a row the user is deleting may go.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While a row edit is running (Flag "E"), deletion is cancelled and the row is
                // made visible again, so the grid and entry controls stay in step.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                string Jobwork = "";
                int Row = e.Row.Index;
                // Only rows with marker "I" in column 10 are handed to
                // Delete_RowFrom_ItemGridView. Any other row is cancelled. A null marker throws on
                // ToString, and because the catch does not set e.Cancel, that deletion goes ahead.
                if (dataGridView1[10, Row].Value.ToString() == "I")
                {
                    Jobwork = "T";
                }
                if (Jobwork == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fill_SequenceNo runs after the row has been removed, so the numbering covers only the
        /// remaining rows.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion --------------- End of Form Event -------------
        /// <summary>
        /// KeyPressValidation gets the text box by ref along with the key event and decides whether
        /// the key is kept.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all on entry lets the next typed value replace the old one instead of being
        /// appended to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Turns Enter (char 13) into a Tab so the Enter key moves focus to the next control. A
        /// form-level KeyPress only sees child-control keys when KeyPreview is on.
        /// </summary>
        private void frmJobworkPurchaseNewkITY_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                { SendKeys.Send("{TAB}"); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Gives the customer list the same Enter-to-Tab behaviour, so Enter moves focus on from
        /// the worker selection.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                { SendKeys.Send("{TAB}"); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
