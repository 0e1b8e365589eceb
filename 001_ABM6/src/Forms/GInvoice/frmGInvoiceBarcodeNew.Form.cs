// Members of the barcode GST invoice entry that no piece held: its fields, constructor, Load,
// lists, grid layout (section SalesGInvoiceNew), line add, Set_DataObject and Fillgv, written as
// its twins frmGInvoiceNew (the GST sales entry on the same layout and save) and frmGRBarcodeNew
// (the barcode GST return: colour, size and godown lines) have them; and the add of the codes
// scanned into the barcode box, over the pieces' Item_IndexChanged / HSN_IndexChanged.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using ABM6_Item;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeNew : Form
    {
        /// <summary>
        /// The line columns of the layout SalesGInvoiceNew that the pieces name, at the places
        /// where the twins read and write the same values. Barcode is column 1, the line id: the
        /// sibling entries (frmNewInvoiceVAT, frmNewInvoiceAMI, ...) refuse to reload a line whose
        /// column 1 holds a 'T' in the same check.
        /// </summary>
        enum GInvoiceGridView
        {
            /// <summary>
            /// The methods below index the grid by these numbers written out, not by the enum
            /// names. For example, column 10 (GTran) holding "I" marks an item line in
            /// Insert_ItemRow, SetAddItemNew, Set_DataObject and Fillgv. Changing a value here
            /// moves none of those reads or writes.
            /// </summary>
            SlNo = 0, Barcode = 1, GrpId = 2, GrpName = 3, Id = 4, Item = 5, GTran = 10,
            HSNCode = 11, HSNCode2 = 12, ColorId = 15, ColorName = 16, Size = 17, Branch = 18,
            PCS = 28, Mtrs = 29, Unit = 31, Rate = 34, DiscPer = 40, CGSTPer = 46, SGSTPer = 48,
            IGSTPer = 50, RNet = 55
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each catch block below builds this text from the form name, method name, exception
        /// message and source, shows it in a message box and writes it to the exception log; it
        /// holds only the latest error.
        /// </summary>
        private string LogMessage;

        /// <summary>
        /// "N" makes SetAddItemNew insert a new grid row; any other value makes it rewrite row
        /// IntRow. SetAddItemNew puts "N" back after every add.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject stamps the entry date only while this is "New"; the modified date is set
        /// on every call.
        /// </summary>
        public string SaveFlag = "New";
        public string DirectFlag = "F";
        /// <summary>
        /// -1 after Clear_GridTextBoxes, so it matches no row. SetAddItemNew leaves this row out of
        /// its duplicate check, so a line being rewritten does not count as its own duplicate.
        /// </summary>
        public int IntRow = -1;
        public int GrpId;
        public long EditId;
        public long EditOrderId;
        /// <summary>
        /// Copied into the invoice's order id by Set_DataObject.
        /// </summary>
        public long SelectedOrderId;
        /// <summary>
        /// Set false before the methods below write many cells and true once they finish, so code
        /// that watches grid edits can tell their writes from the user's.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// The selected customer's discount. It is overwritten only when the account's discount
        /// field is not empty, so a customer without one keeps the previous customer's value. It
        /// fills txtDiscper in Clear_GridTextBoxes and both discount columns of scanned lines.
        /// </summary>
        double Discount = 0;
        /// <summary>
        /// Like Discount, kept from the previous customer when the account field is empty.
        /// </summary>
        double ClosingBal = 0;
        /// <summary>
        /// A limit of 0 turns the credit warning off. With a limit of 50000 and a closing balance
        /// of 62000 the warning shows, but Add and Save stay enabled.
        /// </summary>
        double CreaditLimit = 0;

        /// <summary>
        /// Filled by Set_DataObject; its line list is cleared and rebuilt on each call.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Gives the stock on hand for a scanned code's item, colour, size and godown in
        /// Add_BarcodeLines.
        /// </summary>
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        private Forms.Order.frmPendingDressOrderList frm = new Forms.Order.frmPendingDressOrderList();

        // The rate, HSN, unit and GST of a scanned code's item, as Item_IndexChanged and
        // HSN_IndexChanged leave them.
        double TempRate = 0;
        /// <summary>
        /// Starts as "0", not empty, because Add_BarcodeLines passes it to long.Parse after
        /// Item_IndexChanged; an empty string there would throw.
        /// </summary>
        string TemphsnId = "0";
        string TemphsnName = "";
        string TempUnitName = "";
        /// <summary>
        /// Compared as a string with the global metres unit id to choose "M" or "P" for a scanned
        /// line.
        /// </summary>
        string TempUNitId = "";
        double TempCGSTPer = 0, TempSGSTPer = 0, TempIGSTPer = 0;

        public frmGInvoiceBarcodeNew()
        {
            InitializeComponent();
        }

        private void frmGInvoiceBarcodeNew_Load(object sender, EventArgs e)
        {
            try
            {
                // The start goes to the form log and the end to the general log; an exception in
                // between skips the end entry.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // The customer list takes focus first, since its selection fills the header
                // defaults and can enable or disable Add and Save.
                alstcustomerNew.Focus();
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
        /// Sets e.Handled to true to swallow the key. The box is passed by ref but only its text is
        /// read. With "12" typed, a '.' is accepted; with "12.5", a second '.' is refused;
        /// backspace always passes.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            // Digits, backspace and one decimal point only.
            if (t.Text.Contains('.'))
                e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8;
            else
                e.Handled = (e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.';
        }

        public void Fill_PrintPreview_CheckBox()
        {
            // Default "T" from the company INI checks the box. Any value other than "T" or "F"
            // leaves the checkbox as it was.
            string intPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
            if (intPrint == "T")
                chkPrintPreview.Checked = true;
            else if (intPrint == "F")
                chkPrintPreview.Checked = false;
        }

        public void fill_comboRateList()
        {
            try
            {
                // The placeholder "------" with value 0 sits at index 0, so real rate lists start
                // at index 1. A customer without a rate list, and Set_DataObject reading the
                // placeholder, both give id 0.
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> objMyCom = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new AmisysItem("------", 0));
                for (int i = 0; i < objMyCom.Count; i++)
                {
                    cmbratelist.Items.Add(new AmisysItem(objMyCom[i].Name__AM_AccName.ToString(), objMyCom[i].Id__AM_AccId));
                }
                // Selects the placeholder; alstcustomerNew_SelIndexChanged later selects the
                // customer's own rate list.
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_ShowList()
        {
            // Places the customer popup at a fixed offset from the gbWork group box, so moving
            // that box moves the popup with it.
            alstcustomerNew.X_Axis = gbWork.Location.X + 125;
            alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
            alstcustomerNew.objCmp = Program.MyCmp2;
            alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
        }

        /// <summary>
        /// Takes the customer's defaults (credit days, agent, transport, delivery, discount, GST
        /// state, rate list), as frmGInvoiceNew does; a customer without a GST state blocks Add and
        /// Save.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The global selected customer is updated before anything is read, including when
                // the list was cleared to 0.
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                // Clears the line boxes. txtDiscper is reset here from the old Discount, then set
                // again below once the new discount is read.
                Clear_GridTextBoxes();
                // With no customer (SelId 0) the defaults are skipped, but the HSN refresh at the
                // end still runs.
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        DataRow dr = dt.Rows[0];
                        txtpymtdays.Text = dr["AD_CreditDays"].ToString();
                        // The agent is replaced only when the account names one; otherwise the
                        // previous customer's agent stays selected.
                        if (dr["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dr["AD_AgentId1"].ToString());
                            alstAgent.SelText = dr["SubAgent"].ToString();
                        }
                        txtTransport.Text = dr["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dr["AD_DeliveryAt"].ToString();
                        // An empty delivery place falls back to the customer's city.
                        if (txtDeliveryAt.Text == "")
                            txtDeliveryAt.Text = dr["AD_City"].ToString();
                        if (dr["AD_Comm"].ToString() != "")
                            txtAgentComPer.Text = dr["AD_Comm"].ToString();
                        if (dr["AD_Discount"].ToString() != "")
                            Discount = Convert.ToDouble(dr["AD_Discount"].ToString());
                        if (dr["AB_Closing"].ToString() != "")
                            ClosingBal = Convert.ToDouble(dr["AB_Closing"].ToString());
                        if (dr["AD_CreditLimit"].ToString() != "")
                            CreaditLimit = Convert.ToDouble(dr["AD_CreditLimit"].ToString());
                        txtDiscper.Text = Discount.ToString();
                        // The old state code is kept so the grid is rebuilt only when the GST
                        // state actually changes.
                        string strStateTemp = txtGStateCode.Text;
                        txtGStateCode.Text = dr["AD_GStateCode"].ToString();
                        // An empty GST state disables Add and Save and returns before the rate
                        // list and the HSN refresh are touched. Picking a customer that has a
                        // state enables them again.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        btnAdd.Enabled = true;
                        btnSave.Enabled = true;
                        // AddColumns clears every row, so moving to a customer of another state
                        // drops the lines entered so far. Moving to another customer of the same
                        // state keeps them.
                        if (txtGStateCode.Text != strStateTemp)
                            AddColumns();
                        // Only a warning: the entry goes on whatever the answer.
                        if (CreaditLimit > 0 && ClosingBal > CreaditLimit)
                        {
                            MessageBox.Show("Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        // Stays 0 when the account field is empty, which matches the placeholder's
                        // value.
                        int RateListId = 0;
                        if (dr["AD_RatelistId"].ToString() != "")
                            RateListId = int.Parse(dr["AD_RatelistId"].ToString());
                        // Selects the rate list whose value matches. If none matches, the combo
                        // text is left as it was.
                        for (int i = 0; i < cmbratelist.Items.Count; i++)
                        {
                            if (((AmisysItem)cmbratelist.Items[i]).Value == RateListId)
                                cmbratelist.Text = ((AmisysItem)cmbratelist.Items[i]).Text;
                        }
                    }
                }
                // Runs after the state code is set and also when no customer is selected, so the
                // HSN's GST figures follow the current state.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_ShowList()
        {
            // Places and sizes the agent popup relative to gbWork, and names the INI section it
            // uses for its layout.
            alstAgent.X_Axis = gbWork.Location.X + 580;
            alstAgent.Y_Axis = gbWork.Location.Y + 130;
            alstAgent.W_Width = 420;
            alstAgent.H_Height = 350;
            alstAgent.objCmp = Program.MyCmp2;
            alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            alstAgent.strSectionName = "UserAccountList12";
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                // "--ALL--" with value 0 is added first, so each group's combo index is its list
                // index plus one.
                List<ItemGroup> objItemLists = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                for (int i = 0; i < objItemLists.Count; i++)
                {
                    cmbGroup.Items.Add(new AmisysItem(objItemLists[i].Name__IM_ItemName.ToString(), objItemLists[i].Id__IM_ItemId));
                    // The +1 skips the "--ALL--" item. For example, the group at list index 2 is
                    // combo item 3.
                    if (objItemLists[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                }
                // A global group of 0 selects "--ALL--". A nonzero group that is not in the list
                // leaves the text unset.
                if (Program.oGlobal.ItemGroup == 0)
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            try
            {
                // Rows are cleared before columns, and the whole layout is rebuilt from the
                // "SalesGInvoiceNew" section.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // The code that follows expects the layout to leave at least two rows. Row 0 is
                // hidden, and Insert_ItemRow and Fillgv put item lines from row 1 on. The line
                // totals are read from the last row after InvoiceGridCalculate_GST.
                AmiGridView.SetGridViewInvoice_GST("SalesGInvoiceNew", ref dataGridView1);
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell chkCell = new DataGridViewCheckBoxCell();
                // The second-last row gets a checkbox cell in column 0, ticked. Set_DataObject
                // reads column 0 only from "I" rows, so this row is not taken as a line.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = chkCell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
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
        /// In barcode mode (chkBarcode, which locks the line boxes) the codes scanned into the
        /// barcode box are added; otherwise the line typed in the boxes is.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Barcode mode returns before SetAddItemNew and the INI focus rule; focus goes
                // back to the barcode box for the next scan.
                if (chkBarcode.Checked)
                {
                    Add_BarcodeLines();
                    txtBarCode.Focus();
                    return;
                }
                SetAddItemNew();
                // INI "AddItemFocus": "Item" focuses the item list; "Barcode" leaves focus where
                // SetAddItemNew put it; any other value, the default "Group" included, focuses the
                // group combo.
                string strFocus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (strFocus == "Item")
                    alstItem.Focus();
                else if (strFocus != "Barcode")
                    cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>The grid row after the last item line, inserted.</summary>
        int Insert_ItemRow()
        {
            // Starts at 1 to pass the hidden row 0 and adds one for each "I" row. With item lines
            // at rows 1 to 3, Id is 4, so the new row goes right after the last line and ahead of
            // the layout's rows after it. This holds only while item lines stay contiguous from
            // row 1.
            int Id = 1;
            for (int k = 0; k < dataGridView1.Rows.Count; k++)
            {
                // Rows without a value in column 10 are layout rows and are not counted.
                if (dataGridView1[10, k].Value != null && dataGridView1[10, k].Value.ToString() == "I")
                    Id++;
            }
            dataGridView1.Rows.Insert(Id, 1);
            return Id;
        }

        /// <summary>
        /// Adds a line for each code of the barcode box (one a line): the code's stock row gives
        /// the item, colour, size and godown (as txtBarCode_Leave reads it), Item_IndexChanged its
        /// rate, HSN and unit, HSN_IndexChanged its GST; a scanned code is one piece (one metre of
        /// an item sold by metres). Codes that are too short or match no stock are refused and
        /// named.
        /// </summary>
        public void Add_BarcodeLines()
        {
            try
            {
                // Gathers each refused code on its own line for the one warning shown after all
                // codes are added.
                string strInvalid = "";
                blnGridChanged = false;
                // Each line of the multi-line box is one code; blank lines are skipped.
                foreach (string strLine in txtBarCode.Lines)
                {
                    // Trimmed and uppercased before lookup, so " abc1234 " is looked up as
                    // "ABC1234".
                    string strCode = strLine.Trim().ToUpper();
                    if (strCode == "")
                        continue;
                    DataTable dtDetails = null;
                    // Codes shorter than 7 characters are refused without a stock lookup; a
                    // six-character code goes straight to the invalid list.
                    if (strCode.Length >= 7)
                        dtDetails = Program.ObjItemDL.Read_Detail_Fom_Stock_usingBarcode_DNX(strCode);
                    if (dtDetails == null || dtDetails.Rows.Count == 0)
                    {
                        strInvalid += Environment.NewLine + strCode;
                        continue;
                    }
                    // Only the first stock row is used when a code matches more than one.
                    DataRow dr = dtDetails.Rows[0];
                    int ItemId = int.Parse(dr["S_ItemId"].ToString());
                    // Reset for every code so that, if Item_IndexChanged sets nothing, the
                    // previous code's rate, HSN and GST do not carry over.
                    TempRate = 0; TemphsnId = "0"; TemphsnName = ""; TempUnitName = ""; TempUNitId = "";
                    TempCGSTPer = 0; TempSGSTPer = 0; TempIGSTPer = 0;
                    // Item_IndexChanged must run first. It sets TemphsnId, which HSN_IndexChanged
                    // then takes to set the GST rates.
                    Item_IndexChanged(ItemId);
                    HSN_IndexChanged(long.Parse(TemphsnId));

                    string GrpName = "";
                    // The group name comes from the group combo, matched by value as a string. A
                    // group missing from the combo leaves the name empty.
                    foreach (AmisysItem grp in cmbGroup.Items)
                    {
                        if (grp.Value.ToString() == dr["IM_GrpNo"].ToString())
                            GrpName = grp.Text;
                    }
                    // "M" only when the item's unit id equals the global metres unit; every other
                    // unit is counted in pieces.
                    string strUnit = TempUNitId == Program.oGlobal.MtrsUnit.ToString() ? "M" : "P";

                    // No duplicate check is made here: scanning the same code twice adds two lines
                    // of one piece each.
                    int Id = Insert_ItemRow();
                    // Fill_SequenceNo renumbers the lines after the loop, so this value is
                    // provisional.
                    dataGridView1[0, Id].Value = Id;
                    // Set_DataObject copies column 1 into the line's IT_Id, so a scanned line
                    // reaches the save with 0.
                    dataGridView1[1, Id].Value = 0;
                    dataGridView1[2, Id].Value = dr["IM_GrpNo"].ToString();
                    dataGridView1[3, Id].Value = GrpName;
                    dataGridView1[4, Id].Value = ItemId;
                    dataGridView1[5, Id].Value = dr["IM_ItemName"].ToString();
                    dataGridView1[10, Id].Value = "I";
                    dataGridView1[11, Id].Value = TemphsnName;
                    dataGridView1[12, Id].Value = TemphsnId;
                    dataGridView1[15, Id].Value = dr["S_ColorIds"].ToString();
                    // Shown as "name - colour"; Set_DataObject keeps only the part after " - ".
                    dataGridView1[16, Id].Value = dr["CM_ColorName"].ToString() + " - " + dr["S_Color"].ToString();
                    dataGridView1[17, Id].Value = dr["S_Size"].ToString();
                    dataGridView1[18, Id].Value = dr["S_Godown"].ToString();
                    // Stock for this item, colour, size and godown. With no row returned, the
                    // stock column is left empty.
                    DataTable dtStock = ObjLedgerDL.GetOpening_DNX(ItemId, dr["S_ColorIds"].ToString(), dr["S_Size"].ToString(), dr["S_Godown"].ToString());
                    if (dtStock != null && dtStock.Rows.Count > 0)
                        dataGridView1[22, Id].Value = dtStock.Rows[0]["Stock"].ToString();
                    // One piece and one invoice quantity. Metres are 1 only for a metres item and
                    // 0 otherwise.
                    dataGridView1[28, Id].Value = 1;
                    dataGridView1[29, Id].Value = strUnit == "M" ? 1 : 0;
                    dataGridView1[31, Id].Value = strUnit;
                    dataGridView1[33, Id].Value = 1;
                    dataGridView1[34, Id].Value = TempRate;
                    // Both discount columns get the customer's plain discount. SetAddItemNew, by
                    // contrast, strips "%" and "=" for column 41.
                    dataGridView1[40, Id].Value = Discount.ToString();
                    dataGridView1[41, Id].Value = Discount.ToString();
                    dataGridView1[46, Id].Value = TempCGSTPer;
                    dataGridView1[48, Id].Value = TempSGSTPer;
                    dataGridView1[50, Id].Value = TempIGSTPer;
                }
                // Lines are renumbered, then the grid is calculated. Only after that are the
                // pieces and net totals read from the last row.
                Fill_SequenceNo();
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // The box is emptied even when codes were refused. With three codes of which one
                // is too short, two lines are added and the warning names the third.
                txtBarCode.Text = "";
                if (strInvalid != "")
                    MessageBox.Show("Invalid Barcode" + strInvalid, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds (or, after a double click, rewrites) the line typed in the boxes, as
        /// frmGInvoiceNew does, with its colour, size, godown and stock.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // An item id of 0 means no item is chosen, and nothing is added.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text == "") txtPcs.Text = "0";
                if (txtRate.Text == "") txtRate.Text = "0";
                if (txtMtrs.Text == "") txtMtrs.Text = "0";
                DialogResult diag;
                // Zero is checked on metres or on pieces, depending on the unit. Answering Yes
                // keeps the zero.
                if (cmbPCSMtrs.Text.ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtMtrs.Text) <= 0)
                    {
                        diag = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (diag == DialogResult.No) { txtMtrs.Focus(); return; }
                    }
                }
                else if (Convert.ToDouble(txtPcs.Text) <= 0)
                {
                    diag = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (diag == DialogResult.No) { txtPcs.Focus(); return; }
                }
                if (Convert.ToDouble(txtRate.Text) <= 0)
                {
                    diag = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (diag == DialogResult.No) { txtRate.Focus(); return; }
                }
                // Set to "T" when another "I" row holds the same item id. The row at IntRow is
                // left out, so rewriting a line does not flag itself.
                string strItemDup = "";
                for (int j = 0; j < dataGridView1.Rows.Count - 34; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I" && j != IntRow && dataGridView1[4, j].Value.ToString() == alstItem.SelId.ToString())
                        strItemDup = "T";
                }
                if (strItemDup == "T")
                {
                    diag = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (diag == DialogResult.No) { alstItem.Focus(); return; }
                }
                blnGridChanged = false;
                // A new row goes after the last item line. When editing, the line at IntRow is
                // overwritten in place.
                int Id = Flag == "N" ? Insert_ItemRow() : IntRow;
                dataGridView1[0, Id].Value = Id;
                dataGridView1[1, Id].Value = 0;
                dataGridView1[2, Id].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Id].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Id].Value = alstItem.SelId;
                dataGridView1[5, Id].Value = alstItem.SelText;
                dataGridView1[10, Id].Value = "I";
                dataGridView1[15, Id].Value = alstColorNew.SelId;
                dataGridView1[16, Id].Value = alstColorNew.SelText;
                dataGridView1[17, Id].Value = txtsize.Text;
                dataGridView1[18, Id].Value = txtBranch.Text;
                dataGridView1[22, Id].Value = txtStock.Text;
                dataGridView1[28, Id].Value = double.Parse(txtPcs.Text);
                dataGridView1[29, Id].Value = txtMtrs.Text;
                // "P" only when the unit text is exactly "PCS"; any other text is stored as "M".
                dataGridView1[31, Id].Value = cmbPCSMtrs.Text == "PCS" ? "P" : "M";
                dataGridView1[33, Id].Value = double.Parse(txtPcs.Text);
                dataGridView1[34, Id].Value = double.Parse(txtRate.Text);
                dataGridView1[35, Id].Value = txtTotal1.Text;
                dataGridView1[11, Id].Value = alstHSNCode.SelText;
                dataGridView1[12, Id].Value = alstHSNCode.SelId;
                string strPer = txtDiscper.Text;
                dataGridView1[40, Id].Value = strPer;
                // Column 40 keeps the discount text as typed, while column 41 gets it with "%" and
                // "=" removed. For example, "5 %=" gives "5".
                dataGridView1[41, Id].Value = strPer.Replace("%", string.Empty).Replace("=", string.Empty).Trim();
                dataGridView1[42, Id].Value = txtDiscAmt.Text;
                dataGridView1[45, Id].Value = txtTaxableAmt.Text;
                dataGridView1[46, Id].Value = txtcgstper.Text;
                dataGridView1[47, Id].Value = txtcgstAmt.Text;
                dataGridView1[48, Id].Value = txtsgstper.Text;
                dataGridView1[49, Id].Value = txtsgstAmt.Text;
                dataGridView1[50, Id].Value = txtIgstPer.Text;
                dataGridView1[51, Id].Value = txtigstAmt.Text;
                dataGridView1[52, Id].Value = txtTotalGST.Text;
                dataGridView1[55, Id].Value = txtNetAmt.Text;
                // The current cell moves to the added line, and the grid is recalculated before
                // the totals are read from its last row.
                dataGridView1.CurrentCell = dataGridView1[0, Id];
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                blnGridChanged = true;
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Back to add mode: Flag "N", the button caption restored, and the boxes cleared,
                // which also sets IntRow to -1.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_GridTextBoxes()
        {
            try
            {
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtRate.Text = "";
                txtBarCode.Text = "";
                alstColorNew.SelId = 0;
                alstColorNew.SelText = "";
                txtsize.Text = "";
                txtMtrs.Text = "";
                // The line discount goes back to the customer's default rather than being blanked.
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                // The unit combo is cleared before the two units are added, so repeated clears do
                // not duplicate them.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                // INI "DefaultUnit" "P" selects PCS; any other value selects MTRS.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P") == "P")
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                else
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                // The godown box starts at the global branch on every clear.
                txtBranch.Text = Program.oGlobal.Branch;
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the header and the item lines into ObjInvoice, as frmGInvoiceNew does, the lines
        /// with their colour, size and godown as frmGRBarcodeNew saves them.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                // Returns before anything in ObjInvoice changes, so its header and line list stay
                // as the previous call left them.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // The three combos must have a selected value; int.Parse of a missing one throws
                // into the catch.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                // The rate list placeholder gives id 0.
                ObjInvoice.RateListId__IM_RateListId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text;
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                ObjInvoice.OrderId__IM_OrderId = SelectedOrderId;
                // Only the text "Cash Sale" gives "Cash"; any other text gives "Credit".
                ObjInvoice.CashCredit__IM_CashCredit = cmbCashCredit.Text == "Cash Sale" ? "Cash" : "Credit";
                // Reads the customer's account for the printing address and GST number stored on
                // the bill.
                ABM6_Account.Account A = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = A.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = A.AccDetails.CGSTNo__AD_CGSTNo;
                if (SaveFlag == "New")
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId.ToString());
                ObjInvoice.HasteName = alstHaste.SelText;
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text;
                // The bale count, agent commission and payment days are set only when their boxes
                // have text; otherwise the previous value in ObjInvoice stays.
                if (txtNoOfBales.Text != "")
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text);
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                if (txtAgentComPer.Text != "")
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text);
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDeliveryBy.Text;
                if (txtpymtdays.Text != "")
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text);
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text;
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text;
                ObjInvoice.EwayBillNo__IM_EwayBillNo = txtEwayBillNo.Text;
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                // Must run before the next lines, which read the taxable and bill amounts it
                // leaves in ObjInvoice.
                SetChargesAndTotal();
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // Reset to 0, then set in the line loop to the last line with a positive discount.
                // Lines with 5, 0 and 3 give 3.
                ObjInvoice.DiscPer__IM_DiscPer = 0;
                // "F" while the bill amount exceeds the received amount, otherwise "T": a bill of
                // 1000 with 1000 received gives "T".
                ObjInvoice.Cleared__IM_Cleared = ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount ? "F" : "T";

                // The list is cleared so repeated calls do not stack the same lines twice.
                ObjInvoice.InvoiceItemDetail.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows marked "I" in column 10 are saved as lines; header, layout and
                    // total rows are skipped.
                    if (dataGridView1[10, i].Value == null || dataGridView1[10, i].Value.ToString() != "I")
                        continue;
                    InvoiceTransaction IT = new InvoiceTransaction();
                    IT.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                    IT.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    IT.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                    IT.ItemName = dataGridView1[5, i].Value.ToString();
                    // An empty challan column leaves the line's challan id at its default.
                    if (Convert.ToString(dataGridView1[6, i].Value) != "")
                        IT.ChallanId__IT_ChallanId = Convert.ToInt64(dataGridView1[6, i].Value.ToString());
                    IT.ColorIds__IT_ColorIds = Convert.ToString(dataGridView1[15, i].Value);
                    // The colour shows as "name - colour"; the line keeps the colour after " - ".
                    string strColor = Convert.ToString(dataGridView1[16, i].Value);
                    int pos = strColor.IndexOf(" - ");
                    // For example, "Cotton - Blue" keeps "Blue", and a value without " - " is kept
                    // whole.
                    IT.Color__IT_Color = pos >= 0 ? strColor.Substring(pos + 3) : strColor;
                    IT.Size__IT_Size = Convert.ToString(dataGridView1[17, i].Value);
                    // The godown column is saved into Desc4.
                    IT.Desc4__IT_Desc4 = Convert.ToString(dataGridView1[18, i].Value);
                    IT.Remark1__IT_Remark1 = Convert.ToString(dataGridView1[21, i].Value);
                    // To_Double turns blank cells into 0, so lines whose amounts were never filled
                    // still save.
                    IT.Pcs__IT_Pcs = To_Double(dataGridView1[28, i].Value);
                    IT.Mtrs__IT_Mtrs = To_Double(dataGridView1[29, i].Value);
                    IT.InvQty__IT_InvQty = To_Double(dataGridView1[33, i].Value);
                    IT.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                    IT.Rate__IT_Rate = To_Double(dataGridView1[34, i].Value);
                    IT.Total1__IT_Total1 = To_Double(dataGridView1[35, i].Value);
                    // The HSN id is set only when the column has text.
                    if (Convert.ToString(dataGridView1[12, i].Value) != "")
                        IT.HSNId__IT_HSNId = long.Parse(dataGridView1[12, i].Value.ToString());
                    IT.Remark4__IT_Remark4 = Convert.ToString(dataGridView1[40, i].Value);
                    IT.DiscPer__IT_DisPer = To_Double(dataGridView1[41, i].Value);
                    if (IT.DiscPer__IT_DisPer > 0)
                        ObjInvoice.DiscPer__IM_DiscPer = IT.DiscPer__IT_DisPer;
                    IT.DisAmt__IT_DisAmt = To_Double(dataGridView1[42, i].Value);
                    IT.TaxablAmt__IT_TaxablAmt = To_Double(dataGridView1[45, i].Value);
                    IT.CGSTPer__IT_CGSTPer = To_Double(dataGridView1[46, i].Value);
                    IT.CGSTAmt__IT_CGSTAmt = To_Double(dataGridView1[47, i].Value);
                    IT.SGSTPer__IT_SGSTPer = To_Double(dataGridView1[48, i].Value);
                    IT.SGSTAmt__IT_SGSTAmt = To_Double(dataGridView1[49, i].Value);
                    IT.IGSTPer__IT_IGSTPer = To_Double(dataGridView1[50, i].Value);
                    IT.IGSTAmt__IT_IGSTAmt = To_Double(dataGridView1[51, i].Value);
                    IT.TotalGST__IT_TotalGST = To_Double(dataGridView1[52, i].Value);
                    // IGST when it is above 0, otherwise CGST plus SGST. For example, 2.5 and 2.5
                    // give 5, and IGST 5 with no CGST or SGST gives 5.
                    IT.GSTPer__IT_GSTPer = IT.IGSTPer__IT_IGSTPer > 0 ? IT.IGSTPer__IT_IGSTPer : IT.SGSTPer__IT_SGSTPer + IT.CGSTPer__IT_CGSTPer;
                    IT.SubTotal__IT_SubTotal = To_Double(dataGridView1[55, i].Value);
                    ObjInvoice.InvoiceItemDetail.Add(IT);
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
        /// Convert.ToString gives "" for null, so null, empty and blank values read as 0. Other
        /// text is read with the current culture, and non-numeric text throws.
        /// </summary>
        static double To_Double(object value)
        {
            string s = Convert.ToString(value);
            return s.Trim() == "" ? 0 : Convert.ToDouble(s);
        }

        /// <summary>Writes the saved lines of bill Id into the grid, as frmGRBarcodeNew reads them.</summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                // Reads the saved lines of bill Id; the second argument is passed as 0.
                List<InvoiceTransaction> objIT = Program.ObjInvoiceDL.Read_TransactionNew_DNX(Id, 0);
                blnGridChanged = false;
                for (int i = 0; i < objIT.Count; i++)
                {
                    // Lines go to rows 1, 2 and so on in the saved order, past the hidden row 0,
                    // so the grid is expected to come fresh from AddColumns.
                    int r = i + 1;
                    dataGridView1.Rows.Insert(r, 1);
                    dataGridView1[0, r].Value = r;
                    // Column 1 receives the bill Id for every reloaded line, and Set_DataObject
                    // later saves it as the line's id.
                    dataGridView1[1, r].Value = Id;
                    dataGridView1[2, r].Value = objIT[i].GroupNo;
                    dataGridView1[3, r].Value = objIT[i].GrpName;
                    dataGridView1[4, r].Value = objIT[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, r].Value = objIT[i].ItemName;
                    dataGridView1[6, r].Value = objIT[i].ChallanId__IT_ChallanId.ToString();
                    dataGridView1[10, r].Value = "I";
                    dataGridView1[15, r].Value = objIT[i].ColorIds__IT_ColorIds;
                    // The saved colour holds only the part after " - ", so it reloads without the
                    // name. Saving again keeps it whole, since it has no " - ".
                    dataGridView1[16, r].Value = objIT[i].Color__IT_Color;
                    dataGridView1[17, r].Value = objIT[i].Size__IT_Size;
                    dataGridView1[18, r].Value = objIT[i].Desc4__IT_Desc4;
                    dataGridView1[21, r].Value = objIT[i].Remark1__IT_Remark1;
                    dataGridView1[28, r].Value = objIT[i].Pcs__IT_Pcs;
                    dataGridView1[29, r].Value = objIT[i].Mtrs__IT_Mtrs;
                    dataGridView1[31, r].Value = objIT[i].RateType__IT_RateType;
                    dataGridView1[33, r].Value = objIT[i].InvQty__IT_InvQty;
                    // Amounts are written as strings; To_Double in Set_DataObject reads strings
                    // and numbers alike.
                    dataGridView1[34, r].Value = objIT[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, r].Value = objIT[i].Total1__IT_Total1.ToString();
                    dataGridView1[11, r].Value = objIT[i].HSNCode;
                    dataGridView1[12, r].Value = objIT[i].HSNId__IT_HSNId;
                    dataGridView1[40, r].Value = objIT[i].Remark4__IT_Remark4;
                    dataGridView1[41, r].Value = objIT[i].DiscPer__IT_DisPer.ToString();
                    dataGridView1[42, r].Value = objIT[i].DisAmt__IT_DisAmt.ToString();
                    dataGridView1[45, r].Value = objIT[i].TaxablAmt__IT_TaxablAmt.ToString();
                    dataGridView1[46, r].Value = objIT[i].CGSTPer__IT_CGSTPer.ToString();
                    dataGridView1[47, r].Value = objIT[i].CGSTAmt__IT_CGSTAmt.ToString();
                    dataGridView1[48, r].Value = objIT[i].SGSTPer__IT_SGSTPer.ToString();
                    dataGridView1[49, r].Value = objIT[i].SGSTAmt__IT_SGSTAmt.ToString();
                    dataGridView1[50, r].Value = objIT[i].IGSTPer__IT_IGSTPer.ToString();
                    dataGridView1[51, r].Value = objIT[i].IGSTAmt__IT_IGSTAmt.ToString();
                    dataGridView1[52, r].Value = objIT[i].TotalGST__IT_TotalGST.ToString();
                    dataGridView1[55, r].Value = objIT[i].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
