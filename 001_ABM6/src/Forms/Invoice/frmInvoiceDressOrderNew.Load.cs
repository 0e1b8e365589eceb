/*
 * Gathers a dress-order sales invoice from the form's header controls and item grid, and fills the
 * grid and pickers that feed it. AddColumns rebuilds the grid and hides its first row. Fillgv then
 * inserts saved invoice lines just after that hidden row and marks each one "I". Set_DataObject
 * reads the header controls into the shared ObjInvoice, calls SetChargesAndTotal, and rebuilds the
 * item list from the "I" grid rows. The combo fillers and the customer selection handler must have
 * filled cmbSales and cmbratelist first, because Set_DataObject casts their selected items without
 * checking for null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Weldano;
using LorraTor;
using ABM6_Account;
using ClassLibrary1;
using ABM_6.Forms.Order;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressOrderNew : Form
    {
        #region Var

        private System.ComponentModel.IContainer components = null;

        public string Flag = "N";
        public long EditId = 0;
        /// <summary>
        /// Only the value "New" makes Set_DataObject stamp EntryDate; any other value keeps the
        /// entry date already on ObjInvoice and refreshes only ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv and AddColumns set this to false while they rewrite the grid and set it to true
        /// once the rows are in place.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set_DataObject copies this value into the invoice header and into every invoice line it
        /// builds.
        /// </summary>
        public long SelectedOrderId = 0;
        public string DirectFlag = "F";
        /// <summary>
        /// Fillgv passes this value to AmiGridView.InvoiceGridCalculate after it loads the saved
        /// rows.
        /// </summary>
        public string EditDirectFlag = "F";
        public long EditOrderId = 0;
        
        /// <summary>
        /// Set_DataObject appends header values to this string and then writes it to the log; that
        /// method never clears it first.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        
        private baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// A single invoice object is reused across calls, so any property Set_DataObject skips,
        /// such as bale count or agent commission when their boxes are blank, keeps the value it
        /// had before.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        frmPendingDressOrderList frm = new frmPendingDressOrderList();

        #endregion

        #region Constructor

        public frmInvoiceDressOrderNew()
        {
            InitializeComponent();
        }

        #endregion

        #region Function

        #region Set DataObject

        /// <summary>
        /// Copies the header controls and the grid's "I" rows into ObjInvoice. If no customer is
        /// chosen, it warns and returns before changing anything. Any exception from parsing or
        /// casting is shown, logged and swallowed, and ObjInvoice is left partly updated; the
        /// caller gets no signal of this.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account Ac = new ABM6_Account.Account();

                // This check comes first so that an invoice is never filled without a customer;
                // the focus moves back to the customer picker.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // The cast needs a selected item; fill_comboSales leaves the combo empty when the
                // sales group has no accounts, and the resulting null makes the next line throw
                // into the catch block.
                AmisysItem AI = (AmisysItem)cmbSales.SelectedItem;
                long SalesId = AI.Value;
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(SalesId.ToString());

                ObjInvoice.RateListId__IM_RateListId = ((AmisysItem)cmbratelist.SelectedItem).Value;

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number, which ends the
                // method through the catch block.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.AddInStock__IM_AddInStock = "T";
                ObjInvoice.AddInStock__IM_AddInStock = ((AmisysItem)cmbSales.SelectedItem).Text3.ToString();

                // Only the exact text "Cash Sale" gives "Cash"; any other text, including an empty
                // box, is saved as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The customer account is read again here only to take its printing address for
                // the invoice.
                Ac = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = Ac.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;


                // The picker value's date part is taken, so the stored date has no time part; the
                // same applies to the challan, LR and order dates below.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";

                // A blank bale count skips the assignment, and a value that does not fit a 16-bit
                // integer throws.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                ObjInvoice.PackedBy__IM_PackedBy = txtPackedby.Text.ToString();
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text.ToString();
                // A blank or whitespace-only box gives 0 payment days; otherwise int.Parse reads
                // the text, e.g. "30" gives 30.
                ObjInvoice.PymtDays__IM_PymtDays = txtpymtdays.Text.Trim() == "" ? 0 : int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;


                Program.oGlobal.objLog.WriteLog(MasterLogString);

                // The Cleared flag below compares BillAmt with ReceivedAmount after this call, so
                // it uses whatever totals SetChargesAndTotal leaves on ObjInvoice. For example, a
                // bill of 1000 with 600 received gives "F", and 1000 received gives "T".
                SetChargesAndTotal();
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // Clean list
                int n = ObjInvoice.InvoiceItemDetail.Count;

                // Lines are removed from the end so each index stays valid; this empties the list,
                // so saving the same form twice does not duplicate invoice lines.
                if (n > 0)
                    for (int i = n - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }

                TransactionLogString = "frmInvoiceDressOrderNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Only rows marked "I" in column 10 with a piece count above zero become invoice
                // lines. Cells that are empty or hold only spaces are skipped.
                for (int Tr = 0; Tr < dataGridView1.Rows.Count; Tr++)
                {
                    // The loop covers every grid row, including the row AddColumns hides, and
                    // reads column 10 without a null check, so each row must have a value there.
                    if (dataGridView1[10, Tr].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction T = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // The piece count is read before the other cells so that rows with zero or
                        // blank pieces are dropped before any other cell is parsed.
                        if (dataGridView1[28, Tr].Value != null && dataGridView1[28, Tr].Value.ToString().Trim() != "")
                        {
                            T.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, Tr].Value.ToString());
                        }
                        if (T.Pcs__IT_Pcs > 0)
                        {
                            // Serial number, id, item id, name, remark, rate type and subtotal are
                            // converted without null checks. Any included row must have them
                            // filled, or the exception stops the rebuild partway through.
                            T.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, Tr].Value.ToString());
                            T.Id__IT_Id = Convert.ToInt64(dataGridView1[1, Tr].Value.ToString()); ;
                            T.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, Tr].Value.ToString());
                            T.ItemName = dataGridView1[5, Tr].Value.ToString();
                            T.Remark1__IT_Remark1 = dataGridView1[21, Tr].Value.ToString();
                            T.OrderId__IT_OrderId = SelectedOrderId;

                            if (dataGridView1[28, Tr].Value != null && dataGridView1[28, Tr].Value.ToString().Trim() != "")
                            {
                                T.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, Tr].Value.ToString());
                            }
                            if (dataGridView1[29, Tr].Value != null && dataGridView1[29, Tr].Value.ToString().Trim() != "")
                            {
                                T.Cut__IT_Cut = Convert.ToDouble(dataGridView1[29, Tr].Value.ToString());
                            }
                            if (dataGridView1[33, Tr].Value != null && dataGridView1[33, Tr].Value.ToString().Trim() != "")
                            {
                                T.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, Tr].Value.ToString());
                            }
                            T.RateType__IT_RateType = dataGridView1[31, Tr].Value.ToString();
                            if (dataGridView1[34, Tr].Value != null && dataGridView1[34, Tr].Value.ToString().Trim() != "")
                            {
                                T.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, Tr].Value.ToString());
                            }
                            // The subtotal is taken from the grid rather than recomputed. For
                            // example, a row with 3 pieces, rate 250 and subtotal 750 becomes a
                            // line with those three values as they are.
                            T.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, Tr].Value.ToString());

                            ObjInvoice.InvoiceItemDetail.Add(T);
                        }
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region FillGrid
        /// <summary>
        /// Rebuilds the grid and loads the saved lines of invoice Id into it. Each transaction i
        /// goes into a new row at index i + 1, just after the hidden first row and ahead of the
        /// rows the layout already created. For example, two saved lines become rows 1 and 2 with
        /// serial numbers 1 and 2.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
             
                AddColumns();
                List<ABM6_Invoice.Defination.InvoiceTransaction> txnInv = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                txnInv = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                blnGridChanged = false;
                for (int i = 0; i < txnInv.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, (i + 1)].Value = (i + 1);
                    // Every loaded row gets the Id argument in column 1, which Set_DataObject
                    // later reads back as the line id.
                    dataGridView1[1, (i + 1)].Value = Id;
                    dataGridView1[2, (i + 1)].Value = txnInv[i].GroupNo; ;
                    dataGridView1[3, (i + 1)].Value = txnInv[i].GrpName;
                    dataGridView1[4, (i + 1)].Value = txnInv[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, (i + 1)].Value = txnInv[i].ItemName.ToString();
                    // Marking the row "I" is what makes Set_DataObject include it when the invoice
                    // is gathered again.
                    dataGridView1[10, (i + 1)].Value = "I";
                    dataGridView1[12, (i + 1)].Value = txnInv[i].OrderId__IT_OrderId.ToString();
                    
                    dataGridView1[21, (i + 1)].Value = txnInv[i].Remark1__IT_Remark1;
                    dataGridView1[31, (i + 1)].Value = txnInv[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, (i + 1)].Value = Convert.ToDouble(txnInv[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, (i + 1)].Value = Convert.ToDouble(txnInv[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, (i + 1)].Value = Convert.ToDouble(txnInv[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, (i + 1)].Value = txnInv[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, (i + 1)].Value = txnInv[i].Rate__IT_Rate.ToString();

                    dataGridView1[35, (i + 1)].Value = txnInv[i].SubTotal__IT_SubTotal.ToString();

                }
                // The grid totals are recalculated only once, after all rows are written, with
                // EditDirectFlag passed through.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);

                blnGridChanged = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region KeyPressValidation

        /// <summary>
        /// Lets a text box accept only digits, backspace and at most one decimal point, by setting
        /// e.Handled to reject any other key. For example, typing "." into "12" is accepted, but
        /// typing "." into "12.5" is rejected. The check looks at the whole current text, so minus
        /// signs and other control keys such as paste shortcuts are rejected too.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8) //8 = Back Space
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.') //8 = Back Space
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

        #endregion

        #region COMBO LOAD

        #region ComboRateList

        /// <summary>
        /// The "------" entry with value 0 is always first and is the default choice; a customer
        /// with no rate list id later matches this entry because 0 is used as its id.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> cmbRl = new List<ABM6_Account.Account>();
                // The accounts come from the rate list group set in the global settings, and each
                // is added with its account id as the item value.
                cmbRl = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");

                cmbratelist.Items.Add(new AmisysItem("------", 0));

                if (cmbRl.Count > 0)
                {
                    for (int n = 0; n < cmbRl.Count; n++)
                    {
                        cmbratelist.Items.Add(new AmisysItem(cmbRl[n].Name__AM_AccName.ToString(), cmbRl[n].Id__AM_AccId));
                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Load

        /// <summary>
        /// Applies the theme and moves focus to the customer picker; the combos and grid are not
        /// filled here.
        /// </summary>
        private void frmInvoiceDressOrderNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();				

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region AlistCustomer

        /// <summary>
        /// Positions the customer list relative to gbWork and limits it to accounts in the customer
        /// group from the global settings.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125; alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the invoice defaults from the chosen customer's account row; it does nothing when
        /// SelId is zero or less or when no row comes back. Fields whose source columns are blank,
        /// such as the agent and commission, keep whatever the form already showed.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {

                        txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();

                        if (dt.Rows[0]["AD_AgentId1"] != null && dt.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dt.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dt.Rows[0]["SubAgent"].ToString();
                        }

                        txtTransport.Text = dt.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dt.Rows[0]["AD_DeliveryAt"].ToString();


                        if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }

                        if (dt.Rows[0]["AD_CreditDays"] != null && dt.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dt.Rows[0]["AD_CreditDays"].ToString();
                        }
                        txtCity.Text = dt.Rows[0]["AD_City"].ToString();

                        #region Discount

                        double Discount = 0;
                        double BalanceAmt = 0;
                        double CreditlimitAmt = 0;

                        if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                        }
                        if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            BalanceAmt = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreditlimitAmt = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                        }

                        // A credit limit of zero or less turns the check off. Otherwise a warning
                        // appears when the closing balance exceeds the limit, for example a limit
                        // of 50000 with 62000 outstanding; the selection is still kept.
                        if (CreditlimitAmt > 0)
                        {
                            if (BalanceAmt > CreditlimitAmt)
                            {
                                string strlimit = "Credit Limit exceeds...!!!"
                                    +Environment.NewLine+ "Credit Limit : " + CreditlimitAmt + " " + Environment.NewLine
                                    + "Outstanding Amount : " + BalanceAmt + " ";
                                MessageBox.Show(strlimit, "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);

                            }
                        }

                        // The customer discount is written only when the company INI flag is "T",
                        // and only into column 34 of the row twenty from the end of the grid, and
                        // only if that cell is visible.
                        string str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                        if (str == "T")
                        {
                            if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible == true)
                            {
                                dataGridView1[34, dataGridView1.Rows.Count - 20].Value = Discount;
                            }
                        }

                        int RateListId=0;
                        if (dt.Rows[0]["AD_RatelistId"] != null && dt.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            RateListId = int.Parse(dt.Rows[0]["AD_RatelistId"].ToString());
                        }

                        // Every rate list entry is compared, so the last entry whose value equals
                        // RateListId is selected. If none matches, the combo text stays as it was.
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            AmisysItem Ac = new AmisysItem();
                            Ac = (AmisysItem)cmbratelist.Items[i];

                            if (Ac.Value == RateListId)
                            {
                                cmbratelist.Text = Ac.Text;
                            }
                        }
                        
                        #endregion

                      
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

        #endregion

        #region Fill_Salesman

        /// <summary>
        /// Fills the sales account combo from the sales group and preselects the account whose id
        /// equals the global sales account. If no id matches, index stays 0 and the first account
        /// is chosen.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                
                string Sid = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                Sid = Program.oGlobal.SalesAcc.ToString();

                // Convert.ToInt64 throws when the configured sales account is not numeric, which
                // leaves the combo cleared and empty.
                Int64 SAccId = Convert.ToInt64(Sid.ToString());

                int index = 0;

                List<ABM6_Account.Account> cmbS1 = new List<ABM6_Account.Account>();
                cmbS1 = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (cmbS1.Count > 0)
                {
                    for (int n = 0; n < cmbS1.Count; n++)
                    {
                        if (SAccId == cmbS1[n].Id__AM_AccId)
                        {
                            index = n;
                        }

                        // Each item carries the account id as its value together with two contact
                        // person fields; Set_DataObject later reads the id and the item's Text3
                        // from the selected entry.
                        cmbSales.Items.Add(new AmisysItem(cmbS1[n].Name__AM_AccName.ToString(), cmbS1[n].Id__AM_AccId, cmbS1[n].AccDetails.ContactPerson1__AD_CtPerson1, 0, cmbS1[n].AccDetails.ContactPerson5__AD_CtPerson5,0));
                    }
                    cmbSales.Text = cmbSales.Items[index].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region AlistAgent

        /// <summary>
        /// Positions the agent list relative to gbWork, sizes it to 420 by 350, and limits it to
        /// the agent group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 580; alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420; alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// The INI value defaults to "T", which checks the box; only an exact "F" unchecks it, and
        /// any other value leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string FlagPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");

                if (FlagPrint == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (FlagPrint == "F")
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
        /// The "--ALL--" entry with value 0 sits at index 0, so the group at list position i is
        /// combo item i + 1. A global item group of 0 selects "--ALL--". A nonzero id that matches
        /// no group leaves the text unchanged, and an empty list leaves only "--ALL--" and selects
        /// nothing.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ObjIG = new List<ABM6_Item.ItemGroup>();
                ObjIG = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ObjIG.Count > 0)
                {
                    for (int i = 0; i < ObjIG.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjIG[i].Name__IM_ItemName.ToString(), ObjIG[i].Id__IM_ItemId));
                        if (ObjIG[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {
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

        #endregion

        /// <summary>
        /// Clears all rows and columns and rebuilds the layout from the "SalesInvoiceNew" grid
        /// settings. With user row adding turned off, Rows.Count counts only real rows, which the
        /// loops and offsets elsewhere depend on.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);

                blnGridChanged = true;
                // Hiding row 0 needs the layout call to have created at least one row; otherwise
                // the exception is caught and reported.
                dataGridView1.Rows[0].Visible = false;
                int count = dataGridView1.Rows.Count;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
