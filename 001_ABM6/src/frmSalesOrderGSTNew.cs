/*
 * Turns the sales order form's controls and item grid into an Order object, and loads stored order
 * lines back into that grid. When a customer is picked, alstcustomerNew_SelIndexChanged pulls that
 * account's defaults, enables or disables Add and Save by GST state code, and calls AddColumns to
 * rebuild the grid when the state code changes. Set_DataObject then copies the header fields and
 * the account's GST number and address into the shared ObjInvoice. It calls SetChargesAndTotal and
 * SetAddLess, sets the cleared flag, and rebuilds the item list from grid rows marked "I". Fillgv
 * writes rows after the hidden row 0 that AddColumns leaves, using the same column numbers that
 * Set_DataObject reads back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using Weldano;
using ABM6_Account;
using IxveRix.Defination;
using IxveRix.DataLayer;

namespace ABM_6
{
    namespace Forms.Order
    {
        public partial class frmSalesOrderGSTNew : System.Windows.Forms.Form
        {
            #region Variables
            private System.ComponentModel.IContainer components = null;
            private string LogMessage;
            private bool blnDateWiseNumber = false;
            public string Flag = "N";
            public int IntRow;
            public long GvId;
            public int GrpId;
            public string EntryNumberFlag = "F";
            public string SFlag = "F";
            /// <summary>
            /// Set_DataObject stamps EntryDate only while this equals "New". Any other value leaves
            /// the EntryDate that ObjInvoice already holds, while ModifiedDate is stamped on every
            /// call.
            /// </summary>
            public string SaveFlag = "New";
            /// <summary>
            /// AddColumns sets this to false while it rebuilds the grid and to true when it
            /// finishes. Fillgv sets it to false and does not set it back, so it stays false after
            /// lines are loaded.
            /// </summary>
            private bool blnGridChanged = false;
            public string strChallanId = "";
            public string DirectFlag = "F";
            public int SelectedChallanNo = 0;
            public string EditDirectFlag = "F";

            /// <summary>
            /// Discount, ClosingBal and CreaditLimit are set back to 0 and reloaded from the
            /// account row each time a customer with an account row is selected. Discount is shown
            /// in txtDiscper; the other two feed only the credit-limit warning.
            /// </summary>
            private double Discount = 0;
            private double ClosingBal = 0;
            private double CreaditLimit = 0;
            /// <summary>
            /// Set_DataObject appends to this and never clears it, so each call's log line also
            /// carries the text of every earlier call on this form.
            /// </summary>
            public string MasterLogString = "";
            public string TransactionLogString = "";

            private ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
            /// <summary>
            /// A single Order is reused for every Set_DataObject call. Its item list is emptied and
            /// rebuilt each time, but header fields a call does not assign, such as PymtDays when
            /// the box is empty, keep their earlier values.
            /// </summary>
            private IxveRix.Defination.Order ObjInvoice = new IxveRix.Defination.Order();
            /// <summary>
            /// Built during field initialisation, before the constructor body runs, so
            /// Program.MyCmp2 and Program.oGlobal are read as they stand when the form is created.
            /// </summary>
            private IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
            private ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
            #endregion

            #region Constructor
            /// <summary>
            /// Field initialisers, including the data-layer object above, run before
            /// InitializeComponent creates the controls this form reads.
            /// </summary>
            public frmSalesOrderGSTNew()
            {
                InitializeComponent();
            }

            #endregion

            #region Public Functions(s)
            /// <summary>
            /// Fills ObjInvoice in a fixed order: header fields from the controls, account GST
            /// number and address, then SetChargesAndTotal and SetAddLess, then RefAmt and the
            /// cleared flag, then the item lines from the grid. Later steps read values that
            /// earlier steps leave on ObjInvoice, so the order matters.
            /// </summary>
            public void Set_DataObject()
            {

                try
                {
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                    ABM6_Account.Account AccDetails = new ABM6_Account.Account();
                    #region Master Transaction
                    // With no customer chosen, the method warns, moves focus to the customer list
                    // and returns normally without throwing. ObjInvoice keeps whatever it held
                    // before the call.
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }

                    ObjInvoice.UserId__IM_UserId = Program.UserId;
                    ObjInvoice.Year__IM_Year = Program.CurrentYear;
                    ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                    ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                    ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                    // int.Parse throws on an empty or non-numeric invoice number. The catch below
                    // then shows the error and rethrows it, so nothing is saved.
                    ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                    ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                    // Remarks3 takes the GST type text that customer selection loads into
                    // cmbRegisterd from AD_GSTType.
                    ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                    ObjInvoice.Note1__IM_Note1 = txtNote1.Text.ToString();
                    ObjInvoice.Note2__IM_Note2 = txtNote2.Text.ToString();
                    ObjInvoice.Note3__IM_Note3 = txtAttn.Text.ToString();

                    // EntryDate is set only for a new record; ModifiedDate below is refreshed on
                    // every call.
                    if (SaveFlag == "New")
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                    }
                    ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                    // The reverse-charge state is stored as the string "T" or "F", not as a bool.
                    if (chkReverseCharge.Checked == true)
                    {
                        ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                    }
                    else
                    {
                        ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                    }
                    ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                    // Reads the selected account again so the GST number and printing address come
                    // from the account record rather than from form fields. The customer id is
                    // widened to long for this call.
                    AccDetails = Program.ObjAccountDL.ReadAccountNew(System.Convert.ToInt64(alstcustomerNew.SelId));

                    ObjInvoice.GSTNo__IM_GSTNo = AccDetails.AccDetails.CGSTNo__AD_CGSTNo;
                    ObjInvoice.CustomerAdd__IM_CustAdd = AccDetails.AccDetails.PrintingAddress__AD_PrintingAddress;
                    // The address is added to the log before the date, so the log fields run
                    // address, date, challan date, agent, transport, delivery place and remarks.
                    MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                    if (SaveFlag == "New")
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                    }
                    ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;


                    // Only the calendar day is kept and the time of day is dropped.
                    ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                    MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date + " ,";

                    // Logs ChallanDate exactly as ObjInvoice already holds it. This method never
                    // assigns that field.
                    MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate + " ,";
                    ObjInvoice.CustRefDate__IM_CustRefDate = dtpcustrefdate.Value.Date;
                    ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                    ObjInvoice.AODate__IM_AODate = dtpAODate.Value.Date;
                    ObjInvoice.AONo__IM_AONo = txtAONo.Text.ToString();

                    // The agent id is whatever alstAgent holds. It may come from the customer's
                    // AD_AgentId1 default set at selection, or from a later choice.
                    ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                    MasterLogString = MasterLogString + alstAgent.SelId + " ,";
                    // An empty payment-days box skips the assignment, so PymtDays keeps its
                    // earlier value. Non-numeric text makes int.Parse throw into the catch below.
                    if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                    {
                        ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                    }
                    ObjInvoice.PaymentRemarks__IM_PaymentRemarks = txtPaymentTerms.Text.ToString();
                    ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                    MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                    ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                    MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                    ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                    MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                    // NetAmt is copied from ReceivedAmount before the totals helpers run, so it
                    // reflects ReceivedAmount as it stands at this point.
                    ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                    #endregion
                    // The master log is written once, after all header fields are appended.
                    Program.oGlobal.objLog.WriteLog(MasterLogString);
                    #region Total/Charges Grid Setting
                    // These two calls must come before the cleared block, because RefAmt and the
                    // cleared test read GTaxable and BillAmt as these calls leave them on
                    // ObjInvoice.
                    SetChargesAndTotal();
                    #endregion

                    #region Charges/Add/Less
                    SetAddLess();
                    #endregion

                    #region Cleared
                    // RefAmt copies the taxable total. The cleared flag is "F" while the bill is
                    // larger than the amount received and "T" otherwise. For example, BillAmt 1000
                    // with ReceivedAmount 400 gives "F", and BillAmt 1000 with ReceivedAmount 1000
                    // gives "T", since equal amounts count as cleared.
                    ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                    if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                    {
                        ObjInvoice.Cleared__IM_Cleared = "F";
                    }
                    else
                    {
                        ObjInvoice.Cleared__IM_Cleared = "T";
                    }
                    #endregion

                    #region Transaction
                    //Delete all previously added Item Details
                    if (ObjInvoice.InvoiceItemDetail.Count > 0)
                    {
                        // Removing from the last index down keeps each remaining index valid while
                        // the list shrinks. Emptying the list first stops repeated saves from
                        // adding the same lines twice.
                        for (int i = ObjInvoice.InvoiceItemDetail.Count - 1; i >= 0; i--)
                        {
                            ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                        }
                    }

                    // The transaction log string starts over on each call. Each item row then
                    // appends to it and writes the whole string again, so later log lines repeat
                    // the earlier text.
                    TransactionLogString = "frmSalesOrderGSTNew ~ Set_DataObject Set Transaction Data   Start. ";
                    Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    // Every grid row is scanned, including the hidden row 0 that AddColumns
                    // leaves. A row becomes an item only when its column 10 reads "I".
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        // Column 10 is read without a null check, so a row with an empty cell
                        // there throws. The catch below then shows the error and rethrows it.
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            IxveRix.Defination.OrderTransaction ObjTransaction = new IxveRix.Defination.OrderTransaction();
                            //Set Detail Data

                            ObjTransaction.SrNo__IT_SrNo = System.Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                            // Columns 0, 1 and 4 must hold numbers. Empty or non-numeric text
                            // makes Convert throw, which ends the save through the catch. Column 1
                            // holds the id that Fillgv wrote for loaded rows.
                            ObjTransaction.Id__IT_Id = System.Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                            ObjTransaction.ItemId__IT_ItemId = System.Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                            ObjTransaction.ItemName = dataGridView1[5, i].Value.ToString();
                            // Optional cells follow this pattern: a null or empty cell is skipped,
                            // and the field keeps the value the new OrderTransaction started with.
                            if (dataGridView1[8, i].Value != null)
                            {
                                if (dataGridView1[8, i].Value.ToString() != "")
                                {
                                    ObjTransaction.UnitId__IT_UnitId = System.Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                                }
                            }

                            // Columns 16, 19, 23, 31 and 35 are read without a null check, so each
                            // must hold a value on every "I" row.
                            ObjTransaction.Desc2__IT_Desc2 = dataGridView1[16, i].Value.ToString();
                            if (dataGridView1[17, i].Value != null)
                            {
                                if (dataGridView1[17, i].Value.ToString() != "")
                                {
                                    ObjTransaction.CustRefNo__IT_CustRefNo = dataGridView1[17, i].Value.ToString();
                                }
                            }
                            if (dataGridView1[18, i].Value != null)
                            {
                                if (dataGridView1[18, i].Value.ToString() != "")
                                {
                                    // Convert.ToDateTime parses the cell's text with the current
                                    // culture. A DateTime written by Fillgv is turned to text and
                                    // parsed back in that same culture.
                                    ObjTransaction.CustRefDate__IT_CustRefDate = System.Convert.ToDateTime(dataGridView1[18, i].Value.ToString());
                                }
                            }
                            ObjTransaction.Desc3__IT_Desc3 = dataGridView1[19, i].Value.ToString();
                            ObjTransaction.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                            if (dataGridView1[22, i].Value != null)
                            {
                                if (dataGridView1[22, i].Value.ToString() != "")
                                {
                                    ObjTransaction.ExpDate__IT_ExpDate = System.Convert.ToDateTime(dataGridView1[22, i].Value.ToString());
                                }
                            }
                            if (dataGridView1[28, i].Value != null)
                            {
                                if (dataGridView1[28, i].Value.ToString() != "")
                                {
                                    ObjTransaction.Pcs__IT_Pcs = System.Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                                }
                            }
                            if (dataGridView1[29, i].Value != null)
                            {
                                if (dataGridView1[29, i].Value.ToString() != "")
                                {
                                    ObjTransaction.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                                }
                            }
                            if (dataGridView1[33, i].Value != null)
                            {
                                if (dataGridView1[33, i].Value.ToString() != "")
                                {
                                    ObjTransaction.InvQty__IT_InvQty = System.Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                                }
                            }
                            // The rate type decides which quantity counts as stock. For example,
                            // with Pcs 10 and Mtrs 125.5, type "M" gives StockQty 125.5, and any
                            // other type gives 10. Grid column 32 is not read back; StockQty is
                            // always worked out here.
                            ObjTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                            if (ObjTransaction.RateType__IT_RateType == "M")
                            {
                                ObjTransaction.StockQty__IT_StockQty = ObjTransaction.Mtrs__IT_Mtrs;
                            }
                            else
                            {
                                ObjTransaction.StockQty__IT_StockQty = ObjTransaction.Pcs__IT_Pcs;
                            }

                            if (dataGridView1[34, i].Value != null)
                            {
                                if (dataGridView1[34, i].Value.ToString() != "")
                                {
                                    ObjTransaction.Rate__IT_Rate = System.Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                                }
                            }
                            // Total1 is required on every item row, and an empty column 35 throws
                            // into the catch.
                            ObjTransaction.Total1__IT_Total1 = System.Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                            if (dataGridView1[12, i].Value != null)
                            {
                                if (dataGridView1[12, i].Value.ToString() != "")
                                {
                                    // The HSN id is parsed as a long from column 12. Column 11,
                                    // which Fillgv fills with the HSN code text, is not read here.
                                    ObjTransaction.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                                }
                            }
                            if (dataGridView1[40, i].Value != null)
                            {
                                if (dataGridView1[40, i].Value.ToString() != "")
                                {
                                    ObjTransaction.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                                }
                            }
                            if (dataGridView1[41, i].Value != null)
                            {
                                if (dataGridView1[41, i].Value.ToString() != "")
                                {
                                    ObjTransaction.DisPer__IT_DisPer = System.Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                                }
                            }
                            if (dataGridView1[42, i].Value != null)
                            {
                                if (dataGridView1[42, i].Value.ToString() != "")
                                {
                                    ObjTransaction.DisAmt__IT_DisAmt = System.Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                                }
                            }
                            if (dataGridView1[45, i].Value != null)
                            {
                                if (dataGridView1[45, i].Value.ToString() != "")
                                {
                                    ObjTransaction.TaxablAmt__IT_TaxablAmt = System.Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                                }
                            }
                            if (dataGridView1[46, i].Value != null)
                            {
                                if (dataGridView1[46, i].Value.ToString() != "")
                                {
                                    ObjTransaction.CGSTPer__IT_CGSTPer = System.Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                                }
                            }
                            if (dataGridView1[47, i].Value != null)
                            {
                                if (dataGridView1[47, i].Value.ToString() != "")
                                {
                                    ObjTransaction.CGSTAmt__IT_CGSTAmt = System.Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                                }
                            }
                            if (dataGridView1[48, i].Value != null)
                            {
                                if (dataGridView1[48, i].Value.ToString() != "")
                                {
                                    ObjTransaction.SGSTPer__IT_SGSTPer = System.Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                                }
                            }
                            if (dataGridView1[49, i].Value != null)
                            {
                                if (dataGridView1[49, i].Value.ToString() != "")
                                {
                                    ObjTransaction.SGSTAmt__IT_SGSTAmt = System.Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                                }
                            }
                            if (dataGridView1[50, i].Value != null)
                            {
                                if (dataGridView1[50, i].Value.ToString() != "")
                                {
                                    ObjTransaction.IGSTPer__IT_IGSTPer = System.Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                                }
                            }
                            if (dataGridView1[51, i].Value != null)
                            {
                                if (dataGridView1[51, i].Value.ToString() != "")
                                {
                                    ObjTransaction.IGSTAmt__IT_IGSTAmt = System.Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                                }
                            }
                            // A positive IGST rate means IGST alone sets the totals; otherwise
                            // CGST and SGST are added. For example, IGST 0 with CGST 9 and SGST 9
                            // on amounts 90 and 90 gives GSTPer 18 and TotalGST 180. Grid column
                            // 52 is not read; TotalGST is always worked out here.
                            if (ObjTransaction.IGSTPer__IT_IGSTPer > 0)
                            {
                                ObjTransaction.GSTPer__IT_GSTPer = ObjTransaction.IGSTPer__IT_IGSTPer;
                                ObjTransaction.TotalGST__IT_TotalGST = ObjTransaction.IGSTAmt__IT_IGSTAmt;
                            }
                            else
                            {
                                ObjTransaction.GSTPer__IT_GSTPer = ObjTransaction.SGSTPer__IT_SGSTPer + ObjTransaction.CGSTPer__IT_CGSTPer;
                                ObjTransaction.TotalGST__IT_TotalGST = ObjTransaction.SGSTAmt__IT_SGSTAmt + ObjTransaction.CGSTAmt__IT_CGSTAmt;
                            }
                            // SubTotal comes from column 55 as entered and is not recomputed from
                            // the taxable amount and GST.
                            if (dataGridView1[55, i].Value != null)
                            {
                                if (dataGridView1[55, i].Value.ToString() != "")
                                {
                                    ObjTransaction.SubTotal__IT_SubTotal = System.Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                                }
                            }

                            // The finished line is added to ObjInvoice, and the growing
                            // transaction log is written once per item row.
                            ObjInvoice.InvoiceItemDetail.Add(ObjTransaction);
                            TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                            Program.oGlobal.objLog.WriteLog(TransactionLogString);
                        }
                    }
                    // The end marker is logged only when every row converts without an exception.
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

                    #endregion
                }
                catch (Exception Ex) 
                {
                    // Every failure ends in this handler. It shows the message, logs it, and
                    // rethrows it, so the save does not go on with a half-filled ObjInvoice.
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                    throw;
                }

            }

            /// <summary>
            /// Loads the stored lines for order Id into the grid, one row per line, with row 1
            /// holding the first line. The objI argument is not read. Errors are shown and logged
            /// but not rethrown, so any rows already inserted stay in the grid.
            /// </summary>
            public void Fillgv(long Id, IxveRix.Defination.Order objI)
            {
                
                    try
                    {
                        System.Collections.Generic.List<IxveRix.Defination.OrderTransaction> DetailInvoice = new System.Collections.Generic.List<OrderTransaction>();
                        // The list is replaced by the data layer's result, so the empty list
                        // created above is discarded.
                        DetailInvoice = ObjOrderDL.Read_PurchaseOrderTransactionNew(Id);

                        // Cleared before the rows are inserted. This method never sets it back to
                        // true.
                        blnGridChanged = false;
                        for (int i = 0; i < DetailInvoice.Count; i++)
                        {
                            // Inserting at i + 1 keeps the hidden row 0 from AddColumns first. The
                            // grid must already hold at least i + 1 rows, or Insert throws into
                            // the catch.
                            dataGridView1.Rows.Insert(i + 1, 1);

                            dataGridView1[0, i + 1].Value = i + 1;
                            // Column 1 gets the order Id passed in, not a per-line id, and
                            // Set_DataObject later reads column 1 into each line's Id.
                            dataGridView1[1, i + 1].Value = Id;
                            dataGridView1[3, i + 1].Value = DetailInvoice[i].GrpName;

                            dataGridView1[4, i + 1].Value = DetailInvoice[i].ItemId__IT_ItemId.ToString();

                            dataGridView1[5, i + 1].Value = DetailInvoice[i].ItemName.ToString();
                            dataGridView1[8, i + 1].Value = DetailInvoice[i].UnitId__IT_UnitId.ToString();
                            // Marking the row "I" is what makes Set_DataObject treat it as an item
                            // line when saving.
                            dataGridView1[10, i + 1].Value = "I";
                            dataGridView1[16, i + 1].Value = DetailInvoice[i].Desc2__IT_Desc2;
                            dataGridView1[17, i + 1].Value = DetailInvoice[i].CustRefNo__IT_CustRefNo;
                            dataGridView1[18, i + 1].Value = DetailInvoice[i].CustRefDate__IT_CustRefDate;
                            dataGridView1[19, i + 1].Value = DetailInvoice[i].Desc3__IT_Desc3;
                            dataGridView1[22, i + 1].Value = DetailInvoice[i].ExpDate__IT_ExpDate;
                            dataGridView1[23, i + 1].Value = DetailInvoice[i].Desc4__IT_Desc4;
                            dataGridView1[31, i + 1].Value = DetailInvoice[i].RateType__IT_RateType.ToString();
                            dataGridView1[33, i + 1].Value = System.Convert.ToDouble(DetailInvoice[i].InvQty__IT_InvQty.ToString());
                            dataGridView1[28, i + 1].Value = System.Convert.ToDouble(DetailInvoice[i].Pcs__IT_Pcs.ToString());
                            dataGridView1[29, i + 1].Value = System.Convert.ToDouble(DetailInvoice[i].Mtrs__IT_Mtrs.ToString());
                            // Column 32 shows the stored stock quantity. Set_DataObject recomputes
                            // StockQty from the rate type instead of reading it back.
                            dataGridView1[32, i + 1].Value = DetailInvoice[i].StockQty__IT_StockQty.ToString();
                            dataGridView1[34, i + 1].Value = DetailInvoice[i].Rate__IT_Rate.ToString();
                            dataGridView1[35, i + 1].Value = DetailInvoice[i].Total1__IT_Total1.ToString();
                            // Column 11 shows the HSN code for display; column 12 holds the HSN id
                            // that is saved.
                            dataGridView1[11, i + 1].Value = DetailInvoice[i].HSNCode;
                            dataGridView1[12, i + 1].Value = DetailInvoice[i].HSNId__IT_HSNId;
                            dataGridView1[40, i + 1].Value = DetailInvoice[i].Remark4__IT_Remark4.ToString();

                            dataGridView1[41, i + 1].Value = DetailInvoice[i].DisPer__IT_DisPer.ToString();
                            dataGridView1[42, i + 1].Value = DetailInvoice[i].DisAmt__IT_DisAmt.ToString();
                            dataGridView1[45, i + 1].Value = DetailInvoice[i].TaxablAmt__IT_TaxablAmt.ToString();
                            dataGridView1[46, i + 1].Value = DetailInvoice[i].CGSTPer__IT_CGSTPer.ToString();
                            dataGridView1[47, i + 1].Value = DetailInvoice[i].CGSTAmt__IT_CGSTAmt.ToString();
                            dataGridView1[48, i + 1].Value = DetailInvoice[i].SGSTPer__IT_SGSTPer.ToString();
                            dataGridView1[49, i + 1].Value = DetailInvoice[i].SGSTAmt__IT_SGSTAmt.ToString();
                            dataGridView1[50, i + 1].Value = DetailInvoice[i].IGSTPer__IT_IGSTPer.ToString();
                            dataGridView1[51, i + 1].Value = DetailInvoice[i].IGSTAmt__IT_IGSTAmt.ToString();
                            dataGridView1[52, i + 1].Value = DetailInvoice[i].TotalGST__IT_TotalGST.ToString();
                            dataGridView1[55, i + 1].Value = DetailInvoice[i].SubTotal__IT_SubTotal.ToString();

                        }
                    }
                    catch (Exception Ex)
                    {
                        // Unlike Set_DataObject, this handler does not rethrow, so a caller cannot
                        // tell that loading stopped partway.
                        LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                        MessageBox.Show(LogMessage);
                        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                    }
                
            }

            /// <summary>
            /// Check Data Type
            /// </summary>
            /// <param name="t">Control Object</param>
            /// <param name="e">Key press event arguments</param>
            public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
            {
                try
                {
                    // Once the text already has a decimal point, only digits and Backspace get
                    // through. Before that, one '.' is also allowed. Setting Handled to true drops
                    // the key.
                    if (t.Text.Contains('.'))
                    {
                        if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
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
                        // For example, with "12" in the box a '.' is accepted, giving "12.", but
                        // with "12.5" a second '.' is blocked. A '-' or a letter is blocked in
                        // both cases.
                        if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && !(e.KeyChar == '.'))
                        {
                            e.Handled = true;
                        }
                        else
                        {
                            e.Handled = false;
                        }
                    }
                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
            #endregion

            #region Events
            /// <summary>
            /// On load, the theme is applied and focus goes to the customer list so entry starts
            /// with the customer.
            /// </summary>
            private void frmSalesOrderGSTNew_Load(object sender, System.EventArgs e)
            {
                try
                {
                    Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                    Weldano.AmiTheme2016.ApplyTheme(this);

                    alstcustomerNew.Focus();
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            /// <summary>
            /// Sets up the customer list before it opens: its position, the company object and the
            /// customer group to list.
            /// </summary>
            private void alstcustomerNew_ShowList()
            {
                try
                {
                    // The position is gbWork's location plus fixed offsets. For example, gbWork at
                    // (10, 20) puts the list at (135, 110).
                    alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                    alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                    alstcustomerNew.objCmp = Program.MyCmp2;
                    // GrpNo is the customer group number taken from Program.oGlobal.GrpCustomer
                    // and turned to text.
                    alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            /// <summary>
            /// Runs when the customer changes. It loads the account's defaults into the form and
            /// checks for a GST state code, since Add and Save stay disabled without one. It
            /// rebuilds the grid when the state code differs from the previous customer's, and it
            /// warns when the outstanding balance is over the credit limit.
            /// </summary>
            private void alstcustomerNew_SelIndexChanged()
            {
                try
                {
                    // The chosen id is stored in Program.oGlobal as well as on the list control.
                    Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                    Clear_GridTextBoxes();
                    Flag = "N";
                    // The ampersand makes Alt+A the shortcut for the button. The button returns to
                    // Add mode along with Flag "N".
                    btnAdd.Text = "&Add";
                    // A SelId of 0 or less, or an account with no row, skips all account defaults.
                    // The HSN refresh at the end still runs.
                    if (alstcustomerNew.SelId > 0)
                    {
                        DataTable dtAccount = new DataTable();
                        Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dtAccount);
                        if (dtAccount.Rows.Count > 0)
                        {
                            // The agent is filled only when AD_AgentId1 has a value, so an empty
                            // field leaves the previous agent selected. A non-numeric value makes
                            // int.Parse throw into the catch.
                            if (dtAccount.Rows[0]["AD_AgentId1"] != null && dtAccount.Rows[0]["AD_AgentId1"].ToString() != "")
                            {
                                alstAgent.SelId = int.Parse(dtAccount.Rows[0]["AD_AgentId1"].ToString());
                                alstAgent.SelText = dtAccount.Rows[0]["SubAgent"].ToString();
                            }
                            txtTransport.Text = dtAccount.Rows[0]["AD_Transport"].ToString();
                            txtDeliveryAt.Text = dtAccount.Rows[0]["AD_DeliveryAt"].ToString();
                            // These are reset before reading so a blank field in this account
                            // never keeps the previous customer's value.
                            Discount = 0;
                            ClosingBal = 0;
                            CreaditLimit = 0;

                            // A database null in a DataRow is DBNull, whose ToString is empty, so
                            // the empty-string test covers missing values. The null test alone
                            // would not.
                            if (dtAccount.Rows[0]["AD_Discount"] != null && dtAccount.Rows[0]["AD_Discount"].ToString() != "")
                            {
                                Discount = Convert.ToDouble(dtAccount.Rows[0]["AD_Discount"].ToString());
                            }

                            if (dtAccount.Rows[0]["AB_Closing"] != null && dtAccount.Rows[0]["AB_Closing"].ToString() != "")
                            {
                                ClosingBal = Convert.ToDouble(dtAccount.Rows[0]["AB_Closing"].ToString());
                            }

                            if (dtAccount.Rows[0]["AD_CreditLimit"] != null && dtAccount.Rows[0]["AD_CreditLimit"].ToString() != "")
                            {
                                CreaditLimit = Convert.ToDouble(dtAccount.Rows[0]["AD_CreditLimit"].ToString());
                            }

                            cmbRegisterd.Text = dtAccount.Rows[0]["AD_GSTType"].ToString();
                            txtDiscper.Text = Discount.ToString();
                            // The previous state code is saved before it is overwritten, so the
                            // two can be compared below.
                            string txtGstateOld = txtGStateCode.Text.ToString();
                            txtGStateCode.Text = dtAccount.Rows[0]["AD_GStateCode"].ToString();

                            // Without a GST state code, Add and Save are disabled and the method
                            // returns early. That skips the credit check and the HSN refresh at
                            // the end.
                            if (txtGStateCode.Text == "")
                            {
                                MessageBox.Show("Add GST State In Account ");
                                btnAdd.Enabled = false;
                                btnSave.Enabled = false;
                                alstcustomerNew.Focus();
                                return;
                            }
                            else
                            {
                                btnAdd.Enabled = true;
                                btnSave.Enabled = true;
                                // The grid is rebuilt only when the state code changes, which
                                // clears any rows already entered. For example, a change from "24"
                                // to "27" rebuilds it, while picking another customer in "24"
                                // keeps the rows.
                                if (txtGStateCode.Text != txtGstateOld)
                                {
                                    AddColumns();
                                }


                            }
                            // The credit check runs only when a positive limit is set. For
                            // example, limit 50000 with closing balance 62000 shows the warning.
                            // This is a message only and does not block Add or Save.
                            if (CreaditLimit > 0)
                            {
                                if (ClosingBal > CreaditLimit)
                                {
                                    string strMessageConfirmDelete = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + System.Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                    MessageBox.Show(strMessageConfirmDelete, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            int RateListId = 0;
                            if (dtAccount.Rows[0]["AD_RatelistId"] != null && dtAccount.Rows[0]["AD_RatelistId"].ToString() != "")
                            {
                                RateListId = int.Parse(dtAccount.Rows[0]["AD_RatelistId"].ToString());
                            }
                        }
                    }
                    // Runs after the customer fields are set, except on the early return for a
                    // missing state code.
                    alstHSNCode_SelIndexChanged();
                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }

            }

            /// <summary>
            /// Reloads the unit combo from the unit master. Each entry pairs the unit name with its
            /// id, and the first unit is selected. An empty list leaves the combo cleared with no
            /// text set.
            /// </summary>
            public void Fill_ComboUnit()
            {
                try
                {
                    System.Collections.Generic.List<ABM6_Item.UnitMaster> lstUnit = new System.Collections.Generic.List<ABM6_Item.UnitMaster>();
                    lstUnit = Program.ObjUnitMasterDL.ReadAll();
                    cmbUnit.Items.Clear();
                    if (lstUnit.Count > 0)
                    {
                        for (int i = 0; i < lstUnit.Count; i++)
                        {
                            cmbUnit.Items.Add(new Weldano.AmisysItem(lstUnit[i].Unit__UM_Unit.ToString(), lstUnit[i].UnitID__UM_Id));
                        }
                        // Selection is by text, so the first item's display string becomes the
                        // combo's text.
                        cmbUnit.Text = cmbUnit.Items[0].ToString();
                    }
                }


                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            /// <summary>
            /// Sets up the agent list before it opens: its position next to gbWork, its size of 420
            /// by 350, the company object, the groups to list and a section name.
            /// </summary>
            private void alstAgent_ShowList()
            {
                try
                {

                    alstAgent.X_Axis = gbWork.Location.X + 580;
                    alstAgent.Y_Axis = gbWork.Location.Y + 130;
                    alstAgent.W_Width = 420;
                    alstAgent.H_Height = 350;

                    alstAgent.objCmp = Program.MyCmp2;
                    // The two groups are joined into one comma-separated GrpNo, so agents from
                    // both groups are listed.
                    alstAgent.GrpNo = Program.oGlobal.GrpAgent + "," + Program.oGlobal.GrpSupplierAgent;
                    alstAgent.strSectionName = "UserAccountList12";

                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }


            /// <summary>
            /// Reloads the item group combo with "--ALL--" (id 0) at the top. The group matching
            /// Program.oGlobal.ItemGroup is selected, or "--ALL--" stays selected when none
            /// matches.
            /// </summary>
            public void Fill_ComboItemGrp()
            {
                try
                {
                    System.Collections.Generic.List<ABM6_Item.ItemGroup> lstItemGrp = new System.Collections.Generic.List<ABM6_Item.ItemGroup>();
                    lstItemGrp = Program.ObjItemDL.ComboItemGroup();
                    cmbGroup.Items.Clear();
                    // With "--ALL--" at index 0, each group sits one place later than its index in
                    // lstItemGrp. An empty group list leaves only "--ALL--", and the combo text is
                    // not set.
                    cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                    if (lstItemGrp.Count > 0)
                    {
                        cmbGroup.Text = (cmbGroup.Items[0]).ToString();
                        for (int i = 0; i < lstItemGrp.Count; i++)
                        {
                            cmbGroup.Items.Add(new Weldano.AmisysItem(lstItemGrp[i].Name__IM_ItemName.ToString(), lstItemGrp[i].Id__IM_ItemId));
                            if (lstItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                            {
                                // The i + 1 makes up for the leading "--ALL--" entry. For example,
                                // the group at lstItemGrp[2] is Items[3].
                                cmbGroup.Text = (cmbGroup.Items[i + 1]).ToString();
                            }
                        }
                    }
                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

            /// <summary>
            /// Rebuilds the item grid from nothing. It wipes all rows and columns, lets the shared
            /// grid setup create the layout, hides row 0, and puts a ticked check box in the first
            /// cell of the second-to-last row. Fillgv relies on the hidden row 0 when it inserts
            /// rows from index 1.
            /// </summary>
            public void AddColumns()
            {
                try
                {
                    // The flag stays false for the whole rebuild. If anything below throws, it is
                    // never set back to true.
                    blnGridChanged = false;
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    // With AllowUserToAddRows off there is no new-row placeholder, so Rows.Count
                    // counts only real rows.
                    dataGridView1.AllowUserToAddRows = false;

                    // The "SalesGOrderNew" layout must leave at least two rows, because row 0 and
                    // row Count - 2 are used next. With fewer rows, these lines throw into the
                    // catch.
                    AmiGridView.SetGridViewInvoice_GST("SalesGOrderNew", ref dataGridView1);
                    // Row 0 stays in the grid but hidden. Set_DataObject still scans it and keeps
                    // it only if its column 10 reads "I".
                    dataGridView1.Rows[0].Visible = false;
                    var boolCell = new DataGridViewCheckBoxCell();
                    // The first cell of that row is swapped for a check box cell and ticked, so
                    // column 0 there holds true instead of a serial number.
                    dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = boolCell;
                    dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;


                    // Set only after the rebuild finishes, so the flag is true only when the grid
                    // is fully built.
                    blnGridChanged = true;

                }
                catch (Exception Ex)
                {
                    // Errors are shown and logged but not rethrown, so the grid may be left
                    // cleared or partly built while the flag stays false.
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }

        }
        #endregion
    }

}
