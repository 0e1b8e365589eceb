/*
 * Loads jobwork records into a jobwork purchase form and saves the result as a purchase invoice.
 * Two fill methods read jobwork headers and item lines through ObjJobworkDL, copy them into the
 * header controls and the item grid, then recalculate the grid and copy the last row's columns 28
 * and 35 into txtP and txtTotal. btnSave_Click validates the header, rejects duplicate invoice
 * numbers, builds ObjInvoice through Set_DataObject and hands it to ObjPurchaseDL as a new or
 * edited record according to SaveFlag. The grid handlers share blnGridChanged to decide when
 * totals are recalculated, and the "I" marker in column 10 decides which rows a user may delete.
 * The other handlers confirm closing, derive the invoice number text, select text on entry and
 * turn Enter into Tab.
 */
#region Using directives

using System;
using System.Windows.Forms;
using ABM6_Invoice;
using System.Collections.Generic;
using Weldano;
using ObbeNix;
using ABM6_Invoice.Defination;
using ABM6_Item;

#endregion

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseMSTNew : Form
    {
        #region Direct To Invoice

        /// <summary>
        /// Fills the form from the jobwork records returned for Id. Header controls come from the
        /// first record, invoice and bale numbers are comma-joined from all records, and each item
        /// line becomes one grid row. An empty result makes ObjLstSDL[0] throw, so the catch block
        /// reports it and no control is filled.
        /// </summary>
        public void Fill_DirectData_FromJobwork(string Id)
        {
            try
            {
                List<Jobwork> ObjLstSDL = new List<Jobwork>();
                ObjLstSDL = ObjJobworkDL.Read_JobworkNewFOrDirect(Id);
                Jobwork ObjSDl = new Jobwork();
                // Worker, supplier, dates, suffix and remarks come only from this first record;
                // the other records add just their invoice and bale numbers.
                ObjSDl = ObjLstSDL[0];

                    string InvoiceNo = "";
                    string BaleNo = "";

                    // Each value is appended with a trailing comma so the loop needs no first-item
                    // check. Example: records with invoice numbers 12 and 15 build "12,15,", which
                    // becomes "12,15" below.
                    for (int y = 0; y < ObjLstSDL.Count; y++)
                    {
                        InvoiceNo = InvoiceNo + ObjLstSDL[y].InvoiceNumber__IM_InvoiceNo + ",";
                        BaleNo = BaleNo + ObjLstSDL[y].BaleNo__IM_BaleNo + ",";
                    }

                    // With at least one record the string always ends in a comma, so this drops
                    // exactly that character; the guard keeps Substring from getting a length of
                    // -1.
                    if (InvoiceNo.Length > 0)
                    {
                        InvoiceNo = InvoiceNo.Substring(0, InvoiceNo.Length - 1);
                    }

                    if (BaleNo.Length > 0)
                    {
                        BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                    }

                    txtChallanNo.Text = InvoiceNo.ToString();
                    txtBaleNo.Text = BaleNo.ToString();

                    // Int32.Parse on the ToString text throws FormatException for a non-numeric
                    // id, which stops the fill partway with only some header controls set.
                    alstCustomer.SelId = Int32.Parse(ObjSDl.CustomerId__IM_CustId.ToString());
                    alstCustomer.SelText = ObjSDl.CustName.ToString();
                    alstSupp.SelId = Int32.Parse(ObjSDl.SuppId__IM_SuppId.ToString());
                    alstSupp.SelText = ObjSDl.SuppName.ToString();
                    // Both date pickers take the jobwork date here, while
                    // Fill_DirectData_FromJobworkNew sets only the challan date.
                    dtpDate.Value = ObjSDl.Date__IM_Date;
                    dtpChallanDate.Value = ObjSDl.Date__IM_Date;
                    txtSuffix.Text = ObjSDl.Suffix__IM_Suffix.ToString();
                    Suffix = ObjSDl.Suffix__IM_Suffix.ToString();
                    txtRemarks.Text = ObjSDl.Remarks1__IM_Remarks1;

                ItemGroup ObjIGDL = new ItemGroup();
                ABM6_Item.Item ObjItemDl = new ABM6_Item.Item();

                List<JobworkTransaction> ObjLstDl = new List<JobworkTransaction>();
                // Item lines are read with the form field strJobworkId and an empty second key, so
                // they don't depend on the Id parameter.
                ObjLstDl = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(strJobworkId, "");

                #region Fill Value in Data Grid View

                int ItemID;
                int GroupId;

                for (int x = 0; x < ObjLstDl.Count; x++)
                {
                    // Rows are inserted from index 1 onward and row 0 stays in place, so the grid
                    // must already hold at least one row. Column 0 gets a 1-based sequence: the
                    // third line (x = 2) goes to row 3 and shows 3.
                    dataGridView1.Rows.Insert(x + 1, 1);
                    dataGridView1[0, x + 1].Value = x + 1;

                    ItemID = System.Convert.ToInt32(ObjLstDl[x].ItemId__IT_ItemId.ToString());
                    // ReadItem is called once per line to get the group number and group name for
                    // columns 2 and 3.
                    ObjItemDl = Program.ObjItemDL.ReadItem(ItemID);
                    GroupId = System.Convert.ToInt32(ObjItemDl.GroupNo__IM_GrpNo.ToString());

                    // Column 1 takes the worker id set above, so the header must be filled before
                    // this loop runs.
                    dataGridView1[1, x + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, x + 1].Value = GroupId;
                    dataGridView1[3, x + 1].Value = ObjItemDl.GroupName;
                    dataGridView1[4, x + 1].Value = ObjLstDl[x].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, x + 1].Value = ObjLstDl[x].ItemName.ToString();
                    // The "I" in column 10 is the marker dataGridView1_UserDeletingRow checks
                    // before it lets a row be deleted.
                    dataGridView1[10, x + 1].Value = "I";
                    dataGridView1[6, x + 1].Value = ObjLstDl[x].Remark1__IT_Remark1;
                    dataGridView1[7, x + 1].Value = ObjLstDl[x].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[8, x + 1].Value = ObjLstDl[x].DamagedPCS__IT_DamagedPCS.ToString();
                    dataGridView1[9, x + 1].Value = ObjLstDl[x].SortedPcs__IT_SortedPcs.ToString();
                    dataGridView1[31, x + 1].Value = "P";
                    // Column 28 holds the received pieces as a double, and its last-row value is
                    // copied to txtP after the recalculation.
                    dataGridView1[33, x + 1].Value = System.Convert.ToDouble(ObjLstDl[x].RcvdPcs__IT_RcvdPcs.ToString());
                    dataGridView1[28, x + 1].Value = System.Convert.ToDouble(ObjLstDl[x].RcvdPcs__IT_RcvdPcs.ToString());
                    dataGridView1[32, x + 1].Value = ObjLstDl[x].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, x + 1].Value = ObjLstDl[x].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[34, x + 1].Value = ObjLstDl[x].Rate__IT_Rate.ToString();
                    dataGridView1[35, x + 1].Value = ObjLstDl[x].SubTotal__IT_SubTotal.ToString();
                }

                #endregion

                // Recalculates the grid in mode "F" once all rows are in place; the last-row
                // values below are read only after this call.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                int LastRow = dataGridView1.Rows.Count - 1;

                // Value.ToString throws if the last-row cell is null, and the exception ends up in
                // the catch block.
                txtP.Text = dataGridView1[28, LastRow].Value.ToString();
                txtTotal.Text = dataGridView1[35, LastRow].Value.ToString();

            }
            catch (Exception ex)
            {
                // The error text joins the form's Name, the method name taken by reflection, and
                // the exception's message and source, e.g. "Err ~ <form name> ~
                // Fill_DirectData_FromJobwork()  :   <message> Source : <source>". It is shown and
                // then written to the exception log, and every handler below repeats this pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like Fill_DirectData_FromJobwork, with these differences: header and item reads
        /// are filtered by both Id and JID, the joined jobwork ids go to txtJobID, pieces come from
        /// Pcs instead of RcvdPcs, and dtpDate is left unchanged.
        /// </summary>
        public void Fill_DirectData_FromJobworkNew(string Id, string JID)
        {
            try
            {
                List<Jobwork> ObjLstSDL = new List<Jobwork>();
                ObjLstSDL = ObjJobworkDL.Read_JobworkNewFOrDirectNew(Id, JID);
                Jobwork ObjSDl = new Jobwork();
                ObjSDl = ObjLstSDL[0];

                string InvoiceNo = "";
                string BaleNo = "";
                string JobID = "";

                // Three parallel joins: for example, records with ids 4 and 9 produce "4,9" in
                // txtJobID beside their invoice and bale lists.
                for (int y = 0; y < ObjLstSDL.Count; y++)
                {
                    InvoiceNo = InvoiceNo + ObjLstSDL[y].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNo = BaleNo + ObjLstSDL[y].BaleNo__IM_BaleNo + ",";
                    JobID = JobID + ObjLstSDL[y].Id__IM_Id.ToString() + ",";
                }

                // Of the two fill methods, only this one writes txtJobID.
                if (JobID.Length > 0)
                {
                    JobID = JobID.Substring(0, JobID.Length - 1);
                    txtJobID.Text = JobID;
                }

                if (InvoiceNo.Length > 0)
                {
                    InvoiceNo = InvoiceNo.Substring(0, InvoiceNo.Length - 1);
                }

                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                }

                txtChallanNo.Text = InvoiceNo.ToString();
                txtBaleNo.Text = BaleNo.ToString();

                alstCustomer.SelId = Int32.Parse(ObjSDl.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjSDl.CustName.ToString();
                alstSupp.SelId = Int32.Parse(ObjSDl.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = ObjSDl.SuppName.ToString();
                dtpChallanDate.Value = ObjSDl.Date__IM_Date;
                txtSuffix.Text = ObjSDl.Suffix__IM_Suffix.ToString();
                Suffix = ObjSDl.Suffix__IM_Suffix.ToString();
                txtRemarks.Text = ObjSDl.Remarks1__IM_Remarks1;

                ItemGroup ObjIGDL = new ItemGroup();
                ABM6_Item.Item ObjItemDl = new ABM6_Item.Item();

                List<JobworkTransaction> ObjLstDl = new List<JobworkTransaction>();
                // Item lines are read with the same Id and JID pair as the header records, so
                // header and grid describe the same jobwork set.
                ObjLstDl = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(Id, JID);

                #region Fill Value in Data Grid View

                int ItemID;
                int GroupId;

                for (int x = 0; x < ObjLstDl.Count; x++)
                {
                    dataGridView1.Rows.Insert(x + 1, 1);
                    dataGridView1[0, x + 1].Value = x + 1;

                    ItemID = System.Convert.ToInt32(ObjLstDl[x].ItemId__IT_ItemId.ToString());
                    ObjItemDl = Program.ObjItemDL.ReadItem(ItemID);
                    GroupId = System.Convert.ToInt32(ObjItemDl.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, x + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, x + 1].Value = GroupId;
                    dataGridView1[3, x + 1].Value = ObjItemDl.GroupName;
                    dataGridView1[4, x + 1].Value = ObjLstDl[x].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, x + 1].Value = ObjLstDl[x].ItemName.ToString();
                    dataGridView1[10, x + 1].Value = "I";
                    dataGridView1[6, x + 1].Value = ObjLstDl[x].Remark1__IT_Remark1;
                    // Columns 7, 28 and 33 take Pcs here, where the first fill method uses
                    // RcvdPcs.
                    dataGridView1[7, x + 1].Value = ObjLstDl[x].Pcs__IT_Pcs.ToString();
                    dataGridView1[8, x + 1].Value = ObjLstDl[x].DamagedPCS__IT_DamagedPCS.ToString();
                    dataGridView1[9, x + 1].Value = ObjLstDl[x].SortedPcs__IT_SortedPcs.ToString();
                    dataGridView1[31, x + 1].Value = "P";
                    dataGridView1[33, x + 1].Value = System.Convert.ToDouble(ObjLstDl[x].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, x + 1].Value = System.Convert.ToDouble(ObjLstDl[x].Pcs__IT_Pcs.ToString());
                    dataGridView1[32, x + 1].Value = ObjLstDl[x].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, x + 1].Value = ObjLstDl[x].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, x + 1].Value = ObjLstDl[x].Rate__IT_Rate.ToString();
                    dataGridView1[35, x + 1].Value = ObjLstDl[x].SubTotal__IT_SubTotal.ToString();
                }

                #endregion

                #region Calculate Sum of Item_Pcs & Amt.

                // As in the first fill method, the totals are read from the last row only after
                // this call has run.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                #endregion

                //Calculate sum of Item Amt.
                int RowNo = dataGridView1.Rows.Count;

                // RowNo - 1 is the index of the last row, the same row LastRow points to in the
                // first fill method.
                txtP.Text = dataGridView1[28, RowNo - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RowNo - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Each check below shows a warning, focuses the offending control and returns before
        /// anything is written. Only when all checks pass is ObjInvoice built and saved. The
        /// item-count and amount checks must follow Set_DataObject because they read values that
        /// only it puts into ObjInvoice.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The start log entry records SaveFlag, which later picks insert ("New") or update
                // ("Edit").
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                // An empty cmbsales text blocks saving before any other check runs.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Jobwork Purchase A/C.", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }

                Int64 Pur_Id = 0;
                string strErrors = "";
                // Each of the three dates goes through Validate_Date_License, which gets strErrors
                // by reference and whose text is shown on failure. strErrors is reset before each
                // call so the message shown belongs to that date's check.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strErrors))
                {
                    System.Windows.Forms.MessageBox.Show(strErrors, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                strErrors = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strErrors))
                {
                    System.Windows.Forms.MessageBox.Show(strErrors, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                strErrors = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strErrors))
                {
                    System.Windows.Forms.MessageBox.Show(strErrors, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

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
                // ItemId is taken from the Id that ObjInvoice already holds, before Set_DataObject
                // runs, and is passed to both duplicate checks below.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());


                Int64 CustId = alstCustomer.SelId;


                string PurInvNo;
                PurInvNo = txtPurchaseInvNo.Text.ToString();

                // Int32.Parse throws FormatException for non-numeric invoice text, so the catch
                // block reports it and nothing is saved.
                int strInvNo = Int32.Parse(txtInvNo.Text.ToString());
                // The first duplicate check looks at prefix, suffix and invoice number together.
                bool IsDuplicateInvNo = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), strInvNo, ItemId);

                if (IsDuplicateInvNo == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    txtInvNo.Focus();
                    return;
                }


                // The second duplicate check looks at worker id, purchase invoice number and
                // prefix.
                bool IsDuplicateMill = ObjPurchaseDL.IsDuplicate_Record(CustId, PurInvNo.ToString(), txtPrefix.Text.ToString(), ItemId);
                if (IsDuplicateMill == true)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Builds ObjInvoice from the form; the three checks below read InvoiceItemDetail,
                // BillAmt__IM_BillAmt and ReceivedAmount from it.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // A bill of 0 or less is rejected. A bill equal to ReceivedAmount passes the next
                // check: a 500 bill with 500 received saves, but 500 with 600 received does not.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }

                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    System.Windows.Forms.MessageBox.Show("You Can Not Save this Record... " + System.Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A SaveFlag other than "New" or "Edit" skips both branches, so Pur_Id stays 0 and
                // the code only refreshes the invoice number below.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition goes with the "New" flag, while the Edit branch sets
                    // it to the record's IM_Id.
                    ObjInvoice.WhereCondition = "";

                    ObjInvoice.UserId__IM_UserId = Program.UserId;
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;

                    Pur_Id = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);

                    // A positive Pur_Id counts as success. A value of 0 or less shows "Record Not
                    // Saved" and leaves the entries in place for correction.
                    if (Pur_Id > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";

                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        // After a successful insert, Clear_Controls resets the form for the next
                        // entry.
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
                    // Example: an invoice whose Id is 42 gets the WhereCondition "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    Set_DataObject();

                    Pur_Id = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);

                    // For an update, success is taken as a returned id greater than 0.
                    if (Pur_Id > 0)
                    {
                        LogMessage = "Record Update Successfully";

                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();

                        // After a successful update the form closes.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";

                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                    }
                }
                
                // This part runs after either branch. A positive Pur_Id closes the form first.
                // Then the next number for the current prefix and suffix is fetched into txtInvNo,
                // which fires txtInvNo_TextChanged when the text changes.
                int InitialNumber = 0;
                if (Pur_Id > 0)
                    this.Close();

                InitialNumber = ObjPurchaseDL.GetInvNo(txtPrefix.Text, txtSuffix.Text.ToString());
                txtInvNo.Text = InitialNumber.ToString();

                // Clearing blnGridChanged stops the grid handlers from recalculating totals until
                // the flag is set again.
                blnGridChanged = false;

                // After a successful save both the rows and the columns are removed, so AddColumns
                // must rebuild the column layout before the grid is used again.
                if (Pur_Id > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                alstCustomer.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #region Direct_Print
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {

            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        /// <summary>
        /// Yes falls through to closing, and No returns with the form still open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult OptRes;
                OptRes = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (OptRes)
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        return;
                }

                this.Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty text maps to 0 before GetInvoiceNumber is called. Non-numeric text makes
        /// Convert.ToInt32 throw, and the catch reports it with txtInvoiceNo unchanged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InitialNumber = 0;

                if (txtInvNo.Text.Length > 0)
                {
                    InitialNumber = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InitialNumber);

                // Every change copies the invoice number into txtBaleNo, replacing any
                // comma-joined bale list the fill methods wrote there.
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region DataGridViewControl======================

        #region ItemedTotalAmt & SubTotalAmt

        /// <summary>
        /// Recalculates only while blnGridChanged is true, which btnSave_Click sets to false after
        /// saving. As in the fill methods, the totals are then read from the last row's columns 28
        /// and 35.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {

            try
            {
                if (blnGridChanged)
                {
                
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    int TotalRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, TotalRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, TotalRow - 1].Value.ToString();
                    
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The btnAdd caption changes to "Edit" before Fill_Controls_From_GridView runs for the
        /// double-clicked grid.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// While blnGridChanged is true, every cell write, including each one the fill methods
        /// make, triggers a full recalculation and refreshes txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                if (blnGridChanged)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int TotalRow = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, TotalRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, TotalRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region Edit Delete

        /// <summary>
        /// Deletion is refused while Flag is "E". Otherwise only rows whose column 10 holds "I", as
        /// the fill methods write it, go on to Delete_RowFrom_ItemGridView. A refused row stays in
        /// the grid because e.Cancel is set and the row is made visible again.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                string strWhere = "";

                // The row being deleted is checked.
                int RowIndex = e.Row.Index;

                //Check if Row is not Saved

                if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                {
                    // strWhere becomes "T" only for rows marked "I"; any other column-10 value
                    // leads to the cancel branch.
                    strWhere = "T";
                }

                if (strWhere == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);

                    // The log records the formatted value of whichever cell is current at that
                    // moment.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the grid has removed the row, so Fill_SequenceNo works on the grid without
        /// it.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region KeyPress Event for Text Box for Input Numeric Value Only

        /// <summary>
        /// The text box and e are passed to KeyPressValidation, which gets e and so can mark the
        /// key as handled.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {                
                KeyPressValidation(ref txtPcs, e);                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region Text Box Enter For Input Numeric Value Only

        /// <summary>
        /// Selecting all on entry means the first typed character replaces the whole value.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #endregion

        #region Requirement Point2.1 


        /// <summary>
        /// Item remarks get the same select-all on entry.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Requirement Point2.2

        /// <summary>
        /// The LR number box gets the same select-all on entry.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
        }
        #endregion

        #region To Change tab on enter

        /// <summary>
        /// Turns an Enter key into a Tab to move focus. The form receives its child controls' keys
        /// only when KeyPreview is on.
        /// </summary>
        private void frmJobworkPurchaseMSTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// The worker list gets the same Enter-to-Tab move, through its own KeyPress event.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
