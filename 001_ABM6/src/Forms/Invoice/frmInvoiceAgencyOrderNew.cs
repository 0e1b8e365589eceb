/*
 * Runs a Windows Forms screen that builds one agency invoice from party pickers, text boxes, date
 * pickers and an item grid, and fills a shared invoice object from them. Load and Activated apply
 * the theme and user rights every time, while the first activation alone rebuilds the grid
 * columns, fills the combos, clears the screen and fetches the next invoice number. Set_DataObject
 * then copies the header fields into ObjInvoice, fills the grand totals after SetChargesAndTotal
 * has run, and turns each grid row marked "I" into an item line. ObjInvoice and MasterString are
 * form fields, so values and log text carry over between calls unless a step resets them.
 */
using ExpandableGridView;
using Microsoft.Office.Interop.Excel;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObbeNix;

namespace ABM_6.Forms.Invoice 
{
    public partial class frmInvoiceAgencyOrderNew : Form
    {
        public frmInvoiceAgencyOrderNew()
        {
            InitializeComponent();
        }

        ABM_6.Forms.Order.frmPendingSalesOrderList frm = new ABM_6.Forms.Order.frmPendingSalesOrderList();
        /// <summary>
        /// Compared only with "T" in Activated: "T" puts the cursor on the customer reference box,
        /// and any other value puts it on the customer party picker.
        /// </summary>
        public string DirectFlag = "";

        /// <summary>
        /// Held for the whole life of the form and filled again by each Set_DataObject call, so a
        /// field that a call does not assign keeps the value from the call before.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);

        public long CId = 0;
        public long SId = 0;

        /// <summary>
        /// Shown in the order number box on first activation, but only when SelectedOrderId is
        /// above zero, so a caller must set both before the form is first shown.
        /// </summary>
        public int SelectedOrderNo = 0;
        /// <summary>
        /// Copied into the invoice's OrderId by Set_DataObject; the default 0 means no pending
        /// order was chosen and also leaves the order number box as Clear left it.
        /// </summary>
        public long SelectedOrderId = 0;
        /// <summary>
        /// "New" makes Set_DataObject stamp the entry date with the current time, and "View"
        /// disables the Save button on first activation.
        /// </summary>
        public string SaveFlag = "New";

        /// <summary>
        /// Log buffer: Set_DataObject builds one line of header values in it, then reuses it for
        /// each item row, so after a call it holds the text of the last logged item line.
        /// </summary>
        public string MasterString = "";
        public string TransactionString = "";

        public string Flag = "N";
        /// <summary>
        /// Set false while the grid columns are being rebuilt and true once the column set is
        /// complete.
        /// </summary>
        bool blnGridChanged = false;
        bool blnFirstActivation = true;

        ABM6_Invoice.Defination.InvoiceTransaction ObjInvTran = new ABM6_Invoice.Defination.InvoiceTransaction();
        int UpdateSrNo = 0;
        string InvFlag = "";
        IxveRix.Defination.Order ObjOrder = new IxveRix.Defination.Order();

        #region #########Form Events

        /// <summary>
        /// Applies the theme and the user's rights to the controls; any exception is shown in a
        /// message box and written to the exception log rather than stopping the form.
        /// </summary>
        private void frmInvoiceAgencyOrderNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
               
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation; the theme, user rights and Esc key binding are applied each
        /// time before the first-activation guard, so they stay current when the user returns to
        /// the form.
        /// </summary>
        private void frmInvoiceAgencyOrderNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Binds the Esc key to the Cancel button.
                CancelButton = btnCancel;

                // The set-up below runs on the first activation only, so the lines, choices and
                // invoice number entered are kept when the form is activated again.
                if (!blnFirstActivation)
                {
                    return;
                }
                blnFirstActivation = false;

                Fill_ComboUnit();
                Fill_ComboItemGrp();
                blnGridChanged = false;

                // Rows and columns are cleared before AddColumns so the grid is built from an
                // empty state whatever the designer left in it.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                AddColumns();

