/*
 * Backs a Windows Forms screen for jobwork purchase invoices: it fills the sales-account and
 * item-group combo boxes, builds the item grid, adds item rows from the entry controls, reloads
 * the rows of a saved invoice, and copies the header controls and grid rows into one reused
 * Purchase object. The grid is the shared state: AddColumns builds it with a hidden row 0, item
 * rows go in from index 1, column 10 holds "I" on item rows, and columns 28, 33, 34 and 35 hold
 * pieces, quantity, rate and amount. AddColumns must run before Fillgv or SetAddItemNew, and
 * Set_DataObject copies only the "I" rows. Every method catches its own exceptions, shows the
 * message and writes it to the exception log, so a failure leaves the work done up to that point
 * in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Item;
using LorraTor;
using ClassLibrary1;
using System.Data.SqlClient;
using System.Drawing.Printing;
using Weldano;
using Microsoft.VisualBasic;
using System.Diagnostics;
using System.Reflection;



namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseMATNew : Form
    {
        private String LogMessage; 
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;

        #region Controls

        private GroupBox gbMain;
        private Panel pnlFooter;
        private CheckBox chkPrintPreview;
        private Button btnCancel;
        private Button btnSave;
        private GroupBox gbWork;
        private TextBox txtDeliveryAt;
        private Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private Label label20;
        private Label label19;
        private TextBox txtBaleNo;
        private TextBox txtCity;
        private TextBox txtid;
        private GroupBox groupBox2;
        private DataGridView dataGridView1;
        private GroupBox groupBox1;
        private Label label22;
        private Label label13;
        private TextBox txtPcs;
        private Label label15;
        private Label label12;
        private Button btnAdd;
        private TextBox txtRate;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private Label label16;
        private Label label14;
        private ObbeNix.ObbeNix alstDesign;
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
        private Panel pnlHeader;
        private Label lblHeader;
        private TextBox txtPurchaseInvNo;
        private Label label23;
        private TextBox txtTotal;
        private TextBox txtP;
        private ComboBox cmbsales;
        private ComboBox cmbCashCredit;
        private Label label40;
        private TextBox txtTransport;
        private Label label25;
        private ComboBox cmbPCSMtrs;
        private Label label17;
        private Label label26;
        private TextBox txtNoOfBale;
        private ObbeNix.ObbeNix alstSupp;
        private Label label18;
        private TextBox txtFaint;
        private TextBox txtDamagedPcs;
        private TextBox txtMeterQty;
        private Label label24;
        private Label label27;
        private Label label28;
        private Label label29;
        private ComboBox cmbTDS;
        private Label label30;
        private Label label31;
        private TextBox txtJobID;
        private TextBox txtpymtdays;
        private Label label32;
        private Label lblRcvd;
        private TextBox txtRcvdAmt;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// The data-layer objects are built by field initializers from Program.MyCmp2 and
        /// Program.oGlobal, so both must be set before the form is constructed.
        /// </summary>
        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// This single Purchase object is reused: each call to Set_DataObject overwrites its header
        /// fields and rebuilds its item list, and any field that call does not set keeps its
        /// earlier value.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();

        #region Properties

        public String Flag = "N";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New"; any other value keeps the
        /// entry date already on ObjInvoice.
        /// </summary>
        public String SaveFlag = "New";
        /// <summary>
        /// Set to false while Fillgv and AddColumns rebuild or fill the grid, and set back to true
        /// once they finish.
        /// </summary>
        private bool blnGridChanged = false;
        public String strJobworkId = "";
        public String DirectFlag = "F";
        public int SelectedJobworkNo = 0;
        public String Suffix = "";
        
        #endregion

        public frmJobworkPurchaseMATNew()
        {
            InitializeComponent();
        }

        #region Choose Sales Account
        /// <summary>
        /// Loads the accounts for the configured jobwork purchase account id and lists only those
        /// whose id is positive and equal to that setting, so at most the matching account is
        /// offered and the first entry is selected.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbsales.Items.Clear();
                string SalesAcc = "0";
                // The configured account id is passed as a string to ReadAccountAll and is also
                // the value each returned account is compared against.
                SalesAcc = Program.oGlobal.jobworkpurchaseAcc.ToString();
                
                List<ABM6_Account.Account> ListAccount = new List<ABM6_Account.Account>();

                ListAccount = Program.ObjAccountDL.ReadAccountAll(SalesAcc.ToString());
                if (ListAccount.Count > 0)
                {
                    for (int i = 0; i < ListAccount.Count; i++)
                    {
                        if (ListAccount[i].Id__AM_AccId > 0)
                        {
                            if (ListAccount[i].Id__AM_AccId.ToString() == Program.oGlobal.jobworkpurchaseAcc.ToString())
                            {
                                cmbsales.Items.Add(new AmisysItem(ListAccount[i].Name__AM_AccName.ToString(), ListAccount[i].Id__AM_AccId));
                            }
                        }
                    }
                }
                // An empty list means the setting matches no account; the user is warned and
                // nothing is selected, so Set_DataObject later fails on the null selected item of
                // cmbsales.
                if (cmbsales.Items.Count > 0)
                {
                    cmbsales.Text = cmbsales.Items[0].ToString();
                }
                else
                {
                    MessageBox.Show("Set Variable - Jobwork Purchase A/C", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region  Choose GRP

        /// <summary>
        /// Adds one combo entry per item group, holding the group name and id, and selects the
        /// first; entries are appended to any already present, because the list is not cleared
        /// first.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            // Filling the group's list
            try
            {
                List<ItemGroup> ListItemGroup = new List<ItemGroup>();
                ListItemGroup = Program.ObjItemDL.ComboItemGroup();

                if (ListItemGroup.Count > 0)
                {
                    for (int i = 0; i < ListItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ListItemGroup[i].Name__IM_ItemName.ToString(), ListItemGroup[i].Id__IM_ItemId));
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region Set Master and Transaction for Object

        /// <summary>
        /// Both log strings are fields: MasterLogString is appended to and never cleared in the
        /// shown code, so it grows with each call, while TransactionLogString is reset at the start
        /// of each transaction pass.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";

        /// <summary>
        /// Copies the header controls into ObjInvoice, calls SetChargesAndTotal, sets the cleared
        /// flag, then replaces the item list with one PurchaseTransaction for each grid row marked
        /// "I".
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                MasterLogString += "Master Set_DataObject Start : ";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.SuppId__IM_SuppId = alstSupp.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                
                #region Set Master Object
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number; the catch below
                // reports it and leaves ObjInvoice only partly filled.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the Date part of the value drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanId__IM_ChallanIds = txtJobID.Text.ToString();

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                // Reads the full account of the selected customer; its printing address becomes
                // the invoice customer address further down.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64( alstCustomer.SelId));
                // Both TDSAccId and OrderId take the value of the selected cmbTDS item, so a TDS
                // entry must be selected or the cast result is null and the Value access throws.
                ObjInvoice.TDSAccId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.OrderId__IM_OrderId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including
                // empty, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The selected sales account value is converted to a string and parsed back to
                // int, so cmbsales needs a selected item with a numeric value.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";
                
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                // NetAmt takes ReceivedAmount as it stands at this point, before
                // SetChargesAndTotal is called below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // The bale count is set only when the box is not empty; an empty box keeps
                // whatever count the reused ObjInvoice already holds.
                if (txtNoOfBale.Text != null && txtNoOfBale.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt64( int.Parse(txtNoOfBale.Text.ToString()));
                }
                    
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                SetChargesAndTotal();
                // The invoice counts as cleared only when the received amount covers the bill: a
                // bill of 1000 with 400 received gives "F", and 1000 with 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // Removing from the last index down to 0 empties the list without shifting the
                // positions still to be removed.
                int cc = ObjInvoice.InvoiceItemDetail.Count;
                if (cc > 0)
                {
                    for (int i = cc - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                #endregion

                #region Set Transaction Object
                TransactionLogString = "frmJobworkPurchaseMATNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                
                // Walks every grid row but copies only those with "I" in column 10, so the hidden
                // row 0 and any other rows are skipped.
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    // A null Value in column 10 of any row makes ToString throw, and the catch
                    // stops the copy partway through the rows.
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        #region
                        ABM6_Invoice.Defination.PurchaseTransaction ObjInvoiceTransaction = new ABM6_Invoice.Defination.PurchaseTransaction();

                        ObjInvoiceTransaction.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, j].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, j].Value.ToString() + " ,";
                        ObjInvoiceTransaction.Id__IT_Id = Convert.ToInt64(dataGridView1[1, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, j].Value.ToString() + " ,";
                        ObjInvoiceTransaction.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, j].Value.ToString() + " ,";
                        ObjInvoiceTransaction.ItemName = dataGridView1[5, j].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, j].Value.ToString() + " ,";
                        ObjInvoiceTransaction.Remark1__IT_Remark1 = dataGridView1[6, j].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, j].Value.ToString() + " ,";
                        ObjInvoiceTransaction.Desc2__IT_Desc2 = dataGridView1[7, j].Value.ToString();
                        ObjInvoiceTransaction.Desc3__IT_Desc3 = dataGridView1[8, j].Value.ToString();
                        ObjInvoiceTransaction.Desc4__IT_Desc4 = dataGridView1[9, j].Value.ToString();
                        // Pieces and stock quantity both come from column 28, while metres and
                        // invoice quantity both come from column 33.
                        ObjInvoiceTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, j].Value.ToString() + " ,";
                        ObjInvoiceTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[33, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, j].Value.ToString() + " ,";
                        ObjInvoiceTransaction.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[28, j].Value.ToString());
                        ObjInvoiceTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, j].Value.ToString() + " ,";
                        ObjInvoiceTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, j].Value.ToString() + " ,";
                        ObjInvoiceTransaction.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, j].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, j].Value.ToString() + " ,";
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvoiceTransaction);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // The log string is written after each row without being reset, so each
                        // write repeats the rows logged before it.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                        #endregion

                    }
                }

                #endregion

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
         #endregion

        #region Show Items in Grid for Edit than Delete
        /// <summary>
        /// Reloads the saved transactions of invoice Id into the grid from row 1 onward, keeping
        /// the hidden row 0, and then calls InvoiceGridCalculate on the whole grid.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<PurchaseTransaction> ListPurchaseTransaction = new List<PurchaseTransaction>();
                // When the list is empty no rows are inserted, but InvoiceGridCalculate still runs
                // and blnGridChanged still ends as true.
                ListPurchaseTransaction = ObjPurchaseDL.Read_TransactionNew(Id);
                blnGridChanged = false;

                for (int i = 0; i < ListPurchaseTransaction.Count; i++)
                {
                    // Row i+1 holds transaction i, so with two transactions they fill rows 1 and 2
                    // and carry serial numbers 1 and 2.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    
                    // Column 1 receives the invoice id passed in, the same value on every row.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = ListPurchaseTransaction[i].GroupNo;
                    dataGridView1[3, i + 1].Value = ListPurchaseTransaction[i].GrpName;
                    
                    dataGridView1[4, i + 1].Value = ListPurchaseTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ListPurchaseTransaction[i].ItemName.ToString();
                    // The "I" marker is what lets SetAddItemNew and Set_DataObject treat this row
                    // as an item row.
                    dataGridView1[10, i + 1].Value = "I";
                   

                    dataGridView1[6, i + 1].Value = ListPurchaseTransaction[i].Remark1__IT_Remark1.ToString();
                    dataGridView1[7, i + 1].Value = ListPurchaseTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = ListPurchaseTransaction[i].Desc3__IT_Desc3;
                    dataGridView1[9, i + 1].Value = ListPurchaseTransaction[i].Desc4__IT_Desc4;                    
                    // Invoice quantity goes to column 33 and pieces to column 28, the two columns
                    // Set_DataObject reads back; metres go to column 29.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ListPurchaseTransaction[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ListPurchaseTransaction[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ListPurchaseTransaction[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[32, i + 1].Value = ListPurchaseTransaction[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[34, i + 1].Value = ListPurchaseTransaction[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ListPurchaseTransaction[i].SubTotal__IT_SubTotal.ToString();

                    // Read on each pass, so once the loop ends txtP and txtTotal show columns 28
                    // and 35 of whatever row is last in the grid.
                    int kk = dataGridView1.Rows.Count ;
                    txtP.Text = dataGridView1[28, kk - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, kk - 1].Value.ToString();
                }
                
                AmiGridView.InvoiceGridCalculate(ref dataGridView1 , "F");

                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region For PrintPreview
        /// <summary>
        /// Reads the PrintPreview key from the PurchaseJobworkNewProcess section of the company INI
        /// file, with "T" as the default, and sets the check box from it.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                String Value = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkNewProcess", "PrintPreview", "T");


                // Only "T" and "F" change the box; any other value leaves it as it was.
                if (Value == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Value == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Key Press Event Process
        /// <summary>
        /// Keeps a text box numeric as keys are typed: digits and backspace (char 8) always pass,
        /// and a decimal point passes only while the text has none yet.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a point, a further '.' is rejected: in "12.5" another point
                // is blocked, while in "125" one point is accepted.
                if (t.Text.Contains('.'))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Columns in Grid
        /// <summary>
        /// Clears all rows and columns, then lets SetGridViewInvoice build the layout for the
        /// PurchaseJobworkNewProcess setting, with full-row selection and no user-added rows.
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
                AmiGridView.SetGridViewInvoice("PurchaseJobworkNewProcess", ref dataGridView1);

                blnGridChanged = true;
                // Row 0 must exist after SetGridViewInvoice, or this line throws; it is hidden,
                // and the other grid code starts item rows at index 1 to leave it in place.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Duplicate Item

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dia = MessageBox.Show("Do You want to allow Duplicate Item ", " ",
                                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dia == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region For setting Add Item
        /// <summary>
        /// Validates the selected item and the entry boxes, inserts a new item row right after the
        /// existing item rows, and fills its columns along with the amount of pieces times rate.
        /// </summary>
        public  void SetAddItemNew()
        {
            try
            {
                int i;
                // j is the row count taken before the insert, so after the insert it is the index
                // of the last grid row.
                int j = dataGridView1.Rows.Count;
                int Lastindex = 1;
                String DupFlag = "";
                // A row counts as a duplicate when it is marked "I" and column 4 holds the same
                // item id, compared as strings.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            DupFlag = "T";
                        }
                    }
                }
                // Answering No returns focus to the item list without adding; Yes goes on to add
                // the duplicate row.
                if (DupFlag.ToString() == "T")
                {
                    DialogResult dia = MessageBox.Show("Do You want to allow Duplicate Item ", " ",
                                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dia != System.Windows.Forms.DialogResult.No)
                    {

                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }


                }
                // Empty pieces or rate boxes are set to "0", so they reach the zero-value prompt
                // instead of a parse error; non-numeric text still throws and is reported by the
                // catch.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dia = MessageBox.Show("Do You want to allow Zero Value ", " ",
                                                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dia != System.Windows.Forms.DialogResult.No)
                    {

                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }

                }

                // Lastindex starts at 1 for the hidden row 0 and goes up by one per item row: with
                // three item rows at 1 to 3 it ends at 4, the row just after them.
                for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        Lastindex = Lastindex + 1;
                    }
                }

                dataGridView1.Rows.Insert(Lastindex, 1);
                dataGridView1[0, Lastindex].Value = Lastindex;
                dataGridView1[1, Lastindex].Value = alstCustomer.SelId;
                dataGridView1[2, Lastindex].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Lastindex].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Lastindex].Value = alstItem.SelId;
                dataGridView1[5, Lastindex].Value = alstItem.SelText;
                dataGridView1[6, Lastindex].Value = txtItemRemarks.Text.ToString();
                // Column 7 keeps the pieces text exactly as typed, while columns 28 and 33 take
                // its parsed number.
                dataGridView1[7, Lastindex].Value = txtPcs.Text.ToString();
                dataGridView1[8, Lastindex].Value = txtDamagedPcs.Text.ToString();
                dataGridView1[9, Lastindex].Value = txtFaint.Text.ToString();
                dataGridView1[10, Lastindex].Value = "I";
                dataGridView1[28, Lastindex].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, Lastindex].Value = "P";
                dataGridView1[33, Lastindex].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Lastindex].Value = double.Parse(txtRate.Text);
                double PCS = Convert.ToDouble(txtPcs.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                // The amount is pieces times rate, so 10 pieces at 25.5 store "255" in column 35.
                double Amt = PCS * Rate;
                dataGridView1[35, Lastindex].Value = Amt.ToString();

                // The current cell moves to the last row first and then to the new row, which
                // leaves the new row's first cell current.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, Lastindex];
                // These read row j, the last grid row after the insert, which is the new row only
                // when no rows follow the item rows.
                txtP.Text = dataGridView1[28, j].Value.ToString();
                txtTotal.Text = dataGridView1[35, j].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
    
}
