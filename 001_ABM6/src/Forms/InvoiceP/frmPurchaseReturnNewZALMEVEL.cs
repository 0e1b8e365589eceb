/*
 * Builds and loads a purchase return on a Windows form. Set_DataObject copies the header controls
 * into the shared ObjInvoice, rebuilds its item list from dataGridView1 rows marked "I" in column
 * 10, and then calls Set_TransactionData. Set_TransactionData turns each "P" row of DataGridView2
 * with a positive column-11 amount into a referenceM in ObjreferenceMLst, and
 * Set_reference_transactionData adds one referenceT per filled amount column. Fillgv goes the
 * other way, reading a saved document's items and pending references back into the same grid
 * columns the save path reads, so both paths must keep the same column layout. Each method catches
 * its own exceptions, shows the message and writes it to the exception log, so a failure stops
 * that method part way and keeps whatever it had already set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ABM6_reference;
using ABM6_Account;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item;

namespace ABM_6.Forms.InvoiceP
{
    using Account = ABM6_Account.Account;
    public partial class frmPurchaseReturnNewZALMEVEL : Form
    {
        #region Class Objects
        /// <summary>
        /// Data layer that Fillgv uses to read the saved item rows of a document by its Id.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// Purchase object that Set_DataObject fills; its InvoiceItemDetail list is emptied and
        /// rebuilt on every call, so repeated saves do not pile up rows.
        /// </summary>
        Purchase ObjInvoice = new Purchase();
        /// <summary>
        /// References built from DataGridView2; Set_TransactionData clears and refills this list on
        /// every call.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        #endregion

        #region Variabels
        public string Flag = "N";
        /// <summary>
        /// When this is "New", Set_DataObject stamps EntryDate with the current time. Any other
        /// value leaves EntryDate as the object already had it, while ModifiedDate is stamped on
        /// every call.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set to false while AddColumns and Fillgv rebuild or fill dataGridView1, and set back to
        /// true once they finish.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Text that Set_DataObject builds from the header values and writes to the log. It also
        /// holds the missing-supplier message when that check stops the method.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the item loop in Set_DataObject and then only appended to, so each
        /// log write in that loop carries the text of every earlier item row as well.
        /// </summary>
        public string TransactionLogString = "";
        #endregion



        public frmPurchaseReturnNewZALMEVEL()
        {
            InitializeComponent();
        }

        #region SetDataObject

        /// <summary>
        /// Copies the form into ObjInvoice and then calls Set_TransactionData. That call is reached
        /// only when nothing throws and a supplier is chosen, so the reference list is rebuilt only
        /// after a header and item pass that succeeded.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                Account ObjAccount = new Account();

                // With no supplier the method returns at once, after only the user id and year are
                // set. It returns void, so the only trace of this exit is the message left in
                // MasterLogString.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                // Appends instead of resetting. After an earlier call, including the
                // missing-supplier exit, the old text stays in front of this run's log.
                MasterLogString += "Master Set_DataObject Start : ";

                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();

                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty or non-numeric text. The catch then shows the error,
                // and the fields below keep their earlier values.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the date part drops the time of day, whatever the current culture.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // Logs the full LR date value, time included, while the field above stores only
                // its date part.
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";


                // Looks up the supplier's account by its selected id, only to take its printing
                // address onto the document.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Only the exact text "Cash Purchase" gives "Cash". Any other text, empty
                // included, is saved as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // Each of these combos must have a selected AmisysItem whose value parses as an
                // int. Otherwise this line throws and the rest of the object is left unset.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();


                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();

                // Removes from the last index down to 0, so each removal leaves the lower indices
                // in place. After this the list is empty, whatever its size was.
                if (ObjInvoice.InvoiceItemDetail.Count > 0)
                {
                    for (int i = ObjInvoice.InvoiceItemDetail.Count - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }

                }



                TransactionLogString = "frmPurchaseReturnNewZALMEVEL ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Walks every grid row, but only rows with "I" in column 10 become transactions;
                // Fillgv writes that marker on each row it loads. A null in column 10 on any row
                // throws, and the catch skips the remaining rows and Set_TransactionData.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        PurchaseTransaction PurchaseT = new PurchaseTransaction();

                        // These columns mirror what Fillgv writes: 0 serial, 1 document id, 4 item
                        // id, 5 item name, 23 Desc3, 26 cut, 28 pieces, 29 metres, 31 rate type,
                        // 32 stock quantity, 33 invoice quantity, 34 rate and 35 subtotal.
                        PurchaseT.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());

                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";

                        PurchaseT.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        PurchaseT.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        PurchaseT.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        PurchaseT.Desc3__IT_Desc3 = dataGridView1[23, i].Value.ToString();
                        // Columns 0, 1, 4, 5, 23, 26, 31 and 35 are read with no null or empty
                        // check, so a blank cell in any of them throws for that row. Columns 28,
                        // 29, 32, 33 and 34 are skipped when blank and keep the object's default.
                        PurchaseT.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, i].Value.ToString());

                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            PurchaseT.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }

                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            PurchaseT.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[29, i].Value.ToString() + " ,";
                        }
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            PurchaseT.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                            TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        }
                        if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                        {
                            PurchaseT.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        }
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            PurchaseT.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        PurchaseT.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        PurchaseT.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(PurchaseT);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";

                        // One log entry per item row. Because TransactionLogString keeps growing,
                        // the third row's entry also repeats the text of rows one and two.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }

                    // This sits inside the row loop, so the End entry is written once for every
                    // grid row, item or not, and never when the grid has no rows.
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

                }
                Set_TransactionData();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Rebuilds ObjreferenceMLst from DataGridView2. Each qualifying row becomes one referenceM
        /// signed 'D' and flagged "PR", with its details added by Set_reference_transactionData.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                ObjreferenceMLst.Clear();

                // Reads rows 3 up to Rows.Count - 2, so rows 0 to 2 and the last row are never
                // read. With 10 rows, j runs from 3 to 8. Fillgv inserts each pending row just
                // above the last row, so those rows fall inside this range.
                for (int i = DataGridView2.Rows.Count, j = 3; j < i - 1; j++)
                {
                    if (DataGridView2[0, j].Value.ToString() == "P")
                    {
                        double amt = 0.00;

                        // A blank column 11 counts as 0, so the row is skipped by the
                        // positive-amount test below.
                        if (DataGridView2[11, j].Value != null && DataGridView2[11, j].Value.ToString() != "")
                        {
                            amt = Convert.ToDouble(DataGridView2[11, j].Value.ToString());
                        }
                        if (amt > 0.00)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT RefTrans = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "PR";
                            // Columns 2, 3 and 4 hold the reference id, type and number that
                            // Fillgv copied from the pending references.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, j].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, j].Value.ToString();

                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // The first row read (j = 3) gets RecId 1, the next 2, and so on. Rows
                            // skipped above still use up their number.
                            ObjreferenceM.RecId__R_RecId = j - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, j].Value.ToString();
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstCustomer.SelId;
                            // The amount comes from column 19, not from column 11 that decided
                            // whether the row is kept. Column 19 is read without a blank check.
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, j].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "PR";
                            // The total is column 9 plus column 19 only when both are filled,
                            // otherwise 0. For example, column 9 = 600 and column 19 = 400 give
                            // 1000. Column 8 = 1000 then marks the reference cleared with "T".
                            double total = 0.0;

                            if (DataGridView2[9, j].Value != null && DataGridView2[9, j].Value.ToString() != "")
                            {
                                if (DataGridView2[19, j].Value != null && DataGridView2[19, j].Value.ToString() != "")
                                {
                                    total = Convert.ToDouble(DataGridView2[9, j].Value.ToString()) + Convert.ToDouble(DataGridView2[19, j].Value.ToString());
                                }
                            }

                            if (DataGridView2[8, j].Value != null && DataGridView2[19, j].Value != null)
                            {
                                // Exact double equality: values that differ only by rounding give
                                // "F". With a blank column 9 the total is 0, so only a column 8 of
                                // 0 gives "T".
                                if (Convert.ToDouble(DataGridView2[8, j].Value.ToString()) == total)
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }

                            // Adds one detail for each filled amount column of this same row j
                            // before the reference joins the list.
                            Set_reference_transactionData(ref ObjreferenceM, j);

                            ObjreferenceMLst.Add(ObjreferenceM);


                        }

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Adds a referenceT to the given reference for each of columns 11 to 18 of row i whose
        /// text is neither empty nor "0". Every detail uses the cash account and sign "D".
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    // The test compares text. A cell holding "0.00" passes and adds a detail with
                    // amount 0, while "0" does not.
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {
                        referenceT RefTrans = new referenceT(Program.MyCmp2, Program.oGlobal);

                        RefTrans.Type__R_Type = "PR";

                        RefTrans.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());

                        RefTrans.RefType__R_RefType = DataGridView2[3, i].Value.ToString();

                        // Column 11 becomes serial 1 and column 18 serial 8. Fillgv maps a serial
                        // back to column 10 + serial, so the two must change together.
                        RefTrans.SrNo__R_SrNo = j - 10;
                        RefTrans.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());

                        RefTrans.Flag__R_Flag = "PR";

                        if (DataGridView2[j, i].Value != null)
                        {
                            RefTrans.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                        }
                        else
                        {
                            RefTrans.Amt__R_Amt = 0;
                        }

                        RefTrans.Sign__R_Sign = "D";

                        ObjreferenceM.ItemDetail.Add(RefTrans);
                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Fill Grid

        /// <summary>
        /// Loads a saved document by Id. It inserts its item rows into dataGridView1 and
        /// recalculates the grid, then, if a supplier is selected, lists that supplier's pending
        /// references in DataGridView2 with any amounts already allocated.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                List<PurchaseTransaction> ListPurchase = new List<PurchaseTransaction>();
                ListPurchase = ObjPurchaseDL.Read_TransactionNew(Id);
                blnGridChanged = false;

                for (int i = 0; i < ListPurchase.Count; i++)
                {
                    // Rows go in from index 1, so the hidden row 0 that AddColumns leaves stays on
                    // top. This needs that row to exist, because inserting at index 1 into an
                    // empty grid throws.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Column 1 gets the document Id for every row. Set_DataObject reads it back as
                    // each transaction's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = ListPurchase[i].GroupNo;
                    dataGridView1[3, i + 1].Value = ListPurchase[i].GrpName;
                    dataGridView1[4, i + 1].Value = ListPurchase[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ListPurchase[i].ItemName.ToString();
                    // The "I" marker is what Set_DataObject looks for when it turns rows back into
                    // transactions.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[26, i + 1].Value = ListPurchase[i].Cut__IT_Cut;
                    dataGridView1[23, i + 1].Value = ListPurchase[i].Desc3__IT_Desc3;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ListPurchase[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ListPurchase[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ListPurchase[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[31, i + 1].Value = ListPurchase[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = ListPurchase[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = ListPurchase[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ListPurchase[i].SubTotal__IT_SubTotal.ToString();

                }
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

                FillSetChargesAndTotal();



                int SuppId = 0;

                SuppId = alstCustomer.SelId;

                // Pending references load only for a selected supplier with a positive id.
                // Otherwise DataGridView2 is not touched here.
                if (SuppId > 0)
                {
                    List<referenceM> Purchase = new List<referenceM>();
                    referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    Purchase = ObjreferenceM.Read_Pending_references_RCPTPYMT_Edit_July_18((Int64)SuppId, "P", Id, "", "PR");
                    int cnt = Purchase.Count;
                    Set_DataGridView();

                    // Row 1, column 11 gets the form total. Empty text gives 0; text that is not a
                    // number makes double.Parse throw into the catch.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;

                    for (int i = 0; i < cnt; i++)
                    {
                        // Each row goes in just above the current last row, so that row stays at
                        // the bottom. The rows keep their order and fall inside the range
                        // Set_TransactionData reads.
                        int rc = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(rc, 1);
                        // The "P" in column 0 is the marker Set_TransactionData filters on.
                        DataGridView2[0, rc].Value = "P";
                        DataGridViewCheckBoxCell cell = new DataGridViewCheckBoxCell();
                        // Column 1 is given a checkbox cell, starting unchecked.
                        DataGridView2.Rows[rc].Cells[1] = cell;
                        DataGridView2[1, rc].Value = false;
                        DataGridView2[2, rc].Value = Purchase[i].Id__R_Id;
                        DataGridView2[3, rc].Value = Purchase[i].Type__R_Type;
                        DataGridView2[4, rc].Value = Purchase[i].No__R_No;
                        DataGridView2[5, rc].Value = "";
                        DataGridView2[6, rc].Value = Purchase[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, rc].Value = "";
                        DataGridView2[8, rc].Value = Purchase[i].Amount__R_Amt;
                        DataGridView2[9, rc].Value = Purchase[i].TotalAmountRcvd;
                        DataGridView2[10, rc].Value = Purchase[i].AmountPending;
                        DataGridView2.Rows[rc].DefaultCellStyle.BackColor = System.Drawing.Color.Pink;

                        // Each detail's amount goes back to the column its serial came from
                        // (serial 1 is column 11). Any detail at all marks the row as checked.
                        for (int j = 0; j < Purchase[i].ItemDetail.Count; j++)
                        {
                            DataGridView2[10 + Convert.ToInt32(Purchase[i].ItemDetail[j].SrNo__R_SrNo), rc].Value = Purchase[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, rc].Value = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Key Press Validation For Dot

        /// <summary>
        /// Lets only digits, backspace and a single '.' through. A key is blocked by setting
        /// e.Handled to true.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The check is on the box's whole current text. Once it holds a '.', another is
                // refused even if the existing dot is selected and about to be replaced.
                if (t.Text.Contains('.'))
                {
                    // 48 to 57 are the codes for '0' to '9', and 8 is backspace. Everything else,
                    // a minus sign included, is blocked here.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Fill Print Position And Print Preview Value

        /// <summary>
        /// Sets the print preview checkbox from the company INI file, section "PurchaseInvoiceNew",
        /// key "PrintPreview".
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                // Only "T" or "F" change the checkbox. Any other stored value leaves it as it was.
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Fill Combo

        /// <summary>
        /// Fills the group combo with "---All---" (id 0) first and then every item group. It
        /// selects the group whose id equals Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ItGrp = new List<ItemGroup>();
                ItGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("---All---", 0L));
                if (ItGrp.Count > 0)
                {
                    for (int i = 0; i < ItGrp.Count; i++)
                    {

                        cmbGroup.Items.Add(new AmisysItem(((ABM6_Item.baseItem)ItGrp[i]).Name__IM_ItemName.ToString(), ((ABM6_Item.baseItem)ItGrp[i]).Id__IM_ItemId));
                        if (((ABM6_Item.baseItem)ItGrp[i]).Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // Because "---All---" sits at index 0, group i is at combo index i +
                            // 1.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }

                    // A global group of 0 selects "---All---". A non-zero id that matches no group
                    // leaves the text unchanged, and with no groups at all nothing is selected.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region AddColumns

        /// <summary>
        /// Rebuilds dataGridView1 from scratch with the "PurchaseInvoiceNew" layout. Calling it
        /// drops any rows already entered.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 is hidden rather than removed. Fillgv inserts after it, and Set_DataObject
                // still visits it when it scans every row.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion

        #region Duplicate_ItemEntry

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        
        public bool CustIndexChange = true;
    }
}
