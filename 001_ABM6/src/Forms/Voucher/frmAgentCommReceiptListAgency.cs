/*
 * Shows a filterable grid of receipt vouchers read through the receipt data layer's commission
 * query, and lets the user edit, delete or print them. The filters are the period control,
 * cash/bank account, supplier, voucher number or range, cheque number and user; any change reloads
 * the list through FillGV_New into the shared table dt, which is bound to the grid.
 * Set_Color_CalculateTotal then colours each row and writes column totals into the grid's last,
 * empty new-row slot. Setup runs on the first Activated rather than on Load. After an edit, the
 * next activation refreshes only the edited voucher, found by its id in GvId. Edit, delete and
 * print work on the checked boxes in column 0 or on the current row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Weldano;

namespace ABM_6.Forms.Voucher
{
    public partial class frmAgentCommReceiptListAgency : Form
    {
        /// <summary>
        /// Set once the first activation has filled the combos, grid columns and period. Later
        /// activations then skip setup and keep the user's filters.
        /// </summary>
        private bool blnInitDone = false;
        public frmAgentCommReceiptListAgency()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Rebuilds the grid columns from the saved layout named "DBCommReceiptList". Run this
        /// before the first bind, because AutoGenerateColumns is false and only these columns show
        /// data from dt.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("DBCommReceiptList", ref dataGridView1, "T");

                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // The extra new row kept at the bottom is not for entry. Set_Color_CalculateTotal
                // writes the totals into it, and every loop in this form stops one row short so
                // the totals row is skipped.
                dataGridView1.AllowUserToAddRows = true;



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Applies row colours and full-row selection to the grid. It changes no data or columns.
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
        /// Reads the filter controls and loads receipts into dt. With blnUpdateFlag false it
        /// replaces dt with every matching voucher. With true it re-reads only the voucher in GvId,
        /// swaps it into the existing dt and re-sorts. It then applies the OnAccount view and
        /// recomputes colours and totals.
        /// </summary>
        public void FillGV_New(bool blnUpdateFlag)
        {
            try
            {

                int c = 0, g = 0;
                int Item = 0;
                int Chqno = 0;
                long objUser = 0;
                // The period control's dates are sent as yyyy-MM-dd strings and are also kept in
                // the public strSDate and strEDate fields.
                DateTime StartDate = amPeriod.FromDate;
                strSDate = StartDate.ToString("yyyy-MM-dd");
                DateTime EndDate = amPeriod.ToDate;
                strEDate = EndDate.ToString("yyyy-MM-dd");
                if (txtChqNo.Text != "")
                {
                    Chqno = Int32.Parse(txtChqNo.Text.ToString());
                }

                // "User" is the placeholder first entry added by Fill_ComboUser. While it is
                // shown, objUser stays 0; otherwise the selected item's value is used.
                if (CmbUser.Text != "User")
                {
                    objUser = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                string s = "0";
                string e = "0";
                string s1 = "";
                string e1 = "";
                // A voucher number filter becomes a start/end pair s1 and e1. A single number such
                // as 42 gives "42" to "42". An empty box gives two empty strings.
                if (txtInvNo.Text.ToString() != "")
                {
                    string w1 = txtInvNo.Text.ToString();
                    // Range parsing, traced: "10-25" gives s=10 and e=25. "25-10" is swapped to 10
                    // and 25. "-5" leaves s at "0", giving 0 to 5. "5-" leaves e at "0", so the
                    // swap gives 0 to 5.
                    if (w1.Contains("-"))
                    {
                        var length = w1.Length;
                        int w2 = w1.IndexOf("-");
                        if (w2 > 0)
                            s = w1.Substring(0, w2);
                        if (length != (w2 + 1))
                            e = w1.Substring(w2 + 1);
                        string temp = "";
                        if (long.Parse(s) > Int32.Parse(e))
                        {
                            temp = s;
                            s = e;
                            e = temp;
                        }
                        s1 = s.ToString();
                        e1 = e.ToString();
                    }
                    else
                    {
                        s = txtInvNo.Text;
                        e = txtInvNo.Text;
                        s1 = s.ToString();
                        e1 = e.ToString();
                    }
                }
                else
                {
                    s1 = "";
                    e1 = "";
                }
                // Supplier id from the supplier picker. Its SelId starts at 0.
                g = alstCustomer.SelId;


                // Cash/bank account value from the combo. The "---All---" entry carries 0.
                // Fill_CashBankCombo must have run first, or SelectedItem is null.
                c = Int32.Parse(((Weldano.AmisysItem)cmbCashBank.SelectedItem).Value.ToString());
                if (txtChqNo.Text != "")
                {
                    Chqno = Int32.Parse(txtChqNo.Text.ToString());
                }

                // Single-row refresh, used when returning from the edit form with GvId set.
                if (blnUpdateFlag)
                {
                    DataTable t1 = new DataTable();

                    // The final argument GvId limits the read to that voucher. The full load below
                    // passes 0 there instead.
                    ObjReceiptDL.ReadAll_DataTable_CommAgency(ref t1, strSDate, strEDate, c, g, s1, e1, Chqno, "", objUser, Item, "", 0, GvId);


                    // If the voucher came back, its old row in dt is replaced by the fresh one. If
                    // nothing came back, the old row stays as it was.
                    if (t1.Rows.Count > 0)
                    {
                        var rows = dt.Select("V_Id='" + GvId + "'");
                        int index = dt.Rows.IndexOf(rows[0]);
                        dt.Rows.RemoveAt(index);
                        dt.ImportRow(t1.Rows[0]);
                    }
                    // ImportRow appends at the end, so the table is re-sorted by date and voucher
                    // number to put the refreshed row back in order.
                    DataView dv = new DataView(dt);
                    dv.Sort = " V_Date Asc,V_VchNo Asc ";

                    this.dt = dv.ToTable();
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    this.dataGridView1.DataSource = this.dt;
                    // Puts the cursor back on the row that was edited, found again by its id
                    // after the re-sort.
                    var sortedRows = this.dt.Select("V_Id='" + GvId + "'");
                    if (sortedRows.Length > 0)
                        intRow = this.dt.Rows.IndexOf(sortedRows[0]);
                    // intRow keeps its previous value when the id is not found after sorting.
                    dataGridView1.CurrentCell = dataGridView1[0, (intRow)];

                }
                else
                {
                    // A fresh table replaces dt. Search and delete work on this instance.
                    dt = new System.Data.DataTable();
                    ObjReceiptDL.ReadAll_DataTable_CommAgency(ref dt, strSDate, strEDate, c, g, s1, e1, Chqno, "", objUser, Item, "", 0, 0);

                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    this.dataGridView1.DataSource = this.dt;


                }
                // On-account view: a DataView over dt shows only rows with OnAmount above zero. dt
                // itself keeps all rows, so unticking the box restores them on the next load.
                if (chkOnAccount.Checked)
                {
                    DataView dv = new DataView(dt);
                    dv.RowFilter = String.Format("OnAmount >0");
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    this.dataGridView1.DataSource = dv;
                }
                else
                {
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    this.dataGridView1.DataSource = this.dt;
                }

                Set_Color_CalculateTotal();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Walks every data row, skipping the last grid row, and sums the bank, charges and voucher
        /// amounts. It colours rows by status and writes the sums into the last row. An exception
        /// ends the method without a message or log entry, unlike the other handlers here.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {
                // The last grid row is the new-row slot left by AllowUserToAddRows. It is excluded
                // from the loop and receives the totals.
                int RowCount = dataGridView1.Rows.Count - 1;
                double Amt = 0;
                double Amt2 = 0;
                double Amt3 = 0;
                double Amt4 = 0;
                double Amt5 = 0;
                double Amt6 = 0;
                double Amt7 = 0;
                double ADVAmt = 0;
                double OnAmt = 0;
                int No = 0;
                for (int j = 0; j < RowCount; j++)
                {
                    double Refamt = 0;
                    double Vamt = 0;
                    if (dataGridView1["BankAmt", j].Value != null)
                    {
                        Amt = Amt + double.Parse(dataGridView1["BankAmt", j].Value.ToString());
                    }
                    if (dataGridView1["Charges2Amt", j].Value != null)
                    {
                        Amt3 = Amt3 + double.Parse(dataGridView1["Charges2Amt", j].Value.ToString());
                    }
                    if (dataGridView1["Charges3Amt", j].Value != null)
                    {
                        Amt4 = Amt4 + double.Parse(dataGridView1["Charges3Amt", j].Value.ToString());
                    }
                    if (dataGridView1["Charges4Amt", j].Value != null)
                    {
                        // Totals variables and columns are paired by the assignments below: Amt2
                        // holds Charges4Amt and Amt3 holds Charges2Amt. Keep the pairing when
                        // editing either place.
                        Amt2 = Amt2 + double.Parse(dataGridView1["Charges4Amt", j].Value.ToString());
                    }
                    if (dataGridView1["Charges5Amt", j].Value != null)
                    {
                        Amt5 = Amt5 + double.Parse(dataGridView1["Charges5Amt", j].Value.ToString());
                    }
                    if (dataGridView1["V_Amt", j].Value != null)
                    {
                        Vamt = double.Parse(dataGridView1["V_Amt", j].Value.ToString());
                        ADVAmt = ADVAmt + Vamt;
                    }
                    if (dataGridView1["RefAmt", j].Value != null)
                    {
                        Refamt = double.Parse(dataGridView1["RefAmt", j].Value.ToString());
                    }
                    // The unadjusted part of a voucher is V_Amt minus RefAmt, rounded to 2 places
                    // so float noise does not colour a row. Example: 1000 − 750.004 = 249.996,
                    // which rounds to 250.00. The row turns pink and 250 is added to the OnAmount
                    // total.
                    double No2 = Vamt - Refamt;
                    No2 = Math.Round(No2, 2);
                    OnAmt = OnAmt + No2;

                    if (No2 > 0)
                    {
                        dataGridView1.Rows[j].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                    // The colour checks run in order and each one overwrites the last. A row that
                    // is both Advance and RFlag "T" therefore ends up Coral.
                    if (dataGridView1["V_VchFlag", j].Value != null && dataGridView1["V_VchFlag", j].Value.ToString() == "Advance")
                    {
                        dataGridView1.Rows[j].DefaultCellStyle.BackColor = Color.DarkOrange;
                    }
                    if (dataGridView1["V_ReferenceFlag", j].Value != null && dataGridView1["V_ReferenceFlag", j].Value.ToString() == "T")
                    {
                        dataGridView1.Rows[j].DefaultCellStyle.BackColor = Color.LightBlue;
                    }
                    if (dataGridView1["RFlag", j].Value != null && dataGridView1["RFlag", j].Value.ToString() == "T")
                    {
                        dataGridView1.Rows[j].DefaultCellStyle.BackColor = Color.Coral;
                    }
                    // Vouchers whose V_Year is not the current year get their first four cells
                    // (columns 0, 1, V_Id and 3) marked light yellow. The rest of the row keeps
                    // its colour.
                    if (dataGridView1["V_Year", j].Value.ToString() != Program.CurrentYear)
                    {
                        dataGridView1[0, j].Style.BackColor = Color.LightYellow;
                        dataGridView1[1, j].Style.BackColor = Color.LightYellow;
                        dataGridView1["V_Id", j].Style.BackColor = Color.LightYellow;
                        dataGridView1[3, j].Style.BackColor = Color.LightYellow;
                    }

                    No++;
                }

                // Totals land in the last grid row, labelled "Total" in the voucher number column.
                dataGridView1["V_VoucherNo", RowCount].Value = "Total";
                dataGridView1["BankAmt", RowCount].Value = Amt;
                dataGridView1["Charges2Amt", RowCount].Value = Amt3;
                dataGridView1["Charges3Amt", RowCount].Value = Amt4;
                dataGridView1["Charges4Amt", RowCount].Value = Amt2;
                dataGridView1["Charges5Amt", RowCount].Value = Amt5;
                dataGridView1["Charges6Amt", RowCount].Value = Amt6;
                dataGridView1["V_Amt", RowCount].Value = ADVAmt;
                dataGridView1["OnAmount", RowCount].Value = OnAmt;


                // Focus goes to the grid so keyboard navigation starts there after every reload.
                this.dataGridView1.Focus();


                //Set Backcolor For Last Row 
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Fills the user filter with the "User" placeholder, value 0, followed by each user in
        /// Program.lstUser. The placeholder is then selected, which FillGV_New treats as no user
        /// filter.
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
        /// <summary>
        /// Only applies the theme and the user's rights. Combos, columns and data are filled on the
        /// first Activated instead.
        /// </summary>
        private void frmAgentCommReceiptListAgency_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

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
        /// Reloads the full list for the period control's current dates.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                FillGV_New(false);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds "---All---" with value 0 ahead of the bank and cash accounts. It is selected even
        /// when no account is returned.
        /// </summary>
        public void Fill_CashBankCombo()
        {
            try
            {

                List<Weldano.AmisysItem> objResultData = new List<Weldano.AmisysItem>();
                // The bank and cash group numbers are joined into one comma-separated argument so
                // both account groups come back in one list.
                objResultData = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank + "," + Program.oGlobal.GrpCash);
                cmbCashBank.Items.Clear();
                cmbCashBank.Items.Add(new Weldano.AmisysItem("---All---", 0));
                if (objResultData.Count > 0)
                {
                    for (int i = 0; i < objResultData.Count; i++)
                    {
                        cmbCashBank.Items.Add(objResultData[i]);

                    }
                }
                cmbCashBank.Text = cmbCashBank.Items[0].ToString();



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the edit form for one voucher. When CurrentRowFlag is "T", the voucher is the
        /// single ticked row. Otherwise it is the current row, and the totals row is refused. GvId
        /// is left set so the next activation refreshes that voucher.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int Selcnt = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref Selcnt, ref GvId);
                    // Zero or several ticks are rejected. All ticks are cleared so the user starts
                    // the selection again.
                    if ((Selcnt > 1) || (Selcnt == 0))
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
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }

                    // The last row holds totals and has no voucher id, so selecting it does
                    // nothing.
                    if (this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(this.dataGridView1["V_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // intRow was set either here or by Get_Selected_Invoices, so it points at the
                // chosen voucher's row in both modes.
                string VchNo = dataGridView1["V_VoucherNo", intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + VchNo);

                ABM_6.Forms.Voucher.frmAgentCommReceiptNewAgency frm = new ABM_6.Forms.Voucher.frmAgentCommReceiptNewAgency();
                frm.SaveFlag = "Edit"; frm.GridFlag = "E";
                frm.ReceiptId = GvId;
                frm.MdiParent = this.MdiParent;
                frm.Show();
                // Called after Show so the edit form's controls exist before they are filled with
                // the voucher's data.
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
        /// Picks one voucher the same way as btnEdit_Click, then asks for confirmation before
        /// DELETE_Function runs. If the user answers No, GvId stays set, so the next activation
        /// refreshes that row.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int Selcnt = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref Selcnt, ref GvId);
                    if ((Selcnt > 1) || (Selcnt == 0))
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
                    if (this.dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    if (this.dataGridView1.Rows.Count - 1 != this.dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(this.dataGridView1["V_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                DialogResult DRresult = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (DRresult)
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
        /// Deletes the voucher in GvId. If Validate_Delete reports a link to a bank slip, a second
        /// confirmation is asked first. The row is then removed from dt locally instead of
        /// reloading, and the table is re-sorted and rebound.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {

                if (ObjReceiptDL.Validate_Delete(GvId))
                {
                    DialogResult DRresult = MessageBox.Show("This Record is link to bank Slip.. Are You sure want to delete This Record ?", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DRresult == DialogResult.No)
                    {
                        return;
                    }
                }
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjReceiptDL.Delete_ForCom(GvId);
                LogMessage = "Record Deleted Successfully.";
                // The local table is updated by id, so the grid matches the delete without a new
                // read.
                var rows = dt.Select("V_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(rows[0]);
                dt.Rows.RemoveAt(index);
                DataView dv = new DataView(dt);
                dv.Sort = " V_date Asc, V_VchNo Asc";
                this.dt = dv.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = this.dt;
                // Clearing GvId and intRow stops the next activation from trying to refresh the
                // deleted voucher.
                GvId = 0;
                intRow = 0;
                Set_Color_CalculateTotal();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs each time the form becomes active. If an edit left GvId set, only that voucher is
        /// refreshed and the method returns early. Otherwise the first activation does the setup,
        /// and every activation rebuilds the shared context menu for this grid.
        /// </summary>
        private void frmAgentCommReceiptListAgency_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                if (intRow >= 0 && GvId > 0)
                {
                    FillGV_New(true);
                    // Resetting here means the single-row refresh happens once per edit.
                    intRow = 0;
                    GvId = 0;
                    return;
                }
                else
                {
                    if (!blnInitDone)
                    {
                    // While FilterFlag is "F", the SelectedIndexChanged handlers of the user and
                    // cash/bank combos do not reload. Filling them here therefore triggers no
                    // query.
                    FilterFlag = "F";

                    Fill_ComboPrint();
                    // Columns must exist before FillGV_New binds dt and before
                    // Set_Color_CalculateTotal looks up columns by name.
                    AddColumns();

                    Fill_ComboUser();

                    amPeriod.Period = "DATEWISE";
                    // The default window runs from four days ago to tomorrow.
                    amPeriod.FromDate = DateTime.Now.AddDays(-4);
                    amPeriod.ToDate = DateTime.Now.AddDays(1);
                    // This must run before FillGV_New, which reads the selected cash/bank item.
                    Fill_CashBankCombo();

                    // From here on, combo changes reload the grid.
                    FilterFlag = "T";
                    FillGV_New(false);
                    chkWithAddress.Checked = true;
                    amPeriod.Focus();
                    blnInitDone = true;
                    }

                    // The strip in Program.oGlobal is shared. Its items are replaced so its Edit,
                    // Delete and Print entries call this form's handlers.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    // we always have to clear the menu stips to avoid duplication

                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, new EventHandler(btnPrint_Click));



                    // The shared strip is then attached to this grid.
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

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
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// KeyPreview is on, so the form sees key presses from any child control. Enter reloads
        /// with the current filters.
        /// </summary>
        private void frmAgentCommReceiptListAgency_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (e.KeyChar == (char)Keys.Enter)
                {
                    FillGV_New(false);

                }
                if (e.KeyChar == (char)Keys.Escape)
                {
                    // Escape makes the Cancel button the form's cancel button, so later Escape
                    // presses close the form through btnCancel_Click.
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
        /// The voucher number box is cleared after the reload, so the number filter applies only to
        /// that one load.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_New(false);
                txtInvNo.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs before the supplier list pops up. It places the list relative to gbWork and limits
        /// it to the supplier account group of company Program.MyCmp2.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustomer.X_Axis = (gbWork.Location.X + 120 + 240);
                alstCustomer.Y_Axis = (gbWork.Location.Y + 145 + 0);

                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter moves focus to the next control instead of submitting.
                if (e.KeyChar == (char)13)
                {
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
        private void amPeriod_Load(object sender, EventArgs e)
        {

        }
        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Reloads once setup has finished. During setup FilterFlag is still "F".
        /// </summary>
        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV_New(false);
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
        /// The print choices offered here are the strings btnPrint_Click compares against, so any
        /// rename must be made in both places.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {

                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Items.Add("VouchersList");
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
        /// Sends the print request to the receipt report or the list report, depending on the
        /// chosen print option.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow drow = new DataGridViewRow();
                drow = dataGridView1.CurrentRow;

                string strX = "";
                strX = cmbPrintList.Text.ToString();
                if (strX == "Print")
                {
                    Print_Report();
                }
                else if (strX == "VouchersList")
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
        /// Prints a list report of the ticked vouchers, leaving out the totals row. Their ids go to
        /// rptCommRecieptList.rpt as one comma-separated StrIds parameter, and HeaderVisible is Y
        /// or N from the address box.
        /// </summary>
        public void Print_ReceiptList()
        {
            int rcount = dataGridView1.Rows.Count - 1;
            int seLectedCount = 0;
            string strLabel = "";

            for (int i = 0; i < rcount; i++)
            {
                long lngId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    lngId = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                    strLabel = strLabel + lngId.ToString() + ",";
                    seLectedCount++;
                }
            }

            if (seLectedCount == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The trailing comma is removed. Example: ticked ids 12 and 15 build "12,15,", which
            // becomes "12,15". The zero-selection return above keeps this from running on an empty
            // string.
            strLabel = strLabel.Substring(0, strLabel.Length - 1);
            string strAddress = "N";
            if (chkWithAddress.Checked)
            {
                strAddress = "Y";
            }
            else
            {
                strAddress = "N";
            }
            ABM_6.Reports.Master.rptViewer frmReprt = new ABM_6.Reports.Master.rptViewer();
            frmReprt.ReportName = "rptCommRecieptList.rpt";
            frmReprt.ReportPath = Program.oGlobal.RptPath;
            List<AmisysItem> ObjList = new List<AmisysItem>();
            ObjList.Add(new AmisysItem("HeaderVisible", 0, strAddress, 0));
            ObjList.Add(new AmisysItem("StrIds", 0, strLabel, 0));

            frmReprt.ParameterList = ObjList;

            frmReprt.Show();
        }
        /// <summary>
        /// Prints receipts through a staging table keyed by this machine's id. Old rows for the
        /// machine id are deleted, each ticked voucher is inserted with "RECEIPTC" and the address
        /// flag, and the report is opened with the machine id as its first parameter.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                // Clearing first keeps vouchers from a previous print on this machine out of the
                // report. If nothing is ticked, the staging stays empty for this machine.
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                ABM6_Voucher.Defination.RPTvouchers ObjRpt = new ABM6_Voucher.Defination.RPTvouchers(Program.MyCmp2, Program.oGlobal);
                char Head = 'Y';
                if (chkWithAddress.Checked == false)
                {
                    Head = 'N';
                }


                int SelectedRow = 0;

                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    long Id = 0;

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Id = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                        Program.ObjVoucherDL.InsertData_In_RPTVoucher(Id, "RECEIPTC", Head);
                        SelectedRow++;
                    }

                }
                if (SelectedRow == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string varReportName = "rptCommReceipt.rpt";
                ABM_6.Reports.Master.rptViewerCustomer frmReprt = new ABM_6.Reports.Master.rptViewerCustomer();

                frmReprt.ReportName = varReportName.ToString();
                frmReprt.ReportPath = Program.oGlobal.RptPath;
                frmReprt.ParameterFieldCount = 3;
                frmReprt.item[0] = Program.oGlobal.MacId.ToString();

                frmReprt.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Uses Click, so Checked already holds the new state. Every data row's tick in column 0 is
        /// set to 1 or 0, and the totals row is left alone.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCount;
                if (chkSelectAll.Checked == true)
                {
                    RowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    RowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RowCount - 1; i++)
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
        /// <summary>
        /// Return also reloads when it arrives as a key-down.
        /// </summary>
        private void frmAgentCommReceiptListAgency_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    FillGV_New(false);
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
        /// Turns editing on only for column 0 of a data row. The tick boxes can be changed, while
        /// the other cells and the whole totals row stay read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell c = dataGridView1.CurrentCell;

            int Rcnt = dataGridView1.Rows.Count;
            int ColIndex = c.ColumnIndex;
            int RowIndex = c.RowIndex;
            if (ColIndex != 0 || RowIndex == Rcnt - 1)
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }
        /// <summary>
        /// Allows only digits and backspace in the voucher number box. A single '-' is also allowed
        /// while none has been typed, so the box holds a number or one "from-to" range for
        /// FillGV_New.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b') { e.Handled = true; } else { e.Handled = false; }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '-') { e.Handled = true; } else { e.Handled = false; }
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
        /// When the search box is left empty, it gets the hint text back and the grid is rebound to
        /// all of dt. Colours and totals are then recomputed for the unfiltered rows.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    DataView DV = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    this.dataGridView1.DataSource = DV;
                    Set_Color_CalculateTotal();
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

            // Setting the hint text also raises TextChanged, so the hint is skipped here and never
            // used as a search term.
            if (txtSerch.Text != "type what you looking")
            {
                // Searches against dt, the table from the last load. Rows dropped by a delete or
                // changed by an edit refresh are already reflected there.
                AmiGridView.Serch_New(ref this.dataGridView1, ref this.txtSerch, ref this.dt);
            }
        }
        /// <summary>
        /// Reloads for the chosen user once setup has finished.
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV_New(false);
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
         /// Any supplier pick reloads the list at once.
         /// </summary>
         private void alstCustomer_SelIndexChanged()
        {
            FillGV_New(false);
        }
        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids.
        /// Program.frmZCommreceiptList is then pointed at a new instance, so the next opening does
        /// not reuse this closed form.
        /// </summary>
        private void frmAgentCommReceiptListAgency_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZCommreceiptList = new frmAgentCommReceiptListAgency();
        }
        /// <summary>
        /// Counts ticked data rows, skipping the totals row, and returns the last ticked row's id
        /// in intID. It also sets intRow to that row. It stops at the second tick, so callers can
        /// only tell one tick from more. Example: rows 2 and 5 ticked gives 2 and row 5's id.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;

                intSelRecs = 0;
                for (int j = 0; j < RowCount - 1; j++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        intID = long.Parse(dataGridView1["V_Id", j].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = j;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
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
        /// Reloads so FillGV_New applies or removes the OnAmount &gt; 0 view.
        /// </summary>
        private void chkOnAccount_CheckedChanged(object sender, EventArgs e)
        {
            FillGV_New(false);
            
        }
    }
}
