/*
 * Windows form that gathers an invoice from its header controls and item grid, and fills those
 * controls back from a saved invoice or from one or more challans. Set_DataObject copies the
 * header fields and each grid row marked "I" into the shared ObjInvoice, rebuilds its item list
 * from scratch, and then calls Set_TransactionData. Fillgv and Fill_DirectData_FromChallan work in
 * the other direction: they insert item rows below row 0 and recompute the grid with
 * InvoiceGridCalculate, and Fillgv also lists the customer's pending references in DataGridView2.
 * The caller must set strChallanId and SaveFlag before these methods run. Each public method
 * catches its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Microsoft.Office.Interop;


using System.Data.OleDb;

using System.Data.Odbc;

using ABM6_Reports.DataLayer;

using System.Linq;

using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;

using ABM6_reference;

using ABM6_Challan.DataLayer;





namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZALDANONew : Form
    {

        #region Creating_Objects_BOF

        private System.ComponentModel.IContainer components = null;
        LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// When this equals "New", Set_DataObject stamps a fresh entry date on ObjInvoice. Any
        /// other value keeps the entry date already there and only refreshes the modified date.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv holds this false while it writes item rows and sets it true only after
        /// InvoiceGridCalculate has run on the filled grid.
        /// </summary>
        private bool blnGridChanged = false;

      
        
        /// <summary>
        /// Set_DataObject copies this into the invoice's challan ids, and
        /// Fill_DirectData_FromChallan reads the challan line items with it, so it must hold the
        /// challan ids before either method runs.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";

        
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Set_DataObject appends header values here without clearing the string first, so text
        /// from earlier calls on the same form is logged again with the new values.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set_DataObject resets this at the start of its item loop, then extends it row by row and
        /// writes it to the log after each row. Each log entry therefore repeats the rows already
        /// written.
        /// </summary>
        public string TransactionLogString = "";


        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Invoice filled by Set_DataObject and then handed on through Set_TransactionData. Its
        /// item list is emptied and rebuilt on every Set_DataObject call, so rows removed from the
        /// grid do not survive.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

        System.Collections.Generic.List<ABM6_reference.referenceM> ObjreferenceMLst = new System.Collections.Generic.List<ABM6_reference.referenceM>();

        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();


        public string stringKeyValue = "";
        #endregion


        /// <summary>
        /// InitializeComponent must run first because the other members read and write the controls
        /// it creates.
        /// </summary>
        public frmSalesReturnZALDANONew()
        {
            InitializeComponent();
        }






        #region Data_Set_BOF

        /// <summary>
        /// Copies the header controls into ObjInvoice, logs them, and then rebuilds the invoice
        /// item list from the grid before calling Set_TransactionData. Any parse or cast failure
        /// jumps to the catch block. In that case ObjInvoice stays partly updated and
        /// Set_TransactionData is not called.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account ObjAcc = new ABM6_Account.Account();


                // An empty customer text stops the method before anything on ObjInvoice changes,
                // and puts focus back on the picker.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;

                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // The selected item must be an AmisysItem. An empty selection throws here, and the
                // catch block reports it.
                Weldano.AmisysItem objAmisys = (Weldano.AmisysItem)cmbSales.SelectedItem;
                Int64 ItemValue = objAmisys.Value;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(ItemValue.ToString());

                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;

                // int.Parse throws on empty or non-numeric text, so the numeric invoice number
                // must be filled before saving.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";



                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text.ToString();

                ObjInvoice.OtherRef__IM_OtherRef = txtOthersRefNo.Text.ToString();
                ObjInvoice.From__IM_From = cmbformreq.Text.ToString();


                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                // Only the exact text "Cash Sale" maps to "Cash". Every other value, including
                // empty text, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }


                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;




                // The printing address comes from the account record read fresh for the selected
                // customer, not from any field on the form.
                ObjAcc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAcc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // A new invoice gets its entry date from the clock. For an edited one, only the
                // modified date moves.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                // Taking the date part drops the time of day, so the stored date is at midnight.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                // An empty bale count leaves the previous NoOfBale value on ObjInvoice.
                // Convert.ToInt16 throws for counts outside -32768 to 32767.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
              
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

 
                // The payment days box must hold a whole number, or int.Parse throws and the catch
                // block reports it.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                


                // Tax type and invoice type are taken from the combo items' Value, so both combos
                // must have a selection.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());


                // This sets the sales account again from the same combo item, giving the same
                // value as the earlier assignment.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());

                // A tax account is set only when its combo shows text. Otherwise the earlier value
                // on ObjInvoice is kept.
                if (cmbTax1.Text != null && cmbTax1.Text.ToString() != "")
                {
                    ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                }
                if (cmbTax2.Text != null && cmbTax2.Text.ToString() != "")
                {
                    ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((Weldano.AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                }



                // The net amount is taken from ReceivedAmount before SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);


                SetChargesAndTotal();


                // This check runs after SetChargesAndTotal, so it sees whatever bill amount that
                // call leaves. For example, a bill of 1000 with 400 received gives "F"; a bill of
                // 1000 with 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }




                // This empties the item list from the last index down to 0, which keeps each
                // remaining index valid during removal. Rows are re-added from the grid below, so
                // saving twice never duplicates items.
                int loopTo;
                int iObj = ObjInvoice.InvoiceItemDetail.Count;
                if (iObj > 0)
                {
                    loopTo = iObj - 1;
                    for (int k = loopTo; k >= 0; k += -1)
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[k]);
                }




                TransactionLogString = "frmNewInvoiceBELSAREX ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                InvoiceTransaction ObjTrn;

                // Only rows whose column 10 holds "I" become transactions. Fillgv and
                // Fill_DirectData_FromChallan mark every row they insert that way.
                for (int i = 0, loopTo1 = dataGridView1.Rows.Count - 1; i <= loopTo1; i++)
                {
                    // Column 10 must hold a value on every row, because ToString is called on it
                    // directly.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {

                        ObjTrn = new InvoiceTransaction();

                        ObjTrn.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";

                        ObjTrn.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        ObjTrn.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjTrn.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";


                        // Extra4 is copied only when column 9 is non-null and non-empty, so a
                        // blank cell leaves the field at its default.
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        {
                            ObjTrn.Extra4__IT_Extra4 = dataGridView1[9, i].Value.ToString();
                        }


                        ObjTrn.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        ObjTrn.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();




                        // Pieces, cut and metres are each skipped when their cell is null or holds
                        // a single space, which leaves that field at its default value.
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != " ")
                        {
                            ObjTrn.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }
                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != " ")
                        {
                            ObjTrn.Cut__IT_Cut = Convert.ToDouble(dataGridView1[26, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != " ")
                        {
                            ObjTrn.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }

                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";


                        // Columns 33, 34 and 35 supply quantity, rate and subtotal. The subtotal
                        // has no guard, so column 35 must always hold a number.
                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != " ")
                        {
                            ObjTrn.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";


                        ObjTrn.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();


                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != " ")
                        {
                            ObjTrn.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }

                        // Rate type "M" counts stock in metres; any other type counts it in
                        // pieces. For example, with 12.5 metres and 3 pieces, "M" gives a stock
                        // quantity of 12.5 and "P" gives 3.
                        if (ObjTrn.RateType__IT_RateType == "M")
                        {
                            ObjTrn.StockQty__IT_StockQty = ObjTrn.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            ObjTrn.StockQty__IT_StockQty = ObjTrn.Pcs__IT_Pcs;
                        }

                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";

                        ObjTrn.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        // Each row becomes a new InvoiceTransaction, so items are added in grid
                        // order, with their serial numbers taken from column 0.
                        ObjInvoice.InvoiceItemDetail.Add(ObjTrn);

                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);


                    }
                }


                // Set_TransactionData runs only after the header and the full item list are in
                // place.
                Set_TransactionData();



                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every failure is shown to the user and written to the exception log, and the
                // method then returns normally.
                LogMessage = "Err ~ frmNewInvoiceBELSAREX ~ Set_DataObject " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion Data_Set_EOF


        /// <summary>
        /// Loads a saved invoice's items into dataGridView1 and, for a selected customer, loads
        /// that customer's pending references into DataGridView2. Id goes into column 1 of every
        /// item row and is also passed to the reference lookup.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {

            try
            {

                int ItemId;
                int GroupNo;
                ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ItmObj = new ABM6_Item.Item();
                List<InvoiceTransaction> ObjTran = new List<InvoiceTransaction>();

                ObjTran = objI.InvoiceItemDetail;



                // blnGridChanged stays false for the whole fill and becomes true only after the
                // grid has been recalculated.
                blnGridChanged = false;
                for (int i = 0, loopTo = ObjTran.Count - 1; i <= loopTo; i++)
                {
                    // Each row is inserted at i + 1, so row 0 stays above the items. With three
                    // items, rows 1 to 3 are filled in order and numbered 1 to 3 in column 0.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    ItemId = Convert.ToInt32(ObjTran[i].ItemId__IT_ItemId.ToString());

                    // Each item is read again to get its group number and name for columns 2 and
                    // 3. A missing item record makes the group conversion throw, which ends the
                    // fill.
                    ItmObj = Program.ObjItemDL.ReadItem(ItemId);


                    GroupNo = Convert.ToInt32(ItmObj.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = GroupNo;
                    dataGridView1[3, i + 1].Value = ItmObj.GroupName;
                    dataGridView1[4, i + 1].Value = ObjTran[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ObjTran[i].ItemName.ToString();
                    dataGridView1[9, i + 1].Value = ObjTran[i].Extra4__IT_Extra4;
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ObjTran[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = ObjTran[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = ObjTran[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = ObjTran[i].Desc4__IT_Desc4;

                    dataGridView1[31, i + 1].Value = ObjTran[i].RateType__IT_RateType.ToString();

                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjTran[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(ObjTran[i].Cut__IT_Cut.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjTran[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[32, i + 1].Value = ObjTran[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = ObjTran[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ObjTran[i].SubTotal__IT_SubTotal.ToString();

                }


                // InvoiceGridCalculate runs once, after all rows are written, so per-row values
                // above are in place before any totals are worked out.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                blnGridChanged = true;
                int CustId = 0;


                CustId = alstCustomer.SelId;
                
                // Pending references are loaded only when a customer is selected. A SelId of 0 or
                // less leaves DataGridView2 as it is.
                if (CustId > 0)
                {

                    // This local list hides the field of the same name, so the field's contents
                    // are not touched here.
                    System.Collections.Generic.List<ABM6_reference.referenceM> ObjreferenceMLst = new System.Collections.Generic.List<ABM6_reference.referenceM>();
                    referenceM Objreference;
                    Objreference = new referenceM(Program.MyCmp2, Program.oGlobal);
                    ObjreferenceMLst = Objreference.Read_Pending_references_RCPTPYMT_Edit_July_18((long)CustId, "I", Id, "","SR");

                    int iCnt = ObjreferenceMLst.Count;

                    // Set_DataGridView runs before any cell writes, and the code that follows uses
                    // DataGridView2 row 1 and its last row.
                    Set_DataGridView();
                    
                 
                    

                    // Row 1, column 11 receives the invoice total. Empty text gives 0, and
                    // non-numeric text makes double.Parse throw.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse( txtTotal.Text);   //Total_Amount
                    else
                        DataGridView2[11, 1].Value = 0;  //Total_Amount


                    for (int i = 0, loopTo1 = iCnt - 1; i <= loopTo1; i++)
                    {
                        // Each reference is inserted just above the current last row, so that row
                        // stays at the bottom. For example, with 3 rows, j is 2; the new row takes
                        // index 2 and the old last row moves to index 3.
                        int j = DataGridView2.Rows.Count - 1;

                        DataGridView2.Rows.Insert(j, 1);

                        DataGridView2[0, j].Value = "I";
                        DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                        // Column 1 is replaced with a checkbox cell that starts unticked, and the
                        // row is shaded pink.
                        DataGridView2.Rows[j].Cells[1] = chk;
                        DataGridView2[1, j].Value = false;
                        DataGridView2[2, j].Value = ObjreferenceMLst[i].Id__R_Id;
                        DataGridView2[3, j].Value = ObjreferenceMLst[i].Type__R_Type;
                        DataGridView2[4, j].Value = ObjreferenceMLst[i].No__R_No;
                        DataGridView2[5, j].Value = "";
                        DataGridView2[6, j].Value = ObjreferenceMLst[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, j].Value = "";
                        DataGridView2[8, j].Value = ObjreferenceMLst[i].Amount__R_Amt;
                        DataGridView2[9, j].Value = ObjreferenceMLst[i].TotalAmountRcvd;
                        DataGridView2[10, j].Value = ObjreferenceMLst[i].AmountPending;
                        DataGridView2.Rows[j].DefaultCellStyle.BackColor = Color.Pink;

                        // A reference with item detail is ticked, and column 11 shows the amount
                        // of its last detail. Details of 500 and then 300 leave 300. A reference
                        // with no detail stays unticked with column 11 empty.
                        for (int t = 0, loopTo2 = ObjreferenceMLst[i].ItemDetail.Count - 1; t <= loopTo2; t++)
                        {
                            DataGridView2[11, j].Value = ObjreferenceMLst[i].ItemDetail[t].Amt__R_Amt;
                            DataGridView2[1, j].Value = true;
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
        /// <summary>
        /// Lets digits and backspace (char 8) through and allows one decimal point. Every other key
        /// is marked handled, so it never reaches the box. For example, "12" accepts '.', but
        /// "12.5" rejects a second '.'.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {

            try
            {

                // Once the text already contains a point, only digits and backspace pass.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' | e.KeyChar > '9') && (e.KeyChar != 8))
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
                    // With no point yet, '.' is accepted as well as digits and backspace.
                    if ((e.KeyChar < '0' | e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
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

        /// <summary>
        /// Reads the print-preview and design-field settings from the company INI file, section
        /// "SalesInvoiceNew".
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string strRptPreview;

                // PrintPreview defaults to "T", so a missing key ticks the preview box.
                strRptPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string strDesignVisible;

                strDesignVisible = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");

                // Only "T" shows the design label and box. The default empty string hides them.
                if (strDesignVisible == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }

                // A value other than "T" or "F" leaves the checkbox in its current state.
                if (strRptPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strRptPreview == "F")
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


        /// <summary>
        /// Fills the header from the challans returned for Id, joins their numbers into the challan
        /// and bale fields, and loads their line items into the grid. The first challan in the list
        /// supplies every header field except those joined numbers.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {


                string strCustomerFlag;
                // "T" locks the customer picker so the customer taken from the challan cannot be
                // changed. The default "F" leaves it editable.
                strCustomerFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag","F");
                if(strCustomerFlag =="T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }



                List<ABM6_Challan.Defination.Challan> ObjOrderLst = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

                ObjOrderLst = ObjChallanDL.Read_ChallanForInvoice(Id);

                // An empty result list throws here, which ends the method in the catch block
                // before any control changes.
                ObjOrder = ObjOrderLst[0];

                string StrInvNo = "";
                string StrBaleNo = "";
                // Numbers are joined with a comma after each one, and the trailing comma is cut
                // off below. For example, challans "C1" and "C2" give "C1,C2".
                for (int i = 0; i < ObjOrderLst.Count; i++)
                {
                    StrInvNo = StrInvNo + ObjOrderLst[i].InvoiceNumber__IM_InvoiceNo + ",";
                    StrBaleNo = StrBaleNo + ObjOrderLst[i].BaleNo__IM_BaleNo + ",";
                }

                if (StrInvNo.Length > 0)
                {
                    StrInvNo = StrInvNo.Substring(0, StrInvNo.Length - 1);
                }

                if (StrBaleNo.Length > 0)
                {
                    StrBaleNo = StrBaleNo.Substring(0, StrBaleNo.Length - 1);
                }

                txtChallanNo.Text = StrInvNo.ToString();
                txtBaleNo.Text = StrBaleNo.ToString();

                // The customer id and name go into the picker together, so its SelId and SelText
                // agree.
                alstCustomer.SelId = int.Parse(ObjOrder.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjOrder.CustName.ToString();
                txtLrNo.Text = ObjOrder.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjOrder.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = ObjOrder.NoOFBale__IM_NoOfBale.ToString();


                // Both the invoice date and the challan date are set to the first challan's date.
                dtpDate.Value = ObjOrder.Date__IM_Date;
                dtpChallanDate.Value = ObjOrder.Date__IM_Date;
                

  
                dtpLrDate.Value = ObjOrder.LRDate__IM_LRDate;
    
                alstAgent.SelId = int.Parse(ObjOrder.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjOrder.AgentName.ToString();
                alstTrasport.SelText = ObjOrder.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjOrder.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjOrder.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjOrder.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjOrder.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjOrder.Remarks2__IM_Remarks2;


                ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ItmObj = new ABM6_Item.Item();

                List<ABM6_Challan.ChallanTransaction> ObjLst = new List<ABM6_Challan.ChallanTransaction>();
                // Line items are read using the strChallanId field, not the Id argument, so the
                // field must hold the same challans before this method runs.
                ObjLst = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);


                int GroupNo;
                int ItemId;
                for (int i = 0, loopTo = ObjLst.Count - 1; i <= loopTo; i++)
                {
                    // As in Fillgv, rows are inserted from index 1, so row 0 stays above the
                    // items, and the customer id goes into column 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    ItemId = Convert.ToInt32(ObjLst[i].ItemId__IT_ItemId.ToString());

                    ItmObj = Program.ObjItemDL.ReadItem(ItemId);
          
                    GroupNo = Convert.ToInt32(ItmObj.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = GroupNo;
                    dataGridView1[3, i + 1].Value = ItmObj.GroupName;
                    dataGridView1[4, i + 1].Value = ObjLst[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ObjLst[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ObjLst[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = ObjLst[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = ObjLst[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = ObjLst[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = ObjLst[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = ObjLst[i].Desc4__IT_Desc4;
                    dataGridView1[22, i + 1].Value = ObjLst[i].Remark2__IT_Remark2.ToString();
                    // Column 33 is written twice from the piece count: first as a number, then as
                    // text. The second write is the value that stays.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjLst[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjLst[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjLst[i].Cut__IT_Cut.ToString());

                    dataGridView1[32, i + 1].Value = ObjLst[i].StockQty__IT_StockQty.ToString();

                    dataGridView1[33, i + 1].Value = ObjLst[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = ObjLst[i].Rate__IT_Rate.ToString();

                    dataGridView1[35, i + 1].Value = ObjLst[i].SubTotal__IT_SubTotal.ToString();
                }


                // The grid is recalculated once after every row is in place, so the last row read
                // below reflects all items.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");




              

                 // The last grid row, below the inserted items, supplies the piece total for txtP
                 // and the amount total for txtTotal.
                 int k = dataGridView1.Rows.Count;


                txtP.Text = dataGridView1[28, k - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, k - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #region Events_BOF

        /// <summary>
        /// Applies the shared theme and then applies the user's rights to the form's controls. Both
        /// calls are logged between a start and an end entry.
        /// </summary>
        private void frmSalesReturnZALDANONew_Load(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");


            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion Events_EOF

        /// <summary>
        /// Sets where the customer list pops up and how big it is.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {

            try
            {
                // The list opens 30 pixels to the right of the picker, level with its top, and 500
                // by 500 pixels in size.
                alstCustomer.X_Axis = alstCustomer.Location.X + 30;
                alstCustomer.Y_Axis = alstCustomer.Location.Y;
                alstCustomer.W_Width = 500;
                alstCustomer.H_Height = 500;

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
