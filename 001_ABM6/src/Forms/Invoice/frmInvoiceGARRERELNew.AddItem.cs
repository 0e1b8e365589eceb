/*
 * Fills the invoice form's pick lists and combos, fills in customer details when a customer is
 * chosen, and adds or updates item rows in dataGridView1. Choosing a customer copies agent,
 * transport, city, credit days and closing balance from the account record and warns when the
 * credit limit is passed. SetAddItemNew checks the entry fields and writes one row: a new row when
 * the form's Flag field is "N", otherwise the row at IntRow. AddColumns must run first, because it
 * rebuilds the grid and hides row 0, which is why item rows are numbered from 1. Every method
 * catches its own exceptions, shows the message and writes it to the exception log.
 */
#region NameSpaces
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

using ABM6_Account;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Reports.DataLayer;

using Weldano;

using ObbeNix;
using ClassLibrary1;
#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceGARRERELNew : Form
    {
        #region Events

        /// <summary>
        /// Runs when the customer picker's selection changes; nothing happens unless the selected
        /// id is positive. It loads the full account record and copies its details into the header
        /// controls.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string custname = alstcustomerNew.SelText;
                Int64 custid = alstcustomerNew.SelId;
                if (custid > 0)
                {
                    ABM6_Account.Account frmac = new ABM6_Account.Account();
                    ABM6_Reports.DataLayer.LedgerDL objLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
                    // The account record comes from Program.ObjAccountDL.ReadAccountNew. Every
                    // detail read below comes from its AccDetails part, except the closing balance
                    // and its sign.
                    frmac = Program.ObjAccountDL.ReadAccountNew(custid);

                    if(frmac.AccDetails.AgentName1 != null)
                        alstAgent.SelText = frmac.AccDetails.AgentName1;

                    // The agent id is always copied, even when the agent name is null. int.Parse
                    // of the value's text throws if that id does not fit in an int, and the catch
                    // block reports it.
                    alstAgent.SelId = int.Parse(frmac.AccDetails.AgentId1__AD_AgentId1.ToString());

                    if (frmac.AccDetails.Transport__AD_Transport != null)
                        alstTrasport.SelText = frmac.AccDetails.Transport__AD_Transport;

                    if (frmac.AccDetails.Transport__AD_Transport != null)
                        txtTransport.Text = frmac.AccDetails.Transport__AD_Transport.ToString();

                    if (frmac.AccDetails.City__AD_City != null)
                        txtCity.Text = frmac.AccDetails.City__AD_City;

                    // Credit days are copied as text into the payment-days box without any check.
                    txtpymtdays.Text = frmac.AccDetails.creditDays__AD_CreditDays.ToString();
                    double cust_disc = frmac.AccDetails.Discount__AD_Discount;
                    DateTime BillDate = dtpDate.Value;

                    ////Customer Closing
                    double CustClosing = frmac.Closing__AM_Closing;
                    // Shows the closing amount followed by a space and the closing sign, so an
                    // amount of 1500 is shown as "1500" plus its sign.
                    txtCustClosing.Text = CustClosing.ToString() + " " + frmac.ClosingSign__AM_ClosingSign.ToString() ;

                    //// Credit Limit check
                    double CreditLimit = frmac.AccDetails.Limit__AD_CreditLimit;
                    // A limit of zero or less turns the check off. Only a debit closing is compared
                    // (a credit balance owes nothing), and exceeding the limit only shows a
                    // warning; selection still goes ahead.
                    if (CreditLimit > 0)
                    {
                        if (CustClosing > CreditLimit && !frmac.ClosingSign__AM_ClosingSign.ToString().Trim().ToUpper().StartsWith("C"))
                        {
                            string str = "Credit Limit exceeds...!!!" + System.Environment.NewLine + "Credit Limit : " + CreditLimit + " " + System.Environment.NewLine + "Outstanding Amount : " + CustClosing + " ";
                            System.Windows.Forms.MessageBox.Show(str, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    // This Flag is a local variable that hides the form's Flag field, so reading
                    // it here does not change the add or edit state used by SetAddItemNew. The INI
                    // default "F" leaves the grid alone, and only "T" copies the customer
                    // discount.
                    string Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "CustDiscoutFlag", "F");
                    if (Flag == "T")
                    {
                        // The discount goes into column 34 of the row 20 from the end of the grid,
                        // and only when that cell is visible.
                        if (dataGridView1[34, dataGridView1.Rows.Count - 20].Visible)
                            dataGridView1[34, dataGridView1.Rows.Count - 20].Value = cust_disc;
                    }
                }               
            }
            catch (Exception ex)
            {
                // Every catch block in this file builds the same log line: form name, method name,
                // exception message and source. It is shown in a message box and then written
                // through objLog.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }            
        }        
        private void alstDelivery_ShowList()
        {
            try
            {
                
                // Builds the delivery picker from keyword list 2. Each keyword becomes an
                // AmisysItem holding its text and id, and the new list replaces the picker's
                // items.
                List<ABM6_Item.Keyword> obList = new List<ABM6_Item.Keyword>();
                obList = Program.ObjKeywordDL.FillList(2);
                List<Weldano.AmisysItem> obList1 = new List<Weldano.AmisysItem>();
                for (int i = 0; i < obList.Count; i++)
                {
                    obList1.Add(new Weldano.AmisysItem(obList[i].KeyValue__Z_KeyValue, obList[i].Id__Z_Id));
                }
                alstDelivery.Items = obList1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void fill_comboSales()
        {
            try
            {
                // Clears the sales-account combo, then adds every account in the sales group and
                // selects the one whose id equals Program.oGlobal.SalesAcc.
                cmbSales.Items.Clear();
                string SalesAccId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");                               
                // The value read from the INI file is replaced here by the global sales account,
                // so only Program.oGlobal.SalesAcc decides the selection. Convert.ToInt64 throws
                // if that text is not a whole number.
                SalesAccId = Program.oGlobal.SalesAcc.ToString();
                Int64 Id = Convert.ToInt64(SalesAccId.ToString());
                // sel stays 0 when no account matches, so the first account is selected. If
                // several match, the last one wins.
                int sel = 0;
                List<ABM6_Account.Account> obList = new List<ABM6_Account.Account>();
                obList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (obList.Count > 0)
                {
                    for (int i = 0; i < obList.Count; i++)
                    {
                        if (Id == obList[i].Id__AM_AccId)
                        {
                            sel = i;
                        }
                        cmbSales.Items.Add(new AmisysItem(obList[i].Name__AM_AccName.ToString(), obList[i].Id__AM_AccId, obList[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    // Runs only when the group has at least one account, so an empty group leaves
                    // the combo empty with no selection.
                    cmbSales.Text = cmbSales.Items[sel].ToString();
                }      
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAgent_ShowList()
        {
            try
            {
                // Sets the agent popup's position from gbWork's location, offset 580 to the right
                // and 130 down, and its size to 420 by 350.
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                // Limits the popup to accounts in the global agent group. The popup reads its list
                // settings from the named section.
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;                
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstTrasport_ShowList()
        {
            try
            {
                System.Collections.Generic.List<ABM6_Item.Keyword> obList = new System.Collections.Generic.List<ABM6_Item.Keyword>();
                obList = Program.ObjKeywordDL.FillList(1);
                System.Collections.Generic.List<Weldano.AmisysItem> obList1 = new System.Collections.Generic.List<Weldano.AmisysItem>();
                for (int i = 0; i < obList.Count; i++)
                {
                    obList1.Add(new Weldano.AmisysItem(obList[i].KeyValue__Z_KeyValue, obList[i].Id__Z_Id));
                }
                alstTrasport.Items = obList1;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Methods
        /// <summary>
        ///- Fill_ComboBoxes
        ///- AddColumns
        ///- SetAddItemNew
        /// </summary>
        #region "Fill_ComboBoxes"

        public void Fill_ComboItemGrp()
        {
            try
            {
                System.Collections.Generic.List<ABM6_Item.ItemGroup> ListItGrp = new System.Collections.Generic.List<ABM6_Item.ItemGroup>();
                ListItGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();

                // "--ALL--" with id 0 always sits at index 0, so the group at list index i sits at
                // combo index i + 1.
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (ListItGrp.Count > 0)
                {
                    for (int i = 0; i < ListItGrp.Count; i++)
                    {                        
                        cmbGroup.Items.Add(new Weldano.AmisysItem(ListItGrp[i].Name__IM_ItemName.ToString(), ListItGrp[i].Id__IM_ItemId));
                        // When the group's id equals the global ItemGroup, that group is selected.
                        // If no id matches and the global value is not 0, the combo text is left
                        // as it was.
                        if (ListItGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A global ItemGroup of 0 selects "--ALL--". This check sits inside the count
                    // test, so with no groups "--ALL--" is added but not selected.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region FillData
        public void AddColumns()
        {
            //- Grid View Initialization
            try
            {
                // blnGridChanged is false while the grid is rebuilt and is set back to true
                // afterwards.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // The columns and starting rows come from AmiGridView.SetGridViewInvoice for the
                // "SalesInvoiceNew" layout. Rows and columns were cleared first, so any earlier
                // layout is gone.
                AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);

                blnGridChanged = true;
                // Hides row 0. Item rows therefore start at index 1, and SetAddItemNew counts its
                // insert position from 1. If the layout creates no rows this line throws, and the
                // catch reports it.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region SetAddItemNew
        public void SetAddItemNew()
        {
            try
            {
                // Begin validation
                if (alstItem.SelId == 0) { 
                    // An item must be chosen; a zero item id stops here and moves focus to the
                    // item picker.
                    System.Windows.Forms.MessageBox.Show("Please Enter Item", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstItem.Focus(); return;
                }
                // Empty boxes for pieces, rate and cut become "0" so the number conversions below
                // work. Text that is not a number still throws FormatException, which the catch
                // block shows and logs.
                if (txtPcs.Text.ToString() == "") { 
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "") { 
                    txtRate.Text = "0";
                }
                if (txtCut.Text.ToString() == "") { 
                    txtCut.Text = "0";
                }
                // The unit combo picks which quantity must be above zero. MTRS, in any letter
                // case, checks cut; any other unit checks pieces. Zero or less asks for
                // confirmation, and "No" moves focus back to that box and stops.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtCut.Text.ToString()) <= 0)
                    {
                        DialogResult result;
                        result = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ",MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            txtCut.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult result;
                        result = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                // A rate of zero or less also asks for confirmation, whatever the unit.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result;
                    result = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int i;
                // Starts at 1 because row 0 is hidden. The row count is kept before any insert.
                int row = 1;//- Declare variable for setting the Grid Row
                string strDupItem = ""; //- Item for checking Duplication Items
                int dataGridRows = dataGridView1.Rows.Count;

                // The duplicate scan leaves out the last 34 rows of the grid. A row is a duplicate
                // when column 10 holds "I" and column 4 equals the chosen item id.
                for (int k = 0; k < (dataGridRows - 34); k++)
                {
                    // The row being edited (IntRow) is skipped, so saving an edited row does not
                    // count as a duplicate of itself. After Clear_GridTextBoxes, IntRow is -1 and
                    // no row is skipped.
                    if (dataGridView1[10, k].Value.ToString() == "I" && k != IntRow)
                    {
                        if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strDupItem = "T";
                        }

                    }
                }

                // A duplicate only asks for confirmation; answering "Yes" adds the item again.
                if (strDupItem.ToString() == "T")
                {
                    DialogResult result;
                    result = System.Windows.Forms.MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // Flag "N" means a new line: a row is inserted after the existing item rows. Any
                // other value overwrites the row at IntRow in place.
                if (Flag == "N")
                {
                    // Counts every row in the grid whose column 10 holds "I" and adds that to 1.
                    // For example, item rows at 1 and 2 give row = 3, so the new row goes in at
                    // index 3, after them.
                    for (i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            row++;
                        }
                    }
                    dataGridView1.Rows.Insert(row, 1);
                }
                else
                    row = IntRow;

                // The serial number is the grid row index, so the first item, at row 1, gets
                // serial 1. IMID is set to 0 for every row written here.
                dataGridView1[(int)InvoiceColumns.SRNO, row].Value = row; // SR NO
                dataGridView1[(int)InvoiceColumns.IMID, row].Value = 0;//- IMID,
                dataGridView1[(int)InvoiceColumns.GROUPID, row].Value = alstItem.SelGroupId.ToString();//- ItemGroupID
                dataGridView1[(int)InvoiceColumns.GROUP, row].Value = alstItem.SelGroup.ToString();//- IMITEMGROUPName                       
                dataGridView1[(int)InvoiceColumns.ITEMID, row].Value = alstItem.SelId;//- ItemId
                dataGridView1[(int)InvoiceColumns.ITEMNAME, row].Value = alstItem.SelText;//- ItemName                        
                dataGridView1[(int)InvoiceColumns.DESIGN, row].Value = txtDesign.Text;//- DESIGN                       
                dataGridView1[(int)InvoiceColumns.REMARKS, row].Value = txtItemRemarks.Text; //- Remarks
                dataGridView1[(int)InvoiceColumns.TRANSBALENO, row].Value = txtTrnasBaleNo.Text;

                // Marks the row as an item row with "I", so later duplicate scans and insert
                // counts include it.
                dataGridView1[(int)InvoiceColumns.ROWSTATUS, row].Value = "I";// Row Status       
                //- Weight
                dataGridView1[(int)InvoiceColumns.RWEIGHT, row].Value = txtCut.Text.ToString();
                dataGridView1[(int)InvoiceColumns.PCSQTY, row].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[(int)InvoiceColumns.CUTQTY, row].Value = txtCut.Text.ToString();
                // PCSORMTR is "P" only when the combo text is exactly "PCS"; any other text stores
                // "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[(int)InvoiceColumns.PCSORMTR, row].Value = "P";
                }
                else
                    dataGridView1[(int)InvoiceColumns.PCSORMTR, row].Value = "M";

                // QTY always holds the pieces value, even in MTRS mode. The bill amount below uses
                // cut instead in that mode.
                dataGridView1[(int)InvoiceColumns.QTY, row].Value = double.Parse(txtPcs.Text.ToString());

                dataGridView1[(int)InvoiceColumns.RATE, row].Value = double.Parse(txtRate.Text);

                // ' Calculation
                double dblBillGir = Convert.ToDouble(cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS" ? txtCut.Text : txtPcs.Text);
                double dblRate = Convert.ToDouble(txtRate.Text);
                // The line amount is the quantity in the chosen unit times rate. For
                // example, 10 pcs at 125.5 gives 1255.
                double dblBillGValue = dblBillGir * dblRate;
                dataGridView1[(int)InvoiceColumns.BILLAMT, row].Value = dblBillGValue;
                dataGridView1[(int)InvoiceColumns.REMARKS, row].Value = txtItemRemarks.Text;
                // Moves the current cell to the row just written.
                dataGridView1.CurrentCell = dataGridView1[0, row];
                // The pieces and bill-amount values are read from the grid's last row, not from
                // the row just written, and shown in txtP and txtTotal.
                txtP.Text = dataGridView1[(int)InvoiceColumns.PCSQTY, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[(int)InvoiceColumns.BILLAMT, dataGridView1.Rows.Count - 1].Value.ToString();

                // Resetting Flag to "N" and the button text ends any edit, so the next Add inserts
                // a new row.
                Flag = "N";
                btnAdd.Text = "&Add";
                // Clears the entry boxes and sets IntRow to -1. Validation returns skip this, so
                // the entered values stay for correction.
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();

                // After an add, the INI key AddItemFocus picks where focus goes. "Item" focuses
                // the item picker, and the default "Group" focuses the group combo.
                string AddItemFocus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                // The "Barcode" branch sets no focus, so focus stays where SetAddItemNew left it.
                if (AddItemFocus == "Item")
                {
                    alstItem.Focus();
                }
                else if (AddItemFocus == "Barcode")
                {
                }
                else
                {
                    this.cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region OrdinaryMethods
        public void Clear_GridTextBoxes()
        {
            try
            {
                // IntRow -1 marks that no grid row is being edited. SetAddItemNew's duplicate scan
                // then skips no row.
                this.IntRow = -1;
                this.txtPcs.Text = "";//QTY
                               
                // Clears the item picker, pieces, rate, remarks, design and bale number. Cut and
                // the unit combo keep their values for the next line.
                this.alstItem.Clear();
                txtTrnasBaleNo.Text = "";

                this.txtRate.Text = "";                        
                txtItemRemarks.Text = "";
                this.cmbGroup.Focus();
                txtDesign.Text = "";                                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {


                // Loads the stored invoice by id with type "I" into ObjInvoice, then copies its
                // header fields into the form controls.
                this.ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                txtid.Text = Convert.ToInt64(this.ObjInvoice.Id__IM_Id).ToString();
                alstcustomerNew.SelId = int.Parse(this.ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = this.ObjInvoice.Date__IM_Date;

                // A non-empty challan-id list sets EditDirectFlag to "T"; otherwise the flag keeps
                // whatever value it had.
                if (this.ObjInvoice.ChallanId__IM_ChallanIds != null && this.ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "")
                {
                    EditDirectFlag = "T";
                }

                // Selects the sales account by matching each combo item's Value to the invoice's
                // sales account id. fill_comboSales must already have filled the combo, or nothing
                // is selected.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem amiSales = new AmisysItem();
                    amiSales = (AmisysItem)cmbSales.Items[i];
                    if (amiSales.Value == this.ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        this.cmbSales.Text = amiSales.Text;
                    }
                }
                // Commission flag 'Q' shows "Qty"; any other value shows "Rate".
                if (this.ObjInvoice.CommFlag__IM_CommFlag == 'Q')
                {
                    this.cmbComm.Text = "Qty";
                }
                else
                {
                    this.cmbComm.Text = "Rate";
                }
                // Only the exact text "Cash" shows "Cash Sale"; everything else shows "Credit
                // Sale".
                if (this.ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    this.cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    this.cmbCashCredit.Text = "Credit Sale";
                }
                strChallanId = this.ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = this.ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = this.ObjInvoice.InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text = this.ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                this.txtChallanNo.Text = this.ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                this.txtLrNo.Text = this.ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                this.txtBaleNo.Text = this.ObjInvoice.BaleNo__IM_BaleNo.ToString();
                this.txtNoOfBales.Text = this.ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                this.dtpChallanDate.Value = this.ObjInvoice.ChallanDate__IM_ChallanDate;
                this.dtpOrderDate.Value = this.ObjInvoice.OrderDate__IM_OrderDate;
                this.alstAgent.SelId = int.Parse(this.ObjInvoice.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = this.ObjInvoice.AgentName.ToString();
                txtSuffix.Text = this.ObjInvoice.Suffix__IM_Suffix.ToString();

                alstHaste.SelId = this.ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = this.ObjInvoice.HasteName;
                alstTrasport.SelText = this.ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = this.ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = this.ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = this.ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                this.txtRemarks.Text = this.ObjInvoice.Remarks1__IM_Remarks1;
                this.txtTranRemarks.Text = this.ObjInvoice.Remarks2__IM_Remarks2;
                txtLotNo.Text = this.ObjInvoice.OtherRef__IM_OtherRef;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                // Fillgv fills the grid from the invoice, then FillSetChargesAndTotal runs, and
                // only then is blnGridChanged set to true.
                Fillgv(Id, this.ObjInvoice);
                FillSetChargesAndTotal();
                blnGridChanged = true;

                // A received amount above zero shows the received label and box with that amount.
                if (this.ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = this.ObjInvoice.ReceivedAmount.ToString();
                }
                // Puts the stored bill amount in txtTotal, replacing whatever the earlier steps
                // left there.
                this.txtTotal.Text = this.ObjInvoice.BillAmt__IM_BillAmt.ToString();
                if (this.ObjInvoice.ReceivedAmount > 0)
                {
                    // Once money has been received against the invoice, the customer picker is
                    // disabled so the customer can't be changed.
                    alstcustomerNew.Enabled = false;
                }                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Clear_Controls()
        {
            try
            {
                // Clears the form through AmiTheme.ClearFormControls, then resets the pickers and
                // boxes it handles separately.
                Weldano.AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                alstHaste.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";
                // Refills the cash/credit combo with its two fixed choices and selects "Credit
                // Sale".
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                // The INI default unit "P" selects PCS; any other value selects MTRS.
                string DefaultUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultUnit", "P");
                if (DefaultUnit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();

                // The number of bales is set to "1" after clearing.
                this.txtNoOfBales.Text = "1";
                txtCity.Text = "";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #endregion
    }
}
