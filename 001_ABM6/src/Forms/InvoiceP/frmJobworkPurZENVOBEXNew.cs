/*
 * Windows Forms dialog for entering a jobwork purchase. The fill methods load account and
 * item-group combos, AddColumns lays out the grid, Fillgv loads stored transaction lines into that
 * grid, and Set_DataObject copies the header fields and grid rows into the shared ObjInvoice. The
 * fields ObjInvoice, MasterLogString, TransactionLogString and blnGridChanged carry state between
 * these calls. Order matters: the combos must be filled and AddColumns must build the grid, with
 * its hidden first row, before Fillgv writes lines from index 1 or Set_DataObject casts combo
 * selections and reads cells by column number. Each method except the constructor catches its own
 * exceptions, shows them in a message box and writes them to the exception log instead of
 * rethrowing.
 */
#region USING_DIRECTIVES
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using System.Data.SqlClient;
using System.Reflection;
#endregion

namespace ABM_6.Forms.InvoiceP 
{
    public partial class frmJobworkPurZENVOBEXNew : Form
	{
        #region DATA_MEMBERS
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this equals "New"; any other value keeps the
        /// entry date already held by ObjInvoice and only refreshes ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Scratch text for the error message built in each catch block, shown to the user and then
        /// written to the exception log.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Lowered while AddColumns and Fillgv write rows and raised when they finish; if either
        /// throws, the catch leaves it false.
        /// </summary>
        private bool blnGridChanged = false;

        public int IntRow;
        public long GvId;
        public long ItemId;
        public long InvoiceId;

        /// <summary>
        /// Set_DataObject appends to this with += instead of resetting it, so text from earlier
        /// calls stays in front; on a missing customer it is overwritten with a short message.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Reset at the start of the grid section of Set_DataObject and then extended row by row,
        /// so each per-row log entry repeats the rows before it.
        /// </summary>
        public string TransactionLogString = "";
                
        public int GrpId;
        public int DesginId;
        /// <summary>
        /// Copied unchanged into ObjInvoice's challan ids by Set_DataObject.
        /// </summary>
        public string strJobworkId = "";
        public string DirectFlag = "F";
        public int SelectedJobworkNo = 0;
        /// <summary>
        /// Copied into ObjInvoice's delivery-paid flag by Set_DataObject; it starts as "T" unless a
        /// caller changes it first.
        /// </summary>
        public string ProcessStockSaveFlag = "T";

        ABM6_Account.baseAccount ObjAccount = new ABM6_Account.baseAccount();
        /// <summary>
        /// Built when the form is created, using Program.MyCmp2 and Program.oGlobal; Fillgv reads
        /// stored transaction lines through it.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Single purchase object reused across Set_DataObject calls; because of that, its item
        /// list is emptied before the grid rows are added again.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();

        private System.ComponentModel.IContainer components = null;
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
        /// <summary>
        /// Cells are addressed by fixed column numbers (0 to 35) that depend on the layout made by
        /// AddColumns; Fillgv writes them and Set_DataObject reads them back.
        /// </summary>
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
        private System.Windows.Forms.TextBox txtMeterQty;
        private System.Windows.Forms.Label label24;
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
        private System.Windows.Forms.ComboBox cmbTDS;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtpymtdays;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label lblRcvd;
        private System.Windows.Forms.TextBox txtRcvdAmt;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.TextBox txtCostingRate;
        private System.Windows.Forms.TextBox txtPrate;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtSrate;
        private System.Windows.Forms.TextBox txtTotalCosting;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtGrandCosting;
        private System.Windows.Forms.Label label34;
        #endregion

        #region Constructor
        /// <summary>
        /// Only builds the controls; the combo fill methods and AddColumns have to be called
        /// afterwards, because Set_DataObject and Fillgv cast combo selections and index grid rows
        /// that exist only once those have run.
        /// </summary>
        public frmJobworkPurZENVOBEXNew()
        {
            InitializeComponent();
        }
        #endregion

