/*
 * Fills and reads back a sales invoice entry form. Fill_DirectData_FromChallan loads the header
 * controls and grid rows from one or more challans, Fillgv loads the lines of a saved invoice into
 * the same grid, and Set_DataObject copies the controls and every grid row marked "I" in column 10
 * into ObjInvoice for saving. The loaders and Set_DataObject share one column layout in
 * dataGridView1 (item id 4, pieces 28, cut 29, rate type 31, quantity 33, rate 34, subtotal 35),
 * so a column moved in one place must be moved in all of them. Both loaders insert rows from index
 * 1 and then call InvoiceGridCalculate to recompute the grid. Each method catches its own
 * exceptions, shows and logs them, and returns normally, so a failure part-way leaves the form or
 * ObjInvoice half filled.
 */
using Weldano;
using System;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ABM6_Challan.Defination;
using ObbeNix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoice : Form
    {

        #region FieldList
        /// <summary>
        /// Holds the text of the last caught exception, built in each catch block before it is
        /// shown and written to the exception log.
        /// </summary>
        string LogMessage;
        public string Flag = "N";
        public string SFlag = "F";
        /// <summary>
        /// Set_DataObject stamps the entry date only while this is "New"; any other value keeps the
        /// entry date ObjInvoice already holds.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv holds this false while it writes rows and sets it true only after the grid has
        /// been recalculated, so code that checks it sees the grid as unchanged during loading.
        /// </summary>
        bool blnGridChanged = false;
        public int IntRow;
        public long GvId;
        public int GrpId;
        public int DesginId;
        /// <summary>
        /// Comma-separated challan key. Set_DataObject stores it on the invoice, and
        /// Fill_DirectData_FromChallan reads challan lines by it rather than by its own Id
        /// argument, so it must be set before that call.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        /// <summary>
        /// Copied into the number-of-bales box by Fill_DirectData_FromChallan in place of any value
        /// from the challans.
        /// </summary>
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Passed to InvoiceGridCalculate by Fillgv; the challan loader passes "F" instead.
        /// </summary>
        public string EditDirectFlag = "F";
        /// <summary>
        /// Appended to on every Set_DataObject call and never cleared there, so a second call logs
        /// the first call's text again before its own.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        #endregion FieldList

        #region Controls
        private System.ComponentModel.IContainer components = null;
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
        private System.Windows.Forms.TextBox txtCut;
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
        private ObbeNix.ObbeNixGrid alstcustomerNew;
        private ObbeNix.WeldanoItemListGrid amisysItemListGrid1;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.TextBox txtAgentComPer;
        private System.Windows.Forms.DateTimePicker dtpOrderDate;
        private System.Windows.Forms.TextBox txtOrderNo;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.ComboBox cmbComm;
        private ObbeNix.ObbeNixGrid alstHaste;
        private ObbeNix.ObbeNixGrid alstAgent;
        #endregion Controls

        #region ObjectRegion

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// This field initializer reads Program.MyCmp2 and Program.oGlobal when the form is
        /// constructed, so both must already be set by then.
        /// </summary>
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        #region SetUp

        #region Class
        #endregion Class
        #endregion SetUp

        #region CaseRelated
        public string stringKeyValue = "";
        #endregion CaseRelated


        #endregion ObjectRegion

        #region Method
        public frmNewInvoice()
        {
            InitializeComponent();
        }

        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account objAccount = new ABM6_Account.Account();

                // An empty customer stops the method before ObjInvoice is touched, so the object
                // keeps whatever it held from an earlier call.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // A null selection makes the Value read throw; the catch block then reports it and
                // ObjInvoice is left unfilled past this point.
                AmisysItem selectedSalesItem = (AmisysItem)cmbSales.SelectedItem;
                long salesId = selectedSalesItem.Value;
                // The long id goes through a string into an Int32, so an id above Int32.MaxValue
                // throws OverflowException and ends the method in the catch block.
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(salesId.ToString());

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // An empty or non-numeric invoice number throws here, leaving only the fields set
                // above filled in.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                // Any text other than exactly "Rate", including an empty box, is stored as 'Q'.
                if (cmbComm.Text == "Rate")
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                else
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';

                // Only the exact text "Cash Sale" gives "Cash"; every other choice, blank
                // included, is saved as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;
                // The customer's account is read again here so the invoice keeps the printing
                // address held for that account when it is saved.
                objAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));

                ObjInvoice.CustomerAdd__IM_CustAdd = objAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                // Set on every call, new or edit, unlike the entry date above.
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part of the picker value drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // The selected id is converted through its string form, so a value outside the
                // Int32 range throws.
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                // A blank bales box leaves NoOFBale as it was. Convert.ToInt16 throws for text
                // above 32767, for example "40000".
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
                // A blank commission box skips the assignment, so the earlier commission value
                // stays on the invoice.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                // The payment days box must hold an integer; blank text throws and aborts the rest
                // of the method.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                // Sets the sales account again from the same combo selection as above, this time
                // parsing its string form.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                // Writes the accumulated master text once, after all header fields have been
                // copied.
                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();

                // Checked after SetChargesAndTotal. With a bill of 1000 and 400 received the
                // invoice is "F" (open); with 1000 or more received it is "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                    ObjInvoice.Cleared__IM_Cleared = "F";
                else
                    ObjInvoice.Cleared__IM_Cleared = "T";

                // Empties the item list before the grid is copied in, so repeated calls do not add
                // the same lines twice. Going from the last index down means each removal leaves
                // the lower indexes unshifted.
                int Count = ObjInvoice.InvoiceItemDetail.Count;
                if (Count > 0)
                {
                    for (int imm = (Count - 1); imm >= 0; imm -= 1)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[imm]);
                    }
                }

                // Reset on each call, then extended per row; because each row's write includes the
                // text of the rows before it, the second row's log line repeats the first row's
                // details.
                TransactionLogString = "frmNewInvoice ~ " + "Set_DataObject" + " Set Transaction Data" + "   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Only rows whose column 10 holds "I" become invoice lines; any other row, such as
                // one the grid calculation adds, is skipped. A null cell in column 10 throws and
                // ends the copy with the list only partly rebuilt.
                for (int Rows = 0; Rows < dataGridView1.Rows.Count; Rows++)
                {
                    if (dataGridView1[10, Rows].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction tTran = new InvoiceTransaction();
                        tTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, Rows].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, Rows].Value.ToString() + " ,";
                        tTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, Rows].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, Rows].Value.ToString() + " ,";
                        // the item's group, which the stock save reads to leave out the GST charges group's lines
                        long grpNo;
                        // A blank or non-numeric group cell leaves GroupNo as the new transaction
                        // created it instead of throwing.
                        if (long.TryParse(Convert.ToString(dataGridView1[2, Rows].Value), out grpNo)) tTran.GroupNo = grpNo;
                        tTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, Rows].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, Rows].Value.ToString() + " ,";
                        tTran.ItemName = dataGridView1[5, Rows].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, Rows].Value.ToString() + " ,";
                        tTran.Desc2__IT_Desc2 = dataGridView1[7, Rows].Value.ToString();
                        // Desc3 comes from column 21 and Desc4 from column 23, the same columns
                        // the two loaders fill.
                        tTran.Desc3__IT_Desc3 = dataGridView1[21, Rows].Value.ToString();

                        tTran.Desc4__IT_Desc4 = dataGridView1[23, Rows].Value.ToString();

                        // A null cell or one holding a single space is taken as blank and leaves
                        // Pcs unset; other text must parse as a double or the method ends in the
                        // catch block.
                        if (dataGridView1[28, Rows].Value != null && dataGridView1[28, Rows].Value.ToString() != " ")
                        {
                            tTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, Rows].Value.ToString());
                        }
                        if (dataGridView1[29, Rows].Value != null && dataGridView1[29, Rows].Value.ToString() != " ")
                        {
                            tTran.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, Rows].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, Rows].Value.ToString() + " ,";
                        if (dataGridView1[33, Rows].Value != null && dataGridView1[33, Rows].Value.ToString() != " ")
                        {
                            tTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, Rows].Value.ToString());
                        }

                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, Rows].Value.ToString() + " ,";
                        // The rate type is copied as text, with no check, from column 31.
                        tTran.RateType__IT_RateType = dataGridView1[31, Rows].Value.ToString();
                        if (dataGridView1[34, Rows].Value != null && dataGridView1[34, Rows].Value.ToString() != " ")
                        {
                            tTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, Rows].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, Rows].Value.ToString() + " ,";
                        // Unlike the pieces, cut, quantity and rate cells, the subtotal cell has
                        // no blank check, so it must always hold a number.
                        tTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, Rows].Value.ToString());

                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, Rows].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(tTran);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add " + "Transaction" + "   End. ";
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                // Reached only when nothing above threw; a failed run writes an exception entry
                // instead of this end entry.
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // The exception is shown and logged but not rethrown, so the caller carries on as
                // if the copy had succeeded.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> InvoicesTran = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // Lines are read by the Id passed in, which is also written into column 1 of every
                // row so Set_DataObject can put it back on each transaction.
                InvoicesTran = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                blnGridChanged = false;
                for (int i = 0; i < InvoicesTran.Count; i++)
                {
                    // Rows go in at index i + 1, leaving row 0 above them; Rows.Insert needs that
                    // index to be no larger than the row count, so the grid must already hold at
                    // least one row.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = InvoicesTran[i].GroupNo;
                    dataGridView1[3, i + 1].Value = InvoicesTran[i].GrpName;

                    dataGridView1[4, i + 1].Value = InvoicesTran[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = InvoicesTran[i].ItemName.ToString();
                    // Marks the row as an item line so Set_DataObject picks it up when saving.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = InvoicesTran[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = InvoicesTran[i].Desc2__IT_Desc2;

                    dataGridView1[21, i + 1].Value = InvoicesTran[i].Desc3__IT_Desc3;

                    dataGridView1[23, i + 1].Value = InvoicesTran[i].Desc4__IT_Desc4;

                    dataGridView1[31, i + 1].Value = InvoicesTran[i].RateType__IT_RateType.ToString();

                    // Quantity, pieces and cut are stored as doubles through their string forms,
                    // while stock quantity, rate and subtotal are stored as strings.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(InvoicesTran[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(InvoicesTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(InvoicesTran[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = InvoicesTran[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = InvoicesTran[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = InvoicesTran[i].SubTotal__IT_SubTotal.ToString();
                }
                // Run once after every row is in, so the grid's computed figures reflect the
                // complete list of lines.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Contains here checks the characters of the current text, so once a dot is
                // present a second one is refused. For "12" a typed '.' is accepted; for "12.5" it
                // is rejected, while digits and backspace (char 8) pass in both cases.
                if (string.Concat(t.Text).Contains('.'))
                {
                    // The check looks at the whole existing text, not the selection, so typing '.'
                    // over a selected dot is still refused. A minus sign never passes either
                    // branch.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Validation Function

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Both keys are read from the "SalesInvoiceNew" section of the company INI file.
                string strPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string strDesignVisible = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                // Only the exact value "T" shows the design label and box; anything else,
                // including an empty value, hides both.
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
                // Values other than "T" or "F" leave the checkbox in its current state.
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {

                #region VariableAndObjectDeclaration
                List<ABM6_Challan.Defination.Challan> objMList = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan ObjMaster = new ABM6_Challan.Defination.Challan();

                // With the flag set to "T" the customer picker and challan number box are locked,
                // so the values taken from the challan cannot be changed on the form.
                string stringCustomerEditFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (stringCustomerEditFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                    this.txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    this.txtChallanNo.Enabled = true;
                }

                #endregion VariableAndObjectDeclaration

                #region ControlSetting
                // An empty result makes the index on the next line throw; the catch block then
                // reports it with only the lock settings above applied.
                objMList = this.ObjChallanDL.Read_ChallanForInvoice(Id);

                ObjMaster = objMList[0];
                string stringChallanId = "";
                string stringBaleNo = "";
                // Joins the invoice number and bale number of every challan read, each followed by
                // a comma; the trailing comma is cut off below, so challans "C1" and "C2" give
                // "C1,C2".
                for (int intCount = 0; intCount < objMList.Count; intCount++)
                {
                    stringChallanId = stringChallanId + ((ABM6_Challan.baseChallan)objMList[intCount]).InvoiceNumber__IM_InvoiceNo + ",";
                    stringBaleNo = stringBaleNo + ((ABM6_Challan.baseChallan)objMList[intCount]).BaleNo__IM_BaleNo + ",";
                }

                if (stringChallanId.Length > 0)
                {
                    stringChallanId = stringChallanId.Substring(0, stringChallanId.Length - 1);
                }
                if (stringBaleNo.Length > 0)
                {
                    stringBaleNo = stringBaleNo.Substring(0, stringBaleNo.Length - 1);
                }
                this.txtChallanNo.Text = stringChallanId.ToString();
                this.txtBaleNo.Text = stringBaleNo.ToString();

                // Header values such as customer, LR, order, agent, transport and remarks all come
                // from the first challan only.
                this.alstcustomerNew.SelId = int.Parse((((ABM6_Challan.baseChallan)ObjMaster).CustomerId__IM_CustId).ToString());
                this.alstcustomerNew.SelText = ((ABM6_Challan.baseChallan)ObjMaster).CustName.ToString();
                this.txtLrNo.Text = ((ABM6_Challan.baseChallan)ObjMaster).LRNo__IM_LRNo.ToString();
                this.txtOrderNo.Text = ((ABM6_Challan.baseChallan)ObjMaster).OrderNo__IM_OrderNo.ToString();
                this.txtNoOfBales.Text = SelectedChallanNo.ToString();
                // The invoice date and challan date both take the first challan's date.
                this.dtpDate.Value = ((ABM6_Challan.baseChallan)ObjMaster).Date__IM_Date;
                this.dtpChallanDate.Value = ((ABM6_Challan.baseChallan)ObjMaster).Date__IM_Date;
                this.dtpLrDate.Value = ((ABM6_Challan.baseChallan)ObjMaster).LRDate__IM_LRDate;

                this.alstAgent.SelId = int.Parse((((ABM6_Challan.baseChallan)ObjMaster).AgentId__IM_AgentId).ToString());
                this.alstAgent.SelText = ((ABM6_Challan.baseChallan)ObjMaster).AgentName.ToString();

                alstHaste.SelId = ((ABM6_Challan.baseChallan)ObjMaster).HasteId__IM_HasteId;
                alstHaste.SelText = ((ABM6_Challan.baseChallan)ObjMaster).HasteName;
                alstTrasport.SelText = (((ABM6_Challan.baseChallan)ObjMaster).TransportName__IM_Transport).ToString();
                txtTransport.Text = (((ABM6_Challan.baseChallan)ObjMaster).TransportName__IM_Transport).ToString();
                alstDelivery.SelText = (((ABM6_Challan.baseChallan)ObjMaster).DeliveryAt__IM_DeliveryAt).ToString();
                txtDeliveryAt.Text = (((ABM6_Challan.baseChallan)ObjMaster).DeliveryAt__IM_DeliveryAt).ToString();
                txtRemarks.Text = ((ABM6_Challan.baseChallan)ObjMaster).Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ((ABM6_Challan.baseChallan)ObjMaster).Remarks2__IM_Remarks2;

                ABM6_Item.ItemGroup objItemGrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                List<ABM6_Challan.ChallanTransaction> objTList = new List<ABM6_Challan.ChallanTransaction>();
                // Lines are read by the strChallanId field, not by the Id argument, so that field
                // must hold the challan keys before this call.
                objTList = this.ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                int stringItemId, stringGrpId;

                for (int intCount = 0; intCount < objTList.Count; intCount++)
                {
                    dataGridView1.Rows.Insert(intCount + 1, 1);
                    dataGridView1[0, intCount + 1].Value = (intCount + 1);
                    stringItemId = Convert.ToInt32(objTList[intCount].ItemId__IT_ItemId.ToString());
                    // Each line triggers its own item read so the row can carry the item's group
                    // number and name.
                    objItem = Program.ObjItemDL.ReadItem(stringItemId);
                    stringGrpId = Convert.ToInt32((((ABM6_Item.baseItem)objItem).GroupNo__IM_GrpNo).ToString());
                    // Column 1 gets the customer id here, whereas Fillgv writes the invoice id
                    // there; Set_DataObject copies that column into each transaction's Id.
                    dataGridView1[1, intCount + 1].Value = alstcustomerNew.SelId;
                    dataGridView1[2, intCount + 1].Value = stringGrpId;
                    dataGridView1[3, intCount + 1].Value = ((ABM6_Item.baseItem)objItem).GroupName;

                    dataGridView1[4, intCount + 1].Value = objTList[intCount].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, intCount + 1].Value = objTList[intCount].ItemName.ToString();
                    dataGridView1[10, intCount + 1].Value = "I";
                    dataGridView1[6, intCount + 1].Value = objTList[intCount].Desc1__IT_Desc1;
                    dataGridView1[7, intCount + 1].Value = objTList[intCount].Desc2__IT_Desc2;
                    // Desc3 is written to both column 8 and column 21; Set_DataObject reads it
                    // back from column 21.
                    dataGridView1[8, intCount + 1].Value = objTList[intCount].Desc3__IT_Desc3;
                    dataGridView1[31, intCount + 1].Value = objTList[intCount].RateType__IT_RateType.ToString();


                    dataGridView1[21, intCount + 1].Value = objTList[intCount].Desc3__IT_Desc3.ToString();

                    dataGridView1[23, intCount + 1].Value = objTList[intCount].Desc4__IT_Desc4;
                    dataGridView1[22, intCount + 1].Value = objTList[intCount].Remark2__IT_Remark2.ToString();

                    // The quantity cell takes the challan's pieces and is overwritten below with
                    // the string form of the same value.
                    dataGridView1[33, intCount + 1].Value = Convert.ToDouble(objTList[intCount].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, intCount + 1].Value = Convert.ToDouble(objTList[intCount].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, intCount + 1].Value = Convert.ToDouble(objTList[intCount].Cut__IT_Cut.ToString());
                    dataGridView1[32, intCount + 1].Value = objTList[intCount].StockQty__IT_StockQty.ToString();

                    dataGridView1[33, intCount + 1].Value = objTList[intCount].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, intCount + 1].Value = objTList[intCount].Rate__IT_Rate.ToString();
                    dataGridView1[35, intCount + 1].Value = objTList[intCount].SubTotal__IT_SubTotal.ToString();
                }
                // Recalculated with "F" in place of EditDirectFlag before the totals are read.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                int intLastRow = dataGridView1.Rows.Count;
                // Reads pieces and subtotal from the last grid row after the recalculation; a grid
                // with no rows makes the index -1 and throws.
                txtP.Text = dataGridView1[28, intLastRow - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, intLastRow - 1].Value.ToString();
                #endregion ControlSetting
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Validation Function
        #endregion Method

    }
}
