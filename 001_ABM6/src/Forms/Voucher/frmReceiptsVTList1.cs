/*
 * Lists receipt vouchers for a date range in a grid, filtered by cash/bank account, user, customer
 * and a voucher-number range, and lets the user edit, delete or print the listed records. FillGV
 * reads the filter controls, asks ReceiptAgencyDL for matching receipts and writes one grid row
 * per receipt into fixed column positions; Calculate_BillTotal then fills the last grid row with
 * column totals. Column 0 holds a 0/1 selection value that cell clicks and Select All toggle, and
 * column 2 holds the voucher id that edit, delete and print act on. The fields intRow and GvId
 * carry the chosen row and id from the edit handler to the Activated handler, which refreshes just
 * that row when the form regains focus. Otherwise Activated resets the filters and reloads
 * everything, holding FilterFlag at "F" so the combo change handlers do not reload halfway through
 * setup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using ABM6_Voucher;
using ABM6_Voucher.DataLayer;
using Weldano;
using ABM6_reference;
namespace ABM_6.Forms.Voucher
{
    /// <summary>
    /// When the form closes, FormClosed stores a fresh instance in Program.frmZReceiptList, so the
    /// next use starts with intRow 0, GvId 0 and FilterFlag "F".
    /// </summary>
    public class frmReceiptsVTList1 : Form
    {
        public DateTime SDate;
        public DateTime EDate;
        /// <summary>
        /// FillGV rewrites these on every call with the period bounds in yyyy-MM-dd form and passes
        /// them to the data layer.
        /// </summary>
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Grid row index of the record last picked for edit. Edit and delete set it from the
        /// current row or from Get_Selected_Invoices. Activated refreshes this row when GvId is
        /// also above 0 and then resets both to 0.
        /// </summary>
        public int intRow;
        /// <summary>
        /// Voucher id read from column 2 of the picked row. DELETE_Function sets it back to 0 after
        /// a delete, so Activated does not try to refresh a row whose record is gone.
        /// </summary>
        public long GvId;
        /// <summary>
        /// "F" while Activated is setting up the filter controls and "T" afterwards. The period,
        /// cash/bank, user and Enter-key handlers reload the grid only when this is "T", so filling
        /// the combos does not start several reloads before all filters hold their values.
        /// </summary>
        private string FilterFlag = "F";
        public string SaveFlag = "Edit";
        /// <summary>
        /// Shared buffer for the error text that each catch block shows and logs; DELETE_Function
        /// also puts its success message here.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// One data-layer instance, built when the form is constructed and used for every read,
        /// delete and report insert in this form.
        /// </summary>
        ReceiptAgencyDL ObjReceiptAgencyDL = new ReceiptAgencyDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// The same checkbox column object is added again each time AddColumns rebuilds the
        /// columns. Because it is added first, it sits at index 0, the column that every selection
        /// check in this form reads.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();


        public frmReceiptsVTList1()
        {
            InitializeComponent();
        }

        #region Grid View Function

        /// <summary>
        /// Rebuilds the grid layout from scratch: it drops all rows and columns, adds the selection
        /// column, then hands the grid to AmiGridView.SetGridViewList under the "ReceiptAgencyList"
        /// key. Activated calls it before the first FillGV, because FillGV writes cells by column
        /// index up to 20.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Rows must go before columns; clearing the columns also removes the cell data the
                // old layout held.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("ReceiptAgencyList", ref dataGridView1);
            }
            catch (Exception ex)
            {
                // Message format is "Err ~ form ~ method() : message Source : source". The same
                // block recurs in most handlers of this form, so an exception is shown in a
                // message box and written to the exception log instead of leaving the event
                // handler.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies the grid colours: white rows, pink alternate rows, and blue selection with white
        /// text. It also sets full-row selection.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;

                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Reloads the grid from the data layer using the current filter controls. Period bounds
        /// come from amisysPeriod1, the user from CmbUser, the customer from alstCustomer.SelId,
        /// the cash/bank account from cmbCashBank, and the voucher range from txtInvNo. The Id
        /// argument is not read. The grid is cleared before the try, so any exception below leaves
        /// an empty grid, after the message is shown and logged.
        /// </summary>
        public void FillGV(long Id)
        {
            dataGridView1.Rows.Clear();
            try
            {
                double dblCbAmt = 0, dblCashAmt = 0;
                double dblAccount3Amt8 = 0;
                double dblAccount3Amt9 = 0, dblAccount3Amt10 = 0, dblAccount3Amt11 = 0, dblAccount3Amt12 = 0;

                double dblAccount2Amt = 0;
                double dblAccount3Amt = 0;

                int i;
                dataGridView1.Rows.Clear();

                List<Receipt> LstReceipt = new List<Receipt>();
                // These locals hide the public SDate and EDate fields. Only the string fields keep
                // the dates after the call.
                DateTime SDate = amisysPeriod1.FromDate;
                strSDate = SDate.ToString("yyyy-MM-dd");
                DateTime EDate = amisysPeriod1.ToDate;
                strEDate = EDate.ToString("yyyy-MM-dd");
                long selectUserId = 0;

                // The "User" placeholder item stands for no user filter, which is passed as 0. Any
                // other text is taken as a selected AmisysItem and its Value becomes the user id.
                if (CmbUser.Text != "User")
                {
                    selectUserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                string  strinvstart="0";
                string strinvend = "0";
                string strvstart = "";
                string strvend = "";
                
                // An empty box means no voucher filter, sent as two empty voucher numbers.
                // Otherwise the text is either a single number or a range "a-b", and each bound is
                // turned into a voucher number through GetVoucherNumber.
                if (txtInvNo.Text.ToString()!="")
                {
                    string strData=txtInvNo.Text.ToString();
                    // txtInvNo_KeyPress lets at most one hyphen in while typing, so IndexOf finds
                    // the only separator.
                    if (strData.Contains("-"))
                    {
                        int length = strData.Length;
                        int index = strData.IndexOf("-");

                        // A missing side keeps its default "0". For "20-", index is 2 and length
                        // is 3, so strinvstart is "20" and strinvend stays "0". For "-20", index
                        // is 0, so strinvstart stays "0" and strinvend is "20".
                        if (index > 0) strinvstart = strData.Substring(0, index);
                        if (!(length == index + 1)) strinvend = strData.Substring(index + 1);
                        string temp1="";
                        // Puts the bounds in ascending order. "50-20" becomes start "20", end
                        // "50", and "20-" becomes start "0", end "20". Text that does not parse as
                        // a number throws here and lands in the catch.
                        if(long.Parse(strinvstart) > int.Parse(strinvend)){temp1=strinvstart;strinvstart=strinvend;strinvend=temp1;}
                        

                         // The range sent to the data layer is made of the voucher numbers looked
                         // up for the two bounds, not the typed numbers themselves.
                         strvstart = ObjReceiptAgencyDL.GetVoucherNumber(long.Parse(strinvstart));
                         strvend = ObjReceiptAgencyDL.GetVoucherNumber(long.Parse(strinvend));
                    }
                    else
                    {
                       // A single number is used as both bounds, so the range holds just that one
                       // voucher.
                       strinvstart = txtInvNo.Text;
                       strinvend = txtInvNo.Text;
                       strvstart = ObjReceiptAgencyDL.GetVoucherNumber(long.Parse(strinvstart));
                       strvend = ObjReceiptAgencyDL.GetVoucherNumber(long.Parse(strinvend));
                      
                    }

                }
                else
                {
                    strvstart = "";
                    strvend = "";
                }
                int customerid = 0;
                // alstCustomer.SelId starts at 0 in the designer, which is what gets passed when
                // no customer has been picked.
                customerid = alstCustomer.SelId;
                int cashbankid = 0;
                // The "---All---" item passes 0 here. The selected item is cast to AmisysItem, so
                // the combo must have been filled by Fill_CashBankCombo first.
                cashbankid = int.Parse(((AmisysItem)cmbCashBank.SelectedItem).Value.ToString());
                // All filters are applied inside ReadAllAgencyBRIBERIO; this form only shows the
                // list that comes back, in the order returned.
                LstReceipt = ObjReceiptAgencyDL.ReadAllAgencyBRIBERIO(strSDate, strEDate, cashbankid, customerid, strvstart,strvend, selectUserId);


                // Row i of the grid matches LstReceipt[i], because the grid was cleared and rows
                // are only appended here.
                for (i = 0; i < LstReceipt.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    // Column 0 starts unselected (0), column 1 is the 1-based serial, and column 2
                    // holds the id that edit, delete and print parse back with long.Parse.
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = i + 1;//SR.No
                    // The id is also kept as the serial cell's tooltip.
                    dataGridView1.Rows[i].Cells[1].ToolTipText = LstReceipt[i].ID__V_Id.ToString();
                    dataGridView1[2, i].Value = Convert.ToInt64(LstReceipt[i].ID__V_Id.ToString());
                    dataGridView1[3, i].Value = LstReceipt[i].VoucherDate__V_Date.ToShortDateString();
                    dataGridView1[4, i].Value = LstReceipt[i].VchNo__V_VchNo.ToString();
                    dataGridView1[5, i].Value = LstReceipt[i].CustomerAccountId.ToString();
                    //Receipt From Account
                    dataGridView1[6, i].Value = LstReceipt[i].CustomerAccountName;

                    //ToAccount
                    dataGridView1[7, i].Value = LstReceipt[i].SupplierAccountId.ToString();
                    // A null CustName leaves column 8 without a value.
                    if (LstReceipt[i].CustName != null)
                    {
                        //ToAccount Name
                        dataGridView1[8, i].Value = LstReceipt[i].CustName.ToString();
                    }

                    //Cb. A/c Id
                    dataGridView1[9, i].Value = LstReceipt[i].CashBankAccountId.ToString();
                    dataGridView1[10, i].Value = LstReceipt[i].CashBankAccountName;
                    dataGridView1[11, i].Value = LstReceipt[i].CashBankAmount;
                    if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        dblCbAmt = dblCbAmt + System.Convert.ToDouble(dataGridView1[11, i].Value.ToString());

                    //Cash Amount
                    dataGridView1[12, i].Value = LstReceipt[i].CashAmt;
                    if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        dblCashAmt = dblCashAmt + System.Convert.ToDouble(dataGridView1[12, i].Value.ToString());

                    //Account2 Amount
                    dataGridView1[13, i].Value = LstReceipt[i].Account2Amt;
                    if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                        dblAccount2Amt = dblAccount2Amt + System.Convert.ToDouble(dataGridView1[13, i].Value.ToString());

                    //Account3 Amount
                    dataGridView1[14, i].Value = LstReceipt[i].Account3Amt;
                    if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                        dblAccount3Amt = dblAccount3Amt + System.Convert.ToDouble(dataGridView1[14, i].Value.ToString());

                    //Account4 Amount
                    dataGridView1[15, i].Value = LstReceipt[i].Account4Amt;
                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        dblAccount3Amt8 = dblAccount3Amt8 + System.Convert.ToDouble(dataGridView1[15, i].Value.ToString());

                    //Account5 Amount
                    dataGridView1[16, i].Value = LstReceipt[i].Account5Amt;
                    if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                        dblAccount3Amt9 = dblAccount3Amt9 + System.Convert.ToDouble(dataGridView1[16, i].Value.ToString());

                    //Account6 Amount
                    dataGridView1[17, i].Value = LstReceipt[i].Account6Amt;
                    if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                        dblAccount3Amt10 = dblAccount3Amt10 + System.Convert.ToDouble(dataGridView1[17, i].Value.ToString());

                    //Account7 Amount
                    dataGridView1[18, i].Value = LstReceipt[i].Account7Amt;
                    if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        dblAccount3Amt11 = dblAccount3Amt11 + System.Convert.ToDouble(dataGridView1[18, i].Value.ToString());

                   
                    // Unlike the other amount columns, CustomerAmount is stored as a string.
                    // Calculate_BillTotal parses cell text, so both forms add up the same way.
                    dataGridView1[19, i].Value = LstReceipt[i].CustomerAmount.ToString();
                    if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        dblAccount3Amt12 = dblAccount3Amt12 + System.Convert.ToDouble(dataGridView1[19, i].Value.ToString());

                    dataGridView1[20, i].Value = LstReceipt[i].Remarks__V_Remarks.ToString();

                }

                // Adds the totals row and renumbers the serials. It runs after all rows exist,
                // because it writes into the last grid row.
                Calculate_BillTotal();
                dataGridView1.Focus();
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
        /// Fills CmbUser with a "User" item of value 0, followed by one item per entry in
        /// Program.lstUser (user name and id). It then selects the placeholder. That selection
        /// fires CmbUser_SelectedIndexChanged, which reloads only if FilterFlag is already "T".
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Selecting by text picks the first item; FillGV compares against this same "User"
                // text to mean no user filter.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Runs once when the form is loaded. It logs the start, applies the theme and applies the
        /// user rights through UserStatus. Filling the filters and the grid is left to Activated.
        /// </summary>
        private void frmReceiptsVTList1_Load(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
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
        /// Reloads the grid when the period changes, but only once Activated has finished its setup
        /// (FilterFlag "T").
        /// </summary>
        private void amisysPeriod1_PeriodChanged()
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(0);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region COMBO FILL FUNCTIONS
        /// <summary>
        /// Fills cmbCashBank with the accounts of the bank and cash groups, requested from
        /// Program.ObjAccountDL as one comma-joined group list, after a leading "---All---" item.
        /// </summary>
        public void Fill_CashBankCombo()
        {
            try
            {
                List<AmisysItem> LstItems = new List<AmisysItem>();
                LstItems = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                cmbCashBank.Items.Clear();
                // The "---All---" entry has value 0, which means no cash/bank filter. It is
                // always selected, even when no account is loaded.
                cmbCashBank.Items.Add(new AmisysItem("---All---", 0));
                // When the lookup returns no accounts, the combo holds only the "---All---" item.
                if (LstItems.Count > 0)
                {
                    for (int i = 0; i < LstItems.Count; i++)
                    {
                        cmbCashBank.Items.Add(LstItems[i]);
                    }
                }
                // Selecting the first item fires cmbCashBank_SelectedIndexChanged, which does not
                // reload while FilterFlag is "F".
                cmbCashBank.Text = cmbCashBank.Items[0].ToString();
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
        /// Opens the edit form for one receipt. When Program.oGlobal.CurrentRowFlag is "T", the
        /// record comes from the checked rows and exactly one must be checked. Otherwise it is the
        /// grid's current row, and the totals row is ignored. GvId and intRow stay set after the
        /// edit form opens, so Activated can refresh that row when focus comes back.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int SelRecs = 0;
                // In checked-row mode, Get_Selected_Invoices also sets intRow to the checked row,
                // which is used below for the voucher number.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelRecs, ref GvId);
                    // Zero checked rows, or two or more, both end here. All checks are cleared, so
                    // the user starts a new selection.
                    if (SelRecs > 1 || SelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        int i = 0;
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Moves the current cell to the selection column of the current row.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no current row there is nothing to edit, so the handler returns without
                    // a message.
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The last grid row holds the totals written by Calculate_BillTotal and has no
                    // record behind it, so picking it does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else { return; }
                }
                // Column 4 holds the voucher number; it is read only for the log line.
                string Vno = dataGridView1[4, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + Vno);
                // The edit form gets "Edit" mode, the receipt id and this form's MDI parent.
                // Fill_ControlsWithData is called after Show.
                frmReceiptBRIBERIONew frm = new frmReceiptBRIBERIONew();
                frm.SaveFlag = "Edit";
                frm.ReceiptId = GvId;
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData();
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
        /// Deletes one receipt after a Yes/No confirmation. It picks the record the same way
        /// btnEdit_Click does: exactly one checked row when CurrentRowFlag is "T", otherwise the
        /// current row other than the totals row.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int SelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelRecs, ref GvId);
                    if (SelRecs > 1 || SelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else { return; }
                }
                // Only Yes deletes. No writes a log line, and closing the box any other way does
                // nothing.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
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
        /// <summary>
        /// Deletes the record whose id is in GvId through Delete_PrintingRcpt, reports success, and
        /// reloads the whole grid. It relies on GvId having been set by btnDelete_Click just
        /// before.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjReceiptAgencyDL.Delete_PrintingRcpt(GvId);
                // Clearing GvId stops Activated from trying to refresh a row for the deleted
                // record.
                GvId = 0;
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // A full reload, rather than removing one row, also renumbers the serials and
                // recomputes the totals row.
                FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every time the form gains focus. If an edit left intRow and GvId set, it refreshes
        /// only that row and returns, so the filters the user set are kept. Otherwise it resets the
        /// period to the last four days through tomorrow, refills the combos and the grid, applies
        /// user rights and installs the Edit/Delete/Print context menu on the grid.
        /// </summary>
        private void frmReceiptsVTList1_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // Makes Escape trigger btnCancel, which closes the form.
                CancelButton = this.btnCancel;

                // Fill_ComboPrint runs on both paths, so the print combo always ends up showing
                // "Print" after activation.
                Fill_ComboPrint();
                // intRow is 0 by default, so GvId is what decides this: any value above 0 left by
                // the edit handler selects the single-row refresh.
                if (intRow >= 0 && GvId > 0)
                {
                    Update_Fill_GridView(intRow, GvId);
                    intRow = 0; GvId = 0;
                    return;
                }
                // Keeps the change handlers from reloading while the period and combos are being
                // set; FillGV is called once explicitly below.
                FilterFlag = "F";
                AddColumns();
                amisysPeriod1.Period = "DATEWISE";
                // DATEWISE range from four days before now to one day after now, so today's
                // receipts fall inside it.
                amisysPeriod1.FromDate = System.DateTime.Now.AddDays(-4);
                amisysPeriod1.ToDate = System.DateTime.Now.AddDays(1);

                Fill_CashBankCombo();
                Fill_ComboUser();
                FillGV(0);
                // From here on, changes to the period, cash/bank or user filters, and the Enter
                // key, reload the grid.
                FilterFlag = "T";
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The shared context menu strip is cleared and refilled for this form, then
                // attached to the grid. Its items call the same handlers as the footer buttons.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amisysPeriod1.Focus();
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
        /// Re-reads one receipt by Id and overwrites the cells of grid row intRow, so the list
        /// shows edits without a full reload. Columns 7 and 8 come from referenceName(Id, "RCPTD")
        /// instead of the receipt itself. The serial in column 1 and the totals row are left as
        /// they were. intRow must still index the same record's row.
        /// </summary>
        public void Update_Fill_GridView(int intRow, long Id)
        {
            try
            {
                Receipt LstItems = new Receipt();
                LstItems = ObjReceiptAgencyDL.ReadBRIBERIO(Id);
                // Clears the selection mark of the refreshed row.
                dataGridView1[0, intRow].Value = 0;
                dataGridView1[2, intRow].Value = Convert.ToInt64(LstItems.ID__V_Id.ToString());
                dataGridView1[3, intRow].Value = LstItems.VoucherDate__V_Date.ToShortDateString();
                dataGridView1[4, intRow].Value = LstItems.VchNo__V_VchNo.ToString();
                dataGridView1[5, intRow].Value = LstItems.CustomerAccountId.ToString();
                dataGridView1[6, intRow].Value = LstItems.CustomerAccountName;


                referenceM LstRef = new referenceM(Program.MyCmp2, Program.oGlobal);
                LstRef = ObjReceiptAgencyDL.referenceName(Id, "RCPTD");
                //ToAccount
                dataGridView1[7, intRow].Value = LstRef.Acc2Id__R_Acc2Id.ToString();
                // A null Acc1Name leaves the previous value in column 8.
                if (LstRef.Acc1Name != null)
                { //ToAccount Name
                    dataGridView1[8, intRow].Value = LstRef.Acc1Name.ToString();
                }
                //Cb. A/c Id
                dataGridView1[9, intRow].Value = LstItems.CashBankAccountId.ToString();
                //Cb. A/C Name
                dataGridView1[10, intRow].Value = LstItems.CashBankAccountName;
                //Cb. Amount
                dataGridView1[11, intRow].Value = LstItems.CashBankAmount;
                //Cash Amount
                dataGridView1[12, intRow].Value = LstItems.CashAmt;

                //Account2 Amount
                dataGridView1[13, intRow].Value = LstItems.Account2Amt;

                //Account3 Amount
                dataGridView1[14, intRow].Value = LstItems.Account3Amt;

                //Account4 Amount
                dataGridView1[15, intRow].Value = LstItems.Account4Amt;

                //Account5 Amount
                dataGridView1[16, intRow].Value = LstItems.Account5Amt;

                //Account6 Amount
                dataGridView1[17, intRow].Value = LstItems.Account6Amt;

                //Account7 Amount
                dataGridView1[18, intRow].Value = LstItems.Account7Amt;

                dataGridView1[19, intRow].Value = LstItems.CustomerAmount;


                dataGridView1[20, intRow].Value = LstItems.Remarks__V_Remarks.ToString();
                // Focuses the date cell of the refreshed row, so the user lands back on the record
                // that was just edited.
                dataGridView1.CurrentCell = dataGridView1[3, intRow];
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Closing the form triggers FormClosed, which clears the shared selection ids.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so this sees keys typed in any child control before that control does.
        /// Enter reloads the grid once setup is done, and Escape (27) makes sure CancelButton
        /// points at btnCancel.
        /// </summary>
        private void frmReceiptsVTList1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    CancelButton = this.btnCancel;
                }

                //Enter
                if (e.KeyChar == (char)13)
                {
                    // With FilterFlag still "F" during setup, Enter does nothing here.
                    if (FilterFlag == "T")
                    {
                        FillGV(0);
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
        /// <summary>
        /// Reloads on a cash/bank change after setup, so the combo acts as a live filter.
        /// </summary>
        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(0);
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
        /// Prepares the customer picker just before it shows its list. It sets the popup position
        /// (120 pixels right of and below gbWork's top-left corner), the company, the customer
        /// group, the popup size and the "UserAccountList12" section name.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 120;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads on every customer pick. Unlike the combo handlers, this does not check
        /// FilterFlag.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Explicit reload, the way to apply a typed voucher number or range.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets every record row's selection value to 1 when checked and to 0 when unchecked. The
        /// loop stops before the last row, so the totals row is never marked.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int i1, i2;
                    i1 = 0;
                    i2 = dataGridView1.Rows.Count;
                    for (i1 = 0; i1 < i2 - 1; i1++)
                    {
                        dataGridView1[0, i1].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int i1, i2;
                    i1 = 0;
                    i2 = dataGridView1.Rows.Count;
                    for (i1 = 0; i1 < i2 - 1; i1++)
                    {
                        dataGridView1[0, i1].Value = 0;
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


        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// The grid is read-only, so clicking any cell of a record row flips that row's column 0
        /// value between 1 and 0. The click is ignored on the totals row.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                DataGridViewCell CurrentCell = (DataGridViewCell)dataGridView1.CurrentCell;
                int intRowCount = dataGridView1.Rows.Count;
                int ColumnIndex; int RowIndex;
                ColumnIndex = CurrentCell.ColumnIndex;
                RowIndex = CurrentCell.RowIndex;
                // RowIndex equal to Rows.Count - 1 is the totals row.
                if (RowIndex == intRowCount - 1)
                {
                    return;
                }
                // A null selection value is left as it is. Any value other than "1", such as 0,
                // becomes 1.
                if (dataGridView1[0, CurrentCell.RowIndex].Value != null)
                {
                    if (dataGridView1[0, CurrentCell.RowIndex].Value.ToString() == "1")
                    {
                        dataGridView1[0, CurrentCell.RowIndex].Value = 0;
                    }
                    else
                    {
                        dataGridView1[0, CurrentCell.RowIndex].Value = 1;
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
        #region Fill CB print

        /// <summary>
        /// The print combo holds a single "Print" entry, the only text btnPrint_Click acts on.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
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
        /// Runs Print_Report only when cmbPrintList shows "Print", which Fill_ComboPrint selects on
        /// every activation.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Gr = new DataGridViewRow();
                Gr = dataGridView1.CurrentRow;
                string BRIBERIO = cmbPrintList.Text.ToString();
                if (BRIBERIO == "Print")
                {
                    Print_Report();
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
        /// Prints all checked rows as one report. First it calls the data layer's two delete
        /// methods for the report tables. It then inserts each checked voucher id with the "RCPTD"
        /// code and the with-address flag, and opens the report viewer on ReceiptagencyBriberio.Rpt
        /// with the machine id as its first parameter. Afterwards every selection mark and Select
        /// All are cleared.
        /// </summary>
        private void Print_Report()
        {
            try
            {

                // These delete calls run before the selection is checked, so they happen even when
                // nothing is selected and the method returns with the message.
                int m = ObjReceiptAgencyDL.Delete_Rpt_reference();
                ObjReceiptAgencyDL.Delete_Fromrpt_vouchers();

                int i = dataGridView1.Rows.Count;
                List<long> VidList = new List<long>();

                DataGridViewRow Gr = new DataGridViewRow();
                Gr = dataGridView1.CurrentRow;
                intRow = Gr.Index;
                // 'Y' when chkWithAddress is ticked and 'N' otherwise; the designer starts it
                // ticked.
                char WithAdd = 'Y';
                if (chkWithAddress.Checked)
                {
                    WithAdd = 'Y';
                }
                else
                {
                    WithAdd = 'N';
                }
                int t = 0;
                // Every row is scanned, including the totals row; its column 0 is never set, and a
                // null value converts to false. Values 1 and 0 convert to true and false.
                for (t = 0; t < i; t++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, t].Value))
                    {
                        VidList.Add(long.Parse(dataGridView1[2, t].Value.ToString()));
                    }

                }
                int VidListcount = VidList.Count;
                // With nothing checked, no report rows are inserted and the viewer is not opened.
                if (VidListcount == 0)
                {

                    MessageBox.Show("Select Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
                if (VidListcount > 0)
                {
                    for (t = 0; t < VidListcount; t++)
                    {
                        long VIdx = Convert.ToInt64(VidList[t].ToString());
                        // One insert per checked voucher, in grid order, before the viewer is
                        // shown.
                        ObjReceiptAgencyDL.InsertData_In_RPTVoucherFOrReceiptPrinting(VIdx, "RCPTD", WithAdd);
                    }

                    string Child_Rpt = "ReceiptagencyBriberio.Rpt";
                    ABM_6.Reports.Master.rptViewerCustomer frmRptView = new ABM_6.Reports.Master.rptViewerCustomer();
                    frmRptView.ReportName = Child_Rpt.ToString();
                    frmRptView.ReportPath = Program.oGlobal.RptPath;
                    // ParameterFieldCount is 3, but only item[0] is assigned here, and it is set
                    // to the machine id.
                    frmRptView.ParameterFieldCount = 3;
                    frmRptView.item[0] = Program.oGlobal.MacId.ToString();
                    frmRptView.Show();
                    // Unticking Select All in code does not fire its Click handler, so the marks
                    // are cleared by the loop below.
                    chkSelectAll.Checked = false;

                    for (t = 0; t < dataGridView1.Rows.Count; t++)
                    {
                        dataGridView1[0, t].Value = 0;

                    }
                }
                else
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the serial numbers and the totals row from the cells. It walks every row but
        /// the last. For each visible row it clears column 0, renumbers column 1 from 1, and adds
        /// columns 11 to 19 into separate sums that go into the last row. Example: visible rows
        /// with column 11 values 100, 250.5 and 0 give 350.5. If the middle row is hidden, the
        /// other two get serials 1 and 2 and only their amounts are added.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                // The last grid row is the totals row. With only that row present, the loop does
                // not run and zeros are written into row 0. With no rows at all, the index is -1
                // and the write throws into the empty catch.
                int  inttotalcount = dataGridView1.Rows.Count - 1;
                double dblCashAmt =0, dblCbAmt=0, dblAccount2Amt=0, dblAccount3Amt=0, dblAccount3Amt8=0, dblAccount3Amt9 = 0, dblAccount3Amt10 = 0, dblAccount3Amt11 = 0, dblAccount3Amt12 = 0;

                int intCount = 0;
                for (int rowIndex = 0; rowIndex < inttotalcount; rowIndex++)
                {
                    // Only visible rows count, so after txtSerch_Leave the serials and totals
                    // follow the rows still visible.
                    if (dataGridView1.Rows[rowIndex].Visible)
                    {
                        // Renumbering also clears every visible row's selection.
                        dataGridView1[0, rowIndex].Value = 0;
                        dataGridView1[1, rowIndex].Value = intCount + 1;
                        if (dataGridView1[11, rowIndex].Value != null)
                        {
                            //Cb Amt
                            dblCbAmt = dblCbAmt + double.Parse(dataGridView1[11, rowIndex].Value.ToString());
                        }
                        if (dataGridView1[12, rowIndex].Value != null)
                        {
                            //Cash Amt
                            dblCashAmt = dblCashAmt + double.Parse(dataGridView1[12, rowIndex].Value.ToString());
                        }
                        if (dataGridView1[13, rowIndex].Value != null)
                        {
                            dblAccount2Amt = dblAccount2Amt + double.Parse(dataGridView1[13, rowIndex].Value.ToString());
                        }

                        if (dataGridView1[14, rowIndex].Value != null)
                        {
                            dblAccount3Amt = dblAccount3Amt + double.Parse(dataGridView1[14, rowIndex].Value.ToString());
                        }
                        if (dataGridView1[15, rowIndex].Value != null)
                        {
                            //3=8
                            dblAccount3Amt8 = dblAccount3Amt8 + double.Parse(dataGridView1[15, rowIndex].Value.ToString());
                        }
                        if (dataGridView1[16, rowIndex].Value != null)
                        {
                            //3=9
                            dblAccount3Amt9 = dblAccount3Amt9 + double.Parse(dataGridView1[16, rowIndex].Value.ToString());
                        }
                        if (dataGridView1[17, rowIndex].Value != null)
                        {
                            //3=10
                            dblAccount3Amt10 = dblAccount3Amt10 + double.Parse(dataGridView1[17, rowIndex].Value.ToString());
                        }
                        if (dataGridView1[18, rowIndex].Value != null)
                        {
                            //3=11
                            dblAccount3Amt11 = dblAccount3Amt11 + double.Parse(dataGridView1[18, rowIndex].Value.ToString());
                        }
                        if (dataGridView1[19, rowIndex].Value != null)
                        {
                            //3=12
                            dblAccount3Amt12 = dblAccount3Amt12 + double.Parse(dataGridView1[19, rowIndex].Value.ToString());
                        }
                        intCount++;
                    }
                }

                // Column 4, the voucher number column, carries the "Total" label on the totals
                // row.
                dataGridView1[4, inttotalcount].Value = "Total";
                dataGridView1[11, inttotalcount].Value = dblCbAmt;
                dataGridView1[12, inttotalcount].Value = dblCashAmt;
                dataGridView1[13, inttotalcount].Value = dblAccount2Amt;
                dataGridView1[14, inttotalcount].Value = dblAccount3Amt;
                dataGridView1[15, inttotalcount].Value = dblAccount3Amt8;
                dataGridView1[16, inttotalcount].Value = dblAccount3Amt9;
                dataGridView1[17, inttotalcount].Value = dblAccount3Amt10;
                dataGridView1[18, inttotalcount].Value = dblAccount3Amt11;
                dataGridView1[19, inttotalcount].Value = dblAccount3Amt12;

                // The totals row gets the Program-wide last-row colours, which sets it apart from
                // the alternating row colours.
                dataGridView1.Rows[inttotalcount].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Moves the current cell to row 0, so after a reload the current row is the first
                // record. Any exception in this method is dropped without a message or log entry.
                dataGridView1.CurrentCell = dataGridView1[4, 0];
            }
            catch (Exception)
            { }
        }
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        private void label5_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Filters keys in the voucher-number box. Digits and backspace are always allowed. A
        /// hyphen (45) is allowed only while the text has none yet, so a typed value is either one
        /// number or one "a-b" range, which is what FillGV splits on.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Once a hyphen is present, only digits and backspace pass.
                if (txtInvNo.Text.Contains("-") == true)
                {
                    if ((e.KeyChar < (char)48 || e.KeyChar > (char)57) && (e.KeyChar != (char)8))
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
                    // Before any hyphen, a hyphen is the one extra key allowed besides digits and
                    // backspace.
                    if (((e.KeyChar < (char)48 || e.KeyChar > (char)57) && (e.KeyChar != (char)8)) && (e.KeyChar != (char)45))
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

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Applies the search when focus leaves the search box, then rebuilds serials and totals
        /// over the rows left visible. An empty box is refilled with the placeholder text, which
        /// later leaves are not searched for.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The placeholder text is not treated as a search term.
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }
                // This runs after the search, so a blank search still reaches AmiGridView.Serch
                // once before the placeholder comes back.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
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
        /// Reloads on a user change once setup has finished; during Fill_ComboUser inside Activated
        /// this is skipped.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(0);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Clears the shared customer, item, supplier and agent selection ids, and stores a new
        /// instance of this form in Program.frmZReceiptList. A closed modeless form is disposed, so
        /// later use needs the new instance.
        /// </summary>
        private void frmReceiptsVTList1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZReceiptList = new frmReceiptsVTList1();
        }
        /// <summary>
        /// Scans every row except the totals row and counts the checked ones into intSelRecs. For
        /// each checked row it sets intID and the intRow field to that row. It returns as soon as a
        /// second checked row is found, so callers only need to tell zero, one or more than one.
        /// With exactly one checked row, intID and intRow point at it.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRowCount = 0; int i = 0;
                intRowCount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                // The loop starts intSelRecs at 0, but intID is left unchanged when no row is
                // checked.
                for (i = 0; i < intRowCount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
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

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Standard Windows Forms disposal of the designer's component container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-generated layout. It creates the controls, sets their positions and wires
        /// events such as the button clicks, the grid's CellClick, the customer picker's ShowList
        /// and SelIndexChanged, and the form's Load, Activated, FormClosed and KeyPress. KeyPreview
        /// is enabled here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReceiptsVTList1));
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.chkWithAddress = new System.Windows.Forms.CheckBox();
            this.cmbPrintList = new System.Windows.Forms.ComboBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.cmbIncome = new System.Windows.Forms.ComboBox();
            this.btnDate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpDateEnd = new System.Windows.Forms.DateTimePicker();
            this.cmbPeriod = new System.Windows.Forms.ComboBox();
            this.dtpDateStart = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbReceipt = new System.Windows.Forms.ComboBox();
            this.cmbmonth = new System.Windows.Forms.ComboBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.gbWork1 = new System.Windows.Forms.GroupBox();
            this.txtSerch = new System.Windows.Forms.TextBox();
            this.imgSerch = new System.Windows.Forms.PictureBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.alstCustomer = new ObbeNix.ObbeNixGrid();
            this.label7 = new System.Windows.Forms.Label();
            this.amisysPeriod1 = new AmisysPeriodL.AmisysPeriodL();
            this.CmbUser = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cmbCashBank = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnfilter = new System.Windows.Forms.Button();
            this.txtInvNo = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.gbWork1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 6;
            this.gbMain.TabStop = false;
            this.gbMain.Text = " ";
            this.gbMain.Enter += new System.EventHandler(this.gbMain_Enter);
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.chkWithAddress);
            this.pnlFooter.Controls.Add(this.cmbPrintList);
            this.pnlFooter.Controls.Add(this.btnEdit);
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.btnDelete);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1030, 43);
            this.pnlFooter.TabIndex = 1;
            // 
            // chkWithAddress
            // 
            this.chkWithAddress.AutoSize = true;
            this.chkWithAddress.Checked = true;
            this.chkWithAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWithAddress.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkWithAddress.Location = new System.Drawing.Point(12, 3);
            this.chkWithAddress.Name = "chkWithAddress";
            this.chkWithAddress.Size = new System.Drawing.Size(107, 21);
            this.chkWithAddress.TabIndex = 54;
            this.chkWithAddress.Text = "With Address";
            this.chkWithAddress.UseVisualStyleBackColor = true;
            // 
            // cmbPrintList
            // 
            this.cmbPrintList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrintList.FormattingEnabled = true;
            this.cmbPrintList.Location = new System.Drawing.Point(179, 3);
            this.cmbPrintList.Name = "cmbPrintList";
            this.cmbPrintList.Size = new System.Drawing.Size(138, 21);
            this.cmbPrintList.TabIndex = 46;
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnPrint.ForeColor = System.Drawing.Color.Purple;
            this.btnPrint.Location = new System.Drawing.Point(364, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(95, 35);
            this.btnPrint.TabIndex = 39;
            this.btnPrint.Text = "&Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(868, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 37;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnDelete.ForeColor = System.Drawing.Color.Purple;
            this.btnDelete.Location = new System.Drawing.Point(768, 3);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(95, 35);
            this.btnDelete.TabIndex = 36;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnEdit.ForeColor = System.Drawing.Color.Purple;
            this.btnEdit.Location = new System.Drawing.Point(668, 3);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(95, 35);
            this.btnEdit.TabIndex = 35;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.cmbIncome);
            this.pnlHeader.Controls.Add(this.btnDate);
            this.pnlHeader.Controls.Add(this.label1);
            this.pnlHeader.Controls.Add(this.dtpDateEnd);
            this.pnlHeader.Controls.Add(this.cmbPeriod);
            this.pnlHeader.Controls.Add(this.dtpDateStart);
            this.pnlHeader.Controls.Add(this.label3);
            this.pnlHeader.Controls.Add(this.cmbReceipt);
            this.pnlHeader.Controls.Add(this.cmbmonth);
            this.pnlHeader.Location = new System.Drawing.Point(6, 13);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 41;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.Turquoise;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(382, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(248, 45);
            this.lblHeader.TabIndex = 2;
            this.lblHeader.Text = "RECEIPT AGENCY LIST";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cmbIncome
            // 
            this.cmbIncome.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIncome.FormattingEnabled = true;
            this.cmbIncome.Location = new System.Drawing.Point(659, 23);
            this.cmbIncome.Name = "cmbIncome";
            this.cmbIncome.Size = new System.Drawing.Size(172, 21);
            this.cmbIncome.TabIndex = 25;
            this.cmbIncome.Visible = false;
            // 
            // btnDate
            // 
            this.btnDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDate.ForeColor = System.Drawing.Color.Purple;
            this.btnDate.Location = new System.Drawing.Point(546, 21);
            this.btnDate.Name = "btnDate";
            this.btnDate.Size = new System.Drawing.Size(50, 22);
            this.btnDate.TabIndex = 37;
            this.btnDate.Text = "Click";
            this.btnDate.UseVisualStyleBackColor = true;
            this.btnDate.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(30, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 19);
            this.label1.TabIndex = 22;
            this.label1.Text = "Period:";
            this.label1.Visible = false;
            // 
            // dtpDateEnd
            // 
            this.dtpDateEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateEnd.Location = new System.Drawing.Point(410, 22);
            this.dtpDateEnd.Name = "dtpDateEnd";
            this.dtpDateEnd.Size = new System.Drawing.Size(133, 20);
            this.dtpDateEnd.TabIndex = 36;
            this.dtpDateEnd.Visible = false;
            // 
            // cmbPeriod
            // 
            this.cmbPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPeriod.FormattingEnabled = true;
            this.cmbPeriod.Items.AddRange(new object[] {
            "MONTHWISE",
            "DATEWISE"});
            this.cmbPeriod.Location = new System.Drawing.Point(93, 22);
            this.cmbPeriod.Name = "cmbPeriod";
            this.cmbPeriod.Size = new System.Drawing.Size(172, 21);
            this.cmbPeriod.TabIndex = 0;
            this.cmbPeriod.Visible = false;
            // 
            // dtpDateStart
            // 
            this.dtpDateStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDateStart.Location = new System.Drawing.Point(271, 23);
            this.dtpDateStart.Name = "dtpDateStart";
            this.dtpDateStart.Size = new System.Drawing.Size(133, 20);
            this.dtpDateStart.TabIndex = 35;
            this.dtpDateStart.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(304, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 19);
            this.label3.TabIndex = 24;
            this.label3.Text = "Month:";
            this.label3.Visible = false;
            // 
            // cmbReceipt
            // 
            this.cmbReceipt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReceipt.FormattingEnabled = true;
            this.cmbReceipt.Location = new System.Drawing.Point(835, 23);
            this.cmbReceipt.Name = "cmbReceipt";
            this.cmbReceipt.Size = new System.Drawing.Size(172, 21);
            this.cmbReceipt.TabIndex = 34;
            this.cmbReceipt.Visible = false;
            // 
            // cmbmonth
            // 
            this.cmbmonth.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbmonth.FormattingEnabled = true;
            this.cmbmonth.Location = new System.Drawing.Point(371, 22);
            this.cmbmonth.Name = "cmbmonth";
            this.cmbmonth.Size = new System.Drawing.Size(172, 21);
            this.cmbmonth.TabIndex = 1;
            this.cmbmonth.Visible = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.groupBox1);
            this.gbWork.Controls.Add(this.gbWork1);
            this.gbWork.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 564);
            this.gbWork.TabIndex = 13;
            this.gbWork.TabStop = false;
            // 
            // gbWork1
            // 
            this.gbWork1.Controls.Add(this.txtSerch);
            this.gbWork1.Controls.Add(this.imgSerch);
            this.gbWork1.Controls.Add(this.dataGridView1);
            this.gbWork1.Controls.Add(this.chkSelectAll);
            this.gbWork1.Location = new System.Drawing.Point(4, 79);
            this.gbWork1.Name = "gbWork1";
            this.gbWork1.Size = new System.Drawing.Size(1002, 481);
            this.gbWork1.TabIndex = 189;
            this.gbWork1.TabStop = false;
            // 
            // txtSerch
            // 
            this.txtSerch.Multiline = true;
            this.txtSerch.Name = "txtSerch";
            this.txtSerch.Location = new System.Drawing.Point(748, 11);
            this.txtSerch.Size = new System.Drawing.Size(250, 24);
            this.txtSerch.TabIndex = 15;
            this.txtSerch.TextChanged += new System.EventHandler(this.txtSerch_TextChanged);
            this.txtSerch.Leave += new System.EventHandler(this.txtSerch_Leave);
            // 
            // imgSerch
            // 
            this.imgSerch.BackColor = System.Drawing.Color.Transparent;
            this.imgSerch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgSerch.BackgroundImage")));
            this.imgSerch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imgSerch.Location = new System.Drawing.Point(786, 15);
            this.imgSerch.Name = "imgSerch";
            this.imgSerch.Size = new System.Drawing.Size(27, 18);
            this.imgSerch.TabIndex = 19;
            this.imgSerch.TabStop = false;
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(8, 38);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(952, 437);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.chkSelectAll.Location = new System.Drawing.Point(10, 14);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(79, 21);
            this.chkSelectAll.TabIndex = 14;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.Click += new System.EventHandler(this.chkSelectAll_Click);
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // alstCustomer
            // 
            this.alstCustomer.Location = new System.Drawing.Point(251, 41);
            this.alstCustomer.Name = "alstCustomer";
            this.alstCustomer.SelId = 0;
            this.alstCustomer.SelText = "";
            this.alstCustomer.Size = new System.Drawing.Size(232, 22);
            this.alstCustomer.TabIndex = 7;
            this.alstCustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstCustomer_SelIndexChanged);
            this.alstCustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstCustomer_ShowList);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(756, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 17);
            this.label7.TabIndex = 4;
            this.label7.Text = "&2";
            // 
            // amisysPeriod1
            // 
            this.amisysPeriod1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.amisysPeriod1.Location = new System.Drawing.Point(154, 9);
            this.amisysPeriod1.Month = "12";
            this.amisysPeriod1.Name = "amisysPeriod1";
            this.amisysPeriod1.Period = "MONTHWISE";
            this.amisysPeriod1.Size = new System.Drawing.Size(328, 26);
            this.amisysPeriod1.TabIndex = 1;
            // 
            // CmbUser
            // 
            this.CmbUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbUser.FormattingEnabled = true;
            this.CmbUser.Location = new System.Drawing.Point(775, 14);
            this.CmbUser.Name = "CmbUser";
            this.CmbUser.Size = new System.Drawing.Size(87, 23);
            this.CmbUser.TabIndex = 5;
            this.CmbUser.SelectedIndexChanged += new System.EventHandler(this.CmbUser_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Location = new System.Drawing.Point(135, 13);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(15, 17);
            this.label10.TabIndex = 0;
            this.label10.Text = "&0";
            // 
            // cmbCashBank
            // 
            this.cmbCashBank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCashBank.FormattingEnabled = true;
            this.cmbCashBank.Location = new System.Drawing.Point(620, 14);
            this.cmbCashBank.Name = "cmbCashBank";
            this.cmbCashBank.Size = new System.Drawing.Size(132, 23);
            this.cmbCashBank.TabIndex = 3;
            this.cmbCashBank.SelectedIndexChanged += new System.EventHandler(this.cmbCashBank_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.Purple;
            this.label5.Location = new System.Drawing.Point(503, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(109, 17);
            this.label5.TabIndex = 2;
            this.label5.Text = "&1 Payment Type :";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label4.ForeColor = System.Drawing.Color.Purple;
            this.label4.Location = new System.Drawing.Point(135, 44);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(116, 17);
            this.label4.TabIndex = 6;
            this.label4.Text = "&3 Customer Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(503, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(97, 17);
            this.label2.TabIndex = 8;
            this.label2.Text = "&4 Voucher No : ";
            // 
            // btnfilter
            // 
            this.btnfilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnfilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this.btnfilter.Location = new System.Drawing.Point(775, 41);
            this.btnfilter.Name = "btnfilter";
            this.btnfilter.Size = new System.Drawing.Size(87, 23);
            this.btnfilter.TabIndex = 10;
            this.btnfilter.Text = "&Filter";
            this.btnfilter.UseVisualStyleBackColor = true;
            this.btnfilter.Click += new System.EventHandler(this.btnfilter_Click);
            // 
            // txtInvNo
            // 
            this.txtInvNo.Location = new System.Drawing.Point(620, 43);
            this.txtInvNo.Name = "txtInvNo";
            this.txtInvNo.Size = new System.Drawing.Size(132, 24);
            this.txtInvNo.TabIndex = 9;
            this.txtInvNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInvNo_KeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.alstCustomer);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtInvNo);
            this.groupBox1.Controls.Add(this.amisysPeriod1);
            this.groupBox1.Controls.Add(this.btnfilter);
            this.groupBox1.Controls.Add(this.CmbUser);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.cmbCashBank);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.groupBox1.Location = new System.Drawing.Point(4, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(1002, 68);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            // 
            // frmReceiptsVTList1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.KeyPreview = true;
            this.Name = "frmReceiptsVTList1";
            this.Text = "frmReceiptAgencyList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmReceiptsVTList1_Load);
            this.Activated += new System.EventHandler(this.frmReceiptsVTList1_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmReceiptsVTList1_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmReceiptsVTList1_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.gbWork.ResumeLayout(false);
            this.gbWork1.ResumeLayout(false);
            this.gbWork1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imgSerch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Button btnDate;
        private System.Windows.Forms.DateTimePicker dtpDateEnd;
        private System.Windows.Forms.DateTimePicker dtpDateStart;
        private System.Windows.Forms.ComboBox cmbReceipt;
        private System.Windows.Forms.ComboBox cmbIncome;
        private System.Windows.Forms.ComboBox cmbmonth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbPeriod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbWork;
        /// <summary>
        /// Read-only grid whose column 0 is the selection mark, column 2 the voucher id and last
        /// row the totals; AddColumns builds its columns at runtime.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.ComboBox cmbCashBank;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnfilter;
        /// <summary>
        /// Voucher-number filter; txtInvNo_KeyPress limits it to digits and one hyphen, and FillGV
        /// reads it on each reload.
        /// </summary>
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.CheckBox chkSelectAll;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtSerch;
        private System.Windows.Forms.PictureBox imgSerch;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox CmbUser;
        private System.Windows.Forms.GroupBox gbWork1;
        /// <summary>
        /// Source of the period bounds that FillGV formats into strSDate and strEDate.
        /// </summary>
        private AmisysPeriodL.AmisysPeriodL amisysPeriod1;
        private System.Windows.Forms.ComboBox cmbPrintList;
        /// <summary>
        /// Customer picker whose SelId is the customer filter passed to ReadAllAgencyBRIBERIO.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        /// <summary>
        /// Ticked gives 'Y' and unticked 'N' for the with-address argument of each report row
        /// insert.
        /// </summary>
        private System.Windows.Forms.CheckBox chkWithAddress;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
