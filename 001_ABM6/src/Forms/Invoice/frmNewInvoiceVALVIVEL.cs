/*
 * Builds sales invoices on a Windows form, from typed entries, from a stored invoice, or from one
 * or more challans. The fill methods put item rows into dataGridView1 by fixed column index, mark
 * each one with "I" in column 10 and then call AmiGridView.InvoiceGridCalculate. Set_DataObject
 * later reads the header controls and those marked rows back into the shared ObjInvoice,
 * rebuilding its item list on each call. The challan path needs strChallanId set beforehand,
 * because it reads the challan lines from that field rather than from its own argument. Each step
 * writes its values into the program log through Program.oGlobal.objLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObbeNix;
using ABM6_Item;
using Weldano;
using System.Reflection;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Account;
using IxveRix;
using ABM6_Item.DataLayer;
using LorraTor;
using ABM6_Item.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Account.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Challan;
using System.Drawing.Design;
using ABM_6;
using SyncModels;
using ExpandableGridView;
using Microsoft.VisualBasic;
using ClassLibrary1;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceVALVIVEL : Form
    {
        /// <summary>
        /// Designer controls; dataGridView1 is read and written only by fixed column index below,
        /// so changing its column order changes what every method stores.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbSales;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtTranRemarks;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        /// <summary>
        /// These pickers expose SelId and SelText, which the methods below use as the chosen
        /// record's id and its display name.
        /// </summary>
        private ObbeNix.ObbeNix alstAgent;
        private ObbeNix.ObbeNix alstTrasport;
        private ObbeNix.ObbeNix alstDelivery;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.TextBox txtNoOfBales;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.Button btnDeliveryAt;
        private System.Windows.Forms.Button btnTransport;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.TextBox txtTransport;

        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtTrnasBaleNo;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtMtrs;
        private System.Windows.Forms.TextBox txtDesign;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label lblDesign;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtCustClosing;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox cmbratelist;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        /// <summary>
        /// Customer picker; an empty SelText counts as no customer and stops Set_DataObject before
        /// anything is copied.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private Label label43;
        private TextBox txtAgentComPer;
        private DateTimePicker dtpOrderDate;
        private TextBox txtOrderNo;
        private Label label28;
        private Label label29;
        private Label label30;
        private ComboBox cmbUnit;
        private System.ComponentModel.IContainer components = null;

        public frmNewInvoiceVALVIVEL()
        {
            InitializeComponent();
        }
        #region "Declaration"
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this holds "New"; ModifiedDate is stamped on
        /// every call regardless.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv clears this while it inserts rows and sets it again only after the grid has been
        /// recalculated.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Copied into the invoice's ChallanIds on save, and used as the key for reading challan
        /// lines in Fill_DirectData_FromChallan, so it must be set before that method runs.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Set_DataObject appends to this without clearing it first, so text from an earlier call
        /// stays ahead of the new values.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Restarted at the top of the item section of Set_DataObject and extended row by row; each
        /// row's log write contains all rows before it as well.
        /// </summary>
        public string TransactionLogString = "";

        /// <summary>
        /// Challan data access built when the form is created, from the program-wide company and
        /// global objects.
        /// </summary>
        private ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        private baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The invoice the form edits; Set_DataObject overwrites its header fields and rebuilds its
        /// item list each time it runs.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        private ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;
        String LogMessage;

        public string stringKeyValue = "";
        #endregion

        #region "Function and Methods"
        
        /// <summary>
        /// Copies the header controls and the grid's item rows into ObjInvoice and logs them; it
        /// must run after the grid is filled, since the item list is rebuilt from the grid alone.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // Method name comes from reflection, so the log line follows the method if it is
                // renamed.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // This local hides the ObjAccount field of the same name, so the account read
                // below does not touch the field.
                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();

                // Stops with a warning and returns before any invoice field is set.
                if (alstcustomerNew.SelText == "")
                {
                    //Customer Not Selected. Show Message.
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // A sales account must be selected; with no selection the cast gives null, reading
                // Value throws, and the catch below reports it.
                AmisysItem item = (AmisysItem)cmbSales.SelectedItem;
                Int64 result = item.Value;
                // The Int64 value passes through a string to Int32, so a value above
                // Int32.MaxValue throws OverflowException into the catch.
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(result.ToString());

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Empty or non-numeric text throws FormatException here; the catch then leaves
                // ObjInvoice with only the fields set above.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                // Several values are logged without labels, only separated by " ,", so log lines
                // must be read in this field order.
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                // Only the exact text "Cash Sale" gives "Cash"; any other text, including an empty
                // combo, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // Reads the customer's account so the printing address can be stored on the
                // invoice itself.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Keeps the first entry time when an existing invoice is saved again.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the Date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The picker's id goes through a string before being converted to Int32.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                
                // An empty bale count leaves whatever NoOfBale the invoice already held; text
                // outside the Int16 range, -32768 to 32767, throws.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }

                // The challan date is truncated to a date in the same way as the invoice date.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                // The log gets the full picker value with time, while the stored LR date keeps
                // only the date part.
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                // An empty commission leaves the earlier AgentCommPer unchanged; non-numeric text
                // throws into the catch.
                if (txtAgentComPer.Text != null)
                {
                    if (txtAgentComPer.Text.ToString() != "")
                    {
                        ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                    }
                }
                // Payment days has no empty check, so a blank box throws FormatException here.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                
                // The marker text "Set_MasterObject End." is added to the master log with the
                // remarks.
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                // Sets the sales account a second time from the same combo selection, again
                // parsing through a string.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());

                // NetAmt takes whatever ReceivedAmount holds at this point, before
                // SetChargesAndTotal runs.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // Runs before the clearance check, so the comparison below uses BillAmt as it
                // stands after this call.
                SetChargesAndTotal();

                // Example: BillAmt 1000 with ReceivedAmount 600 gives "F"; ReceivedAmount 1000 or
                // more gives "T", since only a strictly larger bill counts as not cleared.
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }


                // Empties the item list so repeated calls do not add the grid rows twice; walking
                // from the end keeps index i valid while the list shrinks.
                int Cnt = ObjInvoice.InvoiceItemDetail.Count;
                if (Cnt > 0)
                {
                    for (int i = Cnt - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                TransactionLogString = "frmNewInvoiceVALVIVEL ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows with "I" in column 10 become invoice items; other rows are skipped,
                // and a null in that cell throws into the catch.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        InvoiceTransaction TransDetail = new InvoiceTransaction();
                        // Column map used here: 0 serial, 1 id, 4 item id, 5 item name, 7, 21 and
                        // 23 descriptions, 28 pieces, 29 metres, 31 rate type, 32 stock quantity,
                        // 33 invoice quantity, 34 rate, 35 subtotal.
                        TransDetail.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        TransDetail.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        TransDetail.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        TransDetail.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        TransDetail.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        TransDetail.Desc3__IT_Desc3 = dataGridView1[21, i].Value.ToString();
                        TransDetail.Desc4__IT_Desc4 = dataGridView1[23, i].Value.ToString();
                        // A numeric cell is treated as blank only when it is null or a single
                        // space; any other text, an empty string included, must parse as a number.
                        if (dataGridView1[28, i].Value != null)
                        {
                            if (dataGridView1[28, i].Value.ToString() != " ")
                            {
                                TransDetail.Pcs__IT_Pcs = Convert.ToDouble((dataGridView1[28, i].Value.ToString()));
                            }
                        }
                        if (dataGridView1[29, i].Value != null)
                        {
                            if (dataGridView1[29, i].Value.ToString() != " ")
                            {
                                TransDetail.Mtrs__IT_Mtrs = Convert.ToDouble((dataGridView1[29, i].Value.ToString()));
                            }
                        }
                        // Every item gets the same cut of 4.5, whatever the grid row holds.
                        TransDetail.Cut__IT_Cut = Convert.ToDouble(4.5);
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";
                        if (dataGridView1[33, i].Value != null)
                        {
                            if (dataGridView1[33, i].Value.ToString() != " ")
                            {
                                TransDetail.InvQty__IT_InvQty = Convert.ToDouble((dataGridView1[33, i].Value.ToString()));
                            }
                        }
                        if (dataGridView1[32, i].Value != null)
                        {
                            if (dataGridView1[32, i].Value.ToString() != " ")
                            {
                                TransDetail.StockQty__IT_StockQty = Convert.ToDouble((dataGridView1[32, i].Value.ToString()));
                            }
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        TransDetail.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        if (dataGridView1[34, i].Value != null)
                        {
                            if (dataGridView1[34, i].Value.ToString() != " ")
                            {
                                TransDetail.Rate__IT_Rate = Convert.ToDouble((dataGridView1[34, i].Value.ToString()));
                            }
                        }
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        // The subtotal has no blank check, so every marked row needs a numeric
                        // value in column 35.
                        TransDetail.SubTotal__IT_SubTotal =Convert.ToDouble( dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(TransDetail);

                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // Written once per item row, so the log grows with each row.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and written to the exception log and is not
                // rethrown; ObjInvoice keeps the fields set before the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the stored lines of invoice Id through Read_TransactionNew(Id, 0) and adds one
        /// grid row per line, marked "I" so Set_DataObject will read it back, then recalculates the
        /// grid once.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<InvoiceTransaction> objTransaction = new List<InvoiceTransaction>();
                objTransaction = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                blnGridChanged = false;
                for (int i = 0; i < objTransaction.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    // Column 1 gets the invoice id here; the challan fill puts the customer id in
                    // this column instead.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = objTransaction[i].GroupNo;
                    dataGridView1[3, i + 1].Value = objTransaction[i].GrpName;
                    dataGridView1[4, i + 1].Value = objTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = objTransaction[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = objTransaction[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = objTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = objTransaction[i].Desc3__IT_Desc3;
                    dataGridView1[23, i + 1].Value = objTransaction[i].Desc4__IT_Desc4;
                    dataGridView1[31, i + 1].Value = objTransaction[i].RateType__IT_RateType.ToString();
                    // Quantities and measures are stored as doubles, while stock quantity, rate
                    // and subtotal go into their cells as strings.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(objTransaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(objTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objTransaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = objTransaction[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = objTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objTransaction[i].SubTotal__IT_SubTotal.ToString();
                }
                // Called once after every line is inserted, not per row.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Accepts digits and backspace (char 8), and a decimal point only while the box holds
        /// none. Example: in "12" a '.' is accepted; in "12.5" a second '.' is rejected. A minus
        /// sign is always rejected.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // The whole text is checked, not just the part about to be replaced, so a selected
                // dot still blocks typing a new one.
                if (t.Text.ToString().Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
        /// <summary>
        /// Reads the PrintPreview key of the SalesInvoiceNew section from the company INI file,
        /// defaulting to "T".
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string IniVal = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                // "T" checks the box and "F" clears it; any other value leaves the checkbox as it
                // was.
                if (IniVal == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (IniVal == "F")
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


        /// <summary>
        /// Fills the header from the first challan returned for Id, joins the challan and bale
        /// numbers of all of them, and loads the lines read for strChallanId into the grid.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> objChallan = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan ObjChallan = new ABM6_Challan.Defination.Challan();
           
                // The INI key is read under the spelling "custmoreFlag"; "T" locks the customer
                // picker so the challan's customer stays selected.
                string customerFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (customerFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                }
                objChallan = ObjChallanDL.Read_ChallanForInvoice(Id);
                // An empty result makes this index throw ArgumentOutOfRangeException, which the
                // catch below reports.
                ObjChallan = objChallan[0];
                string challanNo="";
                string baleNo="";
                for (int i = 0; i < objChallan.Count;i++)
                {
                    // Example: challans numbered 12 and 15 with bales A and B give "12,15," and
                    // "A,B," before the trailing comma is cut off below.
                    challanNo=challanNo+((ABM6_Challan.Defination.Challan)objChallan[i]).InvoiceNumber__IM_InvoiceNo+","; 
                    baleNo = baleNo + ((ABM6_Challan.Defination.Challan)objChallan[i]).BaleNo__IM_BaleNo+",";
                }
                // Removes the trailing comma left by the loop.
                if (challanNo.Length > 0)
                { 
                    challanNo= challanNo.Substring(0, challanNo.Length - 1); 
                }
                if (baleNo.Length > 0)
                {
                    baleNo = baleNo.Substring(0, baleNo.Length - 1);
                }

                txtChallanNo.Text = challanNo.ToString();
                txtBaleNo.Text = baleNo.ToString();
                alstcustomerNew.SelId = int.Parse(ObjChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjChallan.CustName.ToString();
                txtLrNo.Text = ObjChallan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjChallan.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = ObjChallan.NoOFBale__IM_NoOfBale.ToString();
                // Both the invoice date and the challan date take the first challan's date.
                dtpDate.Value = ObjChallan.Date__IM_Date;
                dtpChallanDate.Value = ObjChallan.Date__IM_Date;
                dtpLrDate.Value = ObjChallan.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan.AgentName.ToString();
                alstHaste.SelId= ObjChallan.HasteId__IM_HasteId;
                alstHaste.SelText =ObjChallan.HasteName;
                alstTrasport.SelText = ObjChallan.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjChallan.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjChallan.Remarks2__IM_Remarks2;
                ItemGroup ObjItemgrp = new ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();
                List<ChallanTransaction> LstTransdetail = new List<ChallanTransaction>();
                // The key is the strChallanId field, not the Id argument, so both must name the
                // same challans.
                LstTransdetail = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);

                for (int i = 0; i < LstTransdetail.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i+1;
                    int j = Convert.ToInt32(LstTransdetail[i].ItemId__IT_ItemId.ToString());
                    // Each line's item is read again to get its group number and group name for
                    // columns 2 and 3.
                    objItem = Program.ObjItemDL.ReadItem(j);
                    int result = Convert.ToInt32(objItem.GroupNo__IM_GrpNo.ToString());
                    // Column 1 gets the customer id for challan lines.
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, i + 1].Value = result;
                    dataGridView1[3, i + 1].Value = objItem.GroupName;
                    dataGridView1[4, i + 1].Value = LstTransdetail[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = LstTransdetail[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = LstTransdetail[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = LstTransdetail[i].Desc2__IT_Desc2;
                    // Desc3 is written to both column 8 and column 21; Set_DataObject reads it
                    // back from column 21.
                    dataGridView1[8, i + 1].Value = LstTransdetail[i].Desc3__IT_Desc3;
                    dataGridView1[31, i + 1].Value = LstTransdetail[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = LstTransdetail[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = LstTransdetail[i].Desc4__IT_Desc4;
                    dataGridView1[22, i + 1].Value = LstTransdetail[i].Remark2__IT_Remark2.ToString();
                    // Column 33 is assigned twice; the later string value of the piece count is
                    // the one that stays.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(LstTransdetail[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(LstTransdetail[i].Pcs__IT_Pcs.ToString());
                    // The metres column takes the challan line's cut value.
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(LstTransdetail[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = LstTransdetail[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = LstTransdetail[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = LstTransdetail[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = LstTransdetail[i].SubTotal__IT_SubTotal.ToString();

                }
                // Recalculates after all lines are in; pieces and amount are then read from the
                // last grid row.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                int count = dataGridView1.Rows.Count;
                // count - 1 assumes the grid has at least one row; an empty grid would give index
                // -1 and throw into the catch.
                txtP.Text = dataGridView1[28, count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, count - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                // Reports the failure and logs it, leaving any controls already filled in place.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
