/*
 * Builds a sales invoice and its settlement references from the form's controls and two grids.
 * Set_DataObject checks that a customer is chosen, copies the header fields into ObjInvoice, calls
 * SetChargesAndTotal, then rebuilds the invoice's item lines from dataGridView1 rows marked "I".
 * It then calls Set_TransactionData, which rebuilds ObjreferenceMLst from DataGridView2 rows and
 * calls Set_reference_transactionData for each reference to add one detail line per filled amount
 * column. ObjInvoice and ObjreferenceMLst are fields reused from call to call, so each build first
 * empties their lists. The first two methods show and log their own errors, while the third logs
 * and rethrows so its caller's handler reports it.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_reference;
using ABM6_Challan.Defination;
using System.Collections.Generic;
using ABM6_Account;
using System.Reflection;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRMGMNew : Form
    {
        /// <summary>
        /// Holds the text of the last error message built in a catch block, which is then shown and
        /// written to the exception log.
        /// </summary>
        string LogMessage;
        private Button btnCancel;
        private Button btnSave;
        private TextBox txtid;
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtTranRemarks;
        private Label label17;
        private TextBox txtCity;
        private GroupBox gbWork;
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
        private ObbeNix.ObbeNix alstAgent;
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
        private ObbeNix.ObbeNix alstHaste;
        private TextBox txtDeliveryAt;
        private TextBox txtTransport;
        private CheckBox chkPrintPreview;
        private Label label23;
        private ComboBox cmbCashCredit;
        private GroupBox groupBox1;
        private TextBox txtRate;
        private Label label16;
        private Button btnAdd;
        private ComboBox cmbGroup;
        private TextBox txtpymtdays;
        private Label label13;
        private TextBox txtCustClosing;
        private Label label20;
        private ComboBox cmbratelist;
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Label label43;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private TextBox txtBox;
        private Label label12;
        private Label label14;
        private ComboBox cmbGodwon;
        private Label label15;
        private TextBox txtCategory;
        private TextBox txtRollNo;
        private Label label36;
        private TextBox txtMeterQty;        
        private Label label22;
        private Label label25;
        private Label label26;
        private TextBox txtNetPer;
        private Label label30;
        private ComboBox cmbInvType;
        private Label label41;
        private ComboBox cmbtaxtype;
        private ComboBox cmbSales;
        private Label label21;
        private ObbeNix.ObbeNixHSN alstHSNCode;
        private Label label32;
        private Label label39;
        private TextBox txtTotal1;
        private TextBox txtNetAmt;
        private Label label33;
        private Label label24;
        private TextBox txtigstAmt;
        private Label label31;
        private TextBox txtIgstPer;
        private Label label46;
        private Label label45;
        private TextBox txtsgstAmt;
        private Label lbltaxPer;
        private TextBox txtcgstAmt;
        private TextBox txtsgstper;
        private Label lblVatPer;
        private TextBox txtcgstper;
        private Label label37;
        private TextBox txtTaxableAmt;
        private TextBox txtDiscAmt;
        private Label label34;
        private TextBox txtDiscper;
        private Label label35;
        private TextBox txtGStateCode;
        private TextBox txtTotalGST;
        private CheckBox chkWithAddress;
        private ComboBox cmbRegisterd;
        private ComboBox cmbUnit;
        private Label label38;
        private DataGridView DataGridView2;
        private TextBox txtRecAmt;
        private TextBox txtP;
        private TextBox txtTotal;
        private Label label52;
        public string Flag = "N";
        public int IntRow;    
        public string SFlag = "F";
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;
        private bool blnGridChanged = false;
        public double Discount = 0d;
        /// <summary>
        /// When this equals "New", Set_DataObject stamps a fresh entry date. Any other value keeps
        /// the entry date already on ObjInvoice.
        /// </summary>
        public string SaveFlag = "New";

        /// <summary>
        /// Copied as is into the invoice's challan ids field on every build.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;

        public string EditDirectFlag = "F";

        public double ClosingBal = 0d;
        public double CreaditLimit = 0d;

        /// <summary>
        /// Text that Set_DataObject appends for the header fields and writes to the log. This code
        /// only appends to it and never resets it.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Text written to the log while item lines are built. Set_DataObject resets it to a start
        /// marker before the item loop.
        /// </summary>
        public string TransactionLogString = "";

        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// A single invoice object kept for the form's lifetime. Header values that a build skips,
        /// such as empty optional numbers, keep whatever an earlier build stored.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// The settlement references for the current invoice, emptied and rebuilt by each
        /// Set_TransactionData call.
        /// </summary>
        private List<referenceM> ObjreferenceMLst = new List<referenceM>();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        public string stringKeyValue = "";

        private System.ComponentModel.IContainer components = null;

        public frmGSRMGMNew()
        {
            InitializeComponent();           
        }

        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // An empty SelText means no customer is chosen. The method returns before it
                // changes ObjInvoice, so nothing is half filled.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;

                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // SelectedValue must not be null, or the call throws. A non-numeric value also
                // throws. The catch below shows and logs the error and stops the build, leaving
                // earlier fields already set.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());

                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());

                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // The invoice number text must parse as an int. Empty or non-numeric text throws
                // here and ends the build.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" counts as cash. Any other text, including an
                // empty box, is saved as credit.
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // The address and GST number set from the selected item are overwritten a few
                // lines below by the account record read from the data layer. The stored values
                // come from that read whenever it returns normally.
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }

                ABM6_Account.Account CustDet = new ABM6_Account.Account();

                CustDet = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = CustDet.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = CustDet.AccDetails.CGSTNo__AD_CGSTNo;

                // Edits keep their original entry date, while the modified date below is refreshed
                // on every build.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;

                // Only the date part is kept, which drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The agent list's SelId is turned into text and parsed back, so it must fit in an
                // int.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // An empty bale count leaves the earlier value on ObjInvoice. Convert.ToInt16
                // accepts only -32768 to 32767, and a larger number throws OverflowException.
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
                // Agent commission, payment days and net percent are set only when their boxes are
                // non-empty. Empty boxes keep the values already on ObjInvoice.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                if (txtNetPer.Text != null && txtNetPer.Text.ToString() != "")
                {
                    ObjInvoice.CommPer__IM_CommPer = Convert.ToDouble(txtNetPer.Text.ToString());
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                // NetAmt takes ReceivedAmount as it stands before SetChargesAndTotal runs. RefAmt,
                // set just after that call, takes the taxable total as SetChargesAndTotal leaves
                // it.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // The header discount is reset to 0 here. In the item loop, each line with a
                // positive discount then overwrites it, so the last such line wins. For line
                // discounts of 5, 0 and 3, the header ends at 3.
                ObjInvoice.DiscPer__IM_DiscPer = 0;

                // The invoice is uncleared only while the bill exceeds the amount received. For
                // example, bill 1000 with 999 received gives "F", and 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Removing from the last index down keeps the earlier indexes valid during
                // removal. Emptying the list first stops a second build from duplicating item
                // lines.
                int InvoiceTransactionCount = ObjInvoice.InvoiceItemDetail.Count;
                if (InvoiceTransactionCount > 0)
                {
                    for (int k = InvoiceTransactionCount - 1; k >= 0; k--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[k]);
                    }
                }
                TransactionLogString = "frmGSRMGMNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every row is read, but only rows whose column 10 reads "I" become item lines. A
                // null column 10 throws, and the catch ends the build with the item list partly
                // filled.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction Objinv = new InvoiceTransaction();
                        // Columns 0, 1, 2, 4, 5 and 35 are converted without a null or empty
                        // check, so each "I" row must have them filled.
                        Objinv.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        Objinv.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        Objinv.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[2, i].Value.ToString());
                        Objinv.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        Objinv.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            Objinv.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();

                        }
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        {
                            Objinv.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();

                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            Objinv.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();

                        }
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        {
                            Objinv.Desc4__IT_Desc4 = dataGridView1[9, i].Value.ToString();

                        }
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            Objinv.Remark1__IT_Remark1 = dataGridView1[11, i].Value.ToString();

                        }
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                        {
                            Objinv.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[13, i].Value.ToString());
                        }
                        // Column 29 supplies both meters and pieces. The invoice and stock
                        // quantities copy the meters, so all four hold the same number, and the
                        // rate type is fixed to meters.
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            Objinv.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            Objinv.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }

                        Objinv.InvQty__IT_InvQty = Objinv.Mtrs__IT_Mtrs;

                        Objinv.StockQty__IT_StockQty = Objinv.Mtrs__IT_Mtrs;
                        Objinv.RateType__IT_RateType = "M";

                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString() != "")
                        {
                            Objinv.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }

                        Objinv.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                        if (dataGridView1[37, i].Value != null && dataGridView1[37, i].Value.ToString() != "")
                        {
                            Objinv.HSNId__IT_HSNId = long.Parse(dataGridView1[37, i].Value.ToString());
                        }

                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            Objinv.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }

                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            Objinv.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        if (Objinv.DiscPer__IT_DisPer > 0)
                        {
                            ObjInvoice.DiscPer__IM_DiscPer = Objinv.DiscPer__IT_DisPer;
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            Objinv.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            Objinv.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }

                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            Objinv.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }

                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            Objinv.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }

                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            Objinv.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }

                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            Objinv.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }

                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            Objinv.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }

                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            Objinv.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            Objinv.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }
                        // A positive IGST percent is taken as the line's GST percent. Otherwise
                        // CGST and SGST are added, for example 2.5 + 2.5 = 5.
                        if (Objinv.IGSTPer__IT_IGSTPer > 0d)
                        {
                            Objinv.GSTPer__IT_GSTPer = Objinv.IGSTPer__IT_IGSTPer;
                        }
                        else
                        {
                            Objinv.GSTPer__IT_GSTPer = Objinv.SGSTPer__IT_SGSTPer + Objinv.CGSTPer__IT_CGSTPer;
                        }

                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            Objinv.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }

                        ObjInvoice.InvoiceItemDetail.Add(Objinv);
                        // TransactionLogString keeps growing across rows, so each log write
                        // repeats the text of all earlier rows plus the current one.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                
                // References are rebuilt only after the item lines. Set_TransactionData catches
                // its own errors, so a failure there still lets this method write its end log
                // line.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
              
        public void Set_TransactionData()
        {
            try
            {
                // Emptying the list first means a repeated build replaces the references instead
                // of adding to them.
                ObjreferenceMLst.Clear();

                // Rows 0 to 2 and the last row are never read. With 10 rows, only rows 3 through 8
                // are examined.
                for (int i = 3; i < DataGridView2.Rows.Count - 1; i++)
                {
                    if (DataGridView2[0, i].Value.ToString() == "I")
                    {
                        double d = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            d = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        // A reference is made only when the column 11 amount is above zero. An
                        // empty or zero amount skips the row.
                        if (d > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "SR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();

                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;

                            // The record id counts from 1 at grid row 3, so row 5 gets record id
                            // 3.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = Convert.ToInt32(alstcustomerNew.SelId);
                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                            }
                            // The amount in words comes from the column 11 amount just stored.
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";
                            double ttlAmt = 0d;
                            // An empty column 9 or column 11 counts as 0 in the sum.
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                ttlAmt = Convert.ToDouble(DataGridView2[9, i].Value.ToString());
                            }
                            if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                            {
                                ttlAmt = ttlAmt + Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                            }
                            // For example, if column 8 holds 1500, column 9 holds 1000 and column
                            // 11 holds 500, the sum 1500 matches and the reference is marked
                            // cleared. If either column 8 or column 11 is null, it is marked
                            // uncleared.
                            if (DataGridView2[8, i].Value != null && DataGridView2[11, i].Value != null)
                            {
                                // Both sides are rounded to paise, so the sum must match column
                                // 8 to two decimal places.
                                if (Math.Round(Convert.ToDouble(DataGridView2[8, i].Value.ToString()), 2) == Math.Round(ttlAmt, 2))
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

                            // If this call throws, the reference for this row is not added. The
                            // catch here also ends the loop, so later rows get no references while
                            // earlier ones stay in the list.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds one detail line for each of columns 11 through 18 that holds an amount. The detail
        /// serial number is the column index minus 10, so column 11 gives 1 and column 18 gives 8.
        /// All detail lines post to the cash account with sign "D". The reference is changed only
        /// through its ItemDetail list.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 18; j++)
                {
                    if (DataGridView2[j, i].Value != null)
                    {
                        // Only a null, the exact text "0" or an empty cell is skipped. Text such
                        // as "0.00" still creates a detail line with an amount of 0.
                        if (DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                        {

                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceT.Type__R_Type = "SR";
                            ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceT.SrNo__R_SrNo = j - 10;
                            // The cash account id must convert to an int. A value that does not
                            // throws, and the caller stops before adding this row's reference.
                            ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                            ObjreferenceT.Flag__R_Flag = "SR";
                            if (DataGridView2[j, i].Value != null)
                            {
                                // The cell text must convert to a double, or the exception goes to
                                // the catch below and the remaining columns are not read.
                                ObjreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                            }
                            else
                            {
                                ObjreferenceT.Amt__R_Amt = 0;
                            }
                            ObjreferenceT.Sign__R_Sign = "D";

                            ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The error is logged without a message box and then rethrown, so
                // Set_TransactionData's handler shows it and stops adding references.
                throw;
            }
        }
    }
}
