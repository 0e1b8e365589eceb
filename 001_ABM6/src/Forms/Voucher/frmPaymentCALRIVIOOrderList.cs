/*
 * Lists payment vouchers for a chosen period and set of filters in a grid, and acts on the rows
 * ticked in the grid's first column: edit, delete, several printouts, SMS to the account's mobile
 * numbers, a tab-separated export and clearing the again-bill mark. An activation with no pending
 * selection resets the filter controls, sets FilterFlag to "T" and calls FillGV_New. FillGV_New
 * turns the controls into an ABM6_Voucher.Defination.Filter, loads the result into dt through
 * objAVoucherDL.ReadALL_Payment, binds it and calls Calculate_GridTotal. Calculate_GridTotal
 * colours the data rows and writes totals into the grid's last row, which is why most loops over
 * rows stop at Rows.Count - 1. Edit and delete share intRow and GvId, which Get_Selected_Invoices
 * fills and the Activated handler clears when the form regains focus.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace ABM_6.Forms.Voucher
{
    public partial class frmPaymentCALRIVIOOrderList : Form
    {
        #region "Variables" 

        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Grid row index of the voucher picked for edit or delete; Get_Selected_Invoices sets it,
        /// btnEdit_Click, btnDelete_Click and DELETE_Function read it, and the Activated handler
        /// resets it to 0.
        /// </summary>
        public int intRow;
        /// <summary>
        /// V_Id of the picked voucher, passed to the edit form as EditId and to Delete_Payment; a
        /// value above 0 tells the Activated handler that a selection is pending, so the grid is
        /// not reloaded.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Scratch text for the error message that each catch block builds, shows and writes to the
        /// exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// The table returned by the last ReadALL_Payment call; the totals in Calculate_GridTotal,
        /// the search box and the rebinding in txtSerch_Leave all work from this table, so it must
        /// be replaced only through FillGV_New.
        /// </summary>
        private System.Data.DataTable dt;
        /// <summary>
        /// "F" while the Activated handler refills the filter combos and "T" afterwards; the
        /// SelectedIndexChanged handlers reload only on "T", so setting each combo's default item
        /// does not start a query per combo.
        /// </summary>
        string FilterFlag = "F";
        public string SaveFlag = "Edit";
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Data-layer object built once per form from Program.MyCmp2 and Program.oGlobal; it serves
        /// the voucher-number lookup, the payment query, the delete and the again-clear update.
        /// </summary>
        ABM6_Voucher.DataLayer.AdvanceVoucherDL objAVoucherDL = new ABM6_Voucher.DataLayer.AdvanceVoucherDL(Program.MyCmp2, Program.oGlobal);
        #endregion

        public frmPaymentCALRIVIOOrderList()
        {
            InitializeComponent();            
        }

        #region  "Functions"

        /// <summary>
        /// Rebuilds the grid columns from the saved layout "DBPaymentCALRIVIOList". That section name is
        /// also used in the company INI for the period settings.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Clearing first matters because the Activated handler calls this on each full
                // reset; without it the saved layout's columns would be added again each time.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("DBPaymentCALRIVIOList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With automatic column generation off, binding dt adds no columns, so every
                // column this form reads by name (V_Id, V_Amt, V_VoucherNo, V_AccId and the rest)
                // must come from the saved layout.
                dataGridView1.AutoGenerateColumns = false;
                // Adding rows stays enabled so the grid keeps one extra row at the bottom;
                // Calculate_GridTotal writes the totals into that row and the row loops skip it.
                dataGridView1.AllowUserToAddRows = true;

            }
            catch (Exception ex)
            {
                // Error handling used throughout the form: the message names the form and the
                // method, is shown to the user and is written to the exception log, and the method
                // then returns normally without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the base grid look; the per-row colours that Calculate_GridTotal sets on a row's
        /// DefaultCellStyle take precedence over the white and pink defaults set here.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads every filter control, runs the payment query, binds the result and refreshes the
        /// totals; any parse or lookup failure drops into the catch, which shows the message and
        /// leaves the grid as it was.
        /// </summary>
        public void FillGV_New()
        {
            try
            {
                ABM6_Voucher.Defination.Filter objFilter = new ABM6_Voucher.Defination.Filter();
                // The date range comes from the period control, whatever mode (month or date
                // range) it is in.
                objFilter.FromDate = amPeriod.FromDate;
                objFilter.ToDate = amPeriod.ToDate;

                long intType = 0;
                // The "User" placeholder added by Fill_ComboUser carries value 0, so choosing it
                // leaves UserId at 0; any other item passes that user's id.
                if (CmbUser.Text != "User") { intType = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value; }
                objFilter.UserId = intType;

                // "0" is the value a side of a range keeps when the user leaves that side blank,
                // for example "-50" or "30-".
                string InvStartBarCode = "0";
                string InvEndBarCode = "0";
                string stfStartNum = "";
                string strEndNum = "";
                // The voucher box holds either one number or a range written as "start-end";
                // txtInvNo_KeyPress limits typing to digits and a single dash.
                if (txtInvNo.Text.ToString() != "")
                {
                    string aa = txtInvNo.Text.ToString();
                    if (aa.Contains("-"))
                    {
                        int cnt = aa.Length;

                        // Worked example for "120-95": index is 3, the start becomes "120" and the
                        // end "95". For "-50" the index is 0, so the start stays "0"; for "30-"
                        // the text length equals index + 1, so the end stays "0".
                        int index = aa.IndexOf("-");
                        if (index > 0) InvStartBarCode = aa.Substring(0, index);
                        if (cnt != index + 1) InvEndBarCode = aa.Substring(index + 1);
                        string str = "";
                        // Swaps the bounds so the start is never above the end: "120-95" becomes
                        // 95 to 120, and "30-" becomes 0 to 30.
                        if (long.Parse(InvStartBarCode) > int.Parse(InvEndBarCode))
                        {
                            str = InvStartBarCode;
                            InvStartBarCode = InvEndBarCode;
                            InvEndBarCode = str;
                        }

                        // Each numeric bound goes through GetVoucherNumber, and the filter carries
                        // the strings it returns, not the typed numbers.
                        stfStartNum = objAVoucherDL.GetVoucherNumber(long.Parse(InvStartBarCode));
                        strEndNum = objAVoucherDL.GetVoucherNumber(long.Parse(InvEndBarCode));
                    }
                    else
                    {
                        // A single number is used as both ends of the range, so the query matches
                        // that one voucher number.
                        InvStartBarCode = txtInvNo.Text;
                        InvEndBarCode = txtInvNo.Text;
                        stfStartNum = objAVoucherDL.GetVoucherNumber(long.Parse(InvStartBarCode));
                        strEndNum = objAVoucherDL.GetVoucherNumber(long.Parse(InvEndBarCode));
                    }
                }
                else
                {
                    // With an empty box both bounds are empty strings, which is what the filter
                    // gets when no voucher number is given.
                    stfStartNum = "";
                    strEndNum = "";
                }

                objFilter.strStartNum = stfStartNum;
                objFilter.strEndNum = strEndNum;

                objFilter.Prefix = "";
                // "---All---" leaves Prefix empty; otherwise the chosen text ("PAYMENT" or
                // "ADVANCE", as filled in the Activated handler) is passed as the prefix.
                if (cmbType.Text != "---All---")
                {
                    objFilter.Prefix = cmbType.Text.ToString();
                }
                // SelId of the customer picker, which starts at 0 until an account is chosen.
                objFilter.CustId = alstCustomer.SelId;

                // Account value of the cash/bank combo; its first item "---All---" carries 0. The
                // cast assumes an item is selected, which Fill_CashBankCombo arranges when the
                // account list is not empty.
                objFilter.Cust2Id = int.Parse(((Weldano.AmisysItem)cmbCashBank.SelectedItem).Value.ToString());
                objFilter.Flag = "";
                // Maps the on-account combo to a one-letter flag: "OnAccount" gives "O", "Again"
                // gives "A", "Direct" gives "D", and "---All---" leaves it empty.
                if(cmbOnAcc.Text == "OnAccount")
                {
                    objFilter.Flag= "O";
                }
                else if(cmbOnAcc.Text == "Again")
                {
                    objFilter.Flag = "A";
                }
                else if (cmbOnAcc.Text == "Direct")
                {
                    objFilter.Flag = "D";
                }
                // A fresh table per query, so dt holds only the latest result and the totals never
                // mix in earlier rows.
                dt = new System.Data.DataTable();
                objAVoucherDL.ReadALL_Payment(objFilter, ref dt);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                // Rebinding replaces every grid row, which drops the row colours and the totals
                // cells, so Calculate_GridTotal has to run after each bind.
                dataGridView1.DataSource = dt;

                Calculate_GridTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Colours each data row by its again-bill state and writes totals into the last grid row.
        /// Example: with 3 data rows the grid has 4 rows, rcnt is 3, rows 0 to 2 are coloured and
        /// row 3 receives "Total" and the sums.
        /// </summary>
        public void Calculate_GridTotal()
        {
            try
            {
                int rcnt = dataGridView1.Rows.Count - 1;
                double Tot = 0;
                int j = 0;
                for (int i = 0; i < rcnt; i++)
                {
                    // The on-account amount counts as 0 when the cell is null, so such a row
                    // cannot get the pink colour.
                    double onAmt = 0;
                    if (dataGridView1["V_Amt", i].Value != null)
                    {
                        Tot = Tot + double.Parse(dataGridView1["V_Amt", i].Value.ToString());
                    }
                    if (dataGridView1["V_onAccAmt", i].Value != null)
                    {
                        onAmt = double.Parse(dataGridView1["V_onAccAmt", i].Value.ToString());
                    }
                    // "F" marks the row light blue; "T" marks it light pink only when its
                    // on-account amount is above 0; any other row keeps the default colours.
                    if (dataGridView1["V_IsAgainBill", i].Value.ToString() == "F")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                    }
                    else if (onAmt > 0 && dataGridView1["V_IsAgainBill", i].Value.ToString() == "T")
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                    }
                    j++;
                }

                // The label goes into the voucher-number column of the extra bottom row, which is
                // what marks it as the totals row.
                dataGridView1["V_VoucherNo", rcnt].Value = "Total";

                // Sums are taken over dt, not over the grid cells. On an empty table or an
                // all-null column Sum gives DBNull, whose text is empty, so the total cell stays
                // blank.
                if (dt.Compute("Sum(V_Amt)", "") != null && dt.Compute("Sum(V_Amt)", "").ToString() != "")
                {
                    dataGridView1["V_Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_Amt)", "");
                }
                if (dt.Compute("Sum(V_onAccAmt)", "") != null && dt.Compute("Sum(V_onAccAmt)", "").ToString() != "")
                {
                    dataGridView1["V_onAccAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_onAccAmt)", "");
                }

                dataGridView1.Focus();
                // The totals row gets the program-wide last-row colours, which also overrides any
                // colour the row loop could have given it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
            }
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Load only sets up logging, the Esc button, the theme and user rights; the data is loaded
        /// by the Activated handler, which also runs when the form first appears.
        /// </summary>
        private void frmPaymentCALRIVIOOrderList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // With CancelButton set, pressing Esc runs btnCancel_Click, including its optional
                // close prompt.
                this.CancelButton = btnCancel;
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the cash/bank filter with the accounts of the bank and cash groups, whose group
        /// numbers are joined with a comma into one argument.
        /// </summary>
        public void Fill_CashBankCombo()
        {
            try
            {
                List<Weldano.AmisysItem> AList = new List<Weldano.AmisysItem>();
                AList = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                cmbCashBank.Items.Clear();
                // The "---All---" entry with value 0 is always first, so FillGV_New can pass 0 for
                // no account filter.
                cmbCashBank.Items.Add(new Weldano.AmisysItem("---All---", 0));
                if (AList.Count > 0)
                {
                    for (int i = 0; i < AList.Count; i++)
                    {
                        cmbCashBank.Items.Add(AList[i]);
                    }
                    // Selects the "---All---" entry only when the account list has entries; with
                    // no accounts nothing is selected and the later cast in FillGV_New fails into
                    // its catch. Changing the selection here does not reload the grid because
                    // FilterFlag is "F" during activation.
                    cmbCashBank.Text = cmbCashBank.Items[0].ToString();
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
        /// Opens the edit form for one voucher. When Program.oGlobal.CurrentRowFlag is "T" exactly
        /// one ticked row is required; otherwise it only checks that a current row exists and goes
        /// on with intRow and GvId as they stand.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                        {
                            dataGridView1[0, i1].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                    // A negative id means no usable voucher, so nothing opens.
                    if (GvId < 0) { return; }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                }
                // A row whose column-1 cell style is light yellow may not be edited; the colours
                // are compared through their text form.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                // The voucher number is read only for the log line that pairs it with the id.
                string VNo = dataGridView1["V_VoucherNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + VNo);
                // The edit form is an MDI child of this form's parent, in "Edit" mode with the
                // voucher id. It is shown before Fill_ControlsWithData runs, so its Load has
                // already happened when its controls are filled.
                ABM_6.Forms.Voucher.frmPaymentCALRIVIOOrder frm = new ABM_6.Forms.Voucher.frmPaymentCALRIVIOOrder();
                frm.SaveFlag = "Edit";
                frm.EditId = GvId;
                frm.MdiParent = this.MdiParent;
                frm.Show();
                frm.Fill_ControlsWithData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes one voucher after the same selection rules as editing, plus two refusals and a
        /// confirmation prompt.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i1 = 0; i1 < dataGridView1.Rows.Count; i1++)
                        {
                            dataGridView1[0, i1].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                    if (GvId < 0) { return; }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                }
                // A voucher with an order id above 0 is tied to an order advance payment and is
                // refused. The parse assumes V_OrderId is filled on every data row.
                if (long.Parse(dataGridView1["V_OrderId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show("This Record is link to Order Advance Payment.. You Can not delete this record ", "Delete", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
              
                // Light-yellow rows are refused here as well, with the same message the edit path
                // uses.
                if(dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }

                string strMsg = "Are You sure want to delete This Record ?";
                // Only Yes deletes; No is logged and nothing changes.
                switch (MessageBox.Show(strMsg, "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes the voucher with id GvId, then removes its grid row instead of re-running the
        /// query, and recomputes the totals from dt.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // V_Extra3 of the same row goes to Delete_Payment as a flag; Convert.ToString
                // turns a null cell into an empty string rather than throwing.
                string Flag = Convert.ToString(dataGridView1["V_Extra3", intRow].Value);
                objAVoucherDL.Delete_Payment(GvId, Flag);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                dataGridView1.Rows.RemoveAt(intRow);
                Calculate_GridTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
             
        /// <summary>
        /// Fills the print choices; btnPrint_Click and Print_ReceiptList compare against these
        /// exact texts, so renaming an item changes which report runs.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Items.Add("Print-Detail");
                cmbPrintList.Items.Add("VouchersList");
                cmbPrintList.Items.Add("vouchersList-OnAccount");
                cmbPrintList.Items.Add("AccountwiseList");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs every time the form gains focus, including returning from the edit form. A pending
        /// selection only gets unticked; otherwise every filter is reset to its default and the
        /// grid is reloaded, so any filter the user had set is lost.
        /// </summary>
        private void frmPaymentCALRIVIOOrderList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);                

                // The print list is refilled before the early return, so it returns to "Print" on
                // every activation.
                Fill_ComboPrint();
                // After an edit or delete has set intRow and GvId, coming back unticks that row,
                // resets both fields and skips the reload. Example: editing row 4 with id 57
                // leaves the grid data unchanged on return, only row 4's tick is cleared.
                if (intRow >= 0 && GvId > 0)
                {
                    dataGridView1[0, intRow].Value = false;
                    intRow = 0;
                    GvId = 0;
                    return;
                }
                // Turned off before the combos are refilled so that setting their defaults does
                // not trigger FillGV_New.
                FilterFlag = "F";

                AddColumns();
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Company INI settings in section "DBPaymentCALRIVIOList": Period defaults to "D"
                // (days back from today) and PeriodDays defaults to 7.
                string period = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPaymentCALRIVIOList", "Period", "D");
                int periodDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBPaymentCALRIVIOList", "PeriodDays", "7"));
                // "M" shows the whole range from Program.FromDate to Program.ToDate month-wise
                // with every month. Period is assigned "DATEWISE" and then "MONTHWISE", leaving it
                // on "MONTHWISE".
                if (period == "M")
                {
                    amPeriod.FromDate = Program.FromDate;
                    amPeriod.ToDate = Program.ToDate;
                    amPeriod.Period = "DATEWISE";
                    amPeriod.Period = "MONTHWISE";
                    amPeriod.Month = "-------All-------";
                }
                else
                {
                    {
                        amPeriod.Period = "DATEWISE";
                        string Month = DateTime.Now.Month.ToString();
                        string Year = DateTime.Now.Year.ToString();
                        int Day = DateTime.Now.Day;
                        string StartDate = "";
                        // Goes back PeriodDays days but not past the first of the month. Example
                        // with 7: on day 20 the start is day 13; on day 5, or on day 7, it is day
                        // 1.
                        if (Day > (periodDays))
                        {
                            StartDate = (Day - (periodDays)) + "/" + Month + "/" + Year;
                        }
                        else
                        {
                            StartDate = "01/" + Month + "/" + Year;
                        }
                        // The start string is day/month/year and Convert.ToDateTime reads it with
                        // the current culture, so this relies on a day-first date format.
                        amPeriod.FromDate = Convert.ToDateTime(StartDate);
                        amPeriod.ToDate = DateTime.Now;
                    }
                }
                // Page layout for the list reports; Portrait is the default and only "Landscape"
                // switches report files.
                CmbPageLayout.Items.Clear();
                CmbPageLayout.Items.Add("Portrait");
                CmbPageLayout.Items.Add("Landscape");
                CmbPageLayout.Text = CmbPageLayout.Items[0].ToString();

                // The type texts become the Prefix in FillGV_New.
                cmbType.Items.Clear();
                cmbType.Items.Add("---All---");
                cmbType.Items.Add("PAYMENT");
                cmbType.Items.Add("ADVANCE");
                cmbType.Text = cmbType.Items[0].ToString();

                // The texts must match the ones FillGV_New maps to the "O", "D" and "A" flags.
                cmbOnAcc.Items.Clear();
                cmbOnAcc.Items.Add("---All---");
                cmbOnAcc.Items.Add("OnAccount");
                cmbOnAcc.Items.Add("Direct");
                cmbOnAcc.Items.Add("Again");
                cmbOnAcc.Text = cmbOnAcc.Items[0].ToString();


                // Users and cash/bank accounts are filled while FilterFlag is still "F"; setting
                // it to "T" afterwards is what lets user changes reload the grid.
                Fill_ComboUser();
                Fill_CashBankCombo();
                FilterFlag = "T";
                FillGV_New();
                
                // Rights are applied after the controls are filled, so they act on the final
                // control state.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // The context menu is one program-wide instance, so it is cleared and given this
                // form's SMS, Edit, Delete and Print handlers before being attached to this grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&SMS", ABM_6.Properties.Resources.SMS, btnsms_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                amPeriod.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the user filter with a "User" placeholder carrying 0, then one item per entry in
        /// Program.lstUser with its name and id, and selects the placeholder.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Common/CloseWindowProbing "T" asks before closing and any answer other than No
                // closes; the default "F" closes at once.
                string CloseWindow = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "F");
                if (CloseWindow == "T")
                {
                    DialogResult strMessageBox = MessageBox.Show("Do You want to Close the Receipt ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (strMessageBox != DialogResult.No)
                    {
                        this.Close();
                    }
                }
                else
                    this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPaymentCALRIVIOOrderList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyPreview is on, so Enter anywhere on the form reloads the grid with the
                // current filters.
                if (e.KeyChar == '\r')
                {
                    FillGV_New();
                }

                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = btnCancel;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads with the current filters and then empties the voucher box, so a voucher number
        /// or range applies only to this query and later reloads run without it.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_New();
                txtInvNo.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads only after the Activated handler has finished filling the combos.
                if (FilterFlag == "T")
                {
                    FillGV_New();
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
        /// Opens a list report for the ticked data rows through rptViewer, passing their ids as one
        /// comma-separated parameter. Ticked rows count even when hidden.
        /// </summary>
        public void Print_ReceiptList()
        {
            int rcnt = dataGridView1.Rows.Count - 1;
            int j = 0;
            string Ids = "";
            for (int i = 0; i < rcnt; i++)
            {
                long ID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    ID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                    Ids = Ids + ID.ToString() + ",";
                    j = j + 1;
                }
            }
            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Drops the trailing comma: ticked ids 12 and 15 give "12,15," and then "12,15".
                // This runs only when at least one row was ticked, so the string is never empty
                // here.
                Ids = Ids.Substring(0, Ids.Length - 1);

                // "Y" when the address box is ticked; the designer starts it ticked but hidden, so
                // the value is "Y" unless code changes it.
                string HeaderVisible = "N";
                if (chkWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else { HeaderVisible = "N"; }

                ABM_6.Reports.Master.rptViewer frm = new Reports.Master.rptViewer();


                // Report file by layout and print choice: "AccountwiseList" uses the customer-wise
                // file (with "L" for landscape), "vouchersList-OnAccount" uses the same
                // reference-list file in both layouts, and anything else uses the plain list file.
                if (CmbPageLayout.Text == "Landscape")
                {
                    if (cmbPrintList.Text == "AccountwiseList")
                    {
                        frm.ReportName = "rptRecieptListCustomerWiseL.rpt";
                    }
                    else if (cmbPrintList.Text == "vouchersList-OnAccount")
                    {
                        frm.ReportName = "rptRecieptRefList.rpt";
                    }
                    else
                    {
                        frm.ReportName = "rptReceiptListL.rpt";
                    }
                }
                else
                {
                    if (cmbPrintList.Text == "AccountwiseList")
                    {
                        frm.ReportName = "rptRecieptListCustomerWise.rpt";
                    }
                    else if (cmbPrintList.Text == "vouchersList-OnAccount")
                    {
                        frm.ReportName = "rptRecieptRefList.rpt";
                    }
                    else
                    {
                        frm.ReportName = "rptRecieptList.rpt";
                    }
                }
                frm.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> RptList = new List<Weldano.AmisysItem>();
                RptList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));                
                RptList.Add(new Weldano.AmisysItem("StrIds", 0, Ids, 0));
                frm.ParameterList = RptList;
                frm.Show();
            }
        }

        /// <summary>
        /// Builds report rows for the ticked visible data rows, saves them through
        /// SaveIntoRptVoucherList and opens the receipt-list report with this machine's MacId.
        /// </summary>
        private void btnvouchers_Click(object sender, EventArgs e)
        {
            try
            {
                // The stored list is cleared before the selection is checked, so with nothing
                // ticked the earlier list is still gone.
                int bit = Program.ObjVoucherDL.Delete_rpt_voucherslist();
                int rcnt = dataGridView1.Rows.Count - 1;
                List<ABM6_Voucher.Defination.RptvouchersList> alstGrid = new List<ABM6_Voucher.Defination.RptvouchersList>();
                for (int i = 0; i < rcnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            ABM6_Voucher.Defination.RptvouchersList objrptvouchersList = new ABM6_Voucher.Defination.RptvouchersList();
                            // Each saved row is tagged with this machine's MacId, the same value
                            // passed to the viewer as item[0].
                            objrptvouchersList.MacId__V_MacId = int.Parse(Program.oGlobal.MacId.ToString());
                            objrptvouchersList.Id__V_Id = Convert.ToInt64(dataGridView1["V_Id", i].Value.ToString());
                            objrptvouchersList.Date__V_Date = Convert.ToDateTime(dataGridView1["V_Date", i].Value.ToString());                                                    
                            objrptvouchersList.vouchersNo__V_vouchersNo = dataGridView1["V_VoucherNo", i].Value.ToString();
                            objrptvouchersList.CreditAccId__V_CreditAccId = Convert.ToInt64(dataGridView1["V_AccId", i].Value.ToString());
                            objrptvouchersList.CreditAC__V_CreditAC = dataGridView1["CustName", i].Value.ToString();                                                        
                            objrptvouchersList.DebitAC__V_DebitAC = dataGridView1["BankName", i].Value.ToString();
                            if (chkWithAddress.Checked)
                            {
                                objrptvouchersList.Flag__V_Flag = "Y";
                            }
                            else { objrptvouchersList.Flag__V_Flag = "N"; }

                            objrptvouchersList.DebitAmt__V_DebitAmt = Convert.ToDouble(dataGridView1["BankAmt", i].Value.ToString());
                            objrptvouchersList.Amt1__V_Amt1 = Convert.ToDouble(dataGridView1["Charges2Amt", i].Value.ToString());
                            objrptvouchersList.Amt2__V_Amt2 = Convert.ToDouble(dataGridView1["Charges3Amt", i].Value.ToString());
                            objrptvouchersList.Amt3__V_Amt3 = Convert.ToDouble(dataGridView1["Charges4Amt", i].Value.ToString());
                            // Charges5Amt and V_Remarks may be empty and are then left unset; the
                            // other amount columns are converted without a check and must hold
                            // numbers.
                            if (dataGridView1["Charges5Amt", i].Value != null && dataGridView1["Charges5Amt", i].Value.ToString() != "")
                            {
                                objrptvouchersList.CreditAmt__V_CreditAmt = Convert.ToDouble(dataGridView1["Charges5Amt", i].Value.ToString());
                            }
                            objrptvouchersList.Amt__V_Amt = Convert.ToDouble(dataGridView1["V_Amt", i].Value.ToString());                            
                            objrptvouchersList.Extra1__V_Extra1 = dataGridView1["InvNo", i].Value.ToString();
                          
                            if (dataGridView1["V_Remarks", i].Value != null && dataGridView1["V_Remarks", i].Value.ToString() != "")
                            {
                                objrptvouchersList.Extra2__V_Extra2 = dataGridView1["V_Remarks", i].Value.ToString();
                            }
                            alstGrid.Add(objrptvouchersList);
                        }
                    }
                }
                if (alstGrid.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Program.ObjVoucherDL.SaveIntoRptVoucherList(alstGrid);

                ABM_6.Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                if (CmbPageLayout.Text == "Landscape")
                {
                    frm.ReportName = "RecieptListL.rpt";
                }
                else { frm.ReportName = "RecieptList.rpt"; }

                // "AccountwiseList" replaces the layout-based name, so it gets the customer-wise
                // file in both layouts.
                if (cmbPrintList.Text == "AccountwiseList")
                {
                    frm.ReportName = "RecieptListCustomerWise.rpt";
                }
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Dispatches on the print combo text: "Print" and "Print-Detail" print receipts, the three
        /// list choices go to Print_ReceiptList, and any other text does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow gvr = new DataGridViewRow();
                gvr = dataGridView1.CurrentRow;
                string PrintName = cmbPrintList.Text.ToString();
                if (PrintName == "Print")
                {
                    Print_Report();
                }
                else if (PrintName == "Print-Detail")
                {
                    Print_Report_Detail();
                }
                else if (PrintName == "VouchersList" || PrintName == "AccountwiseList" || PrintName == "vouchersList-OnAccount")
                {
                   Print_ReceiptList();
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
        /// Prints one receipt per ticked visible data row: clears the receipt report data for this
        /// MacId, inserts each voucher with type "RECEIPT" and the address flag, and opens
        /// Receipt.rpt with the MacId.
        /// </summary>
        private void Print_Report()
        {
            try 
            {
                Int64 AccId = 0;
                // Printing Code Start 
                List<long> lstID = new List<long>();
                int rcnt = dataGridView1.Rows.Count - 1;
                int j = 0;
                for (int i = 0; i < rcnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            lstID.Add(long.Parse(dataGridView1["V_Id", i].Value.ToString()));
                        }
                    }
                    else
                    {
                        AccId = Convert.ToInt64(dataGridView1["V_Id", i].Value.ToString());
                    }
                }
                // The report data is cleared only after at least one row is known to be ticked, so
                // an empty selection leaves the earlier data in place.
                if (lstID.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                char WithAddress = 'Y';
                if (!chkWithAddress.Checked) { WithAddress = 'N'; }
                j = 0;
                for (int i = 0; i < lstID.Count; i++)
                {
                    long ID = long.Parse(lstID[i].ToString());
                    Program.ObjVoucherDL.InsertData_In_RPTVoucher(ID, "RECEIPT", WithAddress);
                }
                // Printing Code End 
                string RepName = "Receipt.rpt";

                ABM_6.Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                frm.ReportName = RepName.ToString();
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits the ticked visible rows into two receipt reports. Rows whose V_Amt text differs
        /// from OnAmount go to Receipt_Detail.rpt with their account id; rows where they match go
        /// to Receipt.rpt.
        /// </summary>
        private void Print_Report_Detail()
        {
            try
            {
               
                // Printing Code Start 
                List<long> lstID = new List<long>();
                List<long> lstIDAccId = new List<long>();
                List<long> lstID1 = new List<long>();
                int j = 0;
                int rcnt = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < rcnt; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The amounts are compared as text. Example: V_Amt 500 with OnAmount
                            // 200 goes to the detail list, and 500 with 500 goes to the plain
                            // list.
                            if (dataGridView1["V_Amt", i].Value.ToString()!=  dataGridView1["OnAmount", i].Value.ToString())
                            {
                                lstID.Add(long.Parse(dataGridView1["V_Id", i].Value.ToString()));
                                lstIDAccId.Add(long.Parse(dataGridView1["V_AccId", i].Value.ToString()));
                                j = j + 1;
                            }
                            else
                            {
                                lstID1.Add(long.Parse(dataGridView1["V_Id", i].Value.ToString()));
                                j = j + 1;
                            }
                        }
                    }
                }
                if (j == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }

                // Inserts use the detail routine with both the voucher id and the account id,
                // which are kept in step by index in lstID and lstIDAccId.
                if(lstID.Count> 0)
                {
                    Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                    char WithAddress = 'Y';
                    if (!chkWithAddress.Checked) { WithAddress = 'N'; }
                    j = 0;
                    for (int i = 0; i < lstID.Count; i++)
                    {
                        long ID = long.Parse(lstID[i].ToString());
                        long AccID= long.Parse(lstIDAccId[i].ToString());
                        Program.ObjVoucherDL.InsertData_In_RPTVoucher_Receipt_Detail(ID, AccID, WithAddress);
                    }
                    // Printing Code End 
                    string RepName = "Receipt_Detail.rpt";

                    ABM_6.Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                    frm.ReportName = RepName.ToString();
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }
                // When both lists have entries two viewers open, and this second batch runs
                // Delete_rpt_vouchers for the same MacId after the first viewer has been shown.
                if (lstID1.Count > 0)
                {
                    Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                    char WithAddress = 'Y';
                    if (!chkWithAddress.Checked) { WithAddress = 'N'; }
                    j = 0;
                    for (int i = 0; i < lstID1.Count; i++)
                    {
                        long ID = long.Parse(lstID1[i].ToString());
                        Program.ObjVoucherDL.InsertData_In_RPTVoucher(ID, "RECEIPT", WithAddress);
                    }
                    // Printing Code End 
                    string RepName = "Receipt.rpt";

                    ABM_6.Reports.Master.rptViewerCustomer frm = new Reports.Master.rptViewerCustomer();
                    frm.ReportName = RepName.ToString();
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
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
        /// Ticks or unticks the first column of every data row, leaving the totals row alone. The
        /// values 1 and 0 read back as true and false through Convert.ToBoolean, which is how the
        /// rest of the form tests ticks.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int rcnt = dataGridView1.Rows.Count;
                    for (int i = 0; i < rcnt - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int rcnt = dataGridView1.Rows.Count;
                    for (int i = 0; i < rcnt - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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

        private void frmPaymentCALRIVIOOrderList_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Return reloads the grid from the form's key-down event as well.
                if (e.KeyCode == Keys.Return)
                {
                    FillGV_New();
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
        /// Re-applies the row colours and writes the totals row again whenever a column header is
        /// clicked.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Calculate_GridTotal();
        }

        private void txtVchFlag_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads without checking FilterFlag.
                FillGV_New();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Texts each ticked data row's account: reads the account, fills an INI template and sends
        /// it to each enabled mobile slot with a number, warning when no number is found. "Done" is
        /// shown at the end even when nothing was ticked.
        /// </summary>
        private void btnsms_Click(object sender, EventArgs e)
        {
           
            try
            {
                ABM6_Account.Account objAcc = new ABM6_Account.Account();
                for (int r = 0; r < dataGridView1.Rows.Count - 1; r++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, r].Value))
                    {
                        string Desc = "";
                        string InvNum = dataGridView1["V_VoucherNo", r].Value.ToString();

                        long AccId = Convert.ToInt64(dataGridView1["V_AccId", r].Value.ToString());
                        objAcc = Program.ObjAccountDL.ReadAccountNew(AccId);
                        string CustName = dataGridView1["CustName", r].Value.ToString();
                        string Amount = dataGridView1["BankAmt", r].Value.ToString();
                        // The receipt date goes into the message in long date form, the cheque
                        // date in short form and only when the cell holds a value.
                        string Rdate = Convert.ToDateTime(dataGridView1["V_Date", r].Value.ToString()).ToLongDateString();
                        string ChqNo = dataGridView1["V_ChqNo", r].Value.ToString();
                        string ChqDate = "";
                        if (dataGridView1["V_ChqDate", r].Value != null && dataGridView1["V_ChqDate", r].Value.ToString() != "")
                        {
                            ChqDate = Convert.ToDateTime(dataGridView1["V_ChqDate", r].Value.ToString()).ToShortDateString();
                        }
                        // A row whose BankId equals the program's cash account uses template
                        // RCPTSMS1 (cash); any other uses RCPTSMS2 (cheque). Both come from the
                        // company INI's SMS section, with built-in defaults.
                        if (dataGridView1["BankId", r].Value.ToString() == Program.oGlobal.cashAcc.ToString())
                        {
                            Desc = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "RCPTSMS1", "Dear @Cust, Your Payment of RS.@Amt By Cash has been Credited to Your Account agains Your Bill on @ReceiptDate . Thank You  ~ @Company Name");
                        }
                        else
                        {
                            Desc = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "RCPTSMS2", "Dear @Cust, Your Payment of RS.@Amt By Cheque No - @ChkNo, dtd. @ChkDate has been Credited to Your Account agains Your Bill on @ReceiptDate . Thank You  ~ @Company Name");
                        }
                        // Placeholders are replaced in this order: @Cust, @Amt (from BankAmt),
                        // @ChkNo and @ChkDate, @ReceiptDate, @Company Name; a missing placeholder
                        // in the template is simply skipped.
                        Desc = Desc.Replace("@Cust", CustName);
                        Desc = Desc.Replace("@Amt", Amount);
                        // Without a cheque number both cheque placeholders are replaced by empty
                        // text, so a cash template never shows raw @ChkNo or @ChkDate.
                        if (ChqNo != "")
                        {
                            Desc = Desc.Replace("@ChkNo", ChqNo);
                            Desc = Desc.Replace("@ChkDate", ChqDate);
                        }
                        else
                        {
                            Desc = Desc.Replace("@ChkNo", "");
                            Desc = Desc.Replace("@ChkDate", "");
                        }
                        Desc = Desc.Replace("@ReceiptDate", Rdate);
                        Desc = Desc.Replace("@Company Name", Program.CmpName);
                        string Number = "";
                        // Each of the five contact slots is checked in turn; a slot sends only
                        // when its flag is 'T' and its mobile number is not empty, so one voucher
                        // can produce up to five messages.
                        if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T')
                        {
                            Number = objAcc.AccDetails.CtMob1__AD_CtMob1;
                            if (Number != "")
                            {
                                Send_Message(Desc, Number, InvNum);
                            }
                        }
                        if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T')
                        {
                            Number = objAcc.AccDetails.CtMob2__AD_CtMob2;
                            if (Number != "")
                            {
                                Send_Message(Desc, Number, InvNum);
                            }
                        }
                        if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T')
                        {
                            Number = objAcc.AccDetails.CtMob3__AD_CtMob3;
                            if (Number != "")
                            {
                                Send_Message(Desc, Number, InvNum);
                            }
                        }
                        if (objAcc.AccDetails.CtChk4__AD_CtChk4 == 'T')
                        {
                            Number = objAcc.AccDetails.CtMob4__AD_CtMob4;
                            if (Number != "")
                            {
                                Send_Message(Desc, Number, InvNum);
                            }
                        }
                        if (objAcc.AccDetails.CtChk5__AD_CtChk5 == 'T')
                        {
                            Number = objAcc.AccDetails.CtMob5__AD_CtMob5;
                            if (Number != "")
                            {
                                Send_Message(Desc, Number,InvNum);
                            }
                        }
                        // Number holds the number of the last enabled slot, so the warning appears
                        // when no slot is enabled or the last enabled slot has no number.
                        if(Number=="")
                        {
                            MessageBox.Show("Mobile No Not Found in " + InvNum );
                        }
                        

                    }

                }
                MessageBox.Show("Done");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits and Backspace at all times and a dash only while the box has none, so
        /// typing gives at most one range separator. Example: after "12" a dash is accepted, after
        /// "12-" a second dash is rejected.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back) { e.Handled = true; }
                    else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '-') { e.Handled = true; }
                    else { e.Handled = false; }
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
        /// When the search box is left empty, puts the hint text back, rebinds the whole of dt
        /// through a new DataView and restores the colours and totals.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting the hint fires TextChanged, which ignores this exact text, so no
                    // search runs on it.
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(this.dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv; this.Calculate_GridTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // The hint text is skipped so that showing it does not start a search; any other text
            // goes to Serch_New with the grid, the box and dt.
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads only once the Activated handler has set FilterFlag to "T".
                if (FilterFlag == "T")
                {
                    FillGV_New();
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
        /// Opens the transaction window modally for the current row, passing its id, voucher
        /// number, amount, date and account name with the list name "RCPT". On the totals row the
        /// cells are empty, the conversion throws and the catch reports it.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction frm = new ABM_6.Forms.Invoice.frmTranaction();
                DataGridViewRow gvr = new DataGridViewRow();
                gvr = dataGridView1.CurrentRow;
                int inxex = gvr.Index;
                long id = Convert.ToInt64(dataGridView1["V_Id", inxex].Value.ToString());
                frm.Id = id;
                frm.InvoiceNum = dataGridView1["V_VoucherNo", inxex].Value.ToString();
                frm.Amt = dataGridView1["V_Amt", inxex].Value.ToString();
                frm.InvDate = Convert.ToDateTime(dataGridView1["V_Date", inxex].Value.ToString());
                frm.AccName= dataGridView1["CustName", inxex].Value.ToString();
                frm.ListName = "RCPT";
                frm.SectionName = "RcptPymtTransactionList";
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the program-wide selected customer, item, supplier and agent ids, and puts a new
        /// instance into Program.frmZPaymentList, since a form closed after Show cannot be shown
        /// again.
        /// </summary>
        private void frmPaymentCALRIVIOOrderList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPaymentList = new frmPaymentCALRIVIOOrderList();
        }

        /// <summary>
        /// Counts the ticked data rows and records the V_Id and row of the last one seen, stopping
        /// at the second, so intSelRecs ends at 0, 1 or 2. Example: ticks on rows 2 and 5 give a
        /// count of 2 with intRow 5. With nothing ticked, intID and intRow keep their earlier
        /// values.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int rcnt = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < rcnt - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1) { return; }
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

        /// <summary>
        /// Prepares the customer pop-up list before it opens: placed relative to gbWork (348 right,
        /// 140 down), 420 by 350 in size, using Program.MyCmp2 and the "UserAccountList12" layout.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            alstCustomer.X_Axis = this.gbWork.Location.X + 348;
            alstCustomer.Y_Axis = this.gbWork.Location.Y + 140;
            alstCustomer.objCmp = Program.MyCmp2;
            alstCustomer.W_Width = 420;
            alstCustomer.H_Height = 350;
            alstCustomer.strSectionName = "UserAccountList12";
        }

        private void alstCustomer_SelIndexChanged()
        {
            // Picking a customer reloads the grid at once, without the FilterFlag check.
            FillGV_New();
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int ri = e.RowIndex;
            // The grid is editable only while the current cell is in the tick column of a data
            // row, so ticks can be changed but no other cell and not the totals row. Example: with
            // 5 rows, entering column 0 of row 4 keeps it read-only.
            if (e.ColumnIndex == 0 && ri != dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else dataGridView1.ReadOnly = true;
        }

        private void chkOnAccount_Click(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV_New();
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
        /// Sends one SMS through the gateway with the program's SMS credentials and, only when it
        /// answers "OK", records the message in a CSV under the application's SMS\Outbox folder,
        /// creating the folders when missing.
        /// </summary>
        public void Send_Message(string Desc, string Number,String InvNo)
        {
            string Body = Desc;
            string strMsg = "";
            strMsg = Weldano.sms.SendSMS_GateWay_New(Number, Body, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);
            if (strMsg == "OK")
            {
                //outbox
                string _folderName = System.AppDomain.CurrentDomain.BaseDirectory;
                if (!System.IO.Directory.Exists(_folderName + @"\SMS"))
                {
                    System.IO.Directory.CreateDirectory(_folderName + @"\SMS");
                }
                if (!System.IO.Directory.Exists(_folderName + @"\SMS\Outbox"))
                {
                    System.IO.Directory.CreateDirectory(_folderName + @"\SMS\Outbox");
                }
                // The stamp is year, month, day, then hour, minute, second. The file is named
                // company code, stamp and voucher number, so two sends for one voucher within the
                // same second share a name and FileMode.Create overwrites the first.
                string a = DateTime.Now.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                string _fileName = _folderName + @"SMS\Outbox\" + Program.CmpCode.ToString() + "_" + a + "_"+ InvNo + ".csv";
                System.IO.FileStream _fs = new System.IO.FileStream(_fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter _w = new System.IO.StreamWriter(_fs);
                // The file holds one line: the mobile number, a comma, then the message text.
                Body = Number + "," + Body;
                _w.WriteLine(Body);
                _w.Close();
            }
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads only once the Activated handler has set FilterFlag to "T".
            if (FilterFlag == "T")
            {
                FillGV_New();
            }
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same gating as the other filter combos; the type text becomes the Prefix in
            // FillGV_New.
            if (FilterFlag == "T")
            {
                FillGV_New();
            }
        }

        private void cmbOnAcc_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same gating; the chosen text is mapped to the O, D or A flag in FillGV_New.
            if (FilterFlag == "T")
            {
                FillGV_New();
            }
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            ExcelReport();
        }

        /// <summary>
        /// Writes the grid to a tab-separated file: a line of upper-case headers of the visible
        /// columns, then one line per grid row with values only for ticked rows.
        /// </summary>
        public void ExcelReport()
        {
            if (dataGridView1.Rows.Count > 0)
            {
                try
                {
                    SaveFileDialog sd = new SaveFileDialog();
                    string fileName = "";
                    if (sd.ShowDialog() == DialogResult.OK)
                    {
                        fileName = sd.FileName;
                    }
                    else
                    {
                        return;
                    }

                    // ".xls" is always appended to the chosen name, so "list" becomes "list.xls"
                    // and "list.xls" becomes "list.xls.xls".
                    System.IO.StreamWriter excel = new System.IO.StreamWriter(fileName + ".xls");
                    for (int i = 0; i < dataGridView1.Columns.Count; i++)
                    {
                        if (dataGridView1.Columns[i].Visible)
                        {
                            excel.Write(dataGridView1.Columns[i].HeaderText.ToString().ToUpper() + "\t");
                        }
                    }
                    excel.WriteLine();
                    int k = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        for (int j = 0; j < dataGridView1.Columns.Count; j++)
                        {
                            if (dataGridView1.Columns[j].Visible)
                            {
                                // Unticked rows still end with a line break, so they appear in the
                                // file as empty lines.
                                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                                {
                                    if (dataGridView1[j, i].Value != null)
                                    {
                                        // Null cells and cells reading "01/01/0001" are left out
                                        // together with their tab, so the later values of that row
                                        // move one column left.
                                        if (dataGridView1[j, i].Value.ToString() == "01/01/0001")
                                        {

                                        }
                                        else
                                        {
                                            excel.Write(Convert.ToString(dataGridView1[j, i].Value) + "\t", k);
                                            k = k + 1;
                                        }
                                    }
                                }
                            }
                        }
                        excel.WriteLine();
                    }
                    excel.Close();
                    MessageBox.Show("Data Exported Successfully");
                }
                catch (Exception ex)
                {
                    // Errors here are only shown, not written to the exception log.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Clears the again-bill mark on every ticked row through Update_AgainClear for
        /// "PYMT"/"PAYMENT", passing "T" or "F" from the Again Bill Clear box, then reloads. There
        /// is no try block, so a parse or update error is not caught in this handler.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string Ids = "";
            int j = 0;

            int rcnt = dataGridView1.Rows.Count;
            // The loop runs over every grid row, the totals row included.
            for (int i = 0; i < rcnt; i++)
            {
                long ID = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    ID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                    Ids = Ids + ID.ToString() + ",";
                    j = j + 1;
                }
            }
            if (j == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Ids are joined with commas and the trailing comma removed, as in
                // Print_ReceiptList.
                Ids = Ids.Substring(0, Ids.Length - 1);
                string ChkNoFlg = "F";
                if (chkAgainNumber.Checked)
                {
                    ChkNoFlg = "T";
                }
                objAVoucherDL.Update_AgainClear("PYMT", "PAYMENT", Ids,ChkNoFlg);
                FillGV_New();
                MessageBox.Show("Done");
            }
        }

        #endregion

        
    }
}
