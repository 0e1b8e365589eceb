/*
 * Maps a sales invoice between the form and the shared ObjInvoice object. Set_DataObject reads the
 * header controls and each grid row marked "I" into ObjInvoice, calling SetChargesAndTotal partway
 * through and writing the collected values to the log as it goes. Fillgv works the other way: it
 * loads the stored lines of an invoice id into dataGridView1, starting at row 1. Both methods use
 * the same fixed column indexes of dataGridView1, so a column moved in one must be moved in the
 * other. Each method catches its own exceptions, shows the message and writes it to the exception
 * log instead of rethrowing.
 */
using ABM6_Account;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRKTTNew : Form
    {
        #region Constructor
        public frmGSRKTTNew()
        {
            // The designer call creates every control that the methods below read or fill, so it
            // has to run before any of them.
            InitializeComponent();
        }
        #endregion

        #region Global Variable Started
        /// <summary>
        /// Of these flags, this code reads only SaveFlag: Set_DataObject sets EntryDate only while
        /// it holds "New".
        /// </summary>
        public string Flag = "N", SFlag = "F", SaveFlag = "New";
        /// <summary>
        /// Fillgv sets this to false before it inserts the loaded rows.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Copied unchanged into ObjInvoice.ChallanId__IM_ChallanIds by Set_DataObject, so it stays
        /// empty unless other code sets it first.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
   
        /// <summary>
        /// Set_DataObject appends to MasterLogString without clearing it, so its text carries over
        /// from one call to the next. TransactionLogString is reset at the start of the transaction
        /// section.
        /// </summary>
        public string MasterLogString = "", TransactionLogString = "";

        /// <summary>
        /// Field initializers run before the constructor body, so Program.MyCmp2 and
        /// Program.oGlobal must be set before the form is created.
        /// </summary>
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// One invoice object is kept for the life of the form. Set_DataObject overwrites its
        /// header fields and rebuilds its item list on each call, and fields that it skips keep
        /// their earlier values.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        List<InvoiceTransaction> lstPendingInvoiceTran = new List<InvoiceTransaction>();
        List<InvoiceTransaction> TemplstPendingInvoiceTran = new List<InvoiceTransaction>();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string stringKeyValue = "";
        string PurchaseIds = "";
       
            #endregion

        #region  Set_DataObject

        /// <summary>
        /// Builds ObjInvoice from the form in this order: header fields, SetChargesAndTotal,
        /// derived amounts and cleared flag, item lines from the grid, then notes from the last
        /// grid row. The caller gets no result back. An empty customer returns before anything is
        /// set. A parse failure or a null cell jumps to the catch, which leaves ObjInvoice filled
        /// only up to the failing line.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                #region Set_MasterObject

                // Without a customer the method warns, moves focus to the customer list and
                // returns before any field of ObjInvoice is touched.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // SelectedValue.ToString() throws when a combo has nothing selected, and int.Parse
                // throws on non-numeric text. Either case ends the method in the catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";

                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();

                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;

                // An empty or non-numeric invoice number makes int.Parse throw a FormatException.
                // The header fields above are then already set and everything below is skipped.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.CustRefNo__IM_CustRefNo = txtcustrefNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" gives "Cash". Any other text, including empty
                // text, gives "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.Weight__IM_Weight = txtweight.Text.ToString();
                ObjInvoice.Freight__IM_Freight = txtwidth.Text.ToString();
                // Fills address and GST number from the selected list item when there is one. The
                // account read just below then replaces both values.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;

                }
                // The account is read again by SelId, and its printing address and CGST number
                // overwrite the values taken from SelectedItem. The stored values therefore come
                // from this read.
                ABM6_Account.Account ObjCustomer = new ABM6_Account.Account();
                ObjCustomer = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjCustomer.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = ObjCustomer.AccDetails.CGSTNo__AD_CGSTNo;

                // EntryDate is stamped only for a new invoice, so an edit keeps whatever
                // ObjInvoice already holds. ModifiedDate is refreshed on every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part drops the time of day, so the stored date is
                // midnight of the picked day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";


                // SelId is converted through its string form. Text that is not a valid Int32
                // throws and ends the method in the catch.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";

                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                // The bale count is set only when the box has text. Convert.ToInt16 throws for
                // values above 32767, such as "40000".
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }


                // Challan and LR dates are stored without their time of day. The log line for the
                // LR date still writes the full control value, time included.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // When the commission box is empty, AgentCommPer is not assigned and keeps the
                // value held by ObjInvoice. The payment days below follow the same rule.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                // NetAmt takes ReceivedAmount as it stands at this point, before
                // SetChargesAndTotal runs below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                #endregion

                #region SetChargesAndTotal
                // The lines after this call read GTaxable, BillAmt and ReceivedAmount from
                // ObjInvoice, so the call must stay ahead of them.
                this.SetChargesAndTotal();

                #endregion

                // The header discount is reset to 0 here, so it only becomes non-zero if the row
                // loop below finds a positive row discount.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                ObjInvoice.DiscPer__IM_DiscPer = 0;


                // The invoice stays open ("F") while the bill exceeds the amount received. A bill
                // of 1000 with 600 received gives "F". With 1000 or more received it gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";

                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";

                }


                // Removes Count entries from the end backwards, which empties the item list. The
                // grid rows read below are then the only source of lines.
                int ItemdetailcontextCount = ObjInvoice.InvoiceItemDetail.Count;

                if (ItemdetailcontextCount > 0)
                {
                    for (int i = ItemdetailcontextCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                #region Set_TransactionData

                // Reset before the loop, and not reset inside it. Each log write within the loop
                // therefore repeats the text of every earlier row.
                TransactionLogString = "frmPurchaseInventoryNew ~ Set_DataObject Set Transaction Data   Start. ";

                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Goes through every grid row but keeps only rows whose column 10 holds "I", the
                // marker Fillgv writes. A null in column 10 throws and ends the method in the
                // catch.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction ObjInvoiceTransaction = new InvoiceTransaction();
                        // Column 0 holds the serial number and column 1 the id. Both are required,
                        // and an empty cell makes the conversion throw.
                        ObjInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());

                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";




                        ObjInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";

                        ObjInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32((dataGridView1[4, i].Value.ToString()));
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";

                        ObjInvoiceTransaction.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";

                        // Optional text columns 7, 8 and 11 are copied only when they hold text.
                        // Otherwise the new transaction keeps its default.
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.Desc1__IT_Desc1 = dataGridView1[7, i].Value.ToString();
                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        }

                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.Desc4__IT_Desc4 = dataGridView1[11, i].Value.ToString();
                        }

                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.PTS__IT_PTS = Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                        }
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.PTR__IT_PTR = Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.Packing__IT_Packing = Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            // Parsed with the current culture. Fillgv writes a DateTime into
                            // column 19, which round-trips through ToString and back.
                            ObjInvoiceTransaction.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[19, i].Value.ToString());
                        }

                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.StockRemarks__IT_StockRemarks = dataGridView1[24, i].Value.ToString();
                        }

                        // Columns 20, 21 and 22 have no null check, so an empty cell in any of
                        // them throws a NullReferenceException.
                        ObjInvoiceTransaction.Extra1__IT_Extra1 = dataGridView1[20, i].Value.ToString();
                        ObjInvoiceTransaction.Flag__IT_Flag = Convert.ToInt32(dataGridView1[21, i].Value.ToString());
                        ObjInvoiceTransaction.RefId__IT_refId = Convert.ToInt64(dataGridView1[22, i].Value.ToString());


                        // Quantity columns: 28 pieces, 32 stock quantity, 29 metres (optional), 33
                        // invoice quantity, 34 rate, 31 rate type and 35 line total. Fillgv writes
                        // the same indexes back.
                        ObjInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";

                        ObjInvoiceTransaction.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());

                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,";

                        ObjInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";

                        ObjInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";

                        ObjInvoiceTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        ObjInvoiceTransaction.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());


                        // The HSN id in column 37 is read as Int64 only when present. The HSN code
                        // display in column 36 is not read back.
                        if (dataGridView1[37, i].Value != null && dataGridView1[37, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.HSNId__IT_HSNId = Int64.Parse(dataGridView1[37, i].Value.ToString());
                        }


                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }

                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        // Any positive row discount is copied to the header. With several
                        // discounted rows the last one wins: rows at 5% then 2% leave 2 on the
                        // invoice.
                        if (ObjInvoiceTransaction.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = ObjInvoiceTransaction.DiscPer__IT_DisPer;
                        }

                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }

                        // Columns 45 to 52 hold the taxable amount followed by CGST, SGST and IGST
                        // rate and amount pairs, then the total GST. Each is optional.
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());

                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }

                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }

                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }

                        // A positive IGST rate stands alone. Otherwise the rate is CGST plus SGST,
                        // so 9 and 9 give 18, and IGST 18 also gives 18.
                        if (ObjInvoiceTransaction.IGSTPer__IT_IGSTPer > 0)
                        {
                            ObjInvoiceTransaction.GSTPer__IT_GSTPer = ObjInvoiceTransaction.IGSTPer__IT_IGSTPer;

                        }
                        else
                        {
                            ObjInvoiceTransaction.GSTPer__IT_GSTPer = ObjInvoiceTransaction.SGSTPer__IT_SGSTPer + ObjInvoiceTransaction.CGSTPer__IT_CGSTPer;
                        }
                        // The line subtotal comes from column 55, the same column that Fillgv
                        // shows in txtTotal.
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            ObjInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());

                        }
                        // Only rows that reached this point, those marked "I" that parsed without
                        // error, become invoice lines.
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTransaction);

                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";

                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                #endregion

                // The notes come from columns 9, 12 and 55 of the grid's last row. An empty grid
                // gives index -1, and a null cell throws. Either case ends the method in the catch
                // after all lines have been added.
                ObjInvoice.Note2__IM_Note2 = dataGridView1[9, dataGridView1.Rows.Count - 1].Value.ToString();
                ObjInvoice.Note1__IM_Note1 = dataGridView1[12, dataGridView1.Rows.Count - 1].Value.ToString();
                ObjInvoice.Note3__IM_Note3 = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {

                // ObjInvoice keeps every value assigned before the failure. The caller is not
                // told, apart from the message box and the log entry.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region FillGv

        /// <summary>
        /// This function is used to fill Gv during edit or cancel
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {

            try
            {
                // Reads the stored lines for invoice Id from the data layer, passing 0 as the
                // second argument. The objI parameter is not read.
                List<InvoiceTransaction> lstItemDetail = new List<InvoiceTransaction>();
                lstItemDetail = Program.ObjInvoiceDL.Read_TransactionNew((Id), 0);

                blnGridChanged = false;
                for (int i = 0; i < lstItemDetail.Count; i++)
                {
                    // Inserting at i + 1 keeps row 0 in place above the lines and keeps them in
                    // read order: the first line goes to row 1, the second to row 2. Rows already
                    // below row 0 are pushed down. The grid must already hold at least i + 1 rows,
                    // or Insert throws.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 receives the invoice Id on every line, and Set_DataObject reads it
                    // back into each transaction's Id.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = lstItemDetail[i].GroupNo;
                    dataGridView1[3, i + 1].Value = lstItemDetail[i].GrpName;
                    dataGridView1[4, i + 1].Value = lstItemDetail[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstItemDetail[i].ItemName.ToString();

                    // This marker is what makes Set_DataObject treat the row as an item line when
                    // saving.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[7, i + 1].Value = lstItemDetail[i].Desc1__IT_Desc1;
                    dataGridView1[8, i + 1].Value = lstItemDetail[i].Desc3__IT_Desc3;
                    // Metres go into column 9 as well as column 29, and pieces into column 12 as
                    // well as column 28. Columns 9 and 12 are the ones Set_DataObject reads as
                    // notes from the last row.
                    dataGridView1[9, i + 1].Value = Convert.ToDouble(lstItemDetail[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[11, i + 1].Value = lstItemDetail[i].Desc4__IT_Desc4;
                    dataGridView1[12, i + 1].Value = Convert.ToDouble(lstItemDetail[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[16, i + 1].Value = Convert.ToDouble(lstItemDetail[i].PTS__IT_PTS.ToString());
                    dataGridView1[17, i + 1].Value = Convert.ToDouble(lstItemDetail[i].PTR__IT_PTR.ToString());
                    dataGridView1[18, i + 1].Value = Convert.ToDouble(lstItemDetail[i].Packing__IT_Packing.ToString());
                    // Going through ToShortDateString drops the time of day, so the cell holds
                    // midnight of the manufacturing date.
                    dataGridView1[19, i + 1].Value = Convert.ToDateTime(lstItemDetail[i].MfgDate__IT_MfgDate.ToShortDateString());


                    dataGridView1[20, i + 1].Value = lstItemDetail[i].Extra1__IT_Extra1;

                    dataGridView1[21, i + 1].Value = lstItemDetail[i].Flag__IT_Flag;
                    dataGridView1[22, i + 1].Value = lstItemDetail[i].RefId__IT_refId;
                    dataGridView1[24, i + 1].Value = lstItemDetail[i].StockRemarks__IT_StockRemarks;

                    // Invoice quantity, pieces and metres go into columns 33, 28 and 29, the
                    // indexes Set_DataObject reads them from.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstItemDetail[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstItemDetail[i].Pcs__IT_Pcs.ToString());


                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstItemDetail[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[31, i + 1].Value = lstItemDetail[i].RateType__IT_RateType.ToString();
                    dataGridView1[32, i + 1].Value = lstItemDetail[i].InvQty__IT_InvQty.ToString();
                    // The second assignment leaves column 32 holding StockQty, which
                    // Set_DataObject reads back into StockQty.
                    dataGridView1[32, i + 1].Value = lstItemDetail[i].StockQty__IT_StockQty.ToString();

                    dataGridView1[34, i + 1].Value = lstItemDetail[i].Rate__IT_Rate.ToString();

                    dataGridView1[35, i + 1].Value = lstItemDetail[i].Total1__IT_Total1.ToString();

                    dataGridView1[36, i + 1].Value = lstItemDetail[i].HSNCode;
                    dataGridView1[37, i + 1].Value = lstItemDetail[i].HSNId__IT_HSNId;



                    // ToString on a null Remark4 throws. The catch then stops loading, and the
                    // rows already inserted stay in the grid.
                    dataGridView1[40, i + 1].Value = lstItemDetail[i].Remark4__IT_Remark4.ToString();

                    dataGridView1[41, i + 1].Value = lstItemDetail[i].DiscPer__IT_DisPer.ToString();

                    dataGridView1[42, i + 1].Value = lstItemDetail[i].DisAmt__IT_DisAmt.ToString();

                    dataGridView1[45, i + 1].Value = lstItemDetail[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, i + 1].Value = lstItemDetail[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, i + 1].Value = lstItemDetail[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, i + 1].Value = lstItemDetail[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, i + 1].Value = lstItemDetail[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, i + 1].Value = lstItemDetail[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, i + 1].Value = lstItemDetail[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, i + 1].Value = lstItemDetail[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, i + 1].Value = lstItemDetail[i].SubTotal__IT_SubTotal.ToString();

                    // After each insert, txtTotal is refreshed from column 55 of the grid's last
                    // row. The text left at the end is whatever that row holds when loading
                    // finishes.
                    int Row;
                    Row = dataGridView1.Rows.Count;
                    txtTotal.Text = dataGridView1[55, Row - 1].Value.ToString();
                }



            }
            catch (Exception ex)
            {
                // A failure partway through leaves the rows inserted so far in the grid, with no
                // rollback.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion

        #region Key Pressed Validation
        /// <summary>
        /// Filters key presses for a numeric text box. Digits and backspace (8) are always allowed.
        /// A dot (46) is allowed only while the text has no dot yet. Typing "." after "12" is
        /// accepted, a second "." after "12.5" is rejected, and "a" is always rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text contains a dot, only digits and backspace get through, so a second
                // decimal point cannot be typed.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                    // Without a dot in the text, a dot is accepted along with digits and
                    // backspace. Setting Handled to true discards the key.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && (e.KeyChar != 46))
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

        #region Fill_PrintPreview_CheckBox

        /// <summary>
        ///  This function read the value from the Ini file for Print preview checkbox
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key from the SalesInvoiceNew section of the company INI
                // file, with "T" as the default when the key is absent. "T" checks the box, "F"
                // clears it, and any other value leaves the box unchanged.
                string stringValue = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string DesignVisible = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (stringValue == "T")
                {

                    chkPrintPreview.Checked = true;
                }
                else if (stringValue == "F")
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
    }

}
