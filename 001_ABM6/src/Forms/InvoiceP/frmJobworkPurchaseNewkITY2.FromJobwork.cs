/*
 * Loads jobwork records into this purchase form, saves the form as a jobwork purchase, and keeps
 * the item grid and totals in step while the user edits. The two fill methods read records through
 * ObjJobworkDL and write header controls and grid rows, inserting from row index 1 and then
 * copying columns 28 and 35 of the last grid row into txtP and txtTotal. The save handler runs a
 * chain of guards, builds ObjInvoice through Set_DataObject and hands it to ObjPurchaseDL with
 * SaveFlag "New" or "Edit". The grid handlers recompute through
 * Weldano.AmiGridView.InvoiceGridCalculate only while blnGridChanged is true, and Flag and
 * SaveFlag gate deletion and closing. Every method catches its own exceptions, shows the message
 * and writes it to the exception log.
 */
using System; using System.Collections.Generic; using System.ComponentModel; using System.Data; using System.Drawing; using System.Linq; using System.Text; using System.Windows.Forms; using ABM_6.MDI; using Newtonsoft.Json; using System.Windows.Forms.DataVisualization.Charting; using System.IO; using System.Reflection; using System.Globalization; using System.Threading; using ABM6_Invoice; using ABM6_Item;
using Weldano;
using LorraTor;

namespace ABM_6.Forms.InvoiceP
{
    using Item = ABM6_Item.Item;
    public partial class frmJobworkPurchaseNewkITY2 : Form
    {
        #region Edit Procedure
                   
