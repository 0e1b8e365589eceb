/*
 * Copies a jobwork purchase invoice from the form's controls into the Purchase object ObjInvoice,
 * so that a later save step has a complete header and item list to work from. Set_DataObject is
 * the only method with logic. It checks that a customer is chosen and fills the header from text
 * boxes, combos, date pickers, the picker grids and a fresh account lookup. It then calls
 * SetChargesAndTotal and SetAddLess, derives the reference amount and the cleared flag, and
 * rebuilds the item list from the "I" rows of dataGridView1. The public flags SaveFlag,
 * strJobworkId and ProcessStockSaveFlag are set from outside and are only read here.
 * MasterLogString and TransactionLogString collect log text along the way.
 */
using Weldano;
using ABM6_Account;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ClassLibrary1;
using System.Reflection;
using ABM6_Invoice.Defination;
using ObbeNix;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseProcessNew : Form
    {
        #region Global_Variable

        // Account obj        
        private ABM6_Account.baseAccount ObjAccount = new baseAccount();

        private string LogMessage;            // Set the Source & Message for Exception & Log Writting:
        private string TDSRoundOffFlag = "";  // It indicates the TDS Account Round Off based on INI setting from outside ABM5

        private bool blnDateWiseNumber = false;  // It stores the Date Wise Number INI setting 
        private bool blnGridChanged = false;     // It stores the Grid value has been Changed or Not, While Edit or Add New 
        /// <summary>
        /// Public row index that outside code can set or read; Set_DataObject does not touch it.
        /// </summary>
        public int IntRow;
        public string Flag = "N";    // It tells the Existing or New Invoice - Default is New          
        public string Suffix = "";    // It tells the Date Wise Suffix 
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject compares this with the exact text "New". Only then does it load the TDS
        /// round-off setting and stamp EntryDate, so any other value is treated as an edit of an
        /// existing invoice.
        /// </summary>
        public string SaveFlag = "New";                 // N or Existing Flag With Challan (2 Value),    //N or Existing Flag Without Challan (3 Value)     
        /// <summary>
        /// Public slot for a challan id. Set_DataObject takes the header challan ids from
        /// strJobworkId, not from this field.
        /// </summary>
        public string strChallanId = "";      // Challan Id 
        public string DirectFlag = "F";    // It tells the Direct Existing or New Invoice - Default is UnChecked:         
        /// <summary>
        /// Copied unchanged into the invoice's DeliveryPaidFlag field on every call of
        /// Set_DataObject.
        /// </summary>
        public string ProcessStockSaveFlag = "T";       // New Process Stock Challan Id's 
        public int SelectedJobworkNo = 0;              // Selected Job Work No. 
        public string EditDirectFlag = "F";   // It tells the NEW OR EXISTING, IF EXISTING THEN DIRECT FALG IS TRUE Edit Direct Purchase - Default is UnChecked:                 

        double Discount = 0;
        double ClosingBal = 0; double CreaditLimit = 0;

        // Log of Master & Transaction 
        public string MasterLogString = "", TransactionLogString = "";

        // Object Creations 
        Purchase ObjInvoice = new Purchase();
        /// <summary>
        /// These data-layer objects are built from Program.MyCmp2 and Program.oGlobal as field
        /// initialisers. Those run before the constructor, so both values must be ready before the
        /// form is created.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public long GvId;

        /// <summary>
        /// Written to the invoice header's challan ids by Set_DataObject. The caller must set it
        /// before that call, or the default empty string is stored.
        /// </summary>
        public string strJobworkId = "";

        public int GrpId;
        public int DesginId;

        #endregion


        #region GotFocus , LostFocus Terminology

        /// <summary>
        /// Field initialisers have already run by the time InitializeComponent creates the controls
        /// declared at the end of the class. Set_DataObject depends on those controls, so it must
        /// not be called before construction finishes.
        /// </summary>
        public frmGJobworkPurchaseProcessNew()
        {
            InitializeComponent();
        }
        #endregion

        #region frmPPurchaseProcess_Set_DataObject  // #The values are set for Saving Process

        /// <summary>
        /// Fills ObjInvoice from the form and returns nothing. The caller cannot tell a missing
        /// customer or a caught error from success, except by the message box shown. The header is
        /// set first because the item loop and RefAmt use it. The order matters: SetChargesAndTotal
        /// and SetAddLess run before RefAmt and Cleared are worked out, and those two read the
        /// header amounts afterwards.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // Start and end log lines bracket the method. A start line with no matching end
                // line shows that the catch block was reached.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                //Party
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                // The TDS round-off flag is read from the company INI only for new invoices, with
                // "T" when the key is absent. On an edit, the value already in the object stays.
                if ( SaveFlag == "New")
                {
                    ObjInvoice.TDSRndFlag__IM_TDSRndFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "GSTTDSRoundOff", "T");
                }
                   // Set the Master Object Data 
                    // Set the Prefix and Suffix if existing 

                    ObjInvoice.UserId__IM_UserId = Program.UserId;     // For Master Log                
                     ObjInvoice.Year__IM_Year = Program.CurrentYear;
                     // int.Parse on SelectedValue needs an item to be selected in each of these
                     // combos. A null SelectedValue raises an exception here, which the catch
                     // block reports, and header fields set before this line stay set.
                     ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                    ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                 

                    ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());  // Sales Account id
                    ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId; // For Master Log 

                    MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                    MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                    // Go to Set the Prefix and Suffix 


                    ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();  // Master Suffix 
                    ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;  // Master Prefix
                    // The invoice number box must hold a whole number. Empty or non-numeric text
                    // throws, and the method ends in the catch block with the header only half
                    // filled.
                    ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);   // Master Invoice Number     
                    MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";


                    ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = ProcessStockSaveFlag;  // T or F means New Process Stock Flag
                    ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;  // Master Seach Invoice Number
                    MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                    ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;  // Master challan Number
                    // ChallanIds gets strJobworkId here and again further down. Both writes store
                    // the same value.
                    ObjInvoice.ChallanId__IM_ChallanIds = strJobworkId;      // Master ChallanId


                    ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;             // Master LRNo
                    ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();

                    MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                    ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();    // Registered / Unregistered

                    // Reverse charge is stored as the one-letter text "T" or "F", not as a bool.
                    if (chkReverseCharge.Checked == true)
                    {
                        ObjInvoice.ReverseCharge__IM_ReverseCharge = "T";
                    }
                    else
                    {
                        ObjInvoice.ReverseCharge__IM_ReverseCharge = "F";
                    }



                    ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                    // Only the exact combo text "Cash Purchase" gives "Cash". Any other text, an
                    // empty one included, is stored as "Credit".
                    if (cmbCashCredit.Text == "Cash Purchase")
                    {
                        ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                    }
                    else
                    {
                        ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                    }

                    // New 
                    ObjInvoice.ChallanId__IM_ChallanIds = strJobworkId;
                 

                    // The address and GST number from the picker's selected item are written
                    // first. The account record read just after replaces both, so the record from
                    // Readaccount_detail decides the stored values whenever that read succeeds.
                    if (alstcustomerNew.SelectedItem != null)
                    {
                        ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                        ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                    }

                    ABM6_Account.Account AccountData = new ABM6_Account.Account();
                    // The account is read again by the customer's SelId, converted to long. The
                    // new Account created on the line above is replaced at once by the returned
                    // object.
                    AccountData = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId)); // Set the Perticular Configuartion only


                    ObjInvoice.CustomerAdd__IM_CustAdd = AccountData.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = AccountData.AccDetails.CGSTNo__AD_CGSTNo;

                    // EntryDate is stamped only for a new invoice, so editing keeps the first
                    // entry time. ModifiedDate below is stamped on every call.
                    if (SaveFlag == "New")
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                    }


                    ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                   
                    // Taking the Date part keeps only the date, so the time of day from the
                    // picker is not stored. The same is done for the challan, LR and order dates.
                    ObjInvoice.Date__IM_Date = dtpDate.Value.Date;

                    MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                    // The haste picker's SelId goes through ToString before Convert.ToInt32.
                    // SelText is stored alongside it as HasteName.
                    ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                    MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                    ObjInvoice.HasteName = alstHaste.SelText.ToString();
                    MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";

                    ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();  // Master Bale Number

                    MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                    // The number of bales is set only when the box is not empty. Convert.ToInt16
                    // accepts whole numbers from -32768 to 32767, and anything outside that range
                    // or non-numeric throws.
                    if (txtNoOfBales.Text.ToString() != "")
                    {
                        ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());  // Master No Of Bale

                        MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                    }

                    ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                    MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";


                    ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                    // The log gets the full picker value with its time of day, while the stored LR
                    // date keeps only the date part.
                    MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                    ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;

                    ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                    MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                    // Commission percent and payment days are written only when their boxes have
                    // text. Empty boxes leave the values from an earlier call in the object.
                    if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                    {
                        ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());  // Master Agent Comm
                    }
                    if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                    {
                        ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                    }
                    ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                    MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";

                    ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                    MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                    ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                    MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                    ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                   

                    #region TDS

                    // With at least one TDS entry, the selected item is cast to Weldano.AmisysItem
                    // and its Value is written to both TDSAccId and OrderId. That needs an item to
                    // be selected whenever the list is not empty.
                    if (cmbTDS.Items.Count > 0)
                    {

                        ObjInvoice.TDSAccId = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value;
                        ObjInvoice.OrderId__IM_OrderId = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value;
                    }
                    #endregion

                    // Only the exact text "Rate" gives 'R'. Every other selection, an empty one
                    // included, is stored as 'Q'.
                    if (cmbComm.Text == "Rate")
                    {
                        ObjInvoice.CommFlag__IM_CommFlag = 'R';  // if Rate then Store Value as "R"
                    }
                    else
                    {
                        ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                    }

                    // NetAmt takes ReceivedAmount as it stands at this point, which is before
                    // SetChargesAndTotal and SetAddLess run.
                    ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                    Program.oGlobal.objLog.WriteLog(MasterLogString);

                    SetChargesAndTotal();
                    SetAddLess();
                    // This first RefAmt value is always replaced by one of the two branches below.
                    ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;

                    // The INI key TDSRow defaults to "28". With "28", RefAmt = GTaxable −
                    // Charges05Amt + RoundOff, so 1000 − 50 + 0.40 = 950.40. With any other value
                    // it is GTaxable − Tax06Amt + RoundOff instead.
                    if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "TDSRow", "28") == "28")
                    {
                        ObjInvoice.RefAmt__IM_RefAmt = (ObjInvoice.GTaxable__IM_GTaxable - ObjInvoice.Charges05Amt__IM_Charges05Amt) + ObjInvoice.RoundOff__IM_RndOff;

                    }
                    else
                    {
                        ObjInvoice.RefAmt__IM_RefAmt = (ObjInvoice.GTaxable__IM_GTaxable - ObjInvoice.Tax06Amt__IM_Tax06Amt) + ObjInvoice.RoundOff__IM_RndOff;
                    }

                    // An invoice counts as cleared ("T") when the received amount covers the bill.
                    // For example, a bill of 1180 with 1000 received gives "F", and 1180 received
                    // gives "T".
                    if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                    {
                        ObjInvoice.Cleared__IM_Cleared = "F";
                    }
                    else
                    {
                        ObjInvoice.Cleared__IM_Cleared = "T";
                    }
                    // Set the Master Object Data 


                    #region Set the Transaction Object

                    int count = ObjInvoice.InvoiceItemDetail.Count;

                    // The item list is emptied before it is rebuilt, so calling Set_DataObject
                    // again does not add the grid rows twice. Removing from the last index down
                    // keeps the lower indices valid while entries are taken out.
                    if (count > 0)  // For Removing Item From ItemListing.
                    {
                        for (int i = count - 1; i >= 0; i--)
                        {
                            ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                        }
                    }

                    // This resets the transaction log text. Each row added later appends to it and
                    // writes the whole string again, so every log line repeats all the earlier
                    // ones.
                    TransactionLogString = "frmGJobworkPurchaseProcessNew ~ Set_DataObject Set Transaction Data   Start. ";
                    Program.oGlobal.objLog.WriteLog(TransactionLogString);

                    // Only rows whose column 10 holds "I" become invoice items, and other rows are
                    // skipped. Column 10, and columns 0, 1, 4, 5, 31 and 35, are read without a
                    // null check, so every row needs values there.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            PurchaseTransaction ObjInvoiceDetail = new PurchaseTransaction();  // Purchase Transaction
                            // Grid columns are read by fixed index. Moving or inserting a column
                            // in the designer shifts every index used below.
                            ObjInvoiceDetail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());  // SrNo:
                            ObjInvoiceDetail.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());       // Emp ID:
                            ObjInvoiceDetail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());  // Item Id:
                            ObjInvoiceDetail.ItemName = dataGridView1[5, i].Value.ToString();  // Item Name:

                            // Optional columns are copied only when they hold text. A missing
                            // value leaves the PurchaseTransaction default, since a new object is
                            // made for each row.
                            if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());  // ChallanId:
                            }
                            if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();  // CompRefNo
                            }
                            if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();  // DC No
                            }
                            if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();  // TrnsBaleNo
                            }

                            // Pieces come from column 28, metres from column 29 and the invoice
                            // quantity from column 33, each parsed as a double.
                            if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());  // Qty:
                            }
                            if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());  // Qty:
                            }
                            if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());  // Qty:
                            }

                            // Stock Qty PCS & Mtrs Wise

                            ObjInvoiceDetail.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                            // The rate type picks which quantity is counted as stock. With Pcs 10,
                            // Mtrs 120 and rate type "M", StockQty is 120; any other rate type
                            // gives 10.
                            if (ObjInvoiceDetail.RateType__IT_RateType == "M")
                            {
                                ObjInvoiceDetail.StockQty__IT_StockQty = ObjInvoiceDetail.Mtrs__IT_Mtrs;
                            }
                            else
                            {
                                ObjInvoiceDetail.StockQty__IT_StockQty = ObjInvoiceDetail.Pcs__IT_Pcs;
                            }


                            if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());  //Rate:
                            }
                            // The basic amount in column 35 has no null or empty check, so each
                            // item row needs a numeric value there.
                            ObjInvoiceDetail.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString()); //Basic Amount:

                            if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());  //HSNID:
                            }
                            if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();  // Remarks
                            }

                            if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());  // Disc %:
                            }
                            if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());  // Disc Amt:
                            }
                            if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());  // Taxable:
                            }
                            if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());  // CGST%:
                            }
                            if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());  // CGST Amt:
                            }
                            if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());  // SGST%:
                            }
                            if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());  // SGST Amt:
                            }
                            if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());  // IGST %
                            }
                            if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());  //  // IGST Amt
                            }
                            if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());  //  // GST Amt

                            }


                            // A nonzero IGST rate means an inter-state line. In that case GST% and
                            // total GST come from IGST alone, and the column 52 value read above
                            // is replaced. Otherwise CGST and SGST are added: 2.5% + 2.5% gives
                            // 5%, and 25 + 25 gives 50.
                            if (ObjInvoiceDetail.IGSTPer__IT_IGSTPer > 0)
                            {
                                ObjInvoiceDetail.GSTPer__IT_GSTPer = ObjInvoiceDetail.IGSTPer__IT_IGSTPer;
                                ObjInvoiceDetail.TotalGST__IT_TotalGST = ObjInvoiceDetail.IGSTAmt__IT_IGSTAmt;
                            }
                            else
                            {
                                ObjInvoiceDetail.GSTPer__IT_GSTPer = ObjInvoiceDetail.SGSTPer__IT_SGSTPer + ObjInvoiceDetail.CGSTPer__IT_CGSTPer;  //  // GST %
                                ObjInvoiceDetail.TotalGST__IT_TotalGST = ObjInvoiceDetail.SGSTAmt__IT_SGSTAmt + ObjInvoiceDetail.CGSTAmt__IT_CGSTAmt;
                            }
                            if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                            {
                                ObjInvoiceDetail.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());  //  // Total Amt

                            }
                            // Each row gets its own PurchaseTransaction object, added in grid
                            // order, so the list order follows the grid rows.
                            ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceDetail);

                            TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                            Program.oGlobal.objLog.WriteLog(TransactionLogString);
                        }  //dgv10
                    }
                    #endregion

                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any exception in the method ends here. The message, with method name and source,
                // is shown to the user and written to the exception log. Fields set before the
                // failure stay in ObjInvoice.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Private Fields

        /// <summary>
        /// Container for designer-created components, released when the form is disposed.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ComboBox cmbSales;

        private Label label23;
        private TextBox txtTotal;
        private TextBox txtP;
        private Label label24;
        /// <summary>
        /// Its text decides the cash or credit flag. Only "Cash Purchase" maps to cash.
        /// </summary>
        private ComboBox cmbCashCredit;
        private GroupBox groupBox1;
        private TextBox txtTrnasBaleNo;
        private Label label25;
        private Label label36;
        private TextBox txtDesign;
        private TextBox txtRate;
        private Label label16;
        private TextBox txtPcs;
        private Label label15;
        private Label label22;
        private Label lblDesign;
        private Label label12;
        private Button btnAdd;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label14;
        private TextBox txtpymtdays;
        private Label label13;
        private Label label26;
        private Label label27;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private Label label37;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscAmt;
        private Label label34;
        private TextBox txtDiscper;
        private Label label35;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private Label lbltaxPer;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private Label lblVatPer;
        private TextBox txtcgstper;
        private Label label30;
        private TextBox txtigstAmt;
        private Label label31;
        private TextBox txtIgstPer;
        private TextBox txtNetAmt;
        private Label label33;
        private TextBox txtTotal1;
        private Label label32;
        private TextBox txtTotalGST;
        private Label label39;
        private Label label38;
        private ComboBox cmbUnit;
        private ComboBox cmbInvType;
        private ComboBox cmbtaxtype;
        private Label label41;
        private ComboBox cmbPCSMtrs;
        private Label label40;
        private Label label42;
        private TextBox txtMtrs;
        private TextBox txtGStateCode;
        private Label label44;
        private TextBox txtTranRemarks;
        private Label label20;
        /// <summary>
        /// Its text decides the commission flag. Only "Rate" maps to 'R'.
        /// </summary>
        private ComboBox cmbComm;
        private TextBox txtPurchaseInvNo;
        private Label label17;
        private Label label52;
        private ComboBox cmbRegisterd;
        private CheckBox chkReverseCharge;
        /// <summary>
        /// Holds Weldano.AmisysItem entries, and the Value of the selected entry becomes the TDS
        /// account id.
        /// </summary>
        private ComboBox cmbTDS;
        private Label label47;

        #endregion
        private Button btnCancel;
        private Button btnSave;
        private Panel pnlHeader;
        private Label lblHeader;
        private GroupBox gbWork;
        /// <summary>
        /// The item grid read by column index in Set_DataObject. Its column order is part of the
        /// method's contract.
        /// </summary>
        private DataGridView dataGridView1;
        private TextBox txtRemarks;
        private DateTimePicker dtpChallanDate;
        private DateTimePicker dtpLrDate;
        private DateTimePicker dtpDate;
        private TextBox txtChallanNo;
        private TextBox txtLrNo;
        private TextBox txtInvNo;
        private TextBox txtInvoiceNo;
        private TextBox txtSuffix;
        private TextBox txtPrefix;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label8;
        private Label label7;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private Panel pnlFooter;
        private GroupBox gbMain;
        private TextBox txtNoOfBales;
        private Label label19;
        private TextBox txtBaleNo;
        private Label label18;
        private Label label21;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        /// <summary>
        /// The customer picker. Its SelText must not be empty for Set_DataObject to go on, and its
        /// SelId keys the account lookup.
        /// </summary>
        private ObbeNixGrid alstcustomerNew;
        private WeldanoItemListGrid weldanoItemListGrid1;
        private ObbeNixGrid alstAgent;
        /// <summary>
        /// The haste picker. Its SelId must convert to Int32, and its SelText is stored as the
        /// haste name.
        /// </summary>
        private ObbeNixGrid alstHaste;
        private WeldanoItemListGrid alstItem;
        private ObbeNixHSN alstHSNCode;
    }
}