                Fill_ComboTransport();
                cmbTransport.Height = 21;
                // Local or out-station choice; Set_DataObject stores the chosen text in the
                // invoice's Remarks2 field, and the default is "Out Station".
                cmbStation.Items.Clear();
                cmbStation.Items.Add("Out Station");
                cmbStation.Items.Add("Local");
                cmbStation.Text = cmbStation.Items[0].ToString();

                // Discount type, percent or rupees, both with value 0; Set_DataObject stores the
                // chosen text in the Paid field, and the default is "PER".
                cmbTypeDis.Items.Clear();
                cmbTypeDis.Items.Add(new Weldano.AmisysItem("PER", 0));
                cmbTypeDis.Items.Add(new Weldano.AmisysItem("RS", 0));
                cmbTypeDis.Text = cmbTypeDis.Items[0].ToString();

                // Clear runs before the invoice number is fetched, so the number shown is the one
                // just read rather than whatever Clear leaves in the box.
                Clear();
                int Result = 0;
                Result = Program.ObjInvoiceDL.GetInvNo();
                txtInvNo.Text = Result.ToString();

                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }

                if (SelectedOrderId > 0)
                {
                    txtOrderNo.Text = SelectedOrderNo.ToString();
                }

                // The total and its neighbour box are made editable and styled maroon, bold
                // Calibri 10 so typed values stand out, with the total right-aligned like the
                // amounts.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);

                txtTotal.TextAlign = HorizontalAlignment.Right;

                if (DirectFlag == "T")
                {
                    txtCustRefNo.Focus();
                }
                else
                {
                    alstCustParty.Focus();
                }

                // Reads the print preview setting from the company INI file with "T" passed as the
                // fallback, so a missing key leaves preview ticked; any stored value other than
                // "T" unticks it.
                string OrderInvoice = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintPriview", "T");
                if (OrderInvoice == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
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

        #region ################### Methods

        /// <summary>
        /// Single checkbox column created with the form and appended after the standard invoice
        /// columns each time AddColumns runs; Set_DataObject reads its ticks as the manual-clear
        /// mark.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Rebuilds the item grid: full-row selection, no user-added blank row, the standard
        /// invoice column set for the "InvoiceAgencyNew" layout, then the checkbox column.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                blnGridChanged = false;
                dataGridView1.AllowUserToAddRows = false;
                // Rows and columns are cleared here only when the grid still holds rows; Activated
                // clears both itself before calling, so the grid is empty on that path.
                if (dataGridView1.Rows.Count > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                }
                Weldano.AmiGridView.SetGridViewInvoice("InvoiceAgencyNew", ref dataGridView1);
                dataGridView1.Columns.Add(Ochk);
                // Index 37 is the column Set_DataObject reads as the manual-clear checkbox, sized
                // to 20 pixels to fit the tick box.
                dataGridView1.Columns[37].Width = 20;
                blnGridChanged = true;

                // Hides the first grid row; if the grid holds no row at this point the indexer
                // throws, and the catch below shows and logs the error.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the screen into ObjInvoice in order: header fields, party addresses, charges and
        /// grand totals, then item lines and the bale count. It returns nothing, and on a blank
        /// customer it stops early with only the year and user set, so callers get no signal of
        /// that early exit.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ObjInvoice.UserId__IM_UserId = Program.UserId;

                ABM6_Account.Account Acc = new ABM6_Account.Account();

                // Stops before anything else is read when no customer party is chosen, leaving the
                // rest of ObjInvoice with the values from any earlier call.
                if (alstCustParty.SelText == "") 
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }

                ObjInvoice.PartyId__IM_CPartyId = alstCustParty.SelId;

                MasterString = " FrmInvoiceNew ~ SetDataObject  Party Id : " + ObjInvoice.PartyId__IM_CPartyId + " , ";

                ObjInvoice.CustomerId__IM_CustId = alstCustomer1.SelId;
                MasterString = MasterString + "CustomerId: " + ObjInvoice.CustomerId__IM_CustId + " , ";

