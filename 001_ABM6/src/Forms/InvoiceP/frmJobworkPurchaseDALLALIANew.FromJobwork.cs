/*
 * Fills a jobwork purchase entry form from stored jobwork records, saves it as an invoice, and
 * handles the form's grid and textbox events. The two fill methods read one or more jobwork
 * headers through ObjJobworkDL and join their invoice and bale numbers into comma lists. They copy
 * the first header's customer, supplier, date, suffix and remarks into the controls, insert one
 * grid row per transaction line from grid row 1 on, and read the totals from the grid's last row.
 * The save handler runs a chain of checks, builds ObjInvoice through Set_DataObject and saves it
 * through ObjPurchaseDL, with SaveFlag choosing insert or update. Grid edits rerun
 * AmiGridView.InvoiceGridCalculate only while blnGridChanged is true, and most handlers show any
 * exception and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;



using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;

using ABM6_Item;
using ABM6_Reference;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseDALLALIANew : Form
    {

        //=============Direct



        public void Fill_DirectData_FromJobwork(string Id)
        {
            // Everything runs inside one try, so any failure part-way leaves the controls set so
            // far, shows the message and logs it; nothing already written is rolled back.
            try
            {
                List<Jobwork> lstJobwork = new List<Jobwork>();
                
                Jobwork objJobwork = new Jobwork();

                // The placeholder list made above is replaced by the read result, and the first
                // record, taken next, supplies all header fields. An empty result makes
                // lstJobwork[0] throw ArgumentOutOfRangeException, which lands in the catch.
                lstJobwork    =      ObjJobworkDL.Read_JobworkNewFOrDirect(Id);

                objJobwork = lstJobwork[0];

              


                string strInvNo ="";
                string strBaleNo = "";

                // Every record appends its invoice and bale number plus a comma. For example,
                // records with invoice numbers 12 and 15 build "12,15," here, and the trim below
                // gives "12,15".
                for(int i=0;i<lstJobwork.Count;i++)
                {
                    strInvNo = strInvNo + lstJobwork[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNo = strBaleNo + lstJobwork[i].BaleNo__IM_BaleNo + ",";
                }

                // The length check keeps Substring from getting a negative length when nothing was
                // appended; after at least one record the text always ends in a comma, which is
                // the one character removed.
                if (strInvNo.Length > 0)
                {
                    strInvNo = strInvNo.Substring(0, strInvNo.Length - 1);
                }
                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                }

                txtChallanNo.Text = strInvNo.ToString();
                txtBaleNo.Text = strBaleNo.ToString();



                // The customer id goes through ToString and int.Parse, so a value that is not a
                // whole number throws FormatException and stops the fill before the supplier and
                // date controls are set.
                alstCustomer.SelId = int.Parse(objJobwork.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objJobwork.CustName.ToString();

                alstSupp.SelId = int.Parse(objJobwork.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = objJobwork.SuppName.ToString();


               
                // Both the entry date and the challan date take the same header date.
                dtpDate.Value = objJobwork.Date__IM_Date;
                dtpChallanDate.Value = objJobwork.Date__IM_Date;

                // The Suffix field is kept equal to the textbox, so later code that reads Suffix
                // sees the header's suffix.
                txtSuffix.Text = objJobwork.Suffix__IM_Suffix.ToString();
                Suffix = objJobwork.Suffix__IM_Suffix.ToString();
               
                txtRemarks.Text = objJobwork.Remarks1__IM_Remarks1;
           

                // Read Transaction Table
                ItemGroup ObjItemGroup = new ItemGroup();
                // One item object is reused and replaced on every pass of the loop below.
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<JobworkTransaction> lstTrans = new List<JobworkTransaction>();

                // The transaction lines are read for the jobwork held in the strJobworkId field,
                // with an empty second argument.
                lstTrans = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(strJobworkId, "");

                int intItemId;
                int intGroupId;

                // Each transaction line becomes one grid row, numbered from 1 in column 0.
                for (int i = 0; i < lstTrans.Count; i++)
                {
                    // Inserting at i + 1 leaves grid row 0 above the filled rows, so the first
                    // line lands in row 1. The grid must already hold at least one row, because
                    // inserting at index 1 into an empty grid throws.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    intItemId = Convert.ToInt32(lstTrans[i].ItemId__IT_ItemId.ToString());

                    // Every line costs one item read, made only to get the group number and group
                    // name shown in columns 2 and 3.
                    ObjItem = Program.ObjItemDL.ReadItem(intItemId);
                    intGroupId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    // Column 1 takes the customer id set on alstCustomer above, so the header must
                    // be filled before this loop runs.
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = intGroupId;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstTrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTrans[i].ItemName.ToString();
                    // The "I" flag in column 10 is the value dataGridView1_UserDeletingRow checks
                    // before it lets a row be deleted.
                    dataGridView1[10, i + 1].Value = "I"; //EditFlag

                    dataGridView1[6, i + 1].Value = lstTrans[i].Remark1__IT_Remark1;
                    dataGridView1[7, i + 1].Value = ((lstTrans[i].RcvdPcs__IT_RcvdPcs.ToString()));//Rcvd Pcs
                    dataGridView1[8, i + 1].Value = ((lstTrans[i].DamagedPCS__IT_DamagedPCS.ToString()));//Damaed Pcs
                    dataGridView1[9, i + 1].Value = lstTrans[i].SortedPcs__IT_SortedPcs.ToString();//Shorted Pcs

                    // Column 31 gets the fixed value "P" on every filled row.
                    dataGridView1[31, i + 1].Value = "P"; //sORTGroup

                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstTrans[i].RcvdPcs__IT_RcvdPcs.ToString());
                    // Column 28 holds the received pieces as a double; the last grid row's column
                    // 28 later feeds txtP.
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstTrans[i].RcvdPcs__IT_RcvdPcs.ToString());
                    // Column 32 takes the line's StockQty value as text.
                    dataGridView1[32, i + 1].Value = lstTrans[i].StockQty__IT_StockQty.ToString(); //Job id

                    dataGridView1[33, i + 1].Value = lstTrans[i].RcvdPcs__IT_RcvdPcs.ToString();
                    // Rate and sub-total are stored as text in columns 34 and 35; column 35 of the
                    // last row later feeds txtTotal.
                    dataGridView1[34, i + 1].Value = lstTrans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstTrans[i].SubTotal__IT_SubTotal.ToString();

                }

                // The totals come from the last grid row. Its column 28 and 35 cells must hold
                // values, because a null cell makes ToString throw and the catch reports it.
                int i1 = dataGridView1.Rows.Count - 1;

                txtP.Text = dataGridView1[28, i1].Value.ToString();
                txtTotal.Text = dataGridView1[35, i1].Value.ToString();

            }
            catch (Exception ex)
            {
                // The message joins form name, method name, exception text and source, for example
                // "Err ~ frmJobworkPurchaseDALLALIANew ~  Fill_DirectData_FromJobwork()  :
                // <message> Source : <source>".
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like Fill_DirectData_FromJobwork but passes both Id and JID to the header and
        /// transaction reads, also collects the header ids into txtJobID, and sets only the challan
        /// date.
        /// </summary>
        public void Fill_DirectData_FromJobworkNew(string Id, string JID)
        {
            try
            {
                List<Jobwork> lstJobwork = new List<Jobwork>();
                
                Jobwork objJobwork = new Jobwork();

                lstJobwork = ObjJobworkDL.Read_JobworkNewFOrDirectNew(Id,JID);

                objJobwork = lstJobwork[0];




                string strInvNo = "";
                string strBaleNo = "";
                string strJobID = "";
                for (int i = 0; i < lstJobwork.Count; i++)
                {
                    strInvNo = strInvNo + lstJobwork[i].InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNo = strBaleNo + lstJobwork[i].BaleNo__IM_BaleNo + ",";
                    // Header ids are gathered like the invoice numbers; ids 7 and 9 end up as
                    // "7,9" in txtJobID.
                    strJobID = strJobID + lstJobwork[i].Id__IM_Id.ToString() + ",";
                }

                // txtJobID is written only when at least one id was appended, so with no ids it
                // keeps its previous text.
                if (strJobID.Length > 0)
                {
                    strJobID = strJobID.Substring(0, strJobID.Length - 1);

                    txtJobID.Text = strJobID;
                }
                if (strInvNo.Length > 0)
                {
                    strInvNo = strInvNo.Substring(0, strInvNo.Length - 1);
                }
                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);
                }

                txtChallanNo.Text = strInvNo.ToString();
                txtBaleNo.Text = strBaleNo.ToString();



                alstCustomer.SelId = int.Parse(objJobwork.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objJobwork.CustName.ToString();

                // txtSuffix first takes the current Suffix field; the header's suffix written a
                // few lines below replaces both it and the field.
                txtSuffix.Text = Suffix;

                alstSupp.SelId = int.Parse(objJobwork.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = objJobwork.SuppName.ToString();



                // Only the challan date is taken from the header here; dtpDate keeps whatever
                // value it already had.
                dtpChallanDate.Value = objJobwork.Date__IM_Date;

                txtSuffix.Text = objJobwork.Suffix__IM_Suffix.ToString();
                Suffix = objJobwork.Suffix__IM_Suffix.ToString();

                txtRemarks.Text = objJobwork.Remarks1__IM_Remarks1;


                // Read Transaction Table
                ItemGroup ObjItemGroup = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<JobworkTransaction> lstTrans = new List<JobworkTransaction>();
               
                // The transaction read uses the same Id and JID as the header read, so header and
                // lines come from the same selection.
                lstTrans = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(Id, JID);

                int intItemId;
                int intGroupId;


                // The rows are filled exactly as in Fill_DirectData_FromJobwork, from grid row 1
                // downward with the "I" edit flag in column 10.
                for (int i = 0; i < lstTrans.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    intItemId = Convert.ToInt32(lstTrans[i].ItemId__IT_ItemId.ToString());

                    ObjItem = Program.ObjItemDL.ReadItem(intItemId);
                    intGroupId = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = intGroupId;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = lstTrans[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTrans[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I"; //EditFlag

                    dataGridView1[6, i + 1].Value = lstTrans[i].Remark1__IT_Remark1;
                    dataGridView1[7, i + 1].Value = ((lstTrans[i].RcvdPcs__IT_RcvdPcs.ToString()));//Rcvd Pcs
                    dataGridView1[8, i + 1].Value = ((lstTrans[i].DamagedPCS__IT_DamagedPCS.ToString()));//Damaed Pcs
                    dataGridView1[9, i + 1].Value = lstTrans[i].SortedPcs__IT_SortedPcs.ToString();//Shorted Pcs

                    dataGridView1[31, i + 1].Value = "P"; //sORTGroup

                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstTrans[i].RcvdPcs__IT_RcvdPcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstTrans[i].RcvdPcs__IT_RcvdPcs.ToString());
                    dataGridView1[32, i + 1].Value = lstTrans[i].StockQty__IT_StockQty.ToString(); //Job id

                    dataGridView1[33, i + 1].Value = lstTrans[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[34, i + 1].Value = lstTrans[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = lstTrans[i].SubTotal__IT_SubTotal.ToString();

                }

                // Totals come from the last grid row, with the same need for non-null column 28
                // and 35 cells.
                int i1 = dataGridView1.Rows.Count - 1;

                txtP.Text = dataGridView1[28, i1].Value.ToString();
                txtTotal.Text = dataGridView1[35, i1].Value.ToString();

              

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #region Save
        /// <summary>
        /// Runs its checks in a fixed order and returns at the first failure, showing a message and
        /// focusing the control at fault; only after all checks pass does it save.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long n;
            string stren;

            List<ABM6_Invoice.Defination.Invoice> lstInvoice;
            long saveId;
            int strInvoiceNumber;
            try
            {
                // SaveFlag is written to the log at the start, so the log shows whether the
                // attempt was an insert or an update.
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + " ~  " + " Start.  SaveFlag : " + SaveFlag);

                // An empty cmbsales blocks the save before any other check.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Jobwork Purchase A/C.", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                //======New Set up 
                n = 0;
                // stren is cleared before each date check so a message from an earlier check
                // cannot carry over.
                stren = "";
                // Validate_Date_License returns false and fills stren with the text to show when a
                // date fails; entry, challan and LR dates are each checked in turn.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref stren))
                {
                    MessageBox.Show(stren, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                stren = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref stren))
                {
                    MessageBox.Show(stren, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                stren = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref stren))
                {
                    MessageBox.Show(stren, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                // Invoice number, worker and purchase invoice number must all be filled before the
                // duplicate checks run.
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

                // Check Duplicacy
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                // The customer id and the purchase invoice text feed the second duplicate check.
                long voucherId = alstCustomer.SelId;
                var voucherType = txtPurchaseInvNo.Text.ToString();

                // int.Parse throws FormatException on a non-numeric invoice number, which ends the
                // save in the catch.
                int intInvNo = int.Parse(txtInvNo.Text.ToString());

                // ItemId, taken from the current ObjInvoice id just above, goes to both duplicate
                // checks together with the prefix, and here also the suffix and invoice number.
                bool blnExist = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(),intInvNo, ItemId);

                if (blnExist == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                bool exists = ObjPurchaseDL.IsDuplicate_Record(voucherId, voucherType.ToString(), txtPrefix.Text.ToString(), ItemId);

                if (exists == true)
                {

                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning",
                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }
                // Set_DataObject builds ObjInvoice from the controls; it must run before the item
                // count and amount checks below, which read ObjInvoice.
                Set_DataObject();


                //=======================
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }


                // A bill amount of zero or less is refused.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                // The received amount may not exceed the bill amount; equal amounts pass.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }



                // SaveFlag chooses the path; any value other than "New" or "Edit" saves nothing
                // and leaves n at 0, so the method returns at the check on n below.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    // A new record is stamped with the current user and year before the save.
                    ObjInvoice.UserId__IM_UserId = Program.UserId;
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;


                    // For a new record any positive result counts as saved, and the controls are
                    // cleared for the next entry.
                    n = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);
                    if (n > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message",
                                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();

                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message",
                                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                    }
                }

                else if (SaveFlag == "Edit") // For update Record
                {
                  
                    // The update targets the current record through WhereCondition; an id of 25
                    // gives "IM_Id=25". Set_DataObject runs again after the flags are set.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Set_DataObject();

                    n = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);
                    // An update counts as done only when the save returns more than 1, so a result
                    // of 1 is reported as not updated.
                    if (n > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        Clear_Controls();
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message",
                                                 MessageBoxButtons.OK, MessageBoxIcon.Information);

                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }

              
                strInvoiceNumber = 0;

                 // A result of zero or less ends the method here; a positive result closes the
                 // form, and the steps below still run in the same call.
                 if (n <= 0)
                 {
                     return;
                 }
                 Close();

                // The next invoice number for the current prefix and suffix is fetched and shown
                // in txtInvNo, which also fires txtInvNo_TextChanged.
                strInvoiceNumber = ObjPurchaseDL.GetInvNo(txtPrefix.Text, txtSuffix.Text.ToString());

                txtInvNo.Text = strInvoiceNumber.ToString();
                // blnGridChanged is turned off before the grid is rebuilt, so the grid events
                // below do not recalculate during the rebuild.
                blnGridChanged = false;
                if (n > 0)
                {
                    // The grid is emptied of rows and columns and AddColumns lays the columns out
                    // again.
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                saveId = n;

                alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + " ~  " + " End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// Closes the form only after the user answers Yes; No leaves the form open unchanged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult w = MessageBox.Show("Do You want to Close the Invoice ", " ",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (w == DialogResult.No)
                {
                    return;
                }
                Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fires on every change to txtInvNo. Empty text sends 0 to GetInvoiceNumber, while
        /// non-numeric text makes Convert.ToInt32 throw, so each such keystroke shows an error box.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {


                int iInvoiceNumber=0;

                if (txtInvNo.Text.Length > 0)
                {
                     iInvoiceNumber = Convert.ToInt32(txtInvNo.Text);
                }
                // GetInvoiceNumber turns the number into the text shown in txtInvoiceNo.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(iInvoiceNumber);


                // The bale number always mirrors the typed invoice number.
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculation runs only while blnGridChanged is true, so fills and rebuilds that keep it
        /// false do no grid arithmetic.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    // Totals are read from the last row; an empty grid gives index -1 and the
                    // indexer throws into the catch.
                    int i = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Switches btnAdd to edit mode, then calls Fill_Controls_From_GridView.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// CellValueChanged also fires when code sets a cell, so while blnGridChanged is true every
        /// programmatic cell write triggers a full recalculation.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int i = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletion is refused while Flag is "E", and also for any row being deleted whose column 10 flag
        /// is not "I". Setting e.Cancel keeps the row in the grid.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Start and end of each delete attempt are logged.
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + " ~  " + " Start.");


                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    // Cancelling through e.Cancel is paired with keeping the row visible.
                    e.Row.Visible = true;
                    return;
                }

                long intCnt = dataGridView1.Rows.Count;
                string strCheck_Tax;

                // The index of the row being removed selects the flag cell to check.
                int ncurrRow = e.Row.Index;

                strCheck_Tax = "";


                // A null flag cell reads as empty text, so the delete is cancelled.
                if (Convert.ToString(dataGridView1[10, ncurrRow].Value) == "I")
                {
                    strCheck_Tax = "T";
                }
                if (strCheck_Tax == "T")
                {
                    // Delete_RowFrom_ItemGridView is called before the grid removes the row, so it
                    // can still read the row through e.
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The log names the row by the current cell's formatted value, which is not
                    // always the item name cell.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + " ~  " + " End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after a row is gone, so Fill_SequenceNo sees the grid without it.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPressValidation receives the textbox by reference together with the key event and
        /// decides whether the key is kept.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all text on entry makes typing replace the old value.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Turns Enter into Tab so Enter moves focus to the next control; key presses from child
        /// controls reach this form handler only while the form's KeyPreview is on.
        /// </summary>
        private void frmJobworkPurchaseDALLALIANew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Enter))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The customer list gets the same Enter-to-Tab handling directly.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Enter))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




    }
}
