/*
 * Builds and edits a jobwork purchase invoice in a Windows Forms form, with header fields and an
 * item grid. AddColumns lays out the grid through AmiGridView and hides row 0, so Fillgv (loading
 * stored rows in edit mode) and SetAddItemNew (adding a typed item) both place item rows from
 * index 1 onward and mark each with "I" in column 10. Set_DataObject then copies the header
 * controls into the shared ObjInvoice and rebuilds its item list from every "I" row. Grid column
 * positions 0 to 35 are shared by all three methods, so the layout must exist before rows are
 * filled or read. Company INI settings decide the print preview default and how the sales account
 * combo is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.DataLayer;
using ABM6_Account;
using ABM6_Item;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ClassLibrary1;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseDALLALIANew : Form
    {
        #region Declarations

        /// <summary>
        /// Holds the most recent error text, built in each catch block from the form name, the
        /// method name, the exception message and its source, then shown to the user and written to
        /// the exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// SaveFlag "New" is the only value that makes Set_DataObject stamp the entry date; any
        /// other value keeps the entry date already on ObjInvoice.
        /// </summary>
        public string Flag = "N", SaveFlag = "New";
        public int IntRow;
        public long GvId;
        public long ItemId;
        public int GrpId;
        public int DesginId;

        /// <summary>
        /// Set to false while AddColumns and Fillgv rebuild or fill the grid, and set back to true
        /// once they finish.
        /// </summary>
        bool blnGridChanged = false;
        public string strJobworkId = "";
        public string DirectFlag = "F";
        public int SelectedJobworkNo = 0;
        public string Suffix = "";

         /// <summary>
         /// Set_DataObject appends header values to MasterLogString and grid row values to
         /// TransactionLogString, and writes both to the log as it goes.
         /// </summary>
         public string MasterLogString = "", TransactionLogString = "";

        /// <summary>
        /// ObjInvoice is the single invoice object this form fills; Set_DataObject writes into it,
        /// and its item list is emptied and rebuilt on every call.
        /// </summary>
        baseAccount ObjAccount = new baseAccount();
        Purchase ObjInvoice = new Purchase();

        /// <summary>
        /// Both data layer objects are created with the program-wide company and global settings as
        /// soon as the form instance is constructed.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        PurchaseDL ObjPurchaseDL = new PurchaseDL(Program.MyCmp2, Program.oGlobal);

        #endregion

        #region Controls

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label21;
        private ObbeNix.ObbeNix alstHaste;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private ObbeNix.ObbeNix alstDesign;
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
        private ObbeNix.ObbeNix alstAgent;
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
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtNoOfBale;
        private ObbeNix.ObbeNix alstSupp;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtFaint;
        private System.Windows.Forms.TextBox txtDamagedPcs;
        private System.Windows.Forms.TextBox txtMeterQty;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.ComboBox cmbTDS;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtJobID;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        /// <summary>
        /// Item picker; SetAddItemNew reads its SelId, SelText, SelGroupId and SelGroup to fill the
        /// new grid row, and checks SelId against column 4 to detect duplicates.
        /// </summary>
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Constructor

        public frmJobworkPurchaseDALLALIANew()
        {
            // Creates the controls declared above; every other method touches these controls, so
            // this must run first.
            InitializeComponent();
        }

        #endregion

        #region FunctionForSave

        /// <summary>
        /// This function is used for Fill All Data from form to Purchase Class
        /// </summary>
        /// <returns>Return type of this function is void</returns>
        public void Set_DataObject()
        {
            try
            {
                // The method name is taken through reflection, so the start and end log lines
                // always match the running method.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account Accounts = new ABM6_Account.Account();

                //Master

                MasterLogString = MasterLogString + "Master Set_DataObject Start : ";

                // The customer and supplier pickers supply only their selected ids here; the
                // customer id is used again below to read the account for its printing address.
                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;   //Customer Account Id
                ObjInvoice.SuppId__IM_SuppId = alstSupp.SelId;      //Supplier ID
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;


                // int.Parse throws on an empty or non-numeric invoice number; the catch block then
                // shows and logs the error, and ObjInvoice keeps only the fields assigned before
                // that point.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);                    //Invoice No.
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                // Only a new invoice gets an entry date, while the modified date below is
                // refreshed on every call, so an edited invoice keeps its first entry date.
                if (SaveFlag == "New") 
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now; 
                // Taking the date part of the picked value drops the time of day, so only the
                // calendar date is stored, whatever the current culture.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;

                // The job id text box feeds the challan ids field, while the challan number below
                // comes from its own text box.
                ObjInvoice.ChallanId__IM_ChallanIds = txtJobID.Text.ToString();

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;                 //Jobwork Challan No . .
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";


                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";


                // As with the invoice date, only the date part of the challan and LR pickers is
                // stored.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                // The customer account is read fresh from the account data layer so the printing
                // address saved on the invoice is the one currently on that account.
                Accounts = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                // Casting SelectedItem to AmisysItem means a TDS entry must be selected; with none
                // selected the cast result is null and reading Value throws, which the catch block
                // reports.
                ObjInvoice.TDSAccId = ((AmisysItem)cmbTDS.SelectedItem).Value;   //Account Id

                // The payment days box must hold a whole number; an empty box makes int.Parse
                // throw.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());

                ObjInvoice.OrderId__IM_OrderId = ((AmisysItem)cmbTDS.SelectedItem).Value;

                ObjInvoice.CustomerAdd__IM_CustAdd = Accounts.AccDetails.PrintingAddress__AD_PrintingAddress;           //Customer Address
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";


                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including an
                // empty combo, is saved as "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // The sales account id is the Value of the selected AmisysItem, turned into text
                // and parsed as an int, so fill_comboSales must have put at least one item in the
                // combo and one must be selected.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());    //Sales Account No

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;         //Agent Account ID
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";


                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString = MasterLogString + ObjInvoice.TransportName__IM_Transport + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + ObjInvoice.DeliveryAt__IM_DeliveryAt + " ,";


                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;     //Remark 1
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                // Net amount is copied from the received amount here, before SetChargesAndTotal is
                // called below.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                // A blank bale count is skipped rather than parsed, so it leaves whatever value
                // ObjInvoice already held instead of throwing.
                if (txtNoOfBale.Text != null && txtNoOfBale.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBale.Text.ToString());
                }

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // SetChargesAndTotal runs before the cleared test so the test compares the bill
                // amount as it stands after that call.
                SetChargesAndTotal();

                // The invoice is marked cleared only when the received amount covers the bill: a
                // bill of 1000 with 1000 received gives "T", with 999 received gives "F".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Existing item details are removed from the last index down to 0, so each removal
                // leaves the indexes still to be visited unchanged; the list is then rebuilt
                // purely from the grid.
                int intRowCount = ObjInvoice.InvoiceItemDetail.Count;

                if (intRowCount > 0)
                {
                    for (int intRow = intRowCount - 1; intRow >= 0; intRow--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[intRow]);
                    }
                }
                TransactionLogString = "frmJobworkPurchaseDALLALIANew ~ Set_DataObject Set Transaction Data   Start. ";

                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every grid row is visited, including the hidden row 0, but only rows marked "I"
                // in column 10 become transactions; a cell whose Value is null makes ToString
                // throw.
                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    if (dataGridView1[10, intRow].Value.ToString() == "I")
                    {
                        PurchaseTransaction PurchaseTransactions = new PurchaseTransaction();

                        // Column map used on save: 0 serial number, 1 id, 4 item id, 5 item name,
                        // 6 remark, 7 to 9 the extra descriptions, 28 pieces, 33 metres, 34 rate,
                        // 35 subtotal.
                        PurchaseTransactions.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, intRow].Value.ToString() + " ,";
                        PurchaseTransactions.Id__IT_Id = Convert.ToInt64(dataGridView1[1, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, intRow].Value.ToString() + " ,";     
                        PurchaseTransactions.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, intRow].Value.ToString() + " ,";
                        PurchaseTransactions.ItemName = dataGridView1[5, intRow].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, intRow].Value.ToString() + " ,";
                        PurchaseTransactions.Remark1__IT_Remark1 = dataGridView1[6, intRow].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, intRow].Value.ToString() + " ,";
                        PurchaseTransactions.Desc2__IT_Desc2 = dataGridView1[7, intRow].Value.ToString();

                        PurchaseTransactions.Desc3__IT_Desc3 = dataGridView1[8, intRow].Value.ToString();
                        PurchaseTransactions.Desc4__IT_Desc4 = dataGridView1[9, intRow].Value.ToString();
                        PurchaseTransactions.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, intRow].Value.ToString() + " ,"; 
                        PurchaseTransactions.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[33, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, intRow].Value.ToString() + " ,";
                        // Stock quantity is taken from the same column as pieces (28), and invoice
                        // quantity from the same column as metres (33).
                        PurchaseTransactions.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[28, intRow].Value.ToString());
                        PurchaseTransactions.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, intRow].Value.ToString() + " ,";
                        PurchaseTransactions.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, intRow].Value.ToString() + " ,";
                        PurchaseTransactions.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, intRow].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, intRow].Value.ToString() + " ,";
                               
                        ObjInvoice.InvoiceItemDetail.Add(PurchaseTransactions);

                        TransactionLogString = TransactionLogString + " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";

                        // The transaction log string is never reset inside the loop, so each write
                        // repeats every earlier row as well as the current one.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This function is used for Fill Current Bill GridView in Edit Mode
        /// </summary>
        /// <returns>Return type of this function is void</returns>
        public void Fillgv(long Id)
        {
            try
            {
                List<PurchaseTransaction> term = new List<PurchaseTransaction>();
                // Loads all stored transaction rows for the given invoice id from the purchase
                // data layer.
                term = ObjPurchaseDL.Read_TransactionNew(Id);  //Get All Record From The Transaction Table

                // The flag stays false while rows are inserted, and is set back only after the
                // grid calculation below.
                blnGridChanged = false;

                for (int intRow = 0; intRow < term.Count; intRow++)         //Loop Until All Record Is Filled In Grid
                {
                  
                    // Stored row k goes to grid index k + 1 because index 0 is the hidden row from
                    // AddColumns; three stored rows land at indexes 1, 2 and 3 with serial numbers
                    // 1, 2 and 3. Rows.Insert needs the index to be no greater than the current
                    // row count, so AddColumns must run first.
                    dataGridView1.Rows.Insert(intRow + 1, 1);
                    dataGridView1[0, intRow + 1].Value = intRow + 1;
                    // Column 1 receives the invoice id passed in, so every loaded row carries the
                    // same value there.
                    dataGridView1[1, intRow + 1].Value = Id;                                                //itemtransId
                    dataGridView1[2, intRow + 1].Value = term[intRow].GroupNo;                              //groupId
                    dataGridView1[3, intRow + 1].Value = term[intRow].GrpName;                              //groupname
                    dataGridView1[4, intRow + 1].Value = term[intRow].ItemId__IT_ItemId.ToString();         //itemId
                    dataGridView1[5, intRow + 1].Value = term[intRow].ItemName.ToString();                  //itemName
                    // The "I" marker is what Set_DataObject and SetAddItemNew look for, so loaded
                    // rows are saved again and counted when a new item is added.
                    dataGridView1[10, intRow + 1].Value = "I";

                    dataGridView1[6, intRow + 1].Value = term[intRow].Remark1__IT_Remark1.ToString();        //Remark
                    dataGridView1[7, intRow + 1].Value = term[intRow].Desc2__IT_Desc2;
                    dataGridView1[8, intRow + 1].Value = term[intRow].Desc3__IT_Desc3;
                    dataGridView1[9, intRow + 1].Value = term[intRow].Desc4__IT_Desc4;


                    // Column 33 gets the invoice quantity, 28 the pieces and 29 the metres; on
                    // save, Set_DataObject reads metres from column 33.
                    dataGridView1[33, intRow + 1].Value = Convert.ToDouble(term[intRow].InvQty__IT_InvQty.ToString());  
                    dataGridView1[28, intRow + 1].Value = Convert.ToDouble(term[intRow].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, intRow + 1].Value = Convert.ToDouble(term[intRow].Mtrs__IT_Mtrs.ToString());



                    // Column 31 gets "P", the same marker SetAddItemNew writes.
                    dataGridView1[31, intRow + 1].Value = "P";  

                    dataGridView1[32, intRow + 1].Value = term[intRow].InvQty__IT_InvQty.ToString();       // other qty



                    dataGridView1[34, intRow + 1].Value = term[intRow].Rate__IT_Rate.ToString();            //Rate
                    dataGridView1[35, intRow + 1].Value = term[intRow].SubTotal__IT_SubTotal.ToString();    //SubTotal
                    // The summary boxes are overwritten on each pass with the pieces and subtotal
                    // of the last grid row, so after the loop they show the values of the final
                    // row.
                    int j = dataGridView1.Rows.Count;

                    txtP.Text = dataGridView1[28, j - 1].Value.ToString();  
                    txtTotal.Text = dataGridView1[35, j - 1].Value.ToString();
                }
                // The grid calculation runs once, after all rows are in place, with "F" as its
                // second argument.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }       

        #endregion
        #region FormForAll

        /// <summary>
        /// This function is used for allowing only numeric input in a TextBox
        /// </summary>
        /// <returns>Return type of this function is void</returns>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {               
                // Codes 48 to 57 are the digits 0 to 9, 8 is backspace and 46 is the full stop.
                // Once the text already holds a full stop, only digits and backspace pass, so "12"
                // accepts "." but "12.5" rejects another; a minus sign is always rejected.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) )
                    {
                        // Setting Handled to true stops the character from reaching the text box.
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This function is used for Fill Print Preview CheckBox
        /// </summary>
        /// <returns>Return type of this function is void</returns>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key from the PurchaseJobworkNewProcess section of the
                // company INI file, passing "T" as the last argument.
                string temp = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkNewProcess", "PrintPreview", "T");

                // Only "T" or "F" change the check box; any other value leaves it in the state set
                // by the designer.
                if (temp == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (temp == "F")
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This function is used for Fill fill_comboSales
        /// </summary>
        /// <returns>Return type of this function is void</returns>
        public void fill_comboSales()
        {
            try
            {

                // The combo is cleared first, so calling this again reloads it instead of adding
                // duplicates.
                cmbsales.Items.Clear();

                string strAccountno = "0";
                strAccountno = Program.oGlobal.jobworkpurchaseAcc.ToString();

                List<ABM6_Account.Account> terms = new List<ABM6_Account.Account>();

                // The SingleSalesAcc setting picks the source: "T" limits the combo to the
                // configured jobwork purchase account, any other value lists the accounts of the
                // direct expense group.
                string strsingleaccount = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkNewProcess", "SingleSalesAcc", "T");

                if (strsingleaccount == "T")
                {
                    // The configured jobwork purchase account number is passed as text to
                    // ReadAccountAll, and each returned account is then compared with that number.
                    terms = Program.ObjAccountDL.ReadAccountAll(strAccountno.ToString());

                    if (terms.Count > 0)
                    {
                        for (int j = 0; j < terms.Count; j++)
                        {
                            // Accounts with an id of 0 or below are passed over without a message.
                            if (terms[j].Id__AM_AccId > 0)
                            {
                                // Each positive-id account equal to the configured one is added
                                // and shown as the combo text; the first positive-id account that
                                // differs shows the warning and ends the method, keeping whatever
                                // was added before it.
                                if (terms[j].Id__AM_AccId.ToString() == Program.oGlobal.jobworkpurchaseAcc.ToString())
                                {
                                    cmbsales.Items.Add(new AmisysItem(terms[j].Name__AM_AccName.ToString(), terms[j].Id__AM_AccId));
                                    cmbsales.Text = cmbsales.Items[0].ToString();
                                }
                                else
                                {
                                    MessageBox.Show("Set Variable - Jobwork Purchase A/C", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Accounts are read by the direct expense group number with "J" as the third
                    // argument, and each item also carries the account's first contact person.
                    terms = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpDirectExp.ToString(), "", "J", "");

                    if (terms.Count > 0)
                    {
                        for (int j = 0; j < terms.Count; j++)
                        {
                            cmbsales.Items.Add(new AmisysItem(terms[j].Name__AM_AccName.ToString(), terms[j].Id__AM_AccId, terms[j].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        }
                    // The first listed account becomes the combo text once all items are added.
                    cmbsales.Text = cmbsales.Items[0].ToString();
                    }
                    else
                    {
                        // With no accounts found the combo is left empty and a warning asks for an
                        // account to be added under direct expense.
                        MessageBox.Show("Add New Account In Direct Expense", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This function is used for Fill Combo Item Group
        /// </summary>
        /// <returns>Return type of this function is void</returns>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> terms = new List<ItemGroup>();

                // Item groups come from the item data layer; "--ALL--" with value 0 is always
                // added first, ahead of the real groups.
                terms = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));

                if (terms.Count > 0)
                {
                    for (int j = 0; j < terms.Count; j++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(terms[j].Name__IM_ItemName.ToString(), terms[j].Id__IM_ItemId));
                    }
                    // The combo text is set to "--ALL--" only when at least one group was found.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// This function is used for Design Dataggridview
        /// </summary>
        /// <returns>Return type of this function is void</returns>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                // Rows are cleared before columns, and the grid is then rebuilt from the
                // PurchaseJobworkNewProcess layout, which defines every column index read and
                // written elsewhere on this form.
                dataGridView1.Rows.Clear();     //clear all the rows of dataGridView1

                dataGridView1.Columns.Clear();  //clear all the Columns of dataGridView1

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // With no user-added row, the only rows in the grid are the ones the code inserts.
                dataGridView1.AllowUserToAddRows = false;

                AmiGridView.SetGridViewInvoice("PurchaseJobworkNewProcess", ref dataGridView1);

                blnGridChanged = true;
                // Row 0 is hidden, which is why Fillgv and SetAddItemNew start item rows at index
                // 1; if the layout call leaves no rows, reading Rows[0] throws and the catch block
                // reports it.
                dataGridView1.Rows[0].Visible = false;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This function is used for asking whether a Duplicate Item is allowed
        /// </summary>
        /// <returns>Return type of this function is void</returns>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dr2 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dr2 != DialogResult.No)
                {
                }
                else
                {
                    return;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This function is used for Set Value Of Add Item Button
        /// </summary>
        /// <returns>Return type of this function is void</returns>
        public void SetAddItemNew()
        {
            try
            {
                int j;
                int intRow = 1;
                string flag = "";

                // The row count before the insert is kept in gi and used at the end to read the
                // newly added row.
                int gi = dataGridView1.Rows.Count;

                // An item already on an "I" row is detected by comparing column 4 with the
                // picker's selected id as text.
                for (j = 0; j < gi; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        {
                            flag = "T";
                        }

                    }
                }

                if (flag.ToString() == "T")
                {
                    // Answering No returns focus to the item picker and adds nothing; any other
                    // answer carries on with the add.
                    DialogResult dr2 = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dr2 != DialogResult.No)
                    {
                    }
                    else
                    {
                        ((Control)alstItem).Focus();
                        return;
                    }
                }
                // Blank pieces or rate are written back into the boxes as "0", so the user sees
                // the zero that is about to be checked.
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
                    DialogResult dr2 = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dr2 != DialogResult.No)
                    {
                    }
                    else
                    {
                        ((Control)alstItem).Focus();
                        return;
                    }
                }

                // Counting starts at 1 for the hidden row 0 and adds one for each "I" row, so with
                // two items already present intRow becomes 3 and the new row goes to index 3 with
                // serial number 3, directly after the existing items.
                for (j = 0; j <= dataGridView1.Rows.Count - 1; j++)
                {

                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        intRow++;
                    }
                }

               

                dataGridView1.Rows.Insert(intRow, 1);

                dataGridView1[0, intRow].Value = intRow;                                                //1-serialno
                // Column 1 of a new row gets the customer's selected id.
                dataGridView1[1, intRow].Value = alstCustomer.SelId;                                      //Id
                dataGridView1[2, intRow].Value = alstItem.SelGroupId.ToString();                             //SP_Group_No
                dataGridView1[3, intRow].Value = alstItem.SelGroup.ToString();                               //Group_Name
                dataGridView1[4, intRow].Value = alstItem.SelId;                                           //ItemMaster ID
                dataGridView1[5, intRow].Value = alstItem.SelText;             //ItemName
                dataGridView1[6, intRow].Value = txtItemRemarks.Text.ToString();                                                //Remark
                // The pieces, damaged pieces and faint texts go into columns 7, 8 and 9, which
                // Set_DataObject saves as the second, third and fourth descriptions.
                dataGridView1[7, intRow].Value = txtPcs.Text.ToString();  //ItemDesc2
                dataGridView1[8, intRow].Value = txtDamagedPcs.Text.ToString();  //ItemDesc3
                dataGridView1[9, intRow].Value = txtFaint.Text.ToString();   //ItemDesc4 

                dataGridView1[10, intRow].Value = "I";


                // Pieces are written to both column 28 and column 33, so a newly added row has its
                // quantity equal to its pieces.
                dataGridView1[28, intRow].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[31, intRow].Value = "P";

                dataGridView1[33, intRow].Value = double.Parse(txtPcs.Text.ToString());           //Qty
                dataGridView1[34, intRow].Value = double.Parse(txtRate.Text);                           //Rate

                double dblPcs = Convert.ToDouble(txtPcs.Text);
                double dblRate = Convert.ToDouble(txtRate.Text);
                // Subtotal is pieces times rate, stored as text: 12 pieces at a rate of 45.5 give
                // 546.
                double dblSubTotal = dblPcs * dblRate;
                dataGridView1[35, intRow].Value = dblSubTotal.ToString();    //SubTotal

                // The current cell is set twice, first to the last grid row and then to the first
                // cell of the new row, where it finally stays.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, intRow];

                // Index gi is the old row count, which after the insert is the last grid row; when
                // the new row was appended at the end, as with three rows before and the new row
                // at index 3, these boxes show its pieces and subtotal.
                txtP.Text = dataGridView1[28, gi].Value.ToString();
                txtTotal.Text = dataGridView1[35, gi].Value.ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
     
        #endregion

    }
}
