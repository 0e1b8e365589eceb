/*
 * Copies a purchase invoice entered on this form into a reusable Purchase object, header fields
 * first and then the item rows from the grid. Set_DataObject checks that a supplier is chosen,
 * fills ObjInvoice from text boxes, pickers, combo boxes and the supplier's account record, then
 * calls SetChargesAndTotal and SetAddLess. Only after those calls does it set the cleared flag
 * from BillAmt and ReceivedAmount. It then rebuilds InvoiceItemDetail from grid rows marked "I".
 * Progress goes to the log through two log strings, and any exception is shown and logged instead
 * of being passed to the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Account;
using Weldano;
using ABM6_Reports.Defination;
using ABM6_Reports.DataLayer;
using ABM6_Quote.DataLayer; 
using ABM6_Quote.Defination;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseVNTNew : Form
    {
        #region Declarations

        #region Form Properties

        public string Flag = "N";
        /// <summary>
        /// When this is "New", Set_DataObject stamps EntryDate with the current time. Any other
        /// value leaves EntryDate as it is, while ModifiedDate is refreshed on every call.
        /// </summary>
        public string SaveFlag = "New";
        Boolean blnGridChanged = false;

        /// <summary>
        /// Set_DataObject appends to this string without clearing it first, so text from earlier
        /// calls carries over. The missing-supplier path replaces the whole string with the warning
        /// text.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Unlike MasterLogString, this is reset at the start of the transaction step on each call
        /// and then grows row by row.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// Copied unchanged into the invoice's ChallanIds field; this method neither parses nor
        /// checks it.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        #endregion

        #region System Defined                

        private baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// One Purchase instance serves the life of the form, so Set_DataObject must empty its item
        /// list before refilling it. Fields that are set only under a condition keep their earlier
        /// values.
        /// </summary>
        Purchase ObjInvoice = new Purchase();
        /// <summary>
        /// Both data-layer objects are built when the form is constructed, using Program.MyCmp2 and
        /// Program.oGlobal.
        /// </summary>
        ABM6_Challan.DataLayer.PChallanDL ObjChallanPDL = new ABM6_Challan.DataLayer.PChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);

        #endregion

        #endregion


        #region Constructor

        public frmPurchaseVNTNew()
        {
            InitializeComponent();
        }
        #endregion
        #region Function

        /// <summary>
        /// Returns nothing, so a caller cannot tell a full fill from the early return on a missing
        /// supplier or from a caught exception. In those cases ObjInvoice is left partly updated.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account Account = new ABM6_Account.Account();

                // With no supplier text, only UserId and Year have been set on ObjInvoice when the
                // method returns.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Supplier";
                    alstCustomer.Focus();
                    return;
                }

                #region Setting In ObjInvoice
                MasterLogString += "Master Set_DataObject Start : ";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Int32.Parse throws on an empty or non-numeric invoice number. The catch block
                // below reports it, and the rest of the object is not filled.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part of the picker value drops the time of day. The same is done
                // for the challan and LR dates.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                // Payment days are written only when the box has text, so an empty box keeps
                // whatever value the reused object already holds. Non-numeric text throws and ends
                // the method through the catch.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = Int32.Parse(txtpymtdays.Text.ToString());
                }
                // The supplier's id is widened to Int64 for the account lookup, and the account's
                // printing address becomes the invoice address.
                Account = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = Account.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // Same rule as payment days: an empty box leaves the earlier commission percent in
                // place.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including
                // empty, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // Only the exact text "Rate" gives 'R'; everything else gives 'Q'.
                if (cmbComm.Text == "Rate")
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                else
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                // Expects the selected item to be an AmisysItem whose Value parses as an integer.
                // A null selection throws and is caught below.
                ObjInvoice.SalesAccId__IM_SalesAccId = Int32.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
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
                // NetAmt takes ReceivedAmount as it stands now, before SetChargesAndTotal and
                // SetAddLess run.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                #endregion
                // These two calls must come before the cleared check below, which reads BillAmt
                // and ReceivedAmount.
                SetChargesAndTotal();
                SetAddLess();
                #region Setting Transaction Data
                // Example: a BillAmt of 1000 with a ReceivedAmount of 400 gives "F". A
                // ReceivedAmount of 1000 or more gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                int Count = ObjInvoice.InvoiceItemDetail.Count;
                if (Count > 0)
                {
                    // Removing from the last index down keeps the remaining indices valid while
                    // the list shrinks.
                    for (int idx = Count - 1; idx >= 0; idx--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[idx]);
                    }
                }
                PurchaseTransaction Transaction;
                TransactionLogString = "frmPurchaseVNTNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 holds "I" become transactions; other rows are skipped.
                // A null cell in a column that is read without a check throws. The catch block
                // then ends the method with InvoiceItemDetail only partly rebuilt.
                for (int inttxt = 0; inttxt < dataGridView1.Rows.Count; inttxt++)
                {
                    if (dataGridView1[10, inttxt].Value.ToString() == "I")
                    {
                        Transaction = new PurchaseTransaction();
                        // Column map for this loop: 0 serial number, 1 transaction id, 4 item id,
                        // 5 item name, 6 and 7 descriptions, 23 and 24 remarks, 28 pieces, 32
                        // stock quantity.
                        Transaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, inttxt].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, inttxt].Value.ToString() + " ,";
                        Transaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, inttxt].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, inttxt].Value.ToString() + " ,";
                        Transaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, inttxt].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, inttxt].Value.ToString() + " ,";
                        Transaction.ItemName = dataGridView1[5, inttxt].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, inttxt].Value.ToString() + " ,";
                        Transaction.Desc1__IT_Desc1 = dataGridView1[6, inttxt].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, inttxt].Value.ToString() + " ,";
                        Transaction.Desc2__IT_Desc2 = dataGridView1[7, inttxt].Value.ToString();
                        Transaction.Remark1__IT_Remark1 = dataGridView1[23, inttxt].Value.ToString();
                        Transaction.Remark3__IT_Remark3 = dataGridView1[24, inttxt].Value.ToString();
                        Transaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, inttxt].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, inttxt].Value.ToString() + " ,";
                        Transaction.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, inttxt].Value.ToString());

                        // Metres are optional. An empty or null column 29 leaves Mtrs at the new
                        // transaction's default.
                        if (dataGridView1[29, inttxt].Value != null && dataGridView1[29, inttxt].Value.ToString() != "")
                        {
                            Transaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, inttxt].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, inttxt].Value.ToString() + " ,";

                        // Quantity (33), rate (34), rate type (31) and subtotal (35) are taken
                        // from the grid as shown; the subtotal is not recomputed from quantity and
                        // rate here.
                        Transaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, inttxt].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, inttxt].Value.ToString() + " ,";
                        Transaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, inttxt].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, inttxt].Value.ToString() + " ,";
                        Transaction.RateType__IT_RateType = dataGridView1[31, inttxt].Value.ToString();
                        Transaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, inttxt].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, inttxt].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(Transaction);
                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // Each "I" row writes the whole string built so far, so each log entry
                        // also repeats the rows before it.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                #endregion
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // LogMessage names the form, the method, and the exception's message and source.
                // It is shown to the user and written to the exception log. The exception is not
                // rethrown, so the caller continues as if the method had finished.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
             
    }
}