        /// <summary>
        /// Fills the header and item grid from the jobwork records returned for Id. Invoice and
        /// bale numbers of all returned records are joined with commas: records with invoice
        /// numbers 12 and 15 give "12,15". All other header values come from the first record only.
        /// The item rows are read for the form's strJobworkId field with an empty second argument,
        /// so they follow that field and not Id.
        /// </summary>
        public void Fill_DirectData_FromJobwork(string Id)
        {
            try
            {
                // From Invoice Grid   
                List<ABM6_Invoice.Defination.Jobwork> oInvoiceList = new List<ABM6_Invoice.Defination.Jobwork>();
                ABM6_Invoice.Defination.Jobwork oInvoice = new ABM6_Invoice.Defination.Jobwork();
                oInvoiceList = ObjJobworkDL.Read_JobworkNewFOrDirect(Id);
                // The first record is the header source; an empty list makes this index throw, and
                // the catch below shows and logs the error with nothing filled.
                oInvoice = oInvoiceList[0];

                string sinv = "";
                string sbale = "";
                for (int i = 0; i < oInvoiceList.Count; i++)
                {
                    sinv = sinv + oInvoiceList[i].InvoiceNumber__IM_InvoiceNo + ",";
                    sbale = sbale + oInvoiceList[i].BaleNo__IM_BaleNo + ",";
                }
                // Each loop pass appends a trailing comma, so one character is cut; the length
                // check keeps Substring(0, -1) from throwing when nothing was appended.
                if (sinv.Length > 0)
                {
                    sinv = sinv.Substring(0, sinv.Length - 1);
                }
                if (sbale.Length > 0)
                {
                    sbale = sbale.Substring(0, sbale.Length - 1);
                }

                txtChallanNo.Text = sinv.ToString();
                txtBaleNo.Text = sbale.ToString();

                // The id goes through ToString and int.Parse, so it must fit in an int or the
                // parse throws into the catch.
                alstCustomer.SelId = int.Parse(oInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = oInvoice.CustName.ToString();

                alstSupp.SelId = int.Parse(oInvoice.SuppId__IM_SuppId.ToString());
                alstSupp.SelText = oInvoice.SuppName.ToString();
                dtpDate.Value = oInvoice.Date__IM_Date;

                // The challan date is set to the same jobwork date as the main date.
                dtpChallanDate.Value = oInvoice.Date__IM_Date;
                txtSuffix.Text = oInvoice.Suffix__IM_Suffix.ToString();
                // The Suffix field is kept equal to the text box so later code that reads either
                // sees the same value.
                Suffix = oInvoice.Suffix__IM_Suffix.ToString();
                txtRemarks.Text = oInvoice.Remarks1__IM_Remarks1;

                // Item GridView

                Item oItem = new Item();

                List<ABM6_Invoice.Defination.JobworkTransaction> oInvoiceTransactionList = new List<ABM6_Invoice.Defination.JobworkTransaction>();
                oInvoiceTransactionList = ObjJobworkDL.Read_Transaction_ItemForDirectToInvocie(strJobworkId ,"");

                // Rows are inserted at i + 1, keeping row 0 in place: three transactions fill rows
                // 1, 2 and 3. Each Insert needs at least i + 1 rows to exist already, and rows
                // that sat at index 1 or later are pushed down below the new ones.
                for (int i = 0; i < oInvoiceTransactionList.Count; i++)
                {
                    // Column 0 holds the 1-based sequence number that Fill_SequenceNo rewrites
                    // after a row is deleted.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, (i + 1)].Value = (i + 1);

                    int ino = Convert.ToInt32(oInvoiceTransactionList[i].ItemId__IT_ItemId.ToString());
                    // The item master is read for each row only to get its group number and group
                    // name for columns 2 and 3.
                    oItem = Program.ObjItemDL.ReadItem(ino);
                    int intGroupNo = Convert.ToInt32(oItem.GroupNo__IM_GrpNo.ToString());

                    // In this variant column 1 holds the selected worker id; the New variant
                    // stores the jobwork id there instead.
                    dataGridView1[1, (i + 1)].Value = alstCustomer.SelId;
                    dataGridView1[2, (i + 1)].Value = intGroupNo;
                    dataGridView1[3, (i + 1)].Value = oItem.GroupName;
                    dataGridView1[4, (i + 1)].Value =oInvoiceTransactionList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, (i + 1)].Value = oInvoiceTransactionList[i].ItemName.ToString();
                    // "I" in column 10 marks the row as an item row; dataGridView1_UserDeletingRow
                    // lets the user delete only rows carrying this mark.
                    dataGridView1[10, (i + 1)].Value = "I";

                    dataGridView1[6, (i + 1)].Value = oInvoiceTransactionList[i].Remark1__IT_Remark1;
                    dataGridView1[7, (i + 1)].Value = oInvoiceTransactionList[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[8, (i + 1)].Value = oInvoiceTransactionList[i].DamagedPCS__IT_DamagedPCS.ToString();
                    dataGridView1[9, (i + 1)].Value = oInvoiceTransactionList[i].SortedPcs__IT_SortedPcs.ToString();

                    dataGridView1[31, (i + 1)].Value = "P";
                    dataGridView1[33, (i + 1)].Value = Convert.ToDouble(oInvoiceTransactionList[i].RcvdPcs__IT_RcvdPcs.ToString());
                    // Received pieces go into column 28, the column later copied into txtP from
                    // the last row.
                    dataGridView1[28, (i + 1)].Value = Convert.ToDouble(oInvoiceTransactionList[i].RcvdPcs__IT_RcvdPcs.ToString());
                    dataGridView1[32, (i + 1)].Value = oInvoiceTransactionList[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, (i + 1)].Value = oInvoiceTransactionList[i].RcvdPcs__IT_RcvdPcs.ToString();
                    dataGridView1[34, (i + 1)].Value = oInvoiceTransactionList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, (i + 1)].Value = oInvoiceTransactionList[i].SubTotal__IT_SubTotal.ToString();

                }
                // Totals are taken from the last grid row, not summed here; a null Value in column
                // 28 or 35 of that row throws and is reported by the catch.
                int intRow = dataGridView1.Rows.Count - 1;
                txtP.Text = dataGridView1[28, intRow].Value.ToString();
                txtTotal.Text = dataGridView1[35, intRow].Value.ToString();

            }
            catch (Exception ex)
            {
                // The message names the form and the current method so the exception log shows
                // where the fill stopped; controls filled before the error keep their values.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }      

        /// <summary>
        /// Fills the form from the jobwork records returned for Id and JID, turning each record
        /// into one grid row. The record's SuppPartyId is used as the item number, and each row's
        /// rate is chosen by the ItemRateType setting read from the company INI file. The subtotal
        /// is rate times InvQty rounded to two places.
        /// </summary>
        public void Fill_DirectData_FromJobworkNew(string Id , string JID)
        {
            try
            {
                // From Invoice Grid   
                List<ABM6_Invoice.Defination.Jobwork> oInvoiceList = new List<ABM6_Invoice.Defination.Jobwork>();
                ABM6_Invoice.Defination.Jobwork oInvoice = new ABM6_Invoice.Defination.Jobwork();

                oInvoiceList = ObjJobworkDL.Read_JobworkNewFOrDirectNewP2(Id ,JID);
                oInvoice = oInvoiceList[0];

                string sinv = "";
                string sbale = "";
                // Collects the record ids, for example "5,8", which are written to txtJobID after
                // the trailing comma is cut.
                string stJobID = "";
                for (int i = 0; i < oInvoiceList.Count; i++)
                {
                    sinv = sinv + oInvoiceList[i].InvoiceNumber__IM_InvoiceNo + ",";
                    sbale = sbale + oInvoiceList[i].BaleNo__IM_BaleNo + ",";
                    stJobID = stJobID + oInvoiceList[i].Id__IM_Id.ToString() + ",";
                }

                if ( stJobID.Length > 0)
                {
                    stJobID = stJobID.Substring(0, stJobID.Length - 1);
                    txtJobID.Text = stJobID;
                }

                alstCustomer.SelId = int.Parse(oInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = oInvoice.CustName.ToString();

                txtSuffix.Text = oInvoice.Suffix__IM_Suffix.ToString();
                Suffix = oInvoice.Suffix__IM_Suffix.ToString();

                // Item GridView

                Item oItem = new Item();
                ABM6_Item.RateList oRateList = new ABM6_Item.RateList();
                // The rate type is read once before the loop, with "1" as the default when the
                // section or key is absent.
                string SalesRateType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkNewProcess2", "ItemRateType", "1");
                
                for (int i = 0; i < oInvoiceList.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, (i + 1)].Value = (i + 1);

                    // SuppPartyId is the number passed to ReadItem, so the same value serves as
                    // the item id in column 4 and as the party for the rate lookup.
                    int ino = Convert.ToInt32(oInvoiceList[i].SuppPartyId__IM_SPartyId.ToString());
                    oItem = Program.ObjItemDL.ReadItem(ino);
                    int intGroupNo = Convert.ToInt32(oItem.GroupNo__IM_GrpNo.ToString());

                    // Column 1 carries the jobwork record id for this row.
                    dataGridView1[1, (i + 1)].Value = oInvoiceList[i].Id__IM_Id.ToString(); // JobworkID
                    dataGridView1[2, (i + 1)].Value = intGroupNo;
                    dataGridView1[3, (i + 1)].Value = oItem.GroupName;
                    dataGridView1[4, (i + 1)].Value = oInvoiceList[i].SuppPartyId__IM_SPartyId.ToString();
                    dataGridView1[5, (i + 1)].Value = oInvoiceList[i].SuppName.ToString();
                    dataGridView1[10, (i + 1)].Value = "I";

                    // Columns 6 to 9 show the record's date, invoice number, other reference and
                    // remarks.
                    dataGridView1[6, (i + 1)].Value = oInvoiceList[i].Date__IM_Date.ToShortDateString();
                    dataGridView1[7, (i + 1)].Value = oInvoiceList[i].InvoiceNumber__IM_InvoiceNo.ToString();
                    dataGridView1[8, (i + 1)].Value = oInvoiceList[i].OtherRef__IM_OtherRef.ToString();
                    dataGridView1[9, (i + 1)].Value = oInvoiceList[i].Remarks1__IM_Remarks1.ToString();

                    dataGridView1[31, (i + 1)].Value = "P";
                    // InvQty is written to columns 28, 32 and 33 and is also the quantity used for
                    // the subtotal below.
                    dataGridView1[28, (i + 1)].Value = oInvoiceList[i].InvQty.ToString();
                    dataGridView1[32, (i + 1)].Value = oInvoiceList[i].InvQty.ToString();
                    dataGridView1[33, (i + 1)].Value = oInvoiceList[i].InvQty.ToString();

                    // Rate Calculation

                    long lID = 0;
                    long lPartyID = oInvoiceList[i].SuppPartyId__IM_SPartyId;
                    
                    // For types "5", "2" and "4" the rate-list rate is used when non-zero,
                    // otherwise its MasterRate.
                    if (SalesRateType == "5")
                    {
                        oRateList = Program.ObjRateListDL.ReadItemInvoice(lID, lPartyID);
                        if (oRateList.Rate__R_Rate != 0)
                        {
                            txtRate.Text = oRateList.Rate__R_Rate.ToString();
                        }
                        if (oRateList.Rate__R_Rate == 0)
                        {
                            txtRate.Text = oRateList.MasterRate.ToString();
                        }
                    }
                    else if (SalesRateType == "2")
                    {
                        lID = alstCustomer.SelId;
                        oRateList = Program.ObjRateListDL.ReadItemInvoice(lID, lPartyID);

                        if (oRateList.Rate__R_Rate != 0)
                        {
                            txtRate.Text = oRateList.Rate__R_Rate.ToString();
                        }
                        if (oRateList.Rate__R_Rate == 0)
                        {
                            txtRate.Text = oRateList.MasterRate.ToString();
                        }
                    }
                    else if (SalesRateType == "4")
                    {                    
                        lID = alstAgent.SelId;
                        oRateList = Program.ObjRateListDL.ReadItemInvoice(lID, lPartyID);
                        if (oRateList.Rate__R_Rate != 0)
                        {
                            txtRate.Text = oRateList.Rate__R_Rate.ToString();
                        }
                        if (oRateList.Rate__R_Rate == 0)
                        {
                            txtRate.Text = oRateList.MasterRate.ToString();
                        }
                    }
                    else if (SalesRateType == "1")
                    {
                        oItem = Program.ObjItemDL.ReadItem(long.Parse(lPartyID.ToString()));
                        if (oItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = oItem.SaleRate1__IM_SRate1.ToString();
                        }
                    }
                    else
                    {
                        oItem = Program.ObjItemDL.ReadItem(long.Parse(lPartyID.ToString()));
                        if (oItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = oItem.SaleRate1__IM_SRate1.ToString();
                        }
                    }
                    // txtRate carries the chosen rate from the branches above into the grid and
                    // into the subtotal.
                    dataGridView1[34, (i + 1)].Value = txtRate.Text.ToString();

                    double Rate = 0;
                    // An empty rate leaves Rate at 0; the text is converted using the current
                    // culture, so a value that does not parse throws into the catch.
                    if (txtRate.Text != null && txtRate.Text.ToString() != "")
                    {
                        Rate = System.Convert.ToDouble(txtRate.Text.ToString());
                    }
                    // Example: rate 12.5 times InvQty 40 gives 500; Math.Round to 2 places uses
                    // the .NET default of rounding midpoints to even.
                    double SubTotal = Rate * oInvoiceList[i].InvQty;
                    SubTotal = Math.Round(SubTotal, 2);
                    dataGridView1[35, (i + 1)].Value = SubTotal.ToString();
                    // Resetting to "0" stops one row's rate from carrying over; a later row whose
                    // SaleRate1 is 0 therefore gets rate 0 and subtotal 0. The first row instead
                    // starts from whatever txtRate held before the call.
                    txtRate.Text = "0";
                }
                // As in the other fill method, the totals come from the last grid row.
                int intRow = dataGridView1.Rows.Count - 1;
                txtP.Text = dataGridView1[28, intRow].Value.ToString();
                txtTotal.Text = dataGridView1[35, intRow].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion  


        #region Save Record
        /// <summary>
        /// Runs guards in a fixed order, each showing a message, usually focusing the offending
        /// control and returning: purchase account set, three dates passing the license check,
        /// invoice number, worker, purchase invoice number, two duplicate checks, at least one
        /// item, a positive bill, and a bill no smaller than the received amount. Only then does it
        /// save through ObjPurchaseDL according to SaveFlag.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)        
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // An empty cmbsales means the jobwork purchase account is not set, and saving is
                // refused before any other check.
                if (cmbsales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Jobwork Purchase A/C.", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                long returnValue = 0;
                string strMessg = "";

                // Validate_Date_License reports its reason through strMessg by ref; the text is
                // reset before each call so each message shows only its own date's reason.
                if (MyString.Validate_Date_License(dtpDate.Value, ref strMessg) == false)
                {
                    MessageBox.Show(strMessg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                strMessg = "";
                if (MyString.Validate_Date_License(dtpChallanDate.Value, ref strMessg) == false)
                {
                    MessageBox.Show(strMessg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                strMessg = "";
                if (MyString.Validate_Date_License(dtpLrDate.Value, ref strMessg) == false)
                {
                    MessageBox.Show(strMessg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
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

                long WorkerId = alstCustomer.SelId;
                string PurchaseInvNumber = txtPurchaseInvNo.Text.ToString();

                // ItemId takes the id of the record held in ObjInvoice and is passed to both
                // duplicate checks along with the entered numbers.
                ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                // int.Parse throws on non-numeric text, which ends the save in the catch without a
                // specific message.
                int invno = int.Parse(txtInvNo.Text.ToString());

                // Checks prefix, suffix and invoice number together for an existing record.
                Boolean yes = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), invno, ItemId);
                if (yes == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Checks the worker and purchase invoice number, with the prefix, for an existing
                // record.
                Boolean Dup = ObjPurchaseDL.IsDuplicate_Record(WorkerId, PurchaseInvNumber.ToString() , txtPrefix.Text.ToString() ,ItemId);
                if (Dup == true)
                {
                    MessageBox.Show("Purchase Invoice No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseInvNo.Focus();
                    return;
                }

                // Set_DataObject must run before the checks below because the item count, bill
                // amount and received amount are all read from ObjInvoice.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                else
                {

                    if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                    {
                        MessageBox.Show("You Can Not Save Zero Amount Bill ");
                        return;
                    }
                    // Example: a bill of 1000 with 1200 received is refused; equal amounts pass.
                    if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                    {
                        MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Payment Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Only "New" and "Edit" reach the save call; any other SaveFlag, such as
                    // "View", leaves returnValue at 0, so the method returns before the reset
                    // steps below.
                    if (SaveFlag == "New")
                    {
                        ObjInvoice.SaveFlag = "New";
                        ObjInvoice.WhereCondition = "";
                        ObjInvoice.UserId__IM_UserId = Program.UserId;
                        ObjInvoice.Year__IM_Year = Program.CurrentYear;
                        // A positive return value is treated as a successful insert, after which
                        // Clear_Controls resets the entry controls.
                        returnValue = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);
                        if (returnValue > 0)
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
                        ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                        ObjInvoice.Year__IM_Year = Program.CurrentYear;
                        ObjInvoice.SaveFlag = "Edit";
                        // The update is limited by a condition on the record id: id 42 gives
                        // "IM_Id=42".
                        ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                        Set_DataObject();
                        returnValue = ObjPurchaseDL.Save_InJobworkForQuadalio(ObjInvoice);
                        if (returnValue > 1)
                        {
                            LogMessage = "Record Update Successfully";
                            MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            Clear_Controls();
                            Close();
                        }
                        else
                        {
                            LogMessage = "Record are Not Updated.";
                            MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                        }
                    }
                    int intInvNo = 0;

                    // A non-positive return ends the method here, so the form stays open with the
                    // user's entries and the end log entry is not written.
                    if (returnValue <= 0)
                    {
                        return;
                    }
                    Close();

                    // The next invoice number for the current prefix and suffix is written to
                    // txtInvNo, which raises txtInvNo_TextChanged and refreshes the formatted
                    // invoice number and bale number.
                    intInvNo = ObjPurchaseDL.GetInvNo(txtPrefix.Text, txtSuffix.Text.ToString());
                    txtInvNo.Text = intInvNo.ToString();
                    // blnGridChanged is cleared before the grid is rebuilt, so the value-changed
                    // and current-cell handlers skip recalculation while rows and columns are
                    // removed and recreated.
                    blnGridChanged = false;
                    if (returnValue > 0)
                    {
                        // Rows and columns are both cleared and AddColumns is called to recreate
                        // the numbered column layout used by the fill methods and grid handlers.
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        AddColumns();
                    }

                    alstCustomer.Focus();
                }
                // Only runs when no guard or failed save returned early.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion


        #region Close Form Method
        /// <summary>
        /// Asks for confirmation first; answering No leaves the form open with its data untouched.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult dsRes = MessageBox.Show("Do You want to Close the Invoice ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                if (dsRes == DialogResult.No)
                {// Do Not Close the Form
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion         


        #region Invoice Master Control Events
        /// <summary>
        /// Keeps the formatted invoice number and the bale number in step with the typed invoice
        /// number. Empty text is passed as 0. Non-numeric text throws, so the error message appears
        /// on that keystroke. Any change here overwrites a bale number written earlier by a fill
        /// method.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int dummyInvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    dummyInvNo = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(dummyInvNo);
                txtBaleNo.Text = txtInvNo.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        #region DataGridView Method
        /// <summary>
        /// Recalculates the grid with mode "F" and copies the last row's columns 28 and 35 into
        /// txtP and txtTotal; intRow is the row count, so intRow - 1 is the last index. Nothing
        /// happens while blnGridChanged is false.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int intRow = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, intRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRow - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Switches the add button to "Edit" and loads the current grid row into the entry controls
        /// through Fill_Controls_From_GridView.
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }          

        }

        /// <summary>
        /// Recalculates the whole grid after any cell value change, but only while blnGridChanged
        /// is true, which lets code fill or rebuild the grid without a recalculation per cell.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets the user delete only item rows, marked "I" in column 10 by the fill methods, and
        /// blocks every deletion while Flag is "E". A null value in column 10 throws into the
        /// catch, which shows the error without setting e.Cancel.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Cancelling and keeping the row visible leaves the grid unchanged while an
                    // edit is in progress.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }


                string strType = "";
                int curr = e.Row.Index;
                if (dataGridView1[10, curr].Value.ToString() == "I")
                {
                    strType = "T";
                }

                if (strType == "T")
                {
                    // Delete_RowFrom_ItemGridView receives the original sender and event
                    // arguments, so it handles the same row that is being deleted.
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    // Rows without the "I" mark are kept silently, with no message to the user.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// After a row is removed, Fill_SequenceNo is called so the remaining rows are renumbered
        /// in column 0.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion


        #region ItemGrid Control Events
        /// <summary>
        /// Keystrokes in the pieces box are filtered by KeyPressValidation, which receives the text
        /// box by ref together with the event arguments.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The rate box uses the same KeyPressValidation filter as the pieces box.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        
        /// <summary>
        /// Fills txtTransport from a pick list of keyword group 12. Each keyword becomes an
        /// AmisysItem built from its value and group number, and frmList is shown modally beside
        /// the text box. The chosen item's Text is then copied into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem oWeldanoItem;
                frmList dlgList = new frmList();

                // The key code and key number 12 identify the keyword list to frmList; the same 12
                // is used to load the entries below.
                dlgList.strKeyCode = "Transport";
                dlgList.intKeyNo = 12;

                List<ABM6_Item.Keyword> oWeldanoItemList = new List<ABM6_Item.Keyword>();
                oWeldanoItemList = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> OItemCatList = new List<AmisysItem>();
                for (int i = 0; i < oWeldanoItemList.Count; i++)
                {
                    OItemCatList.Add(new AmisysItem(oWeldanoItemList[i].KeyValue__Z_KeyValue, oWeldanoItemList[i].GrpNo__Z_GrpNo));
                }

                dlgList.Myitems = OItemCatList;
                // The list opens 20 pixels to the right of txtTransport's Location, which is
                // relative to the text box's parent container, in a 320 by 350 window.
                dlgList.X_Axis = txtTransport.Location.X + 20;
                dlgList.Y_Axis = txtTransport.Location.Y;
                dlgList.W_Width = 320;
                dlgList.H_Height = 350;
                dlgList.ShowDialog();

                // The selection is read only after ShowDialog returns, since the modal call blocks
                // until the list closes.
                oWeldanoItem = dlgList.SelItem;
                txtTransport.Text = oWeldanoItem.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }      

    }
}
