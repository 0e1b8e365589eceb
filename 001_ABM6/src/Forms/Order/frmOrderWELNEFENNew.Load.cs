/*
 * Sets up an order entry form and turns what is entered into an order object. On first activation
 * it fetches the next invoice number, fills the combo boxes, builds the item grid from a stored
 * layout and reads the print-preview setting from the company INI file. AddItem writes items into
 * the grid and marks them with "I" in column 10. Set_DataObject later copies the header controls
 * and each "I" row into the shared ObjInvoice. SaveFlag ("New", "Edit", "View") and Flag ("N",
 * "E") steer these methods, and the other methods index grid cells by the column positions that
 * AddColumns lays out. Each method but the constructor catches its own exceptions, shows the
 * message and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using IxveRix;
using ABM6_Account.DataLayer;
using ABM6_Account;
using IxveRix.Defination;
using IxveRix.DataLayer;
using ABM6_Item;
using ObbeNix;
using ABM6_Voucher.Defination;
using ABM6_Voucher.DataLayer;
using ABM6_Reference;
namespace ABM_6.Forms.Order
{
    public partial class frmOrderWELNEFENNew : Form
    {
        /// <summary>
        /// Trace text of the values Set_DataObject assigns, built as "name: value , " pairs.
        /// </summary>
        public string MasterString = "";
        public string TransactionString = "";

        /// <summary>
        /// Public, so it can be set from outside the form; it is not read by the methods in this
        /// file.
        /// </summary>
        public long InvoiceId = 0;
        /// <summary>
        /// Order object that Set_DataObject fills from the header controls and grid rows. The same
        /// instance is reused across calls, so its item list is emptied there before it is rebuilt.
        /// </summary>
        IxveRix.Defination.Order ObjInvoice = new IxveRix.Defination.Order();
        /// <summary>
        /// Mode of the form: "New" and "Edit" let AddItem change the grid, and "View" disables the
        /// save button on first activation.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Item entry mode: "N" adds through SetAddItem, and "E" overwrites the grid row at Introw.
        /// AddItem sets it back to "N" after an edit.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// False while AddColumns clears and rebuilds the grid, and true once the stored layout has
        /// been applied.
        /// </summary>
        private bool blnGridChanged = false;

        /// <summary>
        /// Built with the shared company object and global helper, and used here to fetch the next
        /// invoice number.
        /// </summary>
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2,Program.oGlobal);
        IxveRix.Defination.OrderTransaction ObjInvTran = new IxveRix.Defination.OrderTransaction();
        string InvFlag = "";
        public double AdavncePymt = 0;

       
        public frmOrderWELNEFENNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Logs the start, then applies the theme and the current user's rights to the controls.
        /// The Activated handler applies both again on its single setup pass.
        /// </summary>
        private void frmOrderWELNEFENNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles keys that reach the form itself as characters.
        /// </summary>
        private void frmOrderWELNEFENNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 27 is Escape; pressing it makes btnCancel the form's cancel button.
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = btnCancel;
                }
                // Character 13 is Enter; sending a Tab moves focus to the next control, so Enter
                // steps through the fields.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Guards the one-time setup in the Activated handler; it is never reset in this file.
        /// </summary>
        private bool blnActivatedOnce = false;
        private void frmOrderWELNEFENNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                // Activated fires each time the form regains focus; the set-up below runs on the
                // first activation only, so the entered order is kept.
                if (blnActivatedOnce) return;
                blnActivatedOnce = true;
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // A fresh invoice number is fetched on the first activation.
                int x = ObjOrderDL.GetInvNo();
                    // If GetInvNo throws, the rest of the setup is skipped, but the flag above is
                    // already set, so the setup is not retried on the next activation.
                    txtInvNo.Text = x.ToString();
                this.CancelButton = btnCancel;
                Fill_ComboUnit();
                Fill_ComboItemGrp();
                // The grid is rebuilt here before any item can be added, since AddItem and
                // Set_DataObject read and write cells by fixed column index.
                AddColumns();
                this.cmbStation.Items.Clear();
                this.cmbStation.Items.Add("Out Station");
                this.cmbStation.Items.Add("Local");
                // The default is the first entry, "Out Station"; Set_DataObject stores the chosen
                // text as Remarks2.
                this.cmbStation.Text = this.cmbStation.Items[0].ToString();

                // These items are added without clearing the list first, which does not give
                // duplicates because this block runs only once. Set_DataObject stores the selected
                // text, "PER" or "RS", in the Paid field.
                this.cmbTypeDis.Items.Add(new AmisysItem("PER", 0));
                this.cmbTypeDis.Items.Add(new AmisysItem("RS", 0));
                this.cmbTypeDis.Text = this.cmbTypeDis.Items[0].ToString();


                //set savebutton enable=false for viewMode
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }
                // The total and pieces boxes are made editable and shown in bold maroon Calibri,
                // right-aligned for the total. AddItem writes the last grid row's values into
                // them.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Fill_PrintPreview_CheckBox();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the item grid: it empties rows, then columns, and turns on full-row selection.
        /// It also stops the grid from adding a blank new row itself, so rows come only from code.
        /// Then it applies the column layout stored under "orderAgencyNew".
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
                AmiGridView.SetGridViewInvoice("orderAgencyNew", ref dataGridView1);
                blnGridChanged = true;
                // Row 0 is hidden after the layout is applied. If the grid has no row at this
                // point, the index throws, and the catch shows and logs the error.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the print-preview check box from the "PrintPreview" key in the "orderAgencyNew"
        /// section of the company INI file, with "T" passed as the fallback argument.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                string Str2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "orderAgencyNew", "PrintPreview", "T");
                string Tag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                // Only "T" and "F" are matched, and the match is case-sensitive. Any other value,
                // such as "t" or "Y", leaves the check box as it was.
                if (Str2 == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Str2 == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the form into ObjInvoice in three steps: header fields from the controls, then
        /// charges and total through SetChargesAndTotal, then the item list from the grid. If a
        /// parse fails part-way, the catch reports it and ObjInvoice keeps the fields assigned up
        /// to that point.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                #region Master
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                ABM6_Account.Account objAccount = new ABM6_Account.Account();
                // Without a customer party the method returns after showing a message, so nothing
                // below runs and ObjInvoice keeps its earlier values apart from the user and
                // timestamp fields already set.
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustParty.Focus();
                    return;
                }

                ObjInvoice.PartyId__IM_CPartyId = alstCustParty.SelId;
                this.MasterString = " FrmInvoiceNew ~ SetDataObject  Party Id : " + ObjInvoice.PartyId__IM_CPartyId + " , ";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer1.SelId;
                this.MasterString = MasterString + "CustomerId: " + ObjInvoice.CustomerId__IM_CustId + " , ";
                ObjInvoice.Prefix__IM_Prefix = "O";

                ObjInvoice.SuppPartyId__IM_SPartyId = alstSupplierParty.SelId;
                this.MasterString = MasterString + "IM_SPartyId: " + ObjInvoice.SuppPartyId__IM_SPartyId + " , ";
                ObjInvoice.Customer2Id__IM_Cust2Id = alstcust2.SelId;
                ObjInvoice.Cleared__IM_Cleared = "F";
                ObjInvoice.SuppId__IM_SuppId = alstSupplier1.SelId;
                this.MasterString = MasterString + "IM_SuppId: " + ObjInvoice.SuppId__IM_SuppId + " , ";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                this.MasterString = MasterString + "IM_AgentId: " + ObjInvoice.AgentId__IM_AgentId + " , ";
                // int.Parse throws on an empty or non-numeric invoice number, for example "12A",
                // and the catch then reports the error.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                this.MasterString = MasterString + "IM_InvNo: " + ObjInvoice.InvNo__IM_InvNo + " , ";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterString = MasterString + "IM_InvoiceNo: " + ObjInvoice.InvoiceNumber__IM_InvoiceNo + " , ";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Only the picker's day is kept, so a picker value at 14:30 is stored as midnight
                // of the same day.
                ObjInvoice.Date__IM_Date = dtpInvoiceDate.Value.Date;
                this.MasterString = MasterString + "IM_Date: " + ObjInvoice.Date__IM_Date + " , ";
                if (txtCustRefNo.Text.Length > 0)
                {
                    ObjInvoice.OrderNo__IM_OrderNo = txtCustRefNo.Text;
                }
                // This assignment comes after the SaveFlag "New" assignments above, so the stored
                // entry date is always the date in dtpEntryDate, whatever the mode.
                ObjInvoice.EntryDate__IM_EntryDate = dtpEntryDate.Value.Date;
                this.MasterString = MasterString + "IM_EntryDate: " + ObjInvoice.EntryDate__IM_EntryDate + " , ";
                ObjInvoice.OrderNo__IM_OrderNo = txtCustRefNo.Text;
                MasterString = MasterString + "IM_OrderNo: " + ObjInvoice.OrderNo__IM_OrderNo + " , ";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                this.MasterString = MasterString + "IM_OrderDate: " + ObjInvoice.OrderDate__IM_OrderDate + " , ";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterString = MasterString + "IM_ChallanNo: " + ObjInvoice.ChallanNo__IM_ChallanNo + " , ";
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                this.MasterString = MasterString + "IM_ChallanDate: " + ObjInvoice.ChallanDate__IM_ChallanDate + " , ";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                this.MasterString = MasterString + "IM_LRDate: " + ObjInvoice.LRDate__IM_LRDate + " , ";
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text;
                MasterString = MasterString + "IM_Transport: " + ObjInvoice.TransportName__IM_Transport + " , ";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;
                ObjInvoice.Rno__IM_RNo = txtOrderChangeRemarks.Text.ToString();
                ObjInvoice.From__IM_From = txtfrom.Text.ToString();
                MasterString = MasterString + "IM_Remarks1: " + ObjInvoice.Remarks1__IM_Remarks1 + " , ";

                if(txtDisc.Text.Length > 0)
                {
                ObjInvoice.DiscPer__IM_DiscPer = Convert.ToDouble(txtDisc.Text.ToString());
                }
                else
                {
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                }

                // The two day counts follow the same rule: empty stores 0, and other text is
                // parsed as an int, so "30" gives 30 and "30.5" throws.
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
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text;
                MasterString = MasterString + "IM_BaleNo: " + ObjInvoice.BaleNo__IM_BaleNo + " , ";

                // The customer and supplier printing addresses are read from their account records
                // by the selected ids. The same account object is overwritten by the second read.
                objAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer1.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objAccount.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();
                MasterString = MasterString + "IM_CustAdd: " + ObjInvoice.CustomerAdd__IM_CustAdd + " , ";
                objAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstSupplier1.SelId));
                ObjInvoice.SuppAdd__IM_SuppAdd = objAccount.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();

                ObjInvoice.Remarks2__IM_Remarks2 = cmbStation.Text.ToString();
                MasterString = MasterString + "IM_Remarks2: " + ObjInvoice.Remarks2__IM_Remarks2;
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtdestination.Text.ToString();
                ObjInvoice.Note3__IM_Note3 = txtBank.Text.ToString();
                ObjInvoice.Paid__IM_Paid = cmbTypeDis.Text;
                this.MasterString = MasterString + "IM_NoOfBale: " + ObjInvoice.NoOFBale__IM_NoOfBale + " , ";

                // Charges and total are set before the item list is rebuilt from the grid below.
                this.SetChargesAndTotal();

                // The existing items are removed from the last index down to 0, so each removal
                // leaves the indexes still to be visited unchanged.
                int count = ObjInvoice.InvoiceItemDetail.Count;
                if (count > 0)
                {
                    for (int i = count - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                // Only rows with "I" in column 10 become order items; any other value skips the
                // row. A null value in that column throws, and the catch reports it.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1.Rows[i].Cells[10].Value.ToString() == "I")
                    {
                        // MasterString restarts with this prefix for each included row, so after
                        // the loop it holds the trace of the last "I" row only.
                        MasterString = "frmInvoiceAgencyNew ~ Set_DataObject ~";
                        OrderTransaction objInvTransaction = new OrderTransaction();
                        objInvTransaction.SrNo__IT_SrNo = System.Convert.ToInt32(dataGridView1[0, i].Value);
                        this.MasterString = MasterString + "IT_SrNo: " + objInvTransaction.SrNo__IT_SrNo + " , ";
                        objInvTransaction.Id__IT_Id = long.Parse(dataGridView1[1, i].Value.ToString());
                        this.MasterString = MasterString + "IT_Id: " + objInvTransaction.Id__IT_Id + " , ";
                        objInvTransaction.GrpName = dataGridView1[3, i].Value.ToString();
                        this.MasterString = MasterString + "GrpName: " + objInvTransaction.GrpName + " , ";
                        objInvTransaction.ItemId__IT_ItemId = System.Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        this.MasterString = MasterString + "IT_ItemId: " + objInvTransaction.ItemId__IT_ItemId + " , ";
                        objInvTransaction.ItemName = dataGridView1[5, i].Value.ToString();
                        this.MasterString = MasterString + "ItemName: " + objInvTransaction.ItemName + " , ";
                        if (dataGridView1[6, i].Value != null)
                        {
                            objInvTransaction.OrderId__IT_OrderId = System.Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                        }

                        // Pieces, metres, stock quantity, invoice quantity, rate and subtotal come
                        // from columns 28, 29, 32, 33, 34 and 35. Each must hold a number, and a
                        // null cell throws.
                        objInvTransaction.Pcs__IT_Pcs = System.Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        this.MasterString = MasterString + "IT_Pcs: " + objInvTransaction.Pcs__IT_Pcs + " , ";

                        objInvTransaction.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        objInvTransaction.StockQty__IT_StockQty = System.Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        this.MasterString = MasterString + "IT_StockQty: " + objInvTransaction.StockQty__IT_StockQty + " , ";

                        objInvTransaction.InvQty__IT_InvQty = System.Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        this.MasterString = MasterString + "IT_InvQty: " + objInvTransaction.InvQty__IT_InvQty + " , ";

                        objInvTransaction.Rate__IT_Rate = System.Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        this.MasterString = MasterString + "IT_Rate: " + objInvTransaction.Rate__IT_Rate + " , ";
                        objInvTransaction.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        objInvTransaction.SubTotal__IT_SubTotal = System.Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        this.MasterString = MasterString + "IT_SubTotal: " + objInvTransaction.SubTotal__IT_SubTotal + " , ";
                        if (dataGridView1[12, i].Value != null)
                        {
                            objInvTransaction.Desc2__IT_Desc2 = dataGridView1[12, i].Value.ToString();
                        }
                        // The optional text columns are copied only when they are non-null and
                        // non-empty, so blank cells leave the property at the value a new
                        // OrderTransaction starts with.
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                        {
                            objInvTransaction.Desc4__IT_Desc4 = dataGridView1[13, i].Value.ToString();
                        }
                        if (dataGridView1[25, i].Value != null && dataGridView1[25, i].Value.ToString() != "")
                        {
                            objInvTransaction.Desc3__IT_Desc3 = dataGridView1[25, i].Value.ToString();
                        }
                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                        {
                            objInvTransaction.Remark1__IT_Remark1 = dataGridView1[26, i].Value.ToString();
                        }
                        if (dataGridView1[27, i].Value != null && dataGridView1[27, i].Value.ToString() != "")
                        {
                            objInvTransaction.Remark3__IT_Remark3 = dataGridView1[27, i].Value.ToString();
                        }
                        // Column 11 holds the per-item number that AddItem writes from
                        // GetMaxNo_GroupBy_ItemId.
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            objInvTransaction.Flag__IT_Flag = int.Parse(dataGridView1[11, i].Value.ToString());
                        }                        
                        ObjInvoice.InvoiceItemDetail.Add(objInvTransaction);
                    }
                }
                #endregion Transaction
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the item controls into the grid. In Flag "N" mode the work goes to SetAddItem. In
        /// Flag "E" mode the row at Introw is overwritten in place. Nothing happens when SaveFlag
        /// is "View" or any value other than "New" or "Edit".
        /// </summary>
        public void AddItem(Int64 Id)
        {
            try
            {
                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItem();
                    }
                    else if (Flag == "E")
                    {
                        int IntRow = Introw;
                        // Edits are accepted only for row indexes 0 through 22; a higher index
                        // shows a message and changes no cell. Flag is still set back to "N"
                        // afterwards.
                        if (IntRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, IntRow].Value = IntRow; //   srno
                            // Column 1 takes the selected customer party's id.
                            dataGridView1[1, IntRow].Value = this.alstCustParty.SelId;//   transaction id
                            // The group combo's selected item is cast to AmisysItem; if nothing is
                            // selected, the cast yields null and reading Value throws, and the
                            // catch reports it.
                            AmisysItem x = (AmisysItem)this.cmbGroup.SelectedItem;
                            int group1Id = int.Parse(x.Value.ToString());
                            string group1Name = x.Text;
                            dataGridView1[2, IntRow].Value = group1Id;  // group
                            dataGridView1[3, IntRow].Value = group1Name;
                            dataGridView1[4, IntRow].Value = this.alstItem.SelId;  // itemid
                            dataGridView1[5, IntRow].Value = this.alstItem.SelText; // item
                            int flgMaxNo = GetMaxNo_GroupBy_ItemId(alstItem.SelId);
                            dataGridView1[11, IntRow].Value = flgMaxNo.ToString(); // Flag                   
                            dataGridView1[12, IntRow].Value = txtItemRemarks.Text;
                            dataGridView1[13, IntRow].Value = txtItemRemarks2.Text; // Remarks 2                            
                            // The "I" mark in column 10 is what makes Set_DataObject include this
                            // row in the order items.
                            dataGridView1[10, IntRow].Value = "I";
                            dataGridView1[25, IntRow].Value = txtSize.Text;
                            dataGridView1[26, IntRow].Value = txtBales.Text;
                            dataGridView1[27, IntRow].Value = txtNoOfBale.Text;
                            dataGridView1[28, IntRow].Value = txtPcs.Text;
                            dataGridView1[29, IntRow].Value = txtQty.Text;
                            // The quantity box fills both the stock and the invoice quantity
                            // columns, so both start equal.
                            dataGridView1[32, IntRow].Value = double.Parse(this.txtQty.Text);
                            dataGridView1[33, IntRow].Value = double.Parse(this.txtQty.Text);

                            dataGridView1[34, IntRow].Value = double.Parse(this.txtRate.Text);
                            double qty;
                            // The unit picks the quantity the rate applies to. "Mtrs" gives rate
                            // type "M" and uses metres, so 12.5 at rate 40 gives 500. Any other
                            // unit gives "P" and uses pieces, so 3 pieces at rate 40 gives 120.
                            if (this.cmbUnit.Text == "Mtrs")
                            {
                                dataGridView1[31, IntRow].Value = "M";
                                qty = double.Parse(txtQty.Text);
                            }
                            else
                            {
                                dataGridView1[31, IntRow].Value = "P";
                                qty = double.Parse(txtPcs.Text);
                            }
                            double rate = double.Parse(txtRate.Text);
                            double itemTotal = qty * rate;
                            dataGridView1[35, IntRow].Value = itemTotal;
                        
                            // The pieces and total boxes take columns 28 and 35 of the last grid
                            // row, not a sum over rows, so they match this edit only when Introw
                            // is the last row.
                            txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                            txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                        }
                        Flag = "N";
                        // The ampersand makes Alt+A the button's keyboard shortcut.
                        btnAdd.Text = "&Add";
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks a Yes/No question about allowing a duplicate item.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {

                DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

    }
}
