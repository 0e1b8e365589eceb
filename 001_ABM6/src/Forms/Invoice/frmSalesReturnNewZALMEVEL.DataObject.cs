/*
 * Gathers a sales-return entry from the form's controls and two grids into an invoice object plus
 * a list of reference records, and loads a saved return back into those grids. Set_DataObject
 * reads the header controls and the item rows of dataGridView1 into ObjInvoice, calls
 * SetChargesAndTotal, and finally calls Set_TransactionData. Set_TransactionData turns each
 * DataGridView2 row that has an amount in column 11 into a referenceM, and
 * Set_reference_transactionData attaches one referenceT for each filled cell in columns 11 to 18.
 * Fillgv goes the other way: it fills the item grid from a stored invoice and lists the customer's
 * pending references with their saved amounts. Choosing a customer fills the same reference grid,
 * but every row starts unticked and without amounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using Weldano;
using ABM6_Account;
using ABM6_reference;
using System.Drawing;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnNewZALMEVEL : Form
    {
        private System.ComponentModel.IContainer components = null;
        public string Flag = "N";
        /// <summary>
        /// When this is "New", Set_DataObject stamps the entry date with the current time. Any
        /// other value leaves the entry date already held in ObjInvoice, while the modified date is
        /// refreshed on every call.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv holds this false while it inserts item rows and sets it back to true only after
        /// the grid has been recalculated.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject appends each header value to this text, with a comma after each, and then
        /// writes it to the log.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this text when it starts the item rows, then adds to it row by
        /// row.
        /// </summary>
        public string TransactionLogString = "";
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The invoice that Set_DataObject fills. Its item list is emptied and rebuilt on each
        /// call, so rows deleted from the grid do not survive.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        public bool CustIndexChange = true;
        /// <summary>
        /// Set_TransactionData clears and rebuilds this list. Fillgv and
        /// alstCustomer_SelIndexChanged declare local lists of the same name, so they never change
        /// this field.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();

        public frmSalesReturnNewZALMEVEL()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Builds one referenceM for each reference row ("I" in column 0) whose column 11 holds a
        /// positive amount. Rows with no amount, zero or a negative value are skipped. A cell that
        /// fails to convert, or a null in column 0, stops the loop inside the try, so the list
        /// keeps only the rows read before it.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                // The list is cleared first, so each call reflects only the current grid.
                ObjreferenceMLst.Clear();
                // Rows before index 3 are never read, and neither is the last row. RecId below
                // counts from the first row read, so row 3 gets RecId 1 and row 5 gets RecId 3.
                for (int i = 3; i < DataGridView2.Rows.Count - 1; i++)
                {
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        double amount = 0;
                        // An empty or null column 11 leaves the amount at 0, and the row is then
                        // skipped by the check below.
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            amount = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        if (amount > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "SR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // Only the date part of the picker value is kept.
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstCustomer.SelId;

                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                            }
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";
                            // bal is the amount already received (column 9) plus the amount
                            // entered now (column 11). If column 9 is empty, bal stays 0.
                            decimal bal = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                {
                                    bal = Convert.ToDecimal(DataGridView2[9, i].Value.ToString()) + Convert.ToDecimal(DataGridView2[11, i].Value.ToString());
                                }
                            }
                            // The reference is marked cleared ("T") only when bal equals the
                            // invoice amount in column 8. For example, with 1000 billed and 600
                            // received, entering 400 gives 1000 and "T", while entering 300 gives
                            // 900 and "F".
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null)
                            {
                                if (Convert.ToDecimal(DataGridView2[8, i].Value.ToString()) == bal)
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
                            // The detail lines are attached before the reference is added to the
                            // list, so every saved reference carries its detail lines.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds one referenceT to the given reference for each of columns 11 to 18 in row i that is
        /// not null, empty or the exact text "0". SrNo is the column minus 10, so column 11 gives 1
        /// and column 18 gives 8, and Fillgv maps each one back with 10 plus SrNo. Text such as
        /// "0.00" is not the exact text "0", so it still adds a detail with a zero amount.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {
                        referenceT ObjtransT = new referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjtransT.Type__R_Type = "SR";
                        ObjtransT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjtransT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        ObjtransT.SrNo__R_SrNo = j - 10;
                        // Every detail line posts to the cash account held on Program.oGlobal, not
                        // to the customer account.
                        ObjtransT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjtransT.Flag__R_Flag = "SR";
                        if (DataGridView2[j, i].Value != null)
                        {
                            ObjtransT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                        }
                        else
                        {
                            ObjtransT.Amt__R_Amt = 0;
                        }
                        ObjtransT.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(ObjtransT);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the header controls, the item grid and the reference grid into ObjInvoice and
        /// ObjreferenceMLst, in that order. Any exception is caught here after it is logged and
        /// shown, so whatever was set before the failing line stays on ObjInvoice.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // This local hides the field of the same name, so the field ObjAccount is left
                // unchanged here.
                baseAccount ObjAccount = new ABM6_Account.Account();

                // If no customer is chosen, the method stops here after setting only the user id
                // and year, and it builds no items or references.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }

                // A null selection in cmbSales makes the cast or the Value read throw, which the
                // catch below reports.
                AmisysItem Ai = (AmisysItem)(cmbSales.SelectedItem);
                Int64 Value = Ai.Value;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(Value.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on empty or non-numeric text, so an invalid invoice number
                // stops the whole method before the remaining fields are set.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // CashCredit
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    // Only the exact text "Cash Sale" gives "Cash". Any other text, including an
                    // empty combo, gives "Credit".
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                //Customer_Address
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                //Entry Date
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                //ModifiedDate
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                //date
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                //haste id
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                //balenumber
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                //Challan Date
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                //LR Date
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The stored LR date keeps only the date part, but the log line records the full
                // picker value, including the time.
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                //AgentId
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                //Transport
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                //Delivery
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                //Remark 
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());

                // The tax accounts are set only when their combo shows text. When it is empty, any
                // id already on ObjInvoice from an earlier call stays.
                if (cmbTax1.Text != null && cmbTax1.Text.ToString() != "")
                {
                    ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                }
                if (cmbTax2.Text != null && cmbTax2.Text.ToString() != "")
                {
                    ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                }
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Charges and totals are set before the item list is rebuilt below.
                SetChargesAndTotal();
                int oo = ObjInvoice.InvoiceItemDetail.Count;
                if (oo > 0)
                {
                    // The items are removed from the end backwards, which empties the list before
                    // it is refilled from the grid.
                    for (int jj = oo - 1; jj >= 0; jj--)
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[jj]);
                }
                TransactionLogString = "frmSalesReturnNewZALMEVEL ~ Set_DataObject" + " " + "Set Transaction Data" + "" + "   Start. " + "";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Only rows marked "I" in column 10 become items. Fillgv sets this mark on every
                // row it inserts.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction ObjTransaction = new InvoiceTransaction();
                        //Sr.NO
                        ObjTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        ObjTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " " + "Id" + " " + ":" + " " + dataGridView1[1, i].Value.ToString() + " ,";
                        ObjTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " " + "Item Id" + " " + ":" + " " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjTransaction.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " " + "Item Name" + " " + ":" + " " + dataGridView1[5, i].Value.ToString() + " ,";
                        // Only Desc1 may be missing. The other columns read here are converted
                        // with no null check, so an empty numeric cell throws and the item list
                        // stays partly filled.
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            ObjTransaction.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                            TransactionLogString = TransactionLogString + " " + "Item Description" + " " + ":" + " " + dataGridView1[6, i].Value.ToString() + " ,";
                        }
                        ObjTransaction.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        ObjTransaction.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        ObjTransaction.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        ObjTransaction.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        ObjTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        ObjTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " " + "PCS" + " " + ":" + " " + dataGridView1[28, i].Value.ToString() + " ,";
                        ObjTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " " + "Qty" + " " + ":" + " " + dataGridView1[33, i].Value.ToString() + " ,";
                        ObjTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        ObjTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " " + "Rate" + " " + ":" + " " + dataGridView1[34, i].Value.ToString() + " ,";
                        ObjTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " " + "SubTotal" + " " + ":" + " " + dataGridView1[35, i].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(ObjTransaction);
                        TransactionLogString += " " + "Set To the ObjInvoie.ItemDetail.Add Transaction" + "   End. ";
                        // TransactionLogString is not reset inside the loop, so each row's log
                        // entry also repeats the text of the rows before it.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                // The references are built last, from DataGridView2, after the item list is
                // complete.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills dataGridView1 with the items of objI, recalculates the grid, loads charges and
        /// totals, and then, if a customer is selected, lists that customer's pending references
        /// for this invoice with their saved amounts in DataGridView2.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {

                int GrpNo, ItemId;
                ItemGroup Objitemgrp = new ItemGroup();
                ABM6_Item.Item o = new ABM6_Item.Item();
                List<InvoiceTransaction> JList = new List<InvoiceTransaction>();
                JList = objI.InvoiceItemDetail;
                blnGridChanged = false;
                for (int i = 0; i < JList.Count; i++)
                {
                    // Rows are inserted from index 1, so row 0 stays above the items. The serial
                    // number in column 0 is the position counted from 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    ItemId = Convert.ToInt32(JList[i].ItemId__IT_ItemId.ToString());
                    // The item's group number and name come from the item record, not from the
                    // invoice line.
                    o = Program.ObjItemDL.ReadItem(ItemId);
                    GrpNo = Convert.ToInt32(o.GroupNo__IM_GrpNo.ToString());
                    // Column 1 gets the Id passed in for every row. Set_DataObject later reads
                    // this column back as the line's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = GrpNo;
                    dataGridView1[3, i + 1].Value = o.GroupName;
                    dataGridView1[4, i + 1].Value = JList[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = JList[i].ItemName.ToString();
                    // The "I" mark lets Set_DataObject pick these rows up again as items.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = JList[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = JList[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = JList[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = JList[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = JList[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(JList[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(JList[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(JList[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(JList[i].Cut__IT_Cut.ToString());
                    // The stock quantity is shown in column 32, but Set_DataObject does not read
                    // it back.
                    dataGridView1[32, i + 1].Value = JList[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = JList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = JList[i].SubTotal__IT_SubTotal.ToString();
                }
                // The grid is recalculated once, after all rows are in and while blnGridChanged is
                // still false.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
                FillSetChargesAndTotal();

                // References are loaded only for a selected customer. With SelId 0 the reference
                // grid is left unchanged.
                int Accid = 0; Accid = alstCustomer.SelId;
                if (Accid > 0)
                {
                    List<referenceM> ObjreferenceMLst = new List<referenceM>();
                    referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // This call is passed the invoice Id and "SR", which
                    // alstCustomer_SelIndexChanged does not pass when it lists a customer's
                    // references.
                    ObjreferenceMLst = ObjreferenceM.Read_Pending_references_RCPTPYMT_Edit_July_18((long)Accid, "I", Id, "", "SR");


                    int Count;
                    Count = ObjreferenceMLst.Count;
                    Set_DataGridView();
                    // Row 1, column 11 takes the invoice total from txtTotal, or 0 when it is
                    // empty. Text that does not parse as a number throws and ends the method.
                    if (txtTotal.Text.Length > 0) DataGridView2[11, 1].Value = double.Parse(txtTotal.Text); else DataGridView2[11, 1].Value = 0;
                    for (int i = 0; i < Count; i++)
                    {

                        // Each reference is inserted just above the last row, so the references
                        // keep their read order below the rows already in the grid.
                        int n = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(n, 1);
                        DataGridView2[0, n].Value = "I";
                        DataGridViewCheckBoxCell cellChk = new DataGridViewCheckBoxCell();
                        // The cell is replaced with a checkbox cell, so column 1 can hold the tick
                        // shown below.
                        DataGridView2.Rows[n].Cells[1] = cellChk;
                        DataGridView2[1, n].Value = false;

                        DataGridView2[2, n].Value = ObjreferenceMLst[i].Id__R_Id;
                        DataGridView2[3, n].Value = ObjreferenceMLst[i].Type__R_Type;
                        DataGridView2[4, n].Value = ObjreferenceMLst[i].No__R_No;
                        DataGridView2[5, n].Value = "";
                        DataGridView2[6, n].Value = ObjreferenceMLst[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, n].Value = "";
                        // Column 8 is the reference amount, column 9 the amount received so far
                        // and column 10 the amount pending. Set_TransactionData uses columns 8 and
                        // 9 when it decides the cleared flag.
                        DataGridView2[8, n].Value = ObjreferenceMLst[i].Amount__R_Amt;
                        DataGridView2[9, n].Value = ObjreferenceMLst[i].TotalAmountRcvd;
                        DataGridView2[10, n].Value = ObjreferenceMLst[i].AmountPending;
                        DataGridView2.Rows[n].DefaultCellStyle.BackColor = Color.Pink;
                        // Any saved detail ticks the row. Each detail goes back to the column its
                        // line number came from.
                        for (int j = 0; j < ObjreferenceMLst[i].ItemDetail.Count; j++)
                        {
                            DataGridView2[10 + Convert.ToInt32(ObjreferenceMLst[i].ItemDetail[j].SrNo__R_SrNo), n].Value = ObjreferenceMLst[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, n].Value = true;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Common Function , Drop Down Controls Works, List Controls Works, Key Press Validation------------------------------//
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                //Function to Validate Input on Text Boxes  
                if (t.Text.Contains("."))
                {
                    // 48 to 57 are the codes for '0' to '9', 8 is backspace and 46 is '.'.
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;

                }
                else
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                        e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the print-preview checkbox and the visibility of the design field from the company
        /// INI file.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreview;
                // The default "T" means a missing key ticks the box. A value other than "T" or "F"
                // leaves the checkbox as it was.
                PrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnNew", "PrintPreview", "T");
                string DesignVisible;
                // The design setting is read from the SalesInvoiceNew section, not SalesReturnNew.
                // A missing key reads as empty and hides the design label and text box.
                DesignVisible = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (DesignVisible == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }

                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //Form
        private void frmSalesReturnNewZALMEVEL_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the customer list relative to the gbWork group box and limits it to the customer
        /// group before it is shown.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 110;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For a selected customer (SelId above 0), copies the agent, transport and city from the
        /// account record, then fills DataGridView2 with that customer's pending references. Every
        /// row starts unticked and has no amounts in columns 11 to 18, so Set_TransactionData finds
        /// nothing to save until amounts are entered.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                string SelText = alstCustomer.SelText;
                Int64 SelId = alstCustomer.SelId;
                if (SelId > 0)
                {
                    ABM6_Account.Account oAccount = new ABM6_Account.Account();
                    oAccount = Program.ObjAccountDL.ReadAccountNew(SelId);
                    // int.Parse throws on a missing agent id, and the references below are then
                    // not loaded.
                    alstAgent.SelId = int.Parse(oAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = oAccount.AccDetails.AgentName1;
                    alstTrasport.SelText = oAccount.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = oAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = oAccount.AccDetails.City__AD_City;


                    List<referenceM> ObjreferenceMLst = new List<referenceM>();
                    referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // This call reads pending references for a new entry and is not tied to an
                    // invoice Id, unlike the call in Fillgv.
                    ObjreferenceMLst = ObjreferenceM.Read_Pending_references_RCPTPYMT_New_July_18((long)alstCustomer.SelId, "I", "", "");
                    int Count;
                    Count = ObjreferenceMLst.Count;
                    Set_DataGridView();
                    for (int i = 0; i < Count; i++)
                    {

                        // Each reference goes just above the last row, as in Fillgv.
                        int n = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(n, 1);
                        DataGridView2[0, n].Value = "I";
                        DataGridViewCheckBoxCell cellChk = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[n].Cells[1] = cellChk;
                        DataGridView2[1, n].Value = false;

                        DataGridView2[2, n].Value = ObjreferenceMLst[i].Id__R_Id;
                        DataGridView2[3, n].Value = ObjreferenceMLst[i].Type__R_Type;
                        DataGridView2[4, n].Value = ObjreferenceMLst[i].No__R_No;
                        DataGridView2[5, n].Value = "";
                        DataGridView2[6, n].Value = ObjreferenceMLst[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, n].Value = "";
                        DataGridView2[8, n].Value = ObjreferenceMLst[i].Amount__R_Amt;
                        DataGridView2[9, n].Value = ObjreferenceMLst[i].TotalAmountRcvd;
                        DataGridView2[10, n].Value = ObjreferenceMLst[i].AmountPending;
                        DataGridView2.Rows[n].DefaultCellStyle.BackColor = Color.Pink;

                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the delivery list with the keywords from list 2. Each keyword's value is shown as
        /// the text and its Id is kept as the item value.
        /// </summary>
        private void alstDelivery_ShowList()
        {
            try
            {
                List<Keyword> ObjKeywordLst = new List<Keyword>();
                ObjKeywordLst = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> SalesPer = new List<AmisysItem>();
                for (int i = 0; i < ObjKeywordLst.Count; i++)
                {
                    SalesPer.Add(new AmisysItem(ObjKeywordLst[i].KeyValue__Z_KeyValue, ObjKeywordLst[i].Id__Z_Id));
                }
                alstDelivery.Items = SalesPer;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
