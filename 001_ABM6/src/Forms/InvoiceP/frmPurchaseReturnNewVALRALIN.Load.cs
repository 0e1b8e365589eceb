/*
 * Loads, edits and collects the data of a purchase-return entry form. AddColumns builds the item
 * grid dataGridView1 and hides its row 0. Fillgv then loads a saved return's item lines into that
 * grid, and the customer's pending references into DataGridView2. When the entry is collected,
 * Set_DataObject copies the header controls and every item row marked "I" into ObjInvoice, then
 * calls Set_TransactionData. That method turns each reference row with a positive amount into a
 * referenceM in ObjreferenceMLst, and Set_reference_transactionData adds one detail line per
 * filled amount column. Each method catches its own exceptions, shows the message and writes it to
 * the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Account;
using ABM6_reference;
using System.Linq;
using int32 = System.Int32;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewVALRALIN : Form
    {
        #region Form Veriables
        /// <summary>
        /// Starts as "N"; no code in this part reads it.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject compares this with "New" and stamps EntryDate only in that case; any
        /// other value keeps the entry date already on ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv and AddColumns set this to false while they write grid rows and back to true once
        /// the grid is complete.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject keeps appending the header values to this string and no code here resets
        /// it before that, so text from earlier calls stays in front. A missing supplier replaces
        /// the whole string with the warning text.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of the item loop and then appends each item
        /// row's fields to it.
        /// </summary>
        public string TransactionLogString = "";

        /// <summary>
        /// Data layer that Fillgv uses to read the saved item lines of a return by its id.
        /// </summary>
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The invoice object is reused across saves; Set_DataObject overwrites its header fields
        /// and empties its item list before refilling it.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        /// <summary>
        /// Filled by Set_TransactionData with one referenceM for each reference row that has an
        /// amount; the list is cleared at the start of each rebuild.
        /// </summary>
        List<ABM6_reference.referenceM> ObjreferenceMLst = new List<ABM6_reference.referenceM>();
        public bool CustIndexChange = true;
        #endregion

        #region Initialization
        public frmPurchaseReturnNewVALRALIN()
        {
            InitializeComponent();
        }
        #endregion

        #region Set DataObject
        /// <summary>
        /// Copies the form into ObjInvoice: header fields first, then charges and totals, then one
        /// PurchaseTransaction per item row, and last the reference list through
        /// Set_TransactionData. If no supplier is selected it warns, focuses the supplier list and
        /// returns before ObjInvoice's customer, items or references are set. A failed parse of the
        /// invoice number or of any grid value jumps to the catch, so the steps after it do not
        /// run.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account CustObj = new ABM6_Account.Account();
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                this.MasterLogString = this.MasterLogString + "Master Set_DataObject Start : ";

                // Customer id and the supplier's text come from the same list control, so the
                // customer is always the selected supplier.
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;

                this.MasterLogString = this.MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                this.MasterLogString = this.MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                this.ObjInvoice.Suffix__IM_Suffix = this.txtSuffix.Text.ToString();
                this.ObjInvoice.Prefix__IM_Prefix = this.txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, which ends the
                // method in the catch block.
                this.ObjInvoice.InvNo__IM_InvNo = int.Parse(this.txtInvNo.Text); this.MasterLogString = this.MasterLogString + txtInvNo.Text.ToString() + " ,";
                this.ObjInvoice.InvoiceNumber__IM_InvoiceNo = this.txtInvoiceNo.Text; this.MasterLogString = this.MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                if (this.SaveFlag == "New")
                {
                    this.ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                this.ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                // Formatting the picker value as a date-only string and parsing it back drops the
                // time of day. DateTime.Parse reads that string under the current culture.
                this.ObjInvoice.Date__IM_Date = System.DateTime.Parse(this.dtpDate.Value.ToString("dd/MM/yyyy")); this.MasterLogString = this.MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                this.ObjInvoice.CustRefNo__IM_CustRefNo = this.txtPurchaseInvNo.Text;
                this.ObjInvoice.ChallanNo__IM_ChallanNo = this.txtChallanNo.Text; this.MasterLogString = this.MasterLogString + txtChallanNo.Text.ToString() + " ,";
                this.ObjInvoice.LRNo__IM_LRNo = this.txtLrNo.Text; this.MasterLogString = this.MasterLogString + txtLrNo.Text.ToString() + " ,";
                this.ObjInvoice.ChallanDate__IM_ChallanDate = System.DateTime.Parse(this.dtpChallanDate.Value.ToString("dd/MM/yyyy")); this.MasterLogString = this.MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                this.ObjInvoice.LRDate__IM_LRDate = System.DateTime.Parse(this.dtpLrDate.Value.ToString("dd/MM/yyyy")); this.MasterLogString = this.MasterLogString + dtpLrDate.Value.ToString() + " ,";


                // The account is read again only to get its printing address, which is stored on
                // the invoice as the customer address.
                CustObj = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                this.ObjInvoice.CustomerAdd__IM_CustAdd = CustObj.AccDetails.PrintingAddress__AD_PrintingAddress;
                this.MasterLogString = this.MasterLogString + this.ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Only the exact text "Cash Purchase" maps to "Cash"; any other text, including an
                // empty one, gives "Credit".
                if (this.cmbCashCredit.Text == "Cash Purchase")
                {
                    this.ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    this.ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // This needs a selected AmisysItem in cmbsales. fill_comboSales is what puts one
                // there.
                this.ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)this.cmbsales.SelectedItem).Value.ToString());
                this.ObjInvoice.BaleNo__IM_BaleNo = this.txtBaleNo.Text.ToString(); this.MasterLogString = this.MasterLogString + txtBaleNo.Text.ToString() + " ,";
                this.ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId; this.MasterLogString = this.MasterLogString + alstAgent.SelId.ToString() + " ,";
                this.ObjInvoice.TransportName__IM_Transport = this.txtTransport.Text.ToString(); this.MasterLogString = this.MasterLogString + this.txtTransport.Text.ToString() + " ,";
                this.ObjInvoice.DeliveryAt__IM_DeliveryAt = this.txtDeliveryAt.Text.ToString(); this.MasterLogString = this.MasterLogString + this.txtDeliveryAt.Text.ToString() + " ,";
                this.ObjInvoice.Remarks1__IM_Remarks1 = this.txtRemarks.Text; this.MasterLogString = this.MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   " + "End. ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                Program.oGlobal.objLog.WriteLog(this.MasterLogString);

                // Charges and totals are set after the header and before the item lines are
                // rebuilt.
                SetChargesAndTotal();

                //Check If There are any Previous Item's if yes Clear the Object.
                int Cnt = ObjInvoice.InvoiceItemDetail.Count;
                // Items are removed from the last index down, so each removal leaves the indices
                // still to be visited valid; an empty list skips the loop.
                if (Cnt > 0)
                {
                    for (int i = Cnt - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                this.TransactionLogString = "frmPurchaseReturnNewVALRALIN ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(this.TransactionLogString);

                // Every grid row is scanned, but only rows whose column 10 holds "I" become item
                // lines. A null in column 10 throws on ToString and ends the method in the catch
                // block.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        var ObjSalesTransaction = new ABM6_Invoice.Defination.PurchaseTransaction();
                        // Columns 0, 1, 2, 4 and 5 are read without a null check, so an "I" row
                        // must have serial, id, group, item id and item name filled.
                        ObjSalesTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString()); this.TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        ObjSalesTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString()); this.TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        ObjSalesTransaction.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[2, i].Value.ToString());
                        ObjSalesTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString()); this.TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjSalesTransaction.ItemName = dataGridView1[5, i].Value.ToString(); this.TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";

                        // Columns 6 to 9, 11 and 12 are optional: a null or empty cell leaves the
                        // property at whatever the new transaction object holds.
                        if ((dataGridView1[6, i].Value != null) && (dataGridView1[6, i].Value.ToString() != ""))
                        {
                            ObjSalesTransaction.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                        }

                        if ((dataGridView1[7, i].Value != null) && (dataGridView1[7, i].Value.ToString() != ""))
                        {
                            ObjSalesTransaction.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        }

                        if ((dataGridView1[8, i].Value != null) && (dataGridView1[8, i].Value.ToString() != ""))
                        {
                            ObjSalesTransaction.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        }

                        if ((dataGridView1[9, i].Value != null) && (dataGridView1[9, i].Value.ToString() != ""))
                        {
                            ObjSalesTransaction.Desc4__IT_Desc4 = dataGridView1[9, i].Value.ToString();
                        }
                        if ((dataGridView1[11, i].Value != null) && (dataGridView1[11, i].Value.ToString() != ""))
                        {
                            ObjSalesTransaction.Remark1__IT_Remark1 = dataGridView1[11, i].Value.ToString();
                        }
                        if ((dataGridView1[12, i].Value != null) && (dataGridView1[12, i].Value.ToString() != ""))
                        {
                            ObjSalesTransaction.Remark4__IT_Remark4 = dataGridView1[12, i].Value.ToString();
                        }

                        // Every line built here is tagged "PR".
                        ObjSalesTransaction.Remark3__IT_Remark3 = "PR";


                        // The challan id in column 20 is required; Fillgv writes it from the saved
                        // line when a return is loaded.
                        ObjSalesTransaction.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[20, i].Value.ToString());

                        // Column 29 supplies both metres and pieces, so the two quantities always
                        // match.
                        if ((dataGridView1[29, i].Value != null) && (dataGridView1[29, i].Value.ToString() != ""))
                        {
                            ObjSalesTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            ObjSalesTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        // Invoice and stock quantity copy the metres value. When column 29 is
                        // empty they take the object's default metres value instead.
                        ObjSalesTransaction.InvQty__IT_InvQty = ObjSalesTransaction.Mtrs__IT_Mtrs;
                        ObjSalesTransaction.StockQty__IT_StockQty = ObjSalesTransaction.Mtrs__IT_Mtrs;

                        ObjSalesTransaction.RateType__IT_RateType = "M";
                        if ((dataGridView1[34, i].Value != null) && (dataGridView1[34, i].Value.ToString() != ""))
                        {
                            ObjSalesTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        ObjSalesTransaction.RateType__IT_RateType = "M";
                        // The subtotal comes from column 35 without a null check, so an "I" row
                        // with an empty subtotal throws.
                        ObjSalesTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        this.ObjInvoice.InvoiceItemDetail.Add(ObjSalesTransaction);
                        Program.oGlobal.objLog.WriteLog(this.TransactionLogString);
                    }
                    // This end-of-method log line sits inside the row loop, so it is written once
                    // per grid row.
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
                }
                // References are rebuilt every time the items are, so ObjreferenceMLst always
                // matches the reference grid as read at this moment.
                Set_TransactionData();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Set TransactionData
        /// <summary>
        /// Builds ObjreferenceMLst from DataGridView2. The loop starts at row 3 and stops before
        /// the last row, so the first three rows and the final row are never read. Only rows whose
        /// column 0 is "P" and whose column 11 holds an amount above zero produce a reference. For
        /// example, with 8 rows, rows 3 to 6 are examined.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                this.ObjreferenceMLst.Clear();

                int RowsCnt = DataGridView2.Rows.Count;
                for (int i = 3; i < RowsCnt - 1; i++)
                {
                    // Column 0 is read without a null check, so any examined row with an empty
                    // first cell throws and the rest of the list is not built.
                    if (DataGridView2[0, i].Value.ToString() == "P")
                    {
                        double AmtRec = 0;
                        if ((DataGridView2[11, i].Value != null)
                            && (DataGridView2[11, i].Value.ToString() != ""))
                        {
                            AmtRec = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }

                        // A "P" row whose column 11 is empty, zero or negative is skipped.
                        if (AmtRec > 0)
                        {
                            ABM6_reference.referenceM RefObj = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            var RefDL = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);

                                RefObj.Type__R_Type = "PR";
                                // Columns 2 and 3 hold the id and type of the pending document
                                // being settled; Fillgv fills them from the pending reference's Id
                                // and Type.
                                RefObj.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                                RefObj.RefType__R_RefType = this.DataGridView2[3, i].Value.ToString();
                                RefObj.MacId__R_MacId = Program.oGlobal.MacId;

                                // Grid row 3 becomes record 1, row 4 becomes record 2, and so on.
                                RefObj.RecId__R_RecId = i - 2; //SNo of Row
                                RefObj.UserId__R_UserId = Program.UserId;
                                RefObj.Year__R_Year = Program.CurrentYear;
                                RefObj.InvoiceNo = DataGridView2[4, i].Value.ToString();
                                RefObj.Date__R_Date = dtpDate.Value.Date;
                                RefObj.AccId__R_AccId = alstCustomer.SelId;
                                // The reference amount comes from column 19, and that value is
                                // also turned into words for AmtInWords.
                                RefObj.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                RefObj.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(RefObj.Amount__R_Amt, "");
                                RefObj.Sign__R_Sign = 'D';
                                RefObj.Flag__R_Flag = "PR";
                                // The new pending total is column 9 plus column 19, counted only
                                // when both cells have values; otherwise it stays 0.
                                double AmtPend = 0;
                                if (DataGridView2[9, i].Value != null && (DataGridView2[9, i].Value.ToString() != ""))
                                {
                                    if (DataGridView2[19, i].Value != null && (DataGridView2[19, i].Value.ToString() != ""))
                                        AmtPend = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                }

                                if ((DataGridView2[8, i].Value != null) && (DataGridView2[19, i].Value != null))
                                {

                                    // The document is marked cleared ("T") when its full amount in
                                    // column 8 equals that pending total. For example, amount 1000
                                    // with 600 already received and 400 now gives "T"; 300 now
                                    // gives "F". The comparison is an exact equality of doubles.
                                    if (Convert.ToDouble(DataGridView2[8, i].Value.ToString()) == AmtPend)
                                    {
                                        RefObj.Clear__R_Clear = "T";
                                    }
                                    else
                                    {
                                        RefObj.Clear__R_Clear = "F";
                                    }
                                }
                                else
                                {
                                    RefObj.Clear__R_Clear = "F";
                                }
                            // Detail lines are added to RefObj before it goes into the list, so
                            // each stored reference already carries its per-column amounts.
                            Set_reference_transactionData(ref RefObj, i);
                            ObjreferenceMLst.Add(RefObj);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Set Refer_TransactionData
        /// <summary>
        /// Adds one referenceT to ObjreferenceM's ItemDetail for each of columns 11 to 18 in row i
        /// that is neither null, empty nor "0". Column 11 becomes serial 1 and column 18 serial 8,
        /// which is the mapping Fillgv reverses when it loads. Every detail line posts to the cash
        /// account with sign "D" and flag "PR". The reference is passed by ref, and the lines are
        /// added to that same object.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    // A cell holding "0.00" is not equal to "0", so it passes this test and yields
                    // a zero-amount line.
                    if ((DataGridView2[j, i].Value != null) && (DataGridView2[j, i].Value.ToString() != "0") && (DataGridView2[j, i].Value.ToString() != ""))
                    {
                        ABM6_reference.referenceT ReferT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                        ReferT.Type__R_Type = "PR";
                            ReferT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ReferT.RefType__R_RefType = this.DataGridView2[3, i].Value.ToString();
                        ReferT.SrNo__R_SrNo = j - 10;
                        ReferT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        ReferT.Flag__R_Flag = "PR";
                        if (DataGridView2[j, i].Value != null)
                        {
                            ReferT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                        }
                        else
                        {
                            ReferT.Amt__R_Amt = 0;
                        }
                        ReferT.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(ReferT);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill Gridview
        /// <summary>
        /// Loads the saved return with the given id into the grids for editing. Item lines from
        /// Read_TransactionNew are inserted from row 1 onward, which leaves the hidden row 0 from
        /// AddColumns in place. The grid is then recalculated. When a customer is selected, that
        /// customer's pending references for this return are added to DataGridView2.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<PurchaseTransaction> ItemDetailLst = new List<PurchaseTransaction>();
                ItemDetailLst = ObjPurchaseDL.Read_TransactionNew(Id);

                blnGridChanged = false;
                for (int i = 0; i < ItemDetailLst.Count; i++)
                {
                    // Rows are inserted at i + 1, so the first saved line lands in row 1 with
                    // serial 1, just under the hidden row 0.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = ItemDetailLst[i].GroupNo;
                    dataGridView1[3, i + 1].Value = ItemDetailLst[i].GrpName;
                    dataGridView1[4, i + 1].Value = ItemDetailLst[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ItemDetailLst[i].ItemName.ToString();
                    // Each loaded row is marked "I", which Set_DataObject requires before it will
                    // read the row back.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ItemDetailLst[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = ItemDetailLst[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = ItemDetailLst[i].Desc3__IT_Desc3;
                    dataGridView1[9, i + 1].Value = ItemDetailLst[i].Desc4__IT_Desc4;
                    dataGridView1[12, i + 1].Value = ItemDetailLst[i].Remark4__IT_Remark4;
                    dataGridView1[11, i + 1].Value = ItemDetailLst[i].Remark1__IT_Remark1;
                    dataGridView1[20, i + 1].Value = ItemDetailLst[i].ChallanId__IT_ChallanId;
                    dataGridView1[31, i + 1].Value = "M";
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ItemDetailLst[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[34, i + 1].Value = ItemDetailLst[i].Rate__IT_Rate.ToString();

                    dataGridView1[35, i + 1].Value = ItemDetailLst[i].SubTotal__IT_SubTotal.ToString();
                }
                // The grid is recalculated once, after all lines are written; the "F" argument is
                // passed through unchanged.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
                int Accid = 0;
                Accid = alstCustomer.SelId;
                // With no customer selected (id 0 or less) the reference grid is not rebuilt.
                if (Accid > 0)
                {
                    List<referenceM> ObjreferenceM = new List<referenceM>();
                    referenceM Objreferencem = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // The call passes the customer, "P", this return's id, an empty string and
                    // "PR".
                    ObjreferenceM = Objreferencem.Read_Pending_references_RCPTPYMT_Edit_July_18(Accid, "P", Id, "", "PR");
                    int intRow = ObjreferenceM.Count;

                    Set_DataGridView();
                    // Row 1, column 11 of the reference grid gets the invoice total, or 0 when the
                    // total box is empty; a non-numeric total throws in double.Parse.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;
                    for (int j = 0; j < intRow; j++)
                    {
                        // Each reference is inserted just above the current last row, so
                        // references keep their read order and the final row stays last. With 5
                        // rows, the first goes to row 4 and the next also to row 4 of the now
                        // 6-row grid, which is right after it.
                        int k = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(k, 1);
                        //Set Data In The Newly inserted Row
                        DataGridView2[0, k].Value = "P";
                        // Column 1 of each inserted row is replaced by a checkbox cell and starts
                        // unchecked.
                        DataGridViewCheckBoxCell Chk = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[k].Cells[1] = Chk;
                        DataGridView2[1, k].Value = false;
                        DataGridView2[2, k].Value = ObjreferenceM[j].Id__R_Id;
                        DataGridView2[3, k].Value = ObjreferenceM[j].Type__R_Type;
                        DataGridView2[4, k].Value = ObjreferenceM[j].No__R_No;
                        DataGridView2[5, k].Value = "";
                        DataGridView2[6, k].Value = ObjreferenceM[j].Date__R_Date.ToShortDateString();
                        DataGridView2[7, k].Value = "";
                        DataGridView2[8, k].Value = ObjreferenceM[j].Amount__R_Amt;
                        DataGridView2[9, k].Value = ObjreferenceM[j].TotalAmountRcvd;
                        DataGridView2[10, k].Value = ObjreferenceM[j].AmountPending;
                        DataGridView2.Rows[k].DefaultCellStyle.BackColor = Color.Pink;

                        // Each detail line's amount goes back to the column its serial came from
                        // (serial 1 is column 11). Any detail at all ticks the row's checkbox.
                        for (int m = 0; m < ObjreferenceM[j].ItemDetail.Count; m++)
                        {
                            DataGridView2[10 + Convert.ToInt32(ObjreferenceM[j].ItemDetail[m].SrNo__R_SrNo), k].Value = ObjreferenceM[j].ItemDetail[m].Amt__R_Amt;
                            DataGridView2[1, k].Value = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region KeyPress Validation
        /// <summary>
        /// Filters key presses for a numeric text box: digits and backspace are always accepted. A
        /// decimal point is accepted only while the box's current text has none, so "12.5" rejects
        /// a second '.'. The check looks at the whole text and not at a selection, so typing over a
        /// selected "." is still refused. Setting Handled to true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (Enumerable.Contains<char>(t.Text.ToString(), (char)('.')))
                {
                    if (!(((e.KeyChar >= '0') & (e.KeyChar <= '9')) | (e.KeyChar == (char)8)))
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
                    if (!(((e.KeyChar >= '0') & (e.KeyChar <= '9')) | (e.KeyChar == (char)8) | (e.KeyChar == (char)'.')))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill PrintPreview CheckBox
        /// <summary>
        /// Reads PrintPreview from the PurchaseInvoiceNew section of the company INI file,
        /// defaulting to "T". "T" ticks the box, "F" clears it, and any other value leaves it as it
        /// was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                if (Text == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Text == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region Fill Combo Sales
        /// <summary>
        /// Fills cmbsales with the purchase-return account from the global settings and selects the
        /// first entry. The accounts are read with that account id as text, and only entries with a
        /// positive id equal to it are added. If none match, a warning is shown and the combo stays
        /// empty.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                // The "0" start value is replaced at once by the configured account id.
                var Str = "0";
                Str = Program.oGlobal.PurchaseReturnedAcc.ToString();

                List<ABM6_Account.Account> AccountLst = new List<ABM6_Account.Account>();
                AccountLst = Program.ObjAccountDL.ReadAccountAll(Str);

                if (AccountLst.Count > 0)
                {
                    for (int i = 0; i < AccountLst.Count; i++)
                    {
                        if (AccountLst[i].Id__AM_AccId > 0)
                        {
                            if (AccountLst[i].Id__AM_AccId.ToString() == Str)
                            {
                                cmbsales.Items.Add(new AmisysItem(AccountLst[i].Name__AM_AccName.ToString(), AccountLst[i].Id__AM_AccId));
                            }
                        }
                    }
                }

                if (cmbsales.Items.Count > 0)
                {
                    // Selection is made by setting the combo text to the first entry's display
                    // text.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                    MessageBox.Show("Set Variable - Purchase Return Account ", "Warning Message",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill combo ItemGrp
        /// <summary>
        /// Fills cmbGroup with "---All---" (value 0) followed by every item group.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                //Add items in combo
                List<ItemGroup> ObjItemGroup = new List<ItemGroup>();
                ObjItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("---All---", 0));

                if (ObjItemGroup.Count > 0)
                {
                    for (int i = 0; i < ObjItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjItemGroup[i].Name__IM_ItemName.ToString(),
                            ObjItemGroup[i].Id__IM_ItemId));
                        // The match uses index i + 1 because "---All---" sits at index 0.
                        if (ObjItemGroup[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }

                    }
                }

                // This runs after the loop in every case, so the combo always ends showing
                // "---All---", even when a group matched the global item group.
                cmbGroup.Text = cmbGroup.Items[0].ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region AddColumns
        /// <summary>
        /// Clears dataGridView1's rows and columns and rebuilds them from the "PurchaseInvoiceNew"
        /// layout. With user-added rows turned off, new lines only appear when code inserts them.
        /// Row 0 is then hidden, and Fillgv inserts its lines below it.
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
                Weldano.AmiGridView.SetGridViewInvoice("PurchaseInvoiceNew", ref this.dataGridView1);
                blnGridChanged = true;
                // This assumes the layout call created at least one row; if it made none, indexing
                // row 0 throws and the catch block reports it.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Duplicate_ItemEntry
        /// <summary>
        /// Asks whether a duplicate item should be allowed. The method returns void and nothing is
        /// stored, so the answer does not reach the caller, and both buttons end the method right
        /// after the dialog.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dialogResult1 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogResult1 == DialogResult.No)
                    return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
