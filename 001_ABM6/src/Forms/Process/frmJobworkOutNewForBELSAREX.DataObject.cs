/*
 * Collects the entries of a job-work-out form into Jobwork objects. Set_DataObject is the entry
 * point: it copies header fields, charge boxes and checked challans onto ObjInvoice. It then calls
 * Set_TempItem, which resets the ten tax slots through Clear_temp and refills them from dg1. Next
 * it rebuilds the item rows and stock references from dataGridView1 and appends dg2 rows through
 * Set_ExtraItem. ObjInvoice goes first into ObjInvoiceList; each checked process option sets a
 * flag and calls a further builder, and in Edit mode records of unchecked options are deleted. The
 * returned bool is true when the build stopped early and false when every step ran.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorraTor;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Voucher;
using ABM6_Voucher.Defination;
using ABM6_Account;
using System.Data.SqlClient;
using System.Reflection;
using ObbeNix;
using Weldano;


namespace ABM_6.Forms.Process
{
    public partial class frmJobworkOutNewForBELSAREX : Form
    {
        #region Initialization
        public string Flag="N";
        public string OthersFlag = "F";
        public int IntRow = -1;
        
        private bool blnGridChanged = false;
        private bool blnGridChanged2 = false;
        private bool blnGridChanged3 = false;
        private bool blnGridChanged4 = false;
        private bool blnGridChanged5 = false;
        private bool blnGridChanged6 = false;
        List<InvoiceTransaction> lstPendingInvoiceTran = new List<InvoiceTransaction>();
        List<InvoiceTransaction> TemplstPendingInvoiceTran = new List<InvoiceTransaction>();
        private string PurchaseIds = "";

        baseAccount ObjAccount=new baseAccount();

        #region Object Creation
        
        /// <summary>
        /// Set_DataObject compares this with "New" and "Edit": "New" stamps EntryDate, and "Edit"
        /// turns on deletion of sub-records whose process option is no longer checked.
        /// </summary>
        public string SaveFlag = "New";
        public string MasterLogString = "";
        public string TransactionLogString = "";

        /// <summary>
        /// Program.MyCmp2 and Program.oGlobal are read when the form is constructed, because this
        /// is a field initializer.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Main record, reused across calls; Clear_temp and the list clearing in Set_DataObject
        /// reset the parts that would otherwise keep values from an earlier call.
        /// </summary>
        Jobwork ObjInvoice = new Jobwork();
        /// <summary>
        /// These five objects pair with the flags Note1, Note2, Note3, Remarks2 and Remarks3 (there
        /// is no ObjInvoice4); in Edit mode a positive Id paired with a flag left at "F" is
        /// deleted.
        /// </summary>
        Jobwork ObjInvoice1 = new Jobwork();

        Jobwork ObjInvoice2 = new Jobwork();
        Jobwork ObjInvoice3 = new Jobwork();
        Jobwork ObjInvoice5 = new Jobwork();
        Jobwork ObjInvoice6 = new Jobwork();

        
        /// <summary>
        /// Recreated at each Set_DataObject call, with ObjInvoice always at index 0.
        /// </summary>
        List<BaseInvoice> ObjInvoiceList = new List<BaseInvoice>();
        List<Jobwork> ObjInvoiceListEdit = new List<Jobwork>();
        
        private int introwdg = 0;
        private string Flagdg = "N";

        
        #endregion
        #endregion

        public frmJobworkOutNewForBELSAREX()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Fills up to ten tax slots on ObjInvoice from dg1, where column 0 holds the slot number,
        /// column 2 the amount and column 3 the description. Clear_temp runs first, so slots with
        /// no matching row end up empty and zero. Rows whose column 0 is not "1" to "10" are
        /// ignored, and a later row with the same number overwrites an earlier one.
        /// </summary>
        public void Set_TempItem()
        {
            try
            {
                Clear_temp();
                // Stops one short of Rows.Count, so the grid's last row is never read.
                for (int i = 0; i < dg1.Rows.Count - 1; i++)
                {
                    // A null cell in column 0 throws here and goes to the catch below.
                    if (dg1[0, i].Value.ToString() == "1")
                    {
                        ObjInvoice.Tax01Desc__IM_Tax01Desc = dg1[3, i].Value.ToString();
                        ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dg1[2, i].Value.ToString());
                        // The Perc field receives the column 0 text itself, so for slot 1 it holds
                        // "1".
                        ObjInvoice.Tax01Perc__IM_Tax01Perc = dg1[0, i].Value.ToString();
                    }
                    else if (dg1[0, i].Value.ToString() == "2")
                    {
                        ObjInvoice.Tax02Desc__IM_Tax02Desc = dg1[3, i].Value.ToString();
                        ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dg1[2, i].Value.ToString());
                        ObjInvoice.Tax02Perc__IM_Tax02Perc = dg1[0, i].Value.ToString();
                    }
                    else if (dg1[0, i].Value.ToString() == "3")
                    {
                        ObjInvoice.Tax03Des__IM_Tax03Desc = dg1[3, i].Value.ToString();
                        ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dg1[2, i].Value.ToString());
                        ObjInvoice.Tax03Perc__IM_Tax03Perc = dg1[0, i].Value.ToString();
                    }
                    else if (dg1[0, i].Value.ToString() == "4")
                    {
                        ObjInvoice.Tax04Desc__IM_Tax04Desc = dg1[3, i].Value.ToString();
                        ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dg1[2, i].Value.ToString());
                        ObjInvoice.Tax04Perc__IM_Tax04Perc = dg1[0, i].Value.ToString();
                    }
                    else if (dg1[0, i].Value.ToString() == "5")
                    {
                        ObjInvoice.Tax05Desc__IM_Tax05Desc = dg1[3, i].Value.ToString();
                        ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dg1[2, i].Value.ToString());
                        ObjInvoice.Tax05Perc__IM_Tax05Perc = dg1[0, i].Value.ToString();
                    }
                    else if (dg1[0, i].Value.ToString() == "6")
                    {
                        ObjInvoice.tax06Desc__IM_Tax06Desc = dg1[3, i].Value.ToString();
                        ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dg1[2, i].Value.ToString());
                        ObjInvoice.Tax06Perc__IM_Tax06Perc = dg1[0, i].Value.ToString();
                    }
                    else if (dg1[0, i].Value.ToString() == "7")
                    {
                        ObjInvoice.tax07Desc__IM_Tax07Desc = dg1[3, i].Value.ToString();
                        ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dg1[2, i].Value.ToString());
                        ObjInvoice.Tax07Perc__IM_Tax07Perc = dg1[0, i].Value.ToString();
                    }
                    else if (dg1[0, i].Value.ToString() == "8")
                    {
                        ObjInvoice.tax08Desc__IM_Tax08Desc = dg1[3, i].Value.ToString();
                        ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dg1[2, i].Value.ToString());
                        ObjInvoice.Tax08Perc__IM_Tax08Perc = dg1[0, i].Value.ToString();
                    }
                    else if (dg1[0, i].Value.ToString() == "9")
                    {
                        ObjInvoice.tax09Desc__IM_Tax09Desc = dg1[3, i].Value.ToString();
                        ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dg1[2, i].Value.ToString());
                        ObjInvoice.Tax09Perc__IM_Tax09Perc = dg1[0, i].Value.ToString();
                    }
                    else if (dg1[0, i].Value.ToString() == "10")
                    {
                        ObjInvoice.tax10Desc__IM_Tax10Desc = dg1[3, i].Value.ToString();
                        ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dg1[2, i].Value.ToString());
                        ObjInvoice.Tax10Perc__IM_Tax10Perc = dg1[0, i].Value.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and shown, then rethrown, so Set_DataObject catches it again
                // and shows and logs a second message before returning true.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }
        /// <summary>
        /// Appends one JobworkTransaction per dg2 row (except the last) to
        /// ObjInvoice.InvoiceItemDetail without clearing the list. It must run after Set_DataObject
        /// has cleared and refilled the list, or the clearing there would discard these rows.
        /// </summary>
        public void Set_ExtraItem()
        {
            try
            {
               
                    for (int i = 0; i < dg2.Rows.Count - 1; i++)
                    {
                        JobworkTransaction T = new JobworkTransaction();

                        // Numbering restarts at 1 for dg2 rows, independent of the serial numbers
                        // already given to dataGridView1 rows in the same list.
                        T.SrNo__IT_SrNo = i + 1;
                        T.ItemId__IT_ItemId = Convert.ToInt64(dg2[8, i].Value.ToString());
                        // "E" marks rows taken from dg2, while Set_DataObject marks dataGridView1
                        // rows with "M".
                        T.RMExtra1__IT_RMExtra1 = "E";
                        T.RMExtra2__IT_RMExtra2 = "F";
                        T.RMExtra3__IT_RMExtra3 = dg2[14, i].Value.ToString();
                        // Remark, Mtrs, Rate and SubTotal are only assigned when their cell is
                        // non-null and non-empty; otherwise the new object keeps its own default.
                        // Column 14, by contrast, is read without a null check.
                        if (dg2[15, i].Value != null)
                        {
                            if (dg2[15, i].Value.ToString() != "")
                            {
                                T.Remark1__IT_Remark1 = dg2[15, i].Value.ToString();
                            }
                        }
                        if (dg2[16, i].Value != null)
                        {
                            if (dg2[16, i].Value.ToString() != "")
                            {
                                T.Mtrs__IT_Mtrs = Convert.ToDouble(dg2[16, i].Value.ToString());
                            }
                        }
                        if (dg2[17, i].Value != null)
                        {
                            if (dg2[17, i].Value.ToString() != "")
                            {
                                T.Rate__IT_Rate = Convert.ToDouble(dg2[17, i].Value.ToString());
                            }
                        }
                        if (dg2[18, i].Value != null)
                        {
                            if (dg2[18, i].Value.ToString() != "")
                            {
                                T.SubTotal__IT_SubTotal = Convert.ToDouble(dg2[18, i].Value.ToString());
                            }
                        }
                        ObjInvoice.InvoiceItemDetail.Add(T);
                    }
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                throw;
            }
        }

      
        /// <summary>
        /// Blanks all ten tax slots on ObjInvoice: description and percent text become empty and
        /// amounts zero, so a slot missing from dg1 cannot carry over a value from a previous fill.
        /// </summary>
        public void Clear_temp()
        {
            ObjInvoice.Tax01Perc__IM_Tax01Perc = ""; ObjInvoice.Tax01Desc__IM_Tax01Desc = "";
            ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
            ObjInvoice.Tax02Perc__IM_Tax02Perc = ""; ObjInvoice.Tax02Desc__IM_Tax02Desc = "";
            ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
            ObjInvoice.Tax03Perc__IM_Tax03Perc = ""; ObjInvoice.Tax03Des__IM_Tax03Desc = "";
            ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
            ObjInvoice.Tax04Perc__IM_Tax04Perc = ""; ObjInvoice.Tax04Desc__IM_Tax04Desc = "";
            ObjInvoice.Tax04Amt__IM_Tax04Amt = 0;
            ObjInvoice.Tax05Perc__IM_Tax05Perc = ""; ObjInvoice.Tax05Desc__IM_Tax05Desc = "";
            ObjInvoice.Tax05Amt__IM_Tax05Amt = 0;
            ObjInvoice.Tax06Perc__IM_Tax06Perc = ""; ObjInvoice.tax06Desc__IM_Tax06Desc = "";
            ObjInvoice.Tax06Amt__IM_Tax06Amt = 0;
            ObjInvoice.Tax07Perc__IM_Tax07Perc = ""; ObjInvoice.tax07Desc__IM_Tax07Desc = "";
            ObjInvoice.Tax07Amt__IM_Tax07Amt = 0;
            ObjInvoice.Tax08Perc__IM_Tax08Perc = ""; ObjInvoice.tax08Desc__IM_Tax08Desc = "";
            ObjInvoice.Tax08Amt__IM_Tax08Amt = 0;
            ObjInvoice.Tax09Perc__IM_Tax09Perc = ""; ObjInvoice.tax09Desc__IM_Tax09Desc = "";
            ObjInvoice.Tax09Amt__IM_Tax09Amt = 0;
            ObjInvoice.Tax10Perc__IM_Tax10Perc = ""; ObjInvoice.tax10Desc__IM_Tax10Desc = "";
            ObjInvoice.Tax10Amt__IM_Tax10Amt = 0;

        }
        /// <summary>
        /// Returns true when it stopped early, either because an exception was caught here or
        /// because a Set_DataObjectN call returned true. Returns false once every step has run.
        /// Callers must treat true as "do not proceed".
        /// </summary>
        public bool Set_DataObject()
        {
            try
            {
                // A fresh list on every call keeps a repeated call from adding ObjInvoice a second
                // time.
                ObjInvoiceList = new List<BaseInvoice>();
                
                ObjInvoice.SaveFlag = SaveFlag;
                // The Id is set only when txtid has text; otherwise ObjInvoice keeps whatever Id
                // it already had.
                if ((txtid.Text != null) && (txtid.Text.ToString() != ""))
                {
                    ObjInvoice.Id__IM_Id = long.Parse(txtid.Text.ToString());
                }
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.CustomerId__IM_CustId = alstWorker.SelId;

                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty or non-numeric text, which lands in the catch and
                // makes the method return true.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                // To comes from txtInvSuffix, while Suffix above comes from txtSuffix.
                ObjInvoice.To__IM_To = txtInvSuffix.Text.ToString();

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date part keeps only the date and drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text.ToString();
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The item selection is also written to ObjInvoice1, not only to ObjInvoice
                // further down.
                ObjInvoice1.HasteId__IM_HasteId = alstItem.SelId;
                // Each charge is reset to zero first and then only set when its box has text, so an
                // empty box saves zero.
                ObjInvoice.Chrg1Amt__IM_Chrg1Amt = 0;
                ObjInvoice.Chrg2Amt__IM_Chrg2Amt = 0;
                ObjInvoice.Chrg3Amt__IM_Chrg3Amt = 0;
                ObjInvoice.Chrg4Amt__IM_Chrg4Amt = 0;
                ObjInvoice.Chrg5Amt__IM_Chrg5Amt = 0;
                ObjInvoice.Chrg9Amt__IM_Chrg9Amt = 0;
                if ((txtrequiredPcs.Text != null) && (txtrequiredPcs.Text.ToString() != ""))
                {
                    ObjInvoice.Chrg1Amt__IM_Chrg1Amt = Convert.ToDouble(txtrequiredPcs.Text.ToString());
                }
                if ((txtCutM.Text != null) && (txtCutM.Text.ToString() != ""))
                {
                    ObjInvoice.Chrg2Amt__IM_Chrg2Amt = Convert.ToDouble(txtCutM.Text.ToString());
                }
                if ((txtMtrsM.Text != null) && (txtMtrsM.Text.ToString() != ""))
                {
                    ObjInvoice.Chrg3Amt__IM_Chrg3Amt = Convert.ToDouble(txtMtrsM.Text.ToString());
                }
                if ((txtOPQty.Text != null) && (txtOPQty.Text.ToString() != ""))
                {
                    ObjInvoice.Chrg4Amt__IM_Chrg4Amt = Convert.ToDouble(txtOPQty.Text.ToString());
                }
                if ((txtRate.Text != null) && (txtRate.Text.ToString() != ""))
                {
                    ObjInvoice.Chrg5Amt__IM_Chrg5Amt = Convert.ToDouble(txtRate.Text.ToString());
                }
                if ((txtEXRate.Text != null) && (txtEXRate.Text.ToString() != ""))
                {
                    ObjInvoice.Chrg9Amt__IM_Chrg9Amt = Convert.ToDouble(txtEXRate.Text.ToString());
                }
                // Bill amount is the charge from txtrequiredPcs times the one from txtRate; for
                // example 50 and 12.5 give 625, and an empty box in either gives 0.
                ObjInvoice.BillAmt__IM_BillAmt = ObjInvoice.Chrg1Amt__IM_Chrg1Amt * ObjInvoice.Chrg5Amt__IM_Chrg5Amt;
                ObjInvoice.HasteId__IM_HasteId = alstItem.SelId;
                // A null SelectedItem or a non-integer Value throws and is caught, returning true.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                string str = "";
                string str2 = "";
                // Joins the checked items' Value and Text2 into two comma-separated lists; items
                // with values 3 and 7 give "3,7" before trimming leaves no trailing comma.
                for (int i = 0; i < checkedListBox1.CheckedItems.Count; i++)
                {
                    str = str + ((AmisysItem)checkedListBox1.CheckedItems[i]).Value.ToString() + ",";
                    str2 = str2 + ((AmisysItem)checkedListBox1.CheckedItems[i]).Text2.ToString() + ",";
                }
                // Both strings are trimmed under the same test, because each checked item adds one
                // comma to each string; with nothing checked both stay empty.
                if (str.Length > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                    str2 = str2.Substring(0, str2.Length - 1);
                }
                ObjInvoice.ChallanId__IM_ChallanIds = str;
                ObjInvoice.ChallanNo__IM_ChallanNo = str2;
                // Runs before the item list is rebuilt, so the tax slots come from dg1 as it
                // stands now.
                Set_TempItem();

                int TotRecord = ObjInvoice.InvoiceItemDetail.Count;

                if (TotRecord > 0)
                {
                    // Removing from the last index down keeps every remaining index valid as the
                    // list shrinks; the list is empty afterwards.
                    for (int i = TotRecord - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);

                    }
                }
               
                    // Rebuilds the item rows from dataGridView1, again skipping its last row.
                    for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {
                        // Only rows whose column 10 is "I" become item rows; any other row is
                        // skipped here and in the stock loop below.
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {

                            JobworkTransaction T = new JobworkTransaction();

                            // The serial is the grid row index plus one, so skipped non-"I" rows
                            // leave gaps in the numbering.
                            T.SrNo__IT_SrNo = i + 1;
                            T.Desc1__IT_Desc1 = dataGridView1[12, i].Value.ToString();
                            T.ItemId__IT_ItemId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                            if (dataGridView1[13, i].Value != null)
                            {
                                T.Desc4__IT_Desc4 = dataGridView1[13, i].Value.ToString();
                            }
                            T.RMExtra1__IT_RMExtra1 = "M";
                            // Pieces, cut, metres and rate are filled only when column 20 is
                            // neither empty nor "0". Here column 20 must be non-null, because
                            // ToString on a null cell throws, which is caught and makes the method
                            // return true.
                            if ((dataGridView1[20, i].Value.ToString() != "") && (dataGridView1[20, i].Value.ToString() != "0"))
                            {
                                T.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                                T.Cut__IT_Cut = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                                T.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                // The same column 20 figure is used as metres, stock quantity and
                                // invoice quantity.
                                T.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                T.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                T.Rate__IT_Rate = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                            }
                            T.RMExtra3__IT_RMExtra3 = "Self";
                            T.RefSrNo__IT_RefSrNo = int.Parse(dataGridView1[16, i].Value.ToString());
                            T.RefId__IT_refId = long.Parse(dataGridView1[1, i].Value.ToString());
                            T.RefType__IT_RefType = dataGridView1[11, i].Value.ToString();

                            T.PTR__IT_PTR = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                            if (dataGridView1[22, i].Value != null)
                            {
                                T.Remark1__IT_Remark1 = dataGridView1[22, i].Value.ToString();
                            }
                            // A non-empty column 23 replaces the rate taken from column 18, and
                            // the subtotal below uses the replaced rate.
                            if (dataGridView1[23, i].Value != null)
                            {
                                if (dataGridView1[23, i].Value.ToString() != "")
                                {
                                    T.Rate__IT_Rate = Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                                }
                            }
                            // Subtotal multiplies cut, not metres, by rate; for example cut 2.5
                            // and rate 40 give 100.
                            T.SubTotal__IT_SubTotal = T.Cut__IT_Cut * T.Rate__IT_Rate;
                            ObjInvoice.InvoiceItemDetail.Add(T);
                        }
                    }
                    // Stock references are rebuilt from scratch on each call, just like the item
                    // rows.
                    TotRecord = ObjInvoice.StockSummory.Count;

                    if (TotRecord > 0)
                    {
                        ObjInvoice.StockSummory.Clear();
                    }
                    // Creates one stock reference per "I" row whose column 20 is non-null,
                    // non-empty and not "0", so zero-metre rows get an item row but no stock
                    // entry.
                    for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            if (dataGridView1[20, i].Value != null)
                            {
                                if ((dataGridView1[20, i].Value.ToString() != "") && (dataGridView1[20, i].Value.ToString() != "0"))
                                {
                                    Stockreference T = new Stockreference();
                                    T.UserId__SR_UserId = Program.UserId;
                                    T.Year__SR_Year = Program.CurrentYear;
                                    T.Date__SR_Date = this.dtpDate.Value.Date;
                                    T.InvNo__SR_InvNo = txtInvoiceNo.Text.ToString();
                                    T.AccId__SR_AccId = alstWorker.SelId;
                                    T.Type__SR_Type = txtPrefix.Text.ToString();
                                    // Unlike the item rows, the stock serial comes from column 16,
                                    // the same value the item row stores as RefSrNo.
                                    T.SrNo__SR_SRNo = int.Parse(dataGridView1[16, i].Value.ToString());
                                    T.BaleNo__SR_BaleNo = dataGridView1[12, i].Value.ToString();
                                    T.StockFlag = "T";
                                    T.ItemId__SR_ItemId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());

                                    if ((dataGridView1[20, i].Value.ToString() != "") && (dataGridView1[20, i].Value.ToString() != "0"))
                                    {
                                        T.Mtrs__SR_Mtrs = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                                        T.Qty__SR_Qty = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                                        // Rate here always comes from column 18; the column 23
                                        // override applied to item rows does not reach the stock
                                        // entry.
                                        T.Rate__SR_Rate = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                                        // RefNo stores the column 19 text, which the item row
                                        // reads as Cut.
                                        T.RefNo__SR_RefNo = dataGridView1[19, i].Value.ToString();
                                    }
                                    if (dataGridView1[22, i].Value != null)
                                    {
                                        T.Remarks__SR_Remarks = dataGridView1[22, i].Value.ToString();
                                    }
                                    T.RefId__SR_RefId = long.Parse(dataGridView1[1, i].Value.ToString());
                                    T.RefType__SR_RefType = dataGridView1[11, i].Value.ToString();


                                    // Clear is "T" only when column 15 equals the metres sent here
                                    // exactly; for example 100 against 100 gives "T", and 100
                                    // against 60 gives "F".
                                    double tot = Convert.ToDouble(dataGridView1[15, i].Value.ToString());
                                    double trn = T.Mtrs__SR_Mtrs;

                                    if ((tot - trn) == 0)
                                    {
                                        T.Clear__SR_Clear = "T";
                                    }
                                    else
                                    {

                                        T.Clear__SR_Clear = "F";
                                    }

                                    ObjInvoice.StockSummory.Add(T);

                                }
                            }
                        }
                    }

                    // Called only after the item list was cleared and refilled above, so the dg2
                    // rows follow the dataGridView1 rows and survive.
                    Set_ExtraItem();

                    // Every process flag starts at "F" and is switched to "T" below only for
                    // options that are checked.
                    ObjInvoice.Note1__IM_Note1 = "F";
                    ObjInvoice.Note2__IM_Note2 = "F";
                    ObjInvoice.Note3__IM_Note3 = "F";
                    ObjInvoice.Remarks2__IM_Remarks2 = "F";
                    ObjInvoice.Remarks3__IM_Remarks3 = "F";

                    // ObjInvoice is placed at index 0, which the flag assignments below address as
                    // ObjInvoiceList[0].
                    ObjInvoiceList.Add(ObjInvoice);


                    // Options are matched by their ToString text, not by the Value used for the
                    // challan lists; text that matches none of the five names is ignored.
                    for (int i = 0; i < checkedListBox1.CheckedItems.Count; i++)
                    {
                        if ((checkedListBox1.CheckedItems[i].ToString()) == "HandWork")
                        {
                            ObjInvoiceList[0].Note1__IM_Note1 = "T";

                            // A true result from any further builder returns at once, so the
                            // remaining checked options are not processed and the Edit deletions
                            // below do not run.
                            if (Set_DataObject2() == true)
                            {
                                return true;
                            }

                        }
                        else if ((checkedListBox1.CheckedItems[i].ToString()) == "Emberoidery")
                        {
                            ObjInvoiceList[0].Note2__IM_Note2 = "T";

                            if (Set_DataObject3() == true)
                            {
                                return true;
                            }

                        }
                        else if ((checkedListBox1.CheckedItems[i].ToString()) == "Manual")
                        {
                            ObjInvoiceList[0].Note3__IM_Note3 = "T";

                            if (Set_DataObject4() == true)
                            {
                                return true;
                            }
                        }
                        else if ((checkedListBox1.CheckedItems[i].ToString()) == "Duptta")
                        {
                            ObjInvoiceList[0].Remarks2__IM_Remarks2 = "T";

                            if (Set_DataObject5() == true)
                            {
                                return true;
                            }
                        }
                        else if ((checkedListBox1.CheckedItems[i].ToString()) == "Others")
                        {
                            ObjInvoiceList[0].Remarks3__IM_Remarks3 = "T";
                            if (Set_DataObject6() == true)
                            {
                                return true;
                            }
                        }
                    }
                    
                    // The Edit checks read the flags through ObjInvoice, the same object placed at
                    // index 0 above. Each sub-record with a positive Id whose option ended
                    // unchecked is deleted.
                    if (SaveFlag == "Edit")
                    {
                        if (ObjInvoice1.Id__IM_Id > 0)
                        {
                            if (ObjInvoice.Note1__IM_Note1 == "F")
                            {
                                // The deletion runs here, while the objects are still being built,
                                // so it has already happened even if the caller goes no further.
                                ObjJobworkDL.DeleteJobworkOutBELSAREX(ObjInvoice1.Id__IM_Id, txtPrefix.Text.ToString(), "Edit");
                            }
                        }
                        if (ObjInvoice2.Id__IM_Id > 0)
                        {
                            if (ObjInvoice.Note2__IM_Note2 == "F")
                            {
                                ObjJobworkDL.DeleteJobworkOutBELSAREX(ObjInvoice2.Id__IM_Id, txtPrefix.Text.ToString(), "Edit");
                            }
                        }
                        if (ObjInvoice3.Id__IM_Id > 0)
                        {
                            if (ObjInvoice.Note3__IM_Note3 == "F")
                            {
                                ObjJobworkDL.DeleteJobworkOutBELSAREX(ObjInvoice3.Id__IM_Id, txtPrefix.Text.ToString(), "Edit");
                            }
                        }
                        if (ObjInvoice5.Id__IM_Id > 0)
                        {
                            if (ObjInvoice.Remarks2__IM_Remarks2 == "F")
                            {
                                ObjJobworkDL.DeleteJobworkOutBELSAREX(ObjInvoice5.Id__IM_Id, txtPrefix.Text.ToString(), "Edit");
                            }
                        }
                        if (ObjInvoice6.Id__IM_Id > 0)
                        {
                            if (ObjInvoice.Remarks3__IM_Remarks3 == "F")
                            {
                                ObjJobworkDL.DeleteJobworkOutBELSAREX(ObjInvoice6.Id__IM_Id, txtPrefix.Text.ToString(), "Edit");
                            }
                        }
                    }

                    
                
                // False is reached only after every builder call returned false and the Edit
                // deletions ran.
                return false;
            }
            catch (Exception ex)
            {
                // Returns true instead of rethrowing, so errors from any step, including the ones
                // rethrown by Set_TempItem and Set_ExtraItem, reach the caller only as this flag.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
    }
}
