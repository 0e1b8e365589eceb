/*
 * Fills a jobwork purchase invoice form from stored jobwork records, validates and saves it, and
 * keeps the grid totals up to date while it is edited. Both fill methods read a header list and a
 * transaction list through ObjJobworkDL. They join invoice and bale numbers with commas into text
 * boxes and copy party, date, suffix and remarks from the first header. They then insert one grid
 * row per transaction from row index 1 and recalculate, putting columns 28 and 35 of the last row
 * into txtP and txtTotal. btnSave_Click checks the inputs, calls Set_DataObject to build
 * ObjInvoice, and saves it through ObjPurchaseDL under SaveFlag "New" or "Edit". The grid handlers
 * recalculate only while blnGridChanged is true, and deletes go ahead only for rows marked "I" in
 * column 10.
 */
#region NameSpaces 

using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Resources;
using System.Xml.XPath;

using ClassLibrary1;
using Weldano;
using LorraTor;
using ABM6_Voucher.DataLayer;
using ABM6_Item.DataLayer;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;

#endregion

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNew1 : Form
    {
        # region Fiil Fuction

        /// <summary>
        /// Loads the form for one jobwork Id. The header list is read with Id, but the transaction
        /// rows are read with the strJobworkId field and an empty second argument, so that field
        /// decides which items fill the grid.
        /// </summary>
        public void Fill_DirectData_FromJobwork(string Id)
        {
            try
            {

                System.Collections.Generic.List<ABM6_Invoice.Defination.Jobwork> BundleList = new System.Collections.Generic.List<ABM6_Invoice.Defination.Jobwork>();
                ABM6_Invoice.Defination.Jobwork ObjItem1 = new ABM6_Invoice.Defination.Jobwork();

                // Taking element 0 throws ArgumentOutOfRangeException when the list is empty. The
                // catch block then shows and logs the message before any control has been changed.
                BundleList = this.ObjJobworkDL.Read_JobworkNewFOrDirect(Id);
                ObjItem1 = BundleList[0];

                string strInvoiceNo = "";
                string strBaleNo = "";
                // Every header adds its number plus a comma, so invoice numbers 12 and 15 give
                // "12,15," here and "12,15" after the trim below. Bale numbers are built the same
                // way.
                for (int Cnt = 0; Cnt < BundleList.Count; Cnt++)
                {
                    strInvoiceNo = strInvoiceNo + ((Jobwork)BundleList[Cnt]).InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNo = strBaleNo + ((Jobwork)BundleList[Cnt]).BaleNo__IM_BaleNo + ",";


                }
                // Cuts the trailing comma left by the loop. A non-empty list always leaves one, so
                // the check only matters when nothing was added.
                if (strInvoiceNo.Length > 0)
                {
                    strInvoiceNo = strInvoiceNo.Substring(0, strInvoiceNo.Length - 1);

                }
                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);

                }
                txtChallanNo.Text = strInvoiceNo.ToString();
                txtBaleNo.Text = strBaleNo.ToString();

          
                // int.Parse on the text form of the id throws FormatException if the stored value
                // is not a whole number, and the catch block reports it.
                alstCustomer.SelId = int.Parse(ObjItem1.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjItem1.CustName.ToString();
                alstSupp.SelId = int.Parse(ObjItem1.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = ObjItem1.SuppName.ToString();
                // The invoice date and the challan date both take the header's date.
                dtpDate.Value = ObjItem1.Date__IM_Date;
                this.dtpChallanDate.Value = ObjItem1.Date__IM_Date;
                this.txtSuffix.Text = ObjItem1.Suffix__IM_Suffix.ToString();
                // The Suffix field is kept alongside the text box, so later code reading Suffix
                // sees the loaded header's value.
                Suffix = ObjItem1.Suffix__IM_Suffix.ToString();

                this.txtRemarks.Text = ObjItem1.Remarks1__IM_Remarks1;


                ABM6_Item.ItemGroup ObjGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                System.Collections.Generic.List<ABM6_Invoice.Defination.JobworkTransaction> lstTransItem = new System.Collections.Generic.List<ABM6_Invoice.Defination.JobworkTransaction>();
                // One JobworkTransaction per item line. The loop below turns each of them into one
                // grid row.
                lstTransItem = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(this.strJobworkId, "");
                int itemID, iGrp;
                // Rows go in at icnt + 1, so row 0 stays as it was and three transactions land in
                // rows 1, 2 and 3, with 1, 2 and 3 in column 0.
                for (int icnt = 0; icnt < lstTransItem.Count; icnt++)
                {


                    // Insert takes a position and a count, so each pass adds a single row right
                    // after the rows filled so far.
                    dataGridView1.Rows.Insert(icnt + 1, 1);
                    dataGridView1[0, icnt + 1].Value = (icnt + 1);

                    // Reads the item master for the line's item, only to get its group number
                    // (column 2) and group name (column 3).
                    itemID = System.Convert.ToInt32(lstTransItem[icnt].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(itemID);
                    iGrp = System.Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    // Column 1 gets the customer id chosen above, the same value on every row.
                    dataGridView1[1, icnt + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, icnt + 1].Value = iGrp;
                    dataGridView1[3, icnt + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, icnt + 1].Value = lstTransItem[icnt].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, icnt + 1].Value = lstTransItem[icnt].ItemName.ToString();
                    // The "I" in column 10 is what dataGridView1_UserDeletingRow checks before it
                    // allows a row to be deleted.
                    dataGridView1[10, icnt + 1].Value = "I";

                    dataGridView1[6, icnt + 1].Value = lstTransItem[icnt].Remark1__IT_Remark1;
                    dataGridView1[7, icnt + 1].Value = lstTransItem[icnt].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[8, icnt + 1].Value = lstTransItem[icnt].DamagedPCS__IT_DamagedPCS.ToString();
                    dataGridView1[9, icnt + 1].Value = lstTransItem[icnt].SortedPcs__IT_SortedPcs.ToString();


                    dataGridView1[31, icnt + 1].Value = "P";
                    dataGridView1[33, icnt + 1].Value = System.Convert.ToDouble(lstTransItem[icnt].RcvdPcs__IT_RcvdPcs.ToString());
                    // Column 28 holds the received pieces as a double. After the calculation, the
                    // last row's column 28 is what txtP shows.
                    dataGridView1[28, icnt + 1].Value = System.Convert.ToDouble(lstTransItem[icnt].RcvdPcs__IT_RcvdPcs.ToString());


                    // Columns 32 to 35 take stock quantity, received pieces, rate and subtotal as
                    // text. After recalculating, the last row's column 35 becomes txtTotal.
                    dataGridView1[32, icnt + 1].Value = lstTransItem[icnt].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, icnt + 1].Value = lstTransItem[icnt].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[34, icnt + 1].Value = lstTransItem[icnt].Rate__IT_Rate.ToString();
                    dataGridView1[35, icnt + 1].Value = lstTransItem[icnt].SubTotal__IT_SubTotal.ToString();


                }
                
                // Recalculates once, after all rows are in, rather than on each insert. The two
                // reads below take whatever it leaves in the last row.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                // A null Value in the last row makes ToString throw NullReferenceException, which
                // the catch block shows and logs.
                int irow=this.dataGridView1.Rows.Count-1 ;


                txtP.Text=dataGridView1[28,irow].Value.ToString();
                txtTotal.Text = dataGridView1[35, irow].Value.ToString();

            }
            catch (Exception ex)
            {
                // Every handler here builds the same "Err ~ form ~ method() : message Source :
                // source" text, shows it in a message box and writes it to the exception log. The
                // exception goes no further.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like Fill_DirectData_FromJobwork, but it reads both headers and transactions with
        /// Id and JID. It also lists the header ids in txtJobID, and it sets only the challan date,
        /// leaving dtpDate unchanged.
        /// </summary>
        public void Fill_DirectData_FromJobworkNew(string Id,string JID)
        {
            try
            {

                System.Collections.Generic.List<ABM6_Invoice.Defination.Jobwork> BundleList = new System.Collections.Generic.List<ABM6_Invoice.Defination.Jobwork>();
                ABM6_Invoice.Defination.Jobwork ObjItem1 = new ABM6_Invoice.Defination.Jobwork();

                BundleList = this.ObjJobworkDL.Read_JobworkNewFOrDirectNew(Id, JID);
                // An empty header list throws here, and the catch block reports it before any
                // control is touched.
                ObjItem1 = BundleList[0];

                string strInvoiceNo = "";
                string strBaleNo = "";
                string strid = "";
                for (int Cnt = 0; Cnt < BundleList.Count; Cnt++)
                {
                    strInvoiceNo = strInvoiceNo + ((Jobwork)BundleList[Cnt]).InvoiceNumber__IM_InvoiceNo + ",";
                    strBaleNo = strBaleNo + ((Jobwork)BundleList[Cnt]).BaleNo__IM_BaleNo + ",";
                    // Header ids 4 and 9 end up as "4,9" in txtJobID.
                    strid = strid + ((Jobwork)BundleList[Cnt]).Id__IM_Id.ToString() +",";


                }
                // txtJobID is written only inside this check, so with no ids it keeps its earlier
                // text.
                if (strid.Length > 0)
                {
                    strid = strid.Substring(0, strid.Length - 1);
                    
                    this.txtJobID.Text = strid;

                }
                if (strInvoiceNo.Length > 0)
                {
                    strInvoiceNo = strInvoiceNo.Substring(0, strInvoiceNo.Length - 1);

                }
                if (strBaleNo.Length > 0)
                {
                    strBaleNo = strBaleNo.Substring(0, strBaleNo.Length - 1);

                }
                txtChallanNo.Text = strInvoiceNo.ToString();
                txtBaleNo.Text = strBaleNo.ToString();


                alstCustomer.SelId = int.Parse(ObjItem1.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjItem1.CustName.ToString();
                this.txtSuffix.Text = Suffix;
                alstSupp.SelId = int.Parse(ObjItem1.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = ObjItem1.SuppName.ToString();

                this.dtpChallanDate.Value = ObjItem1.Date__IM_Date;
                this.txtSuffix.Text = ObjItem1.Suffix__IM_Suffix.ToString();
                Suffix = ObjItem1.Suffix__IM_Suffix.ToString();

                this.txtRemarks.Text = ObjItem1.Remarks1__IM_Remarks1;


                ABM6_Item.ItemGroup ObjGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                System.Collections.Generic.List<ABM6_Invoice.Defination.JobworkTransaction> lstTransItem = new System.Collections.Generic.List<ABM6_Invoice.Defination.JobworkTransaction>();
                // Unlike the first fill method, the transaction rows here come from the same Id
                // and JID as the headers.
                lstTransItem = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(Id, JID);
                int itemID, iGrp;
                for (int icnt = 0; icnt < lstTransItem.Count; icnt++)
                {


                    // Same row layout as the first fill method: numbering from row 1, group data
                    // from the item master, "I" in column 10 and "P" in column 31.
                    dataGridView1.Rows.Insert(icnt + 1, 1);
                    dataGridView1[0, icnt + 1].Value = (icnt + 1);

                    itemID = System.Convert.ToInt32(lstTransItem[icnt].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(itemID);
                    iGrp = System.Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, icnt + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, icnt + 1].Value = iGrp;
                    dataGridView1[3, icnt + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, icnt + 1].Value = lstTransItem[icnt].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, icnt + 1].Value = lstTransItem[icnt].ItemName.ToString();
                    dataGridView1[10, icnt + 1].Value = "I";

                    dataGridView1[6, icnt + 1].Value = lstTransItem[icnt].Remark1__IT_Remark1;
                    dataGridView1[7, icnt + 1].Value = lstTransItem[icnt].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[8, icnt + 1].Value = lstTransItem[icnt].DamagedPCS__IT_DamagedPCS.ToString();
                    dataGridView1[9, icnt + 1].Value = lstTransItem[icnt].SortedPcs__IT_SortedPcs.ToString();


                    dataGridView1[31, icnt + 1].Value = "P";
                    dataGridView1[33, icnt + 1].Value = System.Convert.ToDouble(lstTransItem[icnt].RcvdPcs__IT_RcvdPcs.ToString());
                    dataGridView1[28, icnt + 1].Value = System.Convert.ToDouble(lstTransItem[icnt].RcvdPcs__IT_RcvdPcs.ToString());


                    dataGridView1[32, icnt + 1].Value = lstTransItem[icnt].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, icnt + 1].Value = lstTransItem[icnt].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[34, icnt + 1].Value = lstTransItem[icnt].Rate__IT_Rate.ToString();
                    dataGridView1[35, icnt + 1].Value = lstTransItem[icnt].SubTotal__IT_SubTotal.ToString();


                }

                // Runs the same single recalculation, then copies the last row's columns 28 and 35
                // into txtP and txtTotal.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                int irow = this.dataGridView1.Rows.Count - 1;


                txtP.Text = dataGridView1[28, irow].Value.ToString();
                txtTotal.Text = dataGridView1[35, irow].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

      

        #region Common Different Time Function Between Compony Code

        /// <summary>
        /// Runs the checks in order and returns at the first failure with a message and focus on
        /// the field: account setting, three dates, invoice number, worker, duplicate number, item
        /// lines, bill amount, and payment versus bill. Only then does it save under SaveFlag.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {



            try
            {

                // The start of each save is logged with the current SaveFlag, so the log shows
                // which branch ran.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);



                // An empty cmbsales blocks saving before any other check runs.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Jobwork Purchase A/C.", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

              
                Int64 IVal = 0;
                String strDateValidate = "";


                // The three dates are checked in turn. The first one that fails shows the text the
                // validator put into strDateValidate and moves focus to that picker.
                if (MyString.Validate_Date_License(this.dtpDate.Value, ref strDateValidate) == false)
                {
                    MessageBox.Show(strDateValidate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                // Cleared before each call so the ref string starts empty for the next date.
                strDateValidate = "";
                if (MyString.Validate_Date_License(this.dtpChallanDate.Value, ref strDateValidate) == false)
                {
                    MessageBox.Show(strDateValidate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                strDateValidate = "";
                if (MyString.Validate_Date_License(this.dtpLrDate.Value, ref strDateValidate) == false)
                {
                    MessageBox.Show(strDateValidate, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

             



                System.Collections.Generic.List<ABM6_Invoice.Defination.Invoice> ObjInvoiceList = new System.Collections.Generic.List<ABM6_Invoice.Defination.Invoice>();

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

                // Read from ObjInvoice before Set_DataObject runs, so it holds the id of the
                // record already loaded. It is then given to the duplicate check with prefix,
                // suffix and number.
                ItemId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());


                Int64 iCustId = alstCustomer.SelId;
                string strPrefix = txtPurchaseInvNo.Text.ToString();

                // Text that is not a whole number makes int.Parse throw FormatException, which
                // ends up in the catch block instead of a validation message.
                int iInvNo = int.Parse(txtInvNo.Text.ToString());


                bool flgCheckDupInvNo = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(this.txtPrefix.Text.ToString(), this.txtSuffix.Text.ToString(), iInvNo, ItemId);


                if (flgCheckDupInvNo == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.txtInvNo.Focus();
                    return;

                }


                // Set_DataObject fills ObjInvoice from the controls. The item count, bill amount
                // and received amount checked next all depend on it running first.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;

                }

                // Bills of zero or less are refused.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {

                    MessageBox.Show("You Can Not Save Zero Amount Bill ");

                    return;

                }



                // Payment equal to the bill is allowed. For example, a bill of 500 with 600
                // received is refused, and 500 with 500 passes.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {

                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;

                }


                // A new record gets an empty where condition, the current user and the current
                // year before it is saved. Any IVal above 0 counts as success and clears the
                // controls.
                if (SaveFlag == "New")
                {

                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    ObjInvoice.UserId__IM_UserId = Program.UserId;
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;

                    IVal = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);


                    if (IVal > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";

                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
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


                    ItemId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.Year__IM_Year = Program.CurrentYear;

                    ObjInvoice.SaveFlag = "Edit";


                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    Set_DataObject();

                    IVal = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);


                    // The edit counts as done only when IVal is above 1, so a result of 1 shows
                    // the not-updated message.
                    if (IVal > 1)
                    {

                        LogMessage = "Record Update Successfully";

                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";

                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                }

                // This code runs after either branch, and also when SaveFlag is neither "New" nor
                // "Edit". It closes the form unless the save or update was not done.
                int a = 0;
                if ((SaveFlag == "New" && IVal <= 0) || (SaveFlag == "Edit" && IVal <= 1))
                    return;
                // Close does not end this method, so the lines below still run for the form being
                // closed.
                this.Close();


                // Asks for the next invoice number for the current prefix and suffix and shows it
                // in txtInvNo.
                a = ObjPurchaseDL.GetInvNo(txtPrefix.Text, txtSuffix.Text.ToString());

                txtInvNo.Text = a.ToString();

                // Turning blnGridChanged off stops the grid handlers from recalculating while the
                // grid is rebuilt below.
                this.blnGridChanged = false;

                // After a positive result, rows and columns are both removed and AddColumns builds
                // the column set again.
                if (IVal > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();


                }

                Int64 iFY_Id = IVal;


                alstCustomer.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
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

        /// <summary>
        /// Closes only after the user answers Yes. On No, the form stays open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {

                DialogResult dr = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr == DialogResult.No)
                    return;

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
        /// Empty text sends 0 to GetInvoiceNumber. Text that is not a number makes Convert.ToInt32
        /// throw, which shows an error message at that keystroke.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
               

                int i = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    i = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(i);

                // Each change to the invoice number also replaces txtBaleNo, including a
                // comma-joined bale list set by a fill method.
                this.txtBaleNo.Text = this.txtInvNo.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the grid when the current cell moves, but only while blnGridChanged is
        /// true. It then copies the last row's columns 28 and 35 into txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {

                if (blnGridChanged == true)
                {

                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    int irowcount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, irowcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, irowcount - 1].Value.ToString();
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
        /// Sets btnAdd to "Edit" before Fill_Controls_From_GridView copies the chosen row into the
        /// entry controls.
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

        #region Common Differe Code between Company

        /// <summary>
        /// Does the same recalculation as dataGridView1_CurrentCellChanged each time a cell value
        /// changes, under the same blnGridChanged condition.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (blnGridChanged == true)
                {


                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");


                    int irowcount = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, irowcount - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, irowcount - 1].Value.ToString();
                }
            }

            // This function calculate Gross Amount when you change the pieces or rate
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", every delete is cancelled and the row is kept visible, so an
                // item being edited can't be removed.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }


                long a = dataGridView1.Rows.Count;
                string strflg = "";

                // The index of the row being removed, used to read its column 10.
                int icurrow = e.Row.Index;

                // The row being deleted decides whether the delete is allowed. Only item rows
                // marked "I" go ahead; any other row is kept.
                if ((dataGridView1[10, icurrow].Value.ToString()) == "I")
                {
                    strflg = "T";
                }

                if (strflg == "T")
                {
                    // Delete_RowFrom_ItemGridView gets the same sender and event arguments, and so
                    // the same row.
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    // Setting Cancel keeps the row in the grid, and the row is made visible again.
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

        /// <summary>
        /// Runs after the grid has removed the row. It calls Fill_SequenceNo on the rows that are
        /// left.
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

        /// <summary>
        /// KeyPressValidation gets the text box by ref together with the key event, so the decision
        /// to accept the key is made there.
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
        /// Selecting all text on entry lets typing replace the old value. The rate, item remark and
        /// LR number boxes do the same.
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

        #endregion

        #region Common Part Between Comony

        /// <summary>
        /// Turns Enter (character 13) into a Tab, so Enter moves to the next control. The form sees
        /// key presses from its controls only when KeyPreview is true.
        /// </summary>
        private void frmJobworkPurchaseNew1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                    SendKeys.Send("{TAB}");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Gives the customer list the same Enter-to-Tab move.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                    SendKeys.Send("{TAB}");
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region ListView's ShowList function in Different Function

        /// <summary>
        /// Only sets up alstItem: where it opens, which group it lists, the company object, and the
        /// ItemFilter search flag from the company INI file, which is "false" when the key is
        /// missing.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {

                // The list opens 150 to the right and 280 below the top-left corner of gbWork.
                this.alstItem.X_Axis = this.gbWork.Location.X + 150;
                this.alstItem.Y_Axis = this.gbWork.Location.Y + 280;

                // With no group selected, SelectedItem is null and reading Value throws. The catch
                // block shows and logs that error.
                this.alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();

                this.alstItem.objCmp = Program.MyCmp2;
                this.alstItem.SearchFlag = 
                    ClassLibrary1.INIAccess.INIRead
                        (Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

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

    }




}