        #region METHODS        
        #region Set_DataObject
        public void Set_DataObject()
        {
            try
            {
                // Start and end entries carry the form name and the running method's name, taken
                // through reflection.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account TmpAC = new ABM6_Account.Account();
                #region Master Data Details
                #region Check For Null Values & Correct Values
                // The customer picker is the only field checked before values are copied;
                // returning here leaves ObjInvoice holding only the user id and year set above.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MasterLogString = "Please Select Customer";
                    alstCustomer.Focus();
                    return;
                }
                #endregion                
                // Appended, not assigned, so any earlier text in MasterLogString stays at the
                // front of the entry logged below.
                MasterLogString += "Master Set_DataObject Start : ";

                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                ObjInvoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = ProcessStockSaveFlag;
                ObjInvoice.SuppId__IM_SuppId = alstSupp.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                // The suffix is always the fixed "S"; the suffix text box is not read.
                ObjInvoice.Suffix__IM_Suffix = "S";
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric number; the catch then reports it,
                // and ObjInvoice keeps the fields set so far.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // .Date drops the time part, so 14:35 on the picker is stored as midnight of the
                // same day; the challan and LR dates below are handled the same way.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.ChallanId__IM_ChallanIds = strJobworkId; ;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";
                // Payment days must hold a whole number; a blank box throws here, and the catch
                // ends the method before the grid lines are copied.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                // The cast needs a selected item; if fill_comboTDS found no accounts, SelectedItem
                // is null and the step fails into the catch.
                ObjInvoice.TDSAccId = ((AmisysItem)cmbTDS.SelectedItem).Value;

                // The customer's account is read again by id only so its printing address can be
                // copied onto the invoice.
                TmpAC = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.OrderId__IM_OrderId = ((AmisysItem)cmbTDS.SelectedItem).Value;
                ObjInvoice.CustomerAdd__IM_CustAdd = TmpAC.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // Only the exact text "Cash Purchase" gives "Cash"; any other text, including an
                // empty one, gives "Credit".
                if (cmbCashCredit.Text == "Cash Purchase")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                // The selected account id is turned into text and parsed back as an int; an empty
                // cmbsales makes this fail into the catch.
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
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
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                // The whole header summary goes to the log as a single entry.
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                #endregion

                // Runs before the cleared flag is set, so the comparison below sees whatever bill
                // amount this call leaves on ObjInvoice.
                SetChargesAndTotal();

                // The invoice counts as open while the bill is larger than the amount received: a
                // bill of 1000 with 400 received gives "F", and 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }
                // Walks from the last index down to 0 so that each removal does not shift the
                // items still to be removed; without this, repeated calls would stack duplicate
                // lines.
                int CountInvoice = ObjInvoice.InvoiceItemDetail.Count;
                if (CountInvoice > 0)
                {
                    for (Int32 i = CountInvoice - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                #region  Data Grid Entry
                TransactionLogString = "frmJobworkPurZENVOBEXNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Every grid row is visited, including the hidden first row that AddColumns leaves
                // in place.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows marked "I" in column 10 become transaction lines; Fillgv puts this
                    // mark on every row it loads.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction ObjITdata = new ABM6_Invoice.Defination.PurchaseTransaction();
                        // Columns 0, 1, 4, 5, 6, 7, 28, 31, 33, 34 and 35 are read without a null
                        // check, so an empty cell there stops the loop and the catch reports it.
                        ObjITdata.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        ObjITdata.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";
                        ObjITdata.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjITdata.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";
                        // Rate type comes from column 31 and later decides which quantity becomes
                        // stock.
                        ObjITdata.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        ObjITdata.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Description : " + dataGridView1[6, i].Value.ToString() + " ,";
                        ObjITdata.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        // Pieces are taken from column 28, not column 8, although Fillgv writes
                        // the piece count into both.
                        ObjITdata.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";

                        // Columns 11, 12, 9 and 29 are optional: each is parsed only when it holds
                        // non-empty text, and otherwise the new line keeps its default value.
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            ObjITdata.PTR__IT_PTR = Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                        }
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            ObjITdata.FreeQty__IT_FreeQty = Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                        }

                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        {
                            ObjITdata.PTS__IT_PTS = Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                        }
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ObjITdata.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        // For rate type "M" the stock quantity is the metres, otherwise the
                        // pieces: with 5 pieces and 42.5 metres, "M" gives 42.5 and any other type
                        // gives 5.
                        if (dataGridView1[31, i].Value.ToString() == "M")
                        {
                            ObjITdata.StockQty__IT_StockQty = ObjITdata.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            ObjITdata.StockQty__IT_StockQty = ObjITdata.Pcs__IT_Pcs;
                        }
                        TransactionLogString = TransactionLogString + " MTR : " + dataGridView1[33, i].Value.ToString() + " ,";

                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            // The invoice quantity is filled from the same metres column as above,
                            // so it stays at its default when that cell is empty.
                            ObjITdata.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        // Rate and subtotal are copied as stored in columns 34 and 35; nothing
                        // here recalculates the subtotal from quantity and rate.
                        ObjITdata.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        ObjITdata.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";

                        ObjInvoice.InvoiceItemDetail.Add(ObjITdata);
                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";
                        // Written once per added row, so the log grows with the number of "I"
                        // rows.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                #endregion
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any parsing, casting or null error above ends up here, so a failed call can
                // leave ObjInvoice only partly filled.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fillgv
        /// <summary>
        /// Loads the stored transaction lines for the given Id into the grid under the hidden first
        /// row and then runs the shared grid calculation.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
            List<ABM6_Invoice.Defination.PurchaseTransaction> ObgList = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
            // Replaces the empty list made on the line above with the lines returned for this Id.
            ObgList = ObjPurchaseDL.Read_TransactionNew(Id);
            blnGridChanged = false;

                for (int i = 0; i < ObgList.Count; i++)
                {
                    // Inserting at i + 1 keeps row 0, hidden by AddColumns, above the loaded
                    // lines; the first transaction lands in row 1, the second in row 2, and so on.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    // The serial number starts at 1 for the first line, matching its grid row.
                    dataGridView1[0, i + 1].Value = (i + 1);
                    // Every loaded row gets the Id passed to this method, which Set_DataObject
                    // later reads back from column 1.
                    dataGridView1[1, i + 1].Value = Id;
                    // A line without a group number takes the group currently selected in
                    // cmbGroup, so Fill_ComboItemGrp has to have selected an item first or the
                    // cast fails.
                    if (ObgList[i].GroupNo > 0)
                    {
                        dataGridView1[2, i + 1].Value = ObgList[i].GroupNo;
                        dataGridView1[3, i + 1].Value = ObgList[i].GrpName;
                    }
                    else
                    {
                        dataGridView1[2, i + 1].Value = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                        dataGridView1[3, i + 1].Value = cmbGroup.Text;
                    }

                    // An item id of 0 falls back to the configured default purchase item for the
                    // id column.
                    if (ObgList[i].ItemId__IT_ItemId.ToString() == "0")
                    {
                        this.dataGridView1[4, i + 1].Value = Program.oGlobal.DefaultPurchaseItem.ToString();
                        this.dataGridView1[5, i + 1].Value = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    }
                    else
                    {
                        dataGridView1[4, i + 1].Value = ObgList[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, i + 1].Value = ObgList[i].ItemName.ToString();
                    }
                    // Marks the row so that Set_DataObject picks it up as a transaction line.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ObgList[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = ObgList[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = ObgList[i].Pcs__IT_Pcs;
                    dataGridView1[11, i + 1].Value = ObgList[i].PTR__IT_PTR;
                    dataGridView1[9, i + 1].Value = ObgList[i].PTS__IT_PTS;
                    dataGridView1[12, i + 1].Value = ObgList[i].FreeQty__IT_FreeQty;

                    // Numeric values are written as doubles by converting them to text and parsing
                    // the text back.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ObgList[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ObgList[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ObgList[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = ObgList[i].RateType__IT_RateType;
                    dataGridView1[32, i + 1].Value = ObgList[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[32, i + 1].Value = ObgList[i].InvQty__IT_InvQty.ToString();
                    dataGridView1[34, i + 1].Value = ObgList[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ObgList[i].SubTotal__IT_SubTotal.ToString();


                    // The count is taken after each insert, so the two boxes end up showing the
                    // pieces and subtotal of the last row in the grid.
                    int c = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, c - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, c - 1].Value.ToString();
                }
                // Recalculates the grid once every line is in place; blnGridChanged is raised only
                // after this call returns.
                Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region KeyPressValidation
        /// <summary>
        /// Used for Accept only Numeric Value
        /// Use in Keypress Event
        ///TextBox Object,EventArgs e
        /// </summary>

        public void KeyPressValidation(ref TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Once the text already contains a dot, only digits and Backspace pass; before
                // that, a single dot is also let through.
                if (t.Text.Contains("."))
                {
                    // Setting Handled to true stops the key from reaching the box: with "12." a
                    // second '.' is refused, and a letter is refused in either state.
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
                    // Characters other than digits, Backspace and the first dot, such as '-' or a
                    // control character from Ctrl+V, are refused.
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    
        #region Fill_PrintPreview_CheckBox
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string StrPrintPreview;
                // Reads the PrintPreview key from the PurchasejobworkNew section of the company
                // ini file, defaulting to "T" when the key is missing.
                StrPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchasejobworkNew", "PrintPreview", "T");
                // Only "T" and "F" change the box; any other stored value leaves the check state
                // as it was.
                if (StrPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (StrPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region fill_comboSales
        public void fill_comboSales()
        {
            try
            {
                // Cleared first, so calling the method again rebuilds the list instead of adding
                // to it.
                cmbsales.Items.Clear();
                string Group1;
                Group1 = "0"; ;

                Group1 = Program.oGlobal.jobworkpurchaseAcc.ToString(); ;
                
                List<ABM6_Account.Account> ObjListSales = new List<ABM6_Account.Account>();

                // The two account group numbers are joined with a comma and passed as one group
                // list to the account query.
                string TempGrpq = Program.oGlobal.GrpPurchase.ToString() + "," + Program.oGlobal.GrpDirectExp.ToString();

                ObjListSales = Program.ObjAccountDL.ReadAllAccountByGroupNo(TempGrpq, "","", "");
                if (ObjListSales.Count > 0)
                {
                    for (int i = 0; i < ObjListSales.Count; i++)
                    {
                        // Only the jobwork purchase account and the packing account are kept, in
                        // the order the query returns them.
                        if (ObjListSales[i].Id__AM_AccId.ToString() == Program.oGlobal.jobworkpurchaseAcc.ToString())
                        {
                            cmbsales.Items.Add(new AmisysItem(ObjListSales[i].Name__AM_AccName.ToString(), ObjListSales[i].Id__AM_AccId));
                        }
                        if (ObjListSales[i].Id__AM_AccId.ToString() == Program.oGlobal.PckingAcc.ToString())
                        {
                            cmbsales.Items.Add(new AmisysItem(ObjListSales[i].Name__AM_AccName.ToString(), ObjListSales[i].Id__AM_AccId));
                        }
                    }

                    if (cmbsales.Items.Count > 0)
                    {
                        // Setting Text to an item's own text selects that item, which is what
                        // Set_DataObject later casts.
                        cmbsales.Text = cmbsales.Items[0].ToString();
                    }
                    else
                    {
                        // The warning appears only when accounts came back but neither configured
                        // account was among them; an empty query result leaves the combo empty
                        // with no message.
                        MessageBox.Show("Set Variable - Jobwork Purchase A/C OR Packing A/C", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion       
        #region fill_comboTDS
        public void fill_comboTDS()
        {
            try
            {
                // Cleared before filling, so the list holds only the accounts of the TDS group.
                cmbTDS.Items.Clear();
                string Group;
                Group = "0";
                Group = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> ObjList = new List<ABM6_Account.Account>();
                ObjList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Group.ToString(), "","", "");
                if (ObjList.Count > 0)
                {
                    for (int i = 0; i < ObjList.Count; i++)
                    {
                        // Every account in the group is added; apart from the name and id, each
                        // item carries the account's first contact person and 0d.
                        cmbTDS.Items.Add(new AmisysItem(ObjList[i].Name__AM_AccName.ToString(), ObjList[i].Id__AM_AccId, ObjList[i].AccDetails.ContactPerson1__AD_CtPerson1, 0d));
                    }
                    // The first account is selected by default; if the group has none, the combo
                    // stays empty and Set_DataObject's cast of its selection fails.
                    cmbTDS.Text = cmbTDS.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion   
        #region Fill_ComboItemGrp
        /// <summary>
        /// Use to Fill the ItemGroup Combobox
        /// </summary>
        public  void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ObjList = new List<ABM6_Item.ItemGroup>();

                // The list is not cleared first, so each call appends the full set of groups
                // again.
                ObjList = Program.ObjItemDL.ComboItemGroup();
                if (ObjList.Count > 0)
                {
                    for (int i = 0; i < ObjList.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjList[i].Name__IM_ItemName.ToString(), ObjList[i].Id__IM_ItemId));
                        // The group whose id equals ItemGroupP is selected as soon as it is added.
                        if (ObjList[i].Id__IM_ItemId == Program.oGlobal.ItemGroupP)
                        {
                            cmbGroup.Text = cmbGroup.Items[i].ToString();
                        }
                    }
                    // With ItemGroupP at 0 the first group is selected; a non-zero id that matches
                    // no group leaves nothing selected, which Fillgv's group fallback needs.
                    if (Program.oGlobal.ItemGroupP == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion   

        #region AddColumns
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                // Rows and columns are both removed so the layout can be rebuilt from scratch.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With no blank row for new entries, the grid holds only the rows that code
                // inserts.
                dataGridView1.AllowUserToAddRows = false;
                // Builds the columns for the "JobworkNewStockIn" layout; the cell numbers used in
                // Fillgv and Set_DataObject depend on it.
                Weldano.AmiGridView.SetGridViewInvoice("JobworkNewStockIn", ref dataGridView1);
                blnGridChanged = true;
                // Expects the layout call to leave at least one row; that row is hidden, and
                // Fillgv inserts its lines below it. With no rows, the indexer throws into the
                // catch.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Duplicate_ItemEntry
        public void Duplicate_ItemEntry()
        {
            try
            {
                // Blocks with a modal Yes/No question about allowing a duplicate item; a No ends
                // the method at once.
                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    #endregion        
    }
}
