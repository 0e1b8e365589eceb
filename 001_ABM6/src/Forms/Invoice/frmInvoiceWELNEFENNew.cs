/*
 * Holds the state of a Windows Forms invoice entry form and the method that copies its header
 * inputs into the shared ObjInvoice object. Set_DataObject reads the customer, numbers, dates,
 * payment terms, sales account, bale, agent and transport fields into ObjInvoice, appending most
 * values to MasterLogString for the log. It then calls SetChargesAndTotal and then SetAddLess,
 * sets the cleared flag, empties the item lines and rebuilds them through SetTransaction or
 * SetTransaction_OrderWise, depending on DirectFlag and the challan ids. Exceptions are written to
 * the exception log and rethrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWELNEFENNew : Form
    {
        #region PROPERTIES 

        private string LogMessage;
        public string Flag = "N";
        /// <summary>
        /// "New" makes Set_DataObject stamp a fresh entry date; any other value keeps the entry
        /// date already held in ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";
        bool blnGridChanged = false;
        /// <summary>
        /// Only appended to by Set_DataObject, so it keeps growing over repeated calls. The one
        /// exception is an empty customer, which replaces its whole text with the warning message.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        public int IntRow;
        public string strChallanId = "";
        /// <summary>
        /// Together with the challan ids, decides which transaction builder Set_DataObject uses:
        /// "F" with an empty id string selects SetTransaction, and anything else selects
        /// SetTransaction_OrderWise.
        /// </summary>
        public string DirectFlag = "F";
        public string PurchaseIds = "";
        public int SelectedChallanNo = 0;
        bool resultFlag1 = true;
        /// <summary>
        /// Set_DataObject copies this into ObjInvoice's challan ids after the earlier strChallanId
        /// assignment, so this is the value the transaction branch tests.
        /// </summary>
        public string DirectChallanId = "";
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Shared by every call to Set_DataObject. Its fields and item list are overwritten in
        /// place, not recreated.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;

        List<ABM6_Invoice.Defination.JobworkTransaction> lstPendingInvoiceTran = new List<ABM6_Invoice.Defination.JobworkTransaction>();
        List<ABM6_Invoice.Defination.JobworkTransaction> TemplstPendingInvoiceTran = new List<ABM6_Invoice.Defination.JobworkTransaction>();
        public string DeleteFlag = "F";
        ABM_6.Forms.Order.frmPendingSalesOrderList frm = new ABM_6.Forms.Order.frmPendingSalesOrderList();
        public string SelectedOrderNo = "";
        public long SelectedOrderId = 0;
        public long OldSelectedOrderId = 0;
        public string selectOANo = "";
        public long EdityOrderId = 0;
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();
        public int SRFlag = 0;

        #endregion 

        #region CONTROLS 

        private System.ComponentModel.IContainer components = null;
        private GroupBox gbMain;
        private Panel pnlFooter;
        private CheckBox chkPrintPreview;
        private Button btnCancel;
        private Button btnSave;
        private GroupBox gbWork;
        private TextBox txtDeliveryAt;
        private Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private Label label19;
        private TextBox txtBaleNo;
        private TextBox txtCity;
        private TextBox txtid;
        private GroupBox groupBox2;
        private DataGridView dataGridView1;
        private GroupBox groupBox1;
        private Label label22;
        private TextBox txtPcs;
        private Label label15;
        private Label label12;
        private Button btnAdd;
        private TextBox txtRate;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label16;
        private Label label14;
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
        private ObbeNix.ObbeNix alstAgent;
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
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtPurchaseInvNo;
        private Label label23;
        private TextBox txtMeterQty;
        private Label label24;
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbsales;
        private ComboBox cmbCashCredit;
        private Label label40;
        private TextBox txtTransport;
        private Label label25;
        private Label label17;
        private ComboBox cmbPCSMtrs;
        private Label label27;
        private TextBox txtpymtdays;
        private Label label18;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private TextBox txteditOrderId;
        private Label label29;
        private Label label13;
        private Label label20;
        private TextBox txtWeight;
        private TextBox txtFrieght;
        private TextBox txtNoOfBale;
        private Label label26;
        private Label label34;
        private TextBox txtBales;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label11;
        private Label label28;
        private Label label30;
        private Label label31;
        private TextBox txtHistory;
        private CheckedListBox lstBaleNo;
        private Label label32;
        private TextBox txtPcsHistory;

        #endregion 

        public frmInvoiceWELNEFENNew()
        {
            // Creates the controls declared in the CONTROLS region, which must exist before
            // Set_DataObject reads them.
            InitializeComponent();
        }

        #region METHODS & FUNCTION 

        /// <summary>
        /// Copies the form fields into ObjInvoice, then works out charges, totals and the cleared
        /// flag and rebuilds the item lines. Any exception is logged here and passed on, so
        /// btnSave_Click shows it once and saves nothing.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear ; 

                ABM6_Account.Account oAcct = new ABM6_Account.Account();
                // With no customer chosen, the method returns after the warning without throwing.
                // ObjInvoice then keeps whatever values it held before, and the early return
                // happens after the user id and year were already set.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Customer";
                    alstCustomer.Focus();
                    return;
                }

                //MasterLog 
                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";
                //MasterLog 

                { 
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                }

                // int.Parse throws on an empty or non-numeric invoice number. The catch below logs
                // that exception and rethrows it.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
               
                    // For edits, the entry date loaded earlier stays unchanged, while the modified
                    // date below is refreshed on every call.
                    if (SaveFlag == "New")
                    {
                        ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                    }
                
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part of the picker value removes the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                                
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
               
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                // Replaced by DirectChallanId further down, before the branch that reads it.
                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;

                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
               
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The log gets the full picker value with its time of day, while the stored value
                // is only the date part.
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                // A blank payment-days box leaves the previous PymtDays value in place, and
                // non-numeric text throws from int.Parse.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                // The customer's account record is read again by its id so that its printing
                // address can be stored with the invoice.
                oAcct = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = oAcct.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
               
                // Only the exact text "Cash Sales" gives "Cash". Any other text, including empty,
                // gives "Credit".
                if (cmbCashCredit.Text == "Cash Sales")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else 
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
               
                // The selected combo item's Value is parsed as the sales account id. With nothing
                // selected, the cast result is null and reading Value throws into the catch.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());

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

               
                {
                // NetAmt is taken from ReceivedAmount before SetChargesAndTotal and SetAddLess run
                // below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // This replaces the strChallanId value set earlier, so DirectChallanId decides
                // whether SetTransaction_OrderWise is chosen.
                ObjInvoice.ChallanId__IM_ChallanIds = DirectChallanId;
                ObjInvoice.Freight__IM_Freight = txtFrieght.Text;
                ObjInvoice.Weight__IM_Weight = txtWeight.Text;
                }

                // Writes the header values gathered so far as one log entry.
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // SetChargesAndTotal runs before SetAddLess, and the cleared test after both sees
                // the BillAmt they leave.
                SetChargesAndTotal();
                SetAddLess();

                // Only a bill larger than the received amount is uncleared. For example, a bill of
                // 1000 with 600 received gives "F", and 1000 received gives "T", because equal
                // amounts count as cleared.
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                //-------------- Remove Previous RECORDS FROM Object  ---------------
                {
                    // Removal runs from the last index down to 0, so each removal leaves the
                    // indexes still to be visited unchanged. With three lines, i takes 2, 1, 0 and
                    // the list ends empty before the item lines are rebuilt.
                    int cnt = ObjInvoice.InvoiceItemDetail.Count;
                    if (cnt > 0)
                        for (int i = (cnt - 1); i >= 0; i--)
                        {
                            ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                        }
                }
                //-------------- Remove Previous RECORDS FROM Object  ---------------

                // if DirectFlag==T means DIRECT invoice from Search Button 
                // if ChallanIDs !="" means order wise invoovice , where invoice is made from selected challan 
                TransactionLogString = "frmInvoiceWELNEFENNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // The branch tests ObjInvoice's challan ids, which by now hold DirectChallanId.
                if (DirectFlag == "F" && ObjInvoice.ChallanId__IM_ChallanIds == "")
                {
                    SetTransaction();
                }
                else
                {
                    SetTransaction_OrderWise();
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                // Records the method name, error message and source before rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // A bare throw passes the original exception and stack trace on to the caller.
                throw;
            }
        }
        #endregion  
         
    }
}