                // A blank second customer is stored as id 0 rather than the picker's current id.
                if (alstcust2.SelText != null && alstcust2.SelText.ToString() != "")
                {
                    ObjInvoice.Customer2Id__IM_Cust2Id = alstcust2.SelId;
                }
                else
                {
                    ObjInvoice.Customer2Id__IM_Cust2Id = 0;
                }

                ObjInvoice.SuppPartyId__IM_SPartyId = alstSupplierParty.SelId;

                MasterString = MasterString + "IM_SPartyId: " + ObjInvoice.SuppPartyId__IM_SPartyId + " , ";
                ObjInvoice.SuppId__IM_SuppId = alstSupplier1.SelId;
                MasterString = MasterString + "IM_SuppId: " + ObjInvoice.SuppId__IM_SuppId + " , ";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterString = MasterString + "IM_AgentId: " + ObjInvoice.AgentId__IM_AgentId + " , ";

                // int.Parse throws on an empty or non-numeric invoice number; the catch reports it
                // and the rest of the object is left unfilled.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterString = MasterString + "IM_InvNo: " + ObjInvoice.InvNo__IM_InvNo + " , ";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterString = MasterString + "IM_InvoiceNo: " + ObjInvoice.InvoiceNumber__IM_InvoiceNo + " , ";

                // Only a new invoice gets the current time here; for other save modes the entry
                // date keeps its earlier value at this point.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Keeps only the date part of the picker value, which drops the time of day.
                ObjInvoice.Date__IM_Date = dtpInvoiceDate.Value.Date;
                MasterString = MasterString + "IM_Date: " + ObjInvoice.Date__IM_Date + " , ";

                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text;
                MasterString = MasterString + "IM_CustRefNo: " + ObjInvoice.CustRefNo__IM_CustRefNo + " , ";

                // The entry date picker's date is written after the branch above, so in every save
                // mode the stored entry date is this picker value with the time dropped.
                ObjInvoice.EntryDate__IM_EntryDate = dtpEntryDate.Value.Date;
                MasterString = MasterString + "IM_EntryDate: " + ObjInvoice.EntryDate__IM_EntryDate + " , ";

                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                MasterString = MasterString + "IM_OrderNo: " + ObjInvoice.OrderNo__IM_OrderNo + " , ";

                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                MasterString = MasterString + "IM_OrderDate: " + ObjInvoice.OrderDate__IM_OrderDate + " , ";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterString = MasterString + "IM_ChallanNo: " + ObjInvoice.ChallanNo__IM_ChallanNo + " , ";

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterString = MasterString + "IM_ChallanDate: " + ObjInvoice.ChallanDate__IM_ChallanDate + " , ";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterString = MasterString + "IM_LRNo: " + ObjInvoice.LRNo__IM_LRNo + " , ";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterString = MasterString + "IM_LRDate: " + ObjInvoice.LRDate__IM_LRDate + " , ";

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text;
                MasterString = MasterString + "IM_Transport: " + ObjInvoice.TransportName__IM_Transport + " , ";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterString = MasterString + "IM_Remarks1: " + ObjInvoice.Remarks1__IM_Remarks1 + " , ";

                ObjInvoice.Remarks3__IM_Remarks3 = txtParty.Text;
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.DeliverDate__IM_DeliverDate = dtpDeliverdate.Value.Date;
                ObjInvoice.Note3__IM_Note3 = txtBank.Text.ToString();
                ObjInvoice.Paid__IM_Paid = cmbTypeDis.Text;

                ObjInvoice.Remarks3__IM_Remarks3 = txtParty.Text.ToString();

                ObjInvoice.Note1__IM_Note1 = txtRemarks2.Text;
                ObjInvoice.Note2__IM_Note2 = txtRemarks3.Text;

                ObjInvoice.Rno__IM_RNo = txtOrderChangeRemarks.Text.ToString();

                // Discount and the two payment-day fields fall back to 0 when blank, but text that
                // does not parse throws and is caught below.
                if (txtDisc.Text.Length > 0)
                {
                    ObjInvoice.DiscPer__IM_DiscPer=System.Convert.ToDouble(txtDisc.Text.ToString());
                }
                else
                {
                    ObjInvoice.DiscPer__IM_DiscPer = 0;
                }

