/*
 * Windows Forms screen for entering an agency order. On first activation it fetches the next
 * invoice number, fills the combos and builds the item grid. AddItem writes item rows into the
 * grid, and Set_DataObject copies the header controls, plus each grid row whose column 10 holds
 * "I", into the order held in ObjInvoice. The grid's column positions tie the two together:
 * AddItem writes cells by index and Set_DataObject reads the same indices back. Every method
 * except the constructor catches its own exceptions, builds LogMessage from the form and method
 * name, shows it and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ObbeNix;
using Weldano;
using ABM6_Account;
using ClassLibrary1;
using IxveRix.DataLayer;
using System.Data.SqlClient;



namespace ABM_6.Forms.Order
{
    public partial class frmOrderAgencyNew : Form
    {
        #region Local_Variables
        /// <summary>
        /// Built up by Set_DataObject as a readable "name: value , " trail of the fields it copies.
        /// </summary>
        public string MasterString = "";
        public string TransactionString = "";
        private IContainer components = null;
        /// <summary>
        /// Data-layer object made when the form is created, from the program-wide connection and
        /// global objects; it is used here to fetch the next invoice number.
        /// </summary>
        private IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Order being assembled; Set_DataObject overwrites its header fields and rebuilds its item
        /// list on each call.
        /// </summary>
        private IxveRix.Defination.Order ObjInvoice = new IxveRix.Defination.Order();
        public long InvoiceId = 0;
        /// <summary>
        /// Mode of the form as checked in this code: "New" and "Edit" allow adding items, and
        /// "View" disables Save on first activation.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Item entry mode read by AddItem: "N" adds a new row, and "E" overwrites the grid row at
        /// Introw and then returns to "N".
        /// </summary>
        public string Flag = "N";

        private bool blnGridChanged = false;

        private IxveRix.Defination.OrderTransaction ObjInvTran = new IxveRix.Defination.OrderTransaction();
        private string InvFlag = "";
        public double AdavncePymt = 0;
        public long GvId;
        public long GvEditId;
        public long GroupId;
        /// <summary>
        /// Index of the grid row that AddItem overwrites when Flag is "E".
        /// </summary>
        public int Introw;
        #endregion

        #region Constructor
        public frmOrderAgencyNew()
        {
            InitializeComponent();
        }
        #endregion

        #region Form_Events
        /// <summary>
        /// Applies the theme and the user-rights state when the form loads; the Activated handler
        /// repeats both on its first run.
        /// </summary>
        private void frmOrderAgencyNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmOrderAgencyNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Pressing Escape makes btnCancel the form's cancel button, so Escape then acts as
                // a click on it.
                if (e.KeyChar == (char)(int)Keys.Escape)
                {
                    this.CancelButton = btnCancel;
                }

                if (e.KeyChar == (char)Keys.Enter)
                {
                    // Enter is turned into a Tab key press, so focus moves on to the next control
                    // in tab order.
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Guard for the Activated handler, so its set-up runs only once per form instance.
        /// </summary>
        private bool blnActivatedOnce = false;
        private void frmOrderAgencyNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Activated fires each time the form regains focus; the set-up below runs on the
                // first activation only, so the entered order is kept.
                if (blnActivatedOnce) return;
                blnActivatedOnce = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                int InvNo = 0;

                // The next invoice number is fetched on the first activation.
                InvNo = ObjOrderDL.GetInvNo();
                // The number is shown as text and parsed back with int.Parse in Set_DataObject, so
                // this box must keep holding a plain integer.
                txtInvNo.Text = InvNo.ToString();


                // Makes Escape act as a click on btnCancel from the first activation onward.
                this.CancelButton = btnCancel;

                Fill_ComboUnit();
                Fill_ComboItemGrp();
                // The grid is rebuilt after the unit and group combos are filled and before the
                // transport combo.
                this.AddColumns();
                Fill_ComboTransport();

                cmbTransport.Height = 21;
                // The station list is cleared before its two fixed entries are added, and setting
                // Text to the first entry selects "Out Station".
                this.cmbStation.Items.Clear();
                this.cmbStation.Items.Add("Out Station");
                this.cmbStation.Items.Add("Local");
                this.cmbStation.Text = cmbStation.Items[0].ToString();
                // These two discount-type entries are added without clearing first; the once-only
                // guard keeps them from being added again. Set_DataObject later stores the chosen
                // text in the Paid field.
                this.cmbTypeDis.Items.Add(new AmisysItem("PER", 0));
                this.cmbTypeDis.Items.Add(new AmisysItem("RS", 0));
                this.cmbTypeDis.Text = cmbTypeDis.Items[0].ToString();
                // In "View" mode Save is disabled, but item entry is governed separately by
                // AddItem's own SaveFlag check.
                if (SaveFlag == "View")
                {
                    this.btnSave.Enabled = false;
                }
                // The two total boxes are made editable and bold maroon; AddItem writes the last
                // row's pieces and subtotal into them.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = Color.Maroon;
                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;
                this.txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;
                Fill_PrintPreview_CheckBox();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds the item grid from scratch using the shared "orderAgencyNew" layout, allowing
        /// full-row selection only and no user-added rows.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged stays false while the rows and columns are cleared and
                // re-created, and is set to true only once the new layout is in place.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                AmiGridView.SetGridViewInvoice("orderAgencyNew", ref dataGridView1);
                blnGridChanged = true;
                // The first grid row is hidden, which requires the layout call to have produced at
                // least one row. With no rows, Rows[0] throws, and the catch below reports it.
                dataGridView1.Rows[0].Visible = false;

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the print-preview box from the company INI file, with "T" as the default when the
        /// key is absent.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "orderAgencyNew", "PrintPreview", "T");
                string DesignVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                // Only "T" checks the box and only "F" clears it; any other value leaves the box
                // as the designer set it.
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;

                }
                else if (PrintPreview == "F")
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

        /// <summary>
        /// Copies the header controls and the marked grid rows into ObjInvoice, logging most values
        /// into MasterString along the way. It must run before the order is saved, because the item
        /// list is rebuilt here from the current grid.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (this.SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ObjInvoice.UserId__IM_UserId = Program.UserId;

                ABM6_Account.Account acunt = new ABM6_Account.Account();

                // With no customer party chosen, the method warns, moves focus to the party list
                // and stops, so none of the fields after this point are filled in on that call.
                if (this.alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.alstCustParty.Focus();
                    return;
                }
                else
                {
                    ObjInvoice.PartyId__IM_CPartyId = this.alstCustParty.SelId;
                    MasterString = " FrmInvoiceNew ~ SetDataObject  Party Id : " + ObjInvoice.PartyId__IM_CPartyId + " , ";
                }
                ObjInvoice.CustomerId__IM_CustId = this.alstCustomer1.SelId;
                MasterString = MasterString + "CustomerId: " + ObjInvoice.CustomerId__IM_CustId + " , ";
                ObjInvoice.SuppPartyId__IM_SPartyId = alstSupplierParty.SelId;
                MasterString = MasterString + "IM_SPartyId: " + ObjInvoice.SuppPartyId__IM_SPartyId + " , ";
                // The selected id is cast to long before it is stored as the second customer id.
                ObjInvoice.Customer2Id__IM_Cust2Id = (long)alstcust2.SelId;
                ObjInvoice.Cleared__IM_Cleared = "F";
                ObjInvoice.SuppId__IM_SuppId= this.alstSupplier1.SelId;
                MasterString = MasterString + "IM_SuppId: " + ObjInvoice.SuppId__IM_SuppId + " , ";
                ObjInvoice.AgentId__IM_AgentId = this.alstAgent.SelId;
                MasterString = MasterString + "IM_AgentId: " + ObjInvoice.AgentId__IM_AgentId + " , ";
                // int.Parse throws on an empty or non-numeric invoice number box; the catch below
                // then reports it, and the rest of the order is left unfilled.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(this.txtInvNo.Text);
                MasterString = MasterString + "IM_InvNo: " + ObjInvoice.InvNo__IM_InvNo + " , ";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = this.txtInvoiceNo.Text;
                MasterString = MasterString + "IM_InvoiceNo: " + ObjInvoice.InvoiceNumber__IM_InvoiceNo + " , ";
                if (this.SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part drops the time of day, so only the calendar date is
                // stored. The same is used for every date below.
                ObjInvoice.Date__IM_Date = this.dtpInvoiceDate.Value.Date;
                MasterString = MasterString + "IM_Date: " + ObjInvoice.Date__IM_Date + " , ";
                // The customer reference is stored only when text is present, so an empty box
                // leaves the earlier value on ObjInvoice unchanged.
                if (this.txtCustRefNo.Text.Length > 0)
                {
                    ObjInvoice.CustRefNo__IM_CustRefNo = this.txtCustRefNo.Text;
                    MasterString = MasterString + "IM_CustRefNo: " + ObjInvoice.CustRefNo__IM_CustRefNo + " , ";
                }
                // Entry date is taken from its date picker here, replacing the value set from the
                // clock in "New" mode further up.
                ObjInvoice.EntryDate__IM_EntryDate = this.dtpEntryDate.Value.Date;
                MasterString = MasterString + "IM_EntryDate: " + ObjInvoice.EntryDate__IM_EntryDate + " , ";
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                MasterString = MasterString + "IM_OrderNo: " + ObjInvoice.OrderNo__IM_OrderNo + " , ";
                ObjInvoice.OrderDate__IM_OrderDate = this.dtpOrderDate.Value.Date;
                MasterString = MasterString + "IM_OrderDate: " + ObjInvoice.OrderDate__IM_OrderDate + " , ";
                ObjInvoice.ChallanNo__IM_ChallanNo = this.txtChallanNo.Text;
                MasterString = MasterString + "IM_ChallanNo: " + ObjInvoice.ChallanNo__IM_ChallanNo + " , ";
                ObjInvoice.ChallanDate__IM_ChallanDate = this.dtpChallanDate.Value.Date;
                MasterString = MasterString + "IM_ChallanDate: " + ObjInvoice.ChallanDate__IM_ChallanDate + " , ";
                ObjInvoice.LRDate__IM_LRDate = this.dtpLrDate.Value.Date;
                MasterString = MasterString + "IM_LRDate: " + ObjInvoice.LRDate__IM_LRDate + " , ";
                ObjInvoice.TransportName__IM_Transport = this.txtTransport.Text;
                MasterString = MasterString + "IM_Transport: " + ObjInvoice.TransportName__IM_Transport + " , ";
                ObjInvoice.Remarks1__IM_Remarks1 = this.txtRemarks.Text;
                ObjInvoice.Note1__IM_Note1 = this.txtRemarks2.Text;
                ObjInvoice.Note2__IM_Note2 = this.txtRemarks3.Text;
                ObjInvoice.Rno__IM_RNo = this.txtOrderChangeRemarks.Text.ToString();
                ObjInvoice.From__IM_From = this.txtfrom.Text.ToString();
                MasterString = MasterString + "IM_Remarks1: " + ObjInvoice.Remarks1__IM_Remarks1 + " , ";
                if (txtDisc.Text.Length > 0)
                {
                    ObjInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(txtDisc.Text.ToString());
                }
                else
                {
                    ObjInvoice.DiscPer__IM_DiscPer = 0;
                }
                // Payment days and net payment days follow the same rule: an empty box becomes 0,
                // and any other text must be a valid integer.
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
                ObjInvoice.BaleNo__IM_BaleNo = this.txtBaleNo.Text;
                MasterString = MasterString + "IM_BaleNo: " + ObjInvoice.BaleNo__IM_BaleNo + " , ";

                // The customer's account is read to take its printing address; the supplier's
                // printing address is read the same way just below.
                acunt = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(this.alstCustomer1.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = acunt.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();
                MasterString = MasterString + "IM_CustAdd: " + ObjInvoice.CustomerAdd__IM_CustAdd + " , ";

                acunt = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(this.alstSupplier1.SelId));
                ObjInvoice.SuppAdd__IM_SuppAdd = acunt.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();
                ObjInvoice.Remarks2__IM_Remarks2= this.cmbStation.Text.ToString();
                MasterString = MasterString + "IM_Remarks2: " + ObjInvoice.Remarks2__IM_Remarks2;
                ObjInvoice.Remarks3__IM_Remarks3 = this.txtParty.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = this.txtdestination.Text.ToString();
                ObjInvoice.Note3__IM_Note3 = this.txtBank.Text.ToString();
                ObjInvoice.Paid__IM_Paid = this.cmbTypeDis.Text;
                // An empty bale-count box is stored as 0; any other text must parse as an integer.
                if (this.txtNoOfBales.Text == "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = 0;
                }
                else
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(this.txtNoOfBales.Text);
                }
                MasterString = MasterString + "IM_NoOfBale: " + ObjInvoice.NoOFBale__IM_NoOfBale + " , ";
                // Charges and totals are set before the item list is rebuilt from the grid.
                SetChargesAndTotal();
                // Items are removed by index from the last to the first, so each index stays valid
                // as the list shrinks. An empty list skips the loop.
                int counti = ObjInvoice.InvoiceItemDetail.Count;
                if (counti > 0)
                {
                    for (int i = counti - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {

                    // Only rows whose column 10 holds "I" become order items, and AddItem always
                    // writes "I" there. A null in this cell throws on ToString, and the catch
                    // stops the copy part-way.
                    if (dataGridView1.Rows[j].Cells[10].Value.ToString() == "I")
                    {
                        // MasterString is restarted for each item row and then filled with that
                        // row's values.
                        MasterString = "frmInvoiceAgencyNew ~ Set_DataObject ~";
                        IxveRix.Defination.OrderTransaction objInvTran = new IxveRix.Defination.OrderTransaction();

                        objInvTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1.Rows[j].Cells[0].Value);
                        MasterString = MasterString + "IT_SrNo: " + objInvTran.SrNo__IT_SrNo + " , ";
                        // Column 1 holds the value AddItem takes from the customer-party list when
                        // it writes a row.
                        objInvTran.Id__IT_Id = long.Parse(dataGridView1.Rows[j].Cells[1].Value.ToString());
                        MasterString = MasterString + "IT_Id: " + objInvTran.Id__IT_Id + " , ";
                        objInvTran.GrpName = dataGridView1.Rows[j].Cells[3].Value.ToString();
                        MasterString = MasterString + "GrpName: " + objInvTran.GrpName + " , ";
                        objInvTran.ItemId__IT_ItemId = Convert.ToInt32((dataGridView1.Rows[j].Cells[4].Value.ToString()));
                        MasterString = MasterString + "IT_ItemId: " + objInvTran.ItemId__IT_ItemId + " , ";
                        objInvTran.ItemName = dataGridView1.Rows[j].Cells[5].Value.ToString();
                        MasterString = MasterString + "ItemName: " + objInvTran.ItemName + " , ";
                        // Unit id is set only when the cell has a value; otherwise the new item
                        // keeps its default unit id.
                        if (dataGridView1.Rows[j].Cells[6].Value != null)
                        {
                            objInvTran.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1.Rows[j].Cells[6].Value.ToString());
                        }
                        // Pieces, stock quantity, invoice quantity, rate and subtotal come from
                        // columns 28 and 32 to 35. A null in any of these cells throws on
                        // ToString.
                        objInvTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1.Rows[j].Cells[28].Value.ToString());
                        MasterString = MasterString + "IT_Pcs: " + objInvTran.Pcs__IT_Pcs + " , ";
                        objInvTran.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1.Rows[j].Cells[32].Value.ToString());
                        MasterString = MasterString + "IT_StockQty: " + objInvTran.StockQty__IT_StockQty + " , ";
                        objInvTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1.Rows[j].Cells[33].Value.ToString());
                        MasterString = MasterString + "IT_InvQty: " + objInvTran.InvQty__IT_InvQty + " , ";
                        objInvTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1.Rows[j].Cells[34].Value.ToString());
                        MasterString = MasterString + "IT_Rate: " + objInvTran.Rate__IT_Rate + " , ";
                        objInvTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1.Rows[j].Cells[35].Value.ToString());
                        MasterString = MasterString + "IT_SubTotal: " + objInvTran.SubTotal__IT_SubTotal + " , ";

                        if (dataGridView1.Rows[j].Cells[12].Value != null)
                        {
                            objInvTran.Desc2__IT_Desc2 = dataGridView1.Rows[j].Cells[12].Value.ToString();
                        }
                        // Desc4 (column 13), Desc3 (column 25), Cut (column 26) and Flag (column
                        // 11) are copied only when the cell is non-null and non-empty; otherwise
                        // the item keeps its defaults.
                        if (dataGridView1.Rows[j].Cells[13].Value != null && dataGridView1.Rows[j].Cells[13].Value.ToString() != "")
                        {
                            objInvTran.Desc4__IT_Desc4 = dataGridView1.Rows[j].Cells[13].Value.ToString();
                        }
                        if (dataGridView1.Rows[j].Cells[25].Value != null && dataGridView1.Rows[j].Cells[25].Value.ToString() != "")
                        {
                            objInvTran.Desc3__IT_Desc3 = dataGridView1.Rows[j].Cells[25].Value.ToString();
                        }
                        if (dataGridView1.Rows[j].Cells[26].Value != null && dataGridView1.Rows[j].Cells[26].Value.ToString() != "")
                        {
                            // Column 26 is where AddItem puts the bales text, so that text must be
                            // numeric for this conversion to succeed.
                            objInvTran.Cut__IT_Cut = Convert.ToDouble(dataGridView1.Rows[j].Cells[26].Value.ToString());
                        }
                        if (dataGridView1.Rows[j].Cells[11].Value != null && dataGridView1.Rows[j].Cells[11].Value.ToString() != "")
                        {
                            objInvTran.Flag__IT_Flag = int.Parse(dataGridView1.Rows[j].Cells[11].Value.ToString());
                        }

                        ObjInvoice.InvoiceItemDetail.Add(objInvTran);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " +
                 System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                 ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds or updates an item row, but only in "New" or "Edit" mode; in any other mode the
        /// call does nothing. Id is not read in the code shown.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    // In add mode the work is handed to SetAddItem; in edit mode the row at Introw
                    // is overwritten in place below.
                    if (this.Flag == "N")
                    {
                        SetAddItem();
                    }
                    else if (this.Flag == "E")
                    {
                        int rowid = this.Introw;
                        // Row indexes above 22 are refused with a message. Flag is still set back
                        // to "N" and the button text reset afterward.
                        if (rowid > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }

                        else
                        {
                            // Column 0 gets the row index, and Set_DataObject later reads it as
                            // the item serial number.
                            dataGridView1[0, rowid].Value = rowid;
                            dataGridView1[1, rowid].Value = alstCustParty.SelId;
                            // The selected group and unit items are cast to AmisysItem; with
                            // nothing selected, the cast or the Value access throws and the catch
                            // reports it.
                            AmisysItem objGroup = (AmisysItem)cmbGroup.SelectedItem;
                            int Group = int.Parse(objGroup.Value.ToString());
                            string GroupName = objGroup.Text;
                            dataGridView1[2, rowid].Value = Group;
                            dataGridView1[3, rowid].Value = GroupName;
                            dataGridView1[4, rowid].Value = this.alstItem.SelId;
                            dataGridView1[5, rowid].Value = this.alstItem.SelText;
                            objGroup = (AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, rowid].Value = objGroup.Value;
                            int MaxNo = GetMaxNo_GroupBy_ItemId(this.alstItem.SelId);
                            dataGridView1[11, rowid].Value = MaxNo.ToString();
                            dataGridView1[12, rowid].Value = this.txtItemRemarks.Text;
                            dataGridView1[13, rowid].Value = this.txtItemRemarks2.Text;
                            // The "I" marker is what makes Set_DataObject pick this row up as an
                            // order item.
                            dataGridView1[10, rowid].Value = "I";
                            dataGridView1[25, rowid].Value = this.txtSize.Text;
                            // Size text goes to column 25, read back as Desc3, and bales text to
                            // column 26, read back as Cut.
                            dataGridView1[26, rowid].Value = this.txtBales.Text;
                            dataGridView1[28, rowid].Value = this.txtQty.Text;
                            dataGridView1[31, rowid].Value = "P";
                            // Stock quantity and invoice quantity are both set to the entered
                            // quantity. An empty or non-numeric quantity or rate throws here, so
                            // the lines that reset Flag and the button text are skipped and Flag
                            // stays "E".
                            dataGridView1[32, rowid].Value = double.Parse(txtQty.Text);
                            dataGridView1[33, rowid].Value = double.Parse(txtQty.Text);
                            dataGridView1[34, rowid].Value = double.Parse(txtRate.Text);
                            double FixRate1 = double.Parse(this.txtQty.Text);
                            double FixRate2 = double.Parse(this.txtRate.Text);
                            // Subtotal is quantity times rate, so for example a quantity of 10 at
                            // a rate of 12.5 stores 125 in column 35.
                            double FixRate = FixRate1 * FixRate2;
                            dataGridView1[35, rowid].Value = FixRate;
                            // The total boxes show the pieces and subtotal of the grid's last row,
                            // which is the edited row only when Introw is that last index.
                            txtP.Text = dataGridView1[28, (dataGridView1.Rows.Count - 1)].Value.ToString();
                            txtTotal.Text = dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value.ToString();
                        }

                        // Switches back to add mode and restores the button caption, with &
                        // marking A as the access key.
                        this.Flag = "N";
                        this.btnAdd.Text = "&Add";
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

        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dr = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dr != DialogResult.No)
                {

                }
                else
                    return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