                if (txtSdays.Text.Length > 0)
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtSdays.Text.ToString());
                }
                else
                {
                    ObjInvoice.PymtDays__IM_PymtDays = 0;
                }

                if (txtEdays.Text.Length > 0)
                {
                    ObjInvoice.NetPymtDays__IM_NetPymtDays = int.Parse(txtEdays.Text.ToString());
                }
                else
                {
                    ObjInvoice.NetPymtDays__IM_NetPymtDays = 0;
                }

                // Unlike the discount, blank commission fields are not reset to 0, so the invoice
                // keeps whatever commission it held before this call.
                if (txtCommPer.Text != null && txtCommPer.Text.ToString() != "")
                {
                    ObjInvoice.CommPer__IM_CommPer = Convert.ToDouble(txtCommPer.Text.ToString());
                }
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                // The bale count is written to the log here, but it is only set at the end of this
                // method, so the logged value is the one held from before this call.
                MasterString = MasterString + "IM_BaleNo: " + ObjInvoice.BaleNo__IM_BaleNo + " , ";
                // Loads each party's account record to copy its printing address into the invoice,
                // first for the customer and then for the supplier.
                Acc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer1.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = Acc.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();

                Acc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstSupplier1.SelId));
                ObjInvoice.SuppAdd__IM_SuppAdd = Acc.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();

                MasterString = MasterString + "IM_CustAdd: " + ObjInvoice.CustomerAdd__IM_CustAdd + " , ";
                ObjInvoice.Remarks2__IM_Remarks2 = cmbStation.Text.ToString();

                MasterString = MasterString + "IM_Remarks2: " + ObjInvoice.Remarks2__IM_Remarks2;
                ObjInvoice.From__IM_From = txtfrom.Text.ToString();
                // Same as the bale number above: this logs the bale count held before the item
                // loop below recalculates it.
                MasterString = MasterString + "IM_NoOfBale: " + ObjInvoice.NoOFBale__IM_NoOfBale + " , ";

                ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;

                Program.oGlobal.objLog.WriteLog(Environment.NewLine);
                Program.oGlobal.objLog.WriteLog(MasterString);
                Program.oGlobal.objLog.WriteLog(Environment.NewLine);

                // The grand totals are copied from the total and tax fields only after
                // SetChargesAndTotal runs, so they take the values held once it returns.
                SetChargesAndTotal();
                ObjInvoice.GTaxable__IM_GTaxable = ObjInvoice.TotalAmt04__IM_TotalAmt04;
                ObjInvoice.GCGST__IM_GCGST = ObjInvoice.Tax08Amt__IM_Tax08Amt; 
                ObjInvoice.GSGST__IM_GSGST = ObjInvoice.Tax09Amt__IM_Tax09Amt; 
                ObjInvoice.GIGST__IM_GIGST = ObjInvoice.Tax10Amt__IM_Tax10Amt; 
                // GST is the sum of the three tax amounts; for example 45 CGST, 45 SGST and 0 IGST
                // give 90.
                ObjInvoice.GST__IM_GST = ObjInvoice.Tax08Amt__IM_Tax08Amt + ObjInvoice.Tax09Amt__IM_Tax09Amt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                ObjInvoice.GNetAmt__IM_GNetAmt = ObjInvoice.BillAmt__IM_BillAmt;

                // Running total of column 27 over item rows, stored as the bale count after the
                // loop; for example item rows with 3 and 2 give 5.
                int j = 0;
                // The item list is emptied first so calling this method again rebuilds the lines
                // instead of adding duplicates.
                ObjInvoice.InvoiceItemDetail.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows whose column 10 holds "I" become item lines; all other rows are
                    // skipped. A null value in this cell, or in any cell read below with ToString
                    // and no null check, throws and ends the whole method through the catch.
                    if (dataGridView1.Rows[i].Cells[10].Value.ToString() == "I")
                    {
                        // Restarts the log buffer for this item, so each row gets its own log
                        // line.
                        MasterString = "frmInvoiceAgencyOrderNew ~ Set_DataObject ~";

                        ABM6_Invoice.Defination.InvoiceTransaction InvItem = new ABM6_Invoice.Defination.InvoiceTransaction();
                        InvItem.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value);
                        MasterString = MasterString + "IT_SrNo: " + InvItem.SrNo__IT_SrNo + " , ";

                        InvItem.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        MasterString = MasterString + "IT_Id: " + InvItem.Id__IT_Id + " , ";
                        InvItem.GrpName = dataGridView1[3, i].Value.ToString();
                        MasterString = MasterString + "GrpName: " + InvItem.GrpName + " , ";

                        InvItem.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        MasterString = MasterString + "IT_ItemId: " + InvItem.ItemId__IT_ItemId + " , ";
                        InvItem.ItemName = dataGridView1[5, i].Value.ToString();
                        MasterString = MasterString + "ItemName: " + InvItem.ItemName + " , ";
                        
                        // Unit, descriptions, cut and flag are set only when their cells hold a
                        // value, so a blank cell leaves that item property at its default.
                        if (dataGridView1[6, i].Value != null)
                        {
                            InvItem.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                        }
                        
                        InvItem.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        MasterString = MasterString + "IT_Pcs: " + InvItem.Pcs__IT_Pcs + " , ";
                        
                        InvItem.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        MasterString = MasterString + "IT_StockQty: " + InvItem.StockQty__IT_StockQty + " , ";
                       
                        InvItem.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        MasterString = MasterString + "IT_InvQty: " + InvItem.InvQty__IT_InvQty + " , ";

                        InvItem.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        MasterString = MasterString + "IT_Rate: " + InvItem.Rate__IT_Rate + " , ";
                        
                        InvItem.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        MasterString = MasterString + "IT_SubTotal: " + InvItem.SubTotal__IT_SubTotal + " , ";
                        if (dataGridView1[12, i].Value != null)
                        {
                            InvItem.Desc2__IT_Desc2 = dataGridView1[12, i].Value.ToString();
                        }
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                        {
                            InvItem.Extra4__IT_Extra4 = dataGridView1[13, i].Value.ToString();
                        }
                        // Column 27 must hold a whole number when not blank, since it is parsed
                        // with int.Parse to add to the bale count; a decimal or text value throws.
                        if (dataGridView1[27, i].Value != null && dataGridView1[27, i].Value.ToString() != "")
                        {
                            InvItem.Desc1__IT_Desc1 = dataGridView1[27, i].Value.ToString();
                            j += int.Parse(InvItem.Desc1__IT_Desc1.ToString());

                        }
                        if (dataGridView1[25, i].Value != null && dataGridView1[25, i].Value.ToString() != "")
                        {
                            InvItem.Desc3__IT_Desc3 = dataGridView1[25, i].Value.ToString();

                        }
                        if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                        {
                            InvItem.Cut__IT_Cut = Convert.ToDouble(dataGridView1[30, i].Value.ToString());
                        }
                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                        {
                            InvItem.Desc4__IT_Desc4 = dataGridView1[26, i].Value.ToString();

                        }
                        // A ticked checkbox in column 37 marks the line "T" for manual clearing,
                        // and an unticked or empty cell stores an empty string.
                        if (Convert.ToBoolean(dataGridView1[37, i].Value) == true)
                        {
                            InvItem.ManualClear__IT_ManualCLeared = "T";
                        }
                        else
                        {
                            InvItem.ManualClear__IT_ManualCLeared = "";
                        }
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            InvItem.Flag__IT_Flag = int.Parse(dataGridView1[11, i].Value.ToString());
                        }
                        Program.oGlobal.objLog.WriteLog(Environment.NewLine);
                        Program.oGlobal.objLog.WriteLog(MasterString);
                        Program.oGlobal.objLog.WriteLog(Environment.NewLine);

                        ObjInvoice.InvoiceItemDetail.Add(InvItem);

                    }

                }
                
                // Set after the loop, so the count covers only rows marked "I" with a value in
                // column 27.
                ObjInvoice.NoOFBale__IM_NoOfBale=j;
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
    }
}
